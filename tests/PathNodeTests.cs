/*
 * Checks that a PathNode's score is its cost from start plus a Manhattan estimate, and that
 * equality looks only at location.
 */
using Microsoft.Xna.Framework;
using Xunit;

namespace AStarPathfiner.Tests
{
    public class PathNodeTests
    {
        [Fact]
        public void Score_IsStepsFromStartPlusManhattanDistance() {
            PathNode start = new PathNode(2, 3);
            PathNode step = new PathNode(2, 4) { Parent = start };
            PathNode node = new PathNode(2, 5) { Parent = step };
            step.setCostFromStart();

            // Node (2, 5) is two parent steps from (2, 3); to (6, 3) the estimate is |6 - 2| + |3
            // - 5| = 6, giving Score 8.
            node.SetHeuristic(new Vector2(6, 3));
            node.setCostFromStart();

            Assert.Equal(2, node.CostFromStart);
            Assert.Equal(2 + 6, node.Score);
        }

        [Fact]
        public void Equals_ComparesLocationOnly() {
            PathNode node = new PathNode(3, 4) { Parent = new PathNode(3, 3) };

            Assert.True(node.equals(new PathNode(3, 4)));
            Assert.True(node.equals(new Vector2(3, 4)));
            // Swapped coordinates fail, so X and Y are each compared in place.
            Assert.False(node.equals(new PathNode(4, 3)));
            Assert.False(node.equals(new Vector2(4, 3)));
        }
    }
}

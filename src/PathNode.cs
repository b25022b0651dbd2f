/*
 * Holds one grid cell for the A* search: its location, the node it was reached from, the steps
 * from the start and the Manhattan estimate to the target, whose sum is the score used to pick the
 * next node.
 */
using System;
using Microsoft.Xna.Framework;

namespace AStarPathfiner
{
    public class PathNode
    {
        private Vector2 location;
        private int score;
        private int costFromStart;
        private int heuristic;
        private int cost;
        private PathNode parent;

        public PathNode() { }

        public PathNode(int x, int y) {
            location = new Vector2(x, y);
        }
        public PathNode(Vector2 vec) {
            location = vec;
        }
        /// <summary>
        /// The cost field is filled only here, and score is taken as passed rather than derived.
        /// </summary>
        public PathNode(int x, int y, int nScore, int nCost, int heu) {
            location = new Vector2(x, y);
            score = nScore;
            costFromStart = nCost;
            heuristic = heu;
            cost = nCost + heu;
        }

        /// <summary>
        /// Two nodes match when their coordinates match, regardless of cost or parent; the search
        /// relies on this to find a cell already on a list.
        /// </summary>
        public bool equals(PathNode node) {
            if (location.X == node.Location.X && location.Y == node.Location.Y) return true;
            return false;
        }
        public bool equals(Vector2 point) {
            if (location.X == point.X && location.Y == point.Y) return true;
            return false;
        }

        #region Accessors
        public Vector2 Location
        {
            get { return location; }
            set { location = value; }
        }

        public int Score
        {
            get { return score; }
            set { score = costFromStart + heuristic; }
        }

        public int CostFromStart {
            get { return costFromStart; }
        }
        /// <summary>
        /// Parent must be non-null; cost is the parent's plus one, e.g. 3 becomes 4, and score is
        /// refreshed with the heuristic already stored, so SetHeuristic should be called first.
        /// </summary>
        public void setCostFromStart() {
            costFromStart = parent.CostFromStart + 1;
            score = costFromStart + heuristic;
        }

        public void SetHeuristic(Vector2 target)
        {
            // Manhattan distance, e.g. location (1,2) and target (4,0) give 3 + 2 = 5; coordinates
            // are truncated to int first.
            int xDistance = Math.Abs((int)target.X - (int)location.X);
            int yDistance = Math.Abs((int)target.Y - (int)location.Y);
            heuristic = (xDistance + yDistance);
        }

        public PathNode Parent
        {
            get { return parent; }
            set { parent = value; }
        }
        #endregion

    }

}

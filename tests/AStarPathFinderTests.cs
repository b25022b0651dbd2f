/*
 * Checks the A* finder end to end on small text mazes. Each test builds a grid with Maze and runs
 * AStar. It then compares the returned list of cells, start to end inclusive, or expects null when
 * no route exists. Start and end can be given to the constructor or set later through StartPoint
 * and EndPoint, and one instance can be searched again. reverseMap is checked on its own as a
 * transpose.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Xunit;

namespace AStarPathfiner.Tests
{
    public class AStarPathFinderTests
    {
        const int Empty = ' ';

        // Rows are written top to bottom; the finder indexes the maze [x, y].
        static int[,] Maze(params string[] rows) {
            // Width comes from the first row, so every row must be as long; in "#  S#" at y = 1
            // the 'S' lands in maze[3, 1].
            int[,] maze = new int[rows[0].Length, rows.Length];
            for (int y = 0; y < rows.Length; y++)
                for (int x = 0; x < rows[y].Length; x++)
                    maze[x, y] = rows[y][x];
            return maze;
        }

        [Fact]
        public void AStar_FollowsTheOnlyRouteThroughOpenAndMarkedCells() {
            // The route passes an 'S' (83) cell and a '.' (46) cell.
            int[,] maze = Maze(
                "#####",
                "#  S#",
                "###.#",
                "#   #",
                "#####");
            var expected = new List<Vector2> {
                new Vector2(1, 1), new Vector2(2, 1), new Vector2(3, 1), new Vector2(3, 2),
                new Vector2(3, 3), new Vector2(2, 3), new Vector2(1, 3) };

            Assert.Equal(expected, new AStarPathFinder(maze, new Vector2(1, 1), new Vector2(1, 3), Empty).AStar());

            var finder = new AStarPathFinder(maze, Empty);
            finder.StartPoint = new Vector2(1, 1);
            finder.EndPoint = new Vector2(1, 3);
            Assert.Equal(expected, finder.AStar());

            // A second search on the same finder starts afresh.
            finder.EndPoint = new Vector2(3, 1);
            // End (3, 1) lies on the earlier route, so the new path is that route's first three
            // cells.
            Assert.Equal(expected.GetRange(0, 3), finder.AStar());
        }

        [Fact]
        public void AStar_WalksCellsOnTheMazeEdge() {
            var expected = new List<Vector2> { new Vector2(0, 0), new Vector2(1, 0), new Vector2(2, 0) };

            // A one-row maze puts both ends on the grid boundary, at x = 0 and x = 2.
            Assert.Equal(expected, new AStarPathFinder(Maze("   "), new Vector2(0, 0), new Vector2(2, 0), Empty).AStar());
        }

        [Fact]
        public void AStar_ReturnsNullWhenTheEndIsWalledOff() {
            int[,] maze = Maze(
                "#####",
                "#   #",
                "#####",
                "#   #",
                "#####");

            // Wall row y = 2 separates the two corridors, so no route exists.
            Assert.Null(new AStarPathFinder(maze, new Vector2(1, 1), new Vector2(1, 3), Empty).AStar());
        }

        [Fact]
        public void ReverseMap_TransposesRowsAndColumns() {
            int[,] map = { { 1, 2 }, { 3, 4 }, { 5, 6 } };

            // Width 2 and height 3 are the source's column and row counts; for example map[2, 0] =
            // 5 ends up at result[0, 2].
            int[,] result = AStarPathFinder.reverseMap(2, 3, map);

            Assert.Equal(2, result.GetLength(0));
            Assert.Equal(3, result.GetLength(1));
            Assert.Equal(new int[,] { { 1, 3, 5 }, { 2, 4, 6 } }, result);
        }
    }
}

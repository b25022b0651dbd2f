/*
 * Finds a shortest path on a grid of integer codes with A*, moving one cell up, down, left or
 * right at a time at cost 1 and steering the search by Manhattan distance to the end point. AStar
 * seeds an open list with the start cell, repeatedly moves the lowest-scoring open node to the
 * closed list, and opens walkable neighbours, each holding its parent link, cost and heuristic in
 * a PathNode. When the end cell is picked, the parent links are walked back through the closed
 * list to build the route. Start and end points must be set, through a constructor or the
 * properties, before AStar is called.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace AStarPathfiner
{
    public class AStarPathFinder
    {
        List<PathNode> openList;
        List<PathNode> closedList;
        List<PathNode> parentList;

        Vector2 startPoint;
        Vector2 endPoint;

        /// <summary>
        /// Indexed as maze[x, y]: the first dimension is the X coordinate and the second the Y
        /// coordinate.
        /// </summary>
        int[,] maze;
        int emptyCode;

        #region Constructors

        public AStarPathFinder(int[,] nMaze, int eCode)
        {
            maze = nMaze;
            openList = new List<PathNode>();
            closedList = new List<PathNode>();
            parentList = new List<PathNode>();
            emptyCode = eCode;
            startPoint = Vector2.Zero;
            endPoint = Vector2.Zero;
        }


        public AStarPathFinder(int[,] nMaze, Vector2 sPoint, Vector2 ePoint, int eCode) {
            maze = nMaze;
            startPoint = sPoint;
            endPoint = ePoint;
            openList = new List<PathNode>();
            closedList = new List<PathNode>();
            parentList = new List<PathNode>();
            emptyCode = eCode;
        }

        #endregion

        /// <summary>
        /// Returns the cells from the start through the end point in order, or null when the open
        /// list runs empty without reaching the end. Both lists are cleared first, so the same
        /// finder can be run again after the points change.
        /// </summary>
        public List<Vector2> AStar() {
            PathNode current;

            openList.Clear();
            closedList.Clear();
            // The start node keeps cost, heuristic and score of zero and has no parent, which is
            // where path rebuilding stops.
            openList.Add(new PathNode(startPoint));

            while (openList.Count > 0) {
                current = smallestCost(openList);
                if (current.equals(endPoint)) {
                   closedList.Add(current);
                   return getShortestPath(closedList);
                }
                closedList.Add(current);
                openList.Remove(current);

                // iterate through grid box looking for adjacent tiles.
                for (int r = -1; r <= 1; ++r) {
                    for (int c = -1; c <= 1; ++c) {
                        // exclude diagonals
                        if (Math.Abs(r) != Math.Abs(c)) {
                            PathNode adjacentNode = new PathNode((int)(current.Location.X + c), (int)(current.Location.Y + r));

                            // check possibility lists
                            bool onOpen = nodeInList(adjacentNode, openList);
                            bool onClosed = nodeInList(adjacentNode, closedList);

                            // A cell on the open list takes a cheaper parent when one reaches it; a
                            // cell on the closed list keeps its parent. Cells off the maze are skipped.
                            if (onOpen == false && onClosed == false && adjacentNode.Location.X >= 0 && adjacentNode.Location.Y >= 0
                                && adjacentNode.Location.X < maze.GetLength(0) && adjacentNode.Location.Y < maze.GetLength(1)) {

                                // open for business
                                if (maze[(int)adjacentNode.Location.X,(int)adjacentNode.Location.Y] == emptyCode || maze[(int)adjacentNode.Location.X, (int)adjacentNode.Location.Y] == 83 || maze[(int)adjacentNode.Location.X, (int)adjacentNode.Location.Y] == 46) {
                                    openList.Add(adjacentNode);
                                    // Parent must be set before setCostFromStart, which reads the
                                    // parent's cost; the heuristic is set first so the score sums
                                    // both parts.
                                    adjacentNode.Parent = current;
                                    adjacentNode.SetHeuristic(endPoint);
                                    adjacentNode.setCostFromStart();
                                }
                            } else if (onOpen) {
                                PathNode waiting = openList.Find(adjacentNode.equals);
                                // Because every step costs 1, a route through current is cheaper
                                // only if current's cost plus 1 beats the stored cost, e.g. 3 + 1
                                // against 5.
                                if (current.CostFromStart + 1 < waiting.CostFromStart) {
                                    waiting.Parent = current;
                                    waiting.setCostFromStart();
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        private bool nodeInList( PathNode node, List<PathNode> list) {
            foreach (PathNode n in list) {
                if (n.equals(node)) return true;
            }
            return false;
        }

        private PathNode smallestCost(List<PathNode> list) {
            int current = 0;
            for (int i = 0; i < list.Count; i++) {
                // Uses >= so ties go to the later entry in the list; the whole list is scanned on
                // every pick.
                if (list[current].Score >= list[i].Score) current = i;
            }
            return list[current];
        }

        private List<Vector2> getShortestPath(List<PathNode> list) {
            List<Vector2> ret = new List<Vector2>();
            // The last closed node is the end node, added just before this call.
            PathNode thisNode = list[list.Count - 1];

            // Each pass prepends the parent's location, then finds the closed node at that
            // location to keep walking; the loop ends at the start node, which has no parent.
            while (thisNode.Parent != null) {
                ret.Insert(0,thisNode.Parent.Location);
                foreach (PathNode n in list) {
                    if (n.Location.Equals(ret[0])) {
                        thisNode = n;
                        break;
                    }
                }
            }
            // The end node itself is never prepended, so its location is appended here.
            ret.Add(endPoint);

            return ret;
        }


        /// <summary>
        /// Transposes so that tempMap[x, y] = map[y, x]; map must therefore have at least h entries
        /// in its first dimension and w in its second. For w = 3, h = 2, tempMap[2, 1] comes from
        /// map[1, 2]. This turns a grid stored as [row, column] into the [x, y] layout the finder
        /// reads.
        /// </summary>
        public static int[,] reverseMap(int w, int h, int[,] map) {
            int[,] tempMap = new int[w, h];

            for (int x = 0; x < w; x++) {
                for (int y = 0; y < h; y++) {
                    tempMap[x, y] = map[y, x];
                }
            }

            return tempMap;
        }

        public Vector2 StartPoint
        {
            get { return startPoint; }
            set { startPoint = value; }
        }

        public Vector2 EndPoint
        {
            get { return endPoint; }
            set { endPoint = value; }
        }
    }
}

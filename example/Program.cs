using System;
using System.Collections.Generic;
using System.IO;
using AStarPathfiner;
using Microsoft.Xna.Framework;

// Reads a maze, one line a row, each cell's value its character's code: '#' is a wall, ' ' the
// empty code, 'S' (83) the start cell and '.' (46) open too.
string[] lines = File.ReadAllLines(args[0]);
int h = lines.Length, w = lines[0].Length;
int[,] rows = new int[h, w];
for (int r = 0; r < h; r++)
    for (int c = 0; c < w; c++)
        rows[r, c] = lines[r][c];

int[,] maze = AStarPathFinder.reverseMap(w, h, rows);
Vector2 start = Vector2.Zero;
for (int x = 0; x < w; x++)
    for (int y = 0; y < h; y++)
        if (maze[x, y] == 'S') start = new Vector2(x, y);
Vector2 end = new Vector2(int.Parse(args[1]), int.Parse(args[2]));

List<Vector2> path = new AStarPathFinder(maze, start, end, ' ').AStar();
if (path == null)
    Console.WriteLine("no path");
else
    foreach (Vector2 p in path)
        Console.WriteLine($"{p.X}, {p.Y}");

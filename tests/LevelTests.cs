/*
 * Checks every built-in level in leveldata against the level format and proves by search that each
 * one can be finished from S.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.SmallBasic.Library;
using Xunit;

/// <summary>The built-in levels that loadleveldata gives.</summary>
public class LevelTests
{
    [Fact]
    public void EveryBuiltInLevelKeepsTheRulesAndCanBeFinished()
    {
        Game.Run(() =>
        {
            Game.Start();
            var leveldata = Game.Field("leveldata");
            // maxlevel is one past the 50 built-in levels, so the loop stops at 50.
            Assert.Equal("51", Game.Field("maxlevel").ToString());
            for (int level = 1; level <= 50; level++)
            {
                var rows = Primitive.GetArrayValue(leveldata, level).Pairs.Select(p => p.Value.ToString()).ToArray();
                Assert.True(Finishable(rows), "level " + level);
            }
        });
    }

    /// <summary>
    /// These are steps of x and y: right, left, down, up. A positive y moves to the next row.
    /// </summary>
    private static readonly int[][] directions = { new[] { 1, 0 }, new[] { -1, 0 }, new[] { 0, 1 }, new[] { 0, -1 } };

    /// <summary>Keeps the rules of a level, and from S every resting place can reach S again while the slides cross every floor cell.</summary>
    private static bool Finishable(string[] rows)
    {
        // Cells are numbered row by row, with x = i % width and y = i / width.
        int width = rows[0].Length, height = rows.Length;
        var cells = string.Concat(rows);
        // A level must fit 30 by 26 and be rectangular, use only X, O, S and space, and have
        // exactly one S.
        if (height > 26 || width > 30 || rows.Any(r => r.Length != width) || cells.Any(c => "XOS ".IndexOf(c) < 0) || cells.Count(c => c == 'S') != 1) return false;
        var floor = Enumerable.Range(0, cells.Length).Where(i => cells[i] != 'X' && cells[i] != ' ').ToList();
        // Positions off the grid read as a space.
        char At(int x, int y) { return x >= 0 && y >= 0 && x < width && y < height ? rows[y][x] : ' '; }
        // Each floor cell's four neighbours must be X, O or S. Floor next to a space or on the
        // grid edge means the level is open, so it fails.
        if (floor.Any(i => directions.Any(d => "XOS".IndexOf(At(i % width + d[0], i / width + d[1])) < 0))) return false;

        var crossed = new HashSet<int>();
        // Searches breadth-first over resting places. From each one it slides in every direction
        // until the next cell is X. crossed is shared by all calls and collects every cell passed
        // over.
        HashSet<int> Reach(int from)
        {
            var reached = new HashSet<int> { from };
            var queue = new Queue<int>(reached);
            while (queue.Count > 0)
            {
                int place = queue.Dequeue();
                foreach (var d in directions)
                {
                    int x = place % width, y = place / width;
                    // The starting place counts as crossed even when no slide leaves it.
                    crossed.Add(place);
                    while (At(x + d[0], y + d[1]) != 'X')
                    {
                        x += d[0];
                        y += d[1];
                        crossed.Add(y * width + x);
                    }
                    // A resting place is queued only the first time it is reached, so the search
                    // ends.
                    if (reached.Add(y * width + x)) queue.Enqueue(y * width + x);
                }
            }
            return reached;
        }

        int start = cells.IndexOf('S');
        var places = Reach(start);
        // The level can be finished when no reachable resting place is a trap that cannot return
        // to S, and every floor cell can be crossed.
        return places.All(p => Reach(p).Contains(start)) && crossed.SetEquals(floor);
    }
}

/*
 * Drives the maze game through each menu job after Game.Start and checks windows, shapes, timers
 * and game fields afterwards. Each test runs inside Game.Run. Reads and clicks on controls go
 * through Game.Ui. An action that ends in a message box is passed to Game.Later before
 * Game.MessageBox reads the box's text. Game.WaitFor covers state that changes after a click has
 * returned, such as level drawing and the clock. Window.All is indexed in the order asserted at
 * start: 0 Start, 1 main window, 2 About, 3 Help, 4 mode selection, 5 Please wait.
 */
using File = System.IO.File;
using Path = System.IO.Path;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;
using Array = Microsoft.SmallBasic.Library.Array;
using Xunit;

/// <summary>One test for each job of the program, driven as a user drives it.</summary>
public class JobTests
{
    [Fact]
    public void StartShowsTheSplashThenTheMainWindowWithItsMenu()
    {
        Game.Run(() =>
        {
            Game.Start();
            Assert.Equal(new[] { "Start", "SB-Maze 1.0", "About SB-Maze", "Help", "Select Gamemode", "Please wait..." }, Game.Ui(() => Window.All.Select(w => w.Text).ToArray()));
            Assert.Equal(new[] { false, true, false, false, false, false }, Game.Ui(() => Window.All.Select(w => w.Visible).ToArray()));
            Assert.Equal(new System.Drawing.Size(800, 600), Game.Ui(() => Window.All[1].ClientSize));
            // A progress bar value of at least 100 marks that loading has run to its end before
            // the menu is used.
            Assert.True(Game.Ui(() => Game.Shape("progressbar").Value) >= 100);
            // Entry 30 of cube holding 30 items fits the 30 by 30 board that the End Game test
            // clears.
            Assert.Equal("30", Array.GetItemCount(Primitive.GetArrayValue(Game.Field("cube"), 30)).ToString());
            // The built-in set has 50 levels, while maxlevel reads 51 elsewhere, one past the last
            // level.
            Assert.Equal("50", Array.GetItemCount(Game.Field("leveldata")).ToString());
            // Each top menu is flattened to "Title: item, item" so that the whole menu is compared
            // in one assert. The padded Pause text with its P shortcut must match exactly.
            var menu = Game.Ui(() => Window.All[1].Controls.OfType<MenuStrip>().Single().Items.OfType<ToolStripMenuItem>()
                .Select(m => m.Text + ": " + string.Join(", ", m.DropDownItems.OfType<ToolStripMenuItem>().Select(i => i.Text))).ToArray());
            Assert.Equal(new[] { "Game: Mode..., New Game, End Game, Pause                             P, Exit", "Help: Show help..., About..." }, menu);
        });
    }

    [Fact]
    public void NewGameDrawsLevelOneAndPlayBeginsWhenTheTimerFires()
    {
        Game.Run(() =>
        {
            Game.Start();
            // The stopwatch is read in the same Ui call as the click and is still 0, so clicking
            // New Game does not start the clock by itself.
            Assert.Equal("0", Game.Ui(() =>
            {
                Game.MenuItem("New Game").PerformClick();
                return LitDev.LDStopwatch.ElapsedMilliseconds(Game.Field("gametimetimer")).ToString();
            }));
            // Play has begun once the game timer shows elapsed time.
            Game.WaitFor(() => Game.Ui(() => LitDev.LDStopwatch.ElapsedMilliseconds(Game.Field("gametimetimer")).AsNumber() > 0));
            // The rows of level 1 come from the first leveldata entry, one string per row.
            var rows = Game.Ui(() => Game.Field("leveldata").Pairs.First().Value.Pairs.Select(p => p.Value.ToString()).ToArray());
            // FindIndex is zero-based, so 1 is added to give the game's one-based row. For
            // example, S in the second row at string index 2 gives startRow 2 and startColumn 3.
            int startRow = System.Array.FindIndex(rows, r => r.Contains("S")) + 1, startColumn = rows[startRow - 1].IndexOf('S') + 1;
            Game.Ui(() =>
            {
                // Cells are 20 pixels square with a 46 pixel offset below the menu. Column 3 and
                // row 2 place the player at (60, 86).
                Assert.Equal(new System.Drawing.PointF(startColumn * 20, startRow * 20 + 46), new System.Drawing.PointF(Game.Shape("playercircle").X, Game.Shape("playercircle").Y));
                Assert.True(Game.Shape("playercircle").Visible && Game.Shape("levelshadow").Visible && Game.Shape("statsbackground").Visible);
                // On entry the start cell is already painted in the level's random colour.
                Assert.Equal(Game.Field("levelrandomcolor").ToString(), Game.Cell(startColumn, startRow).Background);
                // The first X of the top row is filled with the brush named by walltex.
                Assert.Same(LitDev.LDShapes.Brushes[Game.Field("walltex").ToString()], Game.Cell(rows[0].IndexOf('X') + 1, 1).Fill);
            });
            // The total counts every O and S cell. The count starts at 1 because the start cell is
            // coloured on entry.
            Game.WaitFor(() => Game.Text("statscoloredtext") == "Colored: 1/" + rows.Sum(r => r.Count(c => c == 'O' || c == 'S')));
            Assert.Equal("Level: 1", Game.Text("statscurrentleveltext"));
            Assert.StartsWith("Time: 00:00.", Game.Text("statsgametime"));
        });
    }

    [Fact]
    public void PlaySlidesToTheWallCountsEachCellOnceQueuesKeysAndEndsAfterTheLastLevel()
    {
        Game.Run(() =>
        {
            Game.Start();
            // TwoLevels gives a small known layout, so each slide can be checked by position.
            Game.LoadExternal(Game.TwoLevels);
            Game.Menu("New Game");
            // Pressing Right from column 2 slides the player to column 6 at the wall and colours 4
            // more cells.
            Game.Ui(() => Game.Press(1, Keys.Right));
            Assert.Equal("6", Game.Field("cubeposx").ToString());
            Assert.Equal("Colored: 5/7", Game.Text("statscoloredtext"));
            // Sliding back over cells that are already coloured leaves the count at 5, so each
            // cell is counted only once.
            Game.Ui(() => Game.Press(1, Keys.Left));
            Assert.Equal("2", Game.Field("cubeposx").ToString());
            Assert.Equal("Colored: 5/7", Game.Text("statscoloredtext"));
            // Right is sent through Game.Later while Down is pressed directly. A key that arrives
            // during a move is held as nextkey, with keypressedwait set to 1, not dropped.
            Game.Later(() => Game.Press(1, Keys.Right));
            Assert.Equal("1 Down", Game.Ui(() =>
            {
                Game.Press(1, Keys.Down);
                return Game.Field("keypressedwait") + " " + Game.Field("nextkey");
            }));
            // After the last coloured cell the finish text appears while level still reads 1.
            // Level 2 loads after that.
            Game.WaitFor(() => Game.Ui(() => Game.Shape("levelfinishedtext").Visible && Game.Text("levelfinishedtext") == "Level 1 complete!" && Game.Field("level").ToString() == "1"));
            // Level 2 has one S and two O cells, so it starts at 1 of 3.
            Game.WaitFor(() => Game.Text("statscoloredtext") == "Colored: 1/3" && Game.Text("statscurrentleveltext") == "Level: 2");
            // Column 6 lies outside the 5-wide level 2, so its cubetype entry from level 1 has
            // been cleared.
            Assert.Equal("", Primitive.GetArrayValue(Primitive.GetArrayValue(Game.Field("cubetype"), 6), 2).ToString());
            Game.Later(() => Game.Press(1, Keys.Right));
            // Finishing the last external level ends the game with this message, then stops play
            // and hides the player.
            Assert.Contains("Congratulations, you played through the external levels!", Game.MessageBox());
            Assert.Equal("0", Game.Field("gamerunning").ToString());
            Assert.False(Game.Ui(() => Game.Shape("playercircle").Visible));
        });
    }

    [Fact]
    public void PauseShowsTheOverlayAndStopsTheClockUntilPressedAgain()
    {
        Game.Run(() =>
        {
            Game.Start();
            Game.Menu("New Game");
            // The wait lasts until the clock shows time other than zero, so that a frozen clock
            // can be told apart from one that has not started.
            Game.WaitFor(() => Game.Text("statsgametime").StartsWith("Time: 00:") && Game.Text("statsgametime") != "Time: 00:00.00");
            Game.Ui(() => Game.Press(1, Keys.P));
            var paused = Game.Text("statsgametime");
            Assert.True(Game.Ui(() => Game.Shape("pausetext").Visible && Game.Shape("pausebackground").Visible));
            // The 300 ms sleep gives a running clock time to change. The text staying equal proves
            // the pause stopped it.
            System.Threading.Thread.Sleep(300);
            Assert.Equal(paused, Game.Text("statsgametime"));
            Game.Ui(() => Game.Press(1, Keys.P));
            Assert.False(Game.Ui(() => Game.Shape("pausetext").Visible));
            Game.WaitFor(() => Game.Text("statsgametime") != paused);
            // Opening About during a running game pauses it, which sets pause to 1 and shows the
            // overlay.
            Game.Menu("About...");
            Assert.Equal("1", Game.Field("pause").ToString());
            Assert.True(Game.Ui(() => Game.Shape("pausetext").Visible));
        });
    }

    [Fact]
    public void EndGameHidesTheGameClearsTheBoardAndResetsTheTitle()
    {
        Game.Run(() =>
        {
            Game.Start();
            Game.Menu("New Game");
            // A running built-in game adds "[Internal Levels]" to the main title, and End Game
            // removes it again.
            Game.WaitFor(() => Game.Ui(() => Window.All[1].Text) == "SB-Maze 1.0 - [Internal Levels]");
            Game.Menu("End Game");
            Game.Ui(() =>
            {
                Assert.Equal("SB-Maze 1.0", Window.All[1].Text);
                foreach (var shape in new[] { "playercircle", "playercircleunderground", "levelshadow", "statsbackground", "statscoloredtext", "statscurrentleveltext", "statsgametime" }) Assert.False(Game.Shape(shape).Visible, shape);
                // Every cell of the 30 by 30 board goes back to Transparent, not just the cells of
                // the level that was played.
                for (int x = 1; x <= 30; x++)
                    for (int y = 1; y <= 30; y++) Assert.Equal("Transparent", Game.Cell(x, y).Background);
            });
            Assert.Equal("0", Game.Field("gamerunning").ToString());
            // End Game resets the stopwatch to 0 as well as stopping it.
            Assert.Equal("0", Game.Ui(() => LitDev.LDStopwatch.ElapsedMilliseconds(Game.Field("gametimetimer")).ToString()));
        });
    }

    [Fact]
    public void ModeLoadsAnExternalFileAfterTheBuiltInSetAndBackAgain()
    {
        Game.Run(() =>
        {
            Game.Start();
            // The built-in levels are kept so that a failed or reverted switch can be shown to
            // restore them.
            var builtIn = Levels();
            Game.Menu("Mode...");
            Assert.True(Game.Ui(() => Window.All[4].Visible && Game.Shape("intleveltext").Visible && !Game.Shape("customlevelpathbox").Visible));
            // Index 1 of the mode box chooses external levels, which swaps the built-in text for
            // the path box and the file button.
            Game.Ui(() => ((ComboBox)Game.Shape("gamemodeselbox").Control).SelectedIndex = 1);
            Assert.True(Game.Ui(() => !Game.Shape("intleveltext").Visible && Game.Shape("customlevelpathbox").Visible && Game.Shape("fileselectbtn").Visible));
            Game.Later(() => ((Button)Game.Shape("gamemodeokbtn").Control).PerformClick());
            // OK with an empty path is refused and the built-in levels stay loaded, as the next
            // line asserts.
            Assert.Contains("No external level file selected!", Game.MessageBox());
            Assert.Equal(builtIn, Levels());

            Game.Later(() => ((Button)Game.Shape("fileselectbtn").Control).PerformClick());
            // The file dialog opened by Game.Later is answered here. The wait after it covers the
            // path box being filled in.
            Game.ChooseFile(Game.TwoLevels);
            Game.WaitFor(() => Game.Ui(() => Game.Shape("customlevelpathbox").Control.Text) == Game.TwoLevels);
            Game.Click("gamemodeokbtn");
            Assert.Equal("3", Game.Field("maxlevel").ToString());
            Assert.Equal("1=XXXXX;2=XSOOX;3=XXXXX;", Primitive.GetArrayValue(Game.Field("leveldata"), 2).ToString());
            Assert.Equal("5", Array.GetItemCount(Primitive.GetArrayValue(Game.Field("leveldata"), 1)).ToString());
            // After loading, both the mode window and the Please wait window are hidden.
            Assert.Equal(new[] { false, false }, Game.Ui(() => new[] { Window.All[4].Visible, Window.All[5].Visible }));

            Game.Menu("Mode...");
            Game.Ui(() => ((ComboBox)Game.Shape("gamemodeselbox").Control).SelectedIndex = 0);
            Game.Click("gamemodeokbtn");
            // Going back to index 0 reloads the 50 built-in levels unchanged, with maxlevel back
            // at 51.
            Assert.Equal("51", Game.Field("maxlevel").ToString());
            Assert.Equal(builtIn, Levels());
            Game.Menu("Mode...");
            Game.Click("gamemodeabortbtn");
            Assert.False(Game.Ui(() => Window.All[4].Visible));
        });
    }

    /// <summary>
    /// Reads levels 1 to 50 of leveldata as strings, so two snapshots of the level set can be
    /// compared for equality.
    /// </summary>
    private static string[] Levels()
    {
        return Enumerable.Range(1, 50).Select(level => Primitive.GetArrayValue(Game.Field("leveldata"), level).ToString()).ToArray();
    }

    [Fact]
    public void ShowHelpOpensTheHelpTextAndCloseHidesIt()
    {
        Game.Run(() =>
        {
            Game.Start();
            Game.Menu("Show help...");
            Assert.True(Game.Ui(() => Window.All[3].Visible));
            Assert.Contains("Arrow keys", Game.Ui(() => Game.Shape("helpbox").Control.Text));
            Game.Click("hidehelp");
            Assert.False(Game.Ui(() => Window.All[3].Visible));
        });
    }

    [Fact]
    public void AboutShowsTheHistoryPlaysTheAnimationOnEAndCloseHidesIt()
    {
        Game.Run(() =>
        {
            Game.Start();
            Game.Menu("About...");
            Assert.True(Game.Ui(() => Window.All[2].Visible));
            Assert.Contains("- Version 1.0 -", Game.Ui(() => Game.Shape("historybox").Control.Text));
            Game.Ui(() => Game.Press(2, Keys.E));
            Game.Ui(() =>
            {
                Assert.Equal("YOU ARE AMAZE-ING!", Game.Shape("programshape").Text);
                Assert.Equal(new System.Drawing.PointF(55, 5), new System.Drawing.PointF(Game.Shape("programshape").X, Game.Shape("programshape").Y));
            });
            Game.Click("closeabout");
            Assert.False(Game.Ui(() => Window.All[2].Visible));
        });
    }

    [Fact]
    public void ExitEndsTheProgram()
    {
        Game.Run(() =>
        {
            Game.Start();
            Game.Menu("Exit");
            Assert.True(Game.Ended);
        });
    }

    [Fact]
    public void TheLevelTestStartGoesStraightIntoTheChosenExternalLevel()
    {
        Game.Run(() =>
        {
            // Both files are written to the program directory before Start, because the game looks
            // for them there when started with "LoadCustomLevels".
            var directory = Microsoft.SmallBasic.Library.Program.Directory.ToString();
            File.Copy(Game.TwoLevels, Path.Combine(directory, "CustomLevels.lev"), true);
            // The file holds the number of the level to begin with, here 2.
            File.WriteAllText(Path.Combine(directory, "CustomLevelStartWith.txt"), "2");
            Game.Start("LoadCustomLevels");
            Game.WaitFor(() => Game.Text("statscurrentleveltext") == "Level: 2");
            Assert.Equal("ExternalLevels", Game.Field("gamemode").ToString());
            Assert.Equal("2", Game.Ui(() => LitDev.LDControls.ComboBoxGetSelected(Game.Field("gamemodeselbox")).ToString()));
            Assert.Equal(Game.Field("filepath").ToString(), Game.Ui(() => Game.Shape("customlevelpathbox").Control.Text));
            Assert.True(Game.Ui(() => Game.Shape("fileselectbtn").Visible && Game.Shape("playercircle").Visible));
            // The game deletes the start file once it has read it. The level file is left in place
            // and is removed by the test.
            Assert.False(File.Exists(Path.Combine(directory, "CustomLevelStartWith.txt")));
            File.Delete(Path.Combine(directory, "CustomLevels.lev"));
        });
    }
}

/*
 * Covers the guards behind the jobs: refusals while a game runs, keys ignored during a pause, the
 * clock format, and what closing each window does.
 */
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;
using Xunit;

/// <summary>The rules and error paths that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void WhileAGameRunsNewGameAndModeAskToEndItFirst()
    {
        Game.Run(() =>
        {
            Game.Start();
            Game.Menu("New Game");
            // A second New Game during play only raises a message. Mode... is refused the same
            // way, and its window stays hidden.
            Game.Later(() => Game.MenuItem("New Game").PerformClick());
            Assert.Contains("Please end the current game first, to start a new one!", Game.MessageBox());
            Game.Later(() => Game.MenuItem("Mode...").PerformClick());
            Assert.Contains("Please end the current game first, to change the mode!", Game.MessageBox());
            Assert.False(Game.Ui(() => Window.All[4].Visible));
        });
    }

    [Fact]
    public void ArrowKeysAreIgnoredWhilePaused()
    {
        Game.Run(() =>
        {
            Game.Start();
            Game.LoadExternal(Game.TwoLevels);
            Game.Menu("New Game");
            // The menu text must match exactly, padding and P shortcut included.
            Game.Menu("Pause                             P");
            Game.Ui(() => Game.Press(1, Keys.Right));
            // The player stays at column 2 and only the start cell is counted, so the arrow did
            // nothing while paused.
            Assert.Equal("2", Game.Field("cubeposx").ToString());
            Assert.Equal("1", Game.Field("colorareacubesgotten").ToString());
        });
    }

    [Fact]
    public void TheTimeReadsMinutesSecondsAndHundredths()
    {
        Game.Run(() =>
        {
            Game.Start();
            Game.Menu("New Game");
            Game.WaitFor(() => Game.Text("statsgametime").StartsWith("Time: 00:01"));
            // Once a second has passed the time reads two-digit minutes and seconds followed by
            // two-digit hundredths.
            Assert.Matches(new Regex(@"^Time: 00:01\.\d\d$"), Game.Text("statsgametime"));
        });
    }

    [Fact]
    public void ClosingAboutHidesItButClosingTheMainWindowEndsTheProgram()
    {
        Game.Run(() =>
        {
            Game.Start();
            Game.Menu("About...");
            // Closing About only hides it and leaves the main window open. Closing the main window
            // ends the program.
            Game.Ui(() => Window.All[2].Close());
            Assert.Equal(new[] { false, true }, Game.Ui(() => new[] { Window.All[2].Visible, Window.All[1].Visible }));
            Game.Ui(() => Window.All[1].Close());
            Assert.True(Game.Ended);
        });
    }
}

/*
 * Starts the SB-Maze game and builds its two windows before any level is played. _Main first sets
 * the shared settings: level limits, game mode, run and pause flags, playfield size, colours and
 * delays. It then runs the setup routines in a fixed order, ending with the level steps, and
 * finally hides the splash window and shows the game window. initialize_startscreen draws the
 * splash in LitDev window 0 with a progress bar. initialize_maingamewindow creates window 1 with
 * its menu, stats strip, timers and event handlers, and moves that same bar forward. All state
 * lives in private static Primitive fields, so every routine reads and writes the same globals,
 * and the order of the setup calls decides what exists when each one runs.
 */
using System;
using Microsoft.SmallBasic.Library;

internal sealed partial class _SmallBasicProgram
{
    /// <summary>
    /// Entry routine run from Main. Settings are assigned before any setup call because the setup
    /// routines read them; for example, the main window's title comes from version.
    /// </summary>
    internal static void _Main()
    {
        // Sets up the Small Basic runtime; it must run before any GraphicsWindow, Shapes or LitDev
        // call below.
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
        // Text shown as the main game window's title in initialize_maingamewindow.
        version = ((Microsoft.SmallBasic.Library.Primitive)("SB-Maze 1.0"));
        debugvalues = ((Microsoft.SmallBasic.Library.Primitive)(0));
        // Highest level number; 51 here.
        maxlevel = ((Microsoft.SmallBasic.Library.Primitive)(51));
        // Keeps a second copy of the starting level limit (51), so maxlevel can later be changed
        // without losing the built-in count.
        internalmaxlevel = maxlevel;
        // Starts in the built-in level mode, so a game can begin without the mode selector being
        // opened.
        gamemode = ((Microsoft.SmallBasic.Library.Primitive)("InternalLevels"));
        // Both flags start at 0, so no game is running or paused until one is started.
        gamerunning = ((Microsoft.SmallBasic.Library.Primitive)(0));
        pause = ((Microsoft.SmallBasic.Library.Primitive)(0));
        // At 20 pixels per cell, a 30 x 30 field measures 30 * 20 = 600 pixels each way. That
        // matches the 600-pixel height given to the main window.
        playfieldwidth = ((Microsoft.SmallBasic.Library.Primitive)(30));
        playfieldheight = ((Microsoft.SmallBasic.Library.Primitive)(30));
        cubesize = ((Microsoft.SmallBasic.Library.Primitive)(20));
        playercirclecolor = ((Microsoft.SmallBasic.Library.Primitive)("CornflowerBlue"));
        // Walls use a hex colour string, while the other colours use named colours; the graphics
        // library accepts both forms.
        wallcolor = ((Microsoft.SmallBasic.Library.Primitive)("#3e3e3e"));
        colorareacolor = ((Microsoft.SmallBasic.Library.Primitive)("LightGray"));
        emptycubecolor = ((Microsoft.SmallBasic.Library.Primitive)("LightGray"));
        movementdelay = ((Microsoft.SmallBasic.Library.Primitive)(40));
        statsspace = ((Microsoft.SmallBasic.Library.Primitive)(46));
        keypressedwait = ((Microsoft.SmallBasic.Library.Primitive)(1));
        // Turned on for the startup phase; initialize_maingamewindow sets it back to 0 once the
        // game window has been built.
        LitDev.LDUtilities.ForceInvoke = ((Microsoft.SmallBasic.Library.Primitive)(1));
        // Order matters here: the splash window must exist first so its progress bar can be
        // advanced by the later steps. The main window is created next so that window 1 exists
        // before anything that draws into it.
        initialize_startscreen();
        initialize_maingamewindow();
        initialize_about();
        initialize_help();
        initialize_gamemodeselector();
        initialize_progressbarwindow();
        initializecube();
        createalllevelshapes();
        loadexternallevelsfortesting();
        // CurrentID picks which window the following GraphicsWindow calls affect, so the Hide goes
        // to the splash and the Show goes to the game window.
        LitDev.LDWindows.CurrentID = ((Microsoft.SmallBasic.Library.Primitive)(0));
        Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
        LitDev.LDWindows.CurrentID = ((Microsoft.SmallBasic.Library.Primitive)(1));
        Microsoft.SmallBasic.Library.GraphicsWindow.Show();
        // Waits only if the text window was opened; with no text window, control goes straight on
        // to EndProgram.
        Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
        // Ends the Small Basic program run that BeginProgram started.
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
    }

    /// <summary>
    /// The Windows UI that GraphicsWindow uses needs a single-threaded apartment on the main
    /// thread.
    /// </summary>
    [System.STAThread]
    static void Main()
    {
        // All real startup work is in _Main; Main exists only to carry the STAThread attribute.
        _Main();
    }

    /// <summary>
    /// Holds the version string that becomes the main window's title.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive version;

    private static Microsoft.SmallBasic.Library.Primitive debugvalues;

    private static Microsoft.SmallBasic.Library.Primitive maxlevel;

    private static Microsoft.SmallBasic.Library.Primitive internalmaxlevel;

    /// <summary>
    /// Selected game mode as a string; it starts as "InternalLevels".
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive gamemode;

    private static Microsoft.SmallBasic.Library.Primitive gamerunning;

    private static Microsoft.SmallBasic.Library.Primitive pause;

    private static Microsoft.SmallBasic.Library.Primitive playfieldwidth;

    private static Microsoft.SmallBasic.Library.Primitive playfieldheight;

    private static Microsoft.SmallBasic.Library.Primitive cubesize;

    private static Microsoft.SmallBasic.Library.Primitive playercirclecolor;

    private static Microsoft.SmallBasic.Library.Primitive wallcolor;

    private static Microsoft.SmallBasic.Library.Primitive colorareacolor;

    private static Microsoft.SmallBasic.Library.Primitive emptycubecolor;

    private static Microsoft.SmallBasic.Library.Primitive movementdelay;

    private static Microsoft.SmallBasic.Library.Primitive statsspace;

    private static Microsoft.SmallBasic.Library.Primitive keypressedwait;

    /// <summary>
    /// Vertical gradient brushes made for the splash: the first fills the window background and the
    /// second fills the inner rectangle.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive backbrush;

    private static Microsoft.SmallBasic.Library.Primitive backbrush2;

    private static Microsoft.SmallBasic.Library.Primitive starttitle;

    private static Microsoft.SmallBasic.Library.Primitive progressbar;

    private static Microsoft.SmallBasic.Library.Primitive starttext;

    private static Microsoft.SmallBasic.Library.Primitive currentkey;

    /// <summary>
    /// Small Basic array in which each key is a menu item's text and each value is the name of its
    /// parent menu.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive menu;

    /// <summary>
    /// Array mapping a menu item's exact text to an icon file path; keys must match the menu keys
    /// character for character.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive icon;

    /// <summary>
    /// Handle of the menu control returned by LDControls.AddMenu.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive menuctl;

    private static Microsoft.SmallBasic.Library.Primitive gametime;

    /// <summary>
    /// LitDev timer that calls refreshstats every 40 ms once it is resumed; it is paused right
    /// after creation.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive statsrefreshtimer;

    private static Microsoft.SmallBasic.Library.Primitive gamemodetitle;

    /// <summary>
    /// LitDev stopwatch created during main window setup.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive gametimetimer;

    private static Microsoft.SmallBasic.Library.Primitive openedfilepath;

    /// <summary>
    /// LitDev timer created with AddTick for the routine NextLevelWaitStartLevel; it has a 50 ms
    /// interval and starts paused.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive nextlevelwait;

    private static Microsoft.SmallBasic.Library.Primitive statsbackground;

    private static Microsoft.SmallBasic.Library.Primitive statscoloredtext;

    private static Microsoft.SmallBasic.Library.Primitive statscurrentleveltext;

    private static Microsoft.SmallBasic.Library.Primitive statsgametime;

    private static Microsoft.SmallBasic.Library.Primitive programshape;

    private static Microsoft.SmallBasic.Library.Primitive ldversion;

    private static Microsoft.SmallBasic.Library.Primitive historybox;

    private static Microsoft.SmallBasic.Library.Primitive nl;

    private static Microsoft.SmallBasic.Library.Primitive txt;

    private static Microsoft.SmallBasic.Library.Primitive closeabout;

    private static Microsoft.SmallBasic.Library.Primitive helpbox;

    private static Microsoft.SmallBasic.Library.Primitive hidehelp;

    private static Microsoft.SmallBasic.Library.Primitive gamemodearray;

    private static Microsoft.SmallBasic.Library.Primitive gamemodeselbox;

    private static Microsoft.SmallBasic.Library.Primitive gamemodeokbtn;

    private static Microsoft.SmallBasic.Library.Primitive gamemodeabortbtn;

    private static Microsoft.SmallBasic.Library.Primitive intleveltext;

    private static Microsoft.SmallBasic.Library.Primitive extleveltext;

    private static Microsoft.SmallBasic.Library.Primitive customlevelpathbox;

    private static Microsoft.SmallBasic.Library.Primitive fileselectbtn;

    private static Microsoft.SmallBasic.Library.Primitive loadsavetext;

    private static Microsoft.SmallBasic.Library.Primitive loadsaveprogressbar;

    private static Microsoft.SmallBasic.Library.Primitive percentdonetext;

    private static Microsoft.SmallBasic.Library.Primitive levelnr;

    private static Microsoft.SmallBasic.Library.Primitive level;

    private static Microsoft.SmallBasic.Library.Primitive filepath;

    private static Microsoft.SmallBasic.Library.Primitive leveldata;

    private static Microsoft.SmallBasic.Library.Primitive internallevels;

    private static Microsoft.SmallBasic.Library.Primitive lastline;

    private static Microsoft.SmallBasic.Library.Primitive rowstring;

    /// <summary>
    /// Like every field here, these counters and coordinates are class-wide globals, so any routine
    /// using them shares and overwrites the same values.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive i;

    private static Microsoft.SmallBasic.Library.Primitive j;

    private static Microsoft.SmallBasic.Library.Primitive currentrow;

    private static Microsoft.SmallBasic.Library.Primitive rowsfound;

    private static Microsoft.SmallBasic.Library.Primitive firstrowfound;

    private static Microsoft.SmallBasic.Library.Primitive secondrowfound;

    private static Microsoft.SmallBasic.Library.Primitive allrowsfound;

    private static Microsoft.SmallBasic.Library.Primitive firstrow;

    private static Microsoft.SmallBasic.Library.Primitive secondrow;

    private static Microsoft.SmallBasic.Library.Primitive levelnrtest;

    private static Microsoft.SmallBasic.Library.Primitive lastrow;

    private static Microsoft.SmallBasic.Library.Primitive levelrows;

    private static Microsoft.SmallBasic.Library.Primitive leveldatarow;

    private static Microsoft.SmallBasic.Library.Primitive playercircle;

    private static Microsoft.SmallBasic.Library.Primitive playerbrush;

    private static Microsoft.SmallBasic.Library.Primitive playercircleunderground;

    private static Microsoft.SmallBasic.Library.Primitive shapescreated;

    private static Microsoft.SmallBasic.Library.Primitive x;

    private static Microsoft.SmallBasic.Library.Primitive y;

    private static Microsoft.SmallBasic.Library.Primitive cube;

    private static Microsoft.SmallBasic.Library.Primitive walltex;

    private static Microsoft.SmallBasic.Library.Primitive floortex;

    private static Microsoft.SmallBasic.Library.Primitive emptytex;

    private static Microsoft.SmallBasic.Library.Primitive pausebackground;

    private static Microsoft.SmallBasic.Library.Primitive pausetext;

    private static Microsoft.SmallBasic.Library.Primitive pausecontinuetext;

    private static Microsoft.SmallBasic.Library.Primitive levelshadow;

    private static Microsoft.SmallBasic.Library.Primitive levelfinishedbackground;

    private static Microsoft.SmallBasic.Library.Primitive levelfinishedtext;

    private static Microsoft.SmallBasic.Library.Primitive colorareacubestotal;

    private static Microsoft.SmallBasic.Library.Primitive cubetype;

    private static Microsoft.SmallBasic.Library.Primitive levellength;

    private static Microsoft.SmallBasic.Library.Primitive levelblock;

    private static Microsoft.SmallBasic.Library.Primitive cubeposx;

    private static Microsoft.SmallBasic.Library.Primitive cubeposy;

    private static Microsoft.SmallBasic.Library.Primitive levelshadowwidth;

    private static Microsoft.SmallBasic.Library.Primitive levelshadowheight;

    private static Microsoft.SmallBasic.Library.Primitive colorareacubesgotten;

    private static Microsoft.SmallBasic.Library.Primitive levelrandomcolor;

    private static Microsoft.SmallBasic.Library.Primitive randomlightness;

    private static Microsoft.SmallBasic.Library.Primitive randomsaturation;

    private static Microsoft.SmallBasic.Library.Primitive timeminutes;

    private static Microsoft.SmallBasic.Library.Primitive timeseconds;

    private static Microsoft.SmallBasic.Library.Primitive timemiliseconds;

    private static Microsoft.SmallBasic.Library.Primitive nextkey;

    private static Microsoft.SmallBasic.Library.Primitive wallhit;

    private static Microsoft.SmallBasic.Library.Primitive starttime;

    private static Microsoft.SmallBasic.Library.Primitive delay;

    /// <summary>
    /// Builds the 320 x 240 splash in window 0. It shows a logo, title, version text and a progress
    /// bar that the later setup steps advance.
    /// </summary>
    internal static void initialize_startscreen()
    {
        // Window 0 is the one that exists at startup, so the splash setup targets it before
        // LDWindows.Create adds window 1.
        LitDev.LDWindows.CurrentID = ((Microsoft.SmallBasic.Library.Primitive)(0));
        Microsoft.SmallBasic.Library.GraphicsWindow.Width = ((Microsoft.SmallBasic.Library.Primitive)(320));
        Microsoft.SmallBasic.Library.GraphicsWindow.Height = ((Microsoft.SmallBasic.Library.Primitive)(240));
        Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(30));
        Microsoft.SmallBasic.Library.GraphicsWindow.Title = ((Microsoft.SmallBasic.Library.Primitive)("Start"));
        // A fixed 320 x 240 size keeps the hard-coded positions below inside the window.
        Microsoft.SmallBasic.Library.GraphicsWindow.CanResize = ((Microsoft.SmallBasic.Library.Primitive)(0));
        LitDev.LDGraphicsWindow.Style = ((Microsoft.SmallBasic.Library.Primitive)(0));
        // Keeps the splash window above other windows while loading runs.
        LitDev.LDGraphicsWindow.TopMost = ((Microsoft.SmallBasic.Library.Primitive)("True"));
        // Turns off LitDev's general, missing-shape and file error reports for the rest of the
        // run, because these settings are global.
        LitDev.LDUtilities.ShowErrors = ((Microsoft.SmallBasic.Library.Primitive)("False"));
        LitDev.LDUtilities.ShowNoShapeErrors = ((Microsoft.SmallBasic.Library.Primitive)("False"));
        LitDev.LDUtilities.ShowFileErrors = ((Microsoft.SmallBasic.Library.Primitive)("False"));
        // Centres the window only after its 320 x 240 size is set, so the centring uses the final
        // size.
        SayPlus.SPResolution.CenterGraphicsWindow();
        // Resource files are looked up beside the program through Program.Directory, so they must
        // be shipped in that folder.
        LitDev.LDGraphicsWindow.Icon = ((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Program.Directory+"\\Icon.ico"));
        Microsoft.SmallBasic.Library.GraphicsWindow.FontName = ((Microsoft.SmallBasic.Library.Primitive)("Segoe UI"));
        backbrush = ((Microsoft.SmallBasic.Library.Primitive)(LitDev.LDShapes.BrushGradient(((Microsoft.SmallBasic.Library.Primitive)("1=#0080FF;2=White")), ((Microsoft.SmallBasic.Library.Primitive)("V")))));
        backbrush2 = ((Microsoft.SmallBasic.Library.Primitive)(LitDev.LDShapes.BrushGradient(((Microsoft.SmallBasic.Library.Primitive)("1=#0080FF;2=LightBlue")), ((Microsoft.SmallBasic.Library.Primitive)("V")))));
        // The white-bottomed gradient fills the window; the light-blue one is painted over it as
        // an inner panel.
        LitDev.LDGraphicsWindow.BackgroundBrush(((Microsoft.SmallBasic.Library.Primitive)(backbrush)));
        Microsoft.SmallBasic.Library.GraphicsWindow.CanResize = ((Microsoft.SmallBasic.Library.Primitive)("False"));
        Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = ((Microsoft.SmallBasic.Library.Primitive)("Blue"));
        // The panel starts 5 pixels in from the top and left edges, leaving a strip of the outer
        // gradient visible there.
        LitDev.LDShapes.BrushRectangle(((Microsoft.SmallBasic.Library.Primitive)(backbrush2)), ((Microsoft.SmallBasic.Library.Primitive)(5)), ((Microsoft.SmallBasic.Library.Primitive)(5)), ((Microsoft.SmallBasic.Library.Primitive)(317)), ((Microsoft.SmallBasic.Library.Primitive)(237)));
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("DarkBlue"));
        // Shows the wait cursor while setup runs.
        LitDev.LDCursors.Wait();
        // FontSize is set before each AddText or DrawText, because text takes the font in effect
        // when it is created: 40 for the title, 24 for the version line and 12 for the status
        // line.
        Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(40));
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawImage(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Program.Directory+"\\Logo.ico")), ((Microsoft.SmallBasic.Library.Primitive)(150)), ((Microsoft.SmallBasic.Library.Primitive)(20)));
        // The title is added as a shape rather than drawn, so it has a handle that can be moved
        // and changed later.
        starttitle = ((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Shapes.AddText(((Microsoft.SmallBasic.Library.Primitive)("SB-Maze")))));
        Microsoft.SmallBasic.Library.Shapes.Move(((Microsoft.SmallBasic.Library.Primitive)(starttitle)), ((Microsoft.SmallBasic.Library.Primitive)(80)), ((Microsoft.SmallBasic.Library.Primitive)(60)));
        Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(24));
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawText(((Microsoft.SmallBasic.Library.Primitive)(95)), ((Microsoft.SmallBasic.Library.Primitive)(130)), ((Microsoft.SmallBasic.Library.Primitive)("Version 1.0")));
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("DodgerBlue"));
        // The bar is 305 pixels wide; at x = 10 it spans 10 to 315, inside the 320-pixel window.
        progressbar = ((Microsoft.SmallBasic.Library.Primitive)(LitDev.LDControls.AddProgressBar(((Microsoft.SmallBasic.Library.Primitive)(305)), ((Microsoft.SmallBasic.Library.Primitive)(25)), ((Microsoft.SmallBasic.Library.Primitive)("H")))));
        Microsoft.SmallBasic.Library.Controls.Move(((Microsoft.SmallBasic.Library.Primitive)(progressbar)), ((Microsoft.SmallBasic.Library.Primitive)(10)), ((Microsoft.SmallBasic.Library.Primitive)(180)));
        Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = ((Microsoft.SmallBasic.Library.Primitive)(12));
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("Black"));
        // Status text kept as a shape handle so it can be changed while loading.
        starttext = ((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Shapes.AddText(((Microsoft.SmallBasic.Library.Primitive)("Game is starting...")))));
        Microsoft.SmallBasic.Library.Shapes.Move(((Microsoft.SmallBasic.Library.Primitive)(starttext)), ((Microsoft.SmallBasic.Library.Primitive)(10)), ((Microsoft.SmallBasic.Library.Primitive)(220)));
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("#0080FF"));
        // Sets the bar to 3 once the splash is built; initialize_maingamewindow later moves it to
        // 6.
        LitDev.LDControls.ProgressBarValue(((Microsoft.SmallBasic.Library.Primitive)(progressbar)), ((Microsoft.SmallBasic.Library.Primitive)(3)));
    }

    /// <summary>
    /// Builds the hidden 800 x 600 game window, labelled window 1, with its menu and icons, a stats
    /// strip under the menu, the stats timer, the game stopwatch and the next-level timer. It also
    /// hooks up the key, menu, button and timer handlers. The splash progress bar advances to 6 at
    /// the end.
    /// </summary>
    internal static void initialize_maingamewindow()
    {
        // Creates the second LitDev window; switching CurrentID to 1 sends the GraphicsWindow
        // calls that follow to it and not to the splash.
        LitDev.LDWindows.Create();
        LitDev.LDWindows.CurrentID = ((Microsoft.SmallBasic.Library.Primitive)(1));
        Microsoft.SmallBasic.Library.GraphicsWindow.Width = ((Microsoft.SmallBasic.Library.Primitive)(800));
        Microsoft.SmallBasic.Library.GraphicsWindow.Height = ((Microsoft.SmallBasic.Library.Primitive)(600));
        Microsoft.SmallBasic.Library.GraphicsWindow.Title = ((Microsoft.SmallBasic.Library.Primitive)(version));
        // Centring follows the 800 x 600 size assignments, so it uses the final window size.
        SayPlus.SPResolution.CenterGraphicsWindow();
        LitDev.LDGraphicsWindow.Icon = ((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Program.Directory+"\\Logo.ico"));
        Microsoft.SmallBasic.Library.GraphicsWindow.BackgroundColor = ((Microsoft.SmallBasic.Library.Primitive)("LightGray"));
        LitDev.LDGraphicsWindow.BackgroundImage(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Program.Directory+"\\BG.png")));
        LitDev.LDGraphicsWindow.Resize = ((Microsoft.SmallBasic.Library.Primitive)(0));
        // Kept hidden while the rest of setup runs; _Main shows it only after all levels are
        // prepared.
        Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
        // Key presses in the game window are sent to keypressed.
        Microsoft.SmallBasic.Library.GraphicsWindow.KeyDown += new Microsoft.SmallBasic.Library.SmallBasicCallback(keypressed);
        // A pen width of 0 gives the shapes created later in this window no outline.
        Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = ((Microsoft.SmallBasic.Library.Primitive)(0));
        // Ends the ForceInvoke setting turned on at the start of _Main.
        LitDev.LDUtilities.ForceInvoke = ((Microsoft.SmallBasic.Library.Primitive)(0));
        Microsoft.SmallBasic.Library.GraphicsWindow.FontName = ((Microsoft.SmallBasic.Library.Primitive)("Segoe UI"));
        Microsoft.SmallBasic.Library.GraphicsWindow.FontBold = ((Microsoft.SmallBasic.Library.Primitive)("False"));
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("Black"));
        Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = ((Microsoft.SmallBasic.Library.Primitive)("Black"));
        // SetArrayValue(value, array, key) stores value under key, so this line records that
        // "Game" belongs to the top-level "Main" bar. Each item below names its parent in the same
        // way.
        menu = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)("Main")), menu, ((Microsoft.SmallBasic.Library.Primitive)("Game")));
        menu = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)("Game")), menu, ((Microsoft.SmallBasic.Library.Primitive)("Mode...")));
        // Separators use different keys ("-", "--", "---") because a second "-" entry would
        // overwrite the first one and drop a separator.
        menu = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)("Game")), menu, ((Microsoft.SmallBasic.Library.Primitive)("-")));
        menu = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)("Game")), menu, ((Microsoft.SmallBasic.Library.Primitive)("New Game")));
        menu = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)("Game")), menu, ((Microsoft.SmallBasic.Library.Primitive)("End Game")));
        // The padded text lines the "P" hint up to the right in the menu, and the icon entry for
        // this item must repeat exactly the same padded string.
        menu = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)("Game")), menu, ((Microsoft.SmallBasic.Library.Primitive)("Pause                             P")));
        menu = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)("Game")), menu, ((Microsoft.SmallBasic.Library.Primitive)("--")));
        menu = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)("Game")), menu, ((Microsoft.SmallBasic.Library.Primitive)("Exit")));
        // "Help" is a second top-level entry, and the next three items are placed under it.
        menu = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)("Main")), menu, ((Microsoft.SmallBasic.Library.Primitive)("Help")));
        menu = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)("Help")), menu, ((Microsoft.SmallBasic.Library.Primitive)("Show help...")));
        menu = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)("Help")), menu, ((Microsoft.SmallBasic.Library.Primitive)("---")));
        menu = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)("Help")), menu, ((Microsoft.SmallBasic.Library.Primitive)("About...")));
        // Each icon is keyed by the same item text used in menu; items without a matching key,
        // such as the separators, get no icon.
        icon = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Program.Directory+"\\Mode.ico")), icon, ((Microsoft.SmallBasic.Library.Primitive)("Mode...")));
        icon = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Program.Directory+"\\Play.ico")), icon, ((Microsoft.SmallBasic.Library.Primitive)("New Game")));
        icon = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Program.Directory+"\\Stop.ico")), icon, ((Microsoft.SmallBasic.Library.Primitive)("End Game")));
        icon = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Program.Directory+"\\Pause.ico")), icon, ((Microsoft.SmallBasic.Library.Primitive)("Pause                             P")));
        icon = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Program.Directory+"\\Exit.ico")), icon, ((Microsoft.SmallBasic.Library.Primitive)("Exit")));
        icon = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Program.Directory+"\\Help.ico")), icon, ((Microsoft.SmallBasic.Library.Primitive)("Show help...")));
        icon = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Program.Directory+"\\Info.ico")), icon, ((Microsoft.SmallBasic.Library.Primitive)("About...")));
        // The menu spans the full window width (800) at 21 pixels high, built from the menu and
        // icon arrays.
        menuctl = ((Microsoft.SmallBasic.Library.Primitive)(LitDev.LDControls.AddMenu(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.GraphicsWindow.Width)), ((Microsoft.SmallBasic.Library.Primitive)(21)), ((Microsoft.SmallBasic.Library.Primitive)(menu)), ((Microsoft.SmallBasic.Library.Primitive)(icon)), ((Microsoft.SmallBasic.Library.Primitive)("")))));
        LitDev.LDShapes.BrushColour(((Microsoft.SmallBasic.Library.Primitive)(menuctl)), ((Microsoft.SmallBasic.Library.Primitive)("WhiteSmoke")));
        // The menu is raised to z-index 3 so it draws above other shapes in this window.
        LitDev.LDShapes.ZIndex(((Microsoft.SmallBasic.Library.Primitive)(menuctl)), ((Microsoft.SmallBasic.Library.Primitive)(3)));
        // Clicks on menu items go to menuclick.
        LitDev.LDControls.MenuClicked += new Microsoft.SmallBasic.Library.SmallBasicCallback(menuclick);
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("DodgerBlue"));
        // The timer is created, given a 40 ms interval, hooked to refreshstats and then paused, so
        // no stats refresh happens until it is resumed.
        statsrefreshtimer = ((Microsoft.SmallBasic.Library.Primitive)(LitDev.LDTimer.Add()));
        LitDev.LDTimer.Interval(((Microsoft.SmallBasic.Library.Primitive)(statsrefreshtimer)), ((Microsoft.SmallBasic.Library.Primitive)(40)));
        LitDev.LDTimer.Tick += new Microsoft.SmallBasic.Library.SmallBasicCallback(refreshstats);
        LitDev.LDTimer.Pause(((Microsoft.SmallBasic.Library.Primitive)(statsrefreshtimer)));
        // Stopwatch handle kept for timing a game; it is only created here.
        gametimetimer = ((Microsoft.SmallBasic.Library.Primitive)(LitDev.LDStopwatch.Add()));
        // Clicks on standard Small Basic buttons go to btnclick.
        Microsoft.SmallBasic.Library.Controls.ButtonClicked += new Microsoft.SmallBasic.Library.SmallBasicCallback(btnclick);
        // AddTick links this timer to the routine named NextLevelWaitStartLevel. It gets a 50 ms
        // interval and is paused at once, so it does nothing until resumed.
        nextlevelwait = ((Microsoft.SmallBasic.Library.Primitive)(LitDev.LDTimer.AddTick(((Microsoft.SmallBasic.Library.Primitive)("NextLevelWaitStartLevel")))));
        LitDev.LDTimer.Interval(((Microsoft.SmallBasic.Library.Primitive)(nextlevelwait)), ((Microsoft.SmallBasic.Library.Primitive)(50)));
        LitDev.LDTimer.Pause(((Microsoft.SmallBasic.Library.Primitive)(nextlevelwait)));
        // Black, bold text is set before the stats labels are added, so all three labels use it.
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Microsoft.SmallBasic.Library.Primitive)("Black"));
        Microsoft.SmallBasic.Library.GraphicsWindow.FontBold = ((Microsoft.SmallBasic.Library.Primitive)("True"));
        // The stats strip is as wide as the window, 24 pixels tall and placed at y = 20, just
        // below the 21-pixel menu, so it covers y 20 to 44.
        statsbackground = ((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Shapes.AddRectangle(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.GraphicsWindow.Width)), ((Microsoft.SmallBasic.Library.Primitive)(24)))));
        Microsoft.SmallBasic.Library.Shapes.Move(((Microsoft.SmallBasic.Library.Primitive)(statsbackground)), ((Microsoft.SmallBasic.Library.Primitive)(0)), ((Microsoft.SmallBasic.Library.Primitive)(20)));
        LitDev.LDShapes.BrushColour(((Microsoft.SmallBasic.Library.Primitive)(statsbackground)), ((Microsoft.SmallBasic.Library.Primitive)("LightGray")));
        statscoloredtext = ((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Shapes.AddText(((Microsoft.SmallBasic.Library.Primitive)("Colored:")))));
        Microsoft.SmallBasic.Library.Shapes.Move(((Microsoft.SmallBasic.Library.Primitive)(statscoloredtext)), ((Microsoft.SmallBasic.Library.Primitive)(10)), ((Microsoft.SmallBasic.Library.Primitive)(23)));
        statscurrentleveltext = ((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Shapes.AddText(((Microsoft.SmallBasic.Library.Primitive)("Level:")))));
        // x = 800 / 2 - width of "Level:  ", so the label (padded by two spaces) ends at the
        // horizontal centre, 400 pixels. The width is measured with the bold font set above.
        Microsoft.SmallBasic.Library.Shapes.Move(((Microsoft.SmallBasic.Library.Primitive)(statscurrentleveltext)), ((Microsoft.SmallBasic.Library.Primitive)(((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.GraphicsWindow.Width)) / ((Microsoft.SmallBasic.Library.Primitive)(2)))-((Microsoft.SmallBasic.Library.Primitive)(LitDev.LDText.GetWidth(((Microsoft.SmallBasic.Library.Primitive)("Level:  ")))))), ((Microsoft.SmallBasic.Library.Primitive)(23)));
        statsgametime = ((Microsoft.SmallBasic.Library.Primitive)(Microsoft.SmallBasic.Library.Shapes.AddText(((Microsoft.SmallBasic.Library.Primitive)("Time: ")))));
        // The time label sits at a fixed x of 710, near the right edge of the 800-pixel window.
        Microsoft.SmallBasic.Library.Shapes.Move(((Microsoft.SmallBasic.Library.Primitive)(statsgametime)), ((Microsoft.SmallBasic.Library.Primitive)(710)), ((Microsoft.SmallBasic.Library.Primitive)(23)));
        // The whole stats strip and its labels start hidden, so they are not visible until shown
        // again.
        Microsoft.SmallBasic.Library.Shapes.HideShape(((Microsoft.SmallBasic.Library.Primitive)(statsbackground)));
        Microsoft.SmallBasic.Library.Shapes.HideShape(((Microsoft.SmallBasic.Library.Primitive)(statscoloredtext)));
        Microsoft.SmallBasic.Library.Shapes.HideShape(((Microsoft.SmallBasic.Library.Primitive)(statscurrentleveltext)));
        Microsoft.SmallBasic.Library.Shapes.HideShape(((Microsoft.SmallBasic.Library.Primitive)(statsgametime)));
        // Moves the splash progress bar from 3 to 6 now that the game window is built.
        LitDev.LDControls.ProgressBarValue(((Microsoft.SmallBasic.Library.Primitive)(progressbar)), ((Microsoft.SmallBasic.Library.Primitive)(6)));
    }
}

/*
 * Builds the program's helper windows (about, help, game-mode selector and load progress) as
 * hidden LitDev windows with ids 2 to 5, shows, hides and updates the load progress window, and
 * fills the table of built-in levels. Each initializer creates a window and selects it through
 * LDWindows.CurrentID, so the GraphicsWindow, Shapes and Controls calls that follow land in that
 * window, and then steps the shared startup progress bar. Only initialize_progressbarwindow
 * switches back to window 1, so it has to run last. loadexternallevelsfortesting picks the start
 * path from the first command-line argument: either a custom level pack loaded straight into a
 * running game, or loadleveldata, which turns each "|"-joined level string into an array of rows
 * in leveldata. State lives in static fields of the partial class, such as levelnr, maxlevel, txt
 * and the stored control names.
 */
using System;
using LitDev;
using Microsoft.SmallBasic.Library;
using SayPlus;

internal sealed partial class _SmallBasicProgram
{
  /// <summary>
  /// Initializes About Window
  /// </summary>
  internal static void initialize_about()
  {
    // Create makes a new window; setting CurrentID next sends all following GraphicsWindow calls
    // to window 2.
    LDWindows.Create();
    // The ids 2 to 5 used by the initializers assume each Create makes the next window after main
    // window 1. Create's return value is not kept, so the initializers must run once each, in this
    // order.
    LDWindows.CurrentID = 2;
    GraphicsWindow.Width = 380;
    GraphicsWindow.Height = 345;
    GraphicsWindow.CanResize = "False";
    GraphicsWindow.Title = "About SB-Maze";
    // Built hidden and shown later on demand.
    GraphicsWindow.Hide();
    // This is set after Hide, so the setting changes on a window that is already hidden and it
    // stays off the taskbar.
    LDGraphicsWindow.ShowInTaskbar = "False";
    // Icons and images load from Program.Directory joined with a backslash, so Info.ico has to sit
    // in the program folder.
    LDGraphicsWindow.Icon = Program.Directory + "\\" + "Info.ico";
    GraphicsWindow.BackgroundColor = "WhiteSmoke";
    // Centering comes after Width and Height are set, so the final 380 by 345 size is the one that
    // gets centred.
    SPResolution.CenterGraphicsWindow();
    GraphicsWindow.PenColor = "Black";
    GraphicsWindow.FontName = "Segoe UI";
    GraphicsWindow.FontBold = "False";
    GraphicsWindow.FontSize = "12";
    GraphicsWindow.BrushColor = "Black";
    // Shapes.AddText uses the font in force when it is called, so the heading gets bold 32 and the
    // later text drops back to 12.
    GraphicsWindow.FontSize = 32;
    GraphicsWindow.FontBold = "True";
    programshape = Shapes.AddText("SmallBasic-Maze");
    // x 60 sits to the right of Logo.ico, which is drawn at 15,9 further down.
    Shapes.Move(programshape, 60, 1);
    GraphicsWindow.PenColor = "Black";
    GraphicsWindow.PenWidth = 1;
    // A 1-pixel rule at y 50 separates the heading from the body text.
    GraphicsWindow.DrawLine(0, 50, 390, 50);
    GraphicsWindow.FontSize = 12;
    GraphicsWindow.FontBold = "True";
    // DrawBoundText wraps the sentence within 340 pixels from 5,55, so it may take several lines
    // before the plain text that starts at y 105.
    GraphicsWindow.DrawBoundText(5, 55, 340, "The game Amaze! for Android completly written from scratch in MS Small Basic!");
    GraphicsWindow.FontBold = "False";
    // Each following line is 15 pixels below the one before: 105, 120, 135, 150, 165.
    GraphicsWindow.DrawText(5, 105, "Programmed by: LanroNia ");
    GraphicsWindow.DrawText(5, 120, "Version: 1.0");
    GraphicsWindow.DrawText(5, 135, "Date: 29.08.2021 - 23.12.2021");
    // The run of spaces leaves room for SB.ico, which is drawn at 105,150 on this same line.
    GraphicsWindow.DrawText(5, 150, "Programmed with:      MS Small Basic 1.2");
    ldversion = LDShell.Version;
    if (Primitive.ConvertToBoolean(ldversion == "0.0.0.0"))
    {
      ldversion = "?";

    }
    GraphicsWindow.DrawText(5, 165, "Included LitDev-Extension Version: " + ldversion);
    GraphicsWindow.DrawText(5, 190, "Version history:");
    // Both settings are read when a rich text box is created, so they must come before
    // AddRichTextBox. They stay in force for later boxes as well; the help box still sets
    // IsReadOnly on its own.
    LDControls.RichTextBoxReadOnly = "True";
    LDControls.RichTextBoxTextAlignment = "Left";
    // 370 by 100 at x 5 fits inside the 380-pixel width, below the "Version history:" label at y
    // 190.
    historybox = LDControls.AddRichTextBox(370, 100);
    Controls.Move(historybox, 5, 210);
    // Character 10 is a line feed, which ends each history line.
    nl = Text.GetCharacter(10);
    // txt is a shared field that is only appended to here and never cleared, so it has to be empty
    // on entry. Anything it held before would show at the top of the box.
    txt = txt + "- Version 0.3-" + nl;
    txt = txt + "Gamelogic working, 5 Testlevels!, Menu not yet working" + nl;
    // An empty string plus nl gives a blank line between two version entries.
    txt = txt + "" + nl;
    txt = txt + "- Version 0.5 -" + nl;
    txt = txt + "Levelloding a bit faster, Timer added, Support for multiple levels in a textfile" + nl;
    txt = txt + "" + nl;
    txt = txt + "- Version 0.7 -" + nl;
    txt = txt + "Improvements, 11 Levels!, About- and Helpdialogs added, Gamemode-Support, Pause-Function, no random level colors that are hard to differenciate from level blocks" + nl;
    txt = txt + "" + nl;
    txt = txt + "- Version 0.9 -" + nl;
    txt = txt + "Improvements, nicer GUI added (new Pause & Statistics), Ball moves now smoother, Programicon" + nl;
    txt = txt + "" + nl;
    txt = txt + "- Version 0.9.5 -" + nl;
    txt = txt + "many little improvements, 16 Levels!, new Programicon (again), added textures + level shadow, Menuicons" + nl;
    txt = txt + "" + nl;
    txt = txt + "- Version 1.0 -" + nl;
    txt = txt + "Improvements!, 50 Levels!, Progressbar when loading external levels, improved loading speed (will not get slower anymore over time), perfectly smooth ball, added help" + nl;
    // The append argument "False" replaces the box content with txt instead of adding to it.
    LDControls.RichTextBoxSetText(historybox, txt, "False");
    // Both icons are drawn onto the window surface at fixed spots: one left of the heading and one
    // inside the gap of the "Programmed with:" line.
    GraphicsWindow.DrawImage(Program.Directory + "\\" + "Logo.ico", 15, 9);
    GraphicsWindow.DrawImage(Program.Directory + "\\" + "SB.ico", 105, 150);
    // The Close button spans x 230 to 375 and y 315 to 340 after SetSize, inside the 380 by 345
    // window.
    closeabout = Controls.AddButton("Close", 230, 315);
    Controls.SetSize(closeabout, 145, 25);
    // With ExitOnClose False, closing this helper window does not end the whole program.
    // CancelClose False lets the close itself go through.
    LDGraphicsWindow.ExitOnClose = "False";
    LDGraphicsWindow.CancelClose = "False";
    // ExitButtonMode finds the window by its title, so this string must match the Title set above.
    LDGraphicsWindow.ExitButtonMode("About SB-Maze", "Disabled");
    // TopMost keeps the About window above the main game window while it is shown.
    LDGraphicsWindow.TopMost = "True";
    // Advances the startup progress bar; each initializer sets a higher step (9, 12, 15, 18).
    LDControls.ProgressBarValue(progressbar, 9);

  }

  /// <summary>
  /// Initializes HelpWindow
  /// </summary>
  internal static void initialize_help()
  {
    LDWindows.Create();
    // Window 3 is the help window. As with window 2, this id relies on the order in which windows
    // are created.
    LDWindows.CurrentID = 3;
    GraphicsWindow.CanResize = "True";
    GraphicsWindow.Width = 600;
    GraphicsWindow.Height = 350;
    // Resize 0 gives the window a fixed size.
    LDGraphicsWindow.Resize = 0;
    SPResolution.CenterGraphicsWindow();
    LDGraphicsWindow.Icon = Program.Directory + "\\" + "Help.ico";
    LDGraphicsWindow.TopMost = "True";
    GraphicsWindow.Title = "Help";
    GraphicsWindow.Hide();
    // As in the About window, this comes after Hide, so it applies to a window that is still
    // hidden.
    LDGraphicsWindow.ShowInTaskbar = "False";
    LDGraphicsWindow.ExitOnClose = "False";
    LDGraphicsWindow.CancelClose = "False";
    // Title string must match GraphicsWindow.Title "Help" for the close button to be disabled.
    LDGraphicsWindow.ExitButtonMode("Help", "Disabled");
    GraphicsWindow.BackgroundColor = "WhiteSmoke";
    GraphicsWindow.PenColor = "Black";
    // The box takes the full 600-pixel width and 313 of the 350 pixels of height. That leaves the
    // bottom strip free for the Close button at y 320.
    helpbox = LDControls.AddRichTextBox(600, 313);
    // Read-only, so the loaded help text cannot be edited by the user.
    LDShapes.SetProperty(helpbox, "IsReadOnly", "True");
    // Help.rtf is read as rich text from the program folder. "False" makes it replace any content
    // instead of appending to it.
    LDControls.RichTextBoxLoad(helpbox, Program.Directory + "\\" + "Help.rtf", "False");
    // At x 440 with width 150 the button ends at 590, 10 pixels from the right edge of the
    // 600-wide window.
    hidehelp = Controls.AddButton("Close", 440, 320);
    Controls.SetSize(hidehelp, 150, 25);
    LDControls.ProgressBarValue(progressbar, 12);

  }

  /// <summary>
  /// Initializes GamemodeSelector Window
  /// </summary>
  internal static void initialize_gamemodeselector()
  {
    LDWindows.Create();
    LDWindows.CurrentID = 4;
    GraphicsWindow.Width = 320;
    GraphicsWindow.Height = 190;
    LDGraphicsWindow.ShowInTaskbar = "False";
    GraphicsWindow.Hide();
    GraphicsWindow.Title = "Select Gamemode";
    LDGraphicsWindow.Icon = Program.Directory + "\\" + "Mode.ico";
    SPResolution.CenterGraphicsWindow();
    GraphicsWindow.CanResize = "False";
    LDGraphicsWindow.ExitOnClose = "False";
    LDGraphicsWindow.CancelClose = "False";
    // Must match the title "Select Gamemode" set above.
    LDGraphicsWindow.ExitButtonMode("Select Gamemode", "Disabled");
    GraphicsWindow.DrawText(5, 5, "Select Gamemode:");
    // Index 1 is internal and index 2 is external. ComboBoxSelect in loadexternallevelsfortesting
    // depends on this order.
    gamemodearray = Primitive.SetArrayValue("Internal Levels", gamemodearray, 1);
    gamemodearray = Primitive.SetArrayValue("External Levels", gamemodearray, 2);
    // AddComboBox lists the array's values in index order, so "Internal Levels" is shown first.
    // 250 and 100 are the width and the height of the drop-down list.
    gamemodeselbox = LDControls.AddComboBox(gamemodearray, 250, 100);
    // SetSize then fixes the closed box itself at 250 by 23.
    Controls.SetSize(gamemodeselbox, 250, 23);
    // The combo box is moved by its name like any shape, to 35,35 below the "Select Gamemode:"
    // label.
    Shapes.Move(gamemodeselbox, 35, 35);
    // Switching the combo box entry is handled in cmbboxchange, which decides which controls below
    // are visible.
    LDControls.ComboBoxItemChanged += cmbboxchange;
    GraphicsWindow.PenWidth = 1;
    // A rule at y 70 separates the selector from the mode-specific area below it.
    GraphicsWindow.DrawLine(0, 70, 325, 70);
    // OK and Cancel sit side by side at y 160: OK spans 55 to 155 and Cancel spans 160 to 260.
    gamemodeokbtn = Controls.AddButton("OK", 55, 160);
    Controls.SetSize(gamemodeokbtn, 100, 25);
    gamemodeabortbtn = Controls.AddButton("Cancel", 160, 160);
    Controls.SetSize(gamemodeabortbtn, 100, 25);
    GraphicsWindow.FontBold = "True";
    // The text is drawn bold because FontBold is turned on just above and off right after. It
    // names the 50 levels that loadleveldata defines.
    intleveltext = Shapes.AddText("Play the 50 integrated Levels!");
    Shapes.Move(intleveltext, 70, 110);
    GraphicsWindow.FontBold = "False";
    // extleveltext, customlevelpathbox and fileselectbtn together form the external-levels view,
    // which covers y 90 to 135 in the same area as intleveltext.
    extleveltext = Shapes.AddText("Path: ");
    Shapes.Move(extleveltext, 5, 90);
    customlevelpathbox = Controls.AddTextBox(5, 110);
    Controls.SetSize(customlevelpathbox, 285, 25);
    // Because the path box is read-only, the user cannot type a path; code fills it, as
    // loadexternallevelsfortesting does for the custom pack.
    LDControls.TextBoxReadOnly(customlevelpathbox, "True");
    // The caption is empty because the button shows Select.ico instead. At x 295 it sits just
    // right of the path box, which ends at x 290.
    fileselectbtn = Controls.AddButton("", 295, 110);
    Controls.SetSize(fileselectbtn, 24, 24);
    LDShapes.SetImage(fileselectbtn, Program.Directory + "\\" + "Select.ico");
    // The path controls start hidden, so the dialog first shows the internal-levels text.
    Controls.HideControl(extleveltext);
    Controls.HideControl(customlevelpathbox);
    Controls.HideControl(fileselectbtn);
    LDControls.ProgressBarValue(progressbar, 15);

  }

  /// <summary>
  /// Initializes ProgressbarWindow
  /// </summary>
  internal static void initialize_progressbarwindow()
  {
    LDWindows.Create();
    LDWindows.CurrentID = 5;
    GraphicsWindow.Width = 324;
    // 324 by 55 holds only the status text at y 5 and the bar, which spans y 27 to 52.
    GraphicsWindow.Height = 55;
    SPResolution.CenterGraphicsWindow();
    GraphicsWindow.Hide();
    GraphicsWindow.BackgroundColor = "WhiteSmoke";
    GraphicsWindow.Title = "Please wait...";
    LDGraphicsWindow.TopMost = "True";
    LDGraphicsWindow.Icon = Program.Directory + "\\" + "Logo.ico";
    GraphicsWindow.CanResize = "False";
    LDGraphicsWindow.ExitOnClose = "False";
    LDGraphicsWindow.CancelClose = "False";
    // Must match the title "Please wait..." set above.
    LDGraphicsWindow.ExitButtonMode("Please wait...", "Disabled");
    GraphicsWindow.PenColor = "Blue";
    LDCursors.Wait();
    // Both texts start empty and are filled by refreshsaveloadprogressbar.
    loadsavetext = Shapes.AddText("");
    Shapes.Move(loadsavetext, 100, 5);
    // This is a horizontal ("H") bar, 315 by 25. refreshsaveloadprogressbar sets its value between
    // 0 and 100.
    loadsaveprogressbar = LDControls.AddProgressBar(315, 25, "H");
    Controls.Move(loadsaveprogressbar, 5, 27);
    // PenColour gives the bar its fill colour.
    LDShapes.PenColour(loadsaveprogressbar, "CornflowerBlue");
    percentdonetext = Shapes.AddText("");
    // x 150 places the percent text near the middle of the bar, on top of it.
    Shapes.Move(percentdonetext, 150, 31);
    // Raise the percent text above the progress bar placed at the same spot, so the bar does not
    // cover it.
    LDShapes.ZIndex(percentdonetext, 2);
    LDControls.ProgressBarValue(progressbar, 18);
    // Switch back to the main window, so any drawing after setup goes there and not into the
    // hidden progress window.
    LDWindows.CurrentID = 1;

  }

  /// <summary>
  /// Shows saveload progressbar
  /// </summary>
  internal static void showsaveloadprogressbar()
  {
    // GraphicsWindow calls act on the current LitDev window, so window 5 must be selected before
    // Show.
    LDWindows.CurrentID = 5;
    // CurrentID stays at 5 afterwards, so a caller that draws in the main window next has to
    // select window 1 again.
    GraphicsWindow.Show();

  }
  /// <summary>
  /// Hides saveload progressbar
  /// </summary>
  internal static void hidesaveloadprogressbar()
  {
    // Select window 5 first, for the same reason as in showsaveloadprogressbar.
    LDWindows.CurrentID = 5;
    // Hiding keeps the window and its shapes, so the next showsaveloadprogressbar reuses them.
    // CurrentID is again left at 5.
    GraphicsWindow.Hide();
    // Reset the bar so the next load starts from empty instead of the last value.
    LDControls.ProgressBarValue(loadsaveprogressbar, 0);

  }
  /// <summary>
  /// Refreshes progressbar when loading file
  /// </summary>
  internal static void refreshsaveloadprogressbar()
  {
    // This makes window 5 the active one, so the text and bar updates here go to the progress
    // window.
    LDWindows.Active = 5;
    // levelnr is the shared level counter, so it must already hold the number of the level just
    // loaded. For example, levelnr 5 with maxlevel 51 gives "Loading Level: 5/50".
    Shapes.SetText(loadsavetext, "Loading Level: " + levelnr + "/" + (maxlevel - 1));
    // Percent done of levels loaded so far, e.g. levelnr 5 with maxlevel 51 gives 5 / 50 * 100 =
    // 10. The label on the line above uses the same maxlevel - 1 as the total.
    LDControls.ProgressBarValue(loadsaveprogressbar, levelnr / (maxlevel - 1) * 100);
    // The same percentage is shown as text with one decimal place, e.g. "10.0 %".
    Shapes.SetText(percentdonetext, LDMath.FixDecimal(levelnr / (maxlevel - 1) * 100, 1) + " %");

  }

  /// <summary>
  /// Load custom levels directly (doing this when the algorithm can load levels is extremly slow), set gamemode-selector to right value
  /// </summary>
  internal static void loadexternallevelsfortesting()
  {
    // Window 1 is selected first so that drawlevel and the stats shapes below go to the main
    // window, whichever window setup left current.
    LDWindows.CurrentID = 1;
    // Test start: a first argument of "LoadCustomLevels" skips normal level loading and goes
    // straight into play.
    if (Primitive.ConvertToBoolean(Program.GetArgument(1) == "LoadCustomLevels"))
    {
      // level takes the whole text of CustomLevelStartWith.txt in the program folder.
      level = File.ReadContents(Program.Directory + "\\" + "CustomLevelStartWith.txt");
      // The start-level file is used once. It is deleted after reading, so a later start does not
      // pick it up again.
      File.DeleteFile(Program.Directory + "\\" + "CustomLevelStartWith.txt");
      gamemode = "ExternalLevels";
      // Select entry 2, "External Levels", so the selector matches the gamemode set above.
      LDControls.ComboBoxSelect(gamemodeselbox, 2);
      // On this path the pack is always CustomLevels.lev in the program folder.
      filepath = Program.Directory + "\\" + "CustomLevels.lev";
      // Fill the path box as if the user had chosen the file, so the dialog stays consistent with
      // the loaded pack.
      Controls.SetTextBoxText(customlevelpathbox, filepath);
      // The level data must be loaded before drawlevel and startlevel can use it.
      loadcustomleveldata();
      drawlevel();
      startlevel();
      // The stats overlay is shown here because this path skips the normal game start.
      Shapes.ShowShape(statsbackground);
      Shapes.ShowShape(statscoloredtext);
      Shapes.ShowShape(statscurrentleveltext);
      Shapes.ShowShape(statsgametime);
      // refreshstats is called once here to fill the overlay that was just made visible.
      refreshstats();
      // Mark the game as running and clear the key wait, so input is accepted at once.
      gamerunning = 1;
      keypressedwait = 0;

    }
    else
    {
      // Normal start loads the built-in levels.
      loadleveldata();

    }
  }

  /// <summary>
  /// Loads the integrated levels: each level is one string of its rows joined by "|"
  /// </summary>
  internal static void loadleveldata()
  {
    // Each row of a level is padded with spaces to one width, so the rows line up as a grid once
    // split. For example, level 1 has five rows of six characters each.
    internallevels = Primitive.SetArrayValue("   XXX|XXXXSX|XOOOOX|XOXXXX|XXX   ", internallevels, 1);
    internallevels = Primitive.SetArrayValue("  XXXX|XXXOOX|XOOOOX|XXXXSX|   XXX", internallevels, 2);
    internallevels = Primitive.SetArrayValue("  XXXX|XXXOOX|XSXOXX|XOOOX |XXXXX ", internallevels, 3);
    internallevels = Primitive.SetArrayValue("XXXXXX|XOOOOX|XOXXXX|XOXXXX|XOOOSX|XXXXXX", internallevels, 4);
    internallevels = Primitive.SetArrayValue("XXXXXX|XOOOOX|XOXXOX|XSOOOX|XXXXXX", internallevels, 5);
    internallevels = Primitive.SetArrayValue("XXXXXXX|XSOOOOX|XOXXXOX|XOX XOX|XOX XOX|XXX XXX", internallevels, 6);
    internallevels = Primitive.SetArrayValue("XXX    |XSXXXXX|XOOOOOX|XOOOOOX|XXXXXOX|    XXX", internallevels, 7);
    internallevels = Primitive.SetArrayValue(" XXXXXX|XXOOOOX|XOOOOOX|XOOOSXX|XXXXXX ", internallevels, 8);
    internallevels = Primitive.SetArrayValue("XXXX   |XOOXXX |XOOOOX |XOXXXXX|XSOOOOX|XXXXXXX", internallevels, 9);
    internallevels = Primitive.SetArrayValue("     XXX| XXXXXOX|XXOOOOOX|XOOOOOXX|XSXXXXX |XXX     ", internallevels, 10);
    internallevels = Primitive.SetArrayValue("XXXXXXXX|XOOOOOOX|XOXXOXOX|XOXXOXOX|XOXXOXOX|XSXXOOOX|XXXXXXXX", internallevels, 11);
    internallevels = Primitive.SetArrayValue("XXXXXXXXX|XOOOOOOOX|XOXXXXXXX|XOOOOOOOX|XXXXXXXOX|XSOOOOOOX|XXXXXXXXX", internallevels, 12);
    internallevels = Primitive.SetArrayValue("XXXXXXX|XOOOOOX|XOXXOOX|XOXXOXX|XOOOOOX|XXXOOSX|  XXXXX", internallevels, 13);
    internallevels = Primitive.SetArrayValue("   XXXX |   XOOX |XXXXOOX |XOOXOOX |XOOOOOXX|XXOOOOSX| XXXXXXX", internallevels, 14);
    internallevels = Primitive.SetArrayValue("XXXXXXXXX|XSOOOOOOX|XXXXOOOOX|   XOXXXX|XXXXOX   |XOOOOXXXX|XOOOOOOOX|XXXXXXXXX", internallevels, 15);
    internallevels = Primitive.SetArrayValue("   XXXX   |   XOSXXXX|   XOOOOOX|XXXXXXXXOX|XOOOOOOOOX|XOXXXXXXXX|XOOOOOX   |XXXXOOX   |   XXXX   ", internallevels, 16);
    internallevels = Primitive.SetArrayValue("XXXXXXX   |XOOOOOX   |XOOOOXX   |XXOOOSX   | XXXOOX   |   XXOX   |   XOOXXXX|   XOOOOOX|   XXXXXXX", internallevels, 17);
    internallevels = Primitive.SetArrayValue(" XXXXXXX  |XXOOOOOXXX|XOOOOXOOOX|XOOXOOOOOX|XXXXXXXOOX|      XOOX|      XOSX|      XXXX", internallevels, 18);
    internallevels = Primitive.SetArrayValue("  XXXXX   |XXXOOSX   |XOOOXXXXX |XOOOOOOOXX|XXOOOOOOOX| XXXXXOOOX|   XOOOXXX|   XXXXX  ", internallevels, 19);
    internallevels = Primitive.SetArrayValue("XXXXX     |XOOOX     |XOOOXXXXX |XXOOOOOOX | XOOOOXOX | XOXXOXOX | XOOOOXOXX| XSOOOOOOX| XXOOOXOXX|  XXXXXXX ", internallevels, 20);
    internallevels = Primitive.SetArrayValue("     XXXX   |     XSOX   |XXXXXXXOXXXX|XOOOOOXOOOOX|XOXXXXXXXOOX|XOXXXOOOOOXX|XOOOOOXOOOOX|XXXXOOXOOXXX|   XOOXXXX  |   XXXX     ", internallevels, 21);
    internallevels = Primitive.SetArrayValue("XXXXXXXXXXX |XOOOOOOOOOX |XOXXXXXOOOX |XOOOOOOOOXX |XOXXOXXOXXXX|XXXXOXXOXXOX| XXOOOOOOOOX| XOOOXXXXXOX| XOOOOOOOOSX| XXXXXXXXXXX", internallevels, 22);
    // Leading and trailing spaces are part of the rows and keep the width equal; every row of
    // level 23 is 13 characters long.
    internallevels = Primitive.SetArrayValue(" XXXX   XXXX | XOOXXXXXOOX | XOOOOOOOOOX |XXXOOXXXOOXXX|XOOOOX XOOOOX|XOOXXX XXXOOX|XOOX     XOOX|XOOX     XOOX|XOOX     XOOX|XSOX     XOOX|XXXX     XXXX", internallevels, 23);
    internallevels = Primitive.SetArrayValue("         XXXX|         XOOX| XXXXXXXXXXOX| XOOOOOOXXXOX|XXOXXXOOOOOOX|XOOOOXOOOOOSX|XOOXOXXXXOXXX|XOOXOOOXXOX  |XOOXXXOXXOX  |XOOOOOOOOOX  |XXXXXXXXXXX  ", internallevels, 24);
    internallevels = Primitive.SetArrayValue("    XXXXX    |    XOOOX    |XXXXXOXOXXXXX|XOOOOOXOOOOOX|XXOOOOOOOOSXX| XOXXXXOXXXX |XXOOOOOOOOOXX|XOOOOOXOOOOOX|XXXXXOXOXXXXX|    XOOOX    |    XXXXX    ", internallevels, 25);
    internallevels = Primitive.SetArrayValue("    XXXXXXX    |    XOOOOOX    |    XOXXXOX    |XXXXXOOXOOXXXXX|XOOOOOOXOOOOOOX|XOOXXXOXOXXXOOX|XOOXXOOXOOXXOOX|XOOXXOOXOOXXOOX|XXXXXOOXOOXXXXX|    XSOXOOX    |    XXXXXXX    ", internallevels, 26);
    internallevels = Primitive.SetArrayValue("   XXXXXXXX   |   XOOOOOOX   |   XOOOOOOX   |   XOXXXXXX   |XXXXOOOOXXXXXX|XOOOOOOOXOOXOX|XOXOOXOOOOOOOX|XXXXXXSOOOXXXX|   XXXXXXOX   |   XOOOOOOX   |   XOOOOOOX   |   XXXXXXXX   ", internallevels, 27);
    internallevels = Primitive.SetArrayValue("  XXXX   XXXX  | XXOOX   XOOXX |XXOOOX   XOOOXX|XOOOOX   XOOOOX|XOOOXXXXXXXOOOX|XXOOOOOOOOOOOXX|XOOOOXXXXXOOOOX|XOOXOX   XOXOOX|XOOXOX   XOXOOX|XOOXOX   XOXOOX|XSOXOX   XOXOOX|XXXXOX   XOXXXX|   XXX   XXX   ", internallevels, 28);
    internallevels = Primitive.SetArrayValue("   XXXXXXXXX  |   XOOXXOOOX  |   XOOXSOOOX  |   XOOOOXXOX  |   XOOOOOOOX  |   XOOOOOOOXXX|XXXXOXOOOOOOOX|XOOOOOOOXOXXXX|XXXOOOOOOOX   |  XOOOOOOOX   |  XOXXOOOOX   |  XOOOOXOOX   |  XOOOXXOOX   |  XXXXXXXXX   ", internallevels, 29);
    internallevels = Primitive.SetArrayValue("     XXXXXX     |     XOOOOX     |XXXXXXOXXOXXXXXX|XOOOOOOOOOXOOOOX|XOXOXXXXXOXOOOOX|XOOOOOOOOOOOOOXX|XOOOXXXXXXXXOOOX|XXOOOOOOOOOOOOOX|XOOOOXOXXXXXOXOX|XSOOOXOOOOOOOOOX|XXXXXXOXXOXXXXXX|     XOOOOX     |     XXXXXX     ", internallevels, 30);
    internallevels = Primitive.SetArrayValue("XXXXXXXXXXXXXXX  |XOOXOOOOOOOOOOX  |XOOXOOOXXXXXXOXX |XOOOOOOXXOOOOOOX |XXOOXOOXXOOOOOOX | XOOXOOOXXXXXOOX | XOOXXXXXOOOXOOX | XOOOOOOXXOOXOOXX| XOOOOOOXXOOOOOOX| XXOXXXXXXOOOXOOX|  XOOOOOOOOOOXOSX|  XXXXXXXXXXXXXXX", internallevels, 31);
    internallevels = Primitive.SetArrayValue("  XXXXXXXXXX      |XXXOOOOOOOOX      |XOOOOOOOOXOX      |XOXXXOXXXOOX      |XOOOOOXXXOOXXXXXXX|XXOOOOOOXOOOOOOOOX|XXOXXOXOXXOXXXXXOX|XOOOOOXOXXOXOOOOOX|XOXXXXXOXXOXOXXOXX|XOOOOOOOOXOOOOOOXX|XXXXXXXOOXXXOOOOOX|      XOSXXXOXXXOX|      XOXOOOOOOOOX|      XOOOOOOOOXXX|      XXXXXXXXXX  ", internallevels, 32);
    internallevels = Primitive.SetArrayValue("         XXXXXXXXX |         XOOOOOOOX | XXXX    XOXXXXXOX | XOOX    XOXXXXXOX |XXOOX XXXXOXXXXXOXX|XOOOXXXOOOOOOOOOOOX|XXXOXXOOOXOXOOOOOOX|XOOOXXOOOXOXOXXXXOX|XOXXXXOXOXOOOXXOOOX|XOOOOOOXOXOOSXXOXXX|XOOOOOOOOOOOXXXOOOX|XXOXXXXXOXXXX XOOXX| XOXXXXXOX    XOOX | XOXXXXXOX    XXXX | XOOOOOOOX         | XXXXXXXXX         ", internallevels, 33);
    internallevels = Primitive.SetArrayValue("     XXXXXXXXXXX    |     XOXOOOOOOOX    |     XOOOOOOOOOX    |     XOXXOXXXXOXXXX |XXXXXXOXOOOOOOOOOOXX|XOOOOOOXXOOOOOOOOOOX|XOOXXOOXXOOXXXXXXOOX|XOOXXXXXXOOXXXXXXOOX|XOOXXXXXXOOXXOOXXOOX|XSOOOOOOOOOXXOOOOOOX|XXOOOOOOOOOOXOXXXXXX| XXXXOXXXXOXXOX     |    XOOOOOOOOOX     |    XOOOOOOOXOX     |    XXXXXXXXXXX     ", internallevels, 34);
    internallevels = Primitive.SetArrayValue("     XXXXXXXXX     |     XOOXOOXOX     |     XOOOOOXOX     |     XOXXXXXOX     |     XOOOOOOOX     |XXXXXXXOXXOXOXXXXXX|XOOOOOOOXXOXOOOXXOX|XOXXXOOOOOOXOOOXXOX|XOXXOOOXOOOOOOXXXOX|XOXXOOOXOXXOOOOOOOX|XXXXXXOXOXXOXXXXXXX|     XOOOOOOOX     |     XOXXXXXOX     |     XOXOOOOOX     |     XOXOSXOOX     |     XXXXXXXXX     ", internallevels, 35);
    internallevels = Primitive.SetArrayValue("XXXXXXXXXXXXXXX|XSOOOOOXOOXOOOX|XOXXOXXOOOOOXXX|XOXXOXOOXOXXX  |XOOXOOOXXOXOX  |XOOXOOOOOOOOX  |XXOOOOXXXOOXX  | XXXOOXXXOOXXX |  XXOOXXXOOOOXX|  XOOOOOOOOXOOX|  XOXOXXOOOXOOX|  XXXOXOOXOXXOX|XXXOOOOOXXOXXOX|XOOOXOOXOOOOOOX|XXXXXXXXXXXXXXX", internallevels, 36);
    internallevels = Primitive.SetArrayValue("           XXXXXXXXXX |     XXXXXXXOOOOOXOOX | XXXXXOOOOOOOOOOOOOOXX| XOOXOOOOXOXOXXXOOOOOX| XOOXOOOOOOOOOOOOOOOOX| XOOOOOOOOOOOOOXXXOOOX| XOOOXOXOXOXXXOXXXOOOX|XXXOOOOOOOOOOOOXXXOOOX|XOOOOOOOOOOXXXOXXXOOOX|XOXOOXOXXOOX XOXXXOOOX|XOOOOXOXXOOX XOOOOOXXX|XXXXOXOXXOOX XXXXXXX  | XOOOOOXXOOX          | XOXOXXXXXXXX         | XOXOXXXXXOOX         | XOXOOOOOOOOX         | XOOOOOOOOSXX         | XXXXXXXXXXX          ", internallevels, 37);
    internallevels = Primitive.SetArrayValue("     XXX XXXXXXXXXXX|     XOX XOXOOOXOOOX|     XOX XOXOXOXOXOX|     XOX XOOOOOXOXOX|XXXX XOX XOXXOOOOOOX|XOOXXXOXXXOXOOXXOXOX|XOOOOOOOOOOOOXXXOXOX|XOOOXXOXXXXXOXXXOXOX|XOOOOOOXXXXXXOOOOOOX|XOXOXXXOXXXXXOXXOOOX|XOXOXXXOOOOOOOOOOOOX|XOXOXXOOXOXXXOXXXSOX|XOOOOOOXXOX XOX XXXX|XOXOXOOOOOX XOX     |XOXOXOXOXOX XOX     |XOOOXOOOXOX XOX     |XXXXXXXXXXX XXX     ", internallevels, 38);
    internallevels = Primitive.SetArrayValue("XXXXXXXXXXXXX     |XOOOXOXOOOOOX     |XOXOXOXOOXOOX     |XOOOXOXXOOOOXXXXXX|XOXXXOOOOOOOXOOOOX|XOOOOOXOOOOOOOOOOX|XOXOOOXOOOOOXXOXOX|XOXOXXXOOOOOOOOXOX|XOXOOOOOOOOXXXOXOX|XOXOXXOOOOOXOOOXOX|XOOOOOOOOOOXOOOOOX|XOOOOXOOOOOOOXXXOX|XXXXXXOOOOXXOXOOOX|     XOOXOOXOXOXOX|     XOOOOOXSXOOOX|     XXXXXXXXXXXXX", internallevels, 39);
    internallevels = Primitive.SetArrayValue("XXXXX             XXXXXXX|XOOOX          XXXXOOOOOX|XOXOX          XOOOOOOOOX|XOXOX          XOOXOXOXOX|XOXOX          XOOOOOOOOX|XOXOXX         XXOOOXOOOX|XOOOOX          XOXXXOXXX|XOXOOX XXX     XXOXXXOX  |XOXOOXXXOX     XOOOOOOX  |XOXOOOOOOXXXXXXXXOXXOOXXX|XSOOOXXOOOOOOOOOOOXXOOOOX|XXXOOXXOXXXXXXXXOOOOOOXOX|  XOOOOOOX     XOXXXOOXOX|  XOXXXOXX     XXX XOOXOX|XXXOXXXOX          XOOOOX|XOOOXOOOXX         XXOXOX|XOOOOOOOOX          XOXOX|XOXOXOXOOX          XOXOX|XOOOOOOOOX          XOXOX|XOOOOOXXXX          XOOOX|XXXXXXX             XXXXX", internallevels, 40);
    internallevels = Primitive.SetArrayValue("        XXXXXXXXXX     |        XOOOOOOOOXXXXXX|        XOXXXXOOOOOOOOX|        XOOOOOOOOOOOXOX|        XOXXXOOXOOXOXOX|        XOXXXOOOOOOOOOX| XXXXXXXXOOOOXXXXOXXXXX| XOOOOOOOOOOOOOOOOXXX  | XXXXXXXOOOXOXOXOOOOX  |       XOOOOOXOXXXXXX  |  XXXXXXOXOOOOOX       |  XSOOOXOXOXOOOXXXXXXX |  XXXOOOOOOOOOOOOOOOOX |XXXXXOXXXXOOOOXXXXXXXX |XOOOOOOOOOXXXOX        |XOXOXOOXOOXXXOX        |XOXOOOOOOOOOOOX        |XOOOOOOOOXXXXOX        |XXXXXXOOOOOOOOX        |     XXXXXXXXXX        ", internallevels, 41);
    internallevels = Primitive.SetArrayValue("     XXXXXXXXXXXXX       |     XOOOOXOOOOOOXXX     |     XOXXOOOOOOOOOOX     |     XOXXOXXOXXXOXOX     |     XOXXOXXOXXXOXOX     |     XOXXOXXOXXXOXOX     |     XOOOOOXOXXXOOOX     | XXXXXOXXOOOOOOOXXOX     |XXOOOOOOOOOXOXXOXXOXXXXXX|XOOOOOOXXXXXOXXOOOOOOOXOX|XOXOOOOOOOOOOXXXXXXXXOXOX|XOXOXXXXXXXXOOOOOOOOOOXOX|XOXSOOOOOOXXOXXXXXOOOOOOX|XXXXXXOXXOXXOXOOOOOOOOOXX|     XOXXOOOOOOOXXOXXXXX |     XOOOXXXOXOOOOOX     |     XOXOXXXOXXOXXOX     |     XOXOXXXOXXOXXOX     |     XOXOXXXOXXOXXOX     |     XOOOOOOOOOOXXOX     |     XXXOOOOOOXOOOOX     |       XXXXXXXXXXXXX     ", internallevels, 42);
    internallevels = Primitive.SetArrayValue("XXXXXXXXXXXXXXXXXXXXX|XOOOOOOOOOOOOOOOOOOOX|XOXXXXXXXOOXOOOOOOOOX|XOOOOOOOOOOXOOOOXXXXX|XOOOOOOOOOOOXXXOX    |XOOOXXXXXOOOXXXOX    |XOOOXXOOOOOOXXXOX    |XXOOOOOOOOOXOOXOXXXX |XOOOOOOOXOOOOOOOOXOXX|XXOXOOOOOOOOXOOOOOOOX| XXXXOXOOXOOOOOOOOOXX|    XOXXXOOOOOOXXOOOX|    XOXXXOOOXXXXXOOOX|    XOXXXSOOOOOOOOOOX|XXXXXOOOOXOOOOOOOOOOX|XOOOOOOOOXOOXXXXXXXOX|XOOOOOOOOOOOOOOOOOOOX|XXXXXXXXXXXXXXXXXXXXX", internallevels, 43);
    internallevels = Primitive.SetArrayValue("        XXXXXXX        |        XOOOOOX        |        XOOXXOX        |        XOOXXOX        |XXXXXXXXXOOOOOXXXXXXXXX|XOOXOOOOOOOXOOOOOOOOOOX|XOOOOOOOOOOOOOOXXXXXXXX|XOOOOXOXXOOOXOOOOOXOOX |XOOOOOOXXXXXXXOXOOOOOX |XOXOOXXXOXXXXXOXOOOOOXX|XXOOOOOXOXXXXXOXXXOOXOX| XOOOOOXOXXXXXXXOOOOOOX| XOOXOOOOSXOOOXXOXOOOOX|XXXXXXXXOOOOOOOOOOOOOOX|XOOOOOOOOOOXOOOOOOOXOOX|XXXXXXXXXOOOOOXXXXXXXXX|        XOXXOOX        |        XOXXOOX        |        XOOOOOX        |        XXXXXXX        ", internallevels, 44);
    internallevels = Primitive.SetArrayValue("      XXXXXXXXXXXX       |     XXOOOOOOOOOOXXXXXXX |     XSOOOOOOXXOOOOOOOOX |     XOOXXXXOXXOOXXXOXOX |     XOOOOOOOOXOOXXXOXOX |XXXXXXXOXXOXOOXOOXXXOXOX |XOOOOOXOXXOXOOXOOXXXOXOX |XOOOOOOOOOOOOOOOOOOOOOOXX|XOOOOOXOOOOXXOXOXXOOOOOOX|XOOXXXXXXXOXXOXOOOOOOXOOX|XOOXXXXXXXXXXXXXXXXXXXOOX|XOOXOOOOOOXOXXOXXXXXXXOOX|XOOOOOOXXOXOXXOOOOXOOOOOX|XXOOOOOOOOOOOOOOOOOOOOOOX| XOXOXXXOOXOOXOXXOXOOOOOX| XOXOXXXOOXOOXOXXOXXXXXXX| XOXOXXXOOXOOOOOOOOX     | XOXOXXXOOXXOXXXXOOX     | XOOOOOOOOXXOOOOOOOX     | XXXXXXXOOOOOOOOOOXX     |       XXXXXXXXXXXX      ", internallevels, 45);
    internallevels = Primitive.SetArrayValue("   XXXXX  XXXXXX      |   XOOOXXXXOOOOX      |   XOXOOOOOOOOXXXXXXXX|   XOOOOOOOOXOXXXOOOOX|XXXXOOOOXXOOOOOOOOOOOX|XOOOOOOOXOOXXXXXOOXXOX|XOOOOOXSXOOOOOOOOOOXOX|XXXXXOXXOXXOOOOOOOOOOX|XOOXXOOOOOOOOOXXOXOOXX|XXOOXOXXOOOOOOOOOXXOOX|XOOOOOOOOOOXXOXXOXXXXX|XOXOOOOOOOOOOXOXOOOOOX|XOXXOOXXXXXOOXOOOOOOOX|XOOOOOOOOOOOXXOOOOXXXX|XOOOOXXXOXOOOOOOOOX   |XXXXXXXXOOOOOOOOXOX   |      XOOOOXXXXOOOX   |      XXXXXX  XXXXX   ", internallevels, 46);
    internallevels = Primitive.SetArrayValue("           XXXXXXXXXXX  |           XOOOOOOOXOX  |           XOOOOOOOOOX  |           XOOXXXXXXXX  |    XXXXXXXXOOOOXOOOOX  |    XOOOOOOXOOOOOOOOOXXX|XXXXXOOXXOOXOOOOOOXOOOOX|XOXOOOOOXOOXOOOOOXXOOXOX|XOXOOOOOXOOXOOOOOOOOOOOX|XOXOOOOOXOOOOOOOOOOOOXOX|XOXOOXOOOOOXXOOOOOXOOXOX|XOXOOOOOOOOOOOOXOOOOOXOX|XOOOOOOOOOOOXOOXOOOOOXOX|XOXOOXXOOOOOXOOXOOOOOXOX|XOOOOXOOOOOOXOOXXOOXXXXX|XXXOOOOOOOOOXOOOOOOX    |  XOOOOXOOOOXXXXXXXX    |  XXXXXXXXOOX           |  XSOOOOOOOOX           |  XOXOOOOOOOX           |  XXXXXXXXXXX           ", internallevels, 47);
    internallevels = Primitive.SetArrayValue("       XXXXXXXXXXX        |       XOXOOOOOOOX        |       XOXOXXXXXOX        |       XOXOOOXXXOX        |       XOOOOOXXXOX        |       XXOOOOXXXOXX       |XXXXXXXXOOOOOOOOOOXXXXXXXX|XOOOOXOOXOOOOOOOOOOOOXOOOX|XOXXXXOOOOOOOOOOOXXXOXOOOX|XOOOOOOOOXXOOXXOOOOXOXOXXX|XOOOOOOOOOOOXXXOXOOOOXOOOX|XOOOXOOOOXOXXXOOOOOOOOOOOX|XXXOXOXOOOOXXOOXXOOOOOOOOX|XOOOXOXXXOOOOOOOOOOOXXXXOX|XOOOXOOOOOOOOOOOOXOOXOOOOX|XXXXXXXXOOOOOOOOOOXXXXXXXX|       XXOXXXOOOOXX       |        XOXXXOOOOSX       |        XOXXXOOOXOX       |        XOXXXXXOXOX       |        XOOOOOOOXOX       |        XXXXXXXXXXX       ", internallevels, 48);
    internallevels = Primitive.SetArrayValue("       XXXXXXX              |       XOOOOOX              |       XOXOOOX              |       XOOOXXXX             |       XOOXOOOX             |       XOOOOOXX             |       XXOXOOOX  XXXX       |XXXX  XXOOOOOOX  XOOX XXXXXX|XSOXX XOOOOOXOXXXXOXX XOXOOX|XOOOXXXOOOXXOOOOOOOX  XOOOOX|XOOOOOOOOOOOOOOOXXOXXXXOOOOX|XOOOOOOOOOOOOOOOOOOOOOOOOXOX|XOXOOOOOOOOOOOOOOOOOOOOOOOOX|XOOOOXXXXOXXOOOOOOOOOOOOOOOX|XOOOOX  XOOOOOOOXXOOOXXXOOOX|XOOXOX XXOXXXXOXOOOOOX XXOOX|XXXXXX XOOX  XOOOOOOXX  XXXX|       XXXX  XOOOXOXX       |             XXOOOOOX       |             XOOOXOOX       |             XXXXOOOX       |              XOOOXOX       |              XOOOOOX       |              XXXXXXX       ", internallevels, 49);
    // The last entry, level 50, is the largest: 23 rows of 27 characters, against 5 rows of 6 in
    // level 1.
    internallevels = Primitive.SetArrayValue("         XXXXXXXXX         |         XOOXOOOOX         |         XXOOOXXOX         |         XOOOOOXOX         |         XOXOOOXXX         |XXXXXXXXXXXOOOOOOXX   XXX  |XOOXOOOOXOOOOOOXOOX   XSX  |XOXXOOOOOOOXOXOOOOXXXXXOXXX|XOOOOOOOOXOXOXOXXOOOOOOOOOX|XOOXXXXOXXOXOXOXXOXXXXXOXOX|XXXOOOOOOOOOOXOXOOOOOOOOOOX|XOXOXXXXXXOXOXOXOXXXXXXOXOX|XOOOOOOOOOOXOXOOOOOOOOOOXXX|XOXOXXXXXOXXOXOXOXXOXXXXOOX|XOOOOOOOOOXXOXOXOXOOOOOOOOX|XXXOXXXXXOOOOXOXOOOOOOOXXOX|  XOX   XOOXOOOOOOXOOOOXOOX|  XXX   XXOOOOOOXXXXXXXXXXX|         XXXOOOXOX         |         XOXOOOOOX         |         XOXXOOOXX         |         XOOOOXOOX         |         XXXXXXXXX         ", internallevels, 50);
    // The loop reads entries 1 through maxlevel - 1, so with the 50 entries above maxlevel has to
    // be 51 for every level to be split and none past the last. After the loop levelnr is left at
    // maxlevel.
    for (levelnr = 1; Primitive.ConvertToBoolean(levelnr <= maxlevel - 1); levelnr += 1)
    {
      // Each entry of leveldata becomes an array of row strings indexed from 1. For example, level
      // 1 gives 5 rows, and row 1 is "   XXX".
      leveldata = Primitive.SetArrayValue(LDText.Split(Primitive.GetArrayValue(internallevels, levelnr), "|"), leveldata, levelnr);
    }

  }

}

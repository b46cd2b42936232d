internal sealed partial class _SmallBasicProgram
{
    // Controls
    internal static void btnclick()
    {
        // Runs once per button click and tests the last clicked button against each known button
        // in turn. Windows are addressed by number through LitDev.LDWindows.CurrentID, so every
        // branch that hides a secondary window switches back to window 1 afterwards, and later
        // GraphicsWindow calls reach the main game window again.
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Controls.LastClickedButton == hidehelp)))
        {
            // Window 3 is the help window that the Show help... menu entry opens.
            LitDev.LDWindows.CurrentID = 3d;
            Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
            LitDev.LDWindows.CurrentID = 1d;
        }
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Controls.LastClickedButton == closeabout)))
        {
            // Window 2 is the about window that the About... menu entry opens.
            LitDev.LDWindows.CurrentID = 2d;
            Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
            LitDev.LDWindows.CurrentID = 1d;
        }
        // LevelMode OK button is clicked
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Controls.LastClickedButton == gamemodeokbtn)))
        {
            // Selection 1 in the mode combo box means the built-in levels and selection 2 means a
            // level file; any other selection leaves the dialog open and changes nothing.
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((LitDev.LDControls.ComboBoxGetSelected(gamemodeselbox) == 1d)))
            {
                // Internal level mode is selected
                gamemode = "InternalLevels";
                // Clears leveldata[x][y] to empty text for every column 1..playfieldwidth and
                // every row 1..playfieldheight*maxlevel-1, using maxlevel as it stands before the
                // reassignment below; for example, with playfieldheight 10 and maxlevel 3, rows 1
                // to 29 are cleared.
                for (y = 1d; Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((y <= ((playfieldheight * maxlevel) - 1d))); y += 1d)
                {
                    for (x = 1d; Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((x <= playfieldwidth)); x += 1d)
                    {
                        // The inner SetArrayValue writes the empty value at index y of the column
                        // leveldata[x], and the outer one stores that changed column back at index
                        // x, because SetArrayValue returns the changed array rather than altering
                        // it in place.
                        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue("", Microsoft.SmallBasic.Library.Primitive.GetArrayValue(leveldata, x), y), leveldata, x);
                    }
                }
                // maxlevel takes the internal count only after the clearing loop, then
                // loadleveldata fills leveldata, and the mode dialog (window 4) is hidden only
                // once loading has returned.
                maxlevel = internalmaxlevel;
                loadleveldata();
                LitDev.LDWindows.CurrentID = 4d;
                Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
                LitDev.LDWindows.CurrentID = 1d;
            }
            else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((LitDev.LDControls.ComboBoxGetSelected(gamemodeselbox) == 2d)))
            {
                // External level mode is selected
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((filepath == "")))
                {
                    // With no file chosen the error is shown and the mode dialog stays open, so
                    // gamemode and leveldata keep their earlier values.
                    FC.FCDialogs.T_InformationDialogTitle = version;
                    FC.FCDialogs.ShowMessageAsError("No external level file selected!");
                }
                else
                {
                    // Same clearing of leveldata as in the internal branch, bounded by the current
                    // maxlevel, done before gamemode changes and loadcustomleveldata runs.
                    for (y = 1d; Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((y <= ((playfieldheight * maxlevel) - 1d))); y += 1d)
                    {
                        for (x = 1d; Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((x <= playfieldwidth)); x += 1d)
                        {
                            leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue("", Microsoft.SmallBasic.Library.Primitive.GetArrayValue(leveldata, x), y), leveldata, x);
                        }
                    }
                    gamemode = "ExternalLevels";
                    loadcustomleveldata();
                    LitDev.LDWindows.CurrentID = 4d;
                    Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
                    LitDev.LDWindows.CurrentID = 1d;
                }
            }
        }
        // LevelMode Abort button is clicked
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Controls.LastClickedButton == gamemodeabortbtn)))
        {
            // Abort only hides the mode dialog; gamemode, filepath and the level data stay as they
            // were.
            LitDev.LDWindows.CurrentID = 4d;
            Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
            LitDev.LDWindows.CurrentID = 1d;
        }
        // Select a custom level file
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Controls.LastClickedButton == fileselectbtn)))
        {
            // Asks for a .lev file with an all-files fallback; an empty result leaves filepath and
            // the path text box unchanged, so a file chosen earlier stays selected.
            openedfilepath = LitDev.LDDialogs.OpenFile("Levelfiles|*.lev|All Files|*.*", "");
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((openedfilepath != "")))
            {
                filepath = openedfilepath;
                // The text box only displays the path, while the OK branch tests filepath itself.
                Microsoft.SmallBasic.Library.Controls.SetTextBoxText(customlevelpathbox, filepath);
            }
        }
    }
    // Menus
    internal static void menuclick()
    {
        // Selects window 1 first, so every branch starts from the main window whichever window was
        // current before.
        LitDev.LDWindows.CurrentID = 1d;
        // Game > Mode...
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((LitDev.LDControls.LastMenuItem == "Mode...")))
        {
            // Check for a already going game
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((gamerunning == 1d)))
            {
                FC.FCDialogs.T_InformationDialogTitle = version;
                FC.FCDialogs.ShowMessageAsInformation("Please end the current game first, to change the mode!");
            }
            else
            {
                // Shows window 4, the mode dialog whose OK and Abort buttons btnclick handles, and
                // makes it the active window; CurrentID is left at 4 here, while pausegame and
                // refreshstats select window 1 themselves.
                LitDev.LDWindows.CurrentID = 4d;
                Microsoft.SmallBasic.Library.GraphicsWindow.Show();
                LitDev.LDWindows.Active = 4d;
            }
        }
        // Game > New Game
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((LitDev.LDControls.LastMenuItem == "New Game")))
        {
            // Check for a already going game
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((gamerunning == 1d)))
            {
                FC.FCDialogs.T_InformationDialogTitle = version;
                FC.FCDialogs.ShowMessageAsInformation("Please end the current game first, to start a new one!");
            }
            else
            {
                // Shows the stats overlay that endgame hides and starts from level 1; gamerunning
                // becomes 1 only after drawlevel and startlevel have run, and keypressedwait 0
                // lets keyboard input be read again.
                Microsoft.SmallBasic.Library.Shapes.ShowShape(statsbackground);
                Microsoft.SmallBasic.Library.Shapes.ShowShape(statscoloredtext);
                Microsoft.SmallBasic.Library.Shapes.ShowShape(statscurrentleveltext);
                Microsoft.SmallBasic.Library.Shapes.ShowShape(statsgametime);
                level = 1d;
                drawlevel();
                startlevel();
                gamerunning = 1d;
                keypressedwait = 0d;
            }
        }
        // Game > End Game
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((LitDev.LDControls.LastMenuItem == "End Game")))
        {
            endgame();
        }
        // Game > Pause
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((LitDev.LDControls.LastMenuItem == "Pause                             P")))
        {
            // The menu text is compared verbatim, including the padding spaces before the P label,
            // so the menu item's caption and this string must stay identical.
            pausegame();
        }
        // Game > Exit
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((LitDev.LDControls.LastMenuItem == "Exit")))
        {
            Microsoft.SmallBasic.Library.Program.End();
        }
        // Help > Show help...
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((LitDev.LDControls.LastMenuItem == "Show help...")))
        {
            // Forcing pause to 0 before pausegame makes its toggle always land on paused while a
            // game runs, so the game is paused behind the help window; with no game running it
            // only hides the pause overlay.
            pause = 0d;
            pausegame();
            LitDev.LDWindows.CurrentID = 3d;
            Microsoft.SmallBasic.Library.GraphicsWindow.Show();
            LitDev.LDWindows.CurrentID = 1d;
        }
        // Help > About...
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((LitDev.LDControls.LastMenuItem == "About...")))
        {
            pause = 0d;
            pausegame();
            // Same forced pause as for the help entry, then the about window is shown.
            LitDev.LDWindows.CurrentID = 2d;
            Microsoft.SmallBasic.Library.GraphicsWindow.Show();
            LitDev.LDWindows.CurrentID = 1d;
        }
    }
    // Other Functions
    internal static void endgame()
    {
        // Order matters here: gamerunning and pause are cleared before pausegame, so pausegame
        // does not toggle into the paused state and only hides the pause overlay, and its
        // refreshstats call returns without touching the title or stats.
        keypressedwait = 1d;
        gamerunning = 0d;
        pause = 0d;
        pausegame();
        // The stats timer is paused and the game stopwatch is stopped and reset, so it reads zero
        // for the next game.
        LitDev.LDTimer.Pause(statsrefreshtimer);
        LitDev.LDStopwatch.Stop(gametimetimer);
        LitDev.LDStopwatch.Reset(gametimetimer);
        Microsoft.SmallBasic.Library.Shapes.HideShape(statsbackground);
        Microsoft.SmallBasic.Library.Shapes.HideShape(statscoloredtext);
        Microsoft.SmallBasic.Library.Shapes.HideShape(statscurrentleveltext);
        Microsoft.SmallBasic.Library.Shapes.HideShape(statsgametime);
        Microsoft.SmallBasic.Library.Shapes.HideShape(levelshadow);
        Microsoft.SmallBasic.Library.Shapes.HideShape(playercircle);
        Microsoft.SmallBasic.Library.Shapes.HideShape(playercircleunderground);
        // Reset the level area
        for (y = 1d; Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((y <= Microsoft.SmallBasic.Library.Array.GetItemCount(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(leveldata, level)))); y += 1d)
        {
            // Makes every cube shape transparent over columns 1..levellength and rows 1..the item
            // count of leveldata[level], using the level that was current when the game ended; the
            // cube shapes are not removed, only recoloured.
            for (x = 1d; Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((x <= levellength)); x += 1d)
            {
                LitDev.LDShapes.BrushColour(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, x), y), "Transparent");
            }
        }
        // Drops the mode and debug suffix that refreshstats adds to the title.
        Microsoft.SmallBasic.Library.GraphicsWindow.Title = version;
    }
    /// <summary>
    /// With a game running, each call flips pause between 0 and 1, pausing or resuming the stats
    /// timer and the game stopwatch together; without a game, pause is left as it is, which is why
    /// callers set it to 0 first. The overlay shapes then follow the final pause value when it is 0
    /// or 1, and refreshstats runs last to update the text.
    /// </summary>
    internal static void pausegame()
    {
        LitDev.LDWindows.CurrentID = 1d;
        // if game is running, pause it
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((gamerunning != 0d)))
        {
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((pause == 1d)))
            {
                pause = 0d;
                LitDev.LDTimer.Resume(statsrefreshtimer);
                LitDev.LDStopwatch.Start(gametimetimer);
                // Read the keyboard status
                keypressedwait = 0d;
            }
            else
            {
                pause = 1d;
                LitDev.LDTimer.Pause(statsrefreshtimer);
                LitDev.LDStopwatch.Stop(gametimetimer);
                // When starting the level, a key is pressed, this causes, that the player is not starting to move
                // when he is still pressing a key from the key-usage beginning. So after this, it will not read the
                // keyboard until the next keypress, then it starts again to read the keyboard.
                keypressedwait = 1d;
            }
        }
        // Show pause window
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((pause == 0d)))
        {
            Microsoft.SmallBasic.Library.Shapes.HideShape(pausebackground);
            Microsoft.SmallBasic.Library.Shapes.HideShape(pausetext);
            Microsoft.SmallBasic.Library.Shapes.HideShape(pausecontinuetext);
        }
        else
        {
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((pause == 1d)))
            {
                Microsoft.SmallBasic.Library.Shapes.ShowShape(pausebackground);
                Microsoft.SmallBasic.Library.Shapes.ShowShape(pausetext);
                Microsoft.SmallBasic.Library.Shapes.ShowShape(pausecontinuetext);
            }
        }
        // Refresh the display, to show the new elements
        refreshstats();
    }
    /// <summary>
    /// Rebuilds the window title and the three stats texts from the game stopwatch, and does
    /// nothing while gamerunning is 0.
    /// </summary>
    internal static void refreshstats()
    {
        LitDev.LDWindows.CurrentID = 1d;
        // Check for a already going game
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((gamerunning != 0d)))
        {
            // Refresh the window title with current level and times
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((gamemode == "InternalLevels")))
            {
                // If gamemode holds neither value, gamemodetitle keeps whatever it held before.
                gamemodetitle = "Internal Levels";
            }
            else
            {
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((gamemode == "ExternalLevels")))
                {
                    gamemodetitle = "External Levels";
                }
            }
            Microsoft.SmallBasic.Library.GraphicsWindow.Title = version + " - [" + gamemodetitle + "]";
            // Elapsed milliseconds become seconds rounded to two decimals; for example, 75250 ms
            // gives 75.25.
            gametime = LitDev.LDStopwatch.ElapsedMilliseconds(gametimetimer) / 1000d;
            gametime = LitDev.LDMath.FixDecimal(gametime, 2d);
            // 75.25 / 60 floored gives 1 minute, and the remainder 15.25 supplies the seconds and
            // hundredths below.
            timeminutes = Microsoft.SmallBasic.Library.Math.Floor(gametime / 60d);
            // Time in seconds
            timeseconds = LitDev.LDMath.FixDecimal(Microsoft.SmallBasic.Library.Math.Remainder(gametime, 60d), 2d);
            // Splitting the two-decimal text on a comma gives the whole seconds as element 1 and
            // the decimal digits as element 2 when the number text uses a comma as decimal
            // separator, so 15,25 gives 15 and 25; a whole value has no element 2, so the
            // hundredths come out empty.
            timeseconds = LitDev.LDText.Split(timeseconds, ",");
            timeseconds = Microsoft.SmallBasic.Library.Primitive.GetArrayValue(timeseconds, 1d);
            timemiliseconds = LitDev.LDMath.FixDecimal(Microsoft.SmallBasic.Library.Math.Remainder(gametime, 60d), 2d);
            timemiliseconds = LitDev.LDText.Split(timemiliseconds, ",");
            timemiliseconds = Microsoft.SmallBasic.Library.Primitive.GetArrayValue(timemiliseconds, 2d);
            // Modify the display to make it prettier
            // If timeminutes is only 1 character, set 0 in front of it
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Text.GetLength(timeminutes) == 1d)))
            {
                // Minutes 1 becomes 01, so with the values above the display reads Time: 01:15.25.
                timeminutes = Microsoft.SmallBasic.Library.Text.Append("0", timeminutes);
            }
            // If timeseconds is only 1 character, set 0 in front of it
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Text.GetLength(timeseconds) == 1d)))
            {
                timeseconds = Microsoft.SmallBasic.Library.Text.Append("0", timeseconds);
            }
            // If the rest is only 1 character, set 0 in front of it
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Text.GetLength(timemiliseconds) == 1d)))
            {
                timemiliseconds = Microsoft.SmallBasic.Library.Text.Append("0", timemiliseconds);
            }
            // If the rest is 0 characters, set 00
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Text.GetLength(timemiliseconds) == 0d)))
            {
                // Empty hundredths, as for a whole-number remainder, become 00.
                timemiliseconds = Microsoft.SmallBasic.Library.Text.Append("00", timemiliseconds);
            }
            // If there are more than 2 characters behind the decimal point, round them away
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Text.GetLength(timemiliseconds) > 2d)))
            {
                LitDev.LDMath.FixDecimal(timemiliseconds, 2d);
            }
            // Write the calculated stats to the window
            Microsoft.SmallBasic.Library.Shapes.SetText(statscoloredtext, "Colored: " + colorareacubesgotten + "/" + colorareacubestotal);
            Microsoft.SmallBasic.Library.Shapes.SetText(statscurrentleveltext, "Level: " + level);
            Microsoft.SmallBasic.Library.Shapes.SetText(statsgametime, "Time: " + timeminutes + ":" + timeseconds + "." + timemiliseconds);
            // Show some debug values
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((debugvalues == 1d)))
            {
                // With debugvalues 1 the title set above is overwritten by one that also shows the
                // player position, the delay and the key state.
                Microsoft.SmallBasic.Library.GraphicsWindow.Title = version + " - [" + gamemodetitle + "] - X: " + cubeposx + " | Y: " + cubeposy + " | Delay: " + delay + " ms" + " | CurrentKey: " + currentkey + " | NextKey: " + nextkey;
            }
        }
    }
}

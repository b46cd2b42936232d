internal sealed partial class _SmallBasicProgram {
  /// <summary>
  /// Ends the current level after a move has painted the last tile. Play is frozen first, a banner
  /// stays up while the finish sound plays, and the board is cleared. Then the level number
  /// advances and either the game ends or the next board is built and started. It runs inside the
  /// move method that finished the level, so that method's loop only resumes after this returns.
  /// </summary>
  internal static void nextlevel() {
    // With gamerunning at 0, the move methods' guard (gamerunning == 1) fails and keypressed skips
    // its movement block, so key presses during the banner and sound do not move the ball.
    gamerunning = (Microsoft.SmallBasic.Library.Primitive)0d;
    LitDev.LDTimer.Pause(statsrefreshtimer);
    LitDev.LDStopwatch.Stop(gametimetimer);
    // The text is built before level is incremented, so it names the level just finished; for
    // example, level 3 gives "Level 3 complete!".
    Microsoft.SmallBasic.Library.Shapes.SetText(levelfinishedtext, (Microsoft.SmallBasic.Library.Primitive)"Level " + level + (Microsoft.SmallBasic.Library.Primitive)" complete!");
    Microsoft.SmallBasic.Library.Shapes.ShowShape(levelfinishedtext);
    Microsoft.SmallBasic.Library.Shapes.ShowShape(levelfinishedbackground);
    Microsoft.SmallBasic.Library.Shapes.ShowShape(levelfinishedbackground);
    // PlayAndWait blocks until the sound ends, so the banner stays visible exactly as long as the
    // sound. The file is looked up in the program's own directory.
    Microsoft.SmallBasic.Library.Sound.PlayAndWait(Microsoft.SmallBasic.Library.Program.Directory + (Microsoft.SmallBasic.Library.Primitive)"\\Level_finished.mp3");
    Microsoft.SmallBasic.Library.Shapes.HideShape(levelfinishedbackground);
    Microsoft.SmallBasic.Library.Shapes.HideShape(levelfinishedtext);
    // Selects window 1 as the target of the shape calls that follow, since the board, ball and
    // shadow belong to that window.
    LitDev.LDWindows.CurrentID = (Microsoft.SmallBasic.Library.Primitive)1d;
    Microsoft.SmallBasic.Library.Shapes.HideShape(playercircle);
    Microsoft.SmallBasic.Library.Shapes.HideShape(playercircleunderground);
    Microsoft.SmallBasic.Library.Shapes.HideShape(levelshadow);
    // This clears the board by brushing every tile of the finished level Transparent. It must run
    // before level is incremented, because the row count is read from leveldata of the current
    // level. For example, 10 rows and a levellength of 15 clear 150 tiles, x running from 1 to 15
    // within each row y.
    y = (Microsoft.SmallBasic.Library.Primitive)1d;
    while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((y <= Microsoft.SmallBasic.Library.Array.GetItemCount(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(leveldata, level))))) {
      x = (Microsoft.SmallBasic.Library.Primitive)1d;
      while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((x <= levellength))) {
        LitDev.LDShapes.BrushColour(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, x), y), (Microsoft.SmallBasic.Library.Primitive)"Transparent");
        x += (Microsoft.SmallBasic.Library.Primitive)1d;
      }
      y += (Microsoft.SmallBasic.Library.Primitive)1d;
    }
    // Reaching maxlevel ends the game, so a level numbered maxlevel is never drawn. For example,
    // with maxlevel 6, finishing level 5 makes level 6 and goes to endgame instead of drawlevel.
    level += (Microsoft.SmallBasic.Library.Primitive)1d;
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(level == maxlevel)) {
      // endgame runs before the dialog, and the dialog text reads timeminutes, timeseconds and
      // timemiliseconds after endgame has returned.
      endgame();
      // Only the two named modes show a closing message. Any other gamemode value ends the game
      // after endgame with no dialog.
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(gamemode == (Microsoft.SmallBasic.Library.Primitive)"InternalLevels")) {
        // The dialog title has to be set before ShowMessageAsInformation, because the call reads
        // the title from this property.
        FC.FCDialogs.T_InformationDialogTitle = version;
        // The time is plain concatenation with no zero padding; for example, 2 minutes, 5 seconds
        // and 30 gives "Time: 2:5.30".
        FC.FCDialogs.ShowMessageAsInformation((Microsoft.SmallBasic.Library.Primitive)"Congratulations, you played through the entire game!" + SayPlus.SPSpecialChars.NewLine + (Microsoft.SmallBasic.Library.Primitive)"Thanks for playing! ;)" + SayPlus.SPSpecialChars.NewLine + SayPlus.SPSpecialChars.NewLine + (Microsoft.SmallBasic.Library.Primitive)"Time: " + timeminutes + (Microsoft.SmallBasic.Library.Primitive)":" + timeseconds + (Microsoft.SmallBasic.Library.Primitive)"." + timemiliseconds);
      } else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(gamemode == (Microsoft.SmallBasic.Library.Primitive)"ExternalLevels")) {
        FC.FCDialogs.T_InformationDialogTitle = version;
        FC.FCDialogs.ShowMessageAsInformation((Microsoft.SmallBasic.Library.Primitive)"Congratulations, you played through the external levels!" + SayPlus.SPSpecialChars.NewLine + (Microsoft.SmallBasic.Library.Primitive)"Thanks for playing! ;)" + SayPlus.SPSpecialChars.NewLine + SayPlus.SPSpecialChars.NewLine + (Microsoft.SmallBasic.Library.Primitive)"Time: " + timeminutes + (Microsoft.SmallBasic.Library.Primitive)":" + timeseconds + (Microsoft.SmallBasic.Library.Primitive)"." + timemiliseconds);
      }
    } else {
      // The new board is drawn before startlevel runs. When this returns, the calling move
      // method's loop stops, because wallhit was set to 1 before nextlevel was called.
      drawlevel();
      startlevel();
    }
  }
  /// <summary>
  /// Handles a key press. In window 2, the E key plays a short text animation. In window 1, P
  /// pauses the game and the arrow keys start a slide. keypressedwait works as a busy flag while a
  /// slide runs: a press that arrives during a slide only overwrites nextkey, and the running call
  /// then replays that key through processnextkey once its own slide ends.
  /// </summary>
  internal static void keypressed() {
    // The E animation only happens while window 2 is the active window; every other key falls
    // through to the game handling below.
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(LitDev.LDWindows.Active == (Microsoft.SmallBasic.Library.Primitive)2d)) {
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == (Microsoft.SmallBasic.Library.Primitive)"E")) {
        i = (Microsoft.SmallBasic.Library.Primitive)1d;
        // Runs 50 frames. Each frame resets programshape to (55,1) and offsets it by a random 1 to
        // 5 pixels on each axis, so the text jitters, with a new random pen colour each frame. The
        // loop runs inside this handler, so the rest of the key handling waits until it finishes.
        while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= (Microsoft.SmallBasic.Library.Primitive)50d))) {
          Microsoft.SmallBasic.Library.Shapes.SetText(programshape, (Microsoft.SmallBasic.Library.Primitive)"YOU ARE AMAZE-ING!");
          Microsoft.SmallBasic.Library.Shapes.Move(programshape, (Microsoft.SmallBasic.Library.Primitive)55d, (Microsoft.SmallBasic.Library.Primitive)1d);
          FC.FCControls.MoveBy(programshape, Microsoft.SmallBasic.Library.Math.GetRandomNumber((Microsoft.SmallBasic.Library.Primitive)5d), Microsoft.SmallBasic.Library.Math.GetRandomNumber((Microsoft.SmallBasic.Library.Primitive)5d));
          LitDev.LDShapes.Font(programshape, (Microsoft.SmallBasic.Library.Primitive)"Segoe UI", (Microsoft.SmallBasic.Library.Primitive)30d, (Microsoft.SmallBasic.Library.Primitive)"True", (Microsoft.SmallBasic.Library.Primitive)"True");
          LitDev.LDShapes.PenColour(programshape, Microsoft.SmallBasic.Library.GraphicsWindow.GetRandomColor());
          Microsoft.SmallBasic.Library.Program.Delay((Microsoft.SmallBasic.Library.Primitive)1d);
          i += (Microsoft.SmallBasic.Library.Primitive)1d;
        }
        // Restores the normal look: a black pen at (55,5), which is not the (55,1) base used
        // during the jitter.
        LitDev.LDShapes.PenColour(programshape, (Microsoft.SmallBasic.Library.Primitive)"Black");
        Microsoft.SmallBasic.Library.Shapes.Move(programshape, (Microsoft.SmallBasic.Library.Primitive)55d, (Microsoft.SmallBasic.Library.Primitive)5d);
      }
    }
    // The pause check and all movement below act on window 1, whatever window was targeted before.
    LitDev.LDWindows.CurrentID = (Microsoft.SmallBasic.Library.Primitive)1d;
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == (Microsoft.SmallBasic.Library.Primitive)"P")) {
      pausegame();
    }
    // This accepts any nonzero gamerunning, but the move methods require exactly 1, so other
    // nonzero values reach this block without moving anything.
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(gamerunning != (Microsoft.SmallBasic.Library.Primitive)0d)) {
      // currentkey is only taken when no slide is in progress, so it keeps the key that started
      // the current slide.
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(keypressedwait != (Microsoft.SmallBasic.Library.Primitive)1d)) {
        currentkey = Microsoft.SmallBasic.Library.GraphicsWindow.LastKey;
      }
      // nextkey is cleared and then set only for the four arrow names. Any other key leaves it
      // empty, and processnextkey then does nothing.
      nextkey = (Microsoft.SmallBasic.Library.Primitive)"";
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == (Microsoft.SmallBasic.Library.Primitive)"Up")) {
        nextkey = (Microsoft.SmallBasic.Library.Primitive)"Up";
      } else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == (Microsoft.SmallBasic.Library.Primitive)"Down")) {
        nextkey = (Microsoft.SmallBasic.Library.Primitive)"Down";
      } else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == (Microsoft.SmallBasic.Library.Primitive)"Left")) {
        nextkey = (Microsoft.SmallBasic.Library.Primitive)"Left";
      } else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == (Microsoft.SmallBasic.Library.Primitive)"Right")) {
        nextkey = (Microsoft.SmallBasic.Library.Primitive)"Right";
      }
      // Only a call that finds the flag at 0 performs a slide; a call arriving while it is 1 has
      // only updated nextkey above.
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(keypressedwait != (Microsoft.SmallBasic.Library.Primitive)1d)) {
        // wallhit must be 0 on entry, because each move method loops while wallhit is 0; a
        // leftover 1 from the last slide would make the move do nothing.
        wallhit = (Microsoft.SmallBasic.Library.Primitive)0d;
        keypressedwait = (Microsoft.SmallBasic.Library.Primitive)1d;
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == (Microsoft.SmallBasic.Library.Primitive)"Up")) {
          cubemoveup();
        } else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == (Microsoft.SmallBasic.Library.Primitive)"Down")) {
          cubemovedown();
        } else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == (Microsoft.SmallBasic.Library.Primitive)"Left")) {
          cubemoveleft();
        } else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.GraphicsWindow.LastKey == (Microsoft.SmallBasic.Library.Primitive)"Right")) {
          cubemoveright();
        }
        // Replays nextkey once the first slide ends. If no other key came in, nextkey equals the
        // key just handled, and the repeat stops on its first step because the same wall is still
        // in the way.
        processnextkey();
        // Clears the busy flag only after both slides, so presses during either one only update
        // nextkey.
        keypressedwait = (Microsoft.SmallBasic.Library.Primitive)0d;
      }
    }
  }
  /// <summary>
  /// Runs one buffered slide in the direction held in nextkey, with the same setup as keypressed:
  /// it resets wallhit so the move loop can run and holds the busy flag for the length of the
  /// slide. When nextkey is empty, no branch matches and only the flag is toggled.
  /// </summary>
  internal static void processnextkey() {
    wallhit = (Microsoft.SmallBasic.Library.Primitive)0d;
    keypressedwait = (Microsoft.SmallBasic.Library.Primitive)1d;
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(nextkey == (Microsoft.SmallBasic.Library.Primitive)"Right")) {
      cubemoveright();
    } else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(nextkey == (Microsoft.SmallBasic.Library.Primitive)"Left")) {
      cubemoveleft();
    } else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(nextkey == (Microsoft.SmallBasic.Library.Primitive)"Up")) {
      cubemoveup();
    } else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(nextkey == (Microsoft.SmallBasic.Library.Primitive)"Down")) {
      cubemovedown();
    }
    keypressedwait = (Microsoft.SmallBasic.Library.Primitive)0d;
  }
  /// <summary>
  /// Slides the ball upward one tile per step until it reaches an "X" tile. Every "0" tile it
  /// crosses is painted levelrandomcolor and, if not already that colour, counted toward
  /// completion. Tiles with any other value are passed over with no drawing or pacing, and the loop
  /// continues. It only moves while gamerunning is 1 and wallhit is 0 on entry.
  /// </summary>
  internal static void cubemoveup() {
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(gamerunning == (Microsoft.SmallBasic.Library.Primitive)1d)) {
      LitDev.LDWindows.CurrentID = (Microsoft.SmallBasic.Library.Primitive)1d;
      while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(wallhit == (Microsoft.SmallBasic.Library.Primitive)0d)) {
        // Each step's start time is recorded here so the pacing at the end of the step can
        // subtract the time spent drawing.
        starttime = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
        // Up decreases cubeposy, because screen y grows downward in the pixel formula below.
        cubeposy -= (Microsoft.SmallBasic.Library.Primitive)1d;
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cubetype, cubeposx), cubeposy) == (Microsoft.SmallBasic.Library.Primitive)"0")) {
          // The pixel position is the tile index times cubesize, shifted down by statsspace to
          // leave room for the stats bar. For example, with cubesize 20, statsspace 46 and tile
          // (3,2), the ball goes to (60,86).
          Microsoft.SmallBasic.Library.Shapes.Move(playercircleunderground, cubeposx * cubesize, cubeposy * cubesize + statsspace);
          // The ball and its underground shape are moved to the same spot so they stay stacked.
          Microsoft.SmallBasic.Library.Shapes.Move(playercircle, cubeposx * cubesize, cubeposy * cubesize + statsspace);
          // A tile is counted only when its background is not yet levelrandomcolor, so crossing a
          // painted tile again does not count twice. For example, with colorareacubestotal 30 and
          // 29 already counted, landing on the last unpainted tile makes 30 and finishes the
          // level.
          if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(FC.FCControls.GetBackground(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, cubeposx), cubeposy)) != levelrandomcolor)) {
            LitDev.LDShapes.BrushColour(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, cubeposx), cubeposy), levelrandomcolor);
            colorareacubesgotten += (Microsoft.SmallBasic.Library.Primitive)1d;
          } else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(FC.FCControls.GetBackground(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, cubeposx), cubeposy)) == levelrandomcolor)) {
            // An already painted tile gets the same colour again and adds nothing to the count.
            LitDev.LDShapes.BrushColour(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, cubeposx), cubeposy), levelrandomcolor);
          }
          refreshstats();
          // wallhit is set before nextlevel so that, when nextlevel returns with a new board, this
          // loop exits instead of sliding on with the old coordinates.
          if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(colorareacubesgotten == colorareacubestotal)) {
            wallhit = (Microsoft.SmallBasic.Library.Primitive)1d;
            nextlevel();
          }
          // Makes each step take at least movementdelay ms, counting the time already spent
          // drawing. For example, with movementdelay 40 and 12 ms of work, the delay is 28 ms. If
          // the work takes 40 ms or longer, there is no delay.
          delay = movementdelay - (Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds - starttime);
          if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((delay > (Microsoft.SmallBasic.Library.Primitive)0d))) {
            Microsoft.SmallBasic.Library.Program.Delay(delay);
          }
        } else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cubetype, cubeposx), cubeposy) == (Microsoft.SmallBasic.Library.Primitive)"X")) {
          // Steps back off the wall tile. The shapes were never moved for that step, so the stored
          // tile and the drawn ball agree.
          cubeposy += (Microsoft.SmallBasic.Library.Primitive)1d;
          wallhit = (Microsoft.SmallBasic.Library.Primitive)1d;
        }
      }
    }
  }
  /// <summary>
  /// Mirror of cubemoveup that moves down by increasing cubeposy. It has the same painting,
  /// counting, completion check and pacing rules, and stops at the first "X" tile.
  /// </summary>
  internal static void cubemovedown() {
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(gamerunning == (Microsoft.SmallBasic.Library.Primitive)1d)) {
      LitDev.LDWindows.CurrentID = (Microsoft.SmallBasic.Library.Primitive)1d;
      while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(wallhit == (Microsoft.SmallBasic.Library.Primitive)0d)) {
        starttime = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
        cubeposy += (Microsoft.SmallBasic.Library.Primitive)1d;
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cubetype, cubeposx), cubeposy) == (Microsoft.SmallBasic.Library.Primitive)"0")) {
          // The same pixel formula as in cubemoveup: the tile index times cubesize, with
          // statsspace added on y.
          Microsoft.SmallBasic.Library.Shapes.Move(playercircleunderground, cubeposx * cubesize, cubeposy * cubesize + statsspace);
          Microsoft.SmallBasic.Library.Shapes.Move(playercircle, cubeposx * cubesize, cubeposy * cubesize + statsspace);
          if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(FC.FCControls.GetBackground(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, cubeposx), cubeposy)) != levelrandomcolor)) {
            LitDev.LDShapes.BrushColour(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, cubeposx), cubeposy), levelrandomcolor);
            colorareacubesgotten += (Microsoft.SmallBasic.Library.Primitive)1d;
          } else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(FC.FCControls.GetBackground(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, cubeposx), cubeposy)) == levelrandomcolor)) {
            LitDev.LDShapes.BrushColour(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, cubeposx), cubeposy), levelrandomcolor);
          }
          refreshstats();
          // The completion check runs after every painted step, so a level can end partway through
          // a slide.
          if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(colorareacubesgotten == colorareacubestotal)) {
            wallhit = (Microsoft.SmallBasic.Library.Primitive)1d;
            nextlevel();
          }
          // The same pacing as in cubemoveup, so every direction moves at the same speed.
          delay = movementdelay - (Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds - starttime);
          if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((delay > (Microsoft.SmallBasic.Library.Primitive)0d))) {
            Microsoft.SmallBasic.Library.Program.Delay(delay);
          }
        } else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cubetype, cubeposx), cubeposy) == (Microsoft.SmallBasic.Library.Primitive)"X")) {
          // Undoes the step into the wall so cubeposy is left on the last floor tile crossed.
          cubeposy -= (Microsoft.SmallBasic.Library.Primitive)1d;
          wallhit = (Microsoft.SmallBasic.Library.Primitive)1d;
        }
      }
    }
  }
  /// <summary>
  /// Mirror of cubemoveup along x: it moves left by decreasing cubeposx until an "X" tile, painting
  /// and counting "0" tiles on the way.
  /// </summary>
  internal static void cubemoveleft() {
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(gamerunning == (Microsoft.SmallBasic.Library.Primitive)1d)) {
      LitDev.LDWindows.CurrentID = (Microsoft.SmallBasic.Library.Primitive)1d;
      while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(wallhit == (Microsoft.SmallBasic.Library.Primitive)0d)) {
        starttime = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
        // cubeposy stays fixed for the whole slide; only x changes.
        cubeposx -= (Microsoft.SmallBasic.Library.Primitive)1d;
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cubetype, cubeposx), cubeposy) == (Microsoft.SmallBasic.Library.Primitive)"0")) {
          Microsoft.SmallBasic.Library.Shapes.Move(playercircleunderground, cubeposx * cubesize, cubeposy * cubesize + statsspace);
          Microsoft.SmallBasic.Library.Shapes.Move(playercircle, cubeposx * cubesize, cubeposy * cubesize + statsspace);
          if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(FC.FCControls.GetBackground(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, cubeposx), cubeposy)) != levelrandomcolor)) {
            LitDev.LDShapes.BrushColour(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, cubeposx), cubeposy), levelrandomcolor);
            colorareacubesgotten += (Microsoft.SmallBasic.Library.Primitive)1d;
          } else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(FC.FCControls.GetBackground(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, cubeposx), cubeposy)) == levelrandomcolor)) {
            LitDev.LDShapes.BrushColour(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, cubeposx), cubeposy), levelrandomcolor);
          }
          refreshstats();
          if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(colorareacubesgotten == colorareacubestotal)) {
            wallhit = (Microsoft.SmallBasic.Library.Primitive)1d;
            // As in the other directions, wallhit is already 1 here, so this loop ends once
            // nextlevel returns.
            nextlevel();
          }
          delay = movementdelay - (Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds - starttime);
          if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((delay > (Microsoft.SmallBasic.Library.Primitive)0d))) {
            Microsoft.SmallBasic.Library.Program.Delay(delay);
          }
        } else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cubetype, cubeposx), cubeposy) == (Microsoft.SmallBasic.Library.Primitive)"X")) {
          // Steps back off the wall tile so cubeposx is left on the last floor tile.
          cubeposx += (Microsoft.SmallBasic.Library.Primitive)1d;
          wallhit = (Microsoft.SmallBasic.Library.Primitive)1d;
        }
      }
    }
  }
  /// <summary>
  /// Mirror of cubemoveleft: it moves right by increasing cubeposx until an "X" tile, using the
  /// same tile checks, counting and pacing.
  /// </summary>
  internal static void cubemoveright() {
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(gamerunning == (Microsoft.SmallBasic.Library.Primitive)1d)) {
      LitDev.LDWindows.CurrentID = (Microsoft.SmallBasic.Library.Primitive)1d;
      while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(wallhit == (Microsoft.SmallBasic.Library.Primitive)0d)) {
        starttime = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
        // The new column is tested in cubetype before the ball is drawn there, so the ball is
        // never shown on a wall tile.
        cubeposx += (Microsoft.SmallBasic.Library.Primitive)1d;
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cubetype, cubeposx), cubeposy) == (Microsoft.SmallBasic.Library.Primitive)"0")) {
          Microsoft.SmallBasic.Library.Shapes.Move(playercircleunderground, cubeposx * cubesize, cubeposy * cubesize + statsspace);
          Microsoft.SmallBasic.Library.Shapes.Move(playercircle, cubeposx * cubesize, cubeposy * cubesize + statsspace);
          if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(FC.FCControls.GetBackground(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, cubeposx), cubeposy)) != levelrandomcolor)) {
            LitDev.LDShapes.BrushColour(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, cubeposx), cubeposy), levelrandomcolor);
            colorareacubesgotten += (Microsoft.SmallBasic.Library.Primitive)1d;
          } else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(FC.FCControls.GetBackground(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, cubeposx), cubeposy)) == levelrandomcolor)) {
            LitDev.LDShapes.BrushColour(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, cubeposx), cubeposy), levelrandomcolor);
          }
          refreshstats();
          if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(colorareacubesgotten == colorareacubestotal)) {
            wallhit = (Microsoft.SmallBasic.Library.Primitive)1d;
            // Reached only when the count matches the total after this step's paint, and only
            // once, since wallhit ends the loop.
            nextlevel();
          }
          delay = movementdelay - (Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds - starttime);
          if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((delay > (Microsoft.SmallBasic.Library.Primitive)0d))) {
            Microsoft.SmallBasic.Library.Program.Delay(delay);
          }
        } else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cubetype, cubeposx), cubeposy) == (Microsoft.SmallBasic.Library.Primitive)"X")) {
          // Reverts the step into the wall so the stored position matches the last tile where the
          // ball was drawn.
          cubeposx -= (Microsoft.SmallBasic.Library.Primitive)1d;
          wallhit = (Microsoft.SmallBasic.Library.Primitive)1d;
        }
      }
    }
  }
  /// <summary>
  /// Switches the mode window between game modes. Index 1 shows only the internal-level text.
  /// Index 2 shows the external-level text, the path box and the file button. Events from other
  /// combo boxes are ignored.
  /// </summary>
  internal static void cmbboxchange() {
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(LitDev.LDControls.LastComboBox == gamemodeselbox)) {
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(LitDev.LDControls.LastComboBoxIndex == (Microsoft.SmallBasic.Library.Primitive)1d)) {
        Microsoft.SmallBasic.Library.Controls.ShowControl(intleveltext);
        Microsoft.SmallBasic.Library.Controls.HideControl(extleveltext);
        Microsoft.SmallBasic.Library.Controls.HideControl(customlevelpathbox);
        Microsoft.SmallBasic.Library.Controls.HideControl(fileselectbtn);
      } else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(LitDev.LDControls.LastComboBoxIndex == (Microsoft.SmallBasic.Library.Primitive)2d)) {
        Microsoft.SmallBasic.Library.Controls.HideControl(intleveltext);
        Microsoft.SmallBasic.Library.Controls.ShowControl(extleveltext);
        Microsoft.SmallBasic.Library.Controls.ShowControl(customlevelpathbox);
        Microsoft.SmallBasic.Library.Controls.ShowControl(fileselectbtn);
      }
    }
  }
}

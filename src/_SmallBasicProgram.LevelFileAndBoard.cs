/*
 * Reads a level file into leveldata, builds the board and overlay shapes, paints one level from
 * leveldata onto that board and starts play on it. The methods share the class's static fields.
 * loadcustomleveldata fills leveldata[level][row] with strings of cell characters.
 * createalllevelshapes makes the cube[x][y] rectangles, textures and levelshadow that drawlevel
 * needs. drawlevel sets cubeposx and cubeposy, which startlevel uses to place the player shapes
 * made by initializecube. startlevel resumes nextlevelwait, and nextlevelwaitstartlevel pauses it
 * again before marking the game as running.
 */
using System;

internal sealed partial class _SmallBasicProgram
{
  /// <summary>
  /// Parses every level in the file at filepath, stored as blocks of lines of the form
  /// LevelData[level][row] = "cells". Levels are numbered from 1, and their blocks must follow one
  /// another in order, since a block ends only where the next level's number or an untagged line
  /// appears.
  /// </summary>
  internal static void loadcustomleveldata()
  {
    LitDev.LDWindows.CurrentID = 1;
    // The last line of the file carries the highest level number, so it is read first to size the
    // loops.
    lastline = LitDev.LDFile.Length(filepath);
    rowstring = Microsoft.SmallBasic.Library.File.ReadLine(filepath, lastline);
    // Takes the level number between "LevelData[" and the next "]" and adds one, and the loops
    // below run to maxlevel - 1. If the last line is LevelData[3][12] = ..., maxlevel becomes 4
    // and levels 1 to 3 are read.
    maxlevel = LitDev.LDText.Split(rowstring, "LevelData[");
    maxlevel = LitDev.LDText.Split(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(maxlevel, 1), "]");
    maxlevel = Microsoft.SmallBasic.Library.Primitive.GetArrayValue(maxlevel, 1);
    maxlevel += 1;
    i = 1;
    while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= (maxlevel - 1)))) {
      j = 1;
      while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((j <= playfieldheight))) {
        // Empties each row slot of each level up to playfieldheight. Assigning "" removes a Small
        // Basic array entry, so a level shorter than one loaded before keeps no stale rows, which
        // drawlevel would otherwise count through Array.GetItemCount.
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue("", Microsoft.SmallBasic.Library.Primitive.GetArrayValue(leveldata, i), j), leveldata, i);
        j += 1;
      }
      i += 1;
    }
    // The bar advances once per level line copied below and is hidden once all levels are in.
    showsaveloadprogressbar();
    levelnr = 1;
    while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((levelnr <= (maxlevel - 1)))) {
      // The search state is reset for each level, and every level's search starts again from the
      // first line of the file.
      currentrow = 0;
      rowsfound = 0;
      firstrowfound = 0;
      secondrowfound = 0;
      allrowsfound = 0;
      firstrow = 0;
      secondrow = 0;
      while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((allrowsfound == 0))) {
        currentrow += 1;
        rowstring = Microsoft.SmallBasic.Library.File.ReadLine(filepath, currentrow);
        levelnrtest = LitDev.LDText.Split(rowstring, "LevelData[");
        levelnrtest = LitDev.LDText.Split(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(levelnrtest, 1), "]");
        levelnrtest = Microsoft.SmallBasic.Library.Primitive.GetArrayValue(levelnrtest, 1);
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((levelnr == levelnrtest))) {
          // Later lines with the same tag are ignored, so firstrow stays at the block's first
          // line.
          if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((firstrowfound != 1))) {
            firstrow = currentrow;
            firstrowfound = 1;
          }
        } else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_Or(((levelnr + 1) == levelnrtest), (levelnrtest == "")))) {
          if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((secondrowfound != 1))) {
            // lastrow is the line just before the one that ended the search.
            lastrow = (currentrow - 1);
            allrowsfound = 1;
            secondrowfound = 1;
          }
        }
      }
      levelrows = ((lastrow + 1) - firstrow);
      leveldatarow = 0;
      // Copies the block's lines into leveldata[levelnr][1], [2] and so on, in file order.
      i = firstrow;
      while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= lastrow))) {
        refreshsaveloadprogressbar();
        rowstring = Microsoft.SmallBasic.Library.File.ReadLine(filepath, i);
        leveldatarow += 1;
        // Removes the exact prefix LevelData[levelnr][leveldatarow] = , which matches only if the
        // file numbers each level's rows 1, 2, 3 without gaps, in line order. For LevelData[2][1]
        // = "XOOX" this leaves "XOOX" with its quotes.
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(LitDev.LDText.Replace(rowstring, (((("LevelData[" + levelnr) + "][") + leveldatarow) + "] = "), ""), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(leveldata, levelnr), leveldatarow), leveldata, levelnr);
        // Then strips every double-quote character (code 34), leaving only the cell characters
        // that drawlevel reads one at a time.
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(LitDev.LDText.Replace(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(leveldata, levelnr), leveldatarow), Microsoft.SmallBasic.Library.Text.GetCharacter(34), ""), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(leveldata, levelnr), leveldatarow), leveldata, levelnr);
        i += 1;
      }
      levelnr += 1;
    }
    hidesaveloadprogressbar();
  }
  /// <summary>
  /// Creates the player's two shapes, hidden until startlevel moves and shows them: a round marker
  /// and, beneath it, a square that startlevel fills with the level's colour.
  /// </summary>
  internal static void initializecube()
  {
    LitDev.LDWindows.CurrentID = 1;
    Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = 1;
    // Pen width 1 gives the ellipse an outline; the 0 set right after applies to the rectangle
    // created next.
    playercircle = Microsoft.SmallBasic.Library.Shapes.AddEllipse(cubesize, cubesize);
    Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = 0;
    Microsoft.SmallBasic.Library.Shapes.Move(playercircle, 0, 0);
    playerbrush = LitDev.LDShapes.BrushGradient("1=CornflowerBlue;2=RoyalBlue", "R");
    LitDev.LDShapes.BrushShape(playercircle, playerbrush);
    // Z-index 2 over the square's 1 keeps the circle drawn on top.
    LitDev.LDShapes.ZIndex(playercircle, 2);
    Microsoft.SmallBasic.Library.Shapes.HideShape(playercircle);
    playercircleunderground = Microsoft.SmallBasic.Library.Shapes.AddRectangle(cubesize, cubesize);
    Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = 0;
    Microsoft.SmallBasic.Library.Shapes.Move(playercircleunderground, 0, 0);
    LitDev.LDShapes.ZIndex(playercircleunderground, 1);
    Microsoft.SmallBasic.Library.Shapes.HideShape(playercircleunderground);
    shapescreated = (shapescreated + 1);
  }
  /// <summary>
  /// Builds one transparent rectangle per board cell in cube[x][y] and loads the three cell
  /// textures. It also creates the hidden pause overlay, level shadow and level-complete banner. It
  /// must run before drawlevel, which brushes those rectangles and resizes the shadow.
  /// </summary>
  internal static void createalllevelshapes()
  {
    LitDev.LDWindows.CurrentID = 1;
    x = 1;
    while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((x <= playfieldwidth))) {
      y = 1;
      while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((y <= playfieldheight))) {
        cube = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Shapes.AddRectangle(cubesize, cubesize), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, x), y), cube, x);
        LitDev.LDShapes.BrushColour(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, x), y), "Transparent");
        // Cell (x, y) sits at x * cubesize across and y * cubesize + statsspace down, so column 1
        // and row 1 start one cube in from the edge and below the stats strip. With cubesize 20
        // and statsspace 40, cell (2, 3) is at (40, 100).
        Microsoft.SmallBasic.Library.Shapes.Move(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, x), y), (x * cubesize), (((y * cubesize) + statsspace)));
        shapescreated = (shapescreated + 1);
        // The bar shows the created share scaled to 0..100 plus 20. With the 30 x 30 grid, 450
        // shapes give 50 + 20 = 70, so it passes 100 near the end.
        LitDev.LDControls.ProgressBarValue(progressbar, ((((shapescreated / (playfieldwidth * playfieldheight))) * 100) + 20));
        y += 1;
      }
      x += 1;
    }
    // The textures are read from the program's own folder.
    walltex = LitDev.LDShapes.BrushImage((Microsoft.SmallBasic.Library.Program.Directory + "\\Wall.png"));
    floortex = LitDev.LDShapes.BrushImage((Microsoft.SmallBasic.Library.Program.Directory + "\\Floor.png"));
    emptytex = LitDev.LDShapes.BrushImage((Microsoft.SmallBasic.Library.Program.Directory + "\\Empty.png"));
    Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = 1;
    // The bar is 10 pixels wider than the window and starts at x -5, so its outlined ends fall
    // outside the view.
    pausebackground = Microsoft.SmallBasic.Library.Shapes.AddRectangle((Microsoft.SmallBasic.Library.GraphicsWindow.Width + 10), 100);
    Microsoft.SmallBasic.Library.Shapes.Move(pausebackground, -5, 200);
    LitDev.LDShapes.BrushColour(pausebackground, "CornflowerBlue");
    Microsoft.SmallBasic.Library.Shapes.SetOpacity(pausebackground, 80);
    // Z-index 5 puts the overlay above the player shapes at 1 and 2.
    LitDev.LDShapes.ZIndex(pausebackground, 5);
    Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = 40;
    Microsoft.SmallBasic.Library.GraphicsWindow.FontBold = "True";
    Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = "MidnightBlue";
    pausetext = Microsoft.SmallBasic.Library.Shapes.AddText("PAUSE");
    // Centring measures with LDText.GetWidth while the font is still 40 and bold, so the measured
    // width matches the drawn text; the size drops to 20 only afterwards.
    Microsoft.SmallBasic.Library.Shapes.Move(pausetext, ((Microsoft.SmallBasic.Library.GraphicsWindow.Width / 2) - (LitDev.LDText.GetWidth("PAUSE") / 2)), 204);
    LitDev.LDShapes.ZIndex(pausetext, 5);
    Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = 20;
    pausecontinuetext = Microsoft.SmallBasic.Library.Shapes.AddText("Press P to continue");
    Microsoft.SmallBasic.Library.Shapes.Move(pausecontinuetext, ((Microsoft.SmallBasic.Library.GraphicsWindow.Width / 2) - (LitDev.LDText.GetWidth("Press P to continue") / 2)), 260);
    LitDev.LDShapes.ZIndex(pausecontinuetext, 5);
    // The font goes back to 12 and not bold, so later text is not drawn in the banner's style.
    Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = 12;
    Microsoft.SmallBasic.Library.GraphicsWindow.FontBold = "False";
    Microsoft.SmallBasic.Library.Shapes.HideShape(pausebackground);
    Microsoft.SmallBasic.Library.Shapes.HideShape(pausetext);
    Microsoft.SmallBasic.Library.Shapes.HideShape(pausecontinuetext);
    // 200 by 200 is only a starting size; drawlevel resizes and moves the shadow for each level,
    // and z-index -1 keeps it behind the cells.
    levelshadow = Microsoft.SmallBasic.Library.Shapes.AddRectangle(200, 200);
    Microsoft.SmallBasic.Library.Shapes.SetOpacity(levelshadow, 40);
    LitDev.LDShapes.BrushColour(levelshadow, "Black");
    LitDev.LDEffect.Blur(levelshadow, "1=Gaussian;2=5");
    LitDev.LDShapes.PenWidth(levelshadow, 0);
    LitDev.LDShapes.ZIndex(levelshadow, -1);
    Microsoft.SmallBasic.Library.Shapes.HideShape(levelshadow);
    Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = 1;
    levelfinishedbackground = Microsoft.SmallBasic.Library.Shapes.AddRectangle((Microsoft.SmallBasic.Library.GraphicsWindow.Width + 10), 100);
    Microsoft.SmallBasic.Library.Shapes.Move(levelfinishedbackground, -5, 200);
    LitDev.LDShapes.BrushColour(levelfinishedbackground, "CornflowerBlue");
    Microsoft.SmallBasic.Library.Shapes.SetOpacity(levelfinishedbackground, 80);
    LitDev.LDShapes.ZIndex(levelfinishedbackground, 5);
    Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = 50;
    Microsoft.SmallBasic.Library.GraphicsWindow.FontBold = "True";
    Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = "MidnightBlue";
    // The banner text is built from level's value at the time this method runs.
    levelfinishedtext = Microsoft.SmallBasic.Library.Shapes.AddText(((("Level " + level) + " complete!")));
    Microsoft.SmallBasic.Library.Shapes.Move(levelfinishedtext, ((Microsoft.SmallBasic.Library.GraphicsWindow.Width / 2) - (LitDev.LDText.GetWidth((("Level " + level) + " complete!")) / 2)), 215);
    LitDev.LDShapes.ZIndex(levelfinishedtext, 5);
    Microsoft.SmallBasic.Library.Shapes.HideShape(levelfinishedbackground);
    Microsoft.SmallBasic.Library.Shapes.HideShape(levelfinishedtext);
  }
  /// <summary>
  /// Paints leveldata[level] onto the cube grid and rebuilds cubetype, where "0" marks floor, "X" a
  /// wall and "" anything else. It also counts floor cells in colorareacubestotal and records the
  /// start cell. gamerunning stays 0 until nextlevelwaitstartlevel sets it.
  /// </summary>
  internal static void drawlevel()
  {
    LitDev.LDWindows.CurrentID = 1;
    gamerunning = 0;
    colorareacubestotal = 0;
    x = 1;
    while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((x <= playfieldwidth))) {
      y = 1;
      while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((y <= playfieldheight))) {
        // Clears every cell's type first, so types from the previous level do not survive in cells
        // this level leaves empty or never reaches.
        cubetype = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue("", Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cubetype, x), y), cubetype, x);
        y += 1;
      }
      x += 1;
    }
    y = 1;
    // The row count is the number of rows stored for the level, and each row's length sets how
    // many columns it fills; the character at position x of row y goes to cube[x][y].
    while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((y <= Microsoft.SmallBasic.Library.Array.GetItemCount(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(leveldata, level))))) {
      levellength = Microsoft.SmallBasic.Library.Text.GetLength(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(leveldata, level), y));
      x = 1;
      while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((x <= levellength))) {
        levelblock = Microsoft.SmallBasic.Library.Text.GetSubText(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(leveldata, level), y), x, 1);
        // S is a floor cell that also sets the player's start. If several cells hold S, the last
        // one read, by row and then column, wins.
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((levelblock == "S"))) {
          cubeposx = x;
          cubeposy = y;
          LitDev.LDShapes.BrushShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, x), y), floortex);
          cubetype = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue("0", Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cubetype, x), y), cubetype, x);
          colorareacubestotal += 1;
        } else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((levelblock == "X"))) {
          LitDev.LDShapes.BrushShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, x), y), walltex);
          cubetype = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue("X", Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cubetype, x), y), cubetype, x);
        } else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((levelblock == "O"))) {
          LitDev.LDShapes.BrushShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, x), y), floortex);
          cubetype = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue("0", Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cubetype, x), y), cubetype, x);
          colorareacubestotal += 1;
        } else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((levelblock == " "))) {
          // A space gets the empty texture and keeps type "". Characters other than S, X, O and
          // space change neither brush nor type.
          LitDev.LDShapes.BrushShape(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, x), y), emptytex);
        }
        x += 1;
      }
      y += 1;
    }
    // The shadow width uses the length of the last row read only, so the rows should all be the
    // same length. For example, 12 characters at cubesize 20 give 240.
    levelshadowwidth = (levellength * cubesize);
    levelshadowheight = (Microsoft.SmallBasic.Library.Array.GetItemCount(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(leveldata, level)) * cubesize);
    LitDev.LDShapes.SetSize(levelshadow, levelshadowwidth, levelshadowheight);
    // The shadow starts at (30, statsspace + 30), while cell (1, 1) starts at (cubesize, cubesize
    // + statsspace). With cubesize 20 it sits 10 pixels right of and below the board's corner.
    LitDev.LDShapes.Move(levelshadow, 30, (statsspace + 30));
  }
  /// <summary>
  /// Puts the player shapes on the start cell, picks a colour for the level, marks the start cell
  /// as already coloured and shows the player and shadow. drawlevel must run first, since it sets
  /// cubeposx and cubeposy and sizes levelshadow.
  /// </summary>
  internal static void startlevel()
  {
    LitDev.LDWindows.CurrentID = 1;
    colorareacubesgotten = 0;
    Microsoft.SmallBasic.Library.Shapes.Move(playercircle, (cubeposx * cubesize), (((cubeposy * cubesize) + statsspace)));
    Microsoft.SmallBasic.Library.Shapes.Move(playercircleunderground, (cubeposx * cubesize), (((cubeposy * cubesize) + statsspace)));
    levelrandomcolor = Microsoft.SmallBasic.Library.GraphicsWindow.GetRandomColor();
    // A colour with lightness outside 0.5 to 0.6 gets a new lightness, keeping its hue and
    // saturation. GetRandomNumber(60) gives 1 to 60, values under 30 are raised to 30, and
    // dividing by 100 gives 0.3 to 0.6. A draw of 12 becomes 30, then 0.3.
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_Or((LitDev.LDColours.GetLightness(levelrandomcolor) > 0.6), (LitDev.LDColours.GetLightness(levelrandomcolor) < 0.5)))) {
      randomlightness = Microsoft.SmallBasic.Library.Math.GetRandomNumber(60);
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((randomlightness < 30))) {
        randomlightness = 30;
      }
      randomlightness /= 100;
      levelrandomcolor = LitDev.LDColours.HSLtoRGB(LitDev.LDColours.GetHue(levelrandomcolor), LitDev.LDColours.GetSaturation(levelrandomcolor), randomlightness);
    }
    // This test runs on the colour as changed above. A saturation outside 0.4 to 0.6 is replaced
    // the same way with a floor of 20, giving 0.2 to 0.6, while hue and lightness stay.
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_Or((LitDev.LDColours.GetSaturation(levelrandomcolor) > 0.6), (LitDev.LDColours.GetSaturation(levelrandomcolor) < 0.4)))) {
      randomsaturation = Microsoft.SmallBasic.Library.Math.GetRandomNumber(60);
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((randomsaturation < 20))) {
        randomsaturation = 20;
      }
      randomsaturation /= 100;
      levelrandomcolor = LitDev.LDColours.HSLtoRGB(LitDev.LDColours.GetHue(levelrandomcolor), randomsaturation, LitDev.LDColours.GetLightness(levelrandomcolor));
    }
    // The start cell is painted at once and counted, which is why colorareacubesgotten is 1, not
    // 0, when play begins.
    LitDev.LDShapes.BrushColour(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube, cubeposx), cubeposy), levelrandomcolor);
    colorareacubesgotten = 1;
    Microsoft.SmallBasic.Library.Shapes.ShowShape(playercircle);
    LitDev.LDShapes.BrushColour(playercircleunderground, levelrandomcolor);
    Microsoft.SmallBasic.Library.Shapes.ShowShape(playercircleunderground);
    Microsoft.SmallBasic.Library.Shapes.ShowShape(levelshadow);
    // gamerunning is still 0 here; it becomes 1 only in nextlevelwaitstartlevel.
    LitDev.LDTimer.Resume(nextlevelwait);
  }
  /// <summary>
  /// Ends the wait that startlevel began. nextlevelwait is paused first so it does not tick again,
  /// and only then does play begin: gamerunning is set to 1, the stats refresh resumes and the
  /// game-time stopwatch starts.
  /// </summary>
  internal static void nextlevelwaitstartlevel()
  {
    LitDev.LDTimer.Pause(nextlevelwait);
    gamerunning = 1;
    LitDev.LDTimer.Resume(statsrefreshtimer);
    LitDev.LDStopwatch.Start(gametimetimer);
  }
}

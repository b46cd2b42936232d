// Stand-in for the LitDev extension of Small Basic (namespace LitDev), which no registry serves and
// which draws with WPF. Only the members that src/ calls, written from those callers, on the
// Windows Forms windows of SmallBasicLibrary.cs.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;

namespace LitDev
{
    public static class LDWindows
    {
        /// <summary>Makes the next window and returns its id; the current window stays the same.</summary>
        public static Primitive Create()
        {
            Window.Get(Window.All.Count);
            return Window.All.Count - 1;
        }

        public static Primitive CurrentID { set { Window.CurrentId = (int)value.AsNumber(); } }

        public static Primitive Active
        {
            get { return Window.ActiveId; }
            set
            {
                Window.ActiveId = (int)value.AsNumber();
                Window.Get(Window.ActiveId).Activate();
            }
        }
    }

    public static class LDGraphicsWindow
    {
        private static Window Current { get { return Window.Current; } }

        public static Primitive Icon
        {
            set
            {
                try { Current.Icon = new Icon(Microsoft.SmallBasic.Library.File.Local(value)); }
                catch (Exception) { }
            }
        }

        public static Primitive Style { set { if (value.AsNumber() == 0) Current.FormBorderStyle = FormBorderStyle.None; } }
        public static Primitive TopMost { set { Current.TopMost = Primitive.ConvertToBoolean(value); } }
        public static Primitive Resize { set { Current.FormBorderStyle = value.AsNumber() == 0 ? FormBorderStyle.FixedSingle : FormBorderStyle.Sizable; } }
        public static Primitive ExitOnClose { set { Current.ExitOnClose = Primitive.ConvertToBoolean(value); } }
        public static Primitive CancelClose { set { Current.CancelClose = Primitive.ConvertToBoolean(value); } }

        /// <summary>Mono maps a hidden window again when it remakes it for this setting, so it is hidden once more.</summary>
        public static Primitive ShowInTaskbar
        {
            set
            {
                var window = Current;
                bool visible = window.Visible;
                window.ShowInTaskbar = Primitive.ConvertToBoolean(value);
                if (visible) return;
                window.Show();
                window.Hide();
            }
        }

        public static void BackgroundBrush(Primitive brush)
        {
            var window = Current;
            var fill = LDShapes.Brushes[brush.ToString()];
            window.Draw(g => fill.Paint(g, window.ClientRectangle, 100, false));
        }

        public static void BackgroundImage(Primitive imageName) { Current.BackgroundImage = Window.LoadImage(imageName); }

        /// <summary>The windows with that title lose their close button when the mode is "Disabled".</summary>
        public static void ExitButtonMode(Primitive title, Primitive mode)
        {
            foreach (var window in Window.All.Where(w => w.Text == title.ToString())) window.ControlBox = mode.ToString() != "Disabled";
        }
    }

    public static class LDShapes
    {
        internal static readonly Dictionary<string, Fill> Brushes = new Dictionary<string, Fill>();

        private static Primitive AddBrush(Fill fill)
        {
            var name = "Brush" + (Brushes.Count + 1);
            Brushes[name] = fill;
            return name;
        }

        public static Primitive BrushGradient(Primitive brushes, Primitive type)
        {
            return AddBrush(new Fill { Colors = brushes.Pairs.Select(p => Window.ToColor(p.Value)).ToArray(), Horizontal = type.ToString() == "H" });
        }

        public static Primitive BrushImage(Primitive imageName)
        {
            return AddBrush(new Fill { Colors = new[] { Color.Transparent }, Image = Window.LoadImage(imageName) });
        }

        public static void BrushColour(Primitive shapeName, Primitive brush)
        {
            var shape = Shape.Find(shapeName);
            shape.Background = brush.ToString();
            if (shape.Control != null) shape.Control.BackColor = Window.ToColor(brush);
            else shape.Change(s => s.Fill = Fill.Of(brush));
        }

        public static void BrushShape(Primitive shapeName, Primitive brush) { Shape.Find(shapeName).Change(s => s.Fill = Brushes[brush.ToString()]); }

        public static void BrushRectangle(Primitive brush, Primitive x, Primitive y, Primitive width, Primitive height)
        {
            var fill = Brushes[brush.ToString()];
            var area = new RectangleF((float)x.AsNumber(), (float)y.AsNumber(), (float)width.AsNumber(), (float)height.AsNumber());
            Window.Current.Draw(g => fill.Paint(g, area, 100, false));
        }

        /// <summary>The outline colour; for a text, its colour.</summary>
        public static void PenColour(Primitive shapeName, Primitive colour)
        {
            var shape = Shape.Find(shapeName);
            if (shape.Control != null) shape.Control.ForeColor = Window.ToColor(colour);
            else if (shape.Kind == "Text") shape.Change(s => s.Fill = Fill.Of(colour));
            else shape.Change(s => s.Pen = Window.ToColor(colour));
        }

        public static void PenWidth(Primitive shapeName, Primitive width) { Shape.Find(shapeName).Change(s => s.PenWidth = (float)width.AsNumber()); }

        public static void Font(Primitive shapeName, Primitive fontName, Primitive fontSize, Primitive bold, Primitive italic)
        {
            var shape = Shape.Find(shapeName);
            var style = (Primitive.ConvertToBoolean(bold) ? FontStyle.Bold : 0) | (Primitive.ConvertToBoolean(italic) ? FontStyle.Italic : 0);
            shape.Font = new Font(fontName.ToString(), (float)fontSize.AsNumber(), style, GraphicsUnit.Pixel);
            shape.SetText(shape.Text);
        }

        public static void SetSize(Primitive shapeName, Primitive width, Primitive height) { Shape.Find(shapeName).SetSize((float)width.AsNumber(), (float)height.AsNumber()); }
        public static void Move(Primitive shapeName, Primitive x, Primitive y) { Shapes.Move(shapeName, x, y); }
        public static void ZIndex(Primitive shapeName, Primitive zindex) { Shape.Find(shapeName).Change(s => s.Z = (int)zindex.AsNumber()); }
        public static void SetImage(Primitive shapeName, Primitive imageName) { ((ButtonBase)Shape.Find(shapeName).Control).Image = Window.LoadImage(imageName); }

        /// <summary>Sets a property by its WPF name; IsReadOnly is the one the program sets.</summary>
        public static void SetProperty(Primitive shapeName, Primitive property, Primitive value)
        {
            // Any property other than IsReadOnly is ignored in this stub, whereas LitDev sets the
            // named property on the shape's WPF control.
            if (property.ToString() == "IsReadOnly") ((TextBoxBase)Shape.Find(shapeName).Control).ReadOnly = Primitive.ConvertToBoolean(value);
        }
    }

    public static class LDControls
    {
        public static event SmallBasicCallback MenuClicked;
        public static event SmallBasicCallback ComboBoxItemChanged;
        public static Primitive LastMenuItem { get; private set; }
        public static Primitive LastComboBox { get; private set; }
        public static Primitive LastComboBoxIndex { get; private set; }
        public static Primitive RichTextBoxReadOnly { get; set; }
        public static Primitive RichTextBoxTextAlignment { get; set; }

        /// <summary>A bar from 0 to 100 in the current pen colour; a value past 100 shows it full.</summary>
        public static Primitive AddProgressBar(Primitive width, Primitive height, Primitive orientation)
        {
            // The orientation argument is ignored in this stub; in LitDev it chooses between a
            // horizontal and a vertical bar.
            return new Shape("ProgressBar", width, height).Name;
        }

        public static void ProgressBarValue(Primitive progressBarName, Primitive value)
        {
            var shape = Shape.Find(progressBarName);
            shape.Change(s => s.Value = value.AsNumber());
            shape.Window.Refresh();
        }

        /// <summary>A menu bar: items maps each label to its parent ("Main": top level), "-..." is a separator.</summary>
        public static Primitive AddMenu(Primitive width, Primitive height, Primitive itemList, Primitive iconList, Primitive checkList)
        {
            var strip = new MenuStrip { AutoSize = false, Dock = DockStyle.None };
            var shape = new Shape("Menu", strip);
            shape.SetSize((float)width.AsNumber(), (float)height.AsNumber());
            var menus = new Dictionary<string, ToolStripMenuItem>();
            foreach (var pair in itemList.Pairs)
            {
                ToolStripItem item = new ToolStripSeparator();
                if (!pair.Key.StartsWith("-"))
                {
                    var label = pair.Key;
                    item = menus[label] = new ToolStripMenuItem(label, Window.LoadImage(Primitive.GetArrayValue(iconList, label)));
                    item.Click += (sender, e) =>
                    {
                        LastMenuItem = label;
                        if (MenuClicked != null) MenuClicked();
                    };
                }
                if (pair.Value.ToString() == "Main") strip.Items.Add(item);
                else menus[pair.Value.ToString()].DropDownItems.Add(item);
            }
            return shape.Name;
        }

        /// <summary>A drop-down list of the array's values, showing the first.</summary>
        public static Primitive AddComboBox(Primitive itemList, Primitive width, Primitive height)
        {
            var box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DropDownHeight = (int)height.AsNumber() };
            box.Items.AddRange(itemList.Pairs.Select(p => (object)p.Value.ToString()).ToArray());
            box.SelectedIndex = 0;
            var shape = new Shape("ComboBox", box);
            shape.SetSize((float)width.AsNumber(), box.Height);
            box.SelectedIndexChanged += (sender, e) =>
            {
                LastComboBox = shape.Name;
                LastComboBoxIndex = box.SelectedIndex + 1;
                if (ComboBoxItemChanged != null) ComboBoxItemChanged();
            };
            return shape.Name;
        }

        public static Primitive ComboBoxGetSelected(Primitive comboBoxName) { return ((ComboBox)Shape.Find(comboBoxName).Control).SelectedIndex + 1; }
        public static void ComboBoxSelect(Primitive comboBoxName, Primitive index) { ((ComboBox)Shape.Find(comboBoxName).Control).SelectedIndex = (int)index.AsNumber() - 1; }

        public static Primitive AddRichTextBox(Primitive width, Primitive height)
        {
            var box = new RichTextBox { ReadOnly = Primitive.ConvertToBoolean(RichTextBoxReadOnly) };
            HorizontalAlignment alignment;
            if (Enum.TryParse(RichTextBoxTextAlignment.ToString(), out alignment)) box.SelectionAlignment = alignment;
            var shape = new Shape("RichTextBox", box);
            shape.SetSize((float)width.AsNumber(), (float)height.AsNumber());
            return shape.Name;
        }

        public static void RichTextBoxSetText(Primitive richTextBoxName, Primitive text, Primitive append)
        {
            var box = (RichTextBox)Shape.Find(richTextBoxName).Control;
            if (Primitive.ConvertToBoolean(append)) box.AppendText(text.ToString());
            else box.Text = text.ToString();
        }

        public static void RichTextBoxLoad(Primitive richTextBoxName, Primitive fileName, Primitive append)
        {
            var box = (RichTextBox)Shape.Find(richTextBoxName).Control;
            var rtf = System.IO.File.ReadAllText(Microsoft.SmallBasic.Library.File.Local(fileName));
            if (!Primitive.ConvertToBoolean(append)) box.Rtf = rtf;
            else
            {
                box.Select(box.TextLength, 0);
                box.SelectedRtf = rtf;
            }
        }

        public static void TextBoxReadOnly(Primitive textBoxName, Primitive readOnly) { ((TextBox)Shape.Find(textBoxName).Control).ReadOnly = Primitive.ConvertToBoolean(readOnly); }
    }

    public static class LDDialogs
    {
        /// <summary>The file chosen in an open-file dialog, or "" when it is cancelled.</summary>
        public static Primitive OpenFile(Primitive filter, Primitive initialDirectory)
        {
            using (var dialog = new OpenFileDialog { Filter = filter.ToString(), InitialDirectory = initialDirectory.ToString() })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : "";
            }
        }
    }

    public static class LDCursors
    {
        public static void Wait() { Window.Current.Cursor = Cursors.WaitCursor; }
    }

    /// <summary>A renderer's work, not rebuilt: the shape is drawn without blur.</summary>
    public static class LDEffect
    {
        public static void Blur(Primitive shapeName, Primitive properties) { }
    }

    public static class LDText
    {
        /// <summary>The pieces between the separators that are not empty, as an array from 1.</summary>
        public static Primitive Split(Primitive text, Primitive separator)
        {
            Primitive result = "";
            int index = 0;
            foreach (var piece in text.ToString().Split(new[] { separator.ToString() }, StringSplitOptions.RemoveEmptyEntries)) result = Primitive.SetArrayValue(piece, result, ++index);
            return result;
        }

        public static Primitive Replace(Primitive text, Primitive find, Primitive replacement)
        {
            return find.ToString() == "" ? text : text.ToString().Replace(find.ToString(), replacement.ToString());
        }

        public static Primitive GetWidth(Primitive text) { return TextRenderer.MeasureText(text.ToString(), Window.Current.MakeFont()).Width; }
    }

    public static class LDMath
    {
        public static Primitive FixDecimal(Primitive number, Primitive decimals)
        {
            int places = (int)decimals.AsNumber();
            return decimal.Round(number.AsNumber(), places, MidpointRounding.AwayFromZero).ToString("F" + places, CultureInfo.CurrentCulture);
        }
    }

    public static class LDFile
    {
        public static Primitive Length(Primitive filePath) { return System.IO.File.ReadAllLines(Microsoft.SmallBasic.Library.File.Local(filePath)).Length; }
    }

    public static class LDTimer
    {
        private static readonly Dictionary<string, Timer> timers = new Dictionary<string, Timer>();
        public static event SmallBasicCallback Tick;

        private static Primitive Add(EventHandler tick)
        {
            var name = "Timer" + (timers.Count + 1);
            var timer = timers[name] = new Timer { Interval = 1000, Enabled = true };
            timer.Tick += tick;
            return name;
        }

        /// <summary>A timer that raises Tick until it is paused.</summary>
        public static Primitive Add()
        {
            return Add((sender, e) => { if (Tick != null) Tick(); });
        }

        /// <summary>A timer that calls the program's subroutine of that name, case ignored.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Primitive AddTick(Primitive subroutine)
        {
            const BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase;
            var method = Assembly.GetCallingAssembly().GetTypes().Select(t => t.GetMethod(subroutine.ToString(), flags, null, Type.EmptyTypes, null)).First(m => m != null);
            return Add((sender, e) => method.Invoke(null, null));
        }

        public static void Interval(Primitive timerName, Primitive interval) { timers[timerName.ToString()].Interval = (int)interval.AsNumber(); }
        public static void Pause(Primitive timerName) { timers[timerName.ToString()].Stop(); }
        public static void Resume(Primitive timerName) { timers[timerName.ToString()].Start(); }
    }

    public static class LDStopwatch
    {
        private static readonly Dictionary<string, Stopwatch> watches = new Dictionary<string, Stopwatch>();

        public static Primitive Add()
        {
            var name = "Stopwatch" + (watches.Count + 1);
            watches[name] = new Stopwatch();
            return name;
        }

        public static void Start(Primitive stopwatchName) { watches[stopwatchName.ToString()].Start(); }
        public static void Stop(Primitive stopwatchName) { watches[stopwatchName.ToString()].Stop(); }
        public static void Reset(Primitive stopwatchName) { watches[stopwatchName.ToString()].Reset(); }
        public static Primitive ElapsedMilliseconds(Primitive stopwatchName) { return watches[stopwatchName.ToString()].ElapsedMilliseconds; }
    }

    public static class LDColours
    {
        public static Primitive GetHue(Primitive colour) { return Window.ToColor(colour).GetHue(); }
        public static Primitive GetSaturation(Primitive colour) { return Window.ToColor(colour).GetSaturation(); }
        public static Primitive GetLightness(Primitive colour) { return Window.ToColor(colour).GetBrightness(); }

        /// <summary>Hue 0 to 360, saturation and lightness 0 to 1, as "#RRGGBB".</summary>
        public static Primitive HSLtoRGB(Primitive hue, Primitive saturation, Primitive lightness)
        {
            double h = (double)hue.AsNumber() / 360, s = (double)saturation.AsNumber(), l = (double)lightness.AsNumber();
            double q = l < 0.5 ? l * (1 + s) : l + s - l * s, p = 2 * l - q;
            Func<double, string> channel = t =>
            {
                t -= System.Math.Floor(t);
                double value = t < 1 / 6.0 ? p + (q - p) * 6 * t : t < 0.5 ? q : t < 2 / 3.0 ? p + (q - p) * (2 / 3.0 - t) * 6 : p;
                return ((int)System.Math.Round(value * 255)).ToString("X2");
            };
            return "#" + channel(h + 1 / 3.0) + channel(h) + channel(h - 1 / 3.0);
        }
    }

    public static class LDShell
    {
        /// <summary>
        /// This gives the version of the assembly the stub is built into, not that of the LitDev
        /// extension. The About window therefore shows that version, or "?" when it is 0.0.0.0.
        /// </summary>
        public static Primitive Version { get { return typeof(LDShell).Assembly.GetName().Version.ToString(); } }
    }

    /// <summary>Settings kept as set: the stand-in shows no error pop-ups and calls on one thread.</summary>
    public static class LDUtilities
    {
        public static Primitive ForceInvoke { get; set; }
        public static Primitive ShowErrors { get; set; }
        public static Primitive ShowNoShapeErrors { get; set; }
        public static Primitive ShowFileErrors { get; set; }
    }
}

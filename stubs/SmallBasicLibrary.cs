// Stand-in for the Small Basic runtime library (namespace Microsoft.SmallBasic.Library), which no
// registry serves and which draws with WPF. Only the members that src/ calls, written from those
// callers; the windows are Windows Forms forms that draw their shapes themselves. Sound plays
// nothing (no sound device here) but waits as long as the clip lasts.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    /// <summary>
    /// Imitates the Small Basic library for the calls src/ makes. Primitive holds each value as a
    /// text, a decimal or an ordered array, and reads a text such as "1=a;2=b" as an array when it
    /// is indexed. GraphicsWindow, Shapes and Controls pass their work to the current Window, which
    /// keeps a list of drawing actions and a list of Shape objects and replays both in OnPaint.
    /// Shapes are found by name across all windows, and every change invalidates the area a shape
    /// covers both before and after. Program.Delay and Sound.PlayAndWait keep window messages
    /// flowing while they wait, so key and click handlers still run, and EndProgram runs the
    /// message loop unless Program.End has already been called.
    /// </summary>
    public delegate void SmallBasicCallback();

    /// <summary>The value of every variable: a text, a number or an array.</summary>
    public struct Primitive
    {
        private readonly string text;
        private readonly decimal? number;
        private readonly Items items;

        private Primitive(string text, decimal? number, Items items)
        {
            this.text = text;
            this.number = number;
            this.items = items;
        }

        public static implicit operator Primitive(string value) { return new Primitive(value, null, null); }
        public static implicit operator Primitive(int value) { return new Primitive(null, value, null); }
        public static implicit operator Primitive(double value) { return new Primitive(null, (decimal)value, null); }
        internal static Primitive Number(decimal value) { return new Primitive(null, value, null); }
        internal static Primitive Bool(bool value) { return value ? "True" : "False"; }

        public override string ToString()
        {
            var values = items;
            if (values != null) return string.Concat(values.Keys.Select(k => k + "=" + values.Values[k] + ";"));
            if (number.HasValue) return number.Value.ToString("0.############################", CultureInfo.CurrentCulture);
            return text ?? "";
        }

        internal bool TryNumber(out decimal value)
        {
            value = number ?? 0;
            if (number.HasValue) return true;
            return items == null && decimal.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value);
        }

        internal decimal AsNumber()
        {
            decimal value;
            return TryNumber(out value) ? value : 0;
        }

        internal bool IsEmpty { get { return items != null ? items.Keys.Count == 0 : ToString() == ""; } }

        public static Primitive operator +(Primitive a, Primitive b)
        {
            decimal x, y;
            if (a.TryNumber(out x) && b.TryNumber(out y)) return Number(x + y);
            return a.ToString() + b.ToString();
        }
        public static Primitive operator -(Primitive a, Primitive b) { return Number(a.AsNumber() - b.AsNumber()); }
        public static Primitive operator *(Primitive a, Primitive b) { return Number(a.AsNumber() * b.AsNumber()); }
        public static Primitive operator /(Primitive a, Primitive b) { return Number(a.AsNumber() / b.AsNumber()); }
        public static Primitive operator ==(Primitive a, Primitive b) { return Bool(a.ToString() == b.ToString()); }
        public static Primitive operator !=(Primitive a, Primitive b) { return Bool(a.ToString() != b.ToString()); }
        public static Primitive operator <(Primitive a, Primitive b) { return Bool(a.AsNumber() < b.AsNumber()); }
        public static Primitive operator >(Primitive a, Primitive b) { return Bool(a.AsNumber() > b.AsNumber()); }
        public static Primitive operator <=(Primitive a, Primitive b) { return Bool(a.AsNumber() <= b.AsNumber()); }
        public static Primitive operator >=(Primitive a, Primitive b) { return Bool(a.AsNumber() >= b.AsNumber()); }
        public override bool Equals(object obj) { return obj is Primitive && ToString() == obj.ToString(); }
        public override int GetHashCode() { return ToString().GetHashCode(); }

        public static Primitive op_Or(Primitive a, Primitive b) { return Bool(ConvertToBoolean(a) || ConvertToBoolean(b)); }

        public static bool ConvertToBoolean(Primitive value)
        {
            return string.Equals(value.ToString(), "True", StringComparison.OrdinalIgnoreCase);
        }

        public static Primitive GetArrayValue(Primitive array, Primitive index)
        {
            Primitive value;
            var found = array.AsItems();
            return found != null && found.Values.TryGetValue(index.ToString(), out value) ? value : "";
        }

        /// <summary>Returns a copy of array with index set; setting "" removes the index.</summary>
        public static Primitive SetArrayValue(Primitive value, Primitive array, Primitive index)
        {
            var old = array.AsItems();
            var key = index.ToString();
            if (value.IsEmpty && (old == null || !old.Values.ContainsKey(key))) return array;
            var copy = new Items();
            if (old != null)
            {
                copy.Keys.AddRange(old.Keys);
                foreach (var pair in old.Values) copy.Values.Add(pair.Key, pair.Value);
            }
            if (value.IsEmpty)
            {
                copy.Keys.Remove(key);
                copy.Values.Remove(key);
            }
            else
            {
                if (!copy.Values.ContainsKey(key)) copy.Keys.Add(key);
                copy.Values[key] = value;
            }
            return new Primitive(null, null, copy);
        }

        internal int Count { get { var found = AsItems(); return found == null ? 0 : found.Keys.Count; } }

        internal IEnumerable<KeyValuePair<string, Primitive>> Pairs
        {
            get
            {
                var found = AsItems();
                return found == null ? Enumerable.Empty<KeyValuePair<string, Primitive>>() : found.Keys.Select(k => new KeyValuePair<string, Primitive>(k, found.Values[k]));
            }
        }

        /// <summary>The array, read from a text such as "1=#0080FF;2=White" where the value is a text.</summary>
        private Items AsItems()
        {
            if (items != null || number.HasValue || string.IsNullOrEmpty(text)) return items;
            var parsed = new Items();
            foreach (var pair in text.Split(';'))
            {
                int equals = pair.IndexOf('=');
                if (equals <= 0) continue;
                parsed.Keys.Add(pair.Substring(0, equals));
                parsed.Values[pair.Substring(0, equals)] = pair.Substring(equals + 1);
            }
            return parsed.Keys.Count == 0 ? null : parsed;
        }

        private sealed class Items
        {
            internal readonly List<string> Keys = new List<string>();
            internal readonly Dictionary<string, Primitive> Values = new Dictionary<string, Primitive>();
        }
    }

    public static class Text
    {
        public static Primitive Append(Primitive text1, Primitive text2) { return text1.ToString() + text2.ToString(); }
        public static Primitive GetCharacter(Primitive characterCode) { return ((char)(int)characterCode.AsNumber()).ToString(); }
        public static Primitive GetLength(Primitive text) { return text.ToString().Length; }

        public static Primitive GetSubText(Primitive text, Primitive start, Primitive length)
        {
            var value = text.ToString();
            int from = (int)start.AsNumber() - 1;
            if (from < 0 || from >= value.Length) return "";
            return value.Substring(from, System.Math.Min((int)length.AsNumber(), value.Length - from));
        }
    }

    public static class Math
    {
        internal static readonly Random Random = new Random();

        public static Primitive Floor(Primitive number) { return Primitive.Number(decimal.Floor(number.AsNumber())); }
        public static Primitive Remainder(Primitive dividend, Primitive divisor) { return Primitive.Number(dividend.AsNumber() % divisor.AsNumber()); }
        public static Primitive GetRandomNumber(Primitive maxNumber) { return Random.Next(1, (int)maxNumber.AsNumber() + 1); }
    }

    public static class Array
    {
        public static Primitive GetItemCount(Primitive array) { return array.Count; }
    }

    public static class File
    {
        /// <summary>The path with its '\' separators turned into this platform's.</summary>
        internal static string Local(Primitive path) { return path.ToString().Replace('\\', System.IO.Path.DirectorySeparatorChar); }

        /// <summary>
        /// A missing or unreadable file throws here. The Small Basic library instead catches the
        /// error, returns an empty text and sets File.LastError.
        /// </summary>
        public static Primitive ReadLine(Primitive filePath, Primitive lineNumber)
        {
            var lines = System.IO.File.ReadAllLines(Local(filePath));
            int index = (int)lineNumber.AsNumber() - 1;
            return index >= 0 && index < lines.Length ? lines[index] : "";
        }

        /// <summary>
        /// Throws on a missing or unreadable file, where the Small Basic library returns an empty
        /// text and records the error in File.LastError.
        /// </summary>
        public static Primitive ReadContents(Primitive filePath) { return System.IO.File.ReadAllText(Local(filePath)); }
        /// <summary>
        /// Returns nothing and throws on failure. The Small Basic library's DeleteFile returns
        /// "SUCCESS" or "FAILED" instead.
        /// </summary>
        public static void DeleteFile(Primitive filePath) { System.IO.File.Delete(Local(filePath)); }
    }

    public static class Program
    {
        private static string[] arguments = Environment.GetCommandLineArgs();
        internal static bool Ended;

        public static Primitive Directory { get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(System.IO.Path.DirectorySeparatorChar); } }

        public static Primitive GetArgument(Primitive index)
        {
            int at = (int)index.AsNumber();
            return at >= 1 && at < arguments.Length ? arguments[at] : "";
        }

        public static void End()
        {
            Ended = true;
            Application.ExitThread();
        }

        /// <summary>Waits while window messages go on: key presses and timer ticks are handled meanwhile.</summary>
        public static void Delay(Primitive milliSeconds)
        {
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalMilliseconds < (double)milliSeconds.AsNumber())
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(1);
            }
        }
    }

    public static class Clock
    {
        private static readonly Stopwatch watch = Stopwatch.StartNew();
        /// <summary>
        /// Counts from the first use of Clock, not from the fixed starting point that the Small
        /// Basic library measures from, so only differences between two readings match the library.
        /// </summary>
        public static Primitive ElapsedMilliseconds { get { return watch.Elapsed.TotalMilliseconds; } }
    }

    /// <summary>A device, not rebuilt: there is no sound card here, so nothing plays, but it waits as long as the clip lasts.</summary>
    public static class Sound
    {
        /// <summary>MPEG-1 Layer III bitrates in kbit/s by the header's bitrate index (0 and 15 are not bitrates).</summary>
        private static readonly int[] bitrates = { 0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320, 0 };

        /// <summary>Waits, handling window messages as Delay does, for the file's length at its first frame's bitrate; a missing file returns at once.</summary>
        public static void PlayAndWait(Primitive filePath)
        {
            var path = File.Local(filePath);
            if (!System.IO.File.Exists(path)) return;
            var bytes = System.IO.File.ReadAllBytes(path);
            for (int at = 0; at + 2 < bytes.Length; at++)
            {
                int bitrate = bitrates[bytes[at + 2] >> 4];
                if (bytes[at] == 0xFF && (bytes[at + 1] & 0xE0) == 0xE0 && bitrate > 0)
                {
                    Program.Delay((bytes.Length - at) * 8.0 / bitrate);
                    return;
                }
            }
        }
    }

    /// <summary>The program opens no text window, so there is nothing to wait for.</summary>
    public static class TextWindow
    {
        public static void PauseIfVisible() { }
    }

    public static class GraphicsWindow
    {
        public static event SmallBasicCallback KeyDown;
        public static Primitive LastKey { get; private set; }

        private static Window Current { get { return Window.Current; } }

        public static Primitive Width { get { return Current.ClientSize.Width; } set { Current.ClientSize = new Size((int)value.AsNumber(), Current.ClientSize.Height); } }
        public static Primitive Height { set { Current.ClientSize = new Size(Current.ClientSize.Width, (int)value.AsNumber()); } }
        public static Primitive Title { set { Current.Text = value.ToString(); } }
        public static Primitive BackgroundColor { set { Current.BackColor = Window.ToColor(value); } }
        public static Primitive BrushColor { set { Current.BrushColor = value.ToString(); } }
        public static Primitive PenColor { set { Current.PenColor = value.ToString(); } }
        public static Primitive PenWidth { set { Current.PenWidth = (float)value.AsNumber(); } }
        public static Primitive FontName { set { Current.FontName = value.ToString(); } }
        public static Primitive FontSize { set { Current.FontSize = (float)value.AsNumber(); } }
        public static Primitive FontBold { set { Current.FontBold = Primitive.ConvertToBoolean(value); } }

        public static Primitive CanResize
        {
            set
            {
                Current.FormBorderStyle = Primitive.ConvertToBoolean(value) ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
                Current.MaximizeBox = Primitive.ConvertToBoolean(value);
            }
        }

        public static void Show() { Current.Show(); }
        public static void Hide() { Current.Hide(); }

        public static Primitive GetRandomColor()
        {
            return "#" + Math.Random.Next(0x1000000).ToString("X6");
        }

        public static void DrawText(Primitive x, Primitive y, Primitive text)
        {
            DrawBoundText(x, y, 0, text);
        }

        public static void DrawBoundText(Primitive x, Primitive y, Primitive width, Primitive text)
        {
            var font = Current.MakeFont();
            var color = Window.ToColor(Current.BrushColor);
            var area = new RectangleF((float)x.AsNumber(), (float)y.AsNumber(), width.AsNumber() > 0 ? (float)width.AsNumber() : 10000, 10000);
            Current.Draw(g => { using (var brush = new SolidBrush(color)) g.DrawString(text.ToString(), font, brush, area); });
        }

        public static void DrawLine(Primitive x1, Primitive y1, Primitive x2, Primitive y2)
        {
            var color = Window.ToColor(Current.PenColor);
            var width = Current.PenWidth;
            Current.Draw(g => { using (var pen = new Pen(color, width)) g.DrawLine(pen, (float)x1.AsNumber(), (float)y1.AsNumber(), (float)x2.AsNumber(), (float)y2.AsNumber()); });
        }

        public static void DrawImage(Primitive imageName, Primitive x, Primitive y)
        {
            var image = Window.LoadImage(imageName);
            if (image != null) Current.Draw(g => g.DrawImage(image, (float)x.AsNumber(), (float)y.AsNumber()));
        }

        internal static void RaiseKeyDown(Keys key)
        {
            LastKey = key.ToString();
            if (KeyDown != null) KeyDown();
        }
    }

    public static class Shapes
    {
        public static Primitive AddRectangle(Primitive width, Primitive height) { return new Shape("Rectangle", width, height).Name; }
        public static Primitive AddEllipse(Primitive width, Primitive height) { return new Shape("Ellipse", width, height).Name; }

        public static Primitive AddText(Primitive text)
        {
            var shape = new Shape("Text", 0, 0);
            shape.SetText(text.ToString());
            return shape.Name;
        }

        public static void Move(Primitive shapeName, Primitive x, Primitive y) { Shape.Find(shapeName).Move((float)x.AsNumber(), (float)y.AsNumber()); }
        public static void SetText(Primitive shapeName, Primitive text) { Shape.Find(shapeName).SetText(text.ToString()); }
        public static void ShowShape(Primitive shapeName) { Shape.Find(shapeName).SetVisible(true); }
        public static void HideShape(Primitive shapeName) { Shape.Find(shapeName).SetVisible(false); }
        public static void SetOpacity(Primitive shapeName, Primitive level) { Shape.Find(shapeName).Change(s => s.Opacity = (int)level.AsNumber()); }
    }

    public static class Controls
    {
        public static event SmallBasicCallback ButtonClicked;
        public static Primitive LastClickedButton { get; private set; }

        public static Primitive AddButton(Primitive caption, Primitive left, Primitive top)
        {
            var shape = new Shape("Button", new Button { Text = caption.ToString(), UseVisualStyleBackColor = true });
            shape.Move((float)left.AsNumber(), (float)top.AsNumber());
            shape.Control.Click += (sender, e) =>
            {
                LastClickedButton = shape.Name;
                if (ButtonClicked != null) ButtonClicked();
            };
            return shape.Name;
        }

        public static Primitive AddTextBox(Primitive left, Primitive top)
        {
            var shape = new Shape("TextBox", new TextBox());
            shape.Move((float)left.AsNumber(), (float)top.AsNumber());
            return shape.Name;
        }

        public static void Move(Primitive control, Primitive x, Primitive y) { Shapes.Move(control, x, y); }
        public static void SetSize(Primitive control, Primitive width, Primitive height) { Shape.Find(control).SetSize((float)width.AsNumber(), (float)height.AsNumber()); }
        public static void HideControl(Primitive controlName) { Shapes.HideShape(controlName); }
        public static void ShowControl(Primitive controlName) { Shapes.ShowShape(controlName); }
        public static void SetTextBoxText(Primitive textBoxName, Primitive text) { Shape.Find(textBoxName).Control.Text = text.ToString(); }
    }

    /// <summary>One Small Basic window: a form that draws its background and shapes and holds its controls.</summary>
    internal sealed class Window : Form
    {
        internal static readonly List<Window> All = new List<Window>();
        internal static int CurrentId;
        internal static int ActiveId;

        internal readonly List<Shape> Shapes = new List<Shape>();
        private readonly List<Action<Graphics>> background = new List<Action<Graphics>>();
        internal string BrushColor = "SlateBlue", PenColor = "Black", FontName = "Tahoma";
        internal float PenWidth = 2, FontSize = 12;
        internal bool FontBold, ExitOnClose = true, CancelClose;

        internal static Window Current { get { return Get(CurrentId); } }

        /// <summary>Window id, made on first use for window 0 and by LDWindows.Create for the others.</summary>
        internal static Window Get(int id)
        {
            while (All.Count <= id)
            {
                var window = new Window();
                All.Add(window);
                window.Show();
            }
            return All[id];
        }

        private Window()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            StartPosition = FormStartPosition.Manual;
        }

        internal Font MakeFont() { return new Font(FontName, FontSize, FontBold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel); }

        internal void Draw(Action<Graphics> paint)
        {
            background.Add(paint);
            Invalidate();
        }

        internal static Color ToColor(Primitive name)
        {
            try { return ColorTranslator.FromHtml(name.ToString()); }
            catch (Exception) { return Color.Black; }
        }

        internal static Image LoadImage(Primitive path)
        {
            try { return Image.FromFile(File.Local(path)); }
            catch (Exception) { return null; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var paint in background) paint(e.Graphics);
            foreach (var shape in Shapes.Where(s => s.Visible && s.Control == null).OrderBy(s => s.Z).ThenBy(s => s.Order))
            {
                if (e.ClipRectangle.IntersectsWith(shape.Area)) shape.Paint(e.Graphics);
            }
        }

        /// <summary>Keys pressed anywhere in the window, arrow keys included where a button has the focus.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            ActiveId = All.IndexOf(this);
            GraphicsWindow.RaiseKeyDown(keyData & Keys.KeyCode);
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnActivated(EventArgs e)
        {
            ActiveId = All.IndexOf(this);
            base.OnActivated(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (CancelClose || !ExitOnClose)
            {
                e.Cancel = true;
                if (!CancelClose) Hide();
            }
            else
            {
                Program.End();
            }
        }
    }

    /// <summary>A fill: a colour, a gradient between colours or an image.</summary>
    internal sealed class Fill
    {
        internal Color[] Colors;
        internal bool Horizontal;
        internal Image Image;

        internal static Fill Of(Primitive color) { return new Fill { Colors = new[] { Window.ToColor(color) } }; }

        internal void Paint(Graphics g, RectangleF area, int opacity, bool ellipse)
        {
            if (Image != null)
            {
                g.DrawImage(Image, area);
                return;
            }
            var colors = Colors.Select(c => Color.FromArgb(c.A * opacity / 100, c)).ToArray();
            if (colors.All(c => c.A == 0) || area.Width <= 0 || area.Height <= 0) return;
            using (Brush brush = colors.Length == 1 ? (Brush)new SolidBrush(colors[0]) : new LinearGradientBrush(area, colors[0], colors[colors.Length - 1], Horizontal ? 0f : 90f))
            {
                if (ellipse) g.FillEllipse(brush, area);
                else g.FillRectangle(brush, area);
            }
        }
    }

    /// <summary>A shape or control, named uniquely across all windows.</summary>
    internal sealed class Shape
    {
        private static readonly Dictionary<string, Shape> byName = new Dictionary<string, Shape>();
        private static int made;

        internal readonly string Name, Kind;
        internal readonly Window Window;
        internal readonly Control Control;
        internal readonly int Order;
        internal float X, Y, Width, Height, PenWidth;
        internal Fill Fill;
        internal string Background = "";
        internal Color Pen;
        internal Font Font;
        internal string Text = "";
        internal int Z, Opacity = 100;
        internal bool Visible = true;
        internal decimal Value;

        internal Shape(string kind, Primitive width, Primitive height)
        {
            Kind = kind;
            Window = Window.Current;
            Order = ++made;
            Name = kind + made;
            Width = (float)width.AsNumber();
            Height = (float)height.AsNumber();
            Fill = Fill.Of(Window.BrushColor);
            Pen = Window.ToColor(Window.PenColor);
            PenWidth = Window.PenWidth;
            Font = Window.MakeFont();
            byName[Name] = this;
            Window.Shapes.Add(this);
            Window.Invalidate(Area);
        }

        internal Shape(string kind, Control control) : this(kind, 0, 0)
        {
            Control = control;
            control.Name = Name;
            control.Font = Font;
            Window.Controls.Add(control);
            Width = control.Width;
            Height = control.Height;
        }

        /// <summary>
        /// A name that was never made throws KeyNotFoundException here, so Move, SetText,
        /// ShowShape, HideShape, SetOpacity and the Controls calls on it fail. The Small Basic
        /// library ignores unknown shape names.
        /// </summary>
        internal static Shape Find(Primitive name) { return byName[name.ToString()]; }

        internal Rectangle Area { get { return Rectangle.Inflate(Rectangle.Ceiling(new RectangleF(X, Y, Width, Height)), (int)PenWidth + 2, (int)PenWidth + 2); } }

        /// <summary>Makes a change and repaints what it covered before and after.</summary>
        internal void Change(Action<Shape> change)
        {
            Window.Invalidate(Area);
            change(this);
            if (Control != null) Control.Bounds = Rectangle.Round(new RectangleF(X, Y, Width, Height));
            Window.Invalidate(Area);
        }

        internal void Move(float x, float y) { Change(s => { s.X = x; s.Y = y; }); }
        internal void SetSize(float width, float height) { Change(s => { s.Width = width; s.Height = height; }); }

        internal void SetVisible(bool visible)
        {
            Change(s => s.Visible = visible);
            if (Control != null) Control.Visible = visible;
        }

        internal void SetText(string text)
        {
            Change(s =>
            {
                s.Text = text;
                if (s.Control != null) s.Control.Text = text;
                else if (s.Kind == "Text")
                {
                    var size = TextRenderer.MeasureText(text, s.Font);
                    s.Width = size.Width;
                    s.Height = size.Height;
                }
            });
        }

        internal void Paint(Graphics g)
        {
            var area = new RectangleF(X, Y, Width, Height);
            if (Kind == "Text")
            {
                using (var brush = new SolidBrush(Color.FromArgb(Fill.Colors[0].A * Opacity / 100, Fill.Colors[0]))) g.DrawString(Text, Font, brush, X, Y);
                return;
            }
            if (Kind == "ProgressBar")
            {
                g.FillRectangle(Brushes.Gainsboro, area);
                area.Width = area.Width * (float)System.Math.Min(System.Math.Max(Value, 0), 100) / 100;
                using (var brush = new SolidBrush(Pen)) g.FillRectangle(brush, area);
                return;
            }
            Fill.Paint(g, area, Opacity, Kind == "Ellipse");
            if (PenWidth <= 0) return;
            using (var pen = new Pen(Color.FromArgb(Pen.A * Opacity / 100, Pen), PenWidth))
            {
                if (Kind == "Ellipse") g.DrawEllipse(pen, X, Y, Width, Height);
                else g.DrawRectangle(pen, X, Y, Width, Height);
            }
        }
    }
}

namespace Microsoft.SmallBasic.Library.Internal
{
    public static class SmallBasicApplication
    {
        public static void BeginProgram() { }

        /// <summary>Runs the message loop until Program.End or until a window that exits on close is closed.</summary>
        public static void EndProgram()
        {
            if (!Program.Ended) Application.Run();
        }
    }
}

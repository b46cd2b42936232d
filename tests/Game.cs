using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the exe does, _Main on a thread of its own, each test in an application domain
/// of its own, and drives it through the stand-in's windows.
/// </summary>
[Serializable]
internal sealed class Game
{
    private readonly CrossAppDomainDelegate test;
    private static Thread thread;

    private Game(CrossAppDomainDelegate test) { this.test = test; }

    internal static void Run(CrossAppDomainDelegate test)
    {
        var domain = AppDomain.CreateDomain("game", null, AppDomain.CurrentDomain.SetupInformation);
        domain.DoCallBack(new Game(test).Go);
        var failure = (string)domain.GetData("failure");
        if (failure != null) throw new Exception(failure);
    }

    private void Go()
    {
        try { test(); }
        catch (Exception e) { AppDomain.CurrentDomain.SetData("failure", e.ToString()); }
        finally { if (thread != null && thread.IsAlive) Ui(() => Microsoft.SmallBasic.Library.Program.End()); }
    }

    /// <summary>Starts _Main with these command-line arguments and waits until the main window shows.</summary>
    internal static void Start(params string[] arguments)
    {
        typeof(Microsoft.SmallBasic.Library.Program).GetField("arguments", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new[] { "MondrianSmallBasic.exe" }.Concat(arguments).ToArray());
        thread = new Thread(_SmallBasicProgram._Main) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        WaitFor(() => Window.All.Count > 5 && Window.All[1].Visible && !Window.All[0].Visible);
    }

    internal static bool Ended { get { return thread.Join(5000); } }

    internal static void WaitFor(Func<bool> condition)
    {
        for (int i = 0; i < 1200 && !condition(); i++) Thread.Sleep(50);
        Assert.True(condition());
    }

    internal static T Ui<T>(Func<T> action) { return (T)Window.All[1].Invoke(action); }
    internal static void Ui(Action action) { Window.All[1].Invoke(action); }

    /// <summary>Runs the action on the game's thread without waiting for it, for one that opens a modal box.</summary>
    internal static void Later(Action action) { Window.All[1].BeginInvoke(action); }

    internal static Primitive Field(string name) { return Ui(() => (Primitive)typeof(_SmallBasicProgram).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)); }
    internal static Shape Shape(string field) { return Microsoft.SmallBasic.Library.Shape.Find(Field(field)); }
    internal static Shape Cell(int x, int y) { return Microsoft.SmallBasic.Library.Shape.Find(Primitive.GetArrayValue(Primitive.GetArrayValue(Field("cube"), x), y)); }
    internal static string Text(string field) { return Ui(() => Shape(field).Text); }

    internal static void Press(int window, Keys key)
    {
        var message = Message.Create(Window.All[window].Handle, 0x100, (IntPtr)key, IntPtr.Zero);
        typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Window.All[window], new object[] { message, key });
    }

    internal static ToolStripMenuItem MenuItem(string label)
    {
        var menu = Window.All[1].Controls.OfType<MenuStrip>().Single();
        return menu.Items.OfType<ToolStripMenuItem>().SelectMany(m => new[] { m }.Concat(m.DropDownItems.OfType<ToolStripMenuItem>())).Single(m => m.Text == label);
    }

    internal static void Menu(string label) { Ui(() => MenuItem(label).PerformClick()); }
    internal static void Click(string field) { Ui(() => ((Button)Shape(field).Control).PerformClick()); }

    /// <summary>Answers the open-file dialog with this path as a user types it.</summary>
    internal static void ChooseFile(string path)
    {
        Form dialog = null;
        WaitFor(() => (dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Open")) != null);
        Ui(() =>
        {
            dialog.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            dialog.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
        });
    }

    /// <summary>Loads a .lev file through the Mode window: External, the file button, then OK.</summary>
    internal static void LoadExternal(string path)
    {
        Menu("Mode...");
        Ui(() => ((ComboBox)Shape("gamemodeselbox").Control).SelectedIndex = 1);
        Later(() => ((Button)Shape("fileselectbtn").Control).PerformClick());
        ChooseFile(path);
        WaitFor(() => Ui(() => Shape("customlevelpathbox").Control.Text) == path);
        Click("gamemodeokbtn");
    }

    /// <summary>TwoLevels.lev: an L-shaped corridor of 7 floor cells, then a straight one of 3.</summary>
    internal static readonly string TwoLevels = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TwoLevels.lev");

    /// <summary>Waits for the message box, closes it as a user does and returns its title and text.</summary>
    internal static string MessageBox()
    {
        Form box = null;
        WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is Window))) != null);
        var text = Ui(() => box.Text + ": " + string.Join(" ", box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box))));
        Ui(() => box.Close());
        return text;
    }
}

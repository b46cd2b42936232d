// Stand-in for the SayPlus extension of Small Basic (namespace SayPlus), which no registry serves.
// Only the members that src/ calls, written from those callers.
using System;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;

namespace SayPlus
{
    public static class SPResolution
    {
        /// <summary>Centres the current window on the screen.</summary>
        public static void CenterGraphicsWindow()
        {
            var window = Window.Current;
            var screen = Screen.PrimaryScreen.WorkingArea;
            window.Location = new System.Drawing.Point(screen.Left + (screen.Width - window.Width) / 2, screen.Top + (screen.Height - window.Height) / 2);
        }
    }

    public static class SPSpecialChars
    {
        public static Primitive NewLine { get { return Environment.NewLine; } }
    }
}

// Stand-in for the FC extension of Small Basic (namespace FC), which no registry serves. Only the
// members that src/ calls, written from those callers: message boxes and two shape helpers.
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;

namespace FC
{
    public static class FCDialogs
    {
        /// <summary>The title of the message boxes shown afterwards.</summary>
        public static Primitive T_InformationDialogTitle { get; set; }

        public static void ShowMessageAsError(Primitive text) { MessageBox.Show(text.ToString(), T_InformationDialogTitle.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error); }
        public static void ShowMessageAsInformation(Primitive text) { MessageBox.Show(text.ToString(), T_InformationDialogTitle.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Information); }
    }

    public static class FCControls
    {
        /// <summary>The colour text last set with LDShapes.BrushColour, exactly as it was given.</summary>
        public static Primitive GetBackground(Primitive shapeName) { return Shape.Find(shapeName).Background; }

        public static void MoveBy(Primitive shapeName, Primitive x, Primitive y)
        {
            var shape = Shape.Find(shapeName);
            shape.Move(shape.X + (float)x.AsNumber(), shape.Y + (float)y.AsNumber());
        }
    }
}

using System.Windows.Forms;


using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;



namespace velroLio

{
    /// <summary>
    /// One quadrant of a ralnetec; Open and Close are public fields with no range or
    /// ordering check between them.
    /// </summary>
    public partial class Quadrant

    {
        public double Open, Close;
        public Quadrant()
        {

        }

        /// <summary>
        /// Holds the controls used to set a quadrant's colours; fields stay null until assigned
        /// from outside.
        /// </summary>
        internal sealed class PickerControls
        {
            internal Label Caption;
            internal GroupPanel ContentPanel;
            internal ColorPickerButton ForeColorPicker;
            internal ColorPickerButton BackColorPicker;

            internal PickerControls()
            {
            }
        }
    }
}

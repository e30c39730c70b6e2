/*
 * Holds public references to one ribbon tab and two buttons in a nested partial class; nullable
 * warnings are off, so the fields may stay unassigned.
 */
#nullable disable
namespace App.Ribbon {
    using lorriTix;
    using brameDor.Resources.Forms.Ribbon;
    using DevComponents.DotNetBar;

    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed partial class ChartSeriesEight
        {
            public RibbonTabItem SetTab;

            public ButtonItem SetAddButton;

            public ButtonItem FilterWarningButton;
        }
    }
}

using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace PortfolioCharts
{
    internal sealed partial class ItemPickerForm
    {
        /// <summary>
        /// The colour buttons and width box PortfolioExposureSettingsControl.cs fills from the
        /// exposure settings and reads back. No file held the class; each member is typed by those
        /// uses (SelectedColor; Value set from the int IncomeTransparency, ValueChanged).
        /// </summary>
        internal sealed class ColorSettings
        {
            public ColorPickerButton upColorButton;
            public ColorPickerButton downColorButton;
            public ColorPickerButton flatColorButton;
            public ColorPickerButton borderColorButton;
            public ColorPickerButton textColorButton;
            public IntegerInput widthInput;
        }
    }
}

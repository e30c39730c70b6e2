// The control holder of the spread view's settings dialog (SpreadGridViews.SpreadViewForm), nested in ctlSpreadViewAssetsZScore as
// the dialog names it, that no file holds: the fields the dialog's designer creates, typed by their use there.
using DevComponents.DotNetBar;
using DevComponents.Editors;
using System.Windows.Forms;

namespace lorriTix
{
    public partial class ctlSpreadViewAssetsZScore
    {
        internal sealed class ZScoreViewControls
        {
            internal SuperTabControlPanel ႠႠ;
            internal beeUI.beeTableLayoutPanel Ⴅ;
            internal Label Ⴀ;
            internal Label Ⴓ;
            internal Label Ⴄ;
            internal Label Ⴈ;
            internal Label Ⴃ;
            internal ColorPickerButton ႠႨ;
            internal ColorPickerButton ႠႭ;
            internal ColorPickerButton ႠႣ;
            internal ColorPickerButton ႠႷ;
            internal ColorPickerButton ႠႰ;
            internal ColorPickerButton ႠႼ;
            internal ColorPickerButton ႳႥ;
            internal ColorPickerButton ႳႠ;
            internal ColorPickerButton ႳႳ;
            internal ColorPickerButton ႳႤ;
            internal ColorPickerButton ႳႨ;
            internal Label ႳႼ;
            internal Label ႤႥ;
            internal Label ႤႠ;
            internal Label ႤႳ;
            internal SuperTabItem ႠႳ;
            internal SuperTabControlPanel ႠႤ;
            internal beeUI.beeTableLayoutPanel Ⴗ;
            internal Label Ⴐ;
            internal Label Ⴜ;
            internal Label ႠႥ;
            internal IntegerInput ႳႭ;
            internal IntegerInput ႳႣ;
            internal IntegerInput ႳႷ;
            internal IntegerInput ႳႰ;
            internal ButtonX Ⴍ;
        }
    }
}

// The designer proxies its layout (StrategySettingsPanel2.InitializeComponent)
// calls and no file holds, in the classes the calls name, each the plain designer step its name and arguments give
// (a combo box's DrawMode, DropDownStyle, FormattingEnabled and Style, an input's BackgroundStyle and Value, a text
// box's PreventEnterBeep, a button's AccessibleRole and colour rectangle), as the other designer proxies. The
// trailing keys are obfuscation and are ignored.
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace StrategyPanels
{
    internal sealed partial class StrategySummaryControl
    {
        internal static void SetDrawMode<T0>(T0 comboBox, DrawMode mode, int key1, int key2) where T0 : ComboBox
        {
            comboBox.DrawMode = mode;
        }
    }

    internal sealed partial class StrategySettingsForm
    {
        internal static void SetDropDownStyle<T0>(T0 comboBox, ComboBoxStyle style, int key1, char key2) where T0 : ComboBox
        {
            comboBox.DropDownStyle = style;
        }
    }

    internal sealed partial class SecuritySelectionForm
    {
        internal static ElementStyle GetBackgroundStyle<T0>(T0 control, int key1, int key2) where T0 : VisualControlBase
        {
            return control.BackgroundStyle;
        }

        internal static void SetAccessibleRole<T0>(T0 control, AccessibleRole role, char key1, int key2) where T0 : Control
        {
            control.AccessibleRole = role;
        }
    }

    internal sealed partial class StrategyPanel
    {
        internal static void ApplyListSettings<T0>(T0 listControl, bool formattingEnabled, int key1, int key2) where T0 : ListControl
        {
            listControl.FormattingEnabled = formattingEnabled;
        }

        internal static void SetSelectedColorRect<T0>(T0 button, System.Drawing.Rectangle rectangle, int key1, char key2) where T0 : ColorPickerButton
        {
            button.SelectedColorImageRectangle = rectangle;
        }
    }

    internal sealed partial class StrategyParametersForm
    {
        internal static void SetPreventEnterBeep<T0>(T0 textBox, bool value, int key1, char key2) where T0 : TextBoxX
        {
            textBox.PreventEnterBeep = value;
        }
    }

    internal sealed partial class SecurityBasketControl
    {
        internal static void SetIntegerValue<T0>(T0 input, int value, int key1, int key2) where T0 : IntegerInput
        {
            input.Value = value;
        }
    }
}

namespace IxroLio.Strategy.Controls.Views
{
    public partial class ctlPayoff
    {
        internal static void SetComboStyle<T0>(T0 comboBox, eDotNetBarStyle style, int key1, char key2) where T0 : ComboBoxEx
        {
            comboBox.Style = style;
        }
    }
}

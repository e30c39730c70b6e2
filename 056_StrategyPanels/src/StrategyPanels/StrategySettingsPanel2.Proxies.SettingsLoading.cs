// The proxies its settings load (StrategySettingsPanel2.SettingsLoading)
// calls and no file holds, in the classes the calls name, each the plain step a line of the same piece gives: a combo's
// selection by value (ComboItem.SetComboItem, as the profit/loss mode line), a date input's Value (as the custom
// session lines), today's date and hours added to it (the session times anchored to today, DateTime.Now.Date), a text
// box's Text and a colour picker's SelectedColor; and two plain designer steps of its layout (StrategySettingsPanel2.InitializeComponent),
// a check box's BackgroundStyle (whose CornerType is set) and Style, as the other designer proxies. The trailing keys are
// obfuscation and are ignored.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors.DateTimeAdv;

namespace IxroLio.Strategy.Resources.Forms
{
    internal static partial class frmEnterWhatIfVolatilityMessage
    {
        internal static void SetComboItem<T0>(T0 comboBox, int value, int key1, int key2) where T0 : ComboBoxEx
        {
            beeUI.ComboItem.SetComboItem(comboBox, value);
        }

        internal static void SetValue<T0>(T0 input, DateTime value, int key1, int key2) where T0 : DateTimeInput
        {
            input.Value = value;
        }

        internal static ElementStyle GetItemBackgroundStyle<T0>(T0 control, int key1, int key2) where T0 : BaseItemControl
        {
            return control.BackgroundStyle;
        }
    }
}

namespace IxroLio.Strategy.Classes
{
    public partial class ImportPosition
    {
        internal static DateTime GetDate(ref DateTime date, int key1, int key2)
        {
            return date.Date;
        }
    }
}

namespace StrategyPanels
{
    internal sealed partial class PriceFilterDialog
    {
        internal static DateTime AddHoursToDate(ref DateTime date, double hours, int key1, int key2)
        {
            return date.AddHours(hours);
        }
    }

    internal sealed partial class BasketStrategyControl
    {
        internal static void SetText<T0, T1>(T1 control, T0 text, int key1, int key2) where T0 : class where T1 : Control
        {
            control.Text = text as string;
        }
    }
}

namespace IxroLio.Strategy.Controls.Basket
{
    public partial class ctlBasket
    {
        internal static void SetSelectedColor<T0>(T0 button, Color color, int key1, int key2) where T0 : ColorPickerButton
        {
            button.SelectedColor = color;
        }
    }
}

namespace IxroLio.Strategy.Controls.Equity
{
    internal static partial class ctlEquityChart
    {
        internal static void SetBaseItemStyle<T0>(T0 control, eDotNetBarStyle style, int key1, int key2) where T0 : BaseItemControl
        {
            control.Style = style;
        }
    }
}

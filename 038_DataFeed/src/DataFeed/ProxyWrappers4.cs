using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;

// Generic forms of proxy wrappers that the part's code also calls with type arguments (trailing
// char/int arguments are obfuscation and are ignored).

namespace DataFeed
{
    public partial class AccountsDetailsControl
    {
        internal static void SetDialogResult<T0>(T0 form, DialogResult result, int key1, int key2) where T0 : Form => form.DialogResult = result;
    }

    internal static partial class OrderSideStringConverter
    {
        internal static void SuspendControlLayout<T0>(T0 control, int key1, char key2) where T0 : Control => control.SuspendLayout();
    }

    public partial class FrmCancelOrderConfirmation
    {
        internal static void SetColumnSpanOf<T0, T1>(T0 panel, T1 control, int span, int key1, int key2) where T0 : TableLayoutPanel where T1 : Control => panel.SetColumnSpan(control, span);
    }

    public partial class OpenInterestByExpiry
    {
        public partial class ChartDataItem
        {
            internal static void SetColorScheme<T0>(T0 panel, eDotNetBarStyle style, int key1, char key2) where T0 : PanelEx => panel.ColorSchemeStyle = style;
        }
    }

    public partial class MultiLegOrderRequest
    {
        internal static Control.ControlCollection GetControls<T0>(T0 control, char key1, int key2) where T0 : Control => control.Controls;
    }

    public partial class ctlInfoFutureBlock
    {
        internal static ItemStyle GetPanelItemStyle<T0>(T0 panel, char key1, int key2) where T0 : PanelEx => panel.Style;
    }

    public partial class OpenInterestOptionPain
    {
        public partial class ChartDataItem
        {
            internal static Keys GetKeyCode<T0>(T0 e, int key1, char key2) where T0 : KeyEventArgs => e.KeyCode;
        }
    }

    public partial class ChartOrderParameters
    {
        internal static string CombinePaths(string first, string second, string third, int key1, char key2) => Path.Combine(first, second, third);

        internal static string CombinePaths<T0, T1, T2>(T0 first, T1 second, T2 third, int key1, int key2) where T0 : class where T1 : class where T2 : class
            => Path.Combine(first as string, second as string, third as string);
    }

    public abstract partial class IChartSource
    {
        internal static void SetCancelFlag<T0>(T0 e, bool cancel, char key1, int key2) where T0 : CancelEventArgs => e.Cancel = cancel;
    }
}

namespace DataFeed.Resources.Forms
{
    internal static partial class Book
    {
        internal static void SetFormIcon<T0, T1>(T0 form, T1 icon, int key1, int key2) where T0 : Form where T1 : class => form.Icon = icon as Icon;
    }
}

namespace App.Charting
{
    internal sealed partial class SingleAssetChartSource
    {
        internal static void AddFormClosingHandler<T0, T1>(T0 form, T1 handler, int key1, char key2) where T0 : Form where T1 : Delegate => form.FormClosing += (FormClosingEventHandler)(object)handler;
    }

    internal sealed partial class SingleAssetSettingsControl
    {
        internal static void SetThreadSafeValue<T0>(T0 target, bool value, char key1, int key2) where T0 : ThreadSafeBool => target.Value = value;
    }
}

namespace DataFeed.Selections
{
    public partial class FrmSplitAmount
    {
        internal static void LogErrorFormat<T0, T1, T2>(T0 logger, T2 format, T1 argument, char key1, int key2) where T0 : zalneBex.Logger => logger.Error(string.Format(format as string, argument));

        internal static calneVo.BrokerCosts GetBrokerCosts(int brokerCostsId, int key1, int key2) => SymbolManagerConnector.Connection.GetBrokerCosts(brokerCostsId);
    }
}

namespace App.Charting
{
    internal sealed partial class SingleAssetSettingsControl
    {
        internal static double GetMinTickValue(int tickId, double price, int key1, int key2) => SymbolManagerConnector.Connection.GetMinTick(tickId, price);
    }
}

namespace DataFeed
{
    public partial class ctlOrderManager
    {
        internal static int GetBarCount<T0>(T0 bars, char key1, int key2) where T0 : BarSerieInterface => bars.Count;
    }
}

namespace DataFeed
{
    internal static partial class OrderSideStringConverter
    {
        internal static void AppendBar<T0, T1>(T1 bars, T0 bar, char key1, int key2) where T0 : BarInterface where T1 : BarSerieInterface => bars.Append(bar);
    }

    public static partial class SecurityTypeExtensions
    {
        internal static void SetBarValues<T0>(T0 bar, System.DateTime date, double open, double high, double low, double close, double volume, double openInterest, char key1, int key2) where T0 : BarInterface
        {
            bar.SetValues(date, open, high, low, close, volume);
            if (bar is Bar b)
                b.OpenInterest = openInterest;
        }
    }
}

namespace App.Charting
{
    internal sealed partial class AssetChartSelectionForm
    {
        internal static DataFeed.BarInterface GetBarAt<T0>(T0 bars, int index, char key1, int key2) where T0 : DataFeed.BarSerieInterface => bars.GetItem(index);
    }
}

namespace App.Charting
{
    /// <summary>Combo and control helpers the settings panels call as extension methods.</summary>
    internal static class ControlExtensions
    {
        internal static beeUI.ComboItem AddItem(this DevComponents.DotNetBar.Controls.ComboBoxEx combo, string text, int id) => beeUI.ComboItem.AddComboItem(combo, text, id);

        internal static bool DesignModeEx(this System.Windows.Forms.Control control)
            => System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime || (control.Site != null && control.Site.DesignMode);
    }
}

namespace DataFeed.Resources.Forms
{
    internal partial class frmSelectChart
    {
        internal static string Periodicity_Minutes => string.Empty;
        internal static string Periodicity_Hours => string.Empty;
        internal static string Periodicity_Days => string.Empty;
        internal static string Periodicity_Weeks => string.Empty;
        internal static string Periodicity_Months => string.Empty;
    }
}

namespace DataFeed
{
    public partial class MultiLegOrderRequest
    {
        internal static void ConfigureForm(System.Windows.Forms.Form form, bool topMost, int key1, int key2) => form.TopMost = topMost;
    }

    public abstract partial class IChartSource
    {
        // The selector is key1 ^ key2: 49 returns Disposing, any other pair whether the control is not disposed.
        internal static bool IsControlUsable(System.Windows.Forms.Control control, int key1, int key2) => (key1 ^ key2) == 49 ? control.Disposing : !control.IsDisposed;
    }

    public partial class OpenInterestByExpiry
    {
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern System.IntPtr SendMessage(System.IntPtr hWnd, int msg, System.IntPtr wParam, System.IntPtr lParam);

        internal static System.IntPtr SendWindowMessage(System.Runtime.InteropServices.HandleRef hWnd, uint msg, System.IntPtr wParam, System.IntPtr lParam, char key1, char key2) => SendMessage(hWnd.Handle, (int)msg, wParam, lParam);

        internal static System.IntPtr SendWindowMessage(System.IntPtr hWnd, int msg, System.IntPtr wParam, System.IntPtr lParam, char key1, char key2) => SendMessage(hWnd, msg, wParam, lParam);
    }
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

// More proxy wrappers that the part's code calls under these classes, written from their calls: each
// does what its name and arguments say; the trailing char/int arguments are obfuscation and are
// ignored. String decoders and colour pickers whose tables are not in the source return no text / the
// empty colour.

namespace DataFeed
{
    internal static partial class FrmSelectDatafeedMultiple
    {
        internal static void ApplyLocalizedText(ComponentResourceManager resources, object target, string name, int key1, int key2) => resources.ApplyResources(target, name);

        internal static void ApplyLocalizedText<T0, T1, T2>(T1 resources, T2 target, T0 name, int key1, int key2) where T1 : ComponentResourceManager => resources.ApplyResources(target, name as string);

        internal static AppDomain GetCurrentDomain(int key1, int key2) => AppDomain.CurrentDomain;
    }

    public partial class HistoryContextEvents
    {
        internal static void SetControlName(Control control, string name, char key1, char key2) => control.Name = name;

        internal static void SetControlName<T0, T1>(T0 control, T1 name, char key1, char key2) where T0 : Control => control.Name = name as string;
    }

    public partial class OpenInterestOptionPain
    {
        internal static DateTime ExtractDate(ref DateTime value, char key1, int key2) => value.Date;

        internal static string Ⴐ(int index, int key, int length, Type owner) => string.Empty;

        public partial class ChartDataItem
        {
            internal static void ApplyPanelColors<T0>(T0 panel, Color color, char key1, char key2) where T0 : Control => panel.BackColor = color;

            internal static Keys GetKeyCode(KeyEventArgs e, int key1, char key2) => e.KeyCode;
        }
    }

    public abstract partial class IChartSourceAssetsSettingsControl
    {
        internal static TableLayoutControlCollection GetLayoutControls(TableLayoutPanel panel, char key1, int key2) => panel.Controls;

        internal static TableLayoutControlCollection GetLayoutControls<T0>(T0 panel, char key1, int key2) where T0 : TableLayoutPanel => panel.Controls;

        internal static int GetMessageId(ref Message m, char key1, int key2) => m.Msg;

        internal static string Ⴐ(int key, int length, char marker) => string.Empty;

        internal static string GetText(int key, int length, char marker) => string.Empty;

        internal static double ScaleValue(double value, int key1, char key2) => Math.Abs(value);
    }

    public partial class ChartMarketOrderParameters
    {
        internal static int MinOf(int first, int second, char key1, int key2) => Math.Min(first, second);

        internal static double MinOf(double first, double second, char key1, int key2) => Math.Min(first, second);

        internal static void WriteSaveData<T0, T1>(T0 writer, T1 stream, char key1, int key2) where T0 : BinaryWriter where T1 : MemoryStream => LoadSave.Write(writer, stream);
    }

    public partial class MultiLegOrderRequest
    {
        internal static int ResolveDecimalDigits(double tick, int key1, int key2) => (decimal.GetBits((decimal)tick)[3] >> 16) & 0xFF;

        internal static bool IsDifferentValue<T0, T1>(T0 first, T1 second, int key1, int key2) => !Equals(first, second);

        internal static Control.ControlCollection GetControls(Control control, char key1, int key2) => control.Controls;
    }

    public partial class ExchangeSessionsCollection
    {
        internal static DateTime SpecifyDateKind(DateTime dt, DateTimeKind kind, char key1, int key2) => DateTime.SpecifyKind(dt, kind);

        internal static int ComputeMaximum(int first, int second, int key1, int key2) => Math.Max(first, second);
    }

    internal static partial class OrderSideStringConverter
    {
        internal static void SuspendControlLayout(Control control, int key1, char key2) => control.SuspendLayout();
    }

    public partial class AccountsDetailsControl
    {
        internal static void SetDialogResult(Form form, DialogResult result, int key1, int key2) => form.DialogResult = result;
    }

    public partial class OrderSmartMove
    {
        internal static double AbsoluteValue(double value, int key1, int key2) => Math.Abs(value);

        internal static double GetLastPriceOf<T0>(T0 bars, char key1, char key2) where T0 : BarSerieInterface => bars.GetLastPrice();
    }

    public partial class OpenInterestExport
    {
        internal static void ReadStream<T0, T1>(T1 reader, T0 stream, char key1, char key2) where T0 : MemoryStream where T1 : BinaryReader => LoadSave.Read(reader, stream);
    }

    public partial class ChartOrderParameters
    {
        internal static string CombinePaths(string first, string second, int key1, int key2) => Path.Combine(first, second);
    }

    public abstract partial class IChartSource
    {
        internal static void SetCancelFlag(CancelEventArgs e, bool cancel, char key1, int key2) => e.Cancel = cancel;
    }

    public partial class ctlInfoFutureBlock
    {
        internal static bool CompareDates(DateTime first, DateTime second, int key1, int key2) => first < second;

        internal static DateTime AddMillisecondsTo(ref DateTime date, double milliseconds, int key1, char key2) => date.AddMilliseconds(milliseconds);

        internal static bool GetDontShowAgain(char key1, int key2) => beeUI.beeDialogs.DontShowAgain;

        internal static ItemStyle GetPanelItemStyle(PanelEx panel, char key1, int key2) => panel.Style;
    }

    public partial class OpenInterestByExpiry
    {
        public partial class ChartDataItem
        {
            internal static void SetColorScheme(PanelEx panel, eDotNetBarStyle style, int key1, char key2) => panel.ColorSchemeStyle = style;
        }
    }

    public partial class FrmCancelOrderConfirmation
    {
        internal static void SetColumnSpanOf(TableLayoutPanel panel, Control control, int span, int key1, int key2) => panel.SetColumnSpan(control, span);
    }

    public partial class ComboRealMarketOrder
    {
        internal static string ConcatStrings(string first, string second) => first + second;

        internal static string Ⴃ(int key, int length, int seed) => string.Empty;
    }

    public partial class OrderBracketsInfo
    {
        internal static string Ⴅ(int key, int length, char marker) => string.Empty;
    }

    public partial class FrmGenericEditOrder
    {
        internal static string Ⴈ(int key, int length, int seed, object unused) => string.Empty;
    }

    public partial class OptionChainFilters
    {
        internal static string Ⴄ(object unused1, int key, int length, object unused2) => string.Empty;
    }
}

namespace DataFeed.Selections
{
    public partial class FrmSelectMultiAssetChart
    {
        internal static beeUI.ComboItem AddComboItem(ComboBoxEx combo, string text, int id, char key1, char key2) => beeUI.ComboItem.AddComboItem(combo, text, id);
    }
}

namespace App.Charting
{
    internal sealed partial class SingleAssetChartSource
    {
        internal static void AddFormClosingHandler(Form form, FormClosingEventHandler handler, int key1, char key2) => form.FormClosing += handler;
    }

    internal sealed partial class SingleAssetSettingsControl
    {
        internal static void SetThreadSafeValue(ThreadSafeBool target, bool value, char key1, int key2) => target.Value = value;
    }
}

namespace DataFeed.Resources.Forms
{
    /// <summary>Proxy wrappers the part's code calls under this name (trailing char/int arguments ignored).</summary>
    internal static partial class Book
    {
        internal static double GetBarPrice<T0>(T0 bar, char key1, char key2) where T0 : BarInterface => bar.Close;

        internal static bool GuidsEqual(Guid first, Guid second, char key1, int key2) => first == second;

        internal static void BeginDataUpdate<T0>(T0 panel, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel => panel.BeginDataUpdate();

        internal static void SetFormIcon(Form form, Icon icon, int key1, int key2) => form.Icon = icon;
    }
}

namespace DataFeed
{
    public static partial class SecurityTypeExtensions
    {
        internal static BarInterface GetLastBar<T0>(T0 bars, char key1, int key2) where T0 : BarSerieInterface => bars.GetLastItem();
    }

    /// <summary>Reads and sets the value of a thread-safe holder.</summary>
    internal static class ThreadSafeExtensions
    {
        internal static double GetThreadSafeValue(ThreadSafeDouble value) => value.Value;

        internal static void SetThreadSafeValue(ThreadSafeDouble target, double value) => target.Value = value;
    }
}

namespace DataFeed.Resources
{
    internal partial class DataFeed
    {
        internal static Color GetAccentColor(int key1, int key2) => Color.Empty;

        internal static Color GetLightBuyColor(int key1, int key2) => Color.Empty;
    }

    internal sealed partial class CtlBaseBook
    {
        internal static Color GetDarkSellColor(int key1, char key2) => Color.Empty;
    }
}

namespace App.Charting
{
    internal static partial class AccountDetailsForm
    {
        internal static Color GetStatusColor(char key1, int key2) => Color.Empty;
    }
}

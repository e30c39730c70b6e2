using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;

// More proxy wrappers that the part's code calls under these classes, written from their calls: each
// does what its name and arguments say; the trailing char/int arguments are obfuscation and are
// ignored. String decoders and resource texts whose tables are not in the source return no text.

namespace DataFeed
{
    public partial class BookSettingsControl
    {
        internal static bool EnumFlagsContain<T0, T1>(T0 flags, T1 flag, int key1, char key2) where T0 : Enum where T1 : Enum => flags.HasFlag(flag);

        internal static void TruncateSeries<T0>(T0 bars, int count, char key1, int key2) where T0 : BarSerieInterface => bars.Truncate(count);
    }

    public partial class ChartMarketOrderParameters
    {
        internal static void Pause(int milliseconds, char key1, char key2) => Thread.Sleep(milliseconds);

        internal static long ReadAndDecrement<T0>(T0 counter, int key1, int key2) where T0 : ThreadSafeLong => counter.Decrement();
    }

    public partial class ComboRealMarketOrder
    {
        internal static string ConcatStrings(string first, string second, int key1, int key2) => first + second;

        internal static int GetTickCountSeed(char key1, int key2) => Environment.TickCount;
    }

    public partial class CtlHistoryParameters
    {
        internal static void ApplyBarDate<T0>(T0 bar, DateTime date, int key1, int key2) where T0 : BarInterface => bar.Date = date;

        internal static GridCellCollection GetCells<T0>(T0 row, char key1, char key2) where T0 : GridRow => row.Cells;

        internal static long ReadLongValue<T0>(T0 reader, char key1, char key2) where T0 : BinaryReader => reader.ReadInt64();
    }

    public partial class MultiLegOrderRequest
    {
        internal static void WriteValue<T0>(T0 writer, long value, char key1, int key2) where T0 : BinaryWriter => writer.Write(value);

        internal static LanguageSettings.Language GetCurrentLanguage(int key1, int key2) => LanguageSettings.CurrentLanguageID;
    }

    public partial class MultipleAssetsChartSelection
    {
        internal static DateTime GetLastBarDateTime<T0>(T0 bars, char key1, char key2) where T0 : BarSerieInterface => bars.GetLastDateTime();

        internal static bool IsAdministrator() => UserInfo.Admin;
    }

    public partial class FrmCancelOrderConfirmation
    {
        internal static string GetText(int key1, int key2) => string.Empty;

        internal static string ႳႰ(int key1, int key2) => string.Empty;

        internal static void RefreshControl<T0>(T0 control, int key1, int key2) where T0 : Control => control.Refresh();
    }

    public partial class FrmGenericEditOrder
    {
        internal static DirectoryInfo EnsureDirectory<T0>(T0 path, int key1, int key2) where T0 : class => Directory.CreateDirectory(path as string);
    }

    public partial class LoginControl
    {
        internal static Encoding GetDefaultEncoding(int key1, int key2) => Encoding.Default;
    }

    public partial class OpenInterestByExpiry
    {
        internal static bool IsNullOrEmpty<T0>(T0 value, int key1, int key2) where T0 : class => string.IsNullOrEmpty(value as string);

        public partial class ChartDataItem
        {
            internal static string ConvertToString<T0>(T0 value, int key1, int key2) => value?.ToString();
        }
    }

    public partial class OpenInterestByStrike
    {
        internal static string GetAppDataFolder(char key1, int key2) => Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

        internal static Size GetFormSize<T0>(T0 form, char key1, char key2) where T0 : Form => form.Size;

        public partial class ChartDataItem
        {
            internal static GridItemsCollection GetRows<T0>(T0 container, char key1, int key2) where T0 : GridContainer => container.Rows;

            internal static AppDomain GetCurrentDomain(int key1, int key2) => AppDomain.CurrentDomain;
        }
    }

    public partial class OpenInterestDistribution
    {
        public partial class ChartDataItem
        {
            internal static string ShowOpenFileDialog<T0, T1, T2>(T0 title, T1 initialDirectory, T2 filter, int key1, int key2) where T0 : class where T1 : class where T2 : class
                => beeUI.beeDialogs.ShowOpenFileDialog(title as string, initialDirectory as string, filter as string);
        }
    }

    public partial class OpenInterestExport
    {
        public partial class ChartDataItem
        {
            internal static int GetSign(double value, int key1, int key2) => Math.Sign(value);

            internal static bool GuidsDiffer(Guid first, Guid second, int key1, char key2) => first != second;
        }
    }

    public partial class OpenInterestOptionPain
    {
        internal static string GetText(int index, int key, int length, Type owner) => string.Empty;
    }

    public partial class OptionChainFilters
    {
        internal static int GetSizeWidth(ref Size size, char key1, char key2) => size.Width;

        internal static bool IsUndefined(double value, int key1, int key2) => double.IsNaN(value);
    }

    internal static partial class OrderSideStringConverter
    {
        internal static int FindBarIndex<T0>(T0 bars, DateTime date, int key1, char key2) where T0 : BarSerieInterface => bars.GetIndexByDate(date);

        internal static string SideToString(Side side) => side.ToString();
    }

    public partial class OrderSmartMove
    {
        internal static bool IsOnOrAfter(DateTime date, DateTime start, int key1, int key2) => date >= start;

        internal static int AbsoluteValue(int value, int key1, int key2) => Math.Abs(value);

        internal static bool TestAndSetFlag(ThreadSafeBool flag, bool expected, bool value, int key1, char key2) => flag.CompareExchange(expected, value);
    }

    public partial class OrderStatusStringConverter
    {
        internal static bool IsInvalid(double value, char key1, int key2) => double.IsNaN(value);
    }

    public abstract partial class IChartSource
    {
        /// <summary>Greatest common divisor of two quantities counted in units of 10^-decimals.</summary>
        internal static double ComputeCommonDivisor(double first, double second, int decimals, int key1, char key2)
        {
            double scale = Math.Pow(10, decimals);
            long a = (long)Math.Round(Math.Abs(first) * scale), b = (long)Math.Round(Math.Abs(second) * scale);
            while (b != 0)
            {
                long rest = a % b;
                a = b;
                b = rest;
            }
            return a / scale;
        }
    }

    public partial class ExchangeSessionsCollection
    {
        /// <summary>Reads the text at an address; false with the exception on failure.</summary>
        internal static bool FetchResponse(string url, ref string text, ref Exception error, double timeoutSeconds, double unused, string timeoutNote, string errorNote)
        {
            try
            {
                var request = System.Net.WebRequest.Create(url);
                request.Timeout = (int)(timeoutSeconds * 1000);
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                    text = reader.ReadToEnd();
                return true;
            }
            catch (Exception ex)
            {
                error = ex;
                return false;
            }
        }
    }
}

namespace DataFeedUI
{
    public partial class TextBoxPriceControl
    {
        internal static DateTime GetBarLastDateTime(DataFeed.BarSerieInterface bars, int key1, char key2) => bars.GetLastDateTime();

        internal static void LogError<T0, T1>(T0 logger, T1 message, char key1, int key2) where T0 : Logger => logger.Error(message);
    }
}

namespace DataFeed.Resources
{
    internal sealed partial class ctlOrderManager
    {
        internal static int GetBarCount<T0>(T0 bars, char key1, int key2) where T0 : BarSerieInterface => bars.Count;
    }

    internal partial class DataFeed
    {
        internal static string Buy => string.Empty;
        internal static string Sell => string.Empty;
        internal static string GetBuyText() => string.Empty;
        internal static string GetSellText() => string.Empty;
        internal static string DataFeedsNotConnectedMessage() => string.Empty;
        internal static string DataFeedsNotConnectedTitle() => string.Empty;
    }
}

namespace DataFeed.Resources.Forms
{
    internal static partial class Common
    {
        internal static string ResourceTextC3() => string.Empty;
        internal static string ResourceTextC4() => string.Empty;
        internal static string ResourceTextC5() => string.Empty;
        internal static string ResourceTextC6() => string.Empty;
    }

    internal partial class frmSelectChart
    {
        internal static void ShowMessageBox(string text, string caption, bool modal) => beeUI.beeDialogs.ShowTaskError(caption, text, modal);

        internal static string NoSymbol => string.Empty;
    }
}

namespace App.Charting
{
    internal sealed partial class AssetChartSelectionForm
    {
        internal static Task RunAfterDelay<T0>(int milliseconds, T0 action, int key1 = 0, int key2 = 0) where T0 : Delegate => Task.Delay(milliseconds).ContinueWith(_ => action.DynamicInvoke());

        internal static Task RunDelayed<T0>(int milliseconds, T0 action, int key1, int key2) where T0 : Delegate => RunAfterDelay(milliseconds, action);
    }

    internal static partial class AccountDetailsForm
    {
        internal static double GetLow<T0>(T0 bar, char key1, int key2) where T0 : DataFeed.BarInterface => bar.Low;
    }

    internal sealed partial class OrderTicketControl
    {
        internal static int GetColorLuminance(Color color, int key1, int key2) => (int)(0.299 * color.R + 0.587 * color.G + 0.114 * color.B);
    }

    internal sealed partial class SingleAssetChartSource
    {
        internal static System.Reflection.Assembly GetTypeAssembly<T0>(T0 type, int key1, char key2) where T0 : Type => type.Assembly;
    }
}

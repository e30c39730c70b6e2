using System;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro.ColorTables;
using zalneBex;

// Proxy wrappers that the part's code calls under these classes, written from their calls: each does
// what its name and arguments say; the trailing char/int arguments are obfuscation and are ignored.
// Colour pickers whose colour table is not in the source return the empty colour.

namespace DataFeed
{
    public partial class OrderBracketsInfo
    {
        internal static Logger GetMainLogger(char key1, int key2) => Logger.Main;

        internal static DateTime AddTimeOffset(ref DateTime date, double minutes, int key1, int key2) => date.AddMinutes(minutes);
    }

    public partial class OpenInterestDistribution
    {
        internal static T1 GetLocalizedString<T0, T1, T2>(T2 resourceManager, T1 name, T0 culture, int key1, int key2) where T1 : class
            => (T1)(object)((ResourceManager)(object)resourceManager).GetString(name as string, culture as CultureInfo);

        internal static DateTime BuildTimestamp(int key1, int key2) => DateTime.Now;

        internal static Color GetPaletteColor(ref MetroColorGeneratorParameters parameters, int key1, char key2) => parameters.CanvasColor;
    }

    public partial class OpenInterestExport
    {
        internal static double AbsoluteValue(double value, int key1, char key2) => Math.Abs(value);

        internal static void LogError(Logger logger, Exception ex, char key1, int key2) => logger.Error(ex);

        internal static void LogError<T0, T1>(T1 logger, T0 ex, char key1, int key2) where T0 : Exception where T1 : Logger => logger.Error(ex);

        public partial class ChartDataItem
        {
            internal static Color GetColor(char key1, int key2) => Color.Empty;
        }
    }

    public partial class ChartOrderParameters
    {
        // The selector is key1 ^ key2: 117 rounds the first value to the tick size given second
        // (a price to its minimum tick), any other pair returns the smaller of the two.
        internal static double RoundToTick(double first, double second, int key1, char key2) => (key1 ^ key2) == 117 ? calneVo.Extensions.RoundTick(first, second) : Math.Min(first, second);
    }

    public partial class ChartMarketOrderParameters
    {
        internal static Form ShowTaskDialog<T0, T1, T2>(T1 title, T2 message, bool modal, T0 owner, int key1, int key2)
            => beeUI.beeDialogs.ShowTaskError(title as string, message as string, modal, owner as IWin32Window);
    }

    public partial class BookSettingsControl
    {
        internal static int GetLuminance(Color color, int key1, char key2) => (int)(0.299 * color.R + 0.587 * color.G + 0.114 * color.B);
    }

    internal static partial class FrmSelectDatafeedMultiple
    {
        internal static bool IsInvalidValue(double value, char key1, int key2) => double.IsNaN(value);

        internal static DateTime OffsetMonths(ref DateTime date, int months, int key1, int key2) => date.AddMonths(months);
    }

    internal static partial class OrderSideStringConverter
    {
        internal static Color GetSideColor(char key1, int key2) => Color.Empty;
    }

    public abstract partial class IChartSource
    {
        internal static DateTime GetBarDate<T0>(T0 bar, char key1, int key2) where T0 : BarInterface => bar.Date;
    }
}

namespace DataFeedUI
{
    public partial class TextBoxPriceControl
    {
        internal static Color SelectColor(char key1, int key2) => Color.Empty;
    }
}

namespace App.Charting
{
    internal sealed partial class SymbolSelectionControl
    {
        internal static Color PickColor(char key1, int key2) => Color.Empty;
    }
}

using System;
using System.Drawing;
using System.IO;

namespace galdaLio.Attributes
{
    /// <summary>The order of a property's category in the property grid.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class CategoryOrderAttribute : Attribute
    {
        public string Category { get; }
        public int Order { get; }
        public CategoryOrderAttribute(string category, int order) { Category = category; Order = order; }
    }

    /// <summary>Marks a property that an export writes out.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ExportableAttribute : Attribute { }

    /// <summary>Marks a property that no menu lists.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class MenuIgnoreAttribute : Attribute { }
}

namespace galdaLio
{
    /// <summary>Marks a class as an option kind a strategy can hold.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class OptionClassAttribute : Attribute { }
}

namespace galdaLio.Strategies
{
    /// <summary>Why a gamma scalping series evaluates a trade.</summary>
    public enum EvaluationMode
    {
        Trade,
        Reset,
        Hedge,
        LevelCrossed,
        TimeElapsed,
        DeltaThreshold,
        Manual
    }
}

namespace galdaLio.Portfolio
{
    public partial class PortfolioData
    {
        /// <summary>What happened to a watched portfolio file.</summary>
        public enum FileEventKind
        {
            Changed,
            Renamed
        }
    }

    /// <summary>Colours and options of the portfolio's margins histogram.</summary>
    public class PortfolioViewMarginsHistogramSettings
    {
        public Color ForegroundColor = Color.Black;
        public Color TheoreticalColor = Color.SteelBlue;
        public Color BackgroundTopColor = Color.White;
        public Color BackgroundBottomColor = Color.White;
        public bool ExcludeZeroStrategies = true;
        // The row-5 colour and the adjusted bars' colours and transparencies (0..255, opaque by default as the
        // settings control's inputs start) that 053's PortfolioMarginsSettingsControl reads and writes.
        public Color BorderColor;
        public Color StrategyAdjustedColor;
        public Color PortfolioAdjustedColor;
        public int TheoreticalTransparency = 255;
        public int StrategyAdjustedTransparency = 255;
        public int PortfolioAdjustedTransparency = 255;
        // The names 053's charts and settings panels (HistogramSettingsView, ChartPartControl4.Settings, PortfolioSettingsPanel)
        // give the grid (row 5) and the two background colours.
        public Color GridColor { get => BorderColor; set => BorderColor = value; }
        public Color BackgroundColor => BackgroundTopColor;
        public Color NodeBackgroundColor => BackgroundBottomColor;
        public Color BookAdjustedColor { get => BackgroundTopColor; set => BackgroundTopColor = value; }
        public Color SimulationAdjustedColor { get => BackgroundBottomColor; set => BackgroundBottomColor = value; }

        internal void Save(BinaryWriter w)
        {
            w.Write(1);
            w.Write(ForegroundColor.ToArgb());
            w.Write(TheoreticalColor.ToArgb());
            w.Write(BackgroundTopColor.ToArgb());
            w.Write(BackgroundBottomColor.ToArgb());
            w.Write(ExcludeZeroStrategies);
        }

        internal static PortfolioViewMarginsHistogramSettings FromBinaryReader(BinaryReader br)
        {
            br.ReadInt32();
            return new PortfolioViewMarginsHistogramSettings
            {
                ForegroundColor = Color.FromArgb(br.ReadInt32()),
                TheoreticalColor = Color.FromArgb(br.ReadInt32()),
                BackgroundTopColor = Color.FromArgb(br.ReadInt32()),
                BackgroundBottomColor = Color.FromArgb(br.ReadInt32()),
                ExcludeZeroStrategies = br.ReadBoolean()
            };
        }
        // The flag ChartPartControl4.Histogram drops filtered strategies by (reading: ExcludeZeroStrategies, the settings' only
        // exclusion flag, which the histogram settings view edits).
        public bool ShowFilter => ExcludeZeroStrategies;
    }
}

namespace beeBaseItems
{
    /// <summary>The number formats the strategy grids use.</summary>
    internal static class Formats
    {
        internal const string F0 = "F0";
        internal const string F2 = "F2";
        internal const string F4 = "F4";
        internal const string BB2 = "#,##0.00";
        internal const string Greeker = "0.0000";
    }
}

namespace galdaLio
{
    /// <summary>The date helpers the core calls in extension form (written from their callers).</summary>
    public static class DateTimeHelpers
    {
        public static DateTime OnlyDate(this DateTime value) => value.Date;
        public static TimeSpan OnlyTime(this DateTime value) => value.TimeOfDay;
        public static string GetDateAbbreviation(this DateTime value) => value.ToString("ddMMMyy", System.Globalization.CultureInfo.InvariantCulture).ToUpperInvariant();
        public static string SerializeDate(this DateTime value) => value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
        public static string FormatIcebergString(this DateTime value) => value.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
    }
}

namespace galdaLio
{
    /// <summary>The decimal digits of a currency, from the cultures that use it (written from its callers).</summary>
    internal static class Currencies
    {
        internal static bool TryGetCurrencyDigitsFromSymbol(string symbol, out int digits) => TryFind(symbol, c => c.NumberFormat.CurrencySymbol, out digits);

        internal static bool TryGetCurrencyDigits(string currency, out int digits) => TryFind(currency, c => new System.Globalization.RegionInfo(c.Name).ISOCurrencySymbol, out digits);

        private static bool TryFind(string value, Func<System.Globalization.CultureInfo, string> key, out int digits)
        {
            digits = 0;
            if (string.IsNullOrEmpty(value))
                return false;
            foreach (var culture in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures))
            {
                try
                {
                    if (key(culture) == value)
                    {
                        digits = culture.NumberFormat.CurrencyDecimalDigits;
                        return true;
                    }
                }
                catch (ArgumentException)
                {
                }
            }
            return false;
        }
    }
}

namespace Loader
{
    /// <summary>Number formats the paper trades export with (written from their callers).</summary>
    internal static class DecimalEx
    {
        internal static string NoFormat() => "G";
        internal static string P6() => "0.######";
    }

    internal static class DataParser
    {
        internal static readonly System.Globalization.NumberFormatInfo NumberFormatInfoPoint = new System.Globalization.NumberFormatInfo { NumberDecimalSeparator = ".", NumberGroupSeparator = "" };
        internal static readonly System.Globalization.NumberFormatInfo NumberFormatInfoComma = new System.Globalization.NumberFormatInfo { NumberDecimalSeparator = ",", NumberGroupSeparator = "" };
    }
}

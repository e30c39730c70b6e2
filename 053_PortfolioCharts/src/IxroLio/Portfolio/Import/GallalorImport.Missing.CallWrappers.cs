namespace IxroLio.Portfolio.Resources.Controls
{
    // The wrappers its .RunImport (the run over the conversion tool's files) and .StrategyFiles (the
    // strategy grouping) call and no file holds. The trailing keys are obfuscation, but for ႰႨ: one name the obfuscator
    // gave the string equality and inequality, told apart by the keys (x^y = 63 where .StrategyFiles starts a new strategy when
    // "neither ordering matches", 64 where .RunImport picks a file's kind).
    internal static partial class ctlCashFlowByExpiryHistogram
    {
        internal static bool ႰႨ<T0, T1>(T0 left, T1 right, int key1, int key2) where T0 : class where T1 : class
        {
            return ((key1 ^ key2) == 63) != ((string)(object)left == (string)(object)right);
        }
    }
}

namespace PortfolioCharts
{
    internal sealed partial class PortfolioGridControl
    {
        internal static string GetUserFolderPath(char key1, int key2)
        {
            return calneVo.UserFolders.UserProfile;
        }
    }
}

namespace PortfolioCharts
{
    // The wrappers GallalorImport.Series's two series imports (which .RunImport runs for the tool's two series file kinds)
    // call and no file holds: the line break their file text splits at, the field trim, the date and price parse, the
    // decimal comma mend and the bar append (as the twins in 038, 040 and 033 do), and the nested decoder key type .Series
    // passes (typeof; it carries nothing).
    internal sealed partial class PortfolioChartControl3
    {
        internal static string GetNewLineText(int key1, char key2)
        {
            return System.Environment.NewLine;
        }
    }

    internal sealed partial class PortfolioRecord
    {
        internal static void AppendBar<T0, T1>(T1 series, T0 bar, int key1, int key2) where T0 : DataFeed.BarInterface where T1 : DataFeed.BarSerieInterface
        {
            series.Append(bar);
        }
    }

    internal sealed partial class HistogramSettingsView
    {
        internal static int PickBound(int value, int bound, char key1, int key2)
        {
            return System.Math.Min(value, bound);
        }
    }

    internal sealed partial class PortfolioHistoryForm
    {
        internal static string NormalizeField<T0>(T0 field, int key1, int key2) where T0 : class
        {
            return ((string)(object)field).Trim();
        }
    }

    internal sealed partial class PortfolioPanel
    {
        internal static bool TryParseDate<T0, T1, T2>(T0 text, T1 format, T2 provider, System.Globalization.DateTimeStyles styles, ref System.DateTime date, int key1, int key2) where T0 : class where T1 : class where T2 : System.IFormatProvider
        {
            return System.DateTime.TryParseExact((string)(object)text, (string)(object)format, provider, styles, out date);
        }
    }

    internal sealed partial class ControlDockHelper
    {
        internal static string ReplaceString<T0, T1, T2>(T0 text, T1 oldValue, T2 newValue, int key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            return ((string)(object)text).Replace((string)(object)oldValue, (string)(object)newValue);
        }
    }

    internal sealed partial class PortfolioLegColorsControl
    {
        internal static string ReplaceText<T0>(T0 text, char oldChar, char newChar, int key1, int key2) where T0 : class
        {
            return ((string)(object)text).Replace(oldChar, newChar);
        }
    }

    internal sealed partial class CorrelationSettingsControl
    {
        internal static bool TryParseNumber<T0, T1>(T0 text, System.Globalization.NumberStyles styles, T1 provider, ref double value, int key1, int key2) where T0 : class where T1 : System.IFormatProvider
        {
            return double.TryParse((string)(object)text, styles, provider, out value);
        }
    }

    internal sealed partial class StrategyPartControl
    {
        internal sealed partial class WorkflowGridPanel
        {
            internal sealed class ItemHolderC
            {
            }
        }
    }
}

namespace PortfolioCharts
{
    // The wrappers GallalorImport.StrategyFiles's strategy import calls and no file holds: the header split, the folder and
    // file paths, the key and name formats, the strategy's currency exchange (mode, ISO code), the name set and the
    // release of a saved strategy (as PortfolioPanel3.DisposeContext does), and the nested decoder key type it passes.
    internal sealed partial class PortfolioForm
    {
        internal static string[] SplitText<T0>(T0 text, char[] separators, System.StringSplitOptions options, int key1, int key2) where T0 : class
        {
            return ((string)(object)text).Split(separators, options);
        }
    }

    internal sealed partial class ChartPartControl
    {
        internal static string CombinePath(string[] paths, char key1, int key2)
        {
            return System.IO.Path.Combine(paths);
        }

        internal static void SetExchangeMode<T0>(T0 info, galdaLio.Strategies.StrategyMonetaryExchangeMode mode, char key1, char key2) where T0 : galdaLio.Strategies.StrategyMonetaryExchangeInfo
        {
            info.ExchangeMode = mode;
        }
    }

    internal sealed partial class HedgeSettingsPanel
    {
        internal static string CombinePath<T0, T1>(T0 folder, T1 name, char key1, char key2) where T0 : class where T1 : class
        {
            return System.IO.Path.Combine((string)(object)folder, (string)(object)name);
        }
    }

    internal sealed partial class PortfolioSimulationWizard
    {
        internal static galdaLio.Strategies.StrategyMonetaryExchangeInfo GetMonetaryExchangeInfo<T0>(T0 strategy, char key1, int key2) where T0 : galdaLio.Strategies.StrategyContext
        {
            return strategy.MonetaryExchangeInfo;
        }
    }

    internal sealed partial class SecurityAdjuster
    {
        internal static void SetIsoCurrencyCode<T0, T1>(T1 info, T0 code, char key1, int key2) where T0 : class where T1 : galdaLio.Strategies.StrategyMonetaryExchangeInfo
        {
            info.ISOCurrencyCode = (string)(object)code;
        }
    }

    internal sealed partial class HedgeHistoryPanel
    {
        internal static void SetContextName<T0, T1>(T1 context, T0 name, char key1, int key2) where T0 : class where T1 : galdaLio.Strategies.StrategyContext
        {
            context.Name = name as string;
        }
    }
}

namespace IxroLio.Portfolio.Resources.Controls
{
    internal static partial class ctlCashFlowByExpiryHistogram
    {
        internal static string ႳႠ<T0>(T0 format, object[] args, int key1, char key2) where T0 : class
        {
            return string.Format((string)(object)format, args);
        }
    }

    internal static partial class CtlAnalysis
    {
        internal static void Dispose<T0>(T0 strategy, int key1, char key2) where T0 : System.IDisposable
        {
            strategy.Dispose();
        }
    }
}

namespace IxroLio.Portfolio.Import
{
    public static partial class GallalorImport
    {
        internal static string Format<T0, T1, T2>(T2 format, T0 arg0, T1 arg1, int key1, char key2) where T2 : class
        {
            return string.Format((string)(object)format, arg0, arg1);
        }
    }

    public static partial class CsvImport
    {
        internal sealed class ႰႰႼႭ
        {
        }
    }
}

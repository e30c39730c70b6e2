// Members the history chart CtlPortfolioHistoryDataChart and its info panel CtlPortfolioHistoryDataInfoPanel call and
// no file holds. Each body does what its twin call site in the other version of the chart
// (ctlPortfolioHistoryDataChart.3.2/.4.2/.7.2) does in plain code; the trailing char/int arguments are obfuscation.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using PrinoTec.EasyScript;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlPortfolioHistoryDataChart
    {
        // The redraw's captured state (.3): the moment it captured, and the expiry test its twin writes as o => o >= today.
        private sealed class ChartClosure
        {
            internal DateTime CapturedDate;

            internal bool MatchesCapturedDate(DateTime expiry)
            {
                return expiry >= CapturedDate;
            }
        }

        // The lambdas of .3 and .4 (the twin's o => o.Expiry and a => a.Key). The value .4 takes the changes of is not
        // pinned by any caller (the twin reads the underlying's last price for a chart type this version lacks), so
        // it gives 0.
        internal sealed partial class ChartSelectors
        {
            internal static readonly ChartSelectors Instance = new ChartSelectors();

            internal DateTime SelectExpiry(OptionChainTradingClassExpirySelection expiry)
            {
                return expiry.Expiry;
            }

            internal DateTime GetEntryDate(KeyValuePair<DateTime, PortfolioHistoryData> entry)
            {
                return entry.Key;
            }

            internal double GetAssetCurrencyTotal(KeyValuePair<DateTime, PortfolioHistoryData> entry)
            {
                return 0d;
            }
        }
    }
}

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyMixedLegs
    {
        // decoder key type (named only in typeof, by CtlPortfolioHistoryDataInfoPanel's designer)
        internal sealed class Handlers
        {
        }
    }
}

namespace App.OptionStrategyEditors
{
    internal partial class DividendsForm
    {
        // decoder key type (named only in typeof, by CtlPortfolioHistoryDataInfoPanel's designer)
        internal sealed class ColumnId
        {
        }
    }

    internal sealed partial class StrategyEditorControl
    {
        // the twin: strategy.MonetaryExchangeInfo
        internal static StrategyMonetaryExchangeInfo GetMonetaryExchangeInfo(StrategyContext strategy, int key1, char key2)
        {
            return strategy.MonetaryExchangeInfo;
        }
    }

    internal sealed partial class UnderlyingSettingsPanel
    {
        // Key-switched colour of the history template: 125 is the info panel's colour of values below zero (beside the
        // positive colour, GetPositiveColor); 126 (the panel's back colour) is not pinned and gives no colour.
        internal static Color GetHistoryColor<T0>(T0 settings, char key1, int key2) where T0 : PortfolioViewHistoryDataSettings
        {
            if ((key1 ^ key2) == 125)
                return settings.NegativeColor;
            return default(Color);
        }
    }
}

namespace IxroLio.UI
{
    public partial class AbstractPartControl
    {
        // the twin: strategy.CurrencySymbol
        internal static string GetStrategyCurrency(StrategyContext strategy, int key1, int key2)
        {
            return strategy.CurrencySymbol;
        }
    }
}

namespace IxroLio.UI.Forms.Security_Editors
{
    public partial class frmEditDividends
    {
        // the twin: exchangeInfo.Culture (this version's CurrencyCulture)
        internal static CultureInfo GetCulture(StrategyMonetaryExchangeInfo exchangeInfo, int key1, char key2)
        {
            return exchangeInfo.CurrencyCulture;
        }

        // the length of one period in seconds (the twin counts it in days: AddDays(2 * PeriodDays))
        internal static int GetPeriodSeconds(PeriodicityPair periodicity, int key1, char key2)
        {
            return periodicity.Seconds;
        }

        // the crosshair's offset (.9 sets it to the point index, and to negative infinity to move it out of view)
        internal static void SetStripLineOffset(StripLine stripLine, double offset, int key1, char key2)
        {
            stripLine.IntervalOffset = offset;
        }
    }

    public partial class frmEditOption
    {
        // the twin: TASDK.StandardDeviation(t, periods, numStdDev, 1)
        internal static TaSdkField ComputeStdDevBand(TaSdkField source, int periods, double standardDeviations, int maType, int key1, char key2)
        {
            return TechnicalAnalysis.StandardDeviation(source, periods, standardDeviations, maType);
        }
    }
}

namespace IxroLio.UI.Forms.Portfolio
{
    public partial class frmPortfolioHistoryDataEditor
    {
        // the twin: (...).Value, the field's last value
        internal static double GetLastValue(TaSdkField field, int key1, int key2)
        {
            return field.Value;
        }
    }

    public partial class FrmAnalysisOutputSetup
    {
        // the size of a value (the info panel colours a value by its sign only when it is not zero)
        internal static double Abs(double value, int key1, int key2)
        {
            return Math.Abs(value);
        }
    }
}

namespace IxroLio.UI.Resources
{
    internal sealed partial class ctlStrategyHistoricalGreeksComposition
    {
        // the twin: portfolioData.Decimals (this version's CurrencyDecimalDigits)
        internal static int GetPortfolioDecimals(PortfolioData portfolio, char key1, int key2)
        {
            return portfolio.CurrencyDecimalDigits;
        }

        // the twin: Culture.NumberFormat.CurrencyDecimalDigits
        internal static int GetDecimalDigits(NumberFormatInfo numberFormat, int key1, int key2)
        {
            return numberFormat.CurrencyDecimalDigits;
        }

        // the twin: MonetaryExchangeInfo.CurrencySymbol
        internal static string GetCurrencyName(StrategyMonetaryExchangeInfo exchangeInfo, int key1, int key2)
        {
            return exchangeInfo.CurrencySymbol;
        }
    }

    internal sealed partial class frmCustomFilterStrikes
    {
        // an amount with its currency symbol (the twin: ChainLookup.FormatAmount(sd, currency); as 027's FormatCurrency)
        internal static string ToCurrencyString<T0>(double value, T0 currency, char key1, int key2) where T0 : class
        {
            return calneVo.Extensions.ToCurrencyString(value, currency as string);
        }
    }

    // The info panel's template colours (CtlPortfolioHistoryDataInfoPanel.ApplyTemplate): these bodies are not pinned by
    // any caller (a colour picked by key from the template, and a colour applied to a caption label), so the first
    // gives no colour and the second does nothing.
    internal sealed partial class ctlStrategyHistoricalGreeksComposition
    {
        internal static Color ႣႰ<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewHistoryDataSettings
        {
            return default(Color);
        }
    }

    internal static partial class CtlFuturesTermStructure
    {
        internal static void ႷႳ<T0>(T0 control, Color color, int key1, int key2) where T0 : Control
        {
        }
    }
}

/*
 * Supplies the underlying's display values, mostly in two forms: a text form formatted with the
 * invariant culture and an object form that returns the raw value. A null futures, options or
 * forwards list shows as "Na" in text but as 0 in object form. Two further helpers start a delayed
 * history download and clear the cancel flag once that task completes.
 */
using System.Globalization;
using System.Threading.Tasks;

namespace galdaLio.Underlyings;

public partial class Underlying : Security
{
    private string CategoryLabel()
    {
        return Category;
    }

    private string PriceText()
    {
        return HistoricalVolatility2.ToString("N", CultureInfo.InvariantCulture);
    }

    private string MarketsText()
    {
        return MarketsNames;
    }

    private string FuturesCountText()
    {
        if (Futures2 == null)
            return "Na";

        return Futures2.Count.ToString();
    }

    private string OptionsCountText()
    {
        if (OptionList == null)
            return "Na";

        return OptionList.Count.ToString();
    }

    private string FormatDigits()
    {
        // The precision comes from GetDecimalDigits called with NaN; a result of 3 builds the
        // format "N3", so 1234.5 shows as "1,234.500".
        return PricingState.PreviousValue.ToString("N" + GetDecimalDigits(double.NaN).ToString(), CultureInfo.InvariantCulture);
    }

    private string SectorText()
    {
        return Sector;
    }

    private string FormattedPrice()
    {
        return ComputeTickRoundedLast().ToString(CultureInfo.InvariantCulture);
    }

    private string HistoricalSymbolText()
    {
        return HistoricalDataSymbol.Symbol;
    }

    private string ForwardsCountText()
    {
        if (Forwards2 == null)
            return "Na";

        return Forwards2.Count.ToString();
    }

    private string DailyChangeText()
    {
        // Uses the symbol's own price formatting when a symbol exists; otherwise it falls back to
        // invariant "N" with two decimals.
        if (Symbol != null)
            return Symbol.GetPriceString(DailyPriceChange);

        return DailyPriceChange.ToString("N", CultureInfo.InvariantCulture);
    }

    private string DailyChangePercentText()
    {
        // Invariant "P" scales by 100 and keeps two decimals, so 0.0125 becomes "1.25 %".
        return DailyPriceChangePercent.ToString("P", CultureInfo.InvariantCulture);
    }

    private object CategoryObject()
    {
        return Category;
    }

    private object PriceObject()
    {
        return HistoricalVolatility2;
    }

    private object MarketsObject()
    {
        return MarketsNames;
    }

    private object FuturesCount()
    {
        return Futures2 != null ? Futures2.Count : 0;
    }

    private object OptionsCount()
    {
        return OptionList != null ? OptionList.Count : 0;
    }

    private object SectorObject()
    {
        return Sector;
    }

    private object StateObject()
    {
        return PricingState.PreviousValue;
    }

    private object PriceChangeObject()
    {
        return ComputeTickRoundedLast();
    }

    private object HistoricalSymbolObject()
    {
        return HistoricalDataSymbol.Symbol;
    }

    private object ForwardsCount()
    {
        return Forwards2 != null ? Forwards2.Count : 0;
    }

    private void StartHistoryDownload()
    {
        // Blocks the calling thread for one second before the disposal check, so an instance
        // disposed during the wait never starts a download.
        Task.Delay(1000).Wait();

        if (IsDisposed)
            return;

        // Starts the download only while pricing is not running.
        if (!PricingState.IsRunning.Value)
            downloader.StartHistoryBoth();
    }

    private void OnHistoryTaskCompleted(Task obj)
    {
        if (IsDisposed)
            return;

        // Clears the cancel flag after the history task ends, unless the instance is already
        // disposed.
        PricingState.IsCancelled.Value = false;
    }
}

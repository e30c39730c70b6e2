/*
 * Gives Underlying its display values in two forms: string accessors that format each figure for
 * text, and object accessors that return the raw value. It also has background steps that wait one
 * second, give up if the instance is disposed or StopFlag is set, and then start TheoreticalData
 * downloads. Their completion handlers write TheoreticalData.IsReady through a thread-safe setter
 * unless the instance is already disposed. A few static pass-through helpers wrap string
 * formatting, NaN checks, random draws and quotation reads, and ignore their extra key and seed
 * arguments.
 */
namespace galdaLio
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Threading.Tasks;
    using galdaLio.Resources;
    using beeTheoreticals;
    using DataFeed;

    public partial class Underlying : Security
    {
        private string GetCategoryName()
        {
            return Category;
        }

        private string FormatTotalValue()
        {
            return base.Volume.ToString(
                FXOptionCall.DecodeString(null, 7, 2131616362, 2),
                (IFormatProvider)TradeTooltip.GetFormatProvider(237, 245));
        }

        private string GetMarketsLabel()
        {
            return MarketsNames;
        }

        /// <summary>
        /// A null Futures list gives an empty string here, but GetFutureCountObject returns 0 for
        /// the same case.
        /// </summary>
        private string CountFutures()
        {
            return Futures == null ? String.Empty : Futures.Count.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Unlike the futures and forwards counts, a null Options list is shown as "0" rather than
        /// left blank.
        /// </summary>
        private string CountOptions()
        {
            return Options == null ? 0.ToString(CultureInfo.InvariantCulture) : Options.Count.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The pattern is assembled each call from a base format and the digit count from
        /// GetDecimalDigits, then applied with invariant culture.
        /// </summary>
        private string FormatPriceValue()
        {
            string format = FXOptionEuropeanCallBarrierUpOut.DecodeString(8, 2061786924, null, typeof(PortfolioData.StrategyDataHolder));
            int digits = GetDecimalDigits(double.NaN);
            return Amount.ToString(
                FXOptionPutBarrier.BuildPairKey(format, digits.ToString(), 'ƌ', 'Ɗ'),
                CultureInfo.InvariantCulture);
        }

        private string GetSectorName()
        {
            return Sector;
        }

        /// <summary>
        /// Uses GetRoundedPrice, while FormatPriceValue and GetPriceObject work from the unrounded
        /// Amount.
        /// </summary>
        private string FormatPriceSnapshot()
        {
            return GetRoundedPrice().ToString((IFormatProvider)TradeTooltip.GetFormatProvider(470, 462));
        }

        private string GetHistoricalSymbolText()
        {
            return HistoricalDataSymbol.Symbol;
        }

        private string CountForwards()
        {
            return (Forwards == null) ? String.Empty : Forwards.Count.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// When a Symbol is attached, its own price formatting decides the text; the fixed format
        /// below is only the fallback.
        /// </summary>
        private string FormatDailyChange()
        {
            if (Symbol != null)
                return Symbol.GetPriceString(DailyPriceChange);

            return DailyPriceChange.ToString(
                ChainViewSettings.LookupString(1243082606, null, 0, typeof(global::App.Trading.KeyTables)),
                (IFormatProvider)TradeTooltip.GetFormatProvider(370, 362));
        }

        private string FormatDailyChangePercent()
        {
            return DailyPriceChangePercent.ToString(
                EquityChartTemplate.ResolveText(4, null, 129502513, 13),
                (IFormatProvider)TradeTooltip.GetFormatProvider(371, 363));
        }

        private object GetCategoryObject() 
        {
            return Category;
        }

        private object GetSecurityValue() 
        {
            return base.Volume;
        }

        private object GetMarketsObject() 
        {
            return MarketsNames;
        }

        /// <summary>
        /// The object accessors turn a null collection into 0, so sorting or comparing by count
        /// never sees null.
        /// </summary>
        private object GetFutureCountObject()
        {
            return ((Futures == null) ? 0 : Futures.Count);
        }

        private object GetOptionCountObject() 
        {
            return ((Options == null) ? 0 : Options.Count);
        }

        private object GetSectorObject() 
        {
            return Sector;
        }

        private object GetPriceObject()
        {
            return Amount;
        }

        private object GetPriceSnapshot()
        {
            return GetRoundedPrice();
        }

        private object GetSymbolObject()
        {
            return HistoricalDataSymbol.Symbol;
        }

        private object CountForwardsObject() 
        {
            return Forwards == null ? 0 : Forwards.Count;
        }

        /// <summary>
        /// Task.Delay(1000).Wait() blocks the calling thread for one second, so this should run on
        /// a worker thread. Disposal and the stop flag are checked after the wait, because either
        /// can change during it.
        /// </summary>
        private void StartDownloads()
        {
            Task.Delay(1000).Wait();

            if (IsDisposed)
                return;

            if (FXOptionCallBarrier.ReadThreadSafeFlag(StopFlag, 341, 'ĳ'))
                return;

            // No flags are set unless a strategy exists with a ChainView setting of Simple, which
            // selects MultiExpiryMode.
            OptionsChainDownloadFlags flags = 0;
            if (m_strategy != null && m_strategy.Settings != null && m_strategy.Settings.ChainView == ChainViewMode.Simple)
                flags = OptionsChainDownloadFlags.MultiExpiryMode;

            TheoreticalData.Download.StartAll(flags);
        }

        /// <summary>
        /// Skips the update once disposed, so a download that finishes late does not write to a
        /// disposed instance.
        /// </summary>
        private void OnStatusTaskCompleted(Task task)
        {
            if (IsDisposed)
                return;

            FXOptionFendetixBlackScholesCall.SetThreadSafeValue(TheoreticalData.IsReady, false, 'Ǜ', 401);
        }

        private void StartHistoryDownload()
        {
            Task.Delay(1000).Wait();

            if (IsDisposed)
                return;

            if (FXOptionCallBarrier.ReadThreadSafeFlag(StopFlag, 334, 'Ĩ'))
                return;

            TheoreticalData.Download.StartHistoryBoth();
        }

        private void OnHistoryTaskCompleted(Task task)
        {
            if (IsDisposed)
                return;

            FXOptionFendetixBlackScholesCall.SetThreadSafeValue(TheoreticalData.IsReady, false, 'ͩ', 803);
        }

        /// <summary>
        /// The format goes through object to string, so a T1 that is not a string throws
        /// InvalidCastException; key and seed are not used.
        /// </summary>
        internal static string FormatWithArgs<T0, T1>(T1 format, T0 argument, int key, char seed) where T1 : class
        {
            return string.Format((string)(object)format, argument);
        }

        /// <summary>
        /// Returns true only for NaN; positive and negative infinity count as valid numbers.
        /// </summary>
        internal static bool IsInvalidNumber(double value, short seed, int key)
        {
            return double.IsNaN(value);
        }

        /// <summary>
        /// Gives a value in [0, 1) from the supplied Random; key and seed have no effect.
        /// </summary>
        internal static double NextRandomDouble<T0>(T0 random, int key, char seed) where T0 : Random
        {
            return random.NextDouble();
        }

        internal static TheoreticalQuotation ReadQuotation<T0>(T0 reader, int key, char seed) where T0 : BinaryReader
        {
            return SerializationSupport.ReadTheoreticalQuotation(reader);
        }
    }
}

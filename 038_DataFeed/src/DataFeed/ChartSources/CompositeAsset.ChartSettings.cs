/*
 * Adapts a composite chart, made of several single-asset sources held as keys of assetCounts, to
 * the chart-settings part of IChartSource. Read calls take their answers from the shared selection
 * object, from orderParameters or from the individual assets. Setters first update selection and
 * then, for first-bar time and price type, pass the same value to every non-null asset and combine
 * their results. Bar-count and timeframe changes restart the streams through StartStreams only
 * when CheckStreamsIdle returns true. Most members catch exceptions, log them and return a neutral
 * fallback instead of throwing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using App.Charting;
using calneVo;
using zalneBex;
using Logger = zalneBex.Logger;

namespace DataFeed.ChartSources
{
    public partial class CompositeAsset : IChartSource
    {
        public override DateTime GetFirstBarDateTime()
        {
            // The running value starts at DateTime.MinValue, so an empty or all-null asset
            // collection also yields MinValue.
            DateTime firstBar = DateTime.MinValue;
            if (assetCounts == null)
            {
                return firstBar;
            }
            try
            {
                foreach (KeyValuePair<SingleAssetChartSource, int> entry in assetCounts)
                {
                    SingleAssetChartSource asset = entry.Key;
                    if (asset == null)
                    {
                        continue;
                    }
                    DateTime firstBarDateTime = asset.GetFirstBarDateTime();
                    // Each asset's first bar replaces the running value only when the
                    // CompareDateTimes helper returns true for the pair, so the result depends on
                    // that helper's ordering.
                    if (Properties.Resources.CompareDateTimes(firstBarDateTime, firstBar, 116, 120))
                    {
                        firstBar = firstBarDateTime;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading an asset discards partial results and reports
                // MinValue, the same value as for no assets.
                OrderBracketsInfo.GetMainLogger('ǉ', 464).Error(ex);
                return DateTime.MinValue;
            }
            return firstBar;
        }

        public override DateTime GetNextBarDateTime()
        {
            // Taken directly from orderParameters, not from any asset, so it does not reflect
            // per-asset data.
            return orderParameters.Timestamp;
        }

        public override ProfitLossPrice GetProfitLossPriceType()
        {
            try
            {
                if (selection == null)
                {
                    // With no selection yet, LAST is reported as the default price type, and
                    // exceptions fall back to the same value.
                    return ProfitLossPrice.LAST;
                }
                return selection.PriceType;
            }
            catch (Exception ex)
            {
                OpenInterestExport.LogError(OrderBracketsInfo.GetMainLogger('Ψ', 945), ex, '=', 22);
                return ProfitLossPrice.LAST;
            }
        }

        public override PeriodicityPair GetTimeFrame()
        {
            if (selection == null)
            {
                // Without a selection, DefaultPeriodicity is returned so callers always receive a
                // timeframe.
                return DefaultPeriodicity;
            }
            return selection.Timeframe;
        }

        public override bool SetBarsCount(int count)
        {
            try
            {
                // Accepted counts run from 3 to 65536 inclusive: 2 and 65537 are rejected, 3 and
                // 65536 pass.
                if (count < 3)
                {
                    return false;
                }
                if (count > 65536)
                {
                    return false;
                }
                if (selection == null)
                {
                    return false;
                }
                if (selection.BarsCount == count)
                {
                    // An unchanged count reports success without touching the streams.
                    return true;
                }
                selection.BarsCount = count;
                // The new count is stored first; when CheckStreamsIdle returns true the method's
                // result becomes that of StartStreams, otherwise it succeeds without a restart.
                if (CheckStreamsIdle())
                {
                    return StartStreams();
                }
                return true;
            }
            catch (Exception ex)
            {
                OpenInterestExport.LogError(OrderBracketsInfo.GetMainLogger('ʻ', 674), ex, 'ʢ', 649);
                return false;
            }
        }

        public override bool SetFirstBarDateTime(DateTime dt)
        {
            try
            {
                if (assetCounts == null)
                {
                    return false;
                }
                bool result = true;
                // The first-bar time is pushed to every non-null asset. Because &= does not
                // short-circuit, a failing asset still lets later assets be updated, but any
                // single false makes the whole result false. An empty collection returns true.
                using (IEnumerator<KeyValuePair<SingleAssetChartSource, int>> enumerator = assetCounts.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        SingleAssetChartSource asset = enumerator.Current.Key;
                        if (asset != null)
                        {
                            result &= asset.SetFirstBarDateTime(dt);
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                OpenInterestExport.LogError(OrderBracketsInfo.GetMainLogger('Ŋ', 339), ex, 'ċ', 288);
                return false;
            }
        }

        public override bool SetProfitLossPriceType(ProfitLossPrice priceType)
        {
            try
            {
                if (selection == null)
                {
                    return false;
                }
                if (assetCounts == null)
                {
                    return false;
                }
                // The price type is stored on selection before the assets are updated, so a
                // partial failure still leaves selection changed.
                selection.PriceType = priceType;
                bool flag = true;
                using (IEnumerator<KeyValuePair<SingleAssetChartSource, int>> enumerator = assetCounts.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        SingleAssetChartSource singleAsset = enumerator.Current.Key;
                        if (singleAsset is SingleAssetChartSource chartSource)
                        {
                            flag &= chartSource.SetProfitLossPriceType(priceType);
                        }
                    }
                    return flag;
                }
            }
            catch (Exception ex)
            {
                OpenInterestExport.LogError(OrderBracketsInfo.GetMainLogger('\0', 25), ex, 'κ', 913);
                return false;
            }
        }

        public override bool SetTimeFrame(PeriodicityPair timeFrame)
        {
            try
            {
                if (timeFrame == null)
                {
                    return false;
                }
                if (selection == null)
                {
                    return false;
                }
                // Same periodicity and same interval means nothing changes and true is returned.
                // Same periodicity with a new interval is always accepted. A different periodicity
                // is refused when it orders below Minutely, so switching from Daily to a lower one
                // fails, but Minutely or higher is accepted.
                if (selection.Timeframe.Periodicity == timeFrame.Periodicity)
                {
                    if (selection.Timeframe.Interval == timeFrame.Interval)
                    {
                        return true;
                    }
                }
                else if (timeFrame.Periodicity < Periodicity.Minutely)
                {
                    return false;
                }
                // As with the bar count, storing the timeframe happens before any stream restart,
                // and StartStreams's result is returned only when CheckStreamsIdle returns true.
                selection.Timeframe = timeFrame;
                if (CheckStreamsIdle())
                {
                    return StartStreams();
                }
                return true;
            }
            catch (Exception ex)
            {
                OpenInterestExport.LogError(OrderBracketsInfo.GetMainLogger('ǡ', 504), ex, 'ł', 361);
                return false;
            }
        }

        public override bool NeedIntradayXAxisLabels()
        {
            try
            {
                if (selection == null)
                {
                    return false;
                }
                // Intraday labels are needed for any periodicity that orders below Daily, for
                // example Minutely.
                return selection.Timeframe.Periodicity < Periodicity.Daily;
            }
            catch (Exception ex)
            {
                OpenInterestExport.LogError(OrderBracketsInfo.GetMainLogger('\\', 69), ex, 'Ȝ', 567);
                return false;
            }
        }

        public override IChartSourceAssetsSettingsControl GetAssetsSettingsControl()
        {
            try
            {
                // A new panel is created on each call and initialized with this composite, so it
                // edits this instance's settings. On failure null is returned.
                IChartSourceAssetsSettingsControl settingsControl = new ChartSourceAssetsSettingsPanel();
                if (settingsControl is ChartSourceAssetsSettingsPanel panel)
                {
                    panel.Initialize(this);
                }
                return settingsControl;
            }
            catch (Exception ex)
            {
                OpenInterestExport.LogError(OrderBracketsInfo.GetMainLogger('̓', 778), ex, 'δ', 927);
                return null;
            }
        }

        public override bool CanHaveHistoricalDataDifferencesFromBroker()
        {
            if (selection == null)
            {
                return false;
            }
            if (selection.Assets == null)
            {
                return false;
            }
            // Returns true at the first asset whose data feed, resolved from its DataSymbol, has
            // the HistoricalDataMayDifferFromBroker feature flag. Null asset keys and symbols with
            // no matching feed are skipped. Without a selection or assets the answer is false.
            foreach (KeyValuePair<ChartSourceAssetElement, QuantityAmountSelection> asset in selection.Assets)
            {
                if (asset.Key == null)
                {
                    continue;
                }
                object bySymbolSelection = AvailableDataFeeds.GetBySymbolSelection(asset.Key.DataSymbol);
                if (bySymbolSelection == null)
                {
                    continue;
                }
                if (BookSettingsControl.EnumFlagsContain<Enum, Enum>(((IDataFeed)bySymbolSelection).CONFIG.Features, DatafeedFeatures.HistoricalDataMayDifferFromBroker, 772, 'ͳ'))
                {
                    return true;
                }
            }
            return false;
        }

        public override string GetChartName(bool displaySymbol)
        {
            // When Name is null or empty, a looked-up format string is filled with
            // orderParameters.Attempts. The displaySymbol argument does not change the result.
            if (StrategyOrderParameters.IsStringNullOrEmpty<string>(Name, 'Ǆ', 414))
            {
                return string.Format(OpenInterestExport.ChartDataItem.LookupString(0, 241598105, 7), orderParameters.Attempts);
            }
            return Name;
        }

        public override string GetChartSubName(bool displaySymbol, bool displayAccount)
        {
            // Composite charts have no sub-name, whatever the display flags.
            return string.Empty;
        }

        public override string GetChartSymbolKey()
        {
            try
            {
                // The key is built from the chart name, requested without the symbol, and passed
                // with a regex built from a runtime-obtained pattern and an empty replacement to
                // ReplaceMatches. Errors are logged and yield an empty key.
                return Resources.ChartSources.SingleAsset.ReplaceMatches(new Regex(ctlInfoFutureBlock.DecryptString(null, 1, 10L, 594685811)), GetChartName(displaySymbol: false), string.Empty, 706, 659);
            }
            catch (Exception ex)
            {
                OrderBracketsInfo.GetMainLogger('˚', 707).Error(ex);
                return string.Empty;
            }
        }

        public override string GetDocumentTitle()
        {
            // The document title comes entirely from BuildChartTitle, not from GetChartName.
            return BuildChartTitle();
        }
    }
}

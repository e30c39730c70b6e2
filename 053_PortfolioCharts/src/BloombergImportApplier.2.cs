/*
 * Builds securities from an imported option-series snapshot and attaches them to an underlying: a
 * forward in CreateStock, a vanilla European FX call or put in CreateScaledSecurity, and a
 * European FX barrier option in CreateForward. Each override follows the same path. It rejects a
 * null or disposed underlying, a null snapshot, a failed number check or an expiry before today.
 * It then builds a price format from the underlying's decimal digits, composes a display name,
 * fills a SymbolSelection, configures the security, and registers and returns it. Every early exit
 * returns null, and the snapshot's Dividend value serves as the strike throughout.
 */
using System;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class BloombergImportApplier : SecurityBuilder
    {
        /// <summary>Restituisce il Forward</summary>
        public override galdaLio.Security CreateStock(
          ref galdaLio.Underlyings.Underlying underlying,
          ref OptionSeriesSnapshot series
        )
        {
            // The reference checks run before any member of underlying or series is read, so null
            // input returns null instead of throwing.
            if ((object)underlying == null)
                return null;
            // Creation is skipped for an underlying that IsSecurityDisposed reports as disposed.
            if (VarSettingsPanel.IsSecurityDisposed<galdaLio.Security>(underlying, 'Ʀ', 'Ɨ'))
                return null;
            if (series == null)
                return null;

            // Today's date is read once and used only for the expiry comparison below.
            DateTime today = DateHelper.GetToday('Ǌ', 442);
            // Dividend becomes the forward's strike and is printed in the name, so a value that
            // fails IsValidNumber stops creation.
            if (!ctlGreeksHistogram.IsValidNumber(series.Dividend, 134, 212))
                return null;
            // UnderlyingPrice feeds the symbol's PointValue, so it must pass the same number
            // check.
            if (!ctlGreeksHistogram.IsValidNumber(series.UnderlyingPrice, 247, 165))
                return null;
            // A series whose last trade date lies before today is treated as expired and yields
            // null.
            if (ctlCommitmentPieChart.IsBefore(series.LastTradeDate, today, 909, 'έ'))
                return null;

            string numberFormat = PortfolioChartControl2.DecodeString(1773930877, 0, '1', null);
            // The base format is extended only when the underlying has at least one price decimal
            // digit. With 4 digits the appended run is five '#' placeholders (digits + 1).
            if (JsonSerializerAdapter.GetPriceDecimalDigits<galdaLio.Security>(underlying, '͈', 814) > 0)
            {
                numberFormat = frmHedgeSettings.Concat<string, string, string>(
                    numberFormat,
                    ResourceLookup.GetString('9', 4, typeof(PortfolioHistogramControl), 1188598173),
                    new string('#', JsonSerializerAdapter.GetPriceDecimalDigits<galdaLio.Security>(underlying, 'č', 363) + 1),
                    788, 863);
            }

            // The name is built in steps: a prefix, then the strike formatted with numberFormat
            // and the grid's format provider plus a separator, then the last trade date in its own
            // date pattern.
            string name = HistogramSettingsControl.DecryptString(5, 8, 388007924);
            name = frmHedgeSettings.Concat<string, string, string>(
                name,
                series.Dividend.ToString(numberFormat, (IFormatProvider)ctlStrategiesGrid.GetFormatProvider(710, '˘')),
                ctlPortfolio.DecodeString(1494299972, null, '¥', 0),
                191, 244);
            name = AlignmentHelper.Concat<string, string>(
                name,
                JsonSerializerAdapter.FormatDate<string>(ref series.LastTradeDate, BloombergRateRow.DecodeString(1526011342, null, 6, typeof(ChartPartControl.CacheClosure)), 556, 558),
                339, 'ħ');

            // The symbol gets the same name, a lot size of 1, a point value derived from
            // UnderlyingPrice, and the snapshot's Label as its import ticker.
            DataFeed.SymbolSelection symbol = new DataFeed.SymbolSelection();
            SecurityBuilder.SetSymbolName<DataFeed.SymbolSelection, string>(symbol, name, 'Ƞ', 'ȋ');
            symbol.LotSize = 1d;
            symbol.PointValue = PortfolioSettingsForm.ComputeAbsoluteValue(series.UnderlyingPrice, 997, 1000);
            symbol.ImportTicker = series.Label;

            // The forward is configured completely before the underlying sees it.
            galdaLio.UnderlyingForward forward = new galdaLio.UnderlyingForward();
            ((galdaLio.Security)forward).Name = name;
            ((galdaLio.Security)forward).ExpiryDate = series.LastTradeDate;
            // The strike is the same Dividend value that was printed into the name.
            forward.Strike = series.Dividend;
            // Both the domestic and the foreign risk-free rate are set to 4 rather than read from
            // the snapshot.
            forward.RiskFreeRate = 4d;
            forward.ForeignRiskFreeRate = 4d;
            ((galdaLio.Security)forward).Symbol = symbol;
            // After the forward is linked to its underlying, its download thread is aborted. Its
            // precision is then fixed at 8 decimals with a matching minimum tick of 1e-08 (10^-8).
            forward.Underlying = underlying;

            ((galdaLio.Underlying)forward).AbortDownloadThread();
            ((galdaLio.Security)forward).SetFixedPriceDecimalDigits(8);
            ((galdaLio.Security)forward).SetFixedMinTick(1e-08);

            // Registration is the last step, so within this method the underlying only receives a
            // fully configured forward. The same instance is returned.
            underlying.AddForward(forward);
            return forward;
        }

        /// <summary>
        /// Creates a vanilla European FX call or put from the snapshot, using the same guard
        /// sequence as the other two methods.
        /// </summary>
        public override galdaLio.Security CreateScaledSecurity(
          ref galdaLio.Underlyings.Underlying underlying,
          ref OptionSeriesSnapshot series,
          double factor
        )
        {
            if ((object)underlying == null)
                return null;
            if (VarSettingsPanel.IsSecurityDisposed<galdaLio.Security>(underlying, 'ʂ', 'ʳ'))
                return null;
            if (series == null)
                return null;
            // The branch below builds every non-Call value as a put, so None has to be filtered
            // out here.
            if (series.Series == DataFeed.OptionSeries.None)
                return null;

            DateTime today = DateHelper.GetToday('Ò', 162);
            if (!ctlGreeksHistogram.IsValidNumber(series.Dividend, 894, 812))
                return null;
            if (!ctlGreeksHistogram.IsValidNumber(series.UnderlyingPrice, 122, 40))
                return null;
            if (ctlCommitmentPieChart.IsBefore(series.LastTradeDate, today, 71, 'g'))
                return null;

            // When decimals exist, this method replaces the base format with a resource string
            // followed by the '#' run (digits + 1). The other two methods append to the base
            // format instead.
            string numberFormat = PortfolioChartControl2.DecodeString(1773930873, 4, 'ú', null);
            if (JsonSerializerAdapter.GetPriceDecimalDigits<galdaLio.Security>(underlying, 'ͧ', 769) > 0)
            {
                numberFormat = AlignmentHelper.Concat<string, string>(
                    ResourceLookup.GetString('Ç', 6, typeof(SecurityBuilder.ImportJob), 1188598175),
                    new string('#', JsonSerializerAdapter.GetPriceDecimalDigits<galdaLio.Security>(underlying, '˥', 643) + 1),
                    122, '\u000E');
            }

            galdaLio.Option option;
            object name;
            // Call takes one name pattern and creates FXOptionEuropeanVanillaCall. Any other
            // remaining value takes a second pattern and creates FXOptionEuropeanVanillaPut. Both
            // patterns are filled with the formatted strike and last trade date.
            if (series.Series == DataFeed.OptionSeries.Call)
            {
                name = SuspendedStrategy.FormatText<string, object, object>(
                    ctlPortfolio.DecodeString(1494300550, null, '\u0014', 4),
                    series.Dividend.ToString(numberFormat, (IFormatProvider)ctlStrategiesGrid.GetFormatProvider(122, 'd')),
                    JsonSerializerAdapter.FormatDate<string>(ref series.LastTradeDate, BloombergRateRow.DecodeString(1526011343, null, 7, typeof(PortfolioChartControl2.CachedDelegates)), 480, 482),
                    830, 869);
                option = new galdaLio.FXOptionEuropeanVanillaCall();
            }
            else
            {
                name = SuspendedStrategy.FormatText<string, object, object>(
                    PortfolioChartControl2.DecodeString(1773930867, 6, 'Ö', null),
                    series.Dividend.ToString(numberFormat, (IFormatProvider)ctlStrategiesGrid.GetFormatProvider(764, 'ˢ')),
                    JsonSerializerAdapter.FormatDate<string>(ref series.LastTradeDate, BloombergRateRow.DecodeString(1526011343, null, 7, typeof(SeriesPartControl.ControlContext)), 457, 459),
                    239, 180);
                option = new galdaLio.FXOptionEuropeanVanillaPut();
            }

            // The symbol is filled the same way as for the forward, with the option's name, a lot
            // size of 1 and the snapshot's Label as its ticker.
            DataFeed.SymbolSelection symbol = new DataFeed.SymbolSelection();
            SecurityBuilder.SetSymbolName<DataFeed.SymbolSelection, string>(symbol, (string)name, 'ƥ', 'Ǝ');
            symbol.LotSize = 1d;
            symbol.PointValue = PortfolioSettingsForm.ComputeAbsoluteValue(series.UnderlyingPrice, 409, 404);
            symbol.ImportTicker = series.Label;

            ((galdaLio.Security)option).Name = name as string;
            option.Strike = series.Dividend;
            // The option's underlying price is the underlying's current Last. The snapshot's
            // UnderlyingPrice is used only for the symbol's PointValue.
            option.UnderlyingPrice = ((galdaLio.Security)underlying).Last;
            ((galdaLio.Security)option).ExpiryDate = series.LastTradeDate;
            ((galdaLio.Security)option).Symbol = symbol;
            ((galdaLio.Security)option).SetFixedPriceDecimalDigits(8);
            ((galdaLio.Security)option).SetFixedMinTick(1e-08);
            ((galdaLio.Security)option).OptionPremiumConvention = ((galdaLio.Security)underlying).OptionPremiumConvention;
            ((galdaLio.Security)option).OptionDeltaConvention = ((galdaLio.Security)underlying).OptionDeltaConvention;
            ((galdaLio.Security)option).OptionPaymentForeignDomestic = ((galdaLio.Security)underlying).OptionPaymentForeignDomestic;

            // The premium, delta and payment conventions copied just above make the option follow
            // the underlying's settings. AddOption takes the option by ref, and whatever option
            // holds afterwards is returned.
            underlying.AddOption(ref option);
            return option;
        }

        /// <summary>
        /// Creates a European FX barrier option. The barrier kind is chosen from the snapshot's
        /// Exchange text, and the barrier level is the snapshot's Bid.
        /// </summary>
        public override galdaLio.Security CreateForward(
          ref galdaLio.Underlyings.Underlying underlying,
          ref OptionSeriesSnapshot series
        )
        {
            if ((object)underlying == null)
                return null;
            if (VarSettingsPanel.IsSecurityDisposed<galdaLio.Security>(underlying, 'ι', 'Έ'))
                return null;
            if (series == null)
                return null;
            if (series.Series == DataFeed.OptionSeries.None)
                return null;

            DateTime today = DateHelper.GetToday('ͬ', 796);
            if (!ctlGreeksHistogram.IsValidNumber(series.Dividend, 418, 496))
                return null;
            if (!ctlGreeksHistogram.IsValidNumber(series.UnderlyingPrice, 297, 379))
                return null;
            if (ctlCommitmentPieChart.IsBefore(series.LastTradeDate, today, 327, 'ŧ'))
                return null;
            // Bid is checked as well because it becomes both barrier levels and is printed in the
            // name.
            if (!ctlGreeksHistogram.IsValidNumber(series.Bid, 906, 984))
                return null;

            // Exchange is cleaned before matching: '&' becomes a space, a SaveDialogPath step
            // applies two resource strings, and NormalizeText runs twice. The result is written
            // back into the snapshot, so the caller's series keeps the cleaned text.
            series.Exchange = ControlBinder.NormalizeText<string>(
                ControlBinder.NormalizeText<string>(
                    PortfolioChartControl4.SaveDialogPath<string, string, string>(
                        GallalorImport.ReplaceChar<string>(series.Exchange, '&', ' ', 'Û', 181),
                        PortfolioView2.DecodeString(8, 1, 5, 499292329),
                        ctlPortfolio.DecodeString(1494299968, null, 'U', 4),
                        '̈', 883),
                    '͝', 855),
                'ͭ', 870);

            // option starts as null. It stays null when the side is neither Call nor Put, or when
            // the cleaned text matches none of that side's four barrier values.
            galdaLio.Option option = null;
            string barrierCode = string.Empty;
            string barrierType = series.Exchange;
            // Each side tests the text against four values in order. The first match picks
            // down-in, down-out, up-in or up-out, together with the barrier code that goes into
            // the name.
            if (series.Series == DataFeed.OptionSeries.Call)
            {
                if (AlignmentHelper.AreEqual<string, string>(barrierType, ResourceLookup.GetString('÷', 8, typeof(PortfolioExposureChart.FillColorHolder), 1188598520), 433, 467))
                {
                    option = new galdaLio.FXOptionEuropeanCallBarrierDownIn();
                    barrierCode = PortfolioChartControl2.DecodeString(1773930852, 1, 'Â', null);
                }
                else if (AlignmentHelper.AreEqual<string, string>(barrierType, ControlTextResources.GetString(512695592, 12L, 2, 7), 1002, 904))
                {
                    option = new galdaLio.FXOptionEuropeanCallBarrierDownOut();
                    barrierCode = PortfolioView2.DecodeString(0, 4, 1, 499292350);
                }
                else if (AlignmentHelper.AreEqual<string, string>(barrierType, AlignmentHelper.GetString(typeof(PortfolioChartControl2.DateFilterClosure), 6L, 6, 785072053), 311, 341))
                {
                    option = new galdaLio.FXOptionEuropeanCallBarrierUpIn();
                    barrierCode = PortfolioChartControl2.DecodeString(1773930848, 5, 'Ú', null);
                }
                else if (AlignmentHelper.AreEqual<string, string>(barrierType, PortfolioView2.DecodeString(6, 2, 5, 499292321), 215, 181))
                {
                    option = new galdaLio.FXOptionEuropeanCallBarrierUpOut();
                    barrierCode = PortfolioView2.DecodeString(3, 0, 5, 499292349);
                }
            }
            else if (series.Series == DataFeed.OptionSeries.Put)
            {
                // The put side mirrors the call side, with its own comparison strings and put
                // barrier classes.
                if (AlignmentHelper.AreEqual<string, string>(barrierType, ResourceLookup.GetString('\u00A0', 4, typeof(AnalysisChartControl.AnalysisWorker), 1188598516), 926, 1020))
                {
                    option = new galdaLio.FXOptionEuropeanPutBarrierDownIn();
                    barrierCode = PortfolioChartControl2.DecodeString(1773930848, 5, '·', null);
                }
                else if (AlignmentHelper.AreEqual<string, string>(barrierType, ControlTextResources.GetString(512695597, 2L, 11, 2), 863, 829))
                {
                    option = new galdaLio.FXOptionEuropeanPutBarrierDownOut();
                    barrierCode = PortfolioView2.DecodeString(1, 10, 3, 499292351);
                }
                else if (AlignmentHelper.AreEqual<string, string>(barrierType, AlignmentHelper.GetString(typeof(BloombergUnderlyingFactory.CurrencyFilter), 11L, 6, 785072053), 748, 654))
                {
                    option = new galdaLio.FXOptionEuropeanPutBarrierUpIn();
                    barrierCode = PortfolioChartControl2.DecodeString(1773930851, 6, '\u0001', null);
                }
                else if (AlignmentHelper.AreEqual<string, string>(barrierType, PortfolioView2.DecodeString(5, 12, 11, 499292322), 932, 966))
                {
                    option = new galdaLio.FXOptionEuropeanPutBarrierUpOut();
                    barrierCode = PortfolioView2.DecodeString(3, 1, 5, 499292349);
                }
            }

            // An unmatched barrier type returns null before any formatting or symbol work is done.
            if ((object)option == null)
                return null;

            string numberFormat = PortfolioChartControl2.DecodeString(1773930872, 5, '\u0088', null);
            // As in CreateStock, the format gains a resource string and a run of digits + 1 '#'
            // placeholders only when the underlying reports decimal digits.
            if (JsonSerializerAdapter.GetPriceDecimalDigits<galdaLio.Security>(underlying, 'į', 329) > 0)
            {
                numberFormat = frmHedgeSettings.Concat<string, string, string>(
                    numberFormat,
                    ResourceLookup.GetString('\u0014', 4, typeof(ChartDashboardControl.EnabledFilter), 1188598173),
                    new string('#', JsonSerializerAdapter.GetPriceDecimalDigits<galdaLio.Security>(underlying, 'Œ', 308) + 1),
                    947, 1016);
            }

            // The name pattern receives five arguments in order: a side label (one for Call,
            // another for anything else), the strike, the last trade date, the barrier code and
            // the barrier level. Both numbers use the same numberFormat.
            string name = ValuePickerForm.FormatString<string>(
                ControlTextResources.GetString(512695568, 12L, 15, 4),
                new object[]
                {
                    series.Series == DataFeed.OptionSeries.Call
                        ? PortfolioChartControl2.DecodeString(1773930855, 5, 'l', null)
                        : AlignmentHelper.GetString(typeof(GallalorImport.ImportEntry), 4L, 4, 785072063),
                    series.Dividend.ToString(numberFormat, (IFormatProvider)ctlStrategiesGrid.GetFormatProvider(91, 'E')),
                    JsonSerializerAdapter.FormatDate<string>(ref series.LastTradeDate, BloombergRateRow.DecodeString(1526011336, null, 0, typeof(PortfolioChartControl2.LegendCellHolder)), 371, 369),
                    barrierCode,
                    series.Bid.ToString(numberFormat, (IFormatProvider)ctlStrategiesGrid.GetFormatProvider(109, 's'))
                },
                44, 16);

            DataFeed.SymbolSelection symbol = new DataFeed.SymbolSelection();
            SecurityBuilder.SetSymbolName<DataFeed.SymbolSelection, string>(symbol, name, '˞', '˵');
            symbol.LotSize = 1d;
            // Math.Abs keeps the point value non-negative; for example, an underlying price of
            // -1.25 gives 1.25.
            symbol.PointValue = System.Math.Abs(series.UnderlyingPrice);
            symbol.ImportTicker = series.Label;

            ((galdaLio.Security)option).Name = name;
            // As with the vanilla options, the strike comes from Dividend and the underlying price
            // from the underlying's Last.
            option.Strike = series.Dividend;
            option.UnderlyingPrice = ((galdaLio.Security)underlying).Last;
            ((galdaLio.Security)option).ExpiryDate = series.LastTradeDate;
            // Exotic marks the option as a barrier product. Lower and upper barriers are both set
            // to Bid, so one level is stored in both fields.
            option.Exotic = true;
            option.LowerBarrier = series.Bid;
            option.UpperBarrier = series.Bid;
            ((galdaLio.Security)option).Symbol = symbol;
            ((galdaLio.Security)option).SetFixedPriceDecimalDigits(8);
            ((galdaLio.Security)option).SetFixedMinTick(1e-08);
            ((galdaLio.Security)option).OptionPremiumConvention = ((galdaLio.Security)underlying).OptionPremiumConvention;
            ((galdaLio.Security)option).OptionDeltaConvention = ((galdaLio.Security)underlying).OptionDeltaConvention;
            ((galdaLio.Security)option).OptionPaymentForeignDomestic = ((galdaLio.Security)underlying).OptionPaymentForeignDomestic;

            // The option is registered only after its symbol, precision and the conventions copied
            // from the underlying are in place. Whatever option holds after AddOption is returned.
            underlying.AddOption(ref option);
            return option;
        }
    }
}

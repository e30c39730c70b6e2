/*
 * Builds securities from an OptionSeriesSnapshot and registers them with an underlying or a
 * strategy context, as SecurityBuilder factory overrides. Each method that builds something first
 * checks its inputs and returns null on any failed check. It then composes a display name, fills a
 * SymbolSelection with lot size 1, a point value and the snapshot label as ticker, and creates a
 * forward, a Black-Scholes call or put, a future or an ETF. Each of these is fixed to 8 price
 * digits and a 1E-08 tick before being added. The forward, swaption, bond, deposit, cap/floor and
 * credit overrides return null unconditionally.
 */
using galdaLio;

using DataFeed;

using System;









using System.Drawing.Drawing2D;


using System.Windows.Forms;

using System.Windows.Forms.DataVisualization.Charting;


using System.Diagnostics.CodeAnalysis;



using DevComponents.DotNetBar;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace PortfolioCharts
{
    internal sealed partial class BloombergUnderlyingFactory : SecurityBuilder
    {
        /// <summary>
        /// Builds an UnderlyingForward from the snapshot and adds it to the underlying. Every
        /// failed check returns null rather than throwing, so callers must test the result.
        /// </summary>
        public override Security CreateStock(ref Underlying underlying, ref OptionSeriesSnapshot snapshot)
        {
            if (underlying == null || VarSettingsPanel.IsSecurityDisposed<Security>(underlying, 'ª', '\u009B') || snapshot == null)
            {
                return null;
            }

            // Today's date is used only by the last-trade-date check below.
            DateTime today = DateHelper.ႤႭ('R', 34);
            // Both the dividend and the underlying price must pass ctlGreeksHistogram.Ⴍ. The
            // dividend later becomes the strike, and the price becomes the point value.
            if (!IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴍ(snapshot.Dividend, 969, 923))
            {
                return null;
            }
            if (!IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴍ(snapshot.UnderlyingPrice, 78, 28))
            {
                return null;
            }
            if (IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.ႭႳ(snapshot.LastTradeDate, today, 826, '̚'))
            {
                return null;
            }

            // With a positive digit count, the base format is joined to a run of '#' one longer
            // than that count. For example, 2 digits gives "###".
            string priceFormat = PortfolioChartControl2.DecodeString(1773930875, 6, '\u000E', null);
            if (JsonSerializerAdapter.GetPriceDecimalDigits<Security>(underlying, 'ɼ', 538) > 0)
            {
                priceFormat = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.ႨႠ<string, string, string>(priceFormat, ResourceLookup.ႥႠ('ô', 1, typeof(SecurityBuilder.BarHolder), 1188598168), new string('#', JsonSerializerAdapter.GetPriceDecimalDigits<Security>(underlying, 'Ͻ', 923) + 1), 165, 238);
            }

            string name = HistogramSettingsControl.DecryptString(7, 6, 388007930);
            // The name is a decoded template plus the dividend, formatted with priceFormat and the
            // provider from ctlStrategiesGrid.Ⴈ. The next step appends the formatted last trade
            // date.
            name = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.ႨႠ<string, string, string>(name, snapshot.Dividend.ToString(priceFormat, (IFormatProvider)IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.Ⴈ(78, 'P')), IxroLio.Portfolio.Resources.Controls.ctlPortfolio.DecodeString(1494299968, null, 'ß', 4), 419, 488);
            name = AlignmentHelper.ႰႷ<string, string>(name, JsonSerializerAdapter.FormatDate<string>(ref snapshot.LastTradeDate, BloombergRateRow.DecodeString(1526011343, null, 7, typeof(RegionNames.Selectors)), 325, 327), 938, 'Ϟ');

            SymbolSelection symbol = new SymbolSelection();
            SecurityBuilder.SetSymbolName<SymbolSelection, string>(symbol, name, 'Ô', 'ÿ');
            // Lot size is always 1. The point value is the underlying price passed through
            // ComputeAbsoluteValue.
            symbol.LotSize = 1.0;
            symbol.PointValue = PortfolioSettingsForm.ComputeAbsoluteValue(snapshot.UnderlyingPrice, 596, 601);
            symbol.ImportTicker = snapshot.Label;

            UnderlyingForward forward = new UnderlyingForward();
            forward.Name = name;
            forward.ExpiryDate = snapshot.LastTradeDate;
            forward.Strike = snapshot.Dividend;
            // Both rates are the constant 4.0, whatever the snapshot holds.
            forward.RiskFreeRate = 4.0;
            forward.ForeignRiskFreeRate = 4.0;
            forward.Symbol = symbol;
            forward.Underlying = underlying;

            // The forward is fully configured before AddForward exposes it on the underlying. The
            // 8 fixed digits match the 1E-08 tick, since 10^-8 is the smallest step 8 digits can
            // show.
            forward.AbortDownloadThread();
            forward.SetFixedPriceDecimalDigits(8);
            forward.SetFixedMinTick(1E-08);
            underlying.AddForward(forward);
            return forward;
        }

        /// <summary>
        /// Builds a Black-Scholes call or put. A pointValue that passes Ⴍ replaces the snapshot
        /// price as the symbol's point value.
        /// </summary>
        public override Security CreateScaledSecurity(ref Underlying underlying, ref OptionSeriesSnapshot snapshot, double pointValue)
        {
            if (underlying == null || VarSettingsPanel.IsSecurityDisposed<Security>(underlying, '͌', 'ͽ') || snapshot == null)
            {
                return null;
            }
            // With no series there is no call/put choice to make, so nothing is built.
            if (snapshot.Series == OptionSeries.None)
            {
                return null;
            }

            DateTime today = DateHelper.ႤႭ('Ϝ', 940);
            if (!IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴍ(snapshot.Dividend, 734, 652))
            {
                return null;
            }
            if (!IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴍ(snapshot.UnderlyingPrice, 827, 873))
            {
                return null;
            }
            if (IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.ႭႳ(snapshot.LastTradeDate, today, 559, 'ȏ'))
            {
                return null;
            }

            string priceFormat = PortfolioChartControl2.DecodeString(1773930874, 7, 's', null);
            if (JsonSerializerAdapter.GetPriceDecimalDigits<Security>(underlying, '̄', 866) > 0)
            {
                // Unlike CreateStock, the format here is the looked-up text joined directly to the
                // '#' run, not combined with the initial decoded format.
                priceFormat = AlignmentHelper.ႰႷ<string, string>(ResourceLookup.ႥႠ('Ó', 6, typeof(ExposureChartControl.DelegateCache), 1188598175), new string('#', JsonSerializerAdapter.GetPriceDecimalDigits<Security>(underlying, 'ͯ', 777) + 1), 71, '3');
            }

            Option option;
            string name;
            // Any series other than Call builds a put, because None was already rejected above.
            if (snapshot.Series == OptionSeries.Call)
            {
                name = SuspendedStrategy.FormatText<string, object, object>(IxroLio.Portfolio.Resources.Controls.ctlPortfolio.DecodeString(1494300545, null, '·', 3), snapshot.Dividend.ToString(priceFormat, (IFormatProvider)IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.Ⴈ(170, '´')), JsonSerializerAdapter.FormatDate<string>(ref snapshot.LastTradeDate, BloombergRateRow.DecodeString(1526011328, null, 8, typeof(AlertsPartControl)), 432, 434), 10, 81);
                option = new OptionBlackScholesCall();
            }
            else
            {
                name = SuspendedStrategy.FormatText<string, object, object>(PortfolioChartControl2.DecodeString(1773930866, 7, ':', null), snapshot.Dividend.ToString(priceFormat, (IFormatProvider)IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.Ⴈ(810, '̴')), JsonSerializerAdapter.FormatDate<string>(ref snapshot.LastTradeDate, BloombergRateRow.DecodeString(1526011338, null, 2, typeof(BloombergCurrencyForm2.RatesLoadContext)), 400, 402), 338, 265);
                option = new OptionBlackScholesPut();
            }

            // For example, a pointValue that fails Ⴍ falls back to snapshot.UnderlyingPrice.
            // Math.Abs below then turns a value of -50 into 50.
            double value = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴍ(pointValue, 872, 826) ? pointValue : snapshot.UnderlyingPrice;

            SymbolSelection symbol = new SymbolSelection();
            SecurityBuilder.SetSymbolName<SymbolSelection, string>(symbol, name, 'ˢ', 'ˉ');
            symbol.LotSize = 1.0;
            symbol.PointValue = Math.Abs(value);
            symbol.ImportTicker = snapshot.Label;

            option.Name = name;
            option.Strike = snapshot.Dividend;
            // The option's underlying price comes from underlying.Last at creation time, not from
            // the snapshot.
            option.UnderlyingPrice = underlying.Last;
            option.ExpiryDate = snapshot.LastTradeDate;
            option.Symbol = symbol;
            option.SetFixedPriceDecimalDigits(8);
            option.SetFixedMinTick(1E-08);
            underlying.AddOption(ref option);
            return option;
        }

        /// <summary>
        /// No security is built for this kind.
        /// </summary>
        public override Security CreateForward(ref Underlying underlying, ref OptionSeriesSnapshot snapshot)
        {
            return null;
        }

        public override Security CreateSwaption(ref Underlying underlying, ref OptionSeriesSnapshot snapshot)
        {
            return null;
        }

        public override Security CreateBond(ref Underlying underlying, ref OptionSeriesSnapshot snapshot)
        {
            return null;
        }

        public override Security CreateDeposit(ref Underlying underlying, ref OptionSeriesSnapshot snapshot)
        {
            return null;
        }

        public override Security CreateCapFloor(ref Underlying underlying, ref OptionSeriesSnapshot snapshot)
        {
            return null;
        }

        public override Security CreateCredit(ref Underlying underlying, ref OptionSeriesSnapshot snapshot)
        {
            return null;
        }

        /// <summary>
        /// Builds an UnderlyingFuture. useWeight chooses whether Weight or UnderlyingPrice is tried
        /// first as the point value.
        /// </summary>
        public override Security CreateBarrier(ref Underlying underlying, ref OptionSeriesSnapshot snapshot, bool useWeight)
        {
            if (underlying == null || VarSettingsPanel.IsSecurityDisposed<Security>(underlying, 'ͳ', '͂') || snapshot == null)
            {
                return null;
            }

            DateTime today = DateHelper.ႤႭ('Ǳ', 385);
            // A DateTime.MinValue last trade date is rewritten to MaxValue in the caller's
            // snapshot, because snapshot is passed by ref. Both the date check and the name branch
            // below then see MaxValue.
            if (BloombergCurrencyForm2.AreDatesEqual(snapshot.LastTradeDate, DateTime.MinValue, 104, 15))
            {
                snapshot.LastTradeDate = DateTime.MaxValue;
            }

            // For example, with useWeight true and a Weight that fails Ⴍ, UnderlyingPrice is tried
            // next. If both values fail, the method returns null.
            double pointValue = useWeight ? snapshot.Weight : snapshot.UnderlyingPrice;
            if (!IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴍ(pointValue, 402, 448))
            {
                pointValue = useWeight ? snapshot.UnderlyingPrice : snapshot.Weight;
            }
            if (!IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴍ(pointValue, 247, 165))
            {
                return null;
            }
            if (IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.ႭႳ(snapshot.LastTradeDate, today, 118, 'V'))
            {
                return null;
            }

            string name;
            // A MaxValue date yields a name of the template plus the underlying's security name,
            // with no date. Other dates append the formatted last trade date.
            if (BloombergCurrencyForm2.AreDatesEqual(snapshot.LastTradeDate, DateTime.MaxValue, 684, 715))
            {
                name = RenameDialog.FormatText<object, string>(SecurityBuilder.BuildLookupText(998336833, 1, 15), JsonSerializerAdapter.GetSecurityName<Security>(underlying, 665, 655), 'ϫ', 'π');
            }
            else
            {
                name = SuspendedStrategy.FormatText<string, object, object>(HistogramSettingsControl.DecryptString(4, 4, 388007883), JsonSerializerAdapter.GetSecurityName<Security>(underlying, 918, 896), JsonSerializerAdapter.FormatDate<string>(ref snapshot.LastTradeDate, BloombergRateRow.DecodeString(1526011343, null, 7, typeof(PortfolioExposureChart.ChartViewMode)), 662, 660), 639, 548);
            }

            SymbolSelection symbol = new SymbolSelection();
            SecurityBuilder.SetSymbolName<SymbolSelection, string>(symbol, name, 'ľ', 'ĕ');
            symbol.LotSize = 1.0;
            symbol.PointValue = PortfolioSettingsForm.ComputeAbsoluteValue(pointValue, 945, 956);
            symbol.ImportTicker = snapshot.Label;

            UnderlyingFuture future = new UnderlyingFuture();
            future.Name = name;
            future.ExpiryDate = snapshot.LastTradeDate;
            // Only RiskFreeRate is set. No strike or foreign rate is assigned to the future.
            future.RiskFreeRate = 4.0;
            future.Symbol = symbol;
            future.Underlying = underlying;

            future.AbortDownloadThread();
            future.SetFixedPriceDecimalDigits(8);
            future.SetFixedMinTick(1E-08);
            underlying.AddFuture(future);
            return future;
        }

        /// <summary>
        /// Builds an UnderlyingETF and adds it to the strategy context rather than to the
        /// underlying. There are no price or date checks apart from using the snapshot price for
        /// the point value.
        /// </summary>
        public override Security CreateSecurityFromContext(ref StrategyContext context, ref Underlying underlying, ref OptionSeriesSnapshot snapshot)
        {
            // The context is rejected when it is null or when frmHedgeSettings.Ⴍ returns true for
            // it. The snapshot must also be non-null.
            if (context == null || IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴍ<StrategyContext>(context, 995, 1001) || snapshot == null)
            {
                return null;
            }
            if (underlying == null || VarSettingsPanel.IsSecurityDisposed<Security>(underlying, '̬', '̝'))
            {
                return null;
            }

            // The name is a template plus the underlying's security name, with no strike or date,
            // so the last trade date is never read here.
            string name = RenameDialog.FormatText<object, string>(AlignmentHelper.ႠႰ(typeof(PortfolioHistogramControl.StrategyValueClosure), 5L, 6, 785071685), JsonSerializerAdapter.GetSecurityName<Security>(underlying, 322, 340), 'w', '\\');

            SymbolSelection symbol = new SymbolSelection();
            SecurityBuilder.SetSymbolName<SymbolSelection, string>(symbol, name, 'ű', 'Ś');
            symbol.LotSize = 1.0;
            symbol.PointValue = PortfolioSettingsForm.ComputeAbsoluteValue(snapshot.UnderlyingPrice, 390, 395);
            symbol.ImportTicker = snapshot.Label;

            UnderlyingETF etf = new UnderlyingETF();
            BloombergCurrencyForm2.SetSecurityName<string, Security>(etf, name, '¤', 132);
            SeriesAccessor.ႤႼ<Security, SymbolSelection>(etf, symbol, 302, 'ĕ');
            // The underlying is only linked through this property. The registration below goes to
            // the context.
            etf.Underlying = underlying;

            etf.AbortDownloadThread();
            etf.SetFixedPriceDecimalDigits(8);
            etf.SetFixedMinTick(1E-08);
            // Precision and tick are fixed before the context sees the ETF, matching the order
            // used by the other builders.
            context.AddSecurity(etf);
            return etf;
        }
    }
}

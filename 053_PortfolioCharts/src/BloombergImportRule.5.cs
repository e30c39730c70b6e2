/*
 * Builds exotic touch-style FX option securities from an imported leg model and attaches them to
 * an underlying. Both builders follow the same path. They reject null or failing inputs and pick
 * the option class from the leg's text fields. They build a display name from looked-up format
 * strings and the underlying's price digits, and fill a symbol selection. They then copy barriers,
 * expiry, payout and the underlying's conventions onto the option before passing it to AddOption.
 * The first builder yields double-barrier touch or no-touch options, the second single-barrier
 * touch calls or puts, and bond creation returns null.
 */
using System;
using System.Globalization;

using galdaLio;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Underlyings;

namespace PortfolioCharts
{
    internal partial class BloombergImportRule : UnderlyingSecurityFactory
    {
        /// <summary>
        /// Returns null on any rejected input, otherwise the new option after it has been added to
        /// the underlying. The leg model is changed in place, so callers see the reordered Ask and
        /// Delta values.
        /// </summary>
        public override Security CreateNdfSecurity(ref Underlying m, ref OptionLegModel s)
        {
            if (m == null) return null;
            // Each check here returns null rather than throwing, so a failed check just skips this
            // leg.
            if (PortfolioSettingsControl2.IsSecurityDisposed<Security>(m, 'ɹ', 565)) return null;
            if (s == null) return null;

            DateTime ts = PortfolioPanel3.GetTimestamp('ς', 'υ');
            if (!JsonNetSerializer.CheckPrice(s.OpeningPrice, 448, 488)) return null;
            // The leg's LastUpdate later becomes the expiry, and here it is compared with the
            // timestamp taken just above.
            if (GreeksSettingsControl.IsEarlierDate(s.LastUpdate, ts, 807, '̄')) return null;
            if (!JsonNetSerializer.CheckPrice(s.Ask, 103, 79)) return null;
            if (!JsonNetSerializer.CheckPrice(s.Delta, 676, 652)) return null;


            // Undefined means no text pattern matched, and it survives only to trigger the
            // rejection below.
            BarrierState tl = BarrierState.Undefined;

            // A null Exchange or Currency is treated as empty here, so it falls through to the
            // empty-field default below.
            if ((s.Exchange ?? string.Empty).ToUpper().Contains(PortfolioWorkspaceControl.LookupStringB('õ', 8, 864651486))
                && (s.Currency ?? string.Empty).ToUpper().Contains(PortfolioWorkspaceControl.LookupStringB('#', 4, 864651474)))
                tl = BarrierState.Touch;

            // This test runs after the first, so a leg matching both patterns ends up as NoTouch.
            if ((s.Exchange ?? string.Empty).ToUpper().Contains(PortfolioWorkspaceControl.LookupStringB('¬', 4, 864651437))
                && (s.Currency ?? string.Empty).ToUpper().Contains(PortfolioWorkspaceControl.LookupStringB('x', 2, 864651435)))
                tl = BarrierState.NoTouch;

            // Both fields empty defaults to Touch. If only one is empty and nothing matched, the
            // leg is rejected.
            if (tl == BarrierState.Undefined && string.IsNullOrEmpty(s.Exchange) && string.IsNullOrEmpty(s.Currency))
                tl = BarrierState.Touch;

            if (tl == BarrierState.Undefined) return null;


            // Either date being set selects the window classes and later copies both dates, even
            // one still at MinValue.
            bool window = s.StartDate != DateTime.MinValue || s.EndDate != DateTime.MinValue;


            // Orders the pair so Ask holds the lower value. For example, Ask 1.25 and Delta 1.10
            // become Ask 1.10 and Delta 1.25, which gives a strike of 1.175 below. Equal values
            // are swapped with no effect.
            if (s.Ask >= s.Delta)
            {
                double tmp1 = s.Ask;
                s.Ask = s.Delta;
                s.Delta = tmp1;
            }


            // Builds the number format for the barrier levels. With 4 price digits on the
            // underlying, a looked-up separator and five '#' characters are appended, so the name
            // shows one digit more than the underlying.
            string ___ = CorrelationPartControl.ResolveText(20, null, 3, 659709734);
            if (HedgeSettingsPanel.GetPriceDecimalDigits<Security>(m, 251, 175) > 0)
                ___ = string.Concat(___, PortfolioRecord.DecodeString(null, 3, 491053160, 'n'), new string('#', HedgeSettingsPanel.GetPriceDecimalDigits<Security>(m, 216, 140) + 1));


            // The same name text is given to both the symbol selection and the option, so the two
            // stay matched.
            string trg = string.Format(PortfolioWorkspaceControl.LookupString(2016742342, 8, null, '!'),
                string.Concat(window ? ImportHelper.ResolveString(840861378, 5, null, typeof(PortfolioWorkspace)) : string.Empty,
                    (tl == BarrierState.Touch) ? HedgeHistoryPanel.DecodeString(null, 4, 1728779981, '\u001B') : IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(5, 1365469696, typeof(IxroLio.Portfolio.ctlIxroLioPortfolio.PortfolioViewType))),
                s.Ask.ToString(___, CultureInfo.InvariantCulture),
                s.Delta.ToString(___, CultureInfo.InvariantCulture),
                s.LastUpdate);


            var v = new DataFeed.SymbolSelection();
            PortfolioWorkspace.SetSymbolName<DataFeed.SymbolSelection, string>(v, trg, '̩', 801);
            v.LotSize = 1;
            v.PointValue = PortfolioPanel.ApplyMathFunction(s.OpeningPrice, 'ϰ', 919);
            v.ImportTicker = s.SessionToken;


            Option o = null;

            // Four classes are possible, chosen by whether a window is set and by the touch state.
            if (window)
            {
                if (tl == BarrierState.Touch) o = new FXOptionDoubleTouchWindow();
                else o = new FXOptionDoubleNoTouchWindow();
            }
            else
            {
                if (tl == BarrierState.Touch) o = new FXOptionDoubleTouch();
                else o = new FXOptionDoubleNoTouch();
            }


            IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.SetSecurityName<string, Security>(o, trg, 460, 'Ǝ');

            // Copies the underlying's current Last price once, and it is not tracked afterwards.
            o.UnderlyingPrice = ((Security)m).Last;

            ((Security)o).ExpiryDate = s.LastUpdate;
            o.Exotic = true;
            // The strike is the midpoint of the two barriers, which are already ordered lower then
            // upper.
            o.Strike = (s.Ask + s.Delta) / 2;
            o.LowerBarrier = s.Ask;
            o.UpperBarrier = s.Delta;

            ((Security)o).ExoticPayout_AssetCurrency = s.OpeningPrice;
            ((Security)o).Symbol = v;
            ((Security)o).SetFixedPriceDecimalDigits(8);
            ((Security)o).SetFixedMinTick(1e-8);

            ((Security)o).OptionPremiumConvention = ((Security)m).ExoticOptionPremiumConvention;
            ((Security)o).OptionDeltaConvention = ((Security)m).OptionDeltaConvention;
            ((Security)o).OptionPaymentForeignDomestic = ((Security)m).OptionPaymentForeignDomestic;

            if (window)
            {
                ((Security)o).WindowStartDate = s.StartDate;
                ((Security)o).WindowEndDate = s.EndDate;
            }

            // AddOption takes the option by ref, so the value returned is whatever o holds after
            // the call.
            m.AddOption(ref o);

            return o;
        }

        /// <summary>
        /// Reads the option direction from the leg's Exchange text and builds a single-barrier
        /// option at the Ask level. The rewritten Exchange is stored back on the leg model.
        /// </summary>
        public override Security CreateFxSpotSecurity(ref Underlying m, ref OptionLegModel s)
        {
            if (m == null) return null;
            if (PortfolioSettingsControl2.IsSecurityDisposed<Security>(m, '̞', 850)) return null;
            if (s == null) return null;
            if (string.IsNullOrEmpty(s.Exchange)) return null;


            // Normalizes the text before comparison. Each '&' becomes a space and one looked-up
            // text is replaced by another. The result is then trimmed and uppercased.
            s.Exchange = s.Exchange.Replace('&', ' ')
                .Replace(PortfolioRecord.DecodeString(null, 3, 491053173, 'à'), HedgeSettingsPanel.DecryptString(1272593951, 1, typeof(IxroLio.Portfolio.ctlIxroLioPortfolio.ViewState)))
                .Trim()
                .ToUpper();


            string kind = s.Exchange;

            // Two accepted spellings map to Put and two to Call. Exact equality is used here,
            // unlike the Contains tests in the other builder.
            if (kind == IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(19, 692730553, null, 2)
                || kind == HedgeHistoryPanel.DecodeString(null, 5, 1728779995, '¹'))
                s.Series = DataFeed.OptionSeries.Put;
            else if (kind == PortfolioWorkspaceControl.LookupStringB('u', 7, 864651484)
                || kind == PortfolioRecord.DecodeString(null, 5, 491053177, 'µ'))
                s.Series = DataFeed.OptionSeries.Call;

            // When no spelling matches, Series keeps whatever value the caller passed in, so only
            // a leg arriving with None is rejected here.
            if (s.Series == DataFeed.OptionSeries.None) return null;


            DateTime ts = PortfolioPanel3.GetTimestamp('̮', '̩');
            if (!JsonNetSerializer.CheckPrice(s.OpeningPrice, 862, 886)) return null;
            if (GreeksSettingsControl.IsEarlierDate(s.LastUpdate, ts, 538, 'ȹ')) return null;
            // Only Ask is checked because it is the single barrier level, and Delta is not used in
            // this builder.
            if (!JsonNetSerializer.CheckPrice(s.Ask, 7, 47)) return null;


            string ___ = CorrelationPartControl.ResolveText(17, null, 0, 659709733);
            if (HedgeSettingsPanel.GetPriceDecimalDigits<Security>(m, 520, 604) > 0)
                ___ = string.Concat(___, PortfolioRecord.DecodeString(null, 3, 491053160, '\u008E'), new string('#', HedgeSettingsPanel.GetPriceDecimalDigits<Security>(m, 278, 322) + 1));


            // Unlike the other builder, LastUpdate is formatted with its own looked-up format text
            // rather than passed to the format as a raw date.
            string trg = string.Format(ImportHelper.ResolveString(840861376, 3, null, typeof(HedgeSummaryPanel.WindowClosingHandler)),
                (s.Series == DataFeed.OptionSeries.Call) ? PortfolioRecord.DecodeString(null, 4, 491053192, 'á') : CorrelationPartControl.ResolveText(5, null, 3, 659709678),
                s.Ask.ToString(___, CultureInfo.InvariantCulture),
                s.LastUpdate.ToString(IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(4, 1365469642, typeof(UnderlyingSecurityFactory.BarListCache))));


            var _ = new DataFeed.SymbolSelection();
            PortfolioWorkspace.SetSymbolName<DataFeed.SymbolSelection, string>(_, trg, 'ʌ', 644);
            _.LotSize = 1;
            _.PointValue = PortfolioPanel.ApplyMathFunction(s.OpeningPrice, '\u00AD', 202);
            _.ImportTicker = s.SessionToken;


            Option o = null;

            // Any series other than Call that gets this far is Put, so the put class is built.
            if (s.Series == DataFeed.OptionSeries.Call) o = new FXOptionTouchCall();
            else o = new FXOptionTouchPut();


            IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.SetSecurityName<string, Security>(o, trg, 412, 'Ǟ');
            o.UnderlyingPrice = ((Security)m).Last;

            ((Security)o).ExpiryDate = s.LastUpdate;
            o.Exotic = true;
            o.Strike = s.Ask;

            // A call gets only an upper barrier and a put only a lower one. The other barrier
            // stays at the new option's default.
            if (s.Series == DataFeed.OptionSeries.Call) o.UpperBarrier = s.Ask;
            else o.LowerBarrier = s.Ask;

            ((Security)o).ExoticPayout_AssetCurrency = s.OpeningPrice;
            ((Security)o).Symbol = _;
            ((Security)o).SetFixedPriceDecimalDigits(8);
            ((Security)o).SetFixedMinTick(1e-8);

            ((Security)o).OptionPremiumConvention = ((Security)m).ExoticOptionPremiumConvention;
            ((Security)o).OptionDeltaConvention = ((Security)m).OptionDeltaConvention;
            ((Security)o).OptionPaymentForeignDomestic = ((Security)m).OptionPaymentForeignDomestic;

            m.AddOption(ref o);

            return o;
        }

        /// <summary>
        /// Always returns null, so bond legs produce no security.
        /// </summary>
        public override Security CreateBondSecurity(ref Underlying m, ref OptionLegModel s)
        {
            return null;
        }
    }
}

/*
 * Turns the values held in an OptionPanelState into new securities attached to an Underlying:
 * touch options, double knock-out barrier options and futures. Each builder follows the same path.
 * It rejects a null or disposed underlying and a null state, then runs field and date checks that
 * return null on failure. It then builds a display name and a SymbolSelection with lot size 1 and
 * a point value equal to the absolute LowerBound, creates the security, registers it with the
 * underlying and returns it. Some builders rewrite fields of the passed state (Subtitle, Series,
 * Symbol), so a later rejection can still leave the state changed.
 */
using System;
using System.Globalization;
using galdaLio;
using DataFeed;
using galdaLio.Underlyings;
using galdaLio.Options.FX;

namespace PortfolioCharts
{
    internal sealed partial class SecurityFactory : SecurityPricer
    {

        /// <summary>
        /// Builds an FX touch call or touch put from the state and adds it to m, returning null as
        /// soon as any check fails. Here Series is derived from the subtitle text rather than read
        /// as given.
        /// </summary>
        public override Security CreateUnsupportedSecurity(ref Underlying m, ref OptionPanelState ex)
        {
            DateTime today;
            string optionType;
            string priceFormat;
            string name;
            SymbolSelection symbol;
            galdaLio.Options.Option c = null;

            if (m == null) return null;
            if (HedgeChartControl.IsSecurityDisposed(m, 250, 160)) return null;

            if (ex == null) return null;

            // A subtitle that satisfies this check stops the build before the subtitle is
            // rewritten.
            if (IxroLio.Portfolio.Resources.Controls.ctlExpositionByExpiryHistogram.Ⴄ(ex.Subtitle, 'P', '\u0005'))
                return null;

            // The subtitle is passed through a chain of text helpers, one of which is given a
            // comma and an empty string. The result is stored back into ex, so the caller sees the
            // rewritten text even if a later check rejects the state.
            ex.Subtitle = BloombergImportForm.NormalizeText(
                BloombergImportForm.NormalizeText(
                    TextDecoder.ReplaceOrSave(
                        HistoryMeshDialog.ReplaceChars(ex.Subtitle, '&', ' ', '\u039F', 1001),
                        ",",
                        string.Empty,
                        920, 960),
                    825, 827),
                70, 69);

            // Two subtitle matches set PUT and two others set CALL. When none match, Series keeps
            // whatever value it already had.
            optionType = ex.Subtitle;
            if (PortfolioTabsControl.AreStringsEqual(optionType, ReflectionHelper.ႥႷ(13, 8, typeof(SimulationChartPanel2.StrategyGreekCapture), 27349132), 216, 181)
                || PortfolioTabsControl.AreStringsEqual(optionType, ChartPartControl3.DecodeString(4, typeof(SimulationChartPanel.HighlightKey), typeof(HedgeSettingsControl), 1105045016), 761, 660))
            {
                ex.Series = OptionSeries.PUT;
            }
            else if (PortfolioTabsControl.AreStringsEqual(optionType, ChartPartControl2.DecodeString(2, 1813050941, typeof(CashFlowChartPart), 15L), 1014, 923)
                || PortfolioTabsControl.AreStringsEqual(optionType, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴄ(3, 4, 456479384), 896, 1005))
            {
                ex.Series = OptionSeries.CALL;
            }

            // Only reached with NONE when no match applied and the state arrived with NONE.
            if (ex.Series == OptionSeries.NONE) return null;

            // The timestamp is taken once and used only to compare against EndDate. Any failing
            // check on LowerBound, EndDate or Gamma returns null before anything is created.
            today = PortfolioTabsControl.GetTimestamp(877, '\u0301');
            if (!MouseArgsHelper.ႰႰ(ex.LowerBound, 414, 442)) return null;
            if (BloombergImportForm.CompareDates(ex.EndDate, today, 297, 361)) return null;
            if (!MouseArgsHelper.ႰႰ(ex.Gamma, 195, 231)) return null;

            // The price format starts from a base string. When the underlying has decimal digits,
            // it is joined with a second piece and a run of '#' one longer than the digit count,
            // so 4 digits give "#####".
            priceFormat = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(0, 1271193173, null, typeof(BloombergImportForm.ActionState));
            if (StrategyChartPart.GetPriceDecimalDigits(m, 307, 360) > 0)
            {
                priceFormat = BloombergImportForm.JoinValues(
                    priceFormat,
                    IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴄ(5, 0, 456479465),
                    new string('#', StrategyChartPart.GetPriceDecimalDigits(m, 612, 575) + 1),
                    '\u0094', '\u00A1');
            }

            // The name fills a decoded format with a call or put label chosen from Series, Gamma
            // rendered with priceFormat, and the formatted EndDate.
            name = PortfolioColorSettingsControl2.FormatString<string, object, object, object>(
                ChartPartControl2.DecodeString(2, 1813050907, typeof(ChartPartControl4), 15L),
                ex.Series == OptionSeries.CALL
                    ? BloombergSecurityImporter.DecodeString('\u001D', 790973027, null, 1)
                    : ChartPartControl3.DecodeString(1, typeof(ChartPartControl3.PriceAverage), typeof(IxroLio.Portfolio.ctlIxroLioPortfolio), 1105045445),
                ex.Gamma.ToString(priceFormat, PortfolioChartControl2.GetInvariantCulture('\u03ED', 989)),
                ControlHelper2.FormatDate(ref ex.EndDate, TextDecoder.LookupString(1020528883, 2, 6), '\u02B7', 652),
                502, 454);

            // PointValue is the absolute LowerBound, so a LowerBound of -500 gives 500, while the
            // payout set below keeps the sign.
            symbol = new SymbolSelection
            {
                Name = name,
                LotSize = 1,
                PointValue = Math.Abs(ex.LowerBound),
                ImportTicker = ex.Label
            };

            // CALL builds a touch call and every other value a touch put; only CALL and PUT get
            // past the NONE check.
            if (ex.Series == OptionSeries.CALL)
            {
                c = new galdaLio.Options.FX.FXOptionTouchCall();
            }
            else
            {
                c = new FXOptionTouchPut();
            }

            if (c == null)
                return null;

            c.Name = name;
            c.UnderlyingPrice = m.Last;

            c.ExpiryDate = ex.EndDate;
            c.Exotic = true;
            // Gamma serves both as strike and as the single barrier: the upper barrier for calls
            // and the lower barrier for puts.
            c.Strike = ex.Gamma;

            if (ex.Series == OptionSeries.CALL)
            {
                c.UpperBarrier = ex.Gamma;
            }
            else
            {
                c.LowerBarrier = ex.Gamma;
            }

            // The payout in asset currency takes LowerBound with its sign, unlike PointValue.
            c.ExoticPayout_AssetCurrency = ex.LowerBound;

            c.Symbol = symbol;

            // Eight fixed decimal digits match the fixed minimum tick of 0.00000001, one unit in
            // the eighth decimal place.
            c.SetFixedPriceDecimalDigits(8);
            c.SetFixedMinTick(0.00000001);

            // Premium, delta and payment conventions are all taken from the underlying m.
            c.OptionPremiumConvention = m.OptionPremiumConvention;
            c.OptionDeltaConvention = m.OptionDeltaConvention;
            c.OptionPaymentForeignDomestic = m.OptionPaymentForeignDomestic;

            // c is passed by reference, so the value returned is whatever c holds after AddOption.
            m.AddOption(ref c);

            return c;
        }

        public override Security CopyTableEntry(ref Underlying m, ref OptionPanelState ex)
        {
            return null;
        }

        /// <summary>
        /// Builds a European double knock-out call or put, with barriers from Gamma and Vega and
        /// the strike from StepSize, and adds it to m. Unlike the touch builder, Series must
        /// already be set; only the subtitle and symbol text are rewritten.
        /// </summary>
        public override Security MaskTableEntry(ref Underlying m, ref OptionPanelState ex)
        {
            DateTime today;
            string text;
            string priceFormat;
            string barrierText;
            string name;
            double Bu, Bd;
            galdaLio.Options.Option c = null;

            if (m == null) return null;
            if (HedgeChartControl.IsSecurityDisposed(m, 375, 301)) return null;

            if (ex == null) return null;
            if (ex.Series == OptionSeries.NONE) return null;

            // StepSize, LowerBound, Gamma and Vega each pass a helper check, and EndDate is
            // compared with the current timestamp. Any failure returns null before ex is modified.
            today = PortfolioTabsControl.GetTimestamp(20, '8');
            if (!MouseArgsHelper.ႰႰ(ex.StepSize, 657, 693)) return null;
            if (!MouseArgsHelper.ႰႰ(ex.LowerBound, 604, 632)) return null;
            if (BloombergImportForm.CompareDates(ex.EndDate, today, 724, 660)) return null;
            if (!MouseArgsHelper.ႰႰ(ex.Gamma, 135, 163)) return null;
            if (!MouseArgsHelper.ႰႰ(ex.Vega, 178, 150)) return null;

            // Both Subtitle and Symbol go through the same chain of text helpers used by the touch
            // builder and are written back to ex.
            ex.Subtitle = BloombergImportForm.NormalizeText(
                BloombergImportForm.NormalizeText(
                    TextDecoder.ReplaceOrSave(
                        HistoryMeshDialog.ReplaceChars(ex.Subtitle, '&', ' ', '\u0178', 270),
                        ",",
                        string.Empty,
                        18, 74),
                    572, 574),
                234, 233);

            ex.Symbol = BloombergImportForm.NormalizeText(
                BloombergImportForm.NormalizeText(
                    TextDecoder.ReplaceOrSave(
                        HistoryMeshDialog.ReplaceChars(ex.Symbol, '&', ' ', '\u038F', 1017),
                        ",",
                        string.Empty,
                        696, 736),
                    911, 909),
                948, 951);

            barrierText = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴄ(25, 3, 456479382);
            // Bd and Bu come from two helpers over Gamma and Vega and become the lower and upper
            // barriers. The name also lists them in that order after barrierText.
            Bd = VarSettingsControl.Min(ex.Gamma, ex.Vega, 'i', 8);
            Bu = OptionPanelState.ComputeMaximum(ex.Gamma, ex.Vega, 18, 83);

            // A subtitle matching either of two strings is logged as an error together with
            // ex.Label and rejects the state. The symbol gets the same test next, with its own
            // message.
            text = ex.Subtitle;
            if (PortfolioTabsControl.AreStringsEqual(text, ReflectionHelper.ႥႷ(11, 5, typeof(PortfolioSettingsPanel), 27349121), 1007, 898)
                || PortfolioTabsControl.AreStringsEqual(text, ChartPartControl2.DecodeString(2, 1813050941, typeof(ChartPartControl.OffsetCalculator), 10L), 206, 163))
            {
                LogErrorFormat<zalneBex.Logger, string, object>(
                    IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.GetDebugger(390, 433),
                    IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴄ(22, 6, 456479380),
                    ex.Label,
                    651, 696);
                return null;
            }

            text = ex.Symbol;
            if (PortfolioTabsControl.AreStringsEqual(text, ReflectionHelper.ႥႷ(13, 1, typeof(StrategyChartPart.ChartViewMode), 27349125), 5, 104)
                || PortfolioTabsControl.AreStringsEqual(text, ChartPartControl2.DecodeString(5, 1813050938, typeof(ChartPartControl3.PriceAverage), 8L), 712, 677))
            {
                LogErrorFormat<zalneBex.Logger, string, object>(
                    IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.GetDebugger(638, 585),
                    IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴄ(3, 7, 456479381),
                    ex.Label,
                    660, 679);
                return null;
            }

            // Series was checked against NONE above, so one of the two branches normally assigns
            // c.
            if (ex.Series == OptionSeries.CALL)
            {
                c = new FXOptionEuropeanCallBarrierDoubleOut();
            }
            else if (ex.Series == OptionSeries.PUT)
            {
                c = new FXOptionEuropeanPutBarrierDoubleOut();
            }

            if (c == null)
                return null;

            // The price format is built as in the touch builder: a base string, then '#' repeated
            // digit count plus one when the underlying has decimal digits.
            priceFormat = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(2, 1271193175, null, typeof(ExoticKind));
            if (StrategyChartPart.GetPriceDecimalDigits(m, 231, 188) > 0)
            {
                priceFormat = BloombergImportForm.JoinValues(
                    priceFormat,
                    IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴄ(11, 5, 456479468),
                    new string('#', StrategyChartPart.GetPriceDecimalDigits(m, 301, 374) + 1),
                    '\u02E3', '\u02D6');
            }

            // The decoded format is filled with six values: the call or put label, the strike from
            // StepSize, the formatted EndDate, barrierText, Bd and Bu. All numbers use priceFormat
            // in the invariant culture.
            name = string.Format(
                BloombergSecurityImporter.DecodeString('\u00B3', 790972946, null, 7),
                ex.Series == OptionSeries.CALL
                    ? IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(8, 1271191986, null, typeof(CashFlowChartPart.DelegateCache))
                    : ChartPartControl2.DecodeString(1, 1813050934, typeof(JsonSerializerAdapter), 6L),
                ex.StepSize.ToString(priceFormat, PortfolioChartControl2.GetInvariantCulture('\u03FC', 972)),
                ControlHelper2.FormatDate(ref ex.EndDate, TextDecoder.LookupString(1020528882, 4, 7), '\u02C4', 767),
                barrierText,
                Bd.ToString(priceFormat, CultureInfo.InvariantCulture),
                Bu.ToString(priceFormat, CultureInfo.InvariantCulture));

            c.Name = name;
            // Here the strike is StepSize, while Gamma only feeds the barriers.
            c.Strike = ex.StepSize;
            c.UnderlyingPrice = m.Last;

            c.ExpiryDate = ex.EndDate;
            c.Exotic = true;

            c.LowerBarrier = Bd;
            c.UpperBarrier = Bu;

            // The symbol fields follow the touch builder: lot size 1, point value |LowerBound| and
            // ticker from Label.
            c.Symbol = new SymbolSelection
            {
                Name = name,
                LotSize = 1,
                PointValue = Math.Abs(ex.LowerBound),
                ImportTicker = ex.Label
            };

            // Precision is fixed at eight digits with a tick of 0.00000001, as for the touch
            // options, and the conventions again come from m.
            c.SetFixedPriceDecimalDigits(8);
            c.SetFixedMinTick(0.00000001);

            c.OptionPremiumConvention = m.OptionPremiumConvention;
            c.OptionDeltaConvention = m.OptionDeltaConvention;
            c.OptionPaymentForeignDomestic = m.OptionPaymentForeignDomestic;

            // As in the touch builder, c is registered with m by reference before it is returned.
            m.AddOption(ref c);

            return c;
        }

        /// <summary>
        /// Builds an UnderlyingFuture on m that expires at EndDate. Only LowerBound and EndDate are
        /// checked before it is created.
        /// </summary>
        public override Security CreateFutureSecurity(
            ref Underlying m,
            ref OptionPanelState ex,
            bool strict
            )
        {
            DateTime today;
            string name;
            UnderlyingFuture vp = null;

            if (m == null) return null;
            if (HedgeChartControl.IsSecurityDisposed(m, 462, 404)) return null;

            if (ex == null) return null;

            today = PortfolioTabsControl.GetTimestamp(279, '\u013B');
            if (!MouseArgsHelper.ႰႰ(ex.LowerBound, 775, 803)) return null;
            if (BloombergImportForm.CompareDates(ex.EndDate, today, 542, 606)) return null;

            // The name fills a decoded format with a name taken from m and the formatted EndDate,
            // so no option fields enter it.
            name = PortfolioSettingsPanel3.FormatText<string, object, object>(
                IxroLio.Portfolio.Properties.Resources.DecodeString(3, 1854806756, 6L),
                IxroLio.Portfolio.Views.ctlViewHistoryMesh.GetName(m, '\u026F', 625),
                ControlHelper2.FormatDate(ref ex.EndDate, TextDecoder.LookupString(1020528882, 14, 7), '\u0364', 863),
                250, 169);

            var s = new SymbolSelection
            {
                Name = name,
                LotSize = 1,
                PointValue = Math.Abs(ex.LowerBound),
                ImportTicker = ex.Label
            };

            // RiskFreeRate is fixed at 4 rather than taken from m, and Underlying links the future
            // back to m.
            vp = new UnderlyingFuture
            {
                Name = name,
                ExpiryDate = ex.EndDate,
                RiskFreeRate = 4,
                Symbol = s,
                Underlying = m
            };

            if (vp != null)
            {
                // AbortDownloadThread is called on the new future before AddFuture attaches it to
                // m.
                vp.AbortDownloadThread();
                m.AddFuture(vp);
            }

            return vp;
        }

    }
}

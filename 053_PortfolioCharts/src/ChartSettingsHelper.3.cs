/*
 * Turns an OptionLegModel and its Underlying into a concrete Security, as overrides of
 * UnderlyingSecurityFactory. Three builders create a forward, a Black-Scholes call or put, or a
 * future and register it on the underlying; a fourth creates an ETF and adds it to a
 * StrategyContext; the remaining overrides return null. Each builder runs the same sequence: guard
 * checks that return null on rejection, a composed display name, a SymbolSelection with lot size
 * 1, a point value and leg.SessionToken as import ticker, then the security with fixed 8 price
 * digits and 1E-08 minimum tick before it is added to its owner.
 */
using galdaLio;
using galdaLio.Options;
using galdaLio.Underlyings;
using elbeRen;
using DataFeed;
using System;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;
using IxroLio.Portfolio.Resources.Controls;
using galdaLio.Strategies;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class ChartSettingsHelper : UnderlyingSecurityFactory
    {
        /// <summary>
        /// Builds an UnderlyingForward whose strike is leg.HighPrice and whose expiry is
        /// leg.LastUpdate. Returns null, with nothing added, if the underlying is null or fails the
        /// IsSecurityDisposed test, if the leg is null, if HighPrice or OpeningPrice fails
        /// CheckPrice, or if the IsEarlierDate test on LastUpdate against the current timestamp
        /// holds.
        /// </summary>
        public override Security CreateFutureSecurity(ref Underlying underlying, ref OptionLegModel leg)
        {
            // The null test comes before IsSecurityDisposed so that call never receives a null
            // underlying.
            if (underlying == null)
            {
                return null;
            }
            if (PortfolioSettingsControl2.IsSecurityDisposed<Security>(underlying, 'ʌ', 704))
            {
                return null;
            }
            if (leg == null)
            {
                return null;
            }

            DateTime today = PortfolioPanel3.GetTimestamp('ʯ', 'ʨ');
            if (!JsonNetSerializer.CheckPrice(leg.HighPrice, 448, 488))
            {
                return null;
            }
            if (!JsonNetSerializer.CheckPrice(leg.OpeningPrice, 702, 662))
            {
                return null;
            }
            if (GreeksSettingsControl.IsEarlierDate(leg.LastUpdate, today, 655, 'ʬ'))
            {
                return null;
            }

            // Starts from a base price format; when the underlying reports more than zero price
            // decimal digits, a decoded piece plus digits+1 '#' characters is appended. For
            // example, 2 digits gives "###".
            string format = CorrelationPartControl.ResolveText(29, null, 7, 659709730);
            if (HedgeSettingsPanel.GetPriceDecimalDigits<Security>(underlying, 492, 440) > 0)
            {
                format = HedgeSettingsPanel2.ConcatStrings<string, string, string>(format, PortfolioRecord.DecodeString(null, 5, 491053166, '\u008E'), new string('#', HedgeSettingsPanel.GetPriceDecimalDigits<Security>(underlying, 450, 406) + 1), 'ò', 145);
            }

            string name = ImportHelper.DecodeText(840861351, 1, null, typeof(PortfolioTextKeys)) as string;
            // The name is the decoded prefix, then the strike formatted with the invariant culture
            // so the decimal separator does not follow the machine locale, then a decoded
            // separator, then the expiry date.
            name = HedgeSettingsPanel2.ConcatStrings<string, string, string>(name, leg.HighPrice.ToString(format, PortfolioHistoryControl.GetInvariantCulture('x', 'p')), HedgeSettingsPanel.DecryptString(1272593949, 3, typeof(StrategyPartControl.WorkflowGridPanel.ConditionHolder2)), 'ß', 188);
            name = HedgeSummaryPanel.JoinStrings<string, string>(name, PortfolioWorkspaceControl.FormatDate<string>(ref leg.LastUpdate, ctlViewHistoryMesh.ResolveCachedText(3, 1365469645, typeof(GallalorImport.PositionRecord)), 'a', 95), 281, 348);

            SymbolSelection symbol = new SymbolSelection();
            PortfolioWorkspace.SetSymbolName<SymbolSelection, string>(symbol, name, 'ȁ', 521);
            symbol.LotSize = 1.0;
            // Unlike CreateSecurityWithStrike, the point value comes from leg.OpeningPrice passed
            // through ApplyMathFunction, not from a caller-supplied value.
            symbol.PointValue = PortfolioPanel.ApplyMathFunction(leg.OpeningPrice, 'Ǭ', 395);
            symbol.ImportTicker = leg.SessionToken;

            UnderlyingForward forward = new UnderlyingForward();
            forward.Name = name;
            forward.ExpiryDate = leg.LastUpdate;
            forward.Strike = leg.HighPrice;
            forward.RiskFreeRate = OptionCalc.DEFAULT_RISK_FREE_RATE;
            forward.ForeignRiskFreeRate = OptionCalc.DEFAULT_RISK_FREE_RATE;
            forward.Symbol = symbol;
            forward.Underlying = underlying;

            // These steps run before AddForward, so the forward already has its fixed 8-digit
            // precision and 1E-08 tick when the underlying receives it.
            forward.AbortDownloadThread();
            forward.SetFixedPriceDecimalDigits(8);
            forward.SetFixedMinTick(1E-08);
            underlying.AddForward(forward);
            return forward;
        }

        /// <summary>
        /// Builds a call or put option from the leg. Apart from the guards shared with
        /// CreateFutureSecurity, it also returns null when leg.Series is None; any non-None series
        /// other than Call produces a put.
        /// </summary>
        public override Security CreateSecurityWithStrike(ref Underlying underlying, ref OptionLegModel leg, double pointValue)
        {
            if (underlying == null)
            {
                return null;
            }
            if (PortfolioSettingsControl2.IsSecurityDisposed<Security>(underlying, '\u009D', 209))
            {
                return null;
            }
            if (leg == null)
            {
                return null;
            }
            if (leg.Series == OptionSeries.None)
            {
                return null;
            }

            DateTime today = PortfolioPanel3.GetTimestamp('÷', 'ð');
            if (!JsonNetSerializer.CheckPrice(leg.HighPrice, 52, 28))
            {
                return null;
            }
            if (!JsonNetSerializer.CheckPrice(leg.OpeningPrice, 464, 504))
            {
                return null;
            }
            if (GreeksSettingsControl.IsEarlierDate(leg.LastUpdate, today, 260, 'ħ'))
            {
                return null;
            }

            string format = CorrelationPartControl.ResolveText(17, null, 6, 659709731);
            if (HedgeSettingsPanel.GetPriceDecimalDigits<Security>(underlying, 588, 536) > 0)
            {
                // Unlike the forward path, the base format is replaced here rather than extended:
                // the result is only the decoded piece joined to the '#' run.
                format = HedgeSummaryPanel.JoinStrings<string, string>(PortfolioRecord.DecodeString(null, 2, 491053161, 'K'), new string('#', HedgeSettingsPanel.GetPriceDecimalDigits<Security>(underlying, 1009, 933) + 1), 826, 895);
            }

            string name;
            Option option;
            // Call and put differ only in the decoded name prefix and the concrete Black-Scholes
            // class. The strike and date parts are formatted the same way in both.
            if (leg.Series == OptionSeries.Call)
            {
                name = GallalorImport.JoinText<object, object, string>(ItemPickerForm.LookUpString(null, 1379919580, null, 4), leg.HighPrice.ToString(format, PortfolioHistoryControl.GetInvariantCulture('z', 'r')), PortfolioWorkspaceControl.FormatDate<string>(ref leg.LastUpdate, ctlViewHistoryMesh.ResolveCachedText(1, 1365469647, typeof(OptionTextKeys)), 'ò', 204), 981, '\u03A2');
                option = new OptionBlackScholesCall();
            }
            else
            {
                name = GallalorImport.JoinText<object, object, string>(CorrelationPartControl.ResolveText(0, null, 0, 659709757), leg.HighPrice.ToString(format, PortfolioHistoryControl.GetInvariantCulture('ĕ', 'ĝ')), PortfolioWorkspaceControl.FormatDate<string>(ref leg.LastUpdate, ctlViewHistoryMesh.ResolveCachedText(3, 1365469645, typeof(FrmHedgeSettings.HedgeOptionRow)), 'ʝ', 675), 69, '2');
                option = new OptionBlackScholesPut();
            }

            double legPointValue;
            // The caller's pointValue wins when it passes CheckPrice; otherwise leg.OpeningPrice
            // is used unchecked beyond the earlier guard. For example, a failing pointValue with
            // OpeningPrice -100 gives PointValue 100 after Math.Abs.
            if (JsonNetSerializer.CheckPrice(pointValue, 133, 173))
            {
                legPointValue = pointValue;
            }
            else
            {
                legPointValue = leg.OpeningPrice;
            }

            SymbolSelection symbol = new SymbolSelection();
            PortfolioWorkspace.SetSymbolName<SymbolSelection, string>(symbol, name, 'ξ', 950);
            symbol.LotSize = 1.0;
            symbol.PointValue = Math.Abs(legPointValue);
            symbol.ImportTicker = leg.SessionToken;

            option.Name = name;
            option.Strike = leg.HighPrice;
            // The option's underlying price is copied from underlying.Last when it is created, so
            // it is a snapshot rather than a link to the underlying.
            option.UnderlyingPrice = underlying.Last;
            option.ExpiryDate = leg.LastUpdate;
            option.Symbol = symbol;
            option.SetFixedPriceDecimalDigits(8);
            option.SetFixedMinTick(1E-08);
            // The option is passed by reference, so AddOption can replace the instance that this
            // method then returns.
            underlying.AddOption(ref option);
            return option;
        }

        public override Security CreateOptionSecurity(ref Underlying underlying, ref OptionLegModel leg)
        {
            return null;
        }

        public override Security CreateSwapSecurity(ref Underlying underlying, ref OptionLegModel leg)
        {
            return null;
        }

        public override Security CreateForwardSecurity(ref Underlying underlying, ref OptionLegModel leg)
        {
            return null;
        }

        public override Security CreateNdfSecurity(ref Underlying underlying, ref OptionLegModel leg)
        {
            return null;
        }

        public override Security CreateFxSpotSecurity(ref Underlying underlying, ref OptionLegModel leg)
        {
            return null;
        }

        public override Security CreateBondSecurity(ref Underlying underlying, ref OptionLegModel leg)
        {
            return null;
        }

        public override Security CreateDepositSecurity(ref Underlying underlying, ref OptionLegModel leg)
        {
            return null;
        }

        /// <summary>
        /// Builds an UnderlyingFuture. preferVolume decides whether leg.Volume or leg.OpeningPrice
        /// is tried first as the point value.
        /// </summary>
        public override Security CreateSecurityWithFlag(ref Underlying underlying, ref OptionLegModel leg, bool preferVolume)
        {
            if (underlying == null)
            {
                return null;
            }
            if (PortfolioSettingsControl2.IsSecurityDisposed<Security>(underlying, 'Θ', 980))
            {
                return null;
            }
            if (leg == null)
            {
                return null;
            }

            DateTime today = PortfolioPanel3.GetTimestamp('̕', '̒');
            // A leg with no date (DateTime.MinValue) is treated as having no expiry by writing
            // DateTime.MaxValue into it. Because leg is passed by reference, the caller sees this
            // change even if the method later returns null.
            if (PortfolioSimulationWizard.AreDatesEqual(leg.LastUpdate, DateTime.MinValue, 164, 203))
            {
                leg.LastUpdate = DateTime.MaxValue;
            }

            // The first choice is checked and the other field is the fallback; if both fail
            // CheckPrice, the method returns null. For example, with preferVolume true, a failing
            // Volume and a passing OpeningPrice give OpeningPrice.
            double pointValue = preferVolume ? leg.Volume : leg.OpeningPrice;
            if (!JsonNetSerializer.CheckPrice(pointValue, 915, 955))
            {
                pointValue = preferVolume ? leg.OpeningPrice : leg.Volume;
            }
            if (!JsonNetSerializer.CheckPrice(pointValue, 713, 737))
            {
                return null;
            }
            // The expiry check runs after the MinValue-to-MaxValue rewrite, so an undated leg is
            // compared as MaxValue rather than MinValue.
            if (GreeksSettingsControl.IsEarlierDate(leg.LastUpdate, today, 819, '̐'))
            {
                return null;
            }

            string name;
            // An expiry of MaxValue, either rewritten above or supplied that way, gets a name made
            // of a prefix and the underlying's name with no date. Any other expiry also appends
            // the formatted date.
            if (PortfolioSimulationWizard.AreDatesEqual(leg.LastUpdate, DateTime.MaxValue, 783, 864))
            {
                name = StateCodeAttribute.FormatText<object, string>(PortfolioWorkspaceControl.LookupStringB('Ã', 4, 864651744), PortfolioHistoryForm.GetSecurityName<Security>(underlying, 190, 152), 'ǵ', 'Ǜ');
            }
            else
            {
                name = GallalorImport.JoinText<object, object, string>(Simulation.DecodeText(22, 692730548, null, 5), PortfolioHistoryForm.GetSecurityName<Security>(underlying, 851, 885), PortfolioWorkspaceControl.FormatDate<string>(ref leg.LastUpdate, ctlViewHistoryMesh.ResolveCachedText(7, 1365469641, typeof(ctlCommitmentPieChart)), 'ʸ', 646), 773, 'Ͳ');
            }

            SymbolSelection symbol = new SymbolSelection();
            PortfolioWorkspace.SetSymbolName<SymbolSelection, string>(symbol, name, '˲', 762);
            symbol.LotSize = 1.0;
            symbol.PointValue = PortfolioPanel.ApplyMathFunction(pointValue, 'ĩ', 334);
            symbol.ImportTicker = leg.SessionToken;

            UnderlyingFuture future = new UnderlyingFuture();
            future.Name = name;
            future.ExpiryDate = leg.LastUpdate;
            // Only the domestic risk-free rate is set here, whereas the forward path also sets
            // ForeignRiskFreeRate.
            future.RiskFreeRate = OptionCalc.DEFAULT_RISK_FREE_RATE;
            future.Symbol = symbol;
            future.Underlying = underlying;

            future.AbortDownloadThread();
            future.SetFixedPriceDecimalDigits(8);
            future.SetFixedMinTick(1E-08);
            underlying.AddFuture(future);
            return future;
        }

        /// <summary>
        /// Builds an UnderlyingETF and adds it to the strategy context instead of to the
        /// underlying. It checks context, leg and underlying for null and closed or disposed state,
        /// in that order. It applies no CheckPrice or date test, so leg.OpeningPrice goes to
        /// ApplyMathFunction as is.
        /// </summary>
        public override Security CreateSecurityInContext(ref StrategyContext context, ref Underlying underlying, ref OptionLegModel leg)
        {
            if (context == null)
            {
                return null;
            }
            if (Simulation.IsContextClosed<StrategyContext>(context, 62, 113))
            {
                return null;
            }
            if (leg == null)
            {
                return null;
            }
            if (underlying == null)
            {
                return null;
            }
            if (PortfolioSettingsControl2.IsSecurityDisposed<Security>(underlying, '̡', 877))
            {
                return null;
            }

            // The name depends only on a decoded prefix and the underlying's name, so every ETF
            // created for the same underlying gets the same name.
            string name = StateCodeAttribute.FormatText<object, string>(ImportHelper.DecodeText(840861431, 6, null, typeof(PayoffAnalysisControl.DelegateCache)), PortfolioHistoryForm.GetSecurityName<Security>(underlying, 827, 797), 'ͳ', '͝');

            SymbolSelection symbol = new SymbolSelection();
            PortfolioWorkspace.SetSymbolName<SymbolSelection, string>(symbol, name, 'a', 105);
            symbol.LotSize = 1.0;
            symbol.PointValue = PortfolioPanel.ApplyMathFunction(leg.OpeningPrice, '¶', 209);
            symbol.ImportTicker = leg.SessionToken;

            UnderlyingETF etf = new UnderlyingETF();
            // Name and symbol are assigned through helper calls taking the Security, rather than
            // the property setters used in the other builders.
            ctlCommitmentPieChart.SetSecurityName<string, Security>(etf, name, 793, '͛');
            FormRenameStrategy.SetSecuritySymbol<Security, SymbolSelection>(etf, symbol, 786, '̀');
            etf.Underlying = underlying;

            etf.AbortDownloadThread();
            etf.SetFixedPriceDecimalDigits(8);
            etf.SetFixedMinTick(1E-08);
            // The ETF is registered only with the context. Unlike the other builders, the
            // underlying itself gets no Add call here.
            context.AddSecurity(etf);
            return etf;
        }
    }
}

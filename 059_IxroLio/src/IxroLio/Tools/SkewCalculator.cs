/*
 * Keeps two ladders of option strikes near the at-the-money price, one for calls and one for puts,
 * for the chosen strategy context and its trading-class and expiry selection. Assigning a new
 * selection or strategy rebuilds both ladders from the three listed strikes nearest the net price,
 * and adds each option to the strategy context. Each Calculate call works out the net price,
 * updates both ladders and the skewness status, then adds one more strike in whichever direction
 * each ladder reports. GetData and SetData copy ladder contents out to strike-keyed maps and
 * rebuild ladders from such maps. The rest are static helpers that each forward a single property
 * access or call.
 */
using zalneBex;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;

namespace IxroLio.Tools
{
    public partial class SkewCalculator : IDisposable
    {

        /// <summary>
        /// Put ladder, created with Series PUT in the constructor; the call ladder lives in
        /// state.SeriesLinks. Being readonly, it is never replaced, only cleared and refilled.
        /// </summary>
        private readonly OptionSeriesLinks putLinks;
        /// <summary>
        /// Holds the selection, the strategy context, the call ladder, the skewness status, the
        /// last net price and both recorded strike directions, so the properties below are views
        /// over this one object.
        /// </summary>
        private Resources.ctlMarketStrategy.StrategyInputs state;
        /// <summary>
        /// Setting a value that compares unequal to the current one stores it and rebuilds both
        /// ladders. Assigning the same value again does nothing, so repeated assignments do not
        /// clear ladders already built.
        /// </summary>
        public OptionChainTradingClassExpirySelection Selection
        {
            get
            {
                return state.ExpirySelection;
            }
            set
            {
                if (state.ExpirySelection != value)
                {
                    state.ExpirySelection = value;
                    RebuildLinks();
                }
            }
        }

        /// <summary>
        /// Works like Selection: only a changed context triggers RebuildLinks, which clears and
        /// repopulates both ladders.
        /// </summary>
        public StrategyContext Strategy
        {
            get
            {
                return state.StrategyContext;
            }
            set
            {
                if (state.StrategyContext != value)
                {
                    state.StrategyContext = value;
                    RebuildLinks();
                }
            }
        }

        /// <summary>
        /// Returns the status object made in the constructor. Calculate updates it in place through
        /// SetFromLinks, so callers holding this reference see later results.
        /// </summary>
        public SkewnessStatus Status
        {
            get
            {
                return state.Skewness;
            }
        }

        /// <summary>
        /// Written only by Calculate, before either ladder is recalculated. RebuildLinks computes
        /// its own net price in a local and does not store it here.
        /// </summary>
        public double Last
        {
            get
            {
                return state.Amount;
            }
            private set
            {
                state.Amount = value;
            }
        }

        /// <summary>
        /// Taken from the call ladder, while LowestStrike below is taken from the put ladder, so
        /// the two bounds can come from different series.
        /// </summary>
        public double HighestStrike
        {
            get
            {
                return state.SeriesLinks.HighestStrike;
            }
        }

        public double LowestStrike
        {
            get
            {
                return putLinks.LowestStrike;
            }
        }

        /// <summary>
        /// Holds the direction the call ladder reported in the most recent Calculate that got past
        /// its guards. An early return or an exception before the assignment leaves the previous
        /// value.
        /// </summary>
        public StrikeDirection LastCallStrikeDirection
        {
            get
            {
                return state.Direction;
            }
            private set
            {
                state.Direction = value;
            }
        }

        public StrikeDirection LastPutStrikeDirection
        {
            get
            {
                return state.SecondaryDirection;
            }
            private set
            {
                state.SecondaryDirection = value;
            }
        }

        #region Methods

        /// <summary>
        /// Empties both ladders. The state object, the selection and the strategy context
        /// references stay as they are.
        /// </summary>
        public void Dispose()
        {
            state.SeriesLinks.Clear();
            putLinks.Clear();
        }

        /// <summary>
        /// Runs one update pass. It returns quietly when the context, its main underlying, the
        /// options chain or a usable expiry is missing. Any exception is logged and ends the pass,
        /// so later steps such as the put direction update are skipped for that call.
        /// </summary>
        public void Calculate()
        {
            // Both start at the default value, which ShiftStrikes also treats as "no move".
            StrikeDirection direction = default(StrikeDirection), putDirection = default(StrikeDirection);
            try
            {
                if (state.StrategyContext == null)
                    return;

                if (state.StrategyContext.UserDefinedMainUnderlying == null)
                    return;
                if (PremiumIntelligenceData.GetOptionsChain(state.StrategyContext.UserDefinedMainUnderlying, 731, 'ʲ') == null)
                    return;
                if (state.ExpirySelection == null)
                    return;
                // An expiry equal to DateTime.MinValue or DateTime.MaxValue counts as unset, the
                // same rule RebuildLinks applies.
                if (state.ExpirySelection.Expiry == DateTime.MinValue)
                    return;
                if (state.ExpirySelection.Expiry == DateTime.MaxValue)
                    return;

                // The net price must be computed first because both ladder calculations below
                // receive it as their reference price.
                Last = Resources.ctlStrategyEvaluator.CalculateNetPrice<string, Underlying>(state.StrategyContext.UserDefinedMainUnderlying, ctlOptionEvaluator.GetEvaluationDate(state.StrategyContext, 550, 614), state.ExpirySelection.TradingClass, state.ExpirySelection.Expiry, SerializationSupport.GetLastPrice<Security>(state.StrategyContext.UserDefinedMainUnderlying, 204, '\u0099'), 961, 966);

                // Each ladder fetches its own evaluation date from the context rather than sharing
                // one value.
                state.SeriesLinks.Calculate(ctlOptionEvaluator.GetEvaluationDate(state.StrategyContext, 714, 650), Last);

                putLinks.Calculate(ctlOptionEvaluator.GetEvaluationDate(state.StrategyContext, 21, 85), Last);

                // Runs after both ladders are recalculated, so the status reflects the current
                // call and put values together.
                Status.SetFromLinks(state.SeriesLinks, putLinks);

                // For example, if the call ladder reports INCREASE and its highest strike is 100
                // with 105 listed next, the call at 105 is looked up and handed to AddNextStrike,
                // which adds it and shifts the ladder up. Other directions add nothing.
                direction = state.SeriesLinks.NextStrikeDirection;
                switch (direction)
                {
                    case StrikeDirection.INCREASE:

                        AddNextStrike(FindHigherStrikeElement(state.SeriesLinks.HighestStrike, OptionSeries.CALL), state.SeriesLinks, direction);

                        break;
                    case StrikeDirection.DECREASE:

                        AddNextStrike(FindLowerStrikeElement(state.SeriesLinks.LowestStrike, OptionSeries.CALL), state.SeriesLinks, direction);
                        break;
                }
                // Recorded whatever the direction was, including values the switch ignores.
                LastCallStrikeDirection = direction;

                // The put ladder follows the same steps on its own, so calls and puts can move in
                // different directions in one pass.
                putDirection = putLinks.NextStrikeDirection;
                switch (putDirection)
                {
                    case StrikeDirection.INCREASE:

                        AddNextStrike(FindHigherStrikeElement(putLinks.HighestStrike, OptionSeries.PUT), putLinks, putDirection);

                        break;
                    case StrikeDirection.DECREASE:

                        AddNextStrike(FindLowerStrikeElement(putLinks.LowestStrike, OptionSeries.PUT), putLinks, putDirection);
                        break;
                }
                LastPutStrikeDirection = putDirection;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Clears each supplied map and refills it with one entry per non-null option in the
        /// matching ladder. The entry is keyed by strike, and its value is what
        /// AnalysisGridPanel.ReadVolatility returns. A null map skips that series entirely.
        /// </summary>
        public void GetData(ConcurrentDictionary<double, double> callRealTimeData, ConcurrentDictionary<double, double> putRealTimeData)
        {
            if (callRealTimeData != null && state.SeriesLinks != null)
            {
                callRealTimeData.Clear();

                Array options = state.SeriesLinks.Options;

                for (var i = 0; i < options.Length; i++)
                {
                    // The ladder's Options array is cast to Option[] so each slot can be read as
                    // an option.
                    var option = ((Option[])options)[i];
                    if (option == null)
                    {
                        continue;
                    }

                    // When two options share a strike, the update delegate rereads the current
                    // option, so the entry ends up holding the value of the later slot.
                    callRealTimeData.AddOrUpdate(SerializationSupport.GetStrike(option, 645, 691), PremiumIntelligenceUi.AnalysisGridPanel.ReadVolatility(option, 880, 'ͼ'), (strike, value) => PremiumIntelligenceUi.AnalysisGridPanel.ReadVolatility(option, 70, 'J'));
                }

            }

            // The put branch mirrors the call branch, with its own map and ladder.
            if (putRealTimeData != null && putLinks != null)
            {
                putRealTimeData.Clear();

                Array options = putLinks.Options;

                for (var i = 0; i < options.Length; i++)
                {
                    var option = ((Option[])options)[i];
                    if (option == null)
                    {
                        continue;
                    }

                    putRealTimeData.AddOrUpdate(SerializationSupport.GetStrike(option, 769, 823), PremiumIntelligenceUi.AnalysisGridPanel.ReadVolatility(option, 303, 'ģ'), (strike, value) => PremiumIntelligenceUi.AnalysisGridPanel.ReadVolatility(option, 356, 'Ũ'));
                }
            }
        }

        /// <summary>
        /// Rebuilds ladders from strike maps. Only the keys are used; the values are ignored. Keys
        /// are visited in ascending order because the maps are sorted. Each strike with a chain
        /// element and a successfully added option takes the next slot.
        /// </summary>
        public void SetData(SortedDictionary<double, double> callRealTimeData, SortedDictionary<double, double> putRealTimeData, string tradingClass, DateTime expiry)
        {
            // The slot counter advances only on success, so skipped strikes leave no gaps. For
            // example, keys 95, 100 and 105 with no element at 100 fill slot 0 with 95 and slot 1
            // with 105.
            var counter = 0;
            if (callRealTimeData != null)
            {

                foreach (var item in callRealTimeData)
                {
                    var key = item.Key;

                    // The chain is looked up again for each strike, using the tradingClass and
                    // expiry passed in rather than the current Selection.
                    var callElement = PremiumIntelligenceData.GetOptionsChain(state.StrategyContext.UserDefinedMainUnderlying, 411, 'ǲ').GetElement(tradingClass, expiry, key, OptionSeries.CALL);

                    if ((callElement) == null)
                        continue;

                    var callOption = state.StrategyContext?.AddOption(state.StrategyContext?.UserDefinedMainUnderlying, callElement, true, true);

                    if (callOption == null)
                        continue;
                    state.SeriesLinks.SetOption(callOption, counter++);
                }

            }

            if (putRealTimeData != null)
            {
                // Restarts at slot 0 so the put ladder is numbered independently of the call
                // ladder.
                counter = 0;
                foreach (var item in putRealTimeData)
                {
                    var key = item.Key;

                    var putElement = PremiumIntelligenceData.GetOptionsChain(state.StrategyContext.UserDefinedMainUnderlying, 201, '\u00A0').GetElement(tradingClass, expiry, key, OptionSeries.PUT);

                    if (putElement != null)
                    {

                        var putOption = state.StrategyContext?.AddOption(state.StrategyContext?.UserDefinedMainUnderlying, putElement, true, true);

                        if (putOption == null)
                            continue;
                        putLinks.SetOption(putOption, counter++);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns the chain element of the given series at the smallest listed strike strictly
        /// above atmStrike. For example, with strikes 90, 95, 100 and 105 and atmStrike 100, the
        /// result is 105. It returns null when the context or selection is missing, the price check
        /// fails, the series is NONE, or the strike list is unavailable.
        /// </summary>
        private OptionChainElement FindHigherStrikeElement(double atmStrike, OptionSeries series)
        {
            object element = default(object);
            try
            {
                if (state.StrategyContext == null)
                    return null;

                if (state.ExpirySelection == null)
                    return null;
                if (!frmOptionEvaluator.IsValidPrice(atmStrike, 549, 520))
                    return null;
                if (series == OptionSeries.NONE)
                    return null;

                var underlying = state.StrategyContext?.UserDefinedMainUnderlying;
                var strikes = underlying == null ? null : PremiumIntelligenceData.GetOptionsChain(underlying, 271, 'Ŧ')?.GetStrikes(state.ExpirySelection.TradingClass, state.ExpirySelection.Expiry);
                if (strikes == null)
                    return null;

                // With no higher strike, FirstOrDefault yields 0, and the element lookup below is
                // made for strike 0.
                var strike = strikes.Where(s => s > atmStrike).OrderBy(s => s).FirstOrDefault();

                underlying = state.StrategyContext?.UserDefinedMainUnderlying;
                element = underlying == null ? null : PremiumIntelligenceData.GetOptionsChain(underlying, 660, '˽')?.GetElement(state.ExpirySelection.TradingClass, state.ExpirySelection.Expiry, strike, series);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                return null;
            }

            // Because element is typed as object, the as-cast returns null for anything that is
            // not an OptionChainElement.
            return element as OptionChainElement;
        }

        /// <summary>
        /// Counterpart of FindHigherStrikeElement: picks the largest listed strike strictly below
        /// atmStrike. For example, with strikes 90, 95, 100 and 105 and atmStrike 100, the result
        /// is 95.
        /// </summary>
        private OptionChainElement FindLowerStrikeElement(double atmStrike, OptionSeries series)
        {
            object element = default(object);
            try
            {
                if (state.StrategyContext == null)
                    return null;

                if (state.ExpirySelection == null)
                    return null;
                if (!frmOptionEvaluator.IsValidPrice(atmStrike, 927, 946))
                    return null;
                if (series == OptionSeries.NONE)
                    return null;

                var underlying = state.StrategyContext?.UserDefinedMainUnderlying;
                var strikes = underlying == null ? null : PremiumIntelligenceData.GetOptionsChain(underlying, 9, '`')?.GetStrikes(state.ExpirySelection.TradingClass, state.ExpirySelection.Expiry);
                if (strikes == null)
                    return null;

                // Sorting in ascending order and taking the last item gives the maximum of the
                // lower strikes. If none exist, LastOrDefault yields 0.
                var strike = strikes.Where(s => s < atmStrike).OrderBy(s => s).LastOrDefault();

                underlying = state.StrategyContext?.UserDefinedMainUnderlying;
                element = underlying == null ? null : PremiumIntelligenceData.GetOptionsChain(underlying, 313, 'Ő')?.GetElement(state.ExpirySelection.TradingClass, state.ExpirySelection.Expiry, strike, series);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
                return null;
            }

            return element as OptionChainElement;
        }

        /// <summary>
        /// Checks that the element, the context and the ladder are present, and that the context is
        /// not reported as disposed. It then hands InvokeOnContext an action that adds the option
        /// and shifts the ladder. The inner catch logs failures raised while the action runs; the
        /// outer catch logs failures raised while handing the action over.
        /// </summary>
        private void AddNextStrike(OptionChainElement element, OptionSeriesLinks links, StrikeDirection direction)
        {
            try
            {
                if (element == null)
                    return;

                if (state.StrategyContext == null)
                    return;
                if (AddOptionToStrategyEventArgs.IsContextDisposed(state.StrategyContext, '\u0087', 241))
                    return;
                if (links == null)
                    return;

                var context = state.StrategyContext;
                if (context == null)
                    return;

                LongShortPremiumIntelligence.SerializationSupport.InvokeOnContext(context, new Action(() =>
                {
                    try
                    {
                        // The action reads state.StrategyContext when it runs, not the captured
                        // local, so it uses whatever context is current at that moment.
                        var option = state.StrategyContext?.AddOption(state.StrategyContext?.UserDefinedMainUnderlying, element, true, true);
                        if (option == null)
                            return;

                        // The ladder is shifted only after the option has been added to the
                        // strategy, so IncreaseStrikes or DecreaseStrikes always receive a real
                        // option.
                        ShiftStrikes(option, links, direction);
                    }
                    catch (Exception ex)
                    {
                        Logger.Iceberg.Error(ex);
                    }
                }), 867, 848);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Maps INCREASE to IncreaseStrikes and DECREASE to DecreaseStrikes. The default direction
        /// and any other value leave the ladder untouched.
        /// </summary>
        private void ShiftStrikes(Option option, OptionSeriesLinks links, StrikeDirection direction)
        {
            try
            {
                if (option == null)
                    return;

                if (links == null)
                    return;
                if (direction == default(StrikeDirection))
                    return;

                if (direction == StrikeDirection.INCREASE)
                    links.IncreaseStrikes(option);
                else if (direction == StrikeDirection.DECREASE)
                    links.DecreaseStrikes(option);
            }
            catch (Exception ex)
            {
                PremiumIntelligenceData.GetLogger(556, 555).Error(ex);
            }
        }

        #region Realtime

        /// <summary>
        /// Repopulates both ladders from scratch. It applies the same guards as Calculate, and only
        /// after they pass does it clear the ladders and rebuild them around the current net price.
        /// </summary>
        private void RebuildLinks()
        {
            try
            {
                if (state.StrategyContext == null)
                    return;
                if (state.StrategyContext.UserDefinedMainUnderlying == null)
                    return;
                if (PremiumIntelligenceData.GetOptionsChain(state.StrategyContext.UserDefinedMainUnderlying, 64, ')') == null)
                    return;
                if (Selection == null)
                    return;
                if (Selection.Expiry == DateTime.MinValue)
                    return;
                if (Selection.Expiry == DateTime.MaxValue)
                    return;

                // Clearing happens only after all guards pass, so switching to an incomplete
                // selection keeps the old ladders instead of emptying them.
                state.SeriesLinks.Clear();

                putLinks.Clear();

                var strikes = PremiumIntelligenceData.GetOptionsChain(state.StrategyContext.UserDefinedMainUnderlying, 25, 'p').GetStrikes(Selection.TradingClass, Selection.Expiry);
                if (strikes == null)
                    return;

                var last = Resources.ctlStrategyEvaluator.CalculateNetPrice<string, Underlying>(state.StrategyContext.UserDefinedMainUnderlying, ctlOptionEvaluator.GetEvaluationDate(state.StrategyContext, 419, 483), Selection.TradingClass, Selection.Expiry, SerializationSupport.GetLastPrice<Security>(state.StrategyContext.UserDefinedMainUnderlying, 749, 'ʸ'), 935, 928);
                // An infinite or NaN net price stops the rebuild after clearing, which leaves both
                // ladders empty.
                if (double.IsInfinity(last))
                    return;
                if (double.IsNaN(last))
                    return;

                // Strikes are ranked by ApplyMathFunction of their offset from the net price, the
                // first three are kept, and those three are re-sorted in ascending order. For
                // example, if the ranking keeps 100, 105 and 95, they fill slots 0, 1 and 2 as 95,
                // 100 and 105.
                var nearestStrikes = strikes.OrderBy(strike => PremiumIntelligenceUi.PayoffChartPanel.ApplyMathFunction(strike - last, 860, 823)).Take(3).OrderBy(strike => strike);
                if (nearestStrikes == null)
                    return;

                var index = 0;
                // The index advances for every strike, even when a call or put element is missing.
                // The call and put at one strike therefore share a slot number, and a missing
                // element leaves its slot unset.
                foreach (var strike in nearestStrikes)
                {
                    OptionChainElement callElement, putElement;
                    // One lookup returns both the call and the put element at this strike through
                    // out parameters.
                    PremiumIntelligenceData.GetOptionsChain(state.StrategyContext.UserDefinedMainUnderlying, 813, '\u0344').GetElements(Selection.TradingClass, Selection.Expiry, strike, out callElement, out putElement);

                    if (callElement != null)
                    {
                        var callOption = state.StrategyContext.AddOption(state.StrategyContext.UserDefinedMainUnderlying, callElement, true, true);
                        if (callOption is Option)
                            state.SeriesLinks.SetOption(callOption, index);
                    }

                    if (putElement != null)
                    {
                        var putOption = state.StrategyContext.AddOption(state.StrategyContext.UserDefinedMainUnderlying, putElement, true, true);
                        if (putOption != null)
                            putLinks.SetOption(putOption, index);
                    }

                    index++;
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        #endregion

        /// <summary>
        /// Creates the state holder, a call ladder, a put ladder and a fresh skewness status. Each
        /// ladder is tagged with its series so it handles only that side of the chain.
        /// </summary>
        public SkewCalculator()
        {
            state = new Resources.ctlMarketStrategy.StrategyInputs();
            state.SeriesLinks = new OptionSeriesLinks() { Series = OptionSeries.CALL };
            putLinks = new OptionSeriesLinks() { Series = OptionSeries.PUT };
            state.Skewness = new SkewnessStatus();
        }

        /// <summary>
        /// Assigns the colour scheme style; neither key parameter is read.
        /// </summary>
        internal static void SetColorScheme<T0>(T0 panel, DevComponents.DotNetBar.eDotNetBarStyle style, short key1, int key2) where T0 : DevComponents.DotNetBar.PanelEx
        {
            panel.ColorSchemeStyle = style;
        }

        internal static void SetPopupStyle<T0>(T0 control, DevComponents.DotNetBar.eDotNetBarStyle style, char key1, char key2) where T0 : DevComponents.DotNetBar.PopupItemControl
        {
            control.Style = style;
        }

        /// <summary>
        /// DateTime.ToBinary packs the Kind together with the ticks, so DateTime.FromBinary can
        /// restore both.
        /// </summary>
        internal static long DateTimeToBinary(ref DateTime date, short key1, short key2)
        {
            return date.ToBinary();
        }

        internal static void SetTradingClass<T0, T1>(T0 selection, T1 tradingClass, int key1, int key2) where T0 : OptionChainTradingClassExpirySelection where T1 : class
        {
            // The tradingClass argument is cast to string, so any other reference type throws
            // InvalidCastException.
            selection.TradingClass = (string)(object)tradingClass;
        }

        internal static void SetExpiry<T0>(T0 selection, DateTime expiry, short key1, short key2) where T0 : OptionChainTradingClassExpirySelection
        {
            selection.Expiry = expiry;
        }

        /// <summary>
        /// Posts the message with zero wParam and lParam and returns the result reported by
        /// UIExtensions.PostMessage.
        /// </summary>
        internal static bool PostWindowMessage(HandleRef handle, uint message, char key1, int key2)
        {
            return beeUI.UIExtensions.PostMessage(handle, message, IntPtr.Zero, IntPtr.Zero);
        }

        internal static void SetBorderTop<T0>(T0 border, DevComponents.DotNetBar.SuperGrid.Style.LinePattern pattern, char key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.BorderPattern
        {
            border.Top = pattern;
        }

        /// <summary>
        /// Uses Monitor.Enter with lockTaken, which must be false on entry. The caller must check
        /// lockTaken afterwards and call Monitor.Exit when it is true.
        /// </summary>
        internal static void LockObject<T0>(T0 lockTarget, ref bool lockTaken, char key1, int key2)
        {
            System.Threading.Monitor.Enter(lockTarget, ref lockTaken);
        }

        internal static string ReplaceText<T0, T1, T2>(T2 text, T0 oldValue, T1 newValue, char key1, short key2) where T0 : class where T1 : class where T2 : class
        {
            // All three arguments are cast to string before string.Replace is called. A null or
            // empty oldValue makes Replace throw.
            return ((string)(object)text).Replace((string)(object)oldValue, (string)(object)newValue);
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridRow GetCellRow<T0>(T0 cell, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
        {
            // The as-cast yields null when the cell's row is not a GridRow.
            return cell.GridRow as DevComponents.DotNetBar.SuperGrid.GridRow;
        }

        internal static double GetMinTick<T0>(T0 security, char key1, int key2) where T0 : Security
        {
            return security.MinTick;
        }

        internal static string GetControlText<T0>(T0 control, short key1, char key2) where T0 : System.Windows.Forms.Control
        {
            return control.Text;
        }

        internal static System.Windows.Forms.DataVisualization.Charting.Axis[] GetChartAxes<T0>(T0 area, short key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartArea
        {
            return area.Axes;
        }

        internal static TimeSpan GetTimeOfDay(ref DateTime date, char key1, char key2)
        {
            return date.TimeOfDay;
        }

        /// <summary>
        /// The two keys are combined by XOR and reduced by 40 to choose which of four properties
        /// receives the value. Any other result leaves the calculator unchanged.
        /// </summary>
        internal static void SetOptionInputs<T0>(T0 calculator, double value, int key1, char key2) where T0 : elbeRen.OptionCalc
        {
            switch ((key1 ^ key2) - 40)
            {
                case 0:
                    calculator.UnderlyingPrice = value;
                    break;
                case 1:
                    calculator.Volatility = value;
                    break;
                case 2:
                    calculator.UpperBarrier = value;
                    break;
                case 3:
                    calculator.LowerBarrier = value;
                    break;
            }
        }

        /// <summary>
        /// Returns the message's LParam field as stored in the struct passed by reference.
        /// </summary>
        internal static IntPtr GetMessageLParam(ref System.Windows.Forms.Message message, short key1, int key2)
        {
            return message.LParam;
        }

        internal static void SetHeaderMarkup<T0>(T0 column, bool enabled, short key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            column.EnableHeaderMarkup = enabled;
        }

        internal static void SetColumnWidth<T0>(T0 column, int width, char key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            column.Width = width;
        }

        /// <summary>
        /// Assigns the render type directly; the two key parameters are not read.
        /// </summary>
        internal static void SetRenderType<T0, T1>(T1 column, T0 renderType, char key1, char key2) where T0 : Type where T1 : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            column.RenderType = renderType;
        }

        internal static NumberFormatInfo GetNumberFormat<T0>(T0 culture, short key1, char key2) where T0 : CultureInfo
        {
            return culture.NumberFormat;
        }

        internal static Nevron.Chart.NScaleTickStyle GetOuterTickStyle<T0>(T0 configurator, char key1, short key2) where T0 : Nevron.Chart.NScaleConfigurator
        {
            return configurator.OuterMajorTickStyle;
        }

        internal static void SetAllowOutsidePlot<T0>(T0 labelStyle, System.Windows.Forms.DataVisualization.Charting.LabelOutsidePlotAreaStyle style, short key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.SmartLabelStyle
        {
            labelStyle.AllowOutsidePlotArea = style;
        }

        /// <summary>
        /// Reads the border width; neither key parameter is read.
        /// </summary>
        internal static int GetBorderWidth<T0>(T0 properties, short key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            return properties.BorderWidth;
        }

        /// <summary>
        /// Forwards the coordinates to Chart.HitTest and returns its result unchanged.
        /// </summary>
        internal static System.Windows.Forms.DataVisualization.Charting.HitTestResult HitTestChart<T0>(T0 chart, int x, int y, char key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
        {
            return chart.HitTest(x, y);
        }

        /// <summary>
        /// The keys are combined by XOR and reduced by 119 to select the underlying price, delta or
        /// rho. Any other result returns 0, which callers cannot tell apart from a real zero.
        /// </summary>
        internal static double GetOptionGreek<T0>(T0 calculator, short key1, short key2) where T0 : elbeRen.OptionCalc
        {
            switch ((key2 ^ key1) - 119)
            {
                case 0:
                    return calculator.UnderlyingPrice;
                case 1:
                    return calculator.Delta;
                case 2:
                    return calculator.Rho;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// After the casts, string equality compares by value, so two nulls compare equal and a
        /// null never equals a non-null string.
        /// </summary>
        internal static bool AreStringsEqual<T0, T1>(T1 first, T0 second, char key1, int key2) where T0 : class where T1 : class
        {
            return (string)(object)first == (string)(object)second;
        }

        /// <summary>
        /// Plain holder of form-related references and flags. Its constructor sets nothing, so
        /// every field starts at its default until assigned.
        /// </summary>
        internal sealed class FormControls
        {
            internal HandleRef Handle;
            internal galdaLio.Analysis.OptionEvaluatorInput InputA;
            internal galdaLio.Analysis.OptionEvaluatorInput InputB;
            internal bool IsActive;
            internal calneVo.ThreadSafeBool ThreadSafeFlag;
            internal galdaLio.Analysis.Chart3DTool Chart3D;
            internal System.ComponentModel.IContainer Components;
            internal System.Windows.Forms.Panel ContentPanel;
            internal System.Windows.Forms.Label StatusLabel;
            internal System.Windows.Forms.Timer RefreshTimer;

            internal FormControls()
            {
            }
        }
    }
}

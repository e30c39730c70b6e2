/*
 * Turns one strategy signal into chart output and, when the signal changes the position, into a
 * broker-style order. The method first drops signals whose chart is gone or closing, or whose
 * trade or bar is missing. It then resynchronises engine.Position from the strategy status and
 * applies the signal kind to that position, the trade counter, the label and the colours. Next it
 * builds a Trade record, and that record may end the run early when position and portfolio
 * disagree. Otherwise it draws a symbol object keyed by a fresh GUID and, for a non-zero signed
 * quantity, queues an Order and sends notifications. engine.Position and Orders are the shared
 * state.
 */
using System;
using System.Drawing;
using System.Net;
using System.Web;
using System.Windows.Forms;
using calneVo;
using miraFen;
using miraFen.Forms.SubViews;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace App.Charting
{
    internal sealed partial class StrategyRunner : BacktestController2
    {
        /// <summary>
        /// Metoda odpowiedzialna za przetwarzanie sygnałów odczytanych ze skryptu
        /// </summary>
        private void PublishTradeSignal(ctlChart p_Chart, TradeState p_Signal, string p_Origin)
        {
            // l_State carries the chart and the caption built below to the ShowNotification
            // callback, which runs on the chart's thread near the end.
            ChartState l_State = new ChartState();
            l_State.Owner = this;
            l_State.Chart = p_Chart;
            // l_Context embeds p_Origin so that each early-exit log line below names where the
            // signal came from.
            string l_Context = IntrabarsVolumeEditor.FormatLabel<object, string>(AreaStyleEditor.DecodeString(608904602, 2, 'd'), p_Origin, 202, 'ù');

            // Because of the || short-circuit on the next lines, l_State.Chart.Closing is read
            // only when the chart is non-null and this check is false.
            bool l_Unavailable = l_State.Chart == null || miraFen.Resources.ctlOptimizationEstimate.IsControlReady<Control>(l_State.Chart, 'ǁ', 439);
            // A chart that is being disposed is dropped silently, with no log entry, unlike the
            // unavailable or closing case below.
            if (!l_Unavailable && miraFen.Resources.ctlOptimizationEstimate.IsControlDisposing<Control>(l_State.Chart, '̗', 841)) return;
            if (l_Unavailable || miraFen.Resources.beeOptimizationDialogManager.ReadThreadSafeBool<ThreadSafeBool>(l_State.Chart.Closing, 974, 1019))
            {
                // An unavailable or closing chart is logged with the origin context, and the
                // signal is dropped before any position change.
                KagiStyleForm.LogMessage<object, zalneBex.Logger>(ChartSettingsForm.GetLogger(602, 'ȩ'), IntrabarsVolumeEditor.FormatLabel<object, string>(miraFen.Resources.frmOptimizeParameter.DecodeString(1, 403852331, 0), l_Context, 506, 'ǉ'), 36, 0);
                return;
            }

            // Trade and Bar are dereferenced right below, so a signal missing either of them is
            // logged and ignored.
            if (p_Signal == null || p_Signal.Trade == null || p_Signal.Bar == null)
            {
                KagiStyleForm.LogMessage<object, zalneBex.Logger>(ChartSettingsForm.GetLogger(148, 'ç'), IntrabarsVolumeEditor.FormatLabel<object, string>(StrategySettingsDialog.DecodeString(null, 223099093, 7), l_Context, 974, 'Ͻ'), 878, 842);
                return;
            }
            // The exit kinds round prices through engine.DataFeed.RoundTick, so nothing proceeds without
            // it.
            if (engine.DataFeed == null) return;

            fenviLin.SignalType l_OrderSignal = fenviLin.SignalType.ST_NoTrade;
            // Trade.Record is shifted down by one to make a bar index, and a non-negative
            // p_Signal.Index overrides it; for example, Record 10 with Index -1 gives 9. The
            // snapshot later stores l_Record + 1 as its Period.
            int l_Record = p_Signal.Trade.Record - 1;
            if (p_Signal.Index >= 0) l_Record = p_Signal.Index;
            double l_Price = p_Signal.Trade.Price;
            // l_Quantity decides two things later: whether the signal is skipped as empty, and
            // which caption branch is used.
            double l_Quantity = miraFen.Resources.chartSignal.ComputeAbsoluteValue(p_Signal.Trade.Quantity, 753, 'ʭ');
            double? l_QuantityForPosition = null;
            if (p_Signal.Trade.QuantityForPosition.HasValue)
                l_QuantityForPosition = miraFen.Resources.chartSignal.ComputeAbsoluteValue(p_Signal.Trade.QuantityForPosition.Value, 320, 'Ĝ');
            // l_TradeQuantity is the amount used in position arithmetic, and the BUY and SELL
            // cases may reduce it to a net amount.
            double l_TradeQuantity = miraFen.Resources.chartSignal.ComputeAbsoluteValue(TradeState.GetTradeQuantity<PrinoTec.EasyScript.Trade>(p_Signal.Trade, 903, 'ώ'), 141, 'Ñ');
            double l_High = 0d, l_Low = 0d;
            // High and low are filled by reference and stay at 0 if the bar supplies nothing; BUY
            // and SELL then fall back to the clamped bar's low or high.
            VolumeOverlaySettingsForm2.GetBarHighLow<BarInterface>(p_Signal.Bar, ref l_High, ref l_Low, 'Ǣ', 'ǖ');

            // A signal is skipped only when its own quantity and the current engine position are
            // both below double.Epsilon; an exit with a zero quantity still proceeds while a
            // position is open.
            if (miraFen.Resources.chartSignal.ComputeAbsoluteValue(l_Quantity, 530, 'Ɏ') < double.Epsilon
                && miraFen.Resources.chartSignal.ComputeAbsoluteValue(EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(engine.Position, 'c', '$'), 685, '˱') < double.Epsilon)
            {
                KagiStyleForm.LogMessage<object, zalneBex.Logger>(ChartSettingsForm.GetLogger(450, 'Ʊ'), AlertSettingsForm.FormatText<object, string, object>(miraFen.Resources.ctlChartRibbon.DecodeString(6, 1405175438, typeof(ctlChart.ChartSelectionState)), l_Context, l_Quantity, 'ɔ', 566), 1010, 982);
                return;
            }

            // l_SignedQuantity stays 0 unless a case below sets it, and a zero value later
            // suppresses the order, the messages and the summary.
            double l_SignedQuantity = 0d;
            // Exit colours are the defaults; only BUY and SELL replace all three, and the stop
            // kinds replace only the exact colour.
            Color l_PrimaryColor = l_State.Chart.SignalsStyle.ColorExitPrimary;
            Color l_SecondaryColor = l_State.Chart.SignalsStyle.ColorExitSecondary;
            Color l_ExactColor = l_State.Chart.SignalsStyle.ColorExitExact;
            // A new GUID makes the key unique per call, and the same key is used for SignalItems
            // and for the chart symbol object so the two can be matched.
            string l_Key = DoubleInputPanel.ConcatStrings<string, string>(miraFen.Resources.frmOptimizeParameter.DecodeString(5, 403852492, 3), ChartSettingsPanel3.CreateGuid(39, 37).ToString(), 'Ά', 1011);
            string l_Label = VolumeOverlayPanel.DecodeString(1340936076, '[', 0);
            ObjectType l_ObjectType = ObjectType.otExitSymbolObject;
            double l_ObjectPrice = l_Price;
            PrinoTec.EasyScript.SignalType l_TradeSignal = PrinoTec.EasyScript.SignalType.EXIT;
            int l_BarCount = ctlObjectPropertiesAlert.GetBarCount<BarSerieInterface>(BarSeries, 'Ȇ', 609);
            // An out-of-range record is clamped to the last bar; with 500 bars, both 600 and -1
            // become 499.
            if (l_Record < 0 || l_Record >= l_BarCount) l_Record = l_BarCount - 1;
            BarInterface l_Bar = OptimizationDialog.GetBarItem<BarSerieInterface>(BarSeries, l_Record, 141, 179);
            // engine.Position is reset from the status portfolio quantity before any case runs, so
            // l_PreviousPosition reflects the portfolio rather than earlier signals.
            OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(engine.Position, miraFen.Resources.ctlChartRibbon.GetPortfolioQty<PrinoTec.EasyScript.StrategyStatus>(GetStatus(), 'ɝ', 601), '͌', 796);
            double l_PreviousPosition = EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(engine.Position, 'ğ', 'Ř');

            // Only the Buy and Sell cases keep the long or short colours. The exit cases keep the
            // exit colours set above, and some of them replace only the exact colour.
            // This piece named the signal and object kinds as another version of the enums did (Buy, Close,
            // PlaceBuyOrder, BUYORDER, ...): pointed at the members of the same meaning in PrinoTec.EasyScript.SignalType,
            // fenviLin.SignalType (ST_*) and StockChartDX.ObjectType (ot*SymbolObject); Close is EXIT / ST_EXIT.
            switch (p_Signal.Trade.Signal)
            {
                case PrinoTec.EasyScript.SignalType.BUY:
                    // The buy marker sits at the bar's low.
                    if (l_Low <= double.Epsilon) l_Low = ParameterOptionsPanel.GetLowPrice<BarInterface>(l_Bar, 24, 86);
                    l_ObjectPrice = l_Low;
                    l_ObjectType = ObjectType.otBuySymbolObject;
                    l_TradeSignal = PrinoTec.EasyScript.SignalType.BUY;
                    l_OrderSignal = fenviLin.SignalType.ST_Buy;
                    // When the strategy is valid, only a short position is adjusted. For example,
                    // position -3 and trade 5 give a net of 2, the position becomes 2, and the
                    // trade quantity shrinks to 2. A flat or long position is left unchanged.
                    if (IsStrategyValid())
                    {
                        if (EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(engine.Position, 'δ', 'ϳ') < 0d)
                        {
                            double l_Net = l_TradeQuantity + EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(engine.Position, 'Ĺ', 'ž');
                            ThreadSafeDouble l_PositionValue = engine.Position;
                            OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(l_PositionValue, EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(l_PositionValue, 'ď', 'ň') + l_TradeQuantity, 'ϝ', 909);
                            l_TradeQuantity = l_Net;
                            TradeCounter++;
                        }
                    }
                    else
                    {
                        // Without a valid strategy, the full quantity is added, and the counter
                        // increases only when the position crosses from flat or short to long; for
                        // example, previous 0 and trade 2 give position 2 and count one trade.
                        ThreadSafeDouble l_PositionValue = engine.Position;
                        OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(l_PositionValue, EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(l_PositionValue, '˫', 'ʬ') + l_TradeQuantity, 'ɟ', 527);
                        if (l_PreviousPosition <= 0d && EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(engine.Position, 'ɾ', 'ȹ') > 0d) TradeCounter++;
                    }
                    // BUY keeps the signed quantity positive, so the order later carries a
                    // positive size.
                    l_SignedQuantity = l_TradeQuantity;
                    l_Label = miraFen.Resources.frmSelectChartGroup.BuildText<string, string, string>(l_Label, TradeCounter.ToString(), miraFen.Resources.ctlChartRibbon.DecodeString(3, 1405175483, typeof(IntrabarsVolumeEditor)), 465, 442);
                    // elapsedTicks records the bar index of the latest entry; only BUY and SELL
                    // write it.
                    miraFen.Resources.frmOptimizeParameter.SetLongValue<ThreadSafeLong>(elapsedTicks, l_Record, 287, 288);
                    l_PrimaryColor = l_State.Chart.SignalsStyle.ColorLongPrimary;
                    l_SecondaryColor = l_State.Chart.SignalsStyle.ColorLongSecondary;
                    l_ExactColor = l_State.Chart.SignalsStyle.ColorLongExact;
                    break;
                case PrinoTec.EasyScript.SignalType.SELL:
                    // The sell marker sits at the bar's high, mirroring BUY.
                    if (l_High <= double.Epsilon) l_High = miraFen.Resources.ctlSidebarExpert.GetBarHigh<BarInterface>(l_Bar, 807, 800);
                    l_ObjectPrice = l_High;
                    l_ObjectType = ObjectType.otSellSymbolObject;
                    l_TradeSignal = PrinoTec.EasyScript.SignalType.SELL;
                    l_OrderSignal = fenviLin.SignalType.ST_Sell;
                    if (IsStrategyValid())
                    {
                        // This mirrors BUY for a long position: position 4 and trade 6 give a net
                        // of 2, the position becomes -2, and the trade quantity becomes 2.
                        if (EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(engine.Position, 'ǥ', 'Ƣ') > 0d)
                        {
                            double l_Net = l_TradeQuantity - EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(engine.Position, '~', '9');
                            ThreadSafeDouble l_PositionValue = engine.Position;
                            OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(l_PositionValue, EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(l_PositionValue, 's', '4') - l_TradeQuantity, '¼', 236);
                            l_TradeQuantity = l_Net;
                            TradeCounter++;
                        }
                    }
                    else
                    {
                        ThreadSafeDouble l_PositionValue = engine.Position;
                        // The counter increases only when the position crosses from flat or long
                        // to short.
                        OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(l_PositionValue, EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(l_PositionValue, '̀', '̇') - l_TradeQuantity, 'j', 58);
                        if (l_PreviousPosition >= 0d && EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(engine.Position, 'ǳ', 'ƴ') < 0d) TradeCounter++;
                    }
                    // The sign is negated so that the order later receives a negative size for a
                    // sell.
                    l_SignedQuantity = -l_TradeQuantity;
                    l_Label = miraFen.Resources.frmSelectChartGroup.BuildText<string, string, string>(l_Label, TradeCounter.ToString(), StrategySettingsDialog.DecodeString(null, 223099067, 4), 978, 953);
                    miraFen.Resources.frmOptimizeParameter.SetLongValue<ThreadSafeLong>(elapsedTicks, l_Record, 188, 131);
                    l_PrimaryColor = l_State.Chart.SignalsStyle.ColorShortPrimary;
                    l_SecondaryColor = l_State.Chart.SignalsStyle.ColorShortSecondary;
                    l_ExactColor = l_State.Chart.SignalsStyle.ColorShortExact;
                    break;
                case PrinoTec.EasyScript.SignalType.EXIT:
                    // With a valid strategy, the label gets a fixed suffix; otherwise it also
                    // carries the trade counter.
                    if (IsStrategyValid())
                        l_Label = DoubleInputPanel.ConcatStrings<string, string>(l_Label, StrategySettingsDialog.DecodeString(null, 223099086, 4), 'Ͽ', 906);
                    else
                        l_Label = miraFen.Resources.frmSelectChartGroup.BuildText<string, string, string>(l_Label, TradeCounter.ToString(), ValueEventArgs.DecodeString(7, 1311280927, null, 10), 784, 891);
                    l_ObjectType = ObjectType.otExitSymbolObject;
                    l_TradeSignal = PrinoTec.EasyScript.SignalType.EXIT;
                    l_OrderSignal = fenviLin.SignalType.ST_EXIT;
                    // Without a valid strategy, the signed quantity is the negated position: +3
                    // becomes -3 (sell 3), and -2 becomes +2 (buy 2). This must happen before the
                    // position is zeroed on the next line.
                    if (!IsStrategyValid()) l_SignedQuantity = -EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(engine.Position, 'ǥ', 'Ƣ');
                    OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(engine.Position, 0d, 'Ⱥ', 618);
                    break;
                case PrinoTec.EasyScript.SignalType.EXIT_LONG:
                    if (IsStrategyValid())
                        l_Label = DoubleInputPanel.ConcatStrings<string, string>(l_Label, ChartStyleOptions.DecodeString(1035087048, 2, '\u001A'), 'ʻ', 718);
                    else
                        l_Label = miraFen.Resources.frmSelectChartGroup.BuildText<string, string, string>(l_Label, TradeCounter.ToString(), ValueEventArgs.DecodeString(4, 1311280913, null, 23), 348, 311);
                    // A positive quantity gives a partial exit capped at the current position; for
                    // example, position 5 and trade 8 exit 5, leaving 0 with a signed quantity of
                    // -5. A zero quantity flattens the position instead.
                    if (l_TradeQuantity > 0d)
                    {
                        double l_ExitQuantity = l_TradeQuantity;
                        if (l_ExitQuantity > EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(engine.Position, '²', 'õ'))
                            l_ExitQuantity = EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(engine.Position, 'G', '\0');
                        ThreadSafeDouble l_PositionValue = engine.Position;
                        OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(l_PositionValue, EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(l_PositionValue, 'ʌ', 'ˋ') - l_ExitQuantity, '[', 11);
                        if (!IsStrategyValid()) l_SignedQuantity = -l_ExitQuantity;
                    }
                    else
                    {
                        // With no quantity given, the whole position is closed, using the same
                        // negated-position rule as EXIT.
                        if (!IsStrategyValid()) l_SignedQuantity = -EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(engine.Position, 'ɜ', 'ț');
                        OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(engine.Position, 0d, '\u0081', 209);
                    }
                    l_ObjectType = ObjectType.otExitLongSymbolObject;
                    l_TradeSignal = PrinoTec.EasyScript.SignalType.EXIT_LONG;
                    l_OrderSignal = fenviLin.SignalType.ST_ExitLong;
                    break;
                case PrinoTec.EasyScript.SignalType.EXIT_SHORT:
                    if (IsStrategyValid())
                        l_Label = DoubleInputPanel.ConcatStrings<string, string>(l_Label, miraFen.Resources.ctlChartRibbon.DecodeString(3, 1405175473, typeof(ChartSettingsControl)), 'ĕ', 352);
                    else
                        l_Label = miraFen.Resources.frmSelectChartGroup.BuildText<string, string, string>(l_Label, TradeCounter.ToString(), miraFen.Resources.chartSignal.DecodeStringFromTable(7, 132091461, '#'), 261, 366);
                    // The cap uses the absolute position because shorts are negative; for example,
                    // position -4 and trade 3 exit 3, leaving -1 with a signed quantity of +3.
                    if (l_TradeQuantity > 0d)
                    {
                        double l_ExitQuantity = l_TradeQuantity;
                        if (l_ExitQuantity > miraFen.Resources.chartSignal.ComputeAbsoluteValue(EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(engine.Position, '»', 'ü'), 47, 's'))
                            l_ExitQuantity = miraFen.Resources.chartSignal.ComputeAbsoluteValue(EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(engine.Position, 'I', '\u000E'), 473, 'ƅ');
                        ThreadSafeDouble l_PositionValue = engine.Position;
                        OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(l_PositionValue, EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(l_PositionValue, 'į', 'Ũ') + l_ExitQuantity, 'ͷ', 807);
                        // A short exit buys back, so the signed quantity is positive here, unlike
                        // EXIT_LONG.
                        if (!IsStrategyValid()) l_SignedQuantity = l_ExitQuantity;
                    }
                    else
                    {
                        if (!IsStrategyValid()) l_SignedQuantity = -EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(engine.Position, 'S', '\u0014');
                        OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(engine.Position, 0d, 'ɪ', 570);
                    }
                    l_ObjectType = ObjectType.otExitShortSymbolObject;
                    l_TradeSignal = PrinoTec.EasyScript.SignalType.EXIT_SHORT;
                    l_OrderSignal = fenviLin.SignalType.ST_ExitShort;
                    break;
                case PrinoTec.EasyScript.SignalType.STOP_LOSS:
                    if (IsStrategyValid())
                        l_Label = DoubleInputPanel.ConcatStrings<string, string>(l_Label, miraFen.Resources.chartSignal.DecodeString(' ', 11L, 1604656110, 3), 'ˊ', 703);
                    else
                        l_Label = miraFen.Resources.frmSelectChartGroup.BuildText<string, string, string>(l_Label, TradeCounter.ToString(), OptimizeParameterForm.DecodeText(5, 733481171, typeof(BacktestController.BacktestRun)), 920, 1011);
                    // The stop kinds round the order price to the orders symbol's tick, but
                    // l_ObjectPrice was copied from the unrounded price earlier, so the marker
                    // position keeps the script's value.
                    l_Price = engine.DataFeed.RoundTick(l_State.Chart.EffectiveOrdersSymbol, l_Price);
                    l_ObjectType = ObjectType.otExitSymbolObject;
                    l_TradeSignal = PrinoTec.EasyScript.SignalType.STOP_LOSS;
                    l_OrderSignal = fenviLin.SignalType.ST_StopLoss;
                    // Only the exact colour changes; the primary and secondary colours stay the
                    // exit defaults.
                    l_ExactColor = l_State.Chart.SignalsStyle.ColorStopLossExact;
                    // Like EXIT, the stop closes the whole position: a non-valid strategy records
                    // the negated position, and then the position is zeroed.
                    if (!IsStrategyValid()) l_SignedQuantity = -EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(engine.Position, 'ʹ', '˾');
                    OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(engine.Position, 0d, '"', 114);
                    break;
                case PrinoTec.EasyScript.SignalType.TAKE_PROFIT:
                    if (IsStrategyValid())
                        l_Label = DoubleInputPanel.ConcatStrings<string, string>(l_Label, VolumeOverlayPanel.DecodeString(1340936187, 'Í', 2), 'ʡ', 724);
                    else
                        l_Label = miraFen.Resources.frmSelectChartGroup.BuildText<string, string, string>(l_Label, TradeCounter.ToString(), miraFen.Resources.chartSignal.DecodeString('t', 10L, 1604656048, 6), 442, 465);
                    l_Price = engine.DataFeed.RoundTick(l_State.Chart.EffectiveOrdersSymbol, l_Price);
                    l_ObjectType = ObjectType.otExitSymbolObject;
                    l_TradeSignal = PrinoTec.EasyScript.SignalType.TAKE_PROFIT;
                    l_OrderSignal = fenviLin.SignalType.ST_TakeProfit;
                    l_ExactColor = l_State.Chart.SignalsStyle.ColorTakeProfitExact;
                    if (!IsStrategyValid()) l_SignedQuantity = -EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(engine.Position, 'Ó', '\u0094');
                    OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(engine.Position, 0d, 'θ', 1000);
                    break;
                case PrinoTec.EasyScript.SignalType.TRAILING_STOP:
                    if (IsStrategyValid())
                        l_Label = DoubleInputPanel.ConcatStrings<string, string>(l_Label, miraFen.Resources.chartSignal.DecodeStringFromTable(0, 132091564, '\u0082'), 'Γ', 998);
                    else
                        l_Label = miraFen.Resources.frmSelectChartGroup.BuildText<string, string, string>(l_Label, TradeCounter.ToString(), AreaStyleEditor.DecodeString(608904693, 6, 'â'), 194, 169);
                    l_Price = engine.DataFeed.RoundTick(l_State.Chart.EffectiveOrdersSymbol, l_Price);
                    l_ObjectType = ObjectType.otExitSymbolObject;
                    l_TradeSignal = PrinoTec.EasyScript.SignalType.TRAILING_STOP;
                    l_OrderSignal = fenviLin.SignalType.ST_TrailingStop;
                    l_ExactColor = l_State.Chart.SignalsStyle.ColorTrailingStopExact;
                    if (!IsStrategyValid()) l_SignedQuantity = -EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(engine.Position, '\u0093', 'Ô');
                    OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(engine.Position, 0d, '\u0006', 86);
                    break;
                // Any other signal kind keeps the exit defaults, leaves the position unchanged and
                // keeps a signed quantity of 0, so no order follows.
                default:
                    break;
            }

            // The caption is label, amount, separator and price. The amount is the magnitude of
            // the signed quantity, so exits on a valid strategy show 0.
            l_State.Caption = string.Empty;
            if (miraFen.Resources.chartSignal.ComputeAbsoluteValue(l_Quantity, 68, '\u0018') < double.Epsilon)
            {
                // When this symbol check passes, the price is formatted through the orders symbol;
                // otherwise it uses a plain culture-based ToString.
                if (miraFen.Resources.Images.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(l_State.Chart?.EffectiveOrdersSymbol, null, 'ȡ', 592))
                {
                    double l_Amount = miraFen.Resources.chartSignal.ComputeAbsoluteValue(l_SignedQuantity, 799, '̓');
                    string l_AmountText = TradeState.FormatValue<string>(ref l_Amount, OptimizeParameterForm.DecodeText(5, 733481100, typeof(TpoPriceStyleEditor)), 27, 17);
                    string l_Separator = AreaStyleEditor.DecodeString(608904376, 6, ' ');
                    SymbolSelection l_OrdersSymbol = l_State.Chart?.EffectiveOrdersSymbol;
                    string l_PriceText = l_OrdersSymbol is null ? null : miraFen.Resources.beeAnalyzerDialogManager.GetPriceString<SymbolSelection>(l_OrdersSymbol, l_Price, 715, 640);
                    l_State.Caption = CancelOrderDialog.ConcatFourStrings<string, string, string, string>(l_Label, l_AmountText, l_Separator, l_PriceText, '̞', 816);
                }
                else
                {
                    double l_Amount = miraFen.Resources.chartSignal.ComputeAbsoluteValue(l_SignedQuantity, 924, 'π');
                    l_State.Caption = CancelOrderDialog.ConcatFourStrings<string, string, string, string>(l_Label, TradeState.FormatValue<string>(ref l_Amount, OptimizeParameterForm.DecodeText(4, 733481101, typeof(miraFen.Resources.frmSelectChart)), 670, 660), AreaStyleEditor.DecodeString(608904378, 4, '\u0007'), l_Price.ToString(DoubleInputPanel.GetCulture('\u0001', 92)), '.', 0);
                }
            }
            else
            {
                // This has the same structure as the zero-quantity branch above; only the format
                // and separator arguments passed to the helpers differ.
                if (miraFen.Resources.Images.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(l_State.Chart?.EffectiveOrdersSymbol, null, 'ȡ', 592))
                {
                    double l_Amount = miraFen.Resources.chartSignal.ComputeAbsoluteValue(l_SignedQuantity, 336, 'Č');
                    string l_AmountText = TradeState.FormatValue<string>(ref l_Amount, OptimizeParameterForm.DecodeText(6, 733481103, typeof(BacktestController.OptimizationJob)), 876, 870);
                    string l_Separator = AreaStyleEditor.DecodeString(608904379, 5, '\u000B');
                    SymbolSelection l_OrdersSymbol = l_State.Chart?.EffectiveOrdersSymbol;
                    string l_PriceText = l_OrdersSymbol is null ? null : miraFen.Resources.beeAnalyzerDialogManager.GetPriceString<SymbolSelection>(l_OrdersSymbol, l_Price, 405, 478);
                    l_State.Caption = CancelOrderDialog.ConcatFourStrings<string, string, string, string>(l_Label, l_AmountText, l_Separator, l_PriceText, 'ϑ', 1023);
                }
                else
                {
                    double l_Amount = miraFen.Resources.chartSignal.ComputeAbsoluteValue(l_SignedQuantity, 965, 'Ι');
                    l_State.Caption = CancelOrderDialog.ConcatFourStrings<string, string, string, string>(l_Label, TradeState.FormatValue<string>(ref l_Amount, OptimizeParameterForm.DecodeText(3, 733481098, typeof(ExpertManagerControl.ExpertLoader)), 169, 163), AreaStyleEditor.DecodeString(608904377, 7, 'o'), l_Price.ToString(DoubleInputPanel.GetCulture('͟', 770)), 'ā', 303);
                }
            }

            PrinoTec.EasyScript.Trade l_Trade = null;
            if (IsStrategyValid())
            {
                // This detects disagreement between the engine and the status: position at or
                // above 0 while the portfolio is short, or at or below 0 while it is long. For
                // example, position 2 after a BUY against a portfolio of -3 takes this path.
                if ((EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(engine.Position, 'ű', 'Ķ') >= 0d && miraFen.Resources.ctlChartRibbon.GetPortfolioQty<PrinoTec.EasyScript.StrategyStatus>(GetStatus(), 'ό', 968) < 0d)
                    || (EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(engine.Position, '~', '9') <= 0d && miraFen.Resources.ctlChartRibbon.GetPortfolioQty<PrinoTec.EasyScript.StrategyStatus>(GetStatus(), 'Ų', 374) > 0d))
                {
                    // Pending orders are cleared, the status is reset and the strategy is
                    // disabled. The trade is then handed on and the method returns before any
                    // marker, order or notification.
                    Orders.Clear();
                    miraFen.Resources.CtlPriceStyleCandlesFootprint.ResetStrategyStatus<PrinoTec.EasyScript.StrategyStatus>(GetStatus(), 164, 238);
                    SetStrategyEnabled(false);
                    l_Trade = new PrinoTec.EasyScript.Trade() { Date = p_Signal.Trade.Date, Price = l_Price, Quantity = l_TradeQuantity, Record = l_Record, Signal = l_TradeSignal };
                    if (l_QuantityForPosition.HasValue)
                    {
                        // Quantity precision defaults to 2 digits unless the orders symbol
                        // supplies its own.
                        int l_Digits = 2;
                        if (GetChart() != null && miraFen.Resources.Images.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(GetChart().EffectiveOrdersSymbol, null, '¥', 212))
                            l_Digits = GetChart().EffectiveOrdersSymbol.OrdersQuantityDecimalDigits;
                        // The original quantity moves to QuantityForPosition, and Quantity becomes
                        // quantity divided by price; for example, 1000 at price 300 gives 3.33
                        // with 2 digits.
                        l_Trade.QuantityForPosition = l_Trade.Quantity;
                        l_Trade.Quantity = OptimizationDialog.RoundValue(l_Trade.Quantity / l_Trade.Price, l_Digits, 'Ͷ', 777);
                    }
                    TpoReferenceLinesForm.ႭႼ<BarSerieInterface, PrinoTec.EasyScript.Trade, PrinoTec.EasyScript.StrategyStatus>(GetStatus(), l_Trade, BarSeries, -1, 'ȟ', 528);
                    return;
                }
            }

            if (l_TradeSignal == PrinoTec.EasyScript.SignalType.BUY || l_TradeSignal == PrinoTec.EasyScript.SignalType.SELL)
            {
                // BUY and SELL record the size of the resulting position, not the signal quantity;
                // for example, previous -3 plus a buy of 5 on the non-valid path gives position 2,
                // so the recorded quantity is 2.
                l_Trade = new PrinoTec.EasyScript.Trade() { Date = p_Signal.Trade.Date, Price = l_Price, Quantity = miraFen.Resources.chartSignal.ComputeAbsoluteValue(EquiVolumeStyleForm.GetThreadSafeValue<ThreadSafeDouble>(engine.Position, '̲', '͵'), 315, 'ŧ'), Record = l_Record, Signal = l_TradeSignal };
                if (l_QuantityForPosition.HasValue)
                {
                    int l_Digits = 2;
                    if (GetChart() != null && miraFen.Resources.Images.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(GetChart().EffectiveOrdersSymbol, null, '\u008D', 252))
                        l_Digits = GetChart().EffectiveOrdersSymbol.OrdersQuantityDecimalDigits;
                    l_Trade.QuantityForPosition = l_Trade.Quantity;
                    l_Trade.Quantity = OptimizationDialog.RoundValue(l_Trade.Quantity / l_Trade.Price, l_Digits, '\u0092', 237);
                }
            }
            else
            {
                // Exits record l_TradeQuantity as received, because the exit cases never reassign
                // it.
                l_Trade = new PrinoTec.EasyScript.Trade() { Date = p_Signal.Trade.Date, Price = l_Price, Quantity = l_TradeQuantity, Record = l_Record, Signal = l_TradeSignal };
                if (l_QuantityForPosition.HasValue)
                {
                    int l_Digits = 2;
                    if (GetChart() != null && miraFen.Resources.Images.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(GetChart().EffectiveOrdersSymbol, null, 'Ä', 181))
                        l_Digits = GetChart().EffectiveOrdersSymbol.OrdersQuantityDecimalDigits;
                    l_Trade.QuantityForPosition = l_Trade.Quantity;
                    l_Trade.Quantity = OptimizationDialog.RoundValue(l_Trade.Quantity / l_Trade.Price, l_Digits, 'Ř', 295);
                }
            }

            if (l_Trade != null)
            {
                // engine.LastTrade and the status update are changed together under the same lock that
                // guards Orders, so readers never see one without the other.
                lock (this)
                {
                    // LastTrade is replaced on each call that reaches this point, so it holds only
                    // the latest trade.
                    engine.LastTrade = l_Trade;
                    TpoReferenceLinesForm.ႭႼ<BarSerieInterface, PrinoTec.EasyScript.Trade, PrinoTec.EasyScript.StrategyStatus>(GetStatus(), l_Trade, BarSeries, -1, 'ĥ', 298);
                }
            }

            // When there is no usable marker price, such as an exit with price 0, the bars are
            // scanned backward from the last one for the first close above double.Epsilon. If no
            // close qualifies, the last value read remains.
            if (l_ObjectPrice < double.Epsilon)
            {
                int l_Count = ctlObjectPropertiesAlert.GetBarCount<BarSerieInterface>(BarSeries, 'ư', 471);
                for (int l_Offset = 0; l_Offset < l_Count; l_Offset++)
                {
                    l_ObjectPrice = OptimizationDialog.GetBarItem<BarSerieInterface>(BarSeries, l_Count - l_Offset - 1, 482, 476).Close;
                    if (l_ObjectPrice > double.Epsilon) break;
                }
            }

            // The snapshot mirrors the arguments of AddSymbolObjectExt below and is stored under
            // the same key. Period is one-based (l_Record + 1), and Width holds the marker price.
            StyleSnapshot l_Snapshot = new StyleSnapshot();
            l_Snapshot.Level = 0;
            l_Snapshot.Offset = l_Price;
            l_Snapshot.Period = l_Record + 1;
            l_Snapshot.ObjectKind = l_ObjectType;
            l_Snapshot.Label = l_State.Caption;
            l_Snapshot.Width = l_ObjectPrice;
            l_Snapshot.FillColor = l_PrimaryColor;
            l_Snapshot.LineColor = l_SecondaryColor;
            l_Snapshot.BorderColor = l_ExactColor;
            SignalItems.Add(l_Key, l_Snapshot);
            // Freeze brackets the insertion, and Update then redraws the chart once with the new
            // symbol object.
            l_State.Chart.StockChartX1.Freeze(true);
            l_State.Chart.StockChartX1.AddSymbolObjectExt(0, l_Price, l_Record, l_ObjectType, l_Key, l_State.Caption, l_ObjectPrice, D2DColor.FromGDIColor(l_PrimaryColor), D2DColor.FromGDIColor(l_SecondaryColor), D2DColor.FromGDIColor(l_ExactColor));
            l_State.Chart.StockChartX1.Freeze(false);
            l_State.Chart.StockChartX1.Update();

            // Exits on a valid strategy never set l_SignedQuantity, so they produce no order or
            // notification here.
            if (Math.Abs(l_SignedQuantity) > double.Epsilon && l_Trade != null)
            {
                ChartSelection l_Selection = new ChartSelection(l_State.Chart.GetChartSelection());
                fenviLin.TimeFrame l_TimeFrame = ChartSelectionExtensions.ToTimeFrame(l_Selection);
                lock (this)
                {
                    // Both quantities take their sign from l_SignedQuantity; for example, signed
                    // -3 with Trade.Quantity 3 gives an order size of -3.
                    l_QuantityForPosition = null;
                    if (l_Trade.QuantityForPosition.HasValue)
                        l_QuantityForPosition = Math.Sign(l_SignedQuantity) * Math.Abs(l_Trade.QuantityForPosition.Value);
                    // The one price fills all four price arguments. Broker costs are computed from
                    // l_Trade.Quantity as stored, together with the selection's point value and
                    // lot size.
                    fenviLin.TradingObjects.Order l_Order = new fenviLin.TradingObjects.Order(GetStrategyName(),
                                                                         l_TimeFrame,
                                                                         0,
                                                                         l_OrderSignal,
                                                                         p_Signal.Trade.Date,
                                                                         p_Signal.Trade.Date,
                                                                         l_Selection.SymbolSelection.Symbol,
                                                                         l_Price,
                                                                         l_Price,
                                                                         l_Price,
                                                                         l_Price,
                                                                         Math.Sign(l_SignedQuantity) * Math.Abs(l_Trade.Quantity),
                                                                         l_Selection.SymbolSelection.LotSize,
                                                                         GetStrategySettings().BrokerCosts.Calculate(l_Trade.Quantity, l_Price, l_Selection.SymbolSelection.PointValue, l_Selection.SymbolSelection.LotSize),
                                                                         l_Selection.SymbolSelection.PointValue,
                                                                         l_Record,
                                                                         l_QuantityForPosition);
                    Orders.Add(l_Order);
                }

                // Social and trading-room messages are sent only when no strategy settings exist.
                if (!HasStrategySettings())
                {
                    string l_RoomName = l_State.Chart.GetTradingRoomName();
                    bool l_TweetTrades = l_State.Chart.TweetTrades;
                    // Tweeting raises an info event on the chart. A trading-room message needs a
                    // room name, a channel other than -1 and a registered non-null controller.
                    if (l_TweetTrades || !string.IsNullOrEmpty(l_RoomName))
                    {
                        string l_Message = string.Format(miraFen.Resources.chartStrategy.LocalizedText42(), GetStrategyName(), l_Selection.SymbolSelection.Name, l_Label);
                        if (l_TweetTrades) ctlChart.RaiseInfoRaised(l_State.Chart, l_Message);
                        if (!string.IsNullOrEmpty(l_RoomName) && l_State.Chart.TradingRoomChannel != -1)
                        {
                            TradingRoom.ControllerItem l_Controller;
                            if (TradingRoom.TradingRoom.tradingRoom.Controllers.TryGetValue(l_State.Chart.TradingRoomChannel, out l_Controller) && l_Controller != null)
                                TradingRoom.TradingRoom.SendMessage(l_Controller, l_Message, l_SignedQuantity > 0d ? Color.PaleGreen : Color.Coral);
                        }
                    }
                }

                if (l_State.Chart != null)
                    l_State.Chart.Invoke(new MethodInvoker(l_State.ShowNotification));

                // Active signals also build a caption and content from the chart title, URL-encode
                // them together with the user's e-mail into a query, and start an asynchronous
                // request whose completion goes to OnDownloadCompleted.
                if (p_Signal.Active)
                {
                    string l_SymbolTitle = GetChart()?.Title;
                    string l_Caption = string.Format(VolumeOverlayPanel.DecodeString(1340935953, '@', 4), l_SymbolTitle);
                    string l_Content = string.Format(ValueEventArgs.DecodeString(5, 1311280839, null, 12), l_SymbolTitle, l_State.Caption);
                    using (WebClient l_Client = new WebClient())
                    {
                        string l_Query = string.Format(StrategySettingsDialog.DecodeString(null, 223099116, 1), miraFen.Resources.ctlChartRibbon.DecodeString(2, 1405175371, typeof(StrategyRunner.OrderFilter)), HttpUtility.UrlEncode(UserInfo.EMail), HttpUtility.UrlEncode(l_Caption), HttpUtility.UrlEncode(l_Content));
                        l_Client.DownloadStringCompleted += ChartTimeHelpers.Instance.OnDownloadCompleted;
                        l_Client.DownloadStringAsync(new Uri(l_Query));
                    }
                }

                // The summary combines the strategy name, the chart title built from symbol,
                // periodicity and interval, and the label. It is raised on the chart and written
                // to the main log.
                string l_Summary = string.Format(miraFen.Resources.chartStrategy.LocalizedText16(), GetStrategyName(), ChartSelection.GetChartTitle(l_State.Chart.ChartSelection.SymbolSelection.Name, l_State.Chart.ChartSelection.Periodicity, l_State.Chart.ChartSelection.Interval), l_Label);
                ctlChart.RaiseErrorRaised(l_State.Chart, l_Summary);
                zalneBex.Logger.Main.Info(l_Summary);
            }
            // Every call that gets past the early returns ends by posting, without waiting, a
            // window message to the chart handle, whether or not an order was queued.
            beeUI.UIExtensions.PostMessage(l_State.Chart.ChartHandle, 1048u, IntPtr.Zero, IntPtr.Zero);
        }
    }
}

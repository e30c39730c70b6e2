/*
 * Redraws the comparison chart of call and put implied volatility across the selected strikes. A
 * chain of guards first returns early if the expiry selection, strikes, strategy, underlying,
 * option chain or completion event is missing, if the view is busy, or if the event is not yet
 * signaled. It then requests data for each connected option that is not skipped, and walks the
 * strikes in order. For each strike it looks up the call and put chain elements and their matching
 * options in viewState.Strategy. Options with usable volatility and delta become points on series
 * 0 (calls) or series 1 (puts). The collected maps are published in the finally block, even after
 * an exception, and then UpdateLabels runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio;
using DataFeed;
using IxroLio.UI;
using IxroLio.Volatility.Controls;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Resources;

namespace App.Charting
{
    internal sealed partial class ComparisonPart : AbstractPartControl
    {
        protected override void INT_Redraw()
        {
            if(expirySelection == null)
                return;
            if(strikes == null || strikes.Count < 1)
                return;
            if(strategy == null)
                return;
            if(ImpliedVolatilityPanel.GetMainUnderlying(strategy, 335, 278) == null)
                return;
            if(ImpliedVolatilityPanel.GetOptionChain(ImpliedVolatilityPanel.GetMainUnderlying(strategy, 723, 650), 191, '\u00E9') == null)
                return;
            if(completionEvent == null)
                return;
            if(viewState.IsBusy)
                return;
            // WaitOne(1) waits at most one millisecond, so an unsignaled completion event skips
            // the redraw rather than blocking the caller.
            if(!completionEvent.WaitOne(1))
                return;
            if(viewState.Strategy == null)
                return;
            if(ImpliedVolatilityPanel.GetMainUnderlying(viewState.Strategy, 127, 38) == null)
                return;
            if(ImpliedVolatilityPanel.GetMainUnderlying(viewState.Strategy, 937, 1008).Options == null)
                return;
            // Both index maps are emptied before refilling, because new indexes are taken from
            // Count and must restart at 0 on every redraw.
            strikeIndexes.Clear();
            viewState.StrikeIndexes.Clear();
            foreach(Security security in ImpliedVolatilityPanel.GetMainUnderlying(viewState.Strategy, 539, 578).Options)
            {
                // Non-Option securities are filtered out here, which makes the casts below valid.
                if(!(security is Option))
                    continue;
                if(VolatilityViewSettings.ShouldSkipSecurity(security as Option, 404, 499))
                    continue;
                if(!IsSecurityConnected((Option)security, 370, 270))
                    continue;
                ctlImpliedVolatilityStandard.RequestSecurityData((Option)security, '\u034D', 849);
            }
            DateTime now = CalcDates.GetCurrentDate(808, 845);
            TimeSpan timeToExpiry = CtlSkewness.GetTimeToExpiry(IVCompareDataSerializationSupport.GetExpiry(expirySelection, 226, 186), now, 143, 155);
            ImpliedVolatilityPanel.RoundPriceValue(IVCompareDataSerializationSupport.GetTotalDays(ref timeToExpiry, 197, 250), 742, '\u02FD');
            Dictionary<Guid, ChartEntry> IVCalcResult = new Dictionary<Guid, ChartEntry>();
            Dictionary<double, double> strikeToCallImpliedVolatility = new Dictionary<double, double>();
            Dictionary<double, double> strikeToPutImpliedVolatility = new Dictionary<double, double>();
            // The chart needs at least two series: index 0 is drawn as calls and index 1 as puts.
            Series callChart = chart.Series[0];
            Series putChart = chart.Series[1];
            if(callChart == null || putChart == null) return;
            // Suspending updates batches all point changes into one repaint; the finally block
            // guarantees the matching ResumeUpdates calls.
            callChart.Points.SuspendUpdates();
            putChart.Points.SuspendUpdates();
            try
            {
                callChart.Points.Clear();
                putChart.Points.Clear();
                // These are declared outside the loop and passed by ref, so the checks below see
                // whatever FindStrikeElements leaves in them for each strike.
                OptionChainElement CallRef = null;
                OptionChainElement PutRef = null;
                foreach(var IV in strikes)
                {
                    ctlHistoryProbabilityVolatilityCone.FindStrikeElements(ImpliedVolatilityPanel.GetOptionChain(ImpliedVolatilityPanel.GetMainUnderlying(strategy, 998, 959), 206, '\u0098'), ChartDataHelpers.GetTradingClass(expirySelection, 766, 684), IVCompareDataSerializationSupport.GetExpiry(expirySelection, 872, 816), IV, ref CallRef, ref PutRef, '\u02A5', 648);
                    if(CallRef != null)
                    {
                        var optionCall = viewState.Strategy.FindOption(ImpliedVolatilityPanel.GetMainUnderlying(viewState.Strategy, 640, 729), VolatilityViewSettings.GetSymbol(CallRef, 377, '\u012A'), CallRef.Series, CallRef.Strike, CallRef.Expiry);
                        if(optionCall is Option)
                        {
                            double CallImpliedVolatility = GetVolatilityOrQuote((Option)optionCall);
                            double CallDelta = GetDeltaOrQuote(optionCall as Option);
                            if(!double.IsNaN(CallImpliedVolatility) && !double.IsNaN(CallDelta))
                            {
                                // A ChartEntry carries delta in High and implied volatility in
                                // Low.
                                var callEntry = new ChartEntry() { High = CallDelta, Low = CallImpliedVolatility };
                                // If the same option ID appears again, the first entry is kept.
                                if(!IVCalcResult.ContainsKey(((Option)optionCall).ID))
                                    IVCalcResult.Add(((Option)optionCall).ID, callEntry);
                                // The point is drawn as empty when volatility is at or below about
                                // 0.2, or at or above 1000. For example, 0.15 − 0.2 = −0.05 <
                                // 1e-8, so it is empty; 0.35 is plotted; 1200 is empty.
                                if(CallImpliedVolatility - 0.2 < 1e-8 || CallImpliedVolatility >= 1000d)
                                {
                                    // The point is still added so the strike keeps its X position,
                                    // and the index returned by AddXY marks it empty, leaving a
                                    // gap in the line.
                                    int CallPoints = callChart.Points.AddXY(IV, CallImpliedVolatility);
                                    callChart.Points[CallPoints].IsEmpty = true;
                                }
                                else
                                {
                                    // This map is keyed by delta, and for a duplicate delta the
                                    // first volatility wins.
                                    if(!strikeToCallImpliedVolatility.ContainsKey(CallDelta))
                                        strikeToCallImpliedVolatility.Add(CallDelta, CallImpliedVolatility);
                                    // Plotted call strikes get sequential positions: the first
                                    // gets 0, the next 1, and a strike already present keeps its
                                    // index.
                                    if(!strikeIndexes.ContainsKey(IV))
                                        strikeIndexes.Add(IV, strikeIndexes.Count);
                                    callChart.Points.AddXY(IV, CallImpliedVolatility);
                                }
                            }
                        }
                    }
                    // The call side has already been handled, so continue here only skips the put
                    // work for this strike.
                    if(PutRef == null)
                        continue;
                    // A null result skips the strike. A non-null result that is not an Option
                    // would throw on this direct cast and end the loop in the catch below.
                    Option optionPut = (Option)viewState.Strategy.FindOption(ImpliedVolatilityPanel.GetMainUnderlying(viewState.Strategy, 469, 396), VolatilityViewSettings.GetSymbol(PutRef, 266, '\u0159'), PutRef.Series, PutRef.Strike, PutRef.Expiry);
                    if(optionPut == null)
                        continue;
                    double PutImpliedVolatility = GetVolatilityOrQuote(optionPut);
                    double PutDelta = GetDeltaOrQuote(optionPut);
                    if(double.IsNaN(PutImpliedVolatility) || double.IsNaN(PutDelta))
                        continue;
                    var putEntry = new ChartEntry() { High = PutDelta, Low = PutImpliedVolatility };
                    if(!IVCalcResult.ContainsKey(((Security)optionPut).ID))
                        IVCalcResult.Add(optionPut.ID, putEntry);
                    // These are the same empty-point thresholds as for calls; continue keeps such
                    // strikes out of the volatility map and the strike index.
                    if(PutImpliedVolatility - 0.2 < 1e-8 || PutImpliedVolatility >= 1000d)
                    {
                        int PutPoints = putChart.Points.AddXY(IV, PutImpliedVolatility);
                        putChart.Points[PutPoints].IsEmpty = true;
                        continue;
                    }
                    if(!strikeToPutImpliedVolatility.ContainsKey(PutDelta))
                        strikeToPutImpliedVolatility.Add(PutDelta, PutImpliedVolatility);
                    // Put strikes are indexed in viewState.StrikeIndexes, numbered by that map's
                    // own count.
                    if(!viewState.StrikeIndexes.ContainsKey(IV))
                        viewState.StrikeIndexes.Add(IV, viewState.StrikeIndexes.Count);
                    putChart.Points.AddXY(IV, PutImpliedVolatility);
                }
            }
            catch(Exception ex)
            {
                // An exception stops the strike loop, and points added up to that moment remain on
                // the chart.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                callChart.Points.ResumeUpdates();
                putChart.Points.ResumeUpdates();
                // Assigning the maps in finally publishes partial results after an exception;
                // these maps are fresh instances built by this call.
                viewState.CallValues = strikeToCallImpliedVolatility;
                ivByStrike = strikeToPutImpliedVolatility;
                entriesById = IVCalcResult;
                // UpdateLabels runs only after all three maps have been replaced.
                UpdateLabels();
            }
        }
    }
}

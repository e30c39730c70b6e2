/*
 * Holds the chart-side state of the risk/reward history control and the values shown in its info
 * bar. ChartControls groups series lists and display flags. RiskRewardCache keeps direct
 * references to the chart area, title, two series and strip lines, so ResetChart can empty the
 * series and push every line out of view, and ClearReferences can drop them all once.
 * PendingUpdate pairs a tick with its index. InfoBarData exposes readouts that the assembly sets
 * and anyone can read; most of them are stored in a GammaExposureValues object whose field names
 * do not match the readout names.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

using IxroLio.UI;
using IxroLio.Payoff.Forms;

using beeUI;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
        private sealed partial class ChartControls : IDisposable
        {
            /// <summary>
            /// Readonly fixes only this list reference; its contents still change. The other lists
            /// can be replaced outright.
            /// </summary>
            public readonly List<Series> ActiveSeries = new List<Series>();
            public List<StripLine> StripLines = new List<StripLine>();
            /// <summary>
            /// Markers and labels both start switched on.
            /// </summary>
            public bool ShowMarkers = true;
            public bool ShowLabels = true;
            public List<Series> PendingSeries = new List<Series>();
            public List<Series> HiddenSeries = new List<Series>();
            public List<Series> ClearedSeries = new List<Series>();
            public List<Series> LineSeries = new List<Series>();
            public List<Series> AreaSeries = new List<Series>();
            public List<Series> PointSeries = new List<Series>();
        }

        /// <summary>
        /// Any reference here may be null, and every use in ResetChart checks for null before
        /// touching it.
        /// </summary>
        private sealed class RiskRewardCache : IDisposable
        {
            public StripLine UpperBand;
            public StripLine LowerBand;
            public StripLine ZeroLine;
            public StripLine BreakEvenLine;
            public StripLine ProfitLine;
            public ChartArea MainChartArea;
            public StripLine CursorLine;
            public HorizontalValueMarker HorizontalMarker;
            public LastValueMarker LastMarker;
            public StripLine StopLine;
            public StripLine TargetLine;
            public Title ChartTitle;
            /// <summary>
            /// A Rectangle value, left untouched by both ResetChart and ClearReferences.
            /// </summary>
            public Rectangle PlotBounds;
            public StripLine LowerLimit;
            public StripLine UpperLimit;
            public Series PrimarySeries;
            public Series SecondarySeries;
            public StripLine ExpiryLine;
            public StripLine SpotLine;
            public StripLine BreakEvenUpper;
            public StripLine BreakEvenLower;

            /// <summary>
            /// Set by the first ClearReferences call, which makes every later call return at once.
            /// </summary>
            private bool renderState;

            /// <summary>
            /// When clearSeries is true, the points of both series are emptied but the Series
            /// objects stay in place. When it is false, the data is kept and only the lines and the
            /// title are reset.
            /// </summary>
            public void ResetChart(bool clearSeries)
            {
                if (clearSeries)
                {
                    if (SecondarySeries != null)
                        SecondarySeries.Points.Clear();
                    if (PrimarySeries != null)
                        PrimarySeries.Points.Clear();
                }

                // Every chart line is reset here, including the cursor line, but BreakEvenLower: it keeps
                // the place the designer gave it, and nothing would place it again.
                StripLine[] lines =
                {
                    CursorLine, BreakEvenUpper, ZeroLine, LowerBand, UpperBand, SpotLine, ExpiryLine,
                    TargetLine, StopLine, UpperLimit, LowerLimit, ProfitLine, BreakEvenLine
                };
                // Null entries are skipped, so a cache where only some lines were assigned still
                // resets the ones it has.
                foreach (StripLine line in lines)
                {
                    if (line != null)
                        line.IntervalOffset = double.NegativeInfinity;
                }

                // The title is blanked rather than removed, so it can be filled in again.
                if (ChartTitle != null)
                    ChartTitle.Text = string.Empty;
            }

            /// <summary>
            /// Drops every cached reference except BreakEvenLower and the PlotBounds value. After
            /// the first call the guard turns this into a no-op.
            /// </summary>
            protected void ClearReferences(bool disposing)
            {
                if (renderState)
                    return;

                renderState = true;

                MainChartArea = null;
                CursorLine = null;
                BreakEvenUpper = null;
                ZeroLine = null;
                UpperBand = null;
                LowerBand = null;
                SpotLine = null;
                ExpiryLine = null;
                TargetLine = null;
                StopLine = null;
                UpperLimit = null;
                LowerLimit = null;
                ProfitLine = null;
                BreakEvenLine = null;
                SecondarySeries = null;
                PrimarySeries = null;
                ChartTitle = null;
                HorizontalMarker = null;
                LastMarker = null;
            }

            /// <summary>
            /// Only clears the cache's references; the chart objects themselves are not disposed
            /// here.
            /// </summary>
            public void Dispose()
            {
                ClearReferences(true);
            }
        }

        /// <summary>
        /// Pairs a tick with its position so the two travel together.
        /// </summary>
        private sealed class PendingUpdate
        {
            public int TickIndex;
            public DataFeed.Tick Tick;
        }

        public partial class InfoBarData
        {
            private InfoBarZone Zone;
            /// <summary>
            /// Backs HistoryClose.
            /// </summary>
            private double Amount;
            /// <summary>
            /// Backs PayoffCurrency. It is separate from history.Caption, which holds
            /// HistoryDateTime.
            /// </summary>
            private string Caption;
            private double payoffDistance;
            private double payoffAtExpiry;
            /// <summary>
            /// Created with each instance, so the history-backed properties read it without a null
            /// check.
            /// </summary>
            private frmPayoffTemplateSettings.GammaExposureValues history = new frmPayoffTemplateSettings.GammaExposureValues();

            #region CursorZone
            public InfoBarZone CursorZone
            {
                get { return Zone; }
                internal set { Zone = value; }
            }
            #endregion

            /// <summary>
            /// The history readouts are stored in unrelated GammaExposureValues fields: the date in
            /// Caption, open in MinimumValue, high in MaximumValue and low in StepValue. Changing
            /// those fields changes what these properties return.
            /// </summary>
            public string HistoryDateTime
            {
                get
                {
                    return history.Caption;
                }
                internal set
                {
                    history.Caption = value;
                }
            }

            public double HistoryOpen
            {
                get
                {
                    return history.MinimumValue;
                }
                internal set
                {
                    history.MinimumValue = value;
                }
            }

            public double HistoryHigh
            {
                get
                {
                    return history.MaximumValue;
                }
                internal set
                {
                    history.MaximumValue = value;
                }
            }

            public double HistoryLow
            {
                get
                {
                    return history.StepValue;
                }
                internal set
                {
                    history.StepValue = value;
                }
            }

            /// <summary>
            /// Unlike open, high and low, the close value lives in a field of this class rather
            /// than in history.
            /// </summary>
            public double HistoryClose
            {
                get
                {
                    return Amount;
                }
                internal set
                {
                    Amount = value;
                }
            }

            /// <summary>
            /// Format, this-point payoff and payoff-now go into ValueFormat, OffsetValue and
            /// ScaleValue. Distance and at-expiry stay in plain fields.
            /// </summary>
            public string PayoffFormat
            {
                get { return history.ValueFormat; }
                internal set { history.ValueFormat = value; }
            }

            public string PayoffCurrency
            {
                get { return Caption; }
                internal set { Caption = value; }
            }

            public double PayoffThisPoint
            {
                get { return history.OffsetValue; }
                internal set { history.OffsetValue = value; }
            }

            public double PayoffDistance
            {
                get { return payoffDistance; }
                internal set
                {
                    payoffDistance = value;
                }
            }

            public double PayoffAtExpiry
            {
                get { return payoffAtExpiry; }
                internal set { payoffAtExpiry = value; }
            }

            public double PayoffAtNow
            {
                get { return history.ScaleValue; }
                internal set { history.ScaleValue = value; }
            }

        }
    }
}

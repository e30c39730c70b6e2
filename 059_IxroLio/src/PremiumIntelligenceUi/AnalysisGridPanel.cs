/*
 * A docked analysis panel that turns the assigned strategy into two input ranges (price and date),
 * shows results in a read-only grid, and takes updates from background work through two custom
 * window messages. Assigning Strategy clears the other inputs and rebuilds PrimaryInput and
 * SecondaryInput, using fixed defaults when no strategy or main underlying is found. Progress
 * arrives as message 1025, and message 1026 signals that a result list is waiting in
 * calcState.Evaluations. That state holder and its cancellation source are created in the
 * constructor and released in Dispose.
 */
namespace PremiumIntelligenceUi
{
    using calneVo;
    using galdaLio;
    using galdaLio.Analysis;
    using galdaLio.Strategies;
    using AnalysisPointData = galdaLio.Analysis.AnalysisPointData;
    using PayoffRange = galdaLio.Analysis.PayoffRange;
    using InputParameterType = galdaLio.Analysis.InputParameterType;
    using OptionEvaluatorInput = galdaLio.Analysis.OptionEvaluatorInput;
    using beeUI;
    using DataFeed;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;
    using IxroLio.UI;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    internal sealed partial class AnalysisGridPanel : AbstractPartControl
    {
        /// <summary>
        /// Hidden from the property grid and from designer serialization, so the strategy is only
        /// ever set from code at run time.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy
        {
            get { return base.strategy; }
            // Each assignment discards the tertiary, volatility and extra inputs, then recomputes
            // the primary (price) and secondary (date) ranges from the new strategy.
            set {
                base.strategy = value;
                TertiaryInput = null;
                VolatilityInput = null;
                ExtraInput = null;

                // Fallback when there is no strategy or the underlying lookup returns null: a
                // fixed price span from 9 to 11 in steps of 0.01, and a date span from today to 30
                // days ahead.
                if (strategy == null || IxroLio.Tools.Forms.frmVolatilityCalculator.FindMainUnderlying(strategy, 168, '©') == null)
                {
                    DateTime today = DateTime.Now;

                    PrimaryInput = new OptionEvaluatorInput()
                    {
                        Minimum = 9,
                        Maximum = 11,
                        Step = 0.01
                    };

                    // Dates are stored as OLE Automation values, where the whole part counts days,
                    // so Step = 1 advances one calendar day.
                    SecondaryInput = new OptionEvaluatorInput()
                    {
                        Minimum = today.Date.ToOADate(),
                        Maximum = today.AddDays(30).Date.ToOADate(),
                        Step = 1
                    };

                    // The early return keeps the underlying-based calculations below from running
                    // without an underlying.
                    return;
                }

                double tick = IxroLio.Tools.SkewCalculator.GetMinTick(IxroLio.Tools.Forms.frmVolatilityCalculator.FindMainUnderlying(strategy, 190, '¿'), '͑', 809);
                double lastPrice = IxroLio.Tools.SerializationSupport.GetLastPrice(IxroLio.Tools.Forms.frmVolatilityCalculator.FindMainUnderlying(strategy, 958, 'ο'), 874, '̿');
                // The price range is plus or minus 10% of the last price, with each bound and the
                // step rounded using tick. For example, a last price of 200 gives range 20, bounds
                // near 180 and 220, and a step near (220 - 180) / 50 = 0.8, so about 50 price
                // points.
                double range = lastPrice * 0.1;
                double minimum = IxroLio.Tools.Properties.Resources.RoundToTick(lastPrice - range, tick, 949, 966);
                double maximum = IxroLio.Tools.Properties.Resources.RoundToTick(lastPrice + range, tick, 923, 1000);
                double priceStep = IxroLio.Tools.Properties.Resources.RoundToTick((maximum - minimum) / 50d, tick, 343, 292);

                PrimaryInput = new OptionEvaluatorInput()
                {
                    Minimum = minimum,
                    Maximum = maximum,
                    Step = priceStep
                };

                // If no payoff template is found, expiry stays DateTime.MinValue when it reaches
                // the first duration check.
                DateTime now = DateTime.Now;
                DateTime expiry = DateTime.MinValue;

                if (IxroLio.Tools.ctlMontecarlo.GetPayoffTemplate(strategy, 846, 843) != null)
                    expiry = IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.GetAnalysisDate(IxroLio.Tools.ctlMontecarlo.GetPayoffTemplate(strategy, 611, 614), 139, 166);

                TimeSpan span = IxroLio.Tools.Forms.frmOptionEvaluator.GetTimeDifference(expiry, now, 'Ǧ', 'ƃ');

                // Each candidate expiry is kept only if GetDurationInUnit on its span from now
                // returns at least 2. Otherwise the next candidate is tried: the template's
                // analysis date, then the strategy's analysis date, then the earliest strategy
                // expiry, and last of all a date offset 30 from now.
                if (IxroLio.Tools.ctlMarketStrategy.GetDurationInUnit(ref span, 'ϥ', 'Ͽ') < 2d)
                {
                    expiry = IxroLio.Tools.Resources.ctlMontecarlo.GetAnalysisDate(strategy, 351, 288);

                    span = IxroLio.Tools.Forms.frmOptionEvaluator.GetTimeDifference(expiry, now, 'Ƚ', 'ɘ');

                    if (IxroLio.Tools.ctlMarketStrategy.GetDurationInUnit(ref span, 'ÿ', 'å') < 2d)
                    {
                        List<DateTime> expiries = null;

                        // Only expiries dated strictly after today are kept; sorting ascending
                        // makes expiries[0] the nearest one. If the list is null or empty, expiry
                        // keeps the previous candidate and the 30-day offset is the remaining
                        // fallback.
                        if (strategy.Expiries != null)
                        {
                            expiries = strategy.Expiries
                                .Select(e => e.Expiry)
                                .Where(e => e.Date > now.Date)
                                .ToList();
                        }

                        if (expiries != null && expiries.Count > 0)
                        {
                            expiries.Sort();

                            expiry = expiries[0];
                        }

                        span = IxroLio.Tools.Forms.frmOptionEvaluator.GetTimeDifference(expiry, now, 'Ę', 'Ž');

                        if (IxroLio.Tools.ctlMarketStrategy.GetDurationInUnit(ref span, 'ϫ', 'ϱ') < 2d)
                            expiry = IxroLio.Tools.Resources.ctlMarketStrategy.OffsetDate(ref now, 30d, 473, 403);
                    }
                }

                // The span is recomputed here because expiry may have come from any branch of the
                // cascade above.
                span = IxroLio.Tools.Forms.frmOptionEvaluator.GetTimeDifference(expiry, now, 'ϓ', 'ζ');

                // Rounding days up counts a partial day as a whole one, so an expiry later today
                // still counts as 1.
                double days = Math.Ceiling(span.TotalDays);

                // This aims for about 50 date points, with at least one day per step. For example,
                // 91 days gives 1.82, which rounds to 2, and 20 days gives 0.4, which rounds to 0
                // and is raised to 1. Math.Round rounds halves to even, so 125 days gives 2.5,
                // which becomes 2.
                var dayStep = Math.Max(Math.Round(days / 50d), 1);

                // Both ends are truncated to midnight, so the date axis runs from today's date to
                // the expiry date whatever the time of day.
                SecondaryInput = new OptionEvaluatorInput()
                {
                    Minimum = now.Date.ToOADate(),
                    Maximum = expiry.Date.ToOADate(),
                    Step = dayStep
                };
            }
        }

        /// <summary>
        /// The evaluation holder starts out holding null, so a 1026 message that arrives before any
        /// result is stored is ignored by WndProc.
        /// </summary>
        public AnalysisGridPanel()
            : base()
        {
            calcState.Evaluations = new ThreadSafeObject<List<AnalysisPointData>>(null);
            calcState.Cancellation = new CancellationTokenSource();

            this.InitializeComponent();

            IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.InitializeControl(this, 809, '̼');

            // When that call returns false, the window handle is created at once, because WndProc
            // can only receive the 1025 and 1026 messages once the control has a handle.
            if (!IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.FocusIfReady(this, 456, 'Ǜ'))
                this.CreateHandle();

            this.BuildColumns();

            this.superGrid.Font = this.Font;
            IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.SetControlVisibility(this.superGrid, false, 13, 47);

            GridPanel primaryGrid = this.superGrid.PrimaryGrid;
            IxroLio.Tools.DpdCalculator.SetRowHeaders(primaryGrid, true, 'ɓ', 525);
            IxroLio.Tools.Properties.Resources.ApplyGridPanelFlags(primaryGrid, false, 'ǖ', 472);
            IxroLio.Tools.ctlVolatilityCalculator.SetGridReadOnly(primaryGrid, true, '̼', '͍');
            primaryGrid.MultiSelect = true;
            primaryGrid.GroupByRow.Visible = false;
            // This text is what the grid shows while it has no rows, which includes the time
            // before the first 1026 message fills it.
            primaryGrid.NoRowsText = "No options evaluated";
            primaryGrid.Filter.Visible = false;
            primaryGrid.VirtualMode = true;
        }

        /// <summary>
        /// The cancellation source is nulled after it is passed to DisposeSource, so a repeated
        /// Dispose skips it. The strategy field is cleared directly rather than through the setter,
        /// so disposal does not rebuild the input ranges.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.calcState.Cancellation != null)
                {
                    PayoffChartPanel.DisposeSource(this.calcState.Cancellation, 969, 992);
                    this.calcState.Cancellation = null;
                }

                if (this.components != null)
                {
                    this.components.Dispose();
                    this.components = null;
                }

                PrimaryInput = null;
                SecondaryInput = null;
                TertiaryInput = null;
                VolatilityInput = null;

                ExtraInput = null;
                strategy = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 1025 and 1026 are WM_USER + 1 and WM_USER + 2, private messages posted to this control's
        /// handle. Any other message goes to the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            var message = (uint)m.Msg;

            if (message == 1025)
            {
                // WParam and LParam are each passed to ConfigureProgressBar in turn, so one
                // message carries two progress values.
                IxroLio.Tools.SerializationSupport.ConfigureProgressBar(this.progressBar, m.WParam.ToInt32(), 477, 'Ǜ');
                IxroLio.Tools.SerializationSupport.ConfigureProgressBar(this.progressBar, m.LParam.ToInt32(), 501, 'ǲ');
                return;
            }

            if (message == 1026)
            {
                List<AnalysisPointData> evals = null;

                // The predicate always passes and the setter returns the same list it was given,
                // so the stored list is unchanged; the call only copies the current list out of
                // the holder.
                calcState.Evaluations.TestAndSet(points => true, points =>
                {
                    evals = points;

                    return evals;
                });

                // With no stored result, the busy indicator and cursor are left unchanged.
                if (evals == null)
                    return;

                // The grid is filled first, and only then are the busy indicator hidden and the
                // default cursor restored.
                this.PopulateGrid(evals);
                calcState.BusyIndicator.Visible = false;

                this.Cursor = Cursors.Default;
                return;
            }

            base.WndProc(ref m);
        }

        protected override void INT_AutoSize()
        {
            // Auto-size is switched off whenever the base class asks this panel to size itself.
            this.m_autoSize = false;
        }

        protected override void INT_FullRedraw()
        {
        }

        protected override void INT_Redraw()
        {

        }

        /// <summary>
        /// Builds 22 read-only, auto-sized, centered column tags. The first five (the expiry and
        /// time columns) are frozen and use looked-up numeric format strings. The rest use
        /// CurrencyGridCell, and the last three take their header text from string lookups.
        /// </summary>
        private void BuildColumns()
        {
            var columns = new List<GenericColumnTag>()
            {
                new GenericColumnTag() { columnID=ColumnId.Expiry, HeaderText="Expiry", AutoSize=true, Alignment=Alignment.MiddleCenter, ReadOnly=true, NumericFormat=IxroLio.Tools.ctlMontecarlo.GetCachedString(4, 14, 300327687), Frozen = true},
                new GenericColumnTag() { columnID=ColumnId.Days, HeaderText="Days", AutoSize=true, Alignment=Alignment.MiddleCenter, ReadOnly=true, NumericFormat=IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.LookupString(20, 5, 2000926622), Frozen = true},
                new GenericColumnTag() { columnID=ColumnId.Dte, HeaderText="DTE", AutoSize=true, Alignment=Alignment.MiddleCenter, ReadOnly=true, NumericFormat=IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.LookupString(16, 7, 2000926620), Frozen = true},
                new GenericColumnTag() { columnID=ColumnId.Minutes, HeaderText="Minutes", AutoSize=true, Alignment=Alignment.MiddleCenter, ReadOnly=true, NumericFormat=IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.LookupString(9, 2, 2000926617), Frozen = true},
                new GenericColumnTag() { columnID=ColumnId.Hours, HeaderText="Hours", AutoSize=true, Alignment=Alignment.MiddleCenter, ReadOnly=true, NumericFormat=IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.LookupString(20, 6, 2000926621), Frozen = true},
                new GenericColumnTag() { columnID=ColumnId.StockPrice, HeaderText="Stock Price"   , AutoSize=true, Alignment=Alignment.MiddleCenter, ReadOnly=true, CellType=typeof(CurrencyGridCell) },
                new GenericColumnTag() { columnID=ColumnId.ChangePercent, HeaderText="+/- %", AutoSize=true, Alignment=Alignment.MiddleCenter, ReadOnly=true, CellType=typeof(CurrencyGridCell) },
                new GenericColumnTag() { columnID=ColumnId.Moneyness, HeaderText="Moneyness %", AutoSize=true, Alignment=Alignment.MiddleCenter, ReadOnly=true, CellType=typeof(CurrencyGridCell) },
                new GenericColumnTag() { columnID=ColumnId.IV, HeaderText="IV %", AutoSize=true, Alignment=Alignment.MiddleCenter, ReadOnly=true, CellType=typeof(CurrencyGridCell) },
                new GenericColumnTag() { columnID=ColumnId.NewIV, HeaderText="New IV %", AutoSize=true, Alignment=Alignment.MiddleCenter, ReadOnly=true, CellType=typeof(CurrencyGridCell) },
                new GenericColumnTag() { columnID=ColumnId.PnL, HeaderText="P&L"   , AutoSize=true, Alignment=Alignment.MiddleCenter, ReadOnly=true, CellType=typeof(CurrencyGridCell) },
                new GenericColumnTag() { columnID=ColumnId.Delta, HeaderText="Delta"   , AutoSize=true, Alignment=Alignment.MiddleCenter, ReadOnly=true, CellType=typeof(CurrencyGridCell) },
                new GenericColumnTag() { columnID=ColumnId.Gamma, HeaderText="Gamma"   , AutoSize=true, Alignment=Alignment.MiddleCenter, ReadOnly=true, CellType=typeof(CurrencyGridCell) },
                new GenericColumnTag() { columnID=ColumnId.Vega, HeaderText="Vega"   , AutoSize=true, Alignment=Alignment.MiddleCenter, ReadOnly=true, CellType=typeof(CurrencyGridCell) },
                new GenericColumnTag() { columnID=ColumnId.Theta, HeaderText="Theta"   , AutoSize=true, Alignment=Alignment.MiddleCenter, ReadOnly=true, CellType=typeof(CurrencyGridCell) },
                new GenericColumnTag() { columnID=ColumnId.NewDelta, HeaderText="New Delta"   , AutoSize=true, Alignment=Alignment.MiddleCenter, ReadOnly=true, CellType=typeof(CurrencyGridCell) },
                new GenericColumnTag() { columnID=ColumnId.NewGamma, HeaderText="New Gamma"   , AutoSize=true, Alignment=Alignment.MiddleCenter, ReadOnly=true, CellType=typeof(CurrencyGridCell) },
                new GenericColumnTag() { columnID=ColumnId.NewVega, HeaderText="New Vega"   , AutoSize=true, Alignment=Alignment.MiddleCenter, ReadOnly=true, CellType=typeof(CurrencyGridCell) },
                new GenericColumnTag() { columnID=ColumnId.NewTheta, HeaderText="New Theta"   , AutoSize=true, Alignment=Alignment.MiddleCenter, ReadOnly=true, CellType=typeof(CurrencyGridCell) },
                new GenericColumnTag() { columnID=ColumnId.Rho, HeaderText=SymbolGridControl.DecodeString(151283947, 8, 0), AutoSize=true, Alignment=Alignment.MiddleCenter, ReadOnly=true, CellType=typeof(CurrencyGridCell) },
                new GenericColumnTag() { columnID=ColumnId.NewRho, HeaderText=IxroLio.Tools.ctlMontecarlo.GetCachedString(7, 26, 300329914), AutoSize=true, Alignment=Alignment.MiddleCenter, ReadOnly=true, CellType=typeof(CurrencyGridCell) },
                new GenericColumnTag() { columnID=ColumnId.NewOptionPrice, HeaderText=SymbolGridControl.DecodeString(151283960, 8, 5), AutoSize=true, Alignment=Alignment.MiddleCenter, ReadOnly=true, CellType=typeof(CurrencyGridCell) }
            };

            // The panel's own font is passed in, the same one assigned to the grid in the
            // constructor.
            GenericColumnTag.CreateColumns(this.superGrid.PrimaryGrid, columns, this.Font);
        }
    }
}

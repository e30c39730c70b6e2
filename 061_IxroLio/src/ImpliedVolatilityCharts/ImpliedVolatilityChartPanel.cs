/*
 * Sets up and drives an implied-volatility panel: it fills the grid with volatility and
 * underlying-price columns, handles two custom window messages that hand over a bar series or a
 * four-value range, sizes the grid to a quarter of the panel, and on a full redraw starts a
 * history request. The redraw resets the selection, sets the chart's axis label format and titles,
 * refreshes grid rows and passes a ChartSelection to HistoryContextManager.Start. Incoming bars
 * and ticks come back through ApplyBarSerie and OnTickReceived.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using galdaLio;
using beeUI;

using DataFeed;
using DevComponents.DotNetBar.SuperGrid;


namespace ImpliedVolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChartPanel : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Builds eleven column tags whose list order becomes the on-screen column order; each
        /// price column sits right after the volatility value it pairs with.
        /// </summary>
        private void InitializeGridColumns()
        {
            var tags = new List<GenericColumnTag>();
            tags.Add(new GenericColumnTag
                {
                    AutoSize = false,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                    columnID = Security.Properties.IVOpen,
                    HeaderText = "⍺ Open"
                });
            tags.Add(new GenericColumnTag
                {
                    AutoSize = false,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                    columnID = Security.Properties.IVOpenCellColor,
                    HeaderText = "Color",
                    CellType = typeof(ColorGridCell)
                });
            // The Open, Close and Last underlying columns are read-only price cells with neutral
            // display turned off, unlike the editable volatility and color columns.
            tags.Add(new GenericColumnTag
                {
                    AutoSize = false,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    columnID = Security.Properties.Open,
                    HeaderText = "Underlying",
                    CellType = typeof(PriceGridCell),
                    PriceGridCellSupportsNeutral = false,
                    ReadOnly=true
                });
            tags.Add(new GenericColumnTag
                {
                    AutoSize = false,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    columnID = Security.Properties.IV,
                    HeaderText = "⍺ Current",
                    CellType = typeof(ColorGridCell)
                });
            tags.Add(new GenericColumnTag
                {
                    AutoSize = false,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    columnID = Security.Properties.Close,
                    HeaderText = "Underlying",
                    CellType = typeof(PriceGridCell),
                    PriceGridCellSupportsNeutral = false,
                    ReadOnly=true
                });
            tags.Add(new GenericColumnTag
                {
                    AutoSize = false,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    columnID = Security.Properties.IVCloseCellColor,
                    HeaderText = "Color",
                    CellType = typeof(ColorGridCell)
                });
            tags.Add(new GenericColumnTag
                {
                    AutoSize = false,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    columnID = Security.Properties.Last,
                    HeaderText = "Underlying",
                    CellType = typeof(PriceGridCell),
                    PriceGridCellSupportsNeutral = false,
                    ReadOnly=true
                });
            tags.Add(new GenericColumnTag
                {
                    AutoSize = false,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    columnID = Security.Properties.IVLastCellColor,
                    HeaderText = "Color",
                    CellType = typeof(ColorGridCell)
                });
            // The three percentile and rank columns set no CellType, so they use whatever default
            // cell type the column factory gives.
            tags.Add(new GenericColumnTag
                {
                    AutoSize = false,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    columnID = Security.Properties.IVCyclePercentile,
                    HeaderText = "% Cycle",
                });
            tags.Add(new GenericColumnTag
                {
                    AutoSize = false,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    columnID = Security.Properties.IVPercentile,
                    HeaderText = "% Year",
                });
            tags.Add(new GenericColumnTag
                {
                    AutoSize = false,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    columnID = Security.Properties.IVRank,
                    HeaderText = "% Rank",
                });

            // Clearing first means a repeated call replaces the columns rather than appending a
            // second set.
            ႤႣ.PrimaryGrid.Columns.Clear();
            int index = 0;
            foreach (var tag in tags)
            {
                // The cast assumes the factory returns a GridColumn; any other type throws
                // InvalidCastException here.
                var column = (GridColumn)Resources.VolatilityStandardDataColumn(tag);
                // DisplayIndex follows list order, so IVOpen gets 0 and IVRank, the eleventh tag,
                // gets 10.
                column.DisplayIndex = index++;
                ႤႣ.PrimaryGrid.Columns.Add(column);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Setting the field to null after disposing means a later Dispose(true) call skips
                // it, while base.Dispose still runs whether or not disposing is true.
                if (this.ႤႭ != null) ႤႭ.Dispose();
                ႤႭ = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Messages 1025 and 1026 are consumed here and never reach base.WndProc; every other
        /// message is forwarded.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 1025: // WM_USER + 1
                    // The value returned by Set with a null argument is bound only if it is a
                    // non-null BarSerie; otherwise the message does nothing.
                    var serie = bj.SecuritySerie.Set((BarSerie)null) as BarSerie;
                    if (serie != null) BindBarSerie(serie);
                    break;
                case 1026: // WM_USER + 2
                    // The cast can yield null, and that null is passed to ApplyRange unchanged.
                    ApplyRange(bj.Strategy.Set((Tuple<double, double, double, double>)null) as Tuple<double, double, double, double>);

                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
        protected override void INT_AutoSize()
        {
            var min  = this.Size.Width;
            // Math.Round rounds halves to even, so a width of 802 gives 200.5 and then 200, while
            // 1000 gives 250.
            var calc = (int)Math.Round(min * 0.25);
            bj.superGrid1.Width = calc;
            m_autoSize = false;
        }
        protected override void INT_FullRedraw()
        {
            // Once the strategy's days are computed, only INT_Redraw runs, and the selection reset
            // and history request below are skipped.
            if (strategy != null && strategy.AreDaysComputed) { INT_Redraw(); return; }

            // The selection is reset before the null guards, so it is cleared even when a guard
            // then returns.
            ResetSelection();

            if (strategy == null) return;
            if (strategy.UserDefinedMainUnderlying == null) return;
            if (strategy.UserDefinedMainUnderlying.Symbol == null) return;
            if (bj.PeriodicityPair == null) return;

            Ⴓ.Points.Clear();
            // Periodicity values above 2 get month/year axis labels; the others use the "g" short
            // general date-time format.
            if (((int)bj.PeriodicityPair.Periodicity) > 2)
            {
                bj.VolatilityChart.ChartAreas[0].AxisX.LabelStyle.Format = "MMM/yy";
            }
            else
            {
                bj.VolatilityChart.ChartAreas[0].AxisX.LabelStyle.Format = "g";
            }
            // This indexes Titles[1] and Titles[2], so the chart needs at least three titles.
            bj.VolatilityChart.Titles[2].Visible = false;
            bj.VolatilityChart.Titles[1].Text = "Intraday";

            // IsLoading is set before the rows are refreshed and the request starts, and nothing
            // in this method clears it.
            bj.IsLoading = true;
            RefreshGridRows();
            // The request asks for 500 bars of the main underlying's symbol at the selected
            // interval and periodicity.
            var json = new ChartSelection
            {
                BarsCount = 500,
                Interval = bj.PeriodicityPair.Interval,
                Periodicity = bj.PeriodicityPair.Periodicity,
                SymbolSelection = strategy.UserDefinedMainUnderlying.Symbol
            };
            // Each full redraw makes a new Guid to identify its history request, and the handlers
            // are attached before Start is called.
            ႤႤ = Guid.NewGuid();
            var events = new HistoryContextEvents();
            events.OnDataAvailable += ApplyBarSerie;
            events.OnNewQuote += OnTickReceived;
            HistoryContextManager.Start(ႤႤ, json, events);
        }
    }
}

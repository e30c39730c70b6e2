/*
 * Builds an option-quote panel that pairs a chart with a read-only grid and colours both from the
 * current Metro theme. The constructor sets default state, lays out the chart and grid, wires
 * chart mouse and paint handlers, and then picks light or dark colours from the canvas brightness.
 * BuildColumns fills the grid with a fixed set of quote and option columns. The ActivePeriodicity
 * setter raises the full-redraw flag only when the periodicity really changes. Dispose releases
 * the designer container before the base control.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.UI;
using IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard;

#endregion

namespace App.Charting
{
    internal sealed partial class ImpliedVolatilityPanel : AbstractPartControl
    {
        /// <summary>
        /// Win32 call that returns the handle of the window holding keyboard focus for the calling
        /// thread's message queue, or zero if none has it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();

        /// <summary>
        /// Gets or Sets the current periodicity
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataFeed.PeriodicityPair ActivePeriodicity
        {
            // Returns whatever gridHost holds, which is the daily, interval 1 value set in the
            // constructor unless it has since been replaced.
            get
            {
                return gridHost.Ⴃ;
            }
            set
            {
                // A null value is ignored. Periodicities are compared by their ToString text, not
                // by reference. Two separate objects that format to the same text count as no
                // change, so no redraw is requested.
                if (value != null && (gridHost.Ⴃ == null || gridHost.Ⴃ.ToString() != value.ToString()))
                {
                    gridHost.Ⴃ = value;
                    // Set only on a real change, so assigning the same periodicity again does not
                    // force a full redraw.
                    m_fullRedrawRequired = true;
                }
            }
        }

        /// <summary>
        /// Holds a four-double tuple wrapped for cross-thread access. It starts as null, meaning no
        /// bounds are cached yet.
        /// </summary>
        private readonly calneVo.ThreadSafeObject<Tuple<double, double, double, double>> cachedBounds;
        private List<galdaLio.Options.Option> options;
        private bool isRefreshing;
        private Guid contextId;
        private IContainer components;
        private Chart chart;
        private Label headerLabel;
        private Label statusLabel;
        private Label footerLabel;
        private Label legendLabel;
        private PanelEx contentPanel;
        private GridHostControl gridHost = new GridHostControl();

        /// <summary>
        /// The steps run in a fixed order. State defaults come first, then layout, then the series,
        /// marker and grid setup, then event wiring and theme colours.
        /// </summary>
        public ImpliedVolatilityPanel()
        {
            // The thread-safe holders start empty (null) rather than being left unassigned.
            gridHost.Ⴐ = new calneVo.ThreadSafeObject<DataFeed.BarSerie>(null);
            cachedBounds = new calneVo.ThreadSafeObject<Tuple<double, double, double, double>>(null);
            options = new List<galdaLio.Options.Option>();
            gridHost.Ⴃ = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Daily, 1);
            // The panel is created in the refreshing state, and contextId starts as the empty
            // Guid.
            isRefreshing = true;
            contextId = Guid.Empty;

            // The lines below index chart Series[0], ChartAreas[0], Titles[0] and [1], and three
            // AxisY2 strip lines. The chart must already hold all of these by this point, or those
            // lookups throw.
            this.InitializeChartLayout();

            this.chart.BringToFront();
            this.gridHost.ႳႳ.BringToFront();

            // The series is captured before the marker is built, because the marker constructor
            // takes it along with chart area 0 and an empty label.
            gridHost.Ⴈ = this.chart.Series[0];
            gridHost.k =
                new beeUI.LastValueMarker(
                    this.chart.ChartAreas[0],
                    gridHost.Ⴈ,
                    "");
            this.BuildColumns();

            // The grid uses the panel's font and is read-only, with no row headers, tree buttons,
            // tree lines, group-by row or tab stop. NoRowsText is empty, so an empty grid shows
            // blank space instead of a placeholder message.
            this.gridHost.Ⴜ.Font = this.Font;
            this.gridHost.Ⴜ.PrimaryGrid.ShowRowHeaders = false;
            this.gridHost.Ⴜ.PrimaryGrid.ShowTreeButtons = false;
            this.gridHost.Ⴜ.PrimaryGrid.ReadOnly = true;
            this.gridHost.Ⴜ.PrimaryGrid.ShowTreeLines = false;
            this.gridHost.Ⴜ.TabStop = false;
            this.gridHost.Ⴜ.PrimaryGrid.GroupByRow.FilterImageVisibility = default(ImageVisibility);
            this.gridHost.Ⴜ.PrimaryGrid.GroupByRow.Visible = false;
            this.gridHost.Ⴜ.PrimaryGrid.NoRowsText = "";
            // Two MouseLeave handlers are attached. They run in the order they are subscribed:
            // focus restoration first, then the cursor reset.
            this.chart.MouseLeave +=
                this.RestoreFocusedControl;
            this.chart.MouseLeave +=
                this.ResetCursorPosition;
            this.chart.MouseWheel +=
                this.OnMouseWheel;
            this.chart.MouseMove +=
                this.OnChartMouseMove;
            this.chart.Paint +=
                this.PaintTriggerLevels;

            MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
            // The red channel of the canvas colour decides light versus dark. For example, R = 240
            // is above 127, so text is black and grid lines are silver. R = 30 gives white text
            // and gray grid lines.
            int canvasBrightness = colorParameters.CanvasColor.R;
            Color clr = canvasBrightness > 127
                ? Color.Black
                : Color.White;
            Color gridColor = canvasBrightness > 127
                ? Color.Silver
                : Color.Gray;

            // Backgrounds match the canvas colour so the grid and chart blend into the themed
            // surface. The legend label uses the theme's base colour instead.
            this.gridHost.Ⴀ.BackColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            this.gridHost.ႳႨ.BackColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            this.legendLabel.ForeColor = StyleManager.MetroColorGeneratorParameters.BaseColor;
            this.chart.BackColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            this.chart.BorderlineColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            this.gridHost.ႳႨ.BackColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;

            // Every title first gets a faint tint: black at alpha 64 on a light canvas, white at
            // alpha 32 on a dark one. The next statements then override titles 0 and 1.
            foreach (Title title in this.chart.Titles)
            {
                title.ForeColor = canvasBrightness > 127
                    ? Color.FromArgb(64, 0, 0, 0)
                    : Color.FromArgb(32, 255, 255, 255);
            }

            // Title 0 is drawn in the solid foreground colour. Title 1 keeps that colour's RGB but
            // takes a reduced alpha (64 or 32), so it reads as a faded subtitle.
            this.chart.Titles[0].ForeColor = clr;
            this.chart.Titles[1].ForeColor = canvasBrightness > 127
                ? Color.FromArgb(64, clr)
                : Color.FromArgb(32, clr);

            // Axis lines, labels, titles and major ticks use the foreground colour. Major grid
            // lines use the softer silver or gray chosen above.
            foreach (Axis axis in this.chart.ChartAreas[0].Axes)
            {
                axis.LineColor = clr;
                axis.LabelStyle.ForeColor = clr;
                axis.TitleForeColor = clr;
                axis.MajorTickMark.LineColor = clr;
                axis.MajorGrid.LineColor = gridColor;
            }

            foreach (Legend legend in this.chart.Legends)
            {
                legend.ForeColor = clr;
                legend.TitleForeColor = clr;
            }

            // Series 0 is filled and outlined in the theme's base colour, so it matches the legend
            // label.
            this.chart.Series[0].BorderColor = StyleManager.MetroColorGeneratorParameters.BaseColor;
            this.chart.Series[0].Color = StyleManager.MetroColorGeneratorParameters.BaseColor;
            this.chart.ChartAreas[0].CursorX.LineColor = clr;
            this.chart.ChartAreas[0].AxisY2.StripLines[0].BackColor = clr;
            this.chart.ChartAreas[0].AxisY2.StripLines[0].BorderColor = clr;
            this.chart.ChartAreas[0].AxisY2.StripLines[0].ForeColor = clr;
            this.chart.ChartAreas[0].AxisY2.StripLines[1].BackColor = canvasBrightness > 127
                ? Color.Green
                : Color.Lime;
            this.chart.ChartAreas[0].AxisY2.StripLines[1].BorderColor = canvasBrightness > 127
                ? Color.Green
                : Color.Lime;
            this.chart.ChartAreas[0].AxisY2.StripLines[1].ForeColor = canvasBrightness > 127
                ? Color.Green
                : Color.Lime;
            this.chart.ChartAreas[0].AxisY2.StripLines[2].BackColor = canvasBrightness > 127
                ? Color.DarkRed
                : Color.Red;
            this.chart.ChartAreas[0].AxisY2.StripLines[2].BorderColor = canvasBrightness > 127
                ? Color.DarkRed
                : Color.Red;
            this.chart.ChartAreas[0].AxisY2.StripLines[2].ForeColor = canvasBrightness > 127
                ? Color.DarkRed
                : Color.Red;
        }

        /// <summary>
        /// Replaces the grid's columns with eleven fixed ones, in list order, all with empty header
        /// text and AutoSize off. Only the description and bid-quantity columns are left-aligned.
        /// </summary>
        void BuildColumns()
        {
            List<beeUI.GenericColumnTag> columnTags = new List<beeUI.GenericColumnTag>
            {
                new beeUI.GenericColumnTag
                {
                    AutoSize = false,
                    Alignment = Alignment.MiddleLeft,
                    columnID = galdaLio.Security.Properties.Description,
                    HeaderText = ""
                },
                new beeUI.GenericColumnTag
                {
                    AutoSize = false,
                    Alignment = Alignment.MiddleLeft,
                    columnID = galdaLio.Security.Properties.BidQuantity,
                    HeaderText = "",
                    CellType = typeof(beeUI.ColorGridCell)
                },
                new beeUI.GenericColumnTag
                {
                    AutoSize = false,
                    Alignment = Alignment.MiddleRight,
                    columnID = galdaLio.Security.Properties.Bid,
                    HeaderText = "",
                    CellType = typeof(beeUI.PriceGridCell),
                    PriceGridCellSupportsNeutral = false,
                    ReadOnly = true
                },
                new beeUI.GenericColumnTag
                {
                    AutoSize = false,
                    Alignment = Alignment.MiddleRight,
                    columnID = galdaLio.Security.Properties.AskQuantity,
                    HeaderText = "",
                    CellType = typeof(beeUI.ColorGridCell)
                },
                new beeUI.GenericColumnTag
                {
                    AutoSize = false,
                    Alignment = Alignment.MiddleRight,
                    columnID = galdaLio.Security.Properties.Ask,
                    HeaderText = "",
                    CellType = typeof(beeUI.PriceGridCell),
                    PriceGridCellSupportsNeutral = false,
                    ReadOnly = true
                },
                new beeUI.GenericColumnTag
                {
                    AutoSize = false,
                    Alignment = Alignment.MiddleRight,
                    columnID = galdaLio.Security.Properties.LastQuantity,
                    HeaderText = "",
                    CellType = typeof(beeUI.ColorGridCell)
                },
                new beeUI.GenericColumnTag
                {
                    AutoSize = false,
                    Alignment = Alignment.MiddleRight,
                    columnID = galdaLio.Security.Properties.Last,
                    HeaderText = "",
                    CellType = typeof(beeUI.PriceGridCell),
                    PriceGridCellSupportsNeutral = false,
                    ReadOnly = true
                },
                new beeUI.GenericColumnTag
                {
                    AutoSize = false,
                    Alignment = Alignment.MiddleRight,
                    columnID = galdaLio.Security.Properties.Volume,
                    HeaderText = "",
                    CellType = typeof(beeUI.ColorGridCell)
                },
                new beeUI.GenericColumnTag
                {
                    AutoSize = false,
                    Alignment = Alignment.MiddleRight,
                    columnID = galdaLio.Security.Properties.ImpliedVolatility,
                    HeaderText = ""
                },
                new beeUI.GenericColumnTag
                {
                    AutoSize = false,
                    Alignment = Alignment.MiddleRight,
                    columnID = galdaLio.Security.Properties.Delta,
                    HeaderText = ""
                },
                new beeUI.GenericColumnTag
                {
                    AutoSize = false,
                    Alignment = Alignment.MiddleRight,
                    columnID = galdaLio.Security.Properties.Vega,
                    HeaderText = ""
                }
            };

            // Clearing first lets this method be called again without adding a second set of
            // columns.
            this.gridHost.Ⴜ.PrimaryGrid.Columns.Clear();
            int pos = 0;

            foreach (beeUI.GenericColumnTag gridColumnInfo in columnTags)
            {
                GridColumn dataCol = gridColumnInfo.GenerateGridColumn();
                // DisplayIndex follows list position, from 0 for the description column to 10 for
                // vega, so the on-screen order matches the list whatever the Columns collection
                // does.
                dataCol.DisplayIndex = pos++;
                this.gridHost.Ⴜ.PrimaryGrid.Columns.Add(dataCol);
            }
        }

        /// <summary>
        /// The designer container is disposed only on an explicit dispose, not from the finalizer
        /// path. Setting it to null makes a repeated call skip it. The base control is always
        /// disposed afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                components = null;
            }

            base.Dispose(disposing);
        }
    }
}

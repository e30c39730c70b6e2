/*
 * Hosts an editable DevComponents SuperGrid for planning strategies, with the grid, the strategy
 * list, a column-index map and per-cell edit timestamps all held in one shared settings object.
 * The constructor creates the two maps, builds the grid and its columns, makes the grid editable
 * and wires the edit, click, double-click and scrollbar handlers. ComputeGridHeight turns the
 * header and row heights into a pixel height. Dispose empties the maps, resets and clears the
 * grid, then drops the strategy list.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using galdaLio.Strategies;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Chain.Controls;
using IxroLio.UI;

namespace OptionChainGrid
{
    internal sealed partial class WhatIfPlannerPanel : AbstractPartControl
    {
        private ctlQuickComparison.ComparisonCallback comparisonHost;
        private IContainer components;
        private PanelEx contentPanel;
        private WhatIfSettings.WhatIfState settings;

        /// <summary>
        /// Reads and writes go straight through to the shared settings object, so the grid and this
        /// property always see the same list.
        /// </summary>
        public List<StrategyContext> Strategies
        {
            get => settings.Strategies;
            set { 
                settings.Strategies = value;
                
                // Setting Strategies directly means columns have changed, so we need a full redraw
                m_fullRedrawRequired = true;
            }
        }

        public event ctlQuickComparison.ComparisonCallback ComparisonChanged
        {
            // Lock-free subscribe: it combines the handler with the last value read, and
            // CompareExchange stores the result only if the field still holds that value,
            // otherwise it retries with the newer one.
            add
            {
                var current = comparisonHost;
                ctlQuickComparison.ComparisonCallback previous;
                do
                {
                    previous = current;
                    var combined = (ctlQuickComparison.ComparisonCallback)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref comparisonHost, combined, previous);
                }
                while (current != previous);
            }
            // Unsubscribe uses the same compare-and-swap retry loop, so a concurrent add or remove
            // is never overwritten.
            remove
            {
                var current = comparisonHost;
                ctlQuickComparison.ComparisonCallback previous;
                do
                {
                    previous = current;
                    var reduced = (ctlQuickComparison.ComparisonCallback)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref comparisonHost, reduced, previous);
                }
                while (current != previous);
            }
        }

        public WhatIfPlannerPanel()
        {
            // Initialize settings
            settings = new WhatIfSettings.WhatIfState
            {
                CellColumnIndex = new Dictionary<GridColumn, int>(),
                EditCellTimestamp = new ConcurrentDictionary<GridCell, int>()
            };
            
            InitializeComponent();
            BuildColumns();
            
            settings.Grid.Font = Font;
            settings.Grid.PrimaryGrid.NoRowsText = ctlQuickComparison.DecodeString(966056663, null, 8);
            // Making the header row as tall as a data row lets ComputeGridHeight count the header
            // like one more row.
            settings.Grid.PrimaryGrid.ColumnHeader.RowHeight = settings.Grid.PrimaryGrid.DefaultRowHeight;
            
            ((GridPanel)settings.Grid.PrimaryGrid).CellFormattingEnabled = false;
            settings.Grid.PrimaryGrid.AllowEdit = true;
            ((GridContainer)settings.Grid.PrimaryGrid).ReadOnly = false;

            ((Control)settings.Grid.HScrollBar).VisibleChanged += AdjustHeight;
            settings.Grid.EndEdit += HandleGridEdit;
            settings.Grid.CellClick += HandleGridCellClick;
            settings.Grid.CellDoubleClick += OnCellDoubleClick;

            AutoSizeAfterFullRedraw = true;
        }
        
        public int ComputeGridHeight()
        {
            // Example: with a header of 20, five rows of 20 and no scrollbar, the height is 20 +
            // 100 + 2 = 122.
            var scrollBarHeight = settings.Grid.PrimaryGrid.ColumnHeader.RowHeight
                + settings.Grid.PrimaryGrid.Rows.Count * settings.Grid.PrimaryGrid.DefaultRowHeight + 2;
            if (((Control)settings.Grid.HScrollBar).Visible)
            {
                scrollBarHeight += SystemInformation.HorizontalScrollBarHeight;
            }

            // An empty grid gives 20 + 0 + 2 = 22, which is raised to the 50-pixel minimum.
            scrollBarHeight = Math.Max(scrollBarHeight, 50);
            return scrollBarHeight;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Each part is nulled after release, so a second Dispose call skips the parts it
                // has already freed.
                if (settings.EditCellTimestamp != null)
                {
                    settings.EditCellTimestamp.Clear();
                    settings.EditCellTimestamp = null;
                }

                if (settings.CellColumnIndex != null)
                {
                    settings.CellColumnIndex.Clear();
                    settings.CellColumnIndex = null;
                }

                if (settings.Grid != null)
                {
                    // The container is reset before its rows and columns are cleared.
                    CtlSimpleChain.ResetGridContainer(settings.Grid.PrimaryGrid);
                    settings.Grid.PrimaryGrid.Rows.Clear();
                    settings.Grid.PrimaryGrid.Columns.Clear();
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                settings.Strategies = null;
            }

            base.Dispose(disposing);
        }
    }
}

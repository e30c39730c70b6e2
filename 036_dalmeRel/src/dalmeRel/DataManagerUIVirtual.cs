/*
 * Declares part of a watchlist control built on ctlWatchlist. Per-instance state sits in
 * ThreadSafeObject wrappers, while column metadata, colors and the open-instance set are static
 * and shared by every instance. The four overridden properties store nothing of their own: they
 * read and write gridHost, its MainGrid and several menu, footer and toolbar controls.
 * FilterInSession's getter, MicroChartVisible and SelectedChartGroup all go through gridHost, so
 * it must be assigned before they are used.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using lorreRia;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using Support;



namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        /// <summary>
        /// Static, so the category table and the title table are shared by every instance of the
        /// control rather than rebuilt per instance.
        /// </summary>
        [NonSerialized]
        private static PropertyCategory<ColumnId> ColumnCategories;
        [NonSerialized]
        private static Dictionary<ColumnId, string> columnTitles;

        /// <summary>
        /// State that may be touched from more than one thread is wrapped in ThreadSafeObject;
        /// virtualData and pendingVirtualData are two separate holders of the same data type.
        /// </summary>
        private readonly ThreadSafeObject<WatchlistItem> SelectedItem;
        private readonly ThreadSafeObject<DataManagerVirtualData> virtualData;
        private readonly ThreadSafeObject<DataManagerVirtualData> pendingVirtualData;
        private readonly ThreadSafeObject<string> statusText;
        private readonly ThreadSafeObject<List<DataManagerScriptedIndicator>> scriptedIndicators;
        private readonly ThreadSafeObject<List<DataManagerAlert>> alerts;
        private readonly ThreadSafeObject<List<PortfolioLoadForm.PortfolioItem>> ScanResults;

        /// <summary>
        /// Static and readonly: one set of instances shared across the whole class, never replaced
        /// after initialization.
        /// </summary>
        private static readonly HashSet<DataManagerUIVirtual> openInstances;
        private static List<GenericColumnTag> columnTags;
        private static Dictionary<ColumnId, string> columnLabels;

        private static readonly DataGridViewCellStyle cellStyle;
        private static Dictionary<ColumnId, Func<WatchlistItem, object>> columnValueGetters;
        private static readonly Color highlightColor;
        private static readonly Color highlightColor2;
        private static readonly Color NeutralColor;
        private static readonly Color AlertColor;
        private static System.Threading.Timer refreshTimer4;
        private readonly HashSet<WatchlistItem> selectedItems;
        private readonly ConcurrentDictionary<Guid, DataManagerAlert> alertsById;
        private DataManagerAlert currentAlert;
        private WatchlistItem currentItem;
        private GridRow currentRow;
        private readonly int mainThreadId;
        private bool isLoaded2;
        private DataFeed.ChartSelection chartSelection2;
        private WatchlistItem ContextItem;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private System.Windows.Forms.ToolStripMenuItem addMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem editMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem ChartMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem buyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem profitLossTwoMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem exportMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem DeleteMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuSeparator;
        private System.Windows.Forms.ToolStripMenuItem IntervalMenuItem;
        private System.Windows.Forms.ToolStripMenuItem columnMenuItem3;
        private System.Windows.Forms.ToolStripSeparator menuSeparator2;
        private System.Windows.Forms.ToolStripMenuItem ExportMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ClearMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteIndicatorMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveUpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveDownMenuItem;
        private new System.Windows.Forms.ContextMenuStrip ContextMenu;
        private System.Windows.Forms.ToolStripMenuItem contextRefreshItem;
        private System.Windows.Forms.ToolStripMenuItem copyMenuItem3;
        private PanelEx chartHostPanel;
        private ProgressForm.GridState gridHost;


        #region Class Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override bool FilterInSession
        {
            // The getter reports gridHost.IsBusy while the setter only passes the value to
            // SetSessionFilter, so a value just set is not necessarily what the getter returns.
            get => this.gridHost.IsBusy;
            set
            {
                this.SetSessionFilter(value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override bool SupportRealMarketTrading
        {
            // addMenuItem's visibility stands for the whole setting, because the setter changes it
            // together with the other controls below.
            get { return this.addMenuItem.Visible; }

            set
            {
                this.addMenuItem.Visible = value;
                this.chartContextMenuItem.Visible = value;
                this.footerSplitter.Visible = value;
                // Expanded and Visible are set to the same value, so turning the setting off also
                // collapses the footer.
                this.expandableFooter.Expanded = value;
                this.expandableFooter.Visible = value;
                this.gridHost.ToolbarLayout.Visible = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override bool MicroChartVisible
        {
            get
            {
                // FindColumnById returns object; anything that is not a GridColumn, null included,
                // is read as hidden.
                object col = gridHost.MainGrid.FindColumnById(ColumnId.MicroChart, null);
                return (col is GridColumn) ? ((GridColumn)col).Visible : false;
            }
            set
            {
                object col = gridHost.MainGrid.FindColumnById(ColumnId.MicroChart, null);
                if (col is GridColumn)
                {
                    // Showing goes through ShowColumn, while hiding only clears Visible; when no
                    // GridColumn is found, the assigned value is silently ignored.
                    if (value)
                        this.ShowColumn(ColumnId.MicroChart);
                    else
                        ((GridColumn)col).Visible = false;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override ChartGroup SelectedChartGroup
        {
            get { return gridHost.ChartGroup; }
            set
            {
                this.gridHost.ChartGroup = value;

                // Style is reapplied only after the new group is stored on gridHost, so
                // ApplyPanelStyle works from the group just assigned.
                this.ApplyPanelStyle();
            }
        }

        #endregion
    }
}

/*
 * Shows a strategy's trades in a grid whose column layout follows the strategy. The Strategy
 * setter moves the control's event subscriptions from the old strategy to the new one, picks a
 * column layout and collapses the panel. INT_FullRedraw rebuilds the rows on the UI thread, and
 * HandleTradesColumnsChanged reorders the columns when another sender changes the strategy's
 * column list. A private window message cancels whatever trade list is held in the shared trades
 * slot. Dispose unhooks the same three strategy events that the setter hooks.
 */
#region Using directives

using calneVo;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI.Resources;
using App.OptionInfo;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using galdaLio.Strategies;
using galdaLio.Trades;

#endregion

namespace IxroLio.UI.Controls.Parts {
    public partial class ctlStrategyTrades : AbstractPartControl {
        /// <summary>
        /// 0x0400 is the Windows WM_USER base, so this is the first message number in the range an
        /// application may define for its own use.
        /// </summary>
        private const int WM_CANCEL_TRADES = 0x0400 + 1;

        /// <summary>
        /// Holds the trade list waiting to be cancelled. It starts as null, and the
        /// WM_CANCEL_TRADES handler reads it through Set(null).
        /// </summary>
        private readonly ThreadSafeObject<List<Trade>> trades = new ThreadSafeObject<List<Trade>>(null);

        /// <summary>
        /// The strategy events are removed before disposal so the strategy keeps no handlers
        /// pointing at this control. The rows and the header menu are released, and the current
        /// trade reference is cleared.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (strategy != null) {
                    strategy.OnTradesColumnsChanged -= HandleTradesColumnsChanged;
                    strategy.OnSecurityAdded -= HandleSecurityAdded;
                    strategy.OnSecurityRemoved -= HandleSecurityRemoved;
                }

                base.SuperGridControl.PrimaryGrid.Rows.Clear();

                if (m_headerMenu != null) {
                    m_headerMenu.Dispose();
                    m_headerMenu = null;
                }

                CurrentTrade = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// These are static, so every instance shares them. titleText is filled in once and then
        /// reused as the layout source.
        /// </summary>
        private static string titleText;
        private static string columnCaption;
        private static string settingsKey;

        protected virtual void CreateColumns() {
            // The data source is detached before the default layout is applied, so the columns are
            // built without a bound source.
            base.SuperGridControl.PrimaryGrid.DataSource = null;
            SetColumnsLayout(Trade.GetDefaultLayout(false));
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override StrategyContext Strategy {
            get {
                return strategy;
            }
            set {
                // The old strategy is unhooked first. Otherwise a strategy that is replaced would
                // keep raising events into this control.
                if (strategy != null) {
                    strategy.OnTradesColumnsChanged -= HandleTradesColumnsChanged;
                    strategy.OnSecurityAdded -= HandleSecurityAdded;
                    strategy.OnSecurityRemoved -= HandleSecurityRemoved;
                }

                strategy = value;

                // A non-empty column list on the strategy wins. A null strategy, or one with no
                // column list or an empty one, falls back to the layout loaded from the path
                // below.
                if ((strategy != null) && (strategy.TradeViewColumns != null) && strategy.TradeViewColumns.Count > 0) {
                    SetColumnsLayout(strategy.TradeViewColumns);
                }
                else {
                    // The path is combined with Application.StartupPath only when titleText is
                    // null or empty, and then it stays set for all instances.
                    if ((titleText == null) || (titleText.Length == 0)) {
                        titleText = Path.Combine(Application.StartupPath, "PortfolioXmlTreeDir_IGNORE");
                    }

                    LoadColumnsLayout(titleText);
                }

                if (strategy != null) {
                    strategy.OnTradesColumnsChanged += HandleTradesColumnsChanged;
                    strategy.OnSecurityAdded += HandleSecurityAdded;
                    strategy.OnSecurityRemoved += HandleSecurityRemoved;
                    // Subscriptions happen after the layout is set. LoadUnderlyingDividends runs
                    // right away, and it runs again on every security add or remove.
                    LoadUnderlyingDividends();
                }

                // The panel is collapsed on every assignment, including an assignment of null.
                GridControl.Panel.Expanded = false;
            }
        }

        #region MSG Handler

        protected override void WndProc(ref Message m) {
            var o = default(object);

            switch (m.Msg) {
                case WM_CANCEL_TRADES:
                    // Cancellation only runs when the value returned by Set(null) is a
                    // List<Trade>. The message is consumed either way and never reaches
                    // base.WndProc.
                    if ((o = trades.Set(null)) is List<Trade> lSelection) {
                        CancelTrades(lSelection);
                    }

                    return;
            }
            base.WndProc(ref m);
        }

        #endregion MSG Handler

        #region MSG

        public event EventHandler<EventArgs> OnOptionRecalculated;

        #endregion MSG

        private void HandleSecurityRemoved(object sender, EventArgs e) {
            LoadUnderlyingDividends();
        }

        private void HandleSecurityAdded(object sender, EventArgs e) {
            LoadUnderlyingDividends();
        }

        private void HandleTradesColumnsChanged(object sender, EventArgs e) {
            // Changes raised by this control itself are skipped.
            if (sender == this) {
                return;
            }
            if ((strategy == null) || (strategy.TradeViewColumns == null)) {
                return;
            }

            // Every column is hidden first. The listed columns are then shown in list order, and
            // the hidden ones are placed after them. For example, with grid columns A, B, C, D and
            // the list [C, A], the display order becomes C=0, A=1, B=2, D=3. List entries with no
            // matching column are skipped without using up an index.
            foreach (GridColumn column in base.SuperGridControl.PrimaryGrid.Columns) {
                column.Visible = false;
            }

            var lDisplayIndex = 0;

            foreach (Trade.Properties column in strategy.TradeViewColumns) {
                var lGridColumn = base.SuperGridControl.GetColumnByID(column, null) as GridColumn;
                if (lGridColumn != null) {
                    lGridColumn.Visible = true;
                    lGridColumn.DisplayIndex = lDisplayIndex++;
                }
            }

            foreach (GridColumn column in base.SuperGridControl.PrimaryGrid.Columns) {
                if (!column.Visible) {
                    column.DisplayIndex = lDisplayIndex++;
                }
            }
        }

        protected override void INT_FullRedraw() {
            if (strategy == null) {
                return;
            }
            // A call made off the grid's UI thread returns without redrawing.
            if (base.SuperGridControl.InvokeRequired) {
                return;
            }


            try {
                base.SuperGridControl.BeginUpdate();

                object lObj = strategy.GetAllTrades();
                if ((lObj != null) && (lObj as List<Trade>).Count > 0) {
                    // Trades with no Trade_Price are dropped, and the rest are sorted newest
                    // first. From three trades where one has a null price, two rows remain, with
                    // the latest Trade_DateTime on top.
                    lObj = (lObj as List<Trade>).Where(x => x.Trade_Price != null).OrderByDescending(x => x.Trade_DateTime).ToList();
                }

                SyncTradeRows(lObj as List<Trade>);
                GridControl.Panel.TitleText = DividendWriter.GetTitle();
            }
            catch (Exception Ex) {
                logger.Error("FullRedraw", Ex);
            }
            finally {
                base.SuperGridControl.EndUpdate();
                INT_AutoSize();
            }
        }

        public ctlStrategyTrades() {
            InitializeComponent();

            // The default layout is built before any strategy is assigned. The Strategy setter may
            // replace it later.
            CreateColumns();

            base.SuperGridControl.Font = Font;
            base.SuperGridControl.PrimaryGrid.SelectionGranularity = SelectionGranularity.RowWithCellHighlight;
            base.SuperGridControl.PrimaryGrid.GroupByRow.FilterImageVisibility = ImageVisibility.Auto;
            base.SuperGridControl.PrimaryGrid.GroupByRow.Visible = true;
            base.SuperGridControl.PrimaryGrid.AllowEdit = false;
            base.SuperGridControl.PrimaryGrid.ShowToolTips = true;
            base.SuperGridControl.PrimaryGrid.ShowRowHeaders = false;

            base.SuperGridControl.GetCellFormattedValue += FormatCellValue;
            base.SuperGridControl.GetCellToolTip += SetCellToolTip;
            base.SuperGridControl.GetColumnHeaderToolTip += SetColumnHeaderToolTip;
            // The layout handler is hooked to ColumnMoved, so it runs after each column drag.
            base.SuperGridControl.ColumnMoved += SaveColumnsLayout2;

            GridElement el = base.SuperGridControl.GetColumnByID(Trade.Properties.Trade_DateTime, null);

            // The default sort is applied only when a Trade_DateTime column exists in the layout.
            if (el is GridColumn lExpiryColumn) {
                base.SuperGridControl.PrimaryGrid.SetSort(lExpiryColumn, SortDirection.Descending);
            }

            m_fullRedrawRequired = true;
            DividendWriter.Active = false;
        }

        #region Copy Trades Between Strategies

        private ToolStripSeparator RowSeparator;
        private ToolStripMenuItem layoutMenuItem;

        #endregion Copy Trades Between Strategies

        private Trade CurrentTrade;
        private CharTables DividendWriter;
        private FrmAnalysisOutputSetup.AnalysisOutputSetupItem GridControl = new FrmAnalysisOutputSetup.AnalysisOutputSetupItem();
    }
}

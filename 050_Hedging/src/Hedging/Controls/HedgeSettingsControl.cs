/*
 * Shows and edits a strategy's per-security hedging settings in a SuperGrid, plus a combo box for
 * the order placement mode. INT_FullRedraw fills one row per qualifying security, tags each row
 * with its Security and restarts the poll timer. Each timer tick moves RefreshRows onto the UI
 * thread; RefreshRows updates the rows and sets isRunning, so later edits raise RaiseCompleted.
 * Cell edits, context menus opened by cell clicks, and the combo box write straight onto the
 * Security or the strategy settings. Start copies settings from strategy into strategyContext, and
 * Stop copies them back the other way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

using galdaLio;
using galdaLio.Strategies;
using beeUI;
using IxroLio.Hedging.Resources;
using IxroLio.Hedging.SubViews;
using IxroLio.Hedging.Views;

namespace Hedging.Controls
{
    internal sealed partial class HedgeSettingsControl : ControlHelpers
    {
        public HedgeSettingsControl()
        {
            // menuControls must exist before InitializeComponent and the Tag assignments below,
            // because three of the menu items tagged further down are reached through it.
            this.menuControls = new ControlHelpers.SecurityMenuControls();
            this.InitializeComponent();
            // Columns are built right after the designer code so the grid options applied next act
            // on a grid that already has its full column set.
            this.InitializeColumns();

            this.summaryGrid.Font = this.Font;
            ctlSettingsWizardOrders.ApplyGridPanelOptions(this.summaryGrid.PrimaryGrid, false, '\u032E', 863);
            ctlSettingsWizardOrders.ApplyGridPanelOptions(this.summaryGrid.PrimaryGrid, true, '\u0273', 513);
            StrategyHedgePanel.ApplyGridOptions(this.summaryGrid.PrimaryGrid, false, '\u00AF', '\u00A8');
            ctlSubviewSettings.SetGridPanelOptions(this.summaryGrid.PrimaryGrid, true, 980, '\u03D5');
            IxroLio.Hedging.Properties.Resources.ApplyControlFlags(this.summaryGrid, true, '\u0391', 945);
            // Grouping is turned off in two ways: the group-by row is hidden and its filter image
            // never shows, so users cannot regroup the security rows.
            this.summaryGrid.PrimaryGrid.GroupByRow.FilterImageVisibility = ImageVisibility.Never;
            this.summaryGrid.PrimaryGrid.GroupByRow.Visible = false;
            this.summaryGrid.PrimaryGrid.NoRowsText = HedgeSettingsPanel3.LookupResourceText(1, 543690432, null, null);

            this.summaryGrid.BeginEdit += new EventHandler<GridEditEventArgs>(this.summaryGrid_BeginEdit);
            this.summaryGrid.CellClick += new EventHandler<GridCellClickEventArgs>(this.summaryGrid_CellClick);
            this.summaryGrid.CellValueChanged += new EventHandler<GridCellValueChangedEventArgs>(this.summaryGrid_CellValueChanged);

            // Each menu item's Tag holds the enum value that its click handler casts back and
            // stores on the selected Security, and summaryGrid_CellClick compares these Tags
            // against the current value to tick the matching item. Retagging an item therefore
            // changes both what it writes and when it shows as checked.
            this.ctxFAMarket.Tag = DataFeed.TradeLimitPrice.MARKET;
            this.menuControls.FirstMenuItem.Tag = DataFeed.TradeLimitPrice.Mid;
            this.ctxFAStop10P.Tag = DataFeed.TradeLimitPrice.Best;
            this.ctxFAStop20P.Tag = DataFeed.TradeLimitPrice.Joinup;
            this.ctxFAStop30P.Tag = DataFeed.TradeLimitPrice.Aggressive;
            this.ctxFAStopCustom.Tag = DataFeed.TradeLimitPrice.Conservative;
            this.menuControls.SecondMenuItem.Tag = DataFeed.TradeLimitPrice.Unset;
            // The three direction items are tagged with HedgeOrderDirection values, and the two
            // priority items below with HedgePriority values; optDirection_Click and
            // optPriority_Click cast Tag to exactly these types.
            this.ctxTrailReversalEnable.Tag = galdaLio.Strategies.HedgeOrderDirection.HEDGE_ORDER_DIRECTION_ONLY_LONG;
            this.ctxTrailReversalDisable.Tag = galdaLio.Strategies.HedgeOrderDirection.HEDGE_ORDER_DIRECTION_ONLY_SHORT;
            this.resetMenuItem.Tag = galdaLio.Strategies.HedgeOrderDirection.MaxDrawdown;
            this.menuControls.ThirdMenuItem.Tag = galdaLio.Strategies.HedgePriority.Default;
            this.ctxSecSetPriorityOverrideOrders.Tag = galdaLio.Strategies.HedgePriority.OverrideOrders;

            // Clearing first keeps the list at exactly four entries if the constructor's list code
            // runs again. Their order (None, OpenAll, CloseOpenedAndOpenHedging,
            // ReverseOpenedAndOpenHeding) must match the index numbers 0 to 3 hard-coded in
            // INT_FullRedraw and settingPlaceHedgingOrdersBox_SelectedIndexChanged.
            this.settingPlaceHedgingOrdersBox.Items.Clear();
            this.settingPlaceHedgingOrdersBox.Items.Add(new ComboItem(ctlSettingsWizardOrders.GetLocalizedStringH(), AutoOrdersPlaceMode.None));
            this.settingPlaceHedgingOrdersBox.Items.Add(new ComboItem(ctlSettingsWizardOrders.GetLocalizedStringE(), AutoOrdersPlaceMode.OpenAll));
            this.settingPlaceHedgingOrdersBox.Items.Add(new ComboItem(ctlSettingsWizardOrders.GetLocalizedStringG(), AutoOrdersPlaceMode.CloseOpenedAndOpenHedging));
            this.settingPlaceHedgingOrdersBox.Items.Add(new ComboItem(ctlSettingsWizardOrders.GetLocalizedStringF(), AutoOrdersPlaceMode.ReverseOpenedAndOpenHeding));
        }

        /// <summary>
        /// Builds the nine grid columns in list order. Later handlers identify a column by reading
        /// its Tag as a GenericColumnTag and switching on columnID, so each columnID here is what
        /// ties a column to its edit or click logic.
        /// </summary>
        private void InitializeColumns()
        {
            List<GenericColumnTag> columns = new List<GenericColumnTag>();
            columns.Add(new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.Symbol, HeaderText = ctlSubviewSettings.GetColumnName(807, 805) });
            columns.Add(new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.LegColor, HeaderText = IxroLio.Hedging.Properties.Resources.LookupString(1417208162, 12, 2, typeof(HedgeFrequencyPanel)), CellType = typeof(ColorGridCell) });
            columns.Add(new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.HedgeOrderDirection, HeaderText = ctlSubviewSettings.GetColumnName(726, 731) });
            columns.Add(new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Last, HeaderText = ctlSubviewSettings.GetColumnName(90, 82), CellType = typeof(CurrencyGridCell) });
            columns.Add(new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.HedgePriority, HeaderText = HedgeSettingsView.GetColumnHeaderText('\u0287', 732) });
            columns.Add(new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.HedgePriceType, HeaderText = HedgeSettingsView.GetColumnHeaderText('\u0359', 773) });
            // Only the smart-move columns (checkbox, amount, time) set ReadOnly false and supply
            // editors. The direction, priority and price type columns are changed through context
            // menus in summaryGrid_CellClick.
            columns.Add(new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleCenter, columnID = Security.Properties.HedgeUseSmartMove, HeaderText = HedgeSettingsView.GetColumnHeaderText('\u032B', 886), ReadOnly = false, RenderType = typeof(GridCheckBoxXEditControl), EditorType = typeof(GridCheckBoxXEditControl) });
            columns.Add(new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.HedgeSmartMoveAmount, HeaderText = ctlSubviewSettings.GetColumnName(487, 489), ReadOnly = false, EditorType = typeof(GridIntegerInputEditControl) });
            columns.Add(new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.HedgeSmartMoveTime, HeaderText = ctlSubviewSettings.GetColumnName(358, 361), ReadOnly = false, EditorType = typeof(GridIntegerInputEditControl) });

            // Existing columns are removed so repeated calls do not add duplicate columns.
            this.summaryGrid.PrimaryGrid.Columns.Clear();

            // DisplayIndex follows list position, so the first column is 0 and the ninth is 8;
            // reordering the list reorders the grid.
            int displayIndex = 0;
            foreach (GenericColumnTag columnTag in columns)
            {
                GridColumn column = (GridColumn)columnTag.GetColum();
                column.DisplayIndex = displayIndex++;
                this.summaryGrid.PrimaryGrid.Columns.Add(column);
            }
        }

        #region [.callbacks.]
        /// <summary>
        /// Rebuilds the whole grid and the combo box selection from the strategy. It does nothing
        /// when there is no strategy or no security list.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            if (this.strategy == null || this.strategy.Securities == null)
                return;

            int count = 0;
            try
            {
                // isRunning stays false from here until the next RefreshRows completes. While it
                // is false, edits (including the combo selection made just below) change settings
                // without raising RaiseCompleted.
                this.isRunning = false;

                // Selects the combo entry for the stored mode using the fixed index order set in
                // the constructor. A mode outside these four leaves the current selection
                // unchanged.
                switch (this.strategy.Settings.HedgingPlaceMode)
                {
                    case AutoOrdersPlaceMode.None:
                        this.settingPlaceHedgingOrdersBox.SelectedIndex = 0;
                        break;
                    case AutoOrdersPlaceMode.OpenAll:
                        this.settingPlaceHedgingOrdersBox.SelectedIndex = 1;
                        break;
                    case AutoOrdersPlaceMode.CloseOpenedAndOpenHedging:
                        this.settingPlaceHedgingOrdersBox.SelectedIndex = 2;
                        break;
                    case AutoOrdersPlaceMode.ReverseOpenedAndOpenHeding:
                        this.settingPlaceHedgingOrdersBox.SelectedIndex = 3;
                        break;
                }

                List<Security> orderedSecurities = this.strategy.GetOrderedSecuritiesList();
                // Returning here skips the timer restart at the end of the method, so no poll
                // refresh is scheduled for this redraw.
                if (orderedSecurities == null)
                    return;

                this.summaryGrid.BeginUpdate();
                this.summaryGrid.PrimaryGrid.Rows.Clear();

                // A security gets a row only if both ReadSecurityFlag checks return true. Null and
                // disposed securities are skipped inside the loop and are not counted.
                foreach (Security sec in orderedSecurities.Where(T => ctlViewHedging.ReadSecurityFlag(T, 720, 734) && ctlViewHedging.ReadSecurityFlag(T, 988, 977)))
                {
                    if (sec == null || ctlViewHedging.IsSecurityDisposed(sec, 83, 39))
                        continue;

                    count++;
                    GridRow gridRow = new GridRow();
                    // The row Tag holds the Security itself; every grid handler and
                    // LoadSecurityRows recover it through this Tag.
                    gridRow.Tag = sec;
                    HedgeFrequencyPanel.CreateGridRowCells(gridRow, this.summaryGrid.PrimaryGrid, 604, '\u0274');
                    this.summaryGrid.PrimaryGrid.Rows.Add(gridRow);
                }

                // The priority column is shown only when more than one row was added. For example,
                // two qualifying securities make count 2 and the column visible, while one makes
                // it hidden.
                GridColumn column = this.summaryGrid.GetColumnByID(Security.Properties.HedgePriority, null) as GridColumn;
                if (column != null)
                {
                    column.Visible = (count > 1);
                }
            }
            finally
            {
                // EndUpdate runs in finally, so the grid repaints even when the loop throws.
                this.summaryGrid.EndUpdate();
            }

            // The timer is restarted with a 1000 ms first delay and a 1000 ms period, so the first
            // RefreshRows, and with it isRunning becoming true, comes about a second after a
            // redraw.
            if (this.pollTimer != null)
                this.pollTimer.Change(1000, 1000);
        }

        /// <summary>
        /// Refreshes every row in place through UI_updRowHeaderSecurity without rebuilding the
        /// grid. Rows whose Tag is missing or not a Security are skipped.
        /// </summary>
        protected void LoadSecurityRows()
        {
            try
            {
                // BeginDataUpdate and EndDataUpdate bracket the loop, and EndDataUpdate sits in
                // finally so a failing row update cannot leave the grid in update mode.
                this.summaryGrid.PrimaryGrid.BeginDataUpdate();

                foreach (GridElement element in this.summaryGrid.PrimaryGrid.Rows)
                {
                    GridRow gridRow = (GridRow)element;
                    if (gridRow == null || gridRow.Tag == null)
                        continue;

                    Security sec = gridRow.Tag as Security;
                    if (sec != null)
                        UI_updRowHeaderSecurity(gridRow, sec);
                }
            }
            finally
            {
                this.summaryGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Runs on the timer's thread. It does nothing while StrategySettingsPanel.IsControlReady
        /// returns true for this control; otherwise it queues RefreshRows with BeginInvoke, because
        /// grid rows may only be touched on the UI thread.
        /// </summary>
        protected override void PollTimerTick(object state)
        {
            base.PollTimerTick(state);

            if (StrategySettingsPanel.IsControlReady(this, '\u0185', 437))
                return;

            this.BeginInvoke(new MethodInvoker(this.RefreshRows));
        }

        private void RefreshRows()
        {
            // The same IsControlReady check is repeated on the UI thread, because the control's
            // state can change between the tick and the queued call.
            if (StrategySettingsPanel.IsControlReady(this, '\r', 61))
                return;

            this.LoadSecurityRows();
            beeUI.GridStyle.AutoSizeColumns(this.summaryGrid.PrimaryGrid, this.Font);
            // Setting isRunning only after rows and column sizes are refreshed means edits made
            // during a redraw never raise RaiseCompleted, and edits made after the first refresh
            // do.
            this.isRunning = true;
        }
        #endregion

        #region [.grid_events.]
        /// <summary>
        /// Writes smart-move edits from the grid onto the row's Security. In each case invalid
        /// input, or a value equal to the current one, returns without a change; RaiseCompleted is
        /// raised only for a real change while isRunning is true.
        /// </summary>
        private void summaryGrid_CellValueChanged(object sender, GridCellValueChangedEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                return;

            Security sec = e.GridCell.GridRow.Tag as Security;
            if (sec == null)
                return;

            GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (columnTag == null)
                return;

            switch ((Security.Properties)columnTag.columnID)
            {
                case Security.Properties.HedgeUseSmartMove:
                    {
                        if (e.NewValue == null)
                            return;

                        bool enabled = false;
                        // A string value is trimmed and passed through
                        // StrategyHedgePanel.HedgingViews, then compared against two resource
                        // texts. Matching the first enables smart move, matching the second
                        // disables it, and any other text is ignored.
                        if (e.NewValue is string)
                        {
                            string text = StrategyHedgePanel.HedgingViews(HedgeFrequencyControl.TrimString(e.NewValue as string, '\u0188', '\u01EC'), 158, 136);
                            if (HedgeSettingsView.EqualsAsStrings(text, HedgeSettingsPanel3.LookupResourceText(8, 543690287, null, null), 854, 847))
                                enabled = true;
                            else if (HedgeSettingsView.EqualsAsStrings(text, IxroLio.Hedging.Properties.Resources.LookupString(1417208484, 8, 1, typeof(StrategySettingsPanel)), 316, 293))
                                enabled = false;
                            else
                                return;
                        }
                        else
                        {
                            try
                            {
                                // Values that are not strings must unbox as bool; anything else is
                                // ignored through the catch.
                                enabled = (bool)e.NewValue;
                            }
                            catch
                            {
                                return;
                            }
                        }

                        // The OrderSmartMove is created lazily, starting disabled, so a first
                        // toggle works on a security that has none. This is also the only path
                        // here that creates it, and the amount and time cases return while it is
                        // still null.
                        if (sec.HedgeSmartMove == null)
                        {
                            DataFeed.OrderSmartMove smartMove = new DataFeed.OrderSmartMove();
                            smartMove.Enabled = false;
                            sec.HedgeSmartMove = smartMove;
                        }

                        if (sec.HedgeSmartMove.Enabled == enabled)
                            return;

                        sec.HedgeSmartMove.Enabled = enabled;
                        if (this.isRunning)
                            base.RaiseCompleted(this, EventArgs.Empty);
                        return;
                    }

                case Security.Properties.HedgeSmartMoveAmount:
                    {
                        if (e.NewValue == null || sec.HedgeSmartMove == null)
                            return;

                        int ticks = 0;
                        try
                        {
                            // Unparseable text and a failing ToString both end as 0, which the
                            // next check rejects. Only positive tick counts are ever stored.
                            if (!int.TryParse(e.NewValue.ToString(), out ticks))
                                ticks = 0;
                        }
                        catch
                        {
                            ticks = 0;
                        }

                        if (ticks <= 0)
                            return;

                        // The current tick count is read through StrategyHedgePanel.GetMoveTicks
                        // and written through HedgingOptionsView.SetMoveTicks, so the equality
                        // test and the write use the same accessors.
                        if (StrategyHedgePanel.GetMoveTicks(sec.HedgeSmartMove, '\u00FE', '\u00E1') == ticks)
                            return;

                        HedgingOptionsView.SetMoveTicks(sec.HedgeSmartMove, ticks, '\u025D', '\u0262');
                        if (this.isRunning)
                            base.RaiseCompleted(this, EventArgs.Empty);
                        return;
                    }

                case Security.Properties.HedgeSmartMoveTime:
                    {
                        if (e.NewValue == null || sec.HedgeSmartMove == null)
                            return;

                        // int.MinValue is only an initial value; every path that reaches the
                        // comparison has either parsed or unboxed a real number into seconds.
                        int seconds = int.MinValue;
                        if (e.NewValue is string)
                        {
                            if (!int.TryParse(e.NewValue.ToString(), out seconds))
                                return;
                        }
                        else
                        {
                            try
                            {
                                seconds = (int)e.NewValue;
                            }
                            catch
                            {
                                return;
                            }
                        }

                        // The stored MoveTime is rounded to whole seconds before the comparison.
                        // For example, 89.6 s stored and 90 entered counts as unchanged.
                        if (seconds == (int)Math.Round(sec.HedgeSmartMove.MoveTime.TotalSeconds))
                            return;

                        // Splits seconds into days, hours, minutes and seconds by repeated
                        // subtraction. Because the tests are strict, an exact boundary stays in
                        // the lower unit. For example, 3725 ends as 62 minutes and 5 seconds, then
                        // 1 hour, 2 minutes and 5 seconds, while 120 ends as 1 minute and 60
                        // seconds. TimeSpan's constructor adds the parts together, so both still
                        // give the entered total.
                        int days = 0;
                        int hours = 0;
                        int minutes = 0;
                        int rest = seconds;
                        while (rest > 60)
                        {
                            minutes++;
                            rest -= 60;
                        }
                        while (minutes > 60)
                        {
                            hours++;
                            minutes -= 60;
                        }
                        while (hours > 24)
                        {
                            days++;
                            hours -= 24;
                        }

                        sec.HedgeSmartMove.MoveTime = new TimeSpan(days, hours, minutes, rest);
                        if (this.isRunning)
                            base.RaiseCompleted(this, EventArgs.Empty);
                        return;
                    }

                default:
                    return;
            }
        }

        /// <summary>
        /// Opens the context menu matching the clicked column (priority, price type or direction)
        /// at the cursor. Clicks in other columns do nothing.
        /// </summary>
        private void summaryGrid_CellClick(object sender, GridCellClickEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                return;

            Security sec = e.GridCell.GridRow.Tag as Security;
            if (sec == null)
                return;

            GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (columnTag == null)
                return;

            Security.Properties property = (Security.Properties)columnTag.columnID;
            if (property == Security.Properties.HedgePriority)
            {
                // The security and row are stored for the menu's click handler, which applies the
                // choice to them and then clears both.
                this.menuControls.SelectedSecurity = sec;
                this.OldSecurityRow = e.GridCell.GridRow;

                foreach (ToolStripMenuItem menuItem in this.ctxFAOrderPointPriority.Items)
                {
                    if (menuItem == null || menuItem.Tag == null)
                        continue;

                    // Ticks exactly the item whose Tag equals the security's current priority, so
                    // the menu opens showing the value in effect.
                    menuItem.Checked = (galdaLio.Strategies.HedgePriority)menuItem.Tag == sec.HedgePriority;
                }

                this.ctxFAOrderPointPriority.Show(Cursor.Position);
            }
            else if (property == Security.Properties.HedgePriceType)
            {
                this.menuControls.SelectedSecurity = sec;
                this.OldSecurityRow = e.GridCell.GridRow;

                foreach (ToolStripMenuItem menuItem in this.contextOrderPointMenu.Items)
                {
                    if (menuItem == null || menuItem.Tag == null)
                        continue;

                    // The price type menu is checked the same way, against the TradeLimitPrice
                    // Tags set in the constructor.
                    menuItem.Checked = (DataFeed.TradeLimitPrice)menuItem.Tag == sec.HedgePriceType;
                }

                this.contextOrderPointMenu.Show(Cursor.Position);
            }
            else if (property == Security.Properties.HedgeOrderDirection)
            {
                this.menuControls.SelectedSecurity = sec;
                this.OldSecurityRow = e.GridCell.GridRow;

                foreach (ToolStripMenuItem menuItem in this.contextMenu.Items)
                {
                    if (menuItem == null || menuItem.Tag == null)
                        continue;

                    // Direction items are compared by their HedgeOrderDirection Tag, so only items
                    // tagged with that type belong in this menu.
                    menuItem.Checked = (galdaLio.Strategies.HedgeOrderDirection)menuItem.Tag == sec.HedgeOrderDirection;
                }

                this.contextMenu.Show(Cursor.Position);
            }
        }

        /// <summary>
        /// Prepares the editor for the smart-move amount column only. The step becomes the
        /// security's MinTick, and the display format is a resource prefix followed by
        /// PriceDecimalDigits + 1; for example, 2 price digits append "3".
        /// </summary>
        private void summaryGrid_BeginEdit(object sender, GridEditEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                return;

            Security sec = e.GridCell.GridRow.Tag as Security;
            if (sec == null)
                return;

            GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (columnTag == null)
                return;

            if ((Security.Properties)columnTag.columnID != Security.Properties.HedgeSmartMoveAmount)
                return;

            // If the edit control is not a GridDoubleInputEditControl, the editor keeps its
            // defaults.
            GridDoubleInputEditControl editor = e.EditControl as GridDoubleInputEditControl;
            if (editor == null)
                return;

            editor.Increment = sec.MinTick;
            editor.DisplayFormat = HedgeSettingsPanel3.LookupResourceText(2, 543689141, null, null) + (sec.PriceDecimalDigits + 1).ToString();
        }
        #endregion

        #region [.ctx_mgr.]
        /// <summary>
        /// Applies the combo selection to strategy.Settings.HedgingPlaceMode. Choosing the mode
        /// already stored returns at once; this is also why the reverts below, which fire this
        /// handler again, stop without looping.
        /// </summary>
        private void settingPlaceHedgingOrdersBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.strategy == null || this.strategy.Settings == null)
                return;

            ComboItem selectedItem = this.settingPlaceHedgingOrdersBox.SelectedItem as ComboItem;
            if (selectedItem == null || selectedItem.Value == null)
                return;

            AutoOrdersPlaceMode placeMode = (AutoOrdersPlaceMode)selectedItem.Value;
            if (this.strategy.Settings.HedgingPlaceMode == placeMode)
                return;

            // Only the reverse mode asks for confirmation. Any dialog result other than 100 puts
            // the combo back on the stored mode and leaves the settings unchanged.
            if (placeMode == AutoOrdersPlaceMode.ReverseOpenedAndOpenHeding &&
                HedgeSettingsView.ShowTaskDialogResult<string, string, string, IWin32Window, string, string>(
                    ctlSettingsWizardOrders.GetLocalizedStringC(),
                    ctlSettingsWizardOrders.GetLocalizedStringA(),
                    new string[] { ctlSettingsWizardOrders.GetLocalizedStringD(), ctlSettingsWizardOrders.GetLocalizedStringB() },
                    null,
                    HedgeSettingsPanel3.LookupResourceText(2, 543690275, null, null),
                    HedgeSettingsPanel3.LookupResourceText(4, 543690277, null, null),
                    false,
                    HedgeSettingsPanel3.LookupResourceText(8, 543690281, null, null),
                    860,
                    '\u0342') != 100)
            {
                switch (this.strategy.Settings.HedgingPlaceMode)
                {
                    case AutoOrdersPlaceMode.None:
                        this.settingPlaceHedgingOrdersBox.SelectedIndex = 0;
                        return;
                    case AutoOrdersPlaceMode.OpenAll:
                        this.settingPlaceHedgingOrdersBox.SelectedIndex = 1;
                        return;
                    case AutoOrdersPlaceMode.CloseOpenedAndOpenHedging:
                        this.settingPlaceHedgingOrdersBox.SelectedIndex = 2;
                        return;
                    // The stored mode cannot be ReverseOpenedAndOpenHeding here, because choosing
                    // the stored mode already returned above, so the default case covers only
                    // values outside the four listed.
                    default:
                        return;
                }
            }

            // This point is reached only after a confirmed reverse choice or any other new mode.
            // RaiseCompleted follows only after RefreshRows has set isRunning.
            this.strategy.Settings.HedgingPlaceMode = placeMode;
            if (this.isRunning)
                base.RaiseCompleted(this, EventArgs.Empty);
        }

        /// <summary>
        /// Handles the price type menu. It stores the item's TradeLimitPrice on the security saved
        /// by summaryGrid_CellClick and raises RaiseCompleted only when the value changed while
        /// isRunning.
        /// </summary>
        private void optPriceType_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem selectedItem = sender as ToolStripMenuItem;
            if (selectedItem == null || selectedItem.Tag == null || this.menuControls.SelectedSecurity == null)
                return;

            DataFeed.TradeLimitPrice priceType = (DataFeed.TradeLimitPrice)selectedItem.Tag;
            if (this.menuControls.SelectedSecurity.HedgePriceType != priceType)
            {
                this.menuControls.SelectedSecurity.HedgePriceType = priceType;
                if (this.isRunning)
                    base.RaiseCompleted(this, EventArgs.Empty);
            }

            // The row is redrawn even when nothing changed. SelectedSecurity and OldSecurityRow
            // are then cleared, so a later menu click without a new cell click does nothing.
            UI_updRowHeaderSecurity(this.OldSecurityRow, this.menuControls.SelectedSecurity);
            this.menuControls.SelectedSecurity = null;
            this.OldSecurityRow = null;
        }

        /// <summary>
        /// Handles the direction menu in the same pattern, storing the item's HedgeOrderDirection
        /// on the saved security.
        /// </summary>
        private void optDirection_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem selectedItem = sender as ToolStripMenuItem;
            if (selectedItem == null || selectedItem.Tag == null || this.menuControls.SelectedSecurity == null)
                return;

            galdaLio.Strategies.HedgeOrderDirection direction = (galdaLio.Strategies.HedgeOrderDirection)selectedItem.Tag;
            if (this.menuControls.SelectedSecurity.HedgeOrderDirection != direction)
            {
                this.menuControls.SelectedSecurity.HedgeOrderDirection = direction;
                if (this.isRunning)
                    base.RaiseCompleted(this, EventArgs.Empty);
            }

            // The row is redrawn whether or not the value changed, and the saved selection is
            // dropped afterwards.
            UI_updRowHeaderSecurity(this.OldSecurityRow, this.menuControls.SelectedSecurity);
            this.menuControls.SelectedSecurity = null;
            this.OldSecurityRow = null;
        }

        /// <summary>
        /// Handles the priority menu in the same pattern, storing the item's HedgePriority on the
        /// saved security.
        /// </summary>
        private void optPriority_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem selectedItem = sender as ToolStripMenuItem;
            if (selectedItem == null || selectedItem.Tag == null || this.menuControls.SelectedSecurity == null)
                return;

            galdaLio.Strategies.HedgePriority priority = (galdaLio.Strategies.HedgePriority)selectedItem.Tag;
            if (this.menuControls.SelectedSecurity.HedgePriority != priority)
            {
                this.menuControls.SelectedSecurity.HedgePriority = priority;
                if (this.isRunning)
                    base.RaiseCompleted(this, EventArgs.Empty);
            }

            // The row is redrawn, then the saved security and row are cleared, so each menu choice
            // uses up one cell click.
            UI_updRowHeaderSecurity(this.OldSecurityRow, this.menuControls.SelectedSecurity);
            this.menuControls.SelectedSecurity = null;
            this.OldSecurityRow = null;
        }
        #endregion

        #region [.start_stop.]
        /// <summary>
        /// Copies hedging settings from each strategy security to the strategyContext security
        /// found under the same id. Securities with no match, and disposed ones on either side, are
        /// skipped.
        /// </summary>
        public override void Start()
        {
            if (this.strategyContext == null || this.strategy == null)
                return;

            if (this.strategy.Securities == null)
                return;

            foreach (Security source in this.strategy.Securities)
            {
                if (source == null || ctlViewHedging.IsSecurityDisposed(source, 574, 586))
                    continue;

                Security target = SecurityChartControl.FindSecurityById(this.strategyContext, HedgeFrequencyControl.GetSecurityId(source, 775, '\u0345'), '\u011C', 300);
                if (target == null || ctlViewHedging.IsSecurityDisposed(target, 629, 513))
                    continue;

                // A source with a smart-move setting gives the target a new OrderSmartMove built
                // from it, and the result is logged. A source without one leaves the target with a
                // disabled smart move: a fresh one if it had none, otherwise its existing one
                // switched off.
                if (source.HedgeSmartMove != null)
                {
                    target.HedgeSmartMove = new DataFeed.OrderSmartMove(source.HedgeSmartMove);
                    ControlHelpers.GetDefaultLogger(142, '\u00DF').InfoFormat(HedgeSettingsPanel3.LookupResourceText(8, 543689147, null, null), StrategySettingsPanel.GetSecurityLabel(target, 24, 2), target.HedgeSmartMove.ToString());
                }
                else if (target.HedgeSmartMove == null)
                {
                    DataFeed.OrderSmartMove smartMove = new DataFeed.OrderSmartMove();
                    smartMove.Enabled = false;
                    target.HedgeSmartMove = smartMove;
                }
                else
                {
                    target.HedgeSmartMove.Enabled = false;
                }

                // Price type, direction and priority are copied for every matched pair, whatever
                // happened to the smart move.
                target.HedgePriceType = source.HedgePriceType;
                target.HedgeOrderDirection = source.HedgeOrderDirection;
                target.HedgePriority = source.HedgePriority;
            }

            // The place mode is copied only when both settings objects exist; the per-security
            // copying above has already happened either way.
            if (this.strategy.Settings == null || this.strategyContext.Settings == null)
                return;

            this.strategyContext.Settings.HedgingPlaceMode = this.strategy.Settings.HedgingPlaceMode;
        }

        /// <summary>
        /// Copies settings back from strategyContext into strategy, using the same rules as Start
        /// in the opposite direction and looking up targets by id in strategy.
        /// </summary>
        public override void Stop()
        {
            if (this.strategyContext == null || this.strategy == null)
                return;

            if (this.strategyContext.Securities == null)
                return;

            foreach (Security source in this.strategyContext.Securities)
            {
                if (source == null || ctlViewHedging.IsSecurityDisposed(source, 998, 914))
                    continue;

                Security target = SecurityChartControl.FindSecurityById(this.strategy, HedgeFrequencyControl.GetSecurityId(source, 564, '\u0276'), 'Y', 105);
                if (target == null || ctlViewHedging.IsSecurityDisposed(target, 245, 129))
                    continue;

                // The smart-move handling matches Start: a new OrderSmartMove built from the
                // source and logged, or else a disabled one on the target.
                if (source.HedgeSmartMove != null)
                {
                    target.HedgeSmartMove = new DataFeed.OrderSmartMove(source.HedgeSmartMove);
                    ControlHelpers.GetDefaultLogger(1011, '\u03A2').InfoFormat(HedgeSettingsPanel3.LookupResourceText(7, 543689140, null, null), StrategySettingsPanel.GetSecurityLabel(target, 919, 909), target.HedgeSmartMove.ToString());
                }
                else if (target.HedgeSmartMove == null)
                {
                    DataFeed.OrderSmartMove smartMove = new DataFeed.OrderSmartMove();
                    smartMove.Enabled = false;
                    target.HedgeSmartMove = smartMove;
                }
                else
                {
                    target.HedgeSmartMove.Enabled = false;
                }

                target.HedgePriceType = source.HedgePriceType;
                target.HedgeOrderDirection = source.HedgeOrderDirection;
                target.HedgePriority = source.HedgePriority;
            }

            // The place mode is copied back only when both settings objects exist.
            if (this.strategy.Settings == null || this.strategyContext.Settings == null)
                return;

            this.strategy.Settings.HedgingPlaceMode = this.strategyContext.Settings.HedgingPlaceMode;
        }
        #endregion
    }
}

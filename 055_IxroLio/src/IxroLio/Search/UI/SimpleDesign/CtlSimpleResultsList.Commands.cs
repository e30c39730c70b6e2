/*
 * Drives the results grid's commands: laying out columns, creating a strategy from a selected
 * result, and adding a blank filter row. Column layout reorders the grid's display indexes in
 * three passes, then may click the first visible row to select it. Strategy creation copies the
 * strategy file behind the first usable selected row to a name picked by the user, resets its
 * trades and saves it. Each public command first checks control state, re-enters on the UI thread
 * when called from another thread, and only then touches the grid.
 */
namespace IxroLio.Search.UI.SimpleDesign
{
    using beeDialogs = beeUI.beeDialogs;
    using MouseOperations = beeUI.MouseOperations;

    public partial class CtlSimpleResultsList : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Layout entries that match no grid column are skipped. Columns with no GenericColumnTag
        /// are neither hidden nor renumbered. A null layout leaves the grid unchanged.
        /// </summary>
        public void SetColumnsLayout(System.Collections.Generic.List<galdaLio.Strategies.StrategyContext.Properties> layout, bool autoSelectFirstRow)
        {
            if (layout == null) return;
            // Counts tagged columns whose columnID is null. They keep their visibility and current
            // index, and the layout columns are numbered after them.
            int order = 0;
            foreach (DevComponents.DotNetBar.SuperGrid.GridColumn column in this.viewState.Grid.PrimaryGrid.Columns)
            {
                beeUI.GenericColumnTag tag = column.Tag as beeUI.GenericColumnTag;
                if (tag == null)
                    continue;
                // Every tagged column with an ID starts hidden, so only the columns named in the
                // layout end up visible.
                if (tag.columnID != null)
                    column.Visible = false;
                else
                    order++;
            }
            // Example: with two tagged columns lacking an ID and a three-entry layout, the layout
            // columns get display indexes 2, 3 and 4 in layout order.
            foreach (galdaLio.Strategies.StrategyContext.Properties prop in layout)
            {
                DevComponents.DotNetBar.SuperGrid.GridColumn column = global::SearchPanels.SearchWizardPanel.FindGridColumn<object, beeUI.beeSuperGrid, DevComponents.DotNetBar.SuperGrid.GridPanel>(this.viewState.Grid, prop, this.viewState.Grid.PrimaryGrid, '\u031F', 796) as DevComponents.DotNetBar.SuperGrid.GridColumn;
                if (column == null)
                    continue;
                column.Visible = true;
                column.DisplayIndex = order++;
            }
            // Hidden columns get the indexes after all visible ones; in the example above they
            // start at 5.
            foreach (DevComponents.DotNetBar.SuperGrid.GridColumn column in this.viewState.Grid.PrimaryGrid.Columns)
            {
                if (!column.Visible)
                    column.DisplayIndex = order++;
            }
            this.UpdateResultCount();
            if (!autoSelectFirstRow)
                return;
            // Selection is done by a real mouse click rather than through the grid API. With no
            // row on screen, nothing is clicked.
            DevComponents.DotNetBar.SuperGrid.GridContainer firstRow = this.viewState.Grid.PrimaryGrid.FirstOnScreenRow;
            if (firstRow == null)
                return;
            // Row bounds are in grid client coordinates. They are converted to screen coordinates
            // because the cursor calls work in screen space.
            System.Drawing.Point location = this.viewState.Grid.PointToScreen(firstRow.Bounds.Location);
            System.Drawing.Point cursorPosition = MouseOperations.GetCursorPosition();
            // The click lands 2 pixels inside the row's top-left corner so it hits the row and not
            // its border. The cursor is then moved back to where the user left it.
            MouseOperations.SetCursorPosition(location.X + 2, location.Y + 2);
            MouseOperations.MouseEvent(MouseOperations.MouseEventFlags.LeftDown);
            MouseOperations.MouseEvent(MouseOperations.MouseEventFlags.LeftUp);
            MouseOperations.SetCursorPosition(cursorPosition);
        }

        /// <summary>
        /// These click handlers only forward to the matching command method.
        /// </summary>
        private void OnChooseColumnsClick(object sender, System.EventArgs e)
        {
            this.ChooseColumns();
        }

        private void OnLoadLayoutClick(object sender, System.EventArgs e)
        {
            this.LoadLayout();
        }

        private void OnSaveLayoutClick(object sender, System.EventArgs e)
        {
            this.SaveLayout();
        }

        /// <summary>
        /// Does nothing when either of the two control-state checks returns true.
        /// </summary>
        public void CreateStrategy()
        {
            if (IxroLio.Search.UI.AutoBrief.CtlAutoBriefCollectionEditor.TryFocusControl<System.Windows.Forms.Control>(this, 872, 887)
                || global::SearchPanels.AutoBriefPanel2.IsControlUsable<System.Windows.Forms.Control>(this, '\u01A3', 447))
                return;
            // A call from a worker thread is marshalled to the control's thread through the click
            // handler, and this call returns at once.
            if (this.InvokeRequired == true)
            {
                global::SearchPanels.LegEditorControl3.InvokeOnControl<System.Windows.Forms.Control, System.Delegate>(this, new System.Windows.Forms.MethodInvoker(this.OnCreateStrategyClick), 827, 768);
                return;
            }
            // Only the first selected row that holds a result with an existing strategy file is
            // used; the method returns after handling it, whether saved, cancelled or failed.
            foreach (DevComponents.DotNetBar.SuperGrid.GridRow row in this.viewState.Grid.PrimaryGrid.Rows)
            {
                if (row == null || !row.IsSelected)
                    continue;
                IxroLio.Search.Engine.SearchResultStrategyInfo result = row.Tag as IxroLio.Search.Engine.SearchResultStrategyInfo;
                if (result == null)
                    continue;
                // Rows whose strategy file is missing on disk are skipped, so the next selected
                // row can be used instead.
                if (!global::SearchPanels.ControlHelpers.FileExists<string>(GetStrategyFileName(result, '\u01AC', 499), 939, 948))
                    continue;
                // The suggested file name is built from the result and a localized suffix from the
                // resources.
                string suggestedName = IxroLio.Search.UI.AutoBrief2.CtlCollectionEditor.ConcatStrings<string, string>(
                    IxroLio.Search.UI.DesignControls.CtlWizardFutureSize.GetSuggestedFileName<IxroLio.Search.Engine.SearchResultStrategyInfo>(result, 9, 'q'),
                    IxroLio.Search.UI.DesignControls.CtlDesigner.DecodeStringTable(13L, typeof(IxroLio.Search.UI.Resources.SearchUI), 192676809, 2),
                    142, 251);
                string filename = IxroLio.Search.UI.AutoBrief.CtlAutoBriefItemEditor.ShowSaveDialog<string, string, string>(IxroLio.Search.UI.Resources.SearchUI.LoadCaptionText(), IxroLio.UI.Global.strategyFolder, suggestedName, 615, 536);
                // A cancelled or blank save dialog ends the command without loading anything.
                if (System.String.IsNullOrWhiteSpace(filename))
                    return;
                // The strategy is loaded from the result's file. The copy is then changed and
                // saved under the new name, and the original file is never written.
                galdaLio.Strategies.StrategyContext ret = IxroLio.Search.UI.AutoBrief.CtlAutoBriefItemEditor.LoadStrategyContext<string>(GetStrategyFileName(result, '\u01FE', 417), '\u0162', '\u0161') as galdaLio.Strategies.StrategyContext;
                if (ret == null)
                    return;
                // Snapshots are turned on only when the loaded context has settings.
                if (global::SearchPanels.SearchResultSortControl.GetStrategySettings<galdaLio.Strategies.StrategyContext>(ret, '\u011E', '\u017C') != null)
                    global::SearchPanels.ExpiryOptionsPanel.SetSnapshotsEnabled<galdaLio.Strategies.StrategySettings>(global::SearchPanels.SearchResultSortControl.GetStrategySettings<galdaLio.Strategies.StrategyContext>(ret, 'O', '-'), true, '\u030D', 770);
                // Every trade copied from the result has its completion reason cleared and is marked
                // cancelled so the new strategy starts without open positions.
                System.Collections.Generic.List<galdaLio.Trades.Trade> trades = ret.GetAllTrades();
                if (trades != null)
                {
                    foreach (object trade in trades)
                    {
                        if (trade is galdaLio.Trades.Trade)
                        {
                            global::SearchPanels.ReferenceLegEditor.SetCompletionReason<galdaLio.Trades.Trade>((galdaLio.Trades.Trade)trade, galdaLio.Trades.OrderCompletionReason.NONE, 291, '\u0118');
                            IxroLio.Search.UI.AutoBrief.CtlAutoBriefRunning.ApplyOrderStatus<galdaLio.Trades.Trade>((galdaLio.Trades.Trade)trade, DataFeed.OrderStatus.Cancelled, true, 717, 655);
                        }
                    }
                }
                // The strategy's name follows the chosen file name without its extension, and it
                // is saved unsuspended.
                ret.Name = System.IO.Path.GetFileNameWithoutExtension(filename);
                ret.Suspended = false;
                // Success needs both the save to report true and the result's own file to still
                // exist. Only then is onOpenStrategy raised with the new file; otherwise an error
                // dialog is shown.
                if (ret.SaveToFile(filename, false, true, true) && System.IO.File.Exists(result.FileName))
                {
                    if (onOpenStrategy != null)
                        onOpenStrategy(this, filename, true);
                }
                else
                {
                    beeUI.beeDialogs.ShowTaskError(IxroLio.Search.UI.Resources.SearchUI.LocalizedString19(), IxroLio.Search.UI.Resources.SearchUI.LocalizedString10(), true, null);
                }
                return;
            }
        }

        public void AddFilter()
        {
            // The context is created before the checks so the marshalled call can run its
            // add-filter path on the UI thread.
            GridEditContext context = new GridEditContext();
            context.Owner = this;
            if (IxroLio.Search.UI.AutoBrief.CtlAutoBriefCollectionEditor.TryFocusControl<System.Windows.Forms.Control>(this, 7, 24)
                || global::SearchPanels.AutoBriefPanel2.IsControlUsable<System.Windows.Forms.Control>(this, '\u0315', 777))
                return;
            if (this.InvokeRequired == true)
            {
                global::SearchPanels.LegEditorControl3.InvokeOnControl<System.Windows.Forms.Control, System.Delegate>(this, new System.Windows.Forms.MethodInvoker(context.RunAddFilter), 589, 630);
                return;
            }
            // No row is added while a grid cell editor is active, so an edit in progress is not
            // interrupted.
            if (global::SearchPanels.SearchPageControl.GetSuperGridEditorActive<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.viewState.SuperGrid, '\u010D', 336))
                return;
            // The new row holds one null value per column, and its tag is an empty ResultItem.
            object[] filterValues = new object[this.viewState.SuperGrid.PrimaryGrid.Columns.Count];
            context.Row = new DevComponents.DotNetBar.SuperGrid.GridRow(filterValues) { Tag = new ResultItem() };
            this.viewState.SuperGrid.PrimaryGrid.Rows.Add(context.Row);
            // Editing is posted with BeginInvoke so it starts after the grid has handled adding
            // the row, not during this call.
            this.BeginInvoke(new System.Windows.Forms.MethodInvoker(context.BeginCellEdit));
        }
    }
}

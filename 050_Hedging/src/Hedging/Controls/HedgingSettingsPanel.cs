/*
 * Lets the user pick which of a strategy's securities are used for hedging, and add new hedge
 * underlyings, futures and options to it. The grid lists the securities of `strategy`; editing the
 * check box column sets `UseForHedge` and editing the weight column sets an ETF's `ETFFactor`.
 * Each menu handler adds a new security to both `strategy` and `strategyContext` under one shared
 * Guid and records that Guid in `SelectedSecurityIds`. `Start` copies the hedge flags and ETF
 * factors from `strategy` into `strategyContext` and forgets the recorded Guids. `Stop` removes
 * the recorded securities from both and copies the flags back from `strategyContext` into
 * `strategy`.
 */
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Hedging.Properties;
using IxroLio.Hedging.Resources;
using IxroLio.Hedging.SubViews;
using IxroLio.Hedging.Views;
using IxroLio.UI.Forms.Securities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Security = galdaLio.Security;

namespace Hedging.Controls
{
    internal sealed partial class HedgingSettingsPanel : ControlHelpers
    {
        /// <summary>
        /// Guids of securities added through this panel since the last `Start` or `Stop`. The same
        /// Guid is used in both `strategy` and `strategyContext`, so `Stop` can remove each
        /// addition from both with one id; `Start` clears the list so those additions are kept.
        /// </summary>
        protected List<Guid> SelectedSecurityIds;

        private ButtonX INT_btnAddNextExpiry;
        private ButtonX INT_btnAddBackMonth;
        private ButtonX INT_btnAddOption;
        private PanelEx panelEx1;
        /// <summary>
        /// Owns the `components` container that `Dispose` releases; it is created first in the
        /// constructor so it exists before `INT_Initialization` runs.
        /// </summary>
        private StrategyHedgePanel.PanelComponents parts;

        /// <summary>
        /// The columns are built before the grid options and the no-rows text are applied, and the
        /// three grid events are hooked last. No edit handler can therefore fire while the grid is
        /// still being set up.
        /// </summary>
        public HedgingSettingsPanel()
        {
            parts = new StrategyHedgePanel.PanelComponents();
            SelectedSecurityIds = new List<Guid>();

            INT_Initialization();

            INT_InitStaticStyles();

            positionGrid.Font = Font;
            ctlSettingsWizardOrders.ApplyGridPanelOptions(positionGrid.PrimaryGrid, false, 'Þ', 175);
            ctlSettingsWizardOrders.ApplyGridPanelOptions(positionGrid.PrimaryGrid, true, 'ɐ', 546);
            StrategyHedgePanel.ApplyGridOptions(positionGrid.PrimaryGrid, false, '?', '8');
            ctlSubviewSettings.SetGridPanelOptions(positionGrid.PrimaryGrid, true, 282, 'ě');
            Resources.ApplyControlFlags(positionGrid, true, '˿', 735);
            positionGrid.PrimaryGrid.GroupByRow.FilterImageVisibility = ImageVisibility.Auto;
            positionGrid.PrimaryGrid.GroupByRow.Visible = false;
            positionGrid.PrimaryGrid.NoRowsText = HedgeSettingsPanel3.LookupResourceText(2, 543690435, null, null);

            positionGrid.CellValueChanged += gridSecurityValueChanged;
            positionGrid.BeginEdit += gridSecurityBeginEdit;
            positionGrid.EndEdit += gridSecurityEndEdit;
        }

        /// <summary>
        /// Only the `components` container held in `parts` is released here, and only on explicit
        /// disposal. It is set to null so that a second call does not dispose it again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (parts.components != null)
                {
                    parts.components.Dispose();

                    parts.components = null;
                }
            }

            base.Dispose(disposing);
        }

        #region Static Methods
        /// <summary>
        /// Rebuilds the grid's column set from a list of `GenericColumnTag` descriptions, in the
        /// order listed. Only the hedging check box and the hedging weight columns are marked
        /// editable; the remaining columns are display only, and the currency columns use
        /// `CurrencyGridCell`.
        /// </summary>
        private void INT_InitStaticStyles()
        {
            List<GenericColumnTag> cols = new List<GenericColumnTag>
            {
                new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID = Security.Properties.OMSShortName, HeaderText = ctlSubviewSettings.GetColumnName(315, 313) },
                new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID = Security.Properties.Account, HeaderText = Resources.LookupString(1417208167, 4, 7, typeof(PerformanceChartPanel.HistoryLoader)), CellType = typeof(ColorGridCell) },
                new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, columnID = Security.Properties.HedgingEnabled, HeaderText = ctlSubviewSettings.GetColumnName(377, 382), RenderType = typeof(GridCheckBoxXEditControl), ReadOnly = false, EditorType = typeof(GridCheckBoxXEditControl)},
                new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.HedgingWeightPercent, HeaderText = HedgeSettingsView.GetColumnHeaderText('ǌ', 406), ReadOnly = false, EditorType = typeof(beeGridDoubleInputEditControl) },
                new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.MultiplierMargin, HeaderText = ctlSubviewSettings.GetColumnName(267, 259), CellType = typeof(CurrencyGridCell) },
                new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.MultiplierInitialCapital, HeaderText = ctlSubviewSettings.GetColumnName(775, 782), CellType = typeof(CurrencyGridCell) },
                new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.MultiplierUnrealized, HeaderText = ctlSubviewSettings.GetColumnName(496, 506), CellType = typeof(CurrencyGridCell) },
                new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.MultiplierRealized, HeaderText = ctlSubviewSettings.GetColumnName(968, 963), CellType = typeof(CurrencyGridCell) },
                new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.MultiplierCurrent, HeaderText = ctlSubviewSettings.GetColumnName(819, 831), CellType = typeof(CurrencyGridCell) },
            };

            // Clearing first makes the method repeatable without creating duplicate columns.
            // `DisplayIndex` follows list order, so the first entry is shown at index 0, the next
            // at 1, and so on.
            positionGrid.PrimaryGrid.Columns.Clear();

            int index = 0;
            foreach (var col in cols)
            {
                var c = col.GetColum();
                c.DisplayIndex = index++;
                positionGrid.PrimaryGrid.Columns.Add(c);
            }
        }
        #endregion

        #region Override Methods
        /// <summary>
        /// Rebuilds every row from `strategy.GetOrderedSecuritiesList()`. It returns early when
        /// there is no strategy or securities list, or when the ordered list is not a
        /// `List&lt;Security&gt;`.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            if (strategy == null) return;
            if (strategy.Securities == null) return;

            try
            {
                object lstSecurities = strategy.GetOrderedSecuritiesList();

                List<Security> securities = lstSecurities as List<Security>;
                if (securities == null) return;

                // Clearing `isRunning` suppresses `RaiseCompleted` in `gridSecurityValueChanged`
                // while rows are created and filled. It is set back to true only by `RefreshRows`
                // on the next timer tick.
                isRunning = false;
                ctlSubviewCharts.BeginGridUpdate(positionGrid, 767, 712);
                positionGrid.PrimaryGrid.Rows.Clear();

                foreach (Security sec in securities)
                {
                    if (sec == null) continue;
                    // Rows are skipped for null or disposed securities and for securities where
                    // `ReadSecurityFlag` is false. Options for which `GetHedgingEnabled` returns
                    // true are also left out.
                    if (ctlViewHedging.IsSecurityDisposed(sec, 191, 203)) continue;
                    if (!ctlViewHedging.ReadSecurityFlag(sec, 1021, 1011)) continue;

                    Option option = sec as Option;
                    if (option != null && HedgeFrequencyPanel.GetHedgingEnabled(option, 657, 751)) continue;

                    GridRow row = new GridRow();

                    // The security is stored as the row's tag before the cells are created. Every
                    // handler below finds the row's security through this tag.
                    HedgeFrequencyPanel.SetGridElementTag(row, sec, 515, 549);
                    HedgeFrequencyPanel.CreateGridRowCells(row, positionGrid.PrimaryGrid, 156, '´');

                    positionGrid.PrimaryGrid.Rows.Add(row);
                }
            }
            finally
            {
                // Runs in `finally` so the grid leaves update mode even if building a row throws.
                positionGrid.EndUpdate();
            }

            // Restarts the poll timer with a 1000 ms due time and a 1000 ms period, so the first
            // `RefreshRows` runs about one second after the redraw.
            if (pollTimer != null)
            {
                pollTimer.Change(1000, 1000);
            }
        }
        #endregion

        #region UpdateGridRows
        /// <summary>
        /// Refreshes the cells of the existing rows without rebuilding them. Rows with no tag, or
        /// whose tag is not a `Security`, are skipped.
        /// </summary>
        protected void UpdateGridRows()
        {
            try
            {
                HedgeFrequencyControl.BeginGridUpdate(positionGrid.PrimaryGrid, '+', 104);

                foreach (GridRow tmp in positionGrid.PrimaryGrid.Rows)
                {
                    if (tmp == null) continue;

                    if (HedgeSettingsPanel.GetElementTag(tmp, 804, 795) == null) continue;

                    Security sec = HedgeSettingsPanel.GetElementTag(tmp, 117, 74) as Security;

                    if (sec == null) continue;

                    // Called once for each row that has a tagged security; `EndDataUpdate` in
                    // `finally` closes the batch even if one call throws.
                    INT_ChangeAccount(tmp, sec);
                }
            }
            finally
            {
                positionGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// The timer callback takes a `state` object and runs off the UI thread, so the grid work
        /// is posted to the control's thread with `BeginInvoke`. The `IsDisposed` check avoids
        /// posting to a control that has already been torn down.
        /// </summary>
        protected override void PollTimerTick(object state)
        {
            base.PollTimerTick(state);

            if (IsDisposed) return;

            BeginInvoke(new MethodInvoker(RefreshRows));
        }

        /// <summary>
        /// Checks `IsDisposed` again because the control may be disposed between posting and
        /// running. It updates the rows, then sizes the columns to the new content. Setting
        /// `isRunning` last ends the quiet period begun in `INT_FullRedraw`, so only later user
        /// edits raise `RaiseCompleted`.
        /// </summary>
        private void RefreshRows()
        {
            if (IsDisposed) return;

            UpdateGridRows();
            GridStyle.AutoSizeColumns(positionGrid.PrimaryGrid, this.Font);

            isRunning = true;
        }

        /// <summary>
        /// Acts only on the column whose `columnID` is `HedgingEnabled`, and writes the result to
        /// the row security's `UseForHedge`. Any missing cell, row, column, security or tag, or a
        /// null new value, ends the handler without a change.
        /// </summary>
        private void gridSecurityValueChanged(object sender, GridCellValueChangedEventArgs e)
        {
            if (e == null) return;

            GridCell cell = e.GridCell;
            if (cell == null) return;
            if (cell.GridRow == null) return;
            if (cell.GridColumn == null) return;

            Security sec = HedgeSettingsPanel.GetElementTag(cell.GridRow, 307, 268) as Security;
            if (sec == null) return;

            GenericColumnTag tag = HedgeSettingsPanel.GetElementTag(cell.GridColumn, 668, 675) as GenericColumnTag;
            if (tag == null) return;

            if ((Security.Properties)tag.columnID != Security.Properties.HedgingEnabled) return;

            if (PerformanceChartPanel.GetNewValue(e, 6, 106) == null) return;

            bool value = false;

            // A string value is trimmed and transformed, then compared with two resource texts:
            // one match gives true, the other false, and any other text is ignored. A non-string
            // value must cast to bool, otherwise the edit is dropped.
            if (PerformanceChartPanel.GetNewValue(e, 24, 116) is string)
            {
                string text = PerformanceChartPanel.GetNewValue(e, 137, 229) as string;
                text = StrategyHedgePanel.HedgingViews(HedgeFrequencyControl.TrimString(text, '͇', '̣'), 331, 349);

                if (text == HedgeSettingsPanel3.LookupResourceText(4, 543690275, null, null))
                    value = true;
                else if (text == Resources.LookupString(1417208481, 5, 4, typeof(HedgeSettingsView.PredicateCache)))
                    value = false;
                else
                    return;
            }
            else
            {
                try
                {
                    value = (bool)e.NewValue;
                }
                catch
                {
                    return;
                }
            }

            // An unchanged value returns before any event is raised, so re-setting the same value
            // during a refresh raises nothing.
            if (sec.UseForHedge == value) return;

            sec.UseForHedge = value;

            if (isRunning)
            {
                RaiseCompleted(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handles only the weight column, and only for rows whose security is an `UnderlyingETF`.
        /// The editor value is stored as the ETF's `ETFFactor` and written back into the cell.
        /// </summary>
        private void gridSecurityEndEdit(object sender, GridEditEventArgs e)
        {
            if (e == null) return;

            // The edit starts out cancelled, and each early return below leaves it that way. It is
            // accepted only at the end, once the value has cast to double.
            e.Cancel = true;

            var gcell = e.GridCell;
            if (gcell == null) return;
            if (gcell.GridColumn == null) return;
            if (gcell.GridRow == null) return;

            if (e.EditControl == null) return;
            if (e.EditControl.EditorValue == null) return;

            var sec = HedgeSettingsPanel.GetElementTag(gcell.GridRow, 352, 351) as Security;
            if (sec == null) return;

            var tag = gcell.GridColumn.Tag as GenericColumnTag;
            if (tag == null) return;

            if ((Security.Properties)tag.columnID != Security.Properties.HedgingWeightPercent) return;

            var etf = sec as UnderlyingETF;
            if (etf == null) return;

            double val = 0;

            try
            {
                val = (double)e.EditControl.EditorValue;
            }
            catch
            {
                return;
            }

            // On success the ETF factor and the cell are given the same double. For example, an
            // editor value of 0.5 sets both `etf.ETFFactor` and `gcell.Value` to 0.5.
            e.Cancel = false;
            etf.ETFFactor = val;
            gcell.Value = val;
        }
        #endregion

        #region Hedge Securities
        /// <summary>
        /// Turns a symbol selection into an `Underlying` through the data feed and assigns it to
        /// `context`. It marks the underlying for hedging, starts real-time data and adds it to
        /// `context`. Nothing is added when the feed, the selection, the context or the looked-up
        /// underlying is missing.
        /// </summary>
        private static void INT_AddHedgeUnderlying(IDataFeed dataFeed, SymbolSelection selection, StrategyContext context, Guid securityID)
        {
            if (dataFeed == null) return;
            if (FlickerFreeRichTextBox.CompareSymbolSelections<SymbolSelection, SymbolSelection>(selection, null, 623, 551)) return;
            if (context == null) return;

            Underlying und = HedgeSettingsPanel.GetUnderlying(dataFeed, selection, '˷', 667) as Underlying;
            if (und == null) return;

            HedgeSettingsView.AssignStrategy(und, context, '̓', 891);

            // The id is assigned only when `AreGuidsEqual` reports a match against `Guid.Empty`;
            // otherwise the underlying keeps the id it already had.
            if (StrategyHedgePanel.AreGuidsEqual(securityID, Guid.Empty, '́', 838))
            {
                und.ID = securityID;
            }

            und.UseForHedge = true;
            und.StartRealTime(true);

            context.AddSecurity(und);
        }

        /// <summary>
        /// Builds an `UnderlyingFuture` from the selection and links it to the underlying found in
        /// `context` by `underlyingID`. It copies the selection's expiry and starts real-time data
        /// before adding the future to `context`. An empty underlying id, or an id not found in
        /// `context`, adds nothing.
        /// </summary>
        private static void INT_AddHedgeFuture(IDataFeed dataFeed, SymbolSelection selection, Guid underlyingID, StrategyContext context, Guid securityID)
        {
            if (dataFeed == null) return;
            if (FlickerFreeRichTextBox.CompareSymbolSelections<SymbolSelection, SymbolSelection>(selection, null, 749, 677)) return;
            if (context == null) return;
            if (StrategyHedgePanel.AreGuidsEqual(underlyingID, Guid.Empty, 'ʭ', 741)) return;

            Underlying und = SecurityChartControl.FindSecurityById(context, underlyingID, 'G', 119) as Underlying;
            if (und == null) return;

            UnderlyingFuture fut = HedgeSettingsPanel3.ToUnderlyingFuture(selection, 'ϛ', 987);
            if (fut == null) return;

            if (StrategyHedgePanel.AreGuidsEqual(securityID, Guid.Empty, 'Ú', 157))
            {
                StrategyReportPanel.SetSecurityId(fut, securityID, 'Ĳ', 347);
            }

            // The link to the underlying and the expiry date are set before `StartRealTime` and
            // before the future joins `context`.
            fut.Underlying = und;
            fut.ExpiryDate = selection.Expiry;
            fut.StartRealTime(true);

            context.AddSecurity(fut);
        }

        /// <summary>
        /// Adds an option from an option-chain element under the underlying found in `context`. It
        /// then sets a weight of 100 percent, `UseForHedge` true, `ManuallyAdded` true and
        /// `HedgingEnabled` false, and starts real-time data. This method makes no `AddSecurity`
        /// call of its own; the option comes from `AddOptionToStrategy`.
        /// </summary>
        private static void INT_AddHedgeOption(OptionChainElement element, Guid underlyingID, StrategyContext context, Guid securityID)
        {
            if (element == null) return;
            if (context == null) return;
            if (StrategyHedgePanel.AreGuidsEqual(underlyingID, Guid.Empty, 'ƥ', 493)) return;

            Underlying und = SecurityChartControl.FindSecurityById(context, underlyingID, 'ʷ', 647) as Underlying;
            if (und == null) return;

            Option option = PerformanceChartPanel.AddOptionToStrategy(context, und, element, true, false, 'ī', 'ł') as Option;
            if (option == null) return;

            if (StrategyHedgePanel.AreGuidsEqual(securityID, Guid.Empty, 'Τ', 995))
            {
                StrategyReportPanel.SetSecurityId(option, securityID, 'Μ', 1013);
            }

            option.HedgingEnabled = false;
            option.HedgingWeightPercent = 100d;
            option.UseForHedge = true;
            option.ManuallyAdded = true;
            option.StartRealTime(true);
        }
        #endregion

        #region mnuHedging_Underlying_SecurityAdd_FrontMonth_Click
        /// <summary>
        /// Prompts for a contract through the data feed's `SelectSymbols` and uses only the first
        /// selection. If a live security in the strategy already has the same symbol, it is
        /// switched to hedging, part of the panel is redrawn and nothing is added. Otherwise a new
        /// underlying is added to both `strategy` and `strategyContext` under one new Guid.
        /// </summary>
        private void mnuHedging_Underlying_SecurityAdd_FrontMonth_Click(object sender, EventArgs e)
        {
            if (strategy == null) return;
            if (strategy.Securities == null) return;

            IDataFeed dataFeed = HedgeFrequencyPanel2.GetDataFeed(HedgeSettingsPanel3.LookupResourceText(6, 543690279, null, null), 154, '\u008E');
            if (dataFeed == null) return;

            var selection = dataFeed.SelectSymbols(SymbolSelectionFlags.ContractHead, null, new List<int> { 1 });
            if (selection == null) return;
            if (selection.Count < 1) return;
            if (FlickerFreeRichTextBox.CompareSymbolSelections<SymbolSelection, SymbolSelection>(selection[0], null, 438, 510)) return;

            // Securities with no symbol selection are skipped before `CompareSymbols` runs. Only
            // an exact comparison result of 0 counts as a match, and the first match ends the
            // handler.
            foreach (Security sec in strategy.Securities)
            {
                if (sec == null) continue;
                if (ctlViewHedging.IsSecurityDisposed(sec, 302, 346)) continue;
                if (FlickerFreeRichTextBox.CompareSymbolSelections<SymbolSelection, SymbolSelection>(HedgeFrequencyControl.GetSymbolSelection(sec, 841, 830), null, 608, 552)) continue;
                if (Resources.CompareSymbols(HedgeFrequencyControl.GetSymbolSelection(sec, 151, 224), selection[0], 'ʢ', 'ʢ') != 0) continue;

                HedgeSettingsPanel.SetUseForHedge(sec, true, 'ɜ', 'ȅ');
                FlickerFreeRichTextBox.RedrawPart(this, 501, 'Ɔ');
                return;
            }

            Guid securityID = SecurityChartControl.NewGuidOrDefault(517, 'ɥ');

            // Both calls use the same Guid, so the working `strategy` and `strategyContext` hold
            // the added underlying under one id. That lets `Start` and `Stop` pair them with
            // `FindSecurityById`.
            INT_AddHedgeUnderlying(dataFeed, selection[0], strategy, securityID);
            INT_AddHedgeUnderlying(dataFeed, selection[0], strategyContext, securityID);

            // The Guid is recorded so that `Stop` can remove this addition from both places unless
            // `Start` runs first.
            SelectedSecurityIds.Add(securityID);

            RaiseCompleted(this, EventArgs.Empty);

            FullRedraw();
        }
        #endregion

        #region mnuHedging_Underlying_SecurityAdd_FrontMonth_NextExpiry_Click
        /// <summary>
        /// Follows the same steps as the front-month handler and differs only in the number list
        /// passed to `SelectSymbols`.
        /// </summary>
        private void mnuHedging_Underlying_SecurityAdd_FrontMonth_NextExpiry_Click(object sender, EventArgs e)
        {
            if (strategy == null) return;
            if (strategy.Securities == null) return;

            IDataFeed dataFeed = HedgeFrequencyPanel2.GetDataFeed(HedgeSettingsPanel3.LookupResourceText(0, 543690273, null, null), 686, 'ʺ');
            if (dataFeed == null) return;

            var selection = dataFeed.SelectSymbols(SymbolSelectionFlags.ContractHead, null, new List<int>() { 2, 6, 8 });
            if (selection == null) return;
            if (selection.Count < 1) return;
            if (FlickerFreeRichTextBox.CompareSymbolSelections<SymbolSelection, SymbolSelection>(selection[0], null, 545, 617)) return;

            foreach (Security sec in strategy.Securities)
            {
                if (sec == null) continue;
                if (ctlViewHedging.IsSecurityDisposed(sec, 232, 156)) continue;
                if (FlickerFreeRichTextBox.CompareSymbolSelections<SymbolSelection, SymbolSelection>(HedgeFrequencyControl.GetSymbolSelection(sec, 688, 711), null, 76, 4)) continue;
                if (Resources.CompareSymbols(HedgeFrequencyControl.GetSymbolSelection(sec, 587, 572), selection[0], 'Ʈ', 'Ʈ') != 0) continue;

                HedgeSettingsPanel.SetUseForHedge(sec, true, 'Ω', 'ϰ');
                FlickerFreeRichTextBox.RedrawPart(this, 117, '\u0006');
                return;
            }

            Guid securityID = SecurityChartControl.NewGuidOrDefault(1018, 'Κ');

            INT_AddHedgeUnderlying(dataFeed, selection[0], strategy, securityID);
            INT_AddHedgeUnderlying(dataFeed, selection[0], strategyContext, securityID);

            SelectedSecurityIds.Add(securityID);

            RaiseCompleted(this, EventArgs.Empty);

            FullRedraw();
        }
        #endregion

        #region mnuHedging_Underlying_SecurityAdd_BackMonth_Click
        /// <summary>
        /// Follows the same steps as the front-month handler and differs only in the number list
        /// passed to `SelectSymbols`.
        /// </summary>
        private void mnuHedging_Underlying_SecurityAdd_BackMonth_Click(object sender, EventArgs e)
        {
            if (strategy == null) return;
            if (strategy.Securities == null) return;

            IDataFeed dataFeed = HedgeFrequencyPanel2.GetDataFeed(HedgeSettingsPanel3.LookupResourceText(3, 543690274, null, null), 939, 'ο');
            if (dataFeed == null) return;

            var selection = dataFeed.SelectSymbols(SymbolSelectionFlags.ContractHead, null, new List<int> { 10, 12 });
            if (selection == null) return;
            if (selection.Count < 1) return;
            if (FlickerFreeRichTextBox.CompareSymbolSelections<SymbolSelection, SymbolSelection>(selection[0], null, 295, 367)) return;

            foreach (Security sec in strategy.Securities)
            {
                if (sec == null) continue;
                if (ctlViewHedging.IsSecurityDisposed(sec, 396, 504)) continue;
                if (FlickerFreeRichTextBox.CompareSymbolSelections<SymbolSelection, SymbolSelection>(HedgeFrequencyControl.GetSymbolSelection(sec, 200, 191), null, 703, 759)) continue;
                if (Resources.CompareSymbols(HedgeFrequencyControl.GetSymbolSelection(sec, 702, 713), selection[0], '˒', '˒') != 0) continue;

                HedgeSettingsPanel.SetUseForHedge(sec, true, 'Ύ', 'ϗ');
                FlickerFreeRichTextBox.RedrawPart(this, 143, 'ü');
                return;
            }

            Guid securityID = SecurityChartControl.NewGuidOrDefault(701, '˝');

            INT_AddHedgeUnderlying(dataFeed, selection[0], strategy, securityID);
            INT_AddHedgeUnderlying(dataFeed, selection[0], strategyContext, securityID);

            SelectedSecurityIds.Add(securityID);

            RaiseCompleted(this, EventArgs.Empty);

            FullRedraw();
        }
        #endregion

        #region mnuHedging_Underlying_SecurityAdd_Future_Click
        /// <summary>
        /// Picks the underlying from the grid selection, falling back to the strategy's main
        /// underlying. If neither exists, it shows a task dialog and stops. The futures dialog is
        /// modeless, so the work happens in its `OnSubmit` handler.
        /// </summary>
        private void mnuHedging_Underlying_SecurityAdd_Future_Click(object sender, EventArgs e)
        {
            if (strategy == null) return;
            if (strategy.Securities == null) return;

            Underlying underlying = INT_GetSelectedUnd();

            if (underlying == null)
            {
                if (ctlViewHedging.GetMainUnderlying(strategy, 409, 'ǘ') == null)
                {
                    SecurityChartView.ShowTaskDialog<IWin32Window, string, string>(ctlSettingsWizardSecurities.SettingsString(), ctlSettingsWizardSecurities.LocalizedString(), false, null, 'ç', 180);
                    return;
                }

                underlying = ctlViewHedging.GetMainUnderlying(strategy, 355, 'Ģ');
            }

            var dlg = new frmSelectFutures(HedgeFrequencyControl.GetSymbolSelection(underlying, 491, 412), null, true, true);

            dlg.Show();
            // The lambda captures `underlying`, `dlg` and the panel, so a submit after the click
            // handler has returned still acts on them. Each submit runs the whole loop again.
            dlg.OnSubmit += (s, args) =>
            {
                List<SymbolSelection> selection = dlg.GetSelectedFutures();

                if (selection == null)
                    return;

                IDataFeed dataFeed = ctlSettingsWizardSecurities.GetDataFeed(underlying, 510, 417);

                bool any = false;

                // Each selected future that matches an existing symbol is switched to hedging, and
                // the inner loop stops at the first match. A future with no match is added to both
                // `strategy` and `strategyContext` under one new Guid, which is also recorded.
                foreach (SymbolSelection sel in selection)
                {
                    bool foundSymbol = false;

                    foreach (Security sec in strategy.Securities)
                    {
                        if (sec == null) continue;
                        if (ctlViewHedging.IsSecurityDisposed(sec, 989, 937)) continue;
                        if (FlickerFreeRichTextBox.CompareSymbolSelections<SymbolSelection, SymbolSelection>(HedgeFrequencyControl.GetSymbolSelection(sec, 397, 506), null, 64, 8)) continue;
                        if (Resources.CompareSymbols(HedgeFrequencyControl.GetSymbolSelection(sec, 734, 681), sel, 'ͤ', 'ͤ') != 0) continue;

                        foundSymbol = true;
                        any = true;
                        HedgeSettingsPanel.SetUseForHedge(sec, true, 'ō', 'Ĕ');
                        break;
                    }

                    if (foundSymbol) continue;

                    Guid securityID = SecurityChartControl.NewGuidOrDefault(12, 'l');

                    INT_AddHedgeFuture(dataFeed, sel, HedgeFrequencyControl.GetSecurityId(underlying, 204, '\u008E'), strategy, securityID);
                    INT_AddHedgeFuture(dataFeed, sel, HedgeFrequencyControl.GetSecurityId(underlying, 193, '\u0083'), strategyContext, securityID);

                    SelectedSecurityIds.Add(securityID);

                    any = true;
                }

                // `any` is set by a match as well as by an addition, so one matching or added
                // future is enough to raise `RaiseCompleted` and redraw. A null or empty selection
                // raises nothing.
                if (!any) return;

                RaiseCompleted(this, EventArgs.Empty);
                FullRedraw();
            };
        }
        #endregion

        #region mnuHedging_Underlying_SecurityAdd_Option_Click
        /// <summary>
        /// Resolves the underlying the same way as the futures handler, then shows
        /// `frmSelectOptions` modally inside a `using` block. Each non-null chain element becomes a
        /// hedge option in both `strategy` and `strategyContext` under one recorded Guid. The
        /// dialog is disposed when the method returns.
        /// </summary>
        private void mnuHedging_Underlying_SecurityAdd_Option_Click(object sender, EventArgs e)
        {
            if (strategy == null) return;

            Underlying underlying = INT_GetSelectedUnd();

            if (underlying == null)
            {
                if (ctlViewHedging.GetMainUnderlying(strategy, 11, 'J') == null)
                {
                    SecurityChartView.ShowTaskDialog<IWin32Window, string, string>(ctlSettingsWizardSecurities.SettingsString(), ctlSettingsWizardSecurities.LocalizedString(), false, null, '̠', 883);
                    return;
                }

                underlying = ctlViewHedging.GetMainUnderlying(strategy, 388, 'ǅ');
            }

            using (var dlg = new frmSelectOptions(strategy, underlying))
            {
                // Anything other than `DialogResult.OK`, or a null or empty result list, returns
                // before anything is added.
                if (ctlSubviewCharts.ShowFormDialog(dlg, 693, 688) != DialogResult.OK) return;
                if (dlg.Results == null || dlg.Results.Count < 1) return;

                bool any = false;

                foreach (OptionChainElement option in dlg.Results)
                {
                    if (option == null) continue;

                    Guid securityID = SecurityChartControl.NewGuidOrDefault(17, 'q');

                    INT_AddHedgeOption(option, HedgeFrequencyControl.GetSecurityId(underlying, 714, 'ʈ'), strategy, securityID);
                    INT_AddHedgeOption(option, HedgeFrequencyControl.GetSecurityId(underlying, 538, 'ɘ'), strategyContext, securityID);

                    SelectedSecurityIds.Add(securityID);
                    any = true;
                }

                if (!any) return;

                RaiseCompleted(this, EventArgs.Empty);
                FullRedraw();
            }
        }
        #endregion

        #region INT_GetSelectedUnd
        /// <summary>
        /// Looks through the selected grid elements for the first cell whose row holds a security,
        /// and returns the underlying for that security. An option gives its underlying, a future
        /// gives its underlying, and an `Underlying` gives itself. Options and futures with no
        /// underlying, and any other security type, are skipped so the next selected cell is tried.
        /// </summary>
        private Underlying INT_GetSelectedUnd()
        {
            Underlying result = null;

            foreach (GridElement element in SecurityChartView.GetSelectedElements(positionGrid, '¬', 231))
            {
                GridCell cell = element as GridCell;
                if (cell == null) continue;
                if (cell.GridRow == null) continue;
                if (HedgeSettingsPanel.GetElementTag(cell.GridRow, 400, 431) == null) continue;

                Security sec = HedgeSettingsPanel.GetElementTag(cell.GridRow, 227, 220) as Security;
                if (sec == null) continue;

                Option option = sec as Option;
                if (option != null)
                {
                    if (SecurityChartView.GetUnderlying(option, 'Ư', 481) == null) continue;

                    result = SecurityChartView.GetUnderlying(option, 'Ȥ', 618);
                    break;
                }

                UnderlyingFuture future = sec as UnderlyingFuture;
                if (future != null)
                {
                    if (HedgeFrequencyControl.GetUnderlying(future, 565, 580) == null) continue;

                    result = HedgeFrequencyControl.GetUnderlying(future, 84, 37);
                    break;
                }

                result = sec as Underlying;
                if (result != null) break;
            }

            // With no usable selection the result falls back to
            // `strategy.UserDefinedMainUnderlying`, which may still be null; the callers then try
            // the main underlying.
            if (result == null)
                result = strategy.UserDefinedMainUnderlying;

            return result;
        }
        #endregion

        #region Start / Stop
        /// <summary>
        /// Copies each live security's hedge flag, and for ETFs the `ETFFactor`, from `strategy` to
        /// the `strategyContext` security with the same id. Securities without a live match in
        /// `strategyContext` are skipped.
        /// </summary>
        public override void Start()
        {
            if (strategyContext == null) return;
            if (strategy == null) return;

            List<Security> securities = strategy.GetOrderedSecuritiesList();
            if (securities == null) return;

            foreach (Security sec in securities)
            {
                if (sec == null) continue;
                if (ctlViewHedging.IsSecurityDisposed(sec, 356, 272)) continue;

                Security target = SecurityChartControl.FindSecurityById(strategyContext, HedgeFrequencyControl.GetSecurityId(sec, 878, '̬'), 'Ƶ', 389);
                if (target == null) continue;
                if (ctlViewHedging.IsSecurityDisposed(target, 269, 377)) continue;

                HedgeSettingsPanel.SetUseForHedge(target, ctlViewHedging.ReadSecurityFlag(sec, 976, 989), '̱', 'ͨ');

                UnderlyingETF etf = sec as UnderlyingETF;
                if (etf == null) continue;

                UnderlyingETF targetEtf = target as UnderlyingETF;
                if (targetEtf == null) continue;

                targetEtf.ETFFactor = etf.ETFFactor;
            }

            // Clearing the list here means a later `Stop` no longer removes the securities added
            // before this `Start`.
            SelectedSecurityIds.Clear();
        }

        /// <summary>
        /// Removes every security recorded since the last `Start` or `Stop` from both `strategy`
        /// and `strategyContext`. It then copies `UseForHedge` back from `strategyContext` to the
        /// `strategy` security with the same id, undoing unapplied check box edits.
        /// </summary>
        public override void Stop()
        {
            if (strategyContext == null) return;
            if (strategy == null) return;

            foreach (Guid securityID in SelectedSecurityIds)
            {
                StrategyReportPanel.RemoveSecurityFromContext(strategy, securityID, true, 388, 'Ʈ');
                StrategyReportPanel.RemoveSecurityFromContext(strategyContext, securityID, true, 303, 'ą');
            }

            SelectedSecurityIds.Clear();

            List<Security> securities = strategyContext.GetOrderedSecuritiesList();
            if (securities == null) return;

            // The filter calls `ReadSecurityFlag` before the null check in the loop body runs, so
            // only securities with a true flag are copied back. A security whose flag is false
            // leaves its `strategy` counterpart unchanged.
            foreach (Security sec in securities.Where(s => ctlViewHedging.ReadSecurityFlag(s, 543, 530)))
            {
                if (sec == null) continue;
                if (ctlViewHedging.IsSecurityDisposed(sec, 290, 342)) continue;

                Security target = SecurityChartControl.FindSecurityById(strategy, HedgeFrequencyControl.GetSecurityId(sec, 494, 'Ƭ'), 'G', 119);
                if (target == null) continue;
                if (ctlViewHedging.IsSecurityDisposed(target, 815, 859)) continue;

                target.UseForHedge = sec.UseForHedge;
            }
        }
        #endregion
    }
}

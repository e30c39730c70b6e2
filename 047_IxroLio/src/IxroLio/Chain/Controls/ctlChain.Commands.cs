/*
 * Event handlers for the chain control's commands: saving the visible column layout, starting
 * chain downloads, exporting strategy details to a text file, and small UI actions. The three
 * download handlers follow the same sequence: check that an underlying is set, clear the grid,
 * hand a new helper object this control and the underlying, and pass one of that helper's methods
 * as the completion action to StartDownloadChain with ClearExisting always added to the flags. The
 * other handlers either raise this control's own events or change shared state such as
 * filtersApplied, the planner's refresh timer and the bottom panel.
 */
namespace IxroLio.Chain.Controls
{
    using galdaLio;
    using galdaLio.Options;
    using galdaLio.Strategies;
    using galdaLio.Underlyings;
    using DevComponents.DotNetBar.SuperGrid;
    using IxroLio.UI;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public partial class ctlChain : AbstractPartControl
    {
        /// <summary>
        /// Saves the visible tagged grid columns as a list of ChainColumns integer values, ordered
        /// by their on-screen DisplayIndex because the SortedDictionary sorts by that key; for
        /// example, visible columns at indexes 3, 0 and 1 are written in the order 0, 1, 3. If two
        /// visible columns share a DisplayIndex, Add throws ArgumentException.
        /// </summary>
        private void ExportChainColumns(object sender, EventArgs e)
        {
            SortedDictionary<int, Tuple<ChainColumns, string>> serializableDictionary = new SortedDictionary<int, Tuple<ChainColumns, string>>();
            foreach (GridColumn column in this.superGrid.PrimaryGrid.Columns)
            {
                // Untagged columns are skipped, so GetColumnText is only called for tagged
                // columns.
                if (column.Tag == null)
                {
                    continue;
                }
                ChainColumns columnType;
                // The returned ICloneable is cast to string on the next line, so anything other
                // than a string or null throws InvalidCastException there.
                ICloneable info = this.GetColumnText(column, out columnType);
                Tuple<ChainColumns, string> tuple = new Tuple<ChainColumns, string>(columnType, (string)info);
                // Hidden columns still go through GetColumnText but are left out of the saved
                // layout.
                if (column.Visible)
                {
                    serializableDictionary.Add(column.DisplayIndex, tuple);
                }
            }
            List<int> objectData = new List<int>();
            foreach (Tuple<ChainColumns, string> tuple in serializableDictionary.Values)
            {
                if (tuple == null)
                {
                    continue;
                }
                objectData.Add((int)tuple.Item1);
            }
            // If the save dialog is cancelled or returns an empty name, nothing is written.
            string sFileName = beeUI.Globals.SaveDialog(base.GetType().Name, global::IxroLio.UI.Global.layoutFolder, "*.chainlayout");
            if (!string.IsNullOrEmpty(sFileName))
            {
                calneVo.LoadSave.SaveToFile<List<int>>(objectData, sFileName);
            }
        }

        private void OnChainUpdateRequested(object sender, EventArgs e)
        {
            ChainUpdate(null);
        }

        /// <summary>
        /// Marks filters as applied before repainting, so Refresh sees the new state before
        /// listeners are told through FireOnFiltersChanged.
        /// </summary>
        private void OnFiltersToggled(object sender, EventArgs e)
        {
            filtersApplied = true;
            Refresh();
            FireOnFiltersChanged();
        }

        /// <summary>
        /// Asks the user for confirmation, then clears the chain and starts a download whose
        /// completion action is the loader's LoadUnderlyingChain.
        /// </summary>
        private void StartChainDownload(object sender, EventArgs e)
        {
            UnderlyingChainLoaderA loader = new UnderlyingChainLoaderA();
            loader.owner = this;
            DataFeed.OptionsChainDownloadFlags optionsChainDownloadFlag;
            if (this.underlying == null)
            {
                return;
            }
            // The download goes ahead only when the task dialog returns 100; any other result
            // leaves the chain untouched.
            if (beeUI.beeDialogs.ShowTaskDialog(
                    global::IxroLio.Chain.Resources.ctlChain.GetChainString05(),
                    global::IxroLio.Chain.Resources.ctlChain.GetChainString03(),
                    new string[] { global::IxroLio.Chain.Resources.ctlChain.GetChainString06(), global::IxroLio.Chain.Resources.ctlChain.GetChainString04() },
                    null,
                    global::IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287086, null, 2),
                    global::IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287087, null, 3),
                    false,
                    global::IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182287084, null, 0)) != 100)
            {
                return;
            }
            // The grid is cleared only after confirmation, so cancelling keeps the current rows.
            ClearChain();
            loader.underlying = this.underlying;
            this.planner.IsBusy = true;
            Action action = loader.LoadUnderlyingChain;
            if (this.planner.IsBusy)
            {
                optionsChainDownloadFlag = DataFeed.OptionsChainDownloadFlags.MergeOptionsFromDotNetFiles;
            }
            else
            {
                optionsChainDownloadFlag = DataFeed.OptionsChainDownloadFlags.Default;
            }
            // ClearExisting is OR-ed onto whichever flag was chosen, so every download from this
            // handler replaces existing chain data.
            optionsChainDownloadFlag |= DataFeed.OptionsChainDownloadFlags.ClearExisting;
            this.underlying.StartDownloadChain(optionsChainDownloadFlag, action);
        }

        /// <summary>
        /// Outside Preview mode this handler does not download; it queues layoutChangedHandler on a
        /// work item (when one is set) and returns.
        /// </summary>
        private void StartChainDownloadWithCallback(object sender, EventArgs e)
        {
            ChainRefreshHandler handler = new ChainRefreshHandler();
            handler.owner = this;
            if (this.ControlMode != ChainControlMode.Preview)
            {
                // The handler is copied to a local so the null check and the queued call use the
                // same delegate.
                EventHandler eventHandler = this.layoutChangedHandler;
                if (eventHandler != null)
                {
                    Global.QueueUserWorkItem(eventHandler, this, EventArgs.Empty);
                }
                return;
            }
            if (this.underlying == null)
            {
                return;
            }
            // In Preview mode with an underlying set, the chain is cleared and reloaded with
            // ChainRefreshHandler.LoadUnderlyingChainAgain as the completion action.
            ClearChain();
            handler.underlying = this.underlying;
            Action action = handler.LoadUnderlyingChainAgain;
            DataFeed.OptionsChainDownloadFlags optionsChainDownloadFlag;
            // Unlike the other two download handlers, this one does not set planner.IsBusy itself,
            // so the flag depends on whatever state the planner already has.
            if (this.planner.IsBusy)
            {
                optionsChainDownloadFlag = DataFeed.OptionsChainDownloadFlags.MergeOptionsFromDotNetFiles;
            }
            else
            {
                optionsChainDownloadFlag = DataFeed.OptionsChainDownloadFlags.Default;
            }
            optionsChainDownloadFlag |= DataFeed.OptionsChainDownloadFlags.ClearExisting;
            this.underlying.StartDownloadChain(optionsChainDownloadFlag, action);
        }

        /// <summary>
        /// Same sequence as StartChainDownload but without the confirmation dialog, using
        /// ChainLoadHandler.LoadUnderlyingChainOnce as the completion action.
        /// </summary>
        private void StartExtendedChainDownload(object sender, EventArgs e)
        {
            ChainLoadHandler handler = new ChainLoadHandler();
            handler.owner = this;
            if (this.underlying == null)
            {
                return;
            }
            ClearChain();
            handler.underlying = this.underlying;
            this.planner.IsBusy = true;
            Action action = handler.LoadUnderlyingChainOnce;
            DataFeed.OptionsChainDownloadFlags optionsChainDownloadFlag;
            if (this.planner.IsBusy)
            {
                optionsChainDownloadFlag = DataFeed.OptionsChainDownloadFlags.MergeOptionsFromDotNetFiles;
            }
            else
            {
                optionsChainDownloadFlag = DataFeed.OptionsChainDownloadFlags.Default;
            }
            optionsChainDownloadFlag |= DataFeed.OptionsChainDownloadFlags.ClearExisting;
            this.underlying.StartDownloadChain(optionsChainDownloadFlag, action);
        }

        private void OnDetachRequested(object sender, EventArgs e)
        {
            FireOnDetachRequest();
        }

        /// <summary>
        /// Writes a plain-text report of the current strategy and each of its securities into the
        /// root folder, named from the strategy's suggested name, then shows the full path to the
        /// user. Does nothing when no strategy is set.
        /// </summary>
        private void ExportStrategyDetails(object sender, EventArgs e)
        {
            if (strategy == null)
            {
                return;
            }
            string str = string.Format(WhatIfSettings.DecodeString(3L, 1052197310, 6), strategy.GetSuggestedName());
            str = System.IO.Path.Combine(calneVo.brameDorFolders.rootFolder, str);
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(ctlQuickComparison.DecodeString(966057599, null, 7)).AppendLine().AppendLine();
            // Properties are sorted by the text of their key, not by enum value, so the report
            // order is alphabetical.
            IEnumerable<KeyValuePair<StrategyContext.Properties, Func<string>>> strategyProperties = from p in strategy.FormattedPropertiesMap
                                                                                                   orderby p.Key.ToString()
                                                                                                   select p;
            foreach (KeyValuePair<StrategyContext.Properties, Func<string>> keyValuePair in strategyProperties)
            {
                // Each value is a Func that is invoked here, so the text reflects the property
                // values at the moment of export.
                stringBuilder.Append(keyValuePair.Key.ToString()).Append(ctlQuickComparison.DecodeString(966057502, null, 8)).Append(keyValuePair.Value()).AppendLine();
            }
            stringBuilder.Append(CtlSimpleChain.ReadResourceString(null, 5, 193701655)).AppendLine().AppendLine();
            if (strategy.Securities != null)
            {
                foreach (object current in strategy.Securities)
                {
                    // Entries in Securities that are not Security instances are skipped without
                    // writing anything.
                    if (!(current is Security security))
                    {
                        continue;
                    }
                    stringBuilder.Append(security.Name).AppendLine().AppendLine();
                    IEnumerable<KeyValuePair<Security.Properties, Func<string>>> securityProperties = from p in security.FormattedPropertiesMap
                                                                                                      orderby p.Key.ToString()
                                                                                                      select p;
                    foreach (KeyValuePair<Security.Properties, Func<string>> keyValuePair2 in securityProperties)
                    {
                        stringBuilder.Append(keyValuePair2.Key.ToString()).Append(ctlQuickComparison.DecodeString(966057502, null, 8)).Append(keyValuePair2.Value()).AppendLine();
                    }
                    stringBuilder.Append(CtlSimpleChain.ReadResourceString(null, 3, 193701649)).AppendLine().AppendLine();
                }
            }
            // WriteAllText overwrites any existing file with the same name.
            System.IO.File.WriteAllText(str, stringBuilder.ToString());
            beeUI.beeDialogs.ShowTaskMessage(global::IxroLio.Chain.Forms.frmQuickComparison.DecodeString(null, 5, 3, 1264985748), string.Concat(global::IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176654, 3), str), false, null);
        }

        /// <summary>
        /// Restarts the planner's refresh timer so it fires 250 ms from now and every 250 ms after
        /// that; if the planner has no timer, nothing happens.
        /// </summary>
        private void StartRefreshTimer(object sender, EventArgs e)
        {
            System.Threading.Timer timer = this.planner.RefreshTimer;
            if (timer == null)
            {
                return;
            }
            timer.Change(250, 250);
        }

        /// <summary>
        /// Only hides the bottom panel; nothing is repainted or recalculated here.
        /// </summary>
        private void RefreshPanels(object sender, EventArgs e)
        {
            this.bottomPanel.Visible = false;
        }
    }
}

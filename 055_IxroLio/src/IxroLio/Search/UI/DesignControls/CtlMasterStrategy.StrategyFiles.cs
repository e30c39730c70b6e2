/*
 * Holds the master strategy control's file handlers: importing single strategy files into the
 * master strategy's list, opening and saving a whole master strategy file, and showing an inline
 * rename editor over a tab. The two open handlers share dataView's OpenFileDialog and reset its
 * options each time, while saving uses the control's own saveFileDialog. Imports change the
 * Strategies list and then rebuild the tabs. Opening a file hands the loaded object to
 * BindStrategy, and both opening and saving raise OnTitleChanged afterwards.
 */
using beeUI;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using IxroLio.Search.Engine;
using zalneBex;
using DevComponents.DotNetBar;
using IxroLio.Search.UI.AutoBrief2;
using IxroLio.Search.UI.Resources;
using SearchPanels;

namespace IxroLio.Search.UI.DesignControls
{
    /// <summary>
    /// Master strategy tab content
    /// </summary>
    public partial class CtlMasterStrategy : UserControl
    {
        /// <summary>
        /// Import strategies
        /// </summary>
        private void LoadStrategies(object sender, EventArgs e)
        {
            // Without a master strategy or its list there is nowhere to append, so the dialog is
            // never shown.
            if (dataView.MasterStrategy == null) return;
            if (dataView.MasterStrategy.Strategies == null) { return; }

            // Init options
            dataView.OpenFileDialog.Filter = SearchMainForm.ResolveString('õ', 3, 956784674, 13L);
            dataView.OpenFileDialog.DefaultExt = CtlCollectionEditor.ResolveText(typeof(StrategyEditorControl2.LegKeyCache), 2121844435, null, 4);
            dataView.OpenFileDialog.InitialDirectory = IxroLio.UI.Global.searchTemplatesFolder;
            dataView.OpenFileDialog.Title = SearchResultsGrid.LookupString(3, null, 231282521);

            // Allow
            dataView.OpenFileDialog.Multiselect = true;

            // Ask for file
            if (dataView.OpenFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // A cancelled or empty selection ends the import before any loading.
            if (dataView.OpenFileDialog.FileNames == null) return;
            if (dataView.OpenFileDialog.FileNames.Length < 1) return;

            // The found flag lets tabs be rebuilt only when at least one file produced
            // SearchParameters.
            bool found = false;
            string[] res = dataView.OpenFileDialog.FileNames;
            // The exception variable is passed by ref into each load call so that a load error can
            // be reported.
            Exception exception = null;
            for (int i = 0; i < res.Length; i++)
            {
                // Load and append
                object result = SearchResultsPanel.LoadSearchParameters(res[i], true, ref exception, 'ʹ', 663);
                // Each file ends in one of three ways: its parameters are appended, or the error
                // is logged with the file name and the exception's extended message, or it is
                // logged with the file name alone. For example, with three files where the second
                // fails, two are appended, one is logged and the tabs are rebuilt once.
                if (result is SearchParameters)
                {
                    // Append
                    dataView.MasterStrategy.Strategies.Add((SearchParameters)result);
                    found = true;
                }
                else if (exception != null)
                {
                    SearchUI.SelectLogger(118, 4).ErrorFormat(StrategyEditorControl2.DecodeStringEntry(6, typeof(SearchUI.ResourceKeys), null, 1048176808), res[i], SearchPanels.ControlHelpers.GetExtendedMessage(exception, -1, 779, 863));
                }
                else
                {
                    Logger.Iceberg.ErrorFormat(CtlDesigner.DecodeStringTable(8L, typeof(StrategyEditorControl2.AddLegHandler), 192678240, 8), res[i]);
                }
            }
            if (found)
            {
                // Rebuilding happens once after the loop rather than per file.
                RebuildTabs();
            }
        }

        /// <summary>
        /// Show rename panel for the tab under the mouse
        /// </summary>
        private void OpenRenamePanel(object sender, MouseEventArgs e)
        {
            // The rename target is found in steps: the tab under the mouse, its attached panel,
            // the SearchEditorPanel in the panel's Tag, and that editor's Parameters. If any step
            // yields null the method returns without showing anything.
            RenameState state = new RenameState();
            state.owner = this;
            state.tabItem = CtlUnderlyingList.GetTabAtPoint(dataView.TabControl, e.Location, 968, 983);
            if (state.tabItem == null) return;

            state.tabPanel = state.tabItem.AttachedControl as SuperTabControlPanel;
            if (state.tabPanel == null) return;

            SearchEditorPanel editor = state.tabPanel.Tag as SearchEditorPanel;
            if (editor == null) return;

            state.searchParameters = editor.Parameters;
            if (state.searchParameters == null) return;

            // Create rename panel
            state.renameDesigner = new CtlDesignerRename() { Strategy = state.searchParameters };
            // The submit, cancel and leave events are routed to handlers on the state object,
            // which carries the owner, tab, panel and parameters they need.
            state.renameDesigner.OnSubmit += new EventHandler(state.OnTabSelected);
            state.renameDesigner.OnCancel += new EventHandler(state.OnTabChanged);
            state.renameDesigner.Leave += new EventHandler(state.OnTabLeave);
            Rectangle bounds = SymbolSelectorPanel.GetContentRectangle(state.tabItem, 'ï', 197);
            // The editor is placed one pixel right of the tab's content rectangle and at a fixed Y
            // of 1 inside the panel.
            state.renameDesigner.Location = new Point(bounds.X + 1, 1);

            // Show
            state.tabPanel.Controls.Add(state.renameDesigner);
            state.renameDesigner.Show();
            state.renameDesigner.BringToFront();
            state.renameDesigner.Focus();
        }

        /// <summary>
        /// Remove rename panel on the UI thread
        /// </summary>
        private void InvokeRenameOnUi(CtlDesignerRename designer, SuperTabControlPanel panel)
        {
            // Removal is queued with BeginInvoke and runs later on the UI thread, and this method
            // returns at once. Any exception thrown by BeginInvoke itself is discarded, which
            // leaves the editor in place.
            RenameInvokeState state = new RenameInvokeState();
            state.renameDesigner = designer;
            state.tabPanel = panel;
            try
            {
                BeginInvoke(new MethodInvoker(state.ClearTab));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Load master strategy
        /// </summary>
        private void LoadStrategyFile(object sender, EventArgs e)
        {
            // Init options
            dataView.OpenFileDialog.Filter = CtlDesigner.DecodeStringTable(10L, typeof(LegEditorControl3.ActionInvoker), 192678216, 5);
            dataView.OpenFileDialog.DefaultExt = StrategyEditorControl2.DecodeStringEntry(7, typeof(StrategyEditorControl2.EditLegHandler), null, 1048176712);
            dataView.OpenFileDialog.Title = SearchMainForm.ResolveString('/', 3, 956784895, 12L);
            dataView.OpenFileDialog.SupportMultiDottedExtensions = true;
            // Only one master strategy can be opened at a time, and the cleared FileName keeps the
            // dialog from preselecting an earlier choice.
            dataView.OpenFileDialog.Multiselect = false;

            // Default folder
            dataView.OpenFileDialog.InitialDirectory = IxroLio.UI.Global.searchTemplatesFolder;
            dataView.OpenFileDialog.FileName = string.Empty;

            // Ask for file
            if (dataView.OpenFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Load
            Exception exception = null;
            // A null result means loading failed. An error dialog is shown and the current master
            // strategy stays bound.
            SearchMasterStrategy search = CtlWizardFutureSize.LoadMasterStrategy(dataView.OpenFileDialog.FileName, true, ref exception, 156, 170);
            if (search == null)
            {
                beeDialogs.ShowTaskError(StrategyEditorControl2.DecodeStringEntry(1, typeof(SearchUI.ResourceKeys), null, 1048178626), CtlCollectionEditor.ResolveText(typeof(CtlDesigner.ResourceKeys), 2121844357, null, 6), true, null);
                return;
            }

            // Apply and notify
            BindStrategy(search);
            // The title event is raised only after BindStrategy, so listeners see the new
            // strategy.
            OnTitleChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Save master strategy
        /// </summary>
        private void SaveStrategyFile(object sender, EventArgs e)
        {
            if (dataView.MasterStrategy == null) return;
            // If PrepareSearch returns false, saving stops before the dialog appears.
            if (!PrepareSearch())
            {
                return;
            }

            // Init options
            saveFileDialog.Filter = CtlDesigner.DecodeStringTable(7L, typeof(RenameState), 192678216, 5);
            saveFileDialog.DefaultExt = StrategyEditorControl2.DecodeStringEntry(8, typeof(LegStrikesEditor), null, 1048176711);
            saveFileDialog.Title = SearchResultsGrid.LookupString(7, null, 231282618);
            saveFileDialog.SupportMultiDottedExtensions = true;
            saveFileDialog.OverwritePrompt = true;

            // Default folder
            if (string.IsNullOrEmpty(CtlCollectionEditor.GetFileName(dataView.MasterStrategy, 582, 520)))
            {
                saveFileDialog.InitialDirectory = IxroLio.UI.Global.searchTemplatesFolder;
                saveFileDialog.FileName = string.Empty;
            }
            else
            {
                saveFileDialog.InitialDirectory = Path.GetDirectoryName(CtlCollectionEditor.GetFileName(dataView.MasterStrategy, 134, 200));
                saveFileDialog.FileName = Path.GetFileName(CtlCollectionEditor.GetFileName(dataView.MasterStrategy, 332, 258));
            }

            // Ask for file
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Save and notify
            dataView.MasterStrategy.SaveToFile(saveFileDialog.FileName);
            OnTitleChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

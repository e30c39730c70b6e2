/*
 * Manages the strategy tabs of a master strategy and the actions wired to them. Each tab's panel
 * keeps its SearchEditorPanel in Tag, and ResetTabs, PrepareSearch and UpdateStrategyList reach
 * the editor through that link. Adding or removing an entry in MasterStrategy.Strategies is
 * followed by a call to RebuildTabs. Starting a search runs PrepareSearch first, and calls from
 * other threads reach the UI thread through BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Search.Engine;
using SearchPanels;

namespace IxroLio.Search.UI.DesignControls
{
	public partial class CtlMasterStrategy : UserControl
	{
        #region Texts

        /// <summary>
        /// Constant texts used as a thread name, file content and task-dialog strings;
        /// RemoveStrategyMessage takes the strategy name as {0}.
        /// </summary>
        private const string DownloadThreadName = "DownloadThreadName";
        private const string StrategyFileText = "StrategyFileText";
        private const string RemoveStrategyCaption = "RemoveStrategyCaption";
        private const string RemoveStrategyMessage = "RemoveStrategyMessage {0}";
        private const string RemoveStrategyConfirmButton = "RemoveStrategyConfirmButton";
        private const string RemoveStrategyCancelButton = "RemoveStrategyCancelButton";
        private const string RemoveStrategyDetail = "RemoveStrategyDetail";
        private const string RemoveStrategyInstruction = "RemoveStrategyInstruction";
        private const string RemoveStrategyExtra = "RemoveStrategyExtra";

        #endregion

        #region Public Methods

	    public void ChainsUpdateCompleted()
	    {
	        // BeginInvoke on a disposed control throws, so a completion that arrives after the
	        // control is closed is dropped.
	        if (IsDisposed || Disposing)
	            return;

	        // Queues RefreshDisplay on the UI thread and returns without waiting for it to run.
	        BeginInvoke(new MethodInvoker(RefreshDisplay));
	    }

	    #endregion

        #region Private Methods

        private void ResetTabs()
        {
            foreach (SuperTabItem tab in dataView.TabControl.Tabs)
            {
                if (tab == null)
                    continue;

                var panel = tab.AttachedControl as SuperTabControlPanel;
                if (panel == null)
                    continue;

                var editor = panel.Tag as SearchEditorPanel;
                if (editor == null)
                    continue;

                // The editor is detached from its panel before it is disposed; an editor that is
                // not inside its panel is left undisposed.
                if (panel.Controls.Contains(editor))
                {
                    panel.Controls.Remove(editor);
                    editor.Dispose();
                }
            }

            // Tabs are cleared only after the loop ends, since the loop enumerates this same
            // collection.
            dataView.TabControl.Tabs.Clear();
        }

        private bool PrepareSearch()
        {
            if (dataView.MasterStrategy == null)
                return false;

            // Settings and Notes are written before validation, so they stay applied even when a
            // later editor fails.
            resultsBinder.ApplySettings();
            chainSettings.PopulateActivePlugins();
            dataView.MasterStrategy.Notes = searchTextBox.Text;

            foreach (SuperTabItem tab in dataView.TabControl.Tabs)
            {
                if (tab == null)
                    continue;

                var panel = tab.AttachedControl as SuperTabControlPanel;
                if (panel == null)
                    continue;

                var editor = panel.Tag as SearchEditorPanel;
                if (editor == null)
                    continue;

                // Stops at the first invalid editor: with three tabs where the second fails, the
                // third is never validated and false is returned.
                if (!editor.ValidateInput())
                    return false;
            }

            return true;
        }

        private void RaiseCancelled(object sender, EventArgs e)
        {
            // Copying the delegate to a local keeps a concurrent unsubscribe from nulling it
            // between the check and the call.
            EventHandler handler = OnStartChainsUpdate;
            if (handler == null) return;

            // Raises OnStartChainsUpdate with the master strategy as sender.
            handler(dataView.MasterStrategy, EventArgs.Empty);
        }

	    private void RaiseCompleted(object sender, EventArgs e)
	    {
	        // No search event is raised unless PrepareSearch succeeds, which needs a master
	        // strategy and valid input on every editor tab.
	        if (!PrepareSearch()) return;

	        EventHandler handler = OnStartSearch;
            if (handler == null) return;

	        handler(dataView.MasterStrategy, EventArgs.Empty);
	    }

        private void CreateEmailEditor(object sender, EventArgs e)
	    {
	        var id = new EMailEventHandlers();
	        id.owner = this;

	        // Non-admins get nothing; the handler object created above goes unused in that case.
	        if (!CtlDesigner.IsAdmin(397, 398))
	            return;

	        var emails = new List<string>();

	        // A null admin list yields an editor with an empty list rather than an error.
	        if (SearchAdminEMails.EMails != null)
                emails.AddRange(SearchAdminEMails.EMails);

	        id.emailSource = new SearchBriefPanel();
	        id.emailSource.Items = emails;
	        id.emailSource.Finished += new EventHandler(id.SyncEMails);
	        id.emailSource.Changed += new EventHandler(id.OnRefreshClick);
	        id.emailSource.Leave += new EventHandler(id.OnCloseClick);
	        // Places the editor at the anchor control's top-left corner, converting that point
	        // from screen coordinates into this control's client space.
	        id.emailSource.Location = PointToClient(dataView.AnchorControl.PointToScreen(new Point(0, 0)));
            Controls.Add(id.emailSource);
            id.emailSource.RefreshQuery();
            id.emailSource.Show();
            id.emailSource.BringToFront();
            id.emailSource.Focus();
	    }

        private void StartBackgroundWork(object sender, EventArgs e)
        {
            try
            {
                // When the check box is checked, the file gets the fixed text and no download
                // starts.
                if (enableCheckBox.Checked)
                {
                    File.WriteAllText(dataView.FilePath, StrategyFileText);
                    return;
                }

                var downloader = new PageDownloader();
                // Any existing file at the path is removed before a new download starts.
                if (File.Exists(dataView.FilePath))
                    File.Delete(dataView.FilePath);

    	        List<string> urls = new List<string>();
                urls.Add(SymbolManagerRegistry.UrlPayoffResultUpdates);
                downloader.urls = urls;

                var thr = new System.Threading.Thread(new System.Threading.ThreadStart(downloader.DownloadAll));
                thr.Name = DownloadThreadName;
                thr.Priority = System.Threading.ThreadPriority.BelowNormal;
	            // A background thread does not keep the process alive on exit.
	            thr.IsBackground = true;
                thr.Start();
            }
            catch (Exception ex)
            {
                // Only failures while setting up on this thread are logged here; DownloadAll runs
                // on the new thread, outside this try block.
                zalneBex.Logger.Iceberg.Error(ex);
            }
	    }

        private void AddControlAsync(UserControl control)
        {
            var state = new ControlInvokeState();
            state.owner = this;
            state.control = control;

            // A null control, or an owner that is disposed or disposing, queues nothing.
            if (state.control == null)
                return;

            if (IsDisposed || Disposing)
                return;

            // Queues the state's RemoveControl on the UI thread.
            BeginInvoke(new MethodInvoker(state.RemoveControl));
        }

        private void AddStrategy(object sender, EventArgs e)
        {
            if (dataView.MasterStrategy == null)
                return;

            if (dataView.MasterStrategy.Strategies == null)
                return;

            var parameters = new SearchParameters();
            // The new parameters are appended to the end of the list, and RebuildTabs runs after
            // the list has changed.
            dataView.MasterStrategy.Strategies.Add(parameters);

            RebuildTabs();
        }

        private void UpdateStrategyList(object sender, EventArgs e)
        {
            if (dataView.MasterStrategy == null)
                return;

            if (dataView.MasterStrategy.Strategies == null)
                return;

            var tab = dataView.TabControl.SelectedTab;
            if (tab == null)
                return;

            var panel = tab.AttachedControl as SuperTabControlPanel;
            if (panel == null)
                return;

            var editor = panel.Tag as SearchEditorPanel;
            if (editor == null)
                return;

            if (editor.Parameters == null)
                return;

            // Acts only on the selected tab's parameters, and only while they are still in the
            // master list.
            if (!dataView.MasterStrategy.Strategies.Contains(editor.Parameters))
                return;

            int result = MoneynessRangePanel.ShowTaskDialog<string, string, string, string, string, IWin32Window>(
                RemoveStrategyCaption,
                string.Format(RemoveStrategyMessage, editor.Parameters.Name),
                new string[] { RemoveStrategyConfirmButton, RemoveStrategyCancelButton },
                null,
                RemoveStrategyDetail,
                RemoveStrategyInstruction,
                false,
                RemoveStrategyExtra,
                'þ',
                241);

            // Only a dialog result of 100 goes on to remove the strategy; any other result leaves
            // the list and tabs untouched.
            if (result != 100)
                return;

            dataView.MasterStrategy.Strategies.Remove(editor.Parameters);

            RebuildTabs();
        }

	    #endregion
	}
}

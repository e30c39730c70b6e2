/*
 * Implements the editor window's lifetime and its editor tabs. Show, Hide, Close and BringToFront
 * each compare the calling thread with an id held in context.tabIndex and pass the work through
 * Invoke when they differ. Closing by the user only hides the form, so the same instance stays
 * alive. Tabs are the DockContainerItems found in context.styleManager's bars: GetDockItems
 * gathers them, FindDockItem matches one to a script file, and CloseDockItems closes them all on a
 * real exit. RefreshAutocomplete rebuilds the autocomplete list from the user function manager.
 */
#region

using System;
using System.Data.SqlTypes;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using calneVo;
using beeOptimizer;
using brameDor;
using beeUI;
using zalneBex;
using beeImportExport;
using beeUserFunctionManager;
using beeScripts;
using DevComponents.DotNetBar;
using System.Threading;
using System.Collections.Generic;
using System.IO;
using beeScriptEditor;
using FastColoredTextBoxNS;
using static calneVo.Extensions;
using Exception = System.Exception;
using EditorResources = jallaLix.Resources.Editors;

#endregion // Usings

namespace jallaLix
{
    /// <summary>
    ///     Represents a form which represent an EasyScript Editor.
    /// </summary>
    public partial class frmEditor : RibbonForm
    {
        #region Constructors

        /// <summary>
        /// Builds the form on the main form's thread when there is one, so the new window belongs
        /// to that thread; Invoke blocks until the lambda has run, so editor is set before it is
        /// returned. With no main form, the form is built on the calling thread.
        /// </summary>
        private static frmEditor GetInstance()
        {
            Form mainForm = EditorResources.Common.GetMainForm(69, 'f');
            if (mainForm == null)
            {
                return new frmEditor();
            }

            frmEditor editor = null;
            mainForm.Invoke(new MethodInvoker(() => editor = new frmEditor()));
            return editor;
        }

        #endregion

        /// <summary>
        ///     Focuses the form.
        /// </summary>
        public new void BringToFront()
        {
            // Calls on a disposed or disposing form are ignored rather than touching a dead
            // handle.
            if (IsDisposed || Disposing)
            {
                return;
            }

            // When the caller is on another thread, the work is handed to RaiseWindow through
            // Invoke instead of calling base.BringToFront here.
            if (Thread.CurrentThread.ManagedThreadId != context.tabIndex)
            {
                Invoke(new MethodInvoker(RaiseWindow));
                return;
            }

            base.BringToFront();
        }

        /// <summary>
        /// Same guard and thread check as BringToFront; off-thread calls go through DisplayEditor.
        /// </summary>
        public new void Show()
        {
            if (IsDisposed || Disposing)
            {
                return;
            }

            if (Thread.CurrentThread.ManagedThreadId != context.tabIndex)
            {
                Invoke(new MethodInvoker(DisplayEditor));
                return;
            }

            base.Show();
        }

        /// <summary>
        /// Same guard and thread check as BringToFront; off-thread calls go through HideEditor.
        /// </summary>
        public new void Hide()
        {
            if (IsDisposed || Disposing)
            {
                return;
            }

            if (Thread.CurrentThread.ManagedThreadId != context.tabIndex)
            {
                Invoke(new MethodInvoker(HideEditor));
                return;
            }

            base.Hide();
        }

        /// <summary>
        /// Same guard and thread check as BringToFront; off-thread calls go through CloseEditor.
        /// </summary>
        public new void Close()
        {
            if (IsDisposed || Disposing)
            {
                return;
            }

            if (Thread.CurrentThread.ManagedThreadId != context.tabIndex)
            {
                Invoke(new MethodInvoker(CloseEditor));
                return;
            }

            base.Close();
        }

        private void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
            CloseReason reason = e.CloseReason;
            // Only Windows shutdown, Task Manager and Application.Exit really close the form; the
            // save flag is cleared and every dock tab is closed first.
            if (reason == CloseReason.WindowsShutDown
                || reason == CloseReason.TaskManagerClosing
                || reason == CloseReason.ApplicationExitCall)
            {
                IsSaveRequired = false;
                CloseDockItems();
                e.Cancel = false;
                return;
            }

            // Any other close, such as the user's close button, is cancelled and the form is
            // hidden, so it can be shown again later.
            e.Cancel = true;
            Hide();
        }

        /// <summary>
        /// A null editor is ignored. The index defaults to -1 and is passed on to CreateEditorTab
        /// along with Guid.Empty.
        /// </summary>
        private void OpenEditorTab(IEditor editor, string title, int index = -1)
        {
            if (editor == null)
            {
                return;
            }

            string caption = string.Format(
                IndicatorSerialization.LookupException.LookupString(1351681600, 0, null),
                EditorResources.Common.LookupMessage(),
                title);

            // The script open, save and user function requests are wired before the tab exists,
            // and the editor takes the current state of the tooltip button.
            editor.OnOpenScript += new TOnOpenScript(OpenScriptHandler);
            editor.OnSaveScript += new TOnSaveScript(SaveScriptHandler);
            editor.OpenUfnRequested += new beeScriptEditor.torleDexScriptEditor.OpenUfnRequestedEventHandler(OpenUfnRequestedHandler);
            editor.SetTooltipFlag(tooltipButton.Checked);

            DockContainerItem item = CreateEditorTab(editor as Control, caption, index, Guid.Empty);
            // The explicit cast throws if CreateEditorTab returns a DockContainerItem that is not
            // a beeDockContainerItem; the editor then starts a new script.
            editor.SetParentDocument((beeDockContainerItem)item);
            editor.New();
        }

        private void RefreshAutocomplete()
        {
            // The list is cleared first, so each call replaces the items rather than adding
            // duplicates.
            autocompleteItems.Clear();

            foreach (beeOptimizerUserFunction function in ctlEditorAlert.GetUserFunctionManager('ǧ', 423).Functions.Values)
            {
                var arguments = function.GetArguments();
                // Each user function gives one item with image index 8. Its last text is built
                // from the function's name, a separator, its arguments joined into one string, and
                // a closing suffix.
                var item = new AutocompleteItem(
                    EditorResources.ctlEditorExpert.GetFunctionName(function, 870, 'ͨ'),
                    8,
                    EditorResources.ctlEditorExpert.GetFunctionName(function, 884, 'ͺ'),
                    frmIndicatorSearch.CombinePath(
                        EditorResources.ctlEditorExpert.GetFunctionName(function, 408, 'Ɩ'),
                        IndicatorSerialization.LookupException.LookupString(1351681717, 1, null),
                        'A',
                        94),
                    brameDor.SerializationSupport.GetUserFunctionDescription(function, 722, 'ʺ'),
                    EditorResources.ctlEditorExpert.GetFunctionName(function, 899, '\u038D')
                    + IndicatorSerialization.LookupException.LookupString(1351681706, 5, null)
                    + calneVo.Extensions.StringListJoin(arguments, EditorResources.ctlIndicatorOutput.DecodeString(0, null, 630847420, null))
                    + EditorResources.ctlEditorIndicator.ResolveCachedString(14, 6, 1659749774),
                    true);
                autocompleteItems.Add(item);
            }
        }

        private beeDockContainerItem FindDockItem(string path)
        {
            // An empty path or a file that does not exist returns null without scanning the tabs.
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            if (!File.Exists(path))
            {
                return null;
            }

            // The search skips null tabs, tabs whose control is not an IEditor, and editors that
            // give no export data or an empty file name.
            foreach (DockContainerItem item in GetDockItems())
            {
                if (item == null)
                {
                    continue;
                }

                IEditor editor = GetTabControl(item) as IEditor;
                if (editor == null)
                {
                    continue;
                }

                beeScripts.ScriptBase script;
                List<string> references;
                string fileName = string.Empty;
                if (!editor.GetExportThisData(out script, out fileName, out references))
                {
                    fileName = string.Empty;
                }

                if (string.IsNullOrEmpty(fileName))
                {
                    continue;
                }

                // The first tab whose file name matches the path under CompareStrings is returned.
                // The as cast yields null for an item that is not a beeDockContainerItem.
                if (!EditorResources.ctlIndicatorOutput.CompareStrings(fileName, path, 163, 138))
                {
                    continue;
                }

                return item as beeDockContainerItem;
            }

            return null;
        }

        /// <summary>
        /// Shows a task dialog with three choice strings and returns its integer result to the
        /// caller.
        /// </summary>
        private static int ShowConfirmation()
        {
            return frmSignalNotification.ShowTaskDialog<string, string, string, string, string, IWin32Window>(
                EditorResources.frmEditor.GetLabelText(),
                EditorResources.frmEditor.GetMenuItemText(),
                new string[]
                {
                    EditorResources.frmEditor.GetFooterText(),
                    EditorResources.frmEditor.GetHeaderText(),
                    EditorResources.frmEditor.GetTooltipText()
                },
                null,
                EditorResources.ctlEditorExpert.DecodeString(10, 0, 1311664554),
                EditorResources.ctlEditorExpert.DecodeString(29, 6, 1311664556),
                false,
                EditorResources.ctlEditorExpert.DecodeString(4, 7, 1311664557),
                '˟',
                727);
        }

        /// <summary>
        /// Returns a new list gathered from every bar of context.styleManager, skipping null bars
        /// and bars without items.
        /// </summary>
        internal List<DockContainerItem> GetDockItems()
        {
            var items = new List<DockContainerItem>();
            try
            {
                foreach (Bar bar in context.styleManager.Bars)
                {
                    if (bar == null)
                    {
                        continue;
                    }

                    if (bar.Items == null)
                    {
                        continue;
                    }

                    foreach (DockContainerItem item in bar.Items)
                    {
                        items.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during the scan is logged, and the items gathered up to that point
                // are returned.
                zalneBex.Logger.Overspread.Error(ex);
            }

            return items;
        }

        private void CloseDockItems()
        {
            // The loop runs over the list returned by GetDockItems, not over the bars themselves,
            // so closing tabs doesn't change the collection being enumerated.
            foreach (DockContainerItem item in GetDockItems())
            {
                if (item == null)
                {
                    continue;
                }

                context.ribbonBarHost.CloseDockTab(item);
            }
        }
    }
}

/*
 * Routes the editor form's ribbon commands and keyboard shortcuts to the active editor in
 * activeEditor, or to controls found among the docked tabs. Most handlers return early when no
 * editor is active, so the commands do nothing when no editor is open. The key-down handler maps
 * shortcuts onto the same search, verify and save paths the buttons use, calling the button
 * handlers with null arguments. Search state is shared through context.isChecked, which typing
 * sets and Search receives by reference. The debug commands find the debug control by type and act
 * only when one exists.
 */
#region

using DevComponents.DotNetBar;
using IndicatorSerialization;

using beeScripts;

using System;
using System.Collections.Generic;

using System.Windows.Forms;

using calneVo;
using beeImportExport;
using beeUI;

#endregion

namespace jallaLix
{
    public partial class frmEditor : RibbonForm
    {




        public void BtnVerify_Click(object sender, EventArgs e)
        {

            //Check for nulls
            if (activeEditor is null)
                return;

            string error;


            //Verify script
            activeEditor.Verify(out error);
        }

        private void SaveDocument(object a, EventArgs e)
        {

            //Check editor's not null
            if (activeEditor is null)
                return;

            //Verifica se il file può essere salvato con password
            if (activeEditor.HasPassword())
            {
                //Confirm saving with previous password
                var result = ShowConfirmation();
                // ShowConfirmation's result picks the save path: 100 keeps the previous password,
                // 101 uses plain Save, and any other value saves nothing.
                if (result == 100)
                    activeEditor.SaveWithPreviousPassword();
                else if (result == 101)
                    activeEditor.Save();
            }
            else
            {
                // A document without a password is saved directly, with no prompt.
                activeEditor.Save();
            }

        }

        /// <summary>
        /// Cut, copy, paste, undo and redo all forward to the active editor and do nothing when
        /// none is active.
        /// </summary>
        private void CutSelection(object a, EventArgs e)
        {
            activeEditor?.Cut();
        }

        private void CopySelection(object a, EventArgs e)
        {
            activeEditor?.Copy();
        }

        private void PasteSelection(object a, EventArgs e)
        {
            activeEditor?.Paste();
        }

        private void UndoEdit(object a, EventArgs e)
        {
            activeEditor?.Undo();
        }

        private void RedoEdit(object a, EventArgs e)
        {
            activeEditor?.Redo();
        }

        private void HandleSearchKeyPress(object a, KeyPressEventArgs e)
        {
            //Check editor's not null
            if (activeEditor is null)
                return;

            // Only Enter ('\r') triggers a search; any other character sets context.isChecked back
            // to true before the next Enter-triggered search.
            if (e.KeyChar == '\r')
            {
                // An empty search box is skipped, so Search never gets empty text; isChecked goes
                // by reference so Search can change the shared flag for the following call.
                if (!string.IsNullOrEmpty(this.context.searchTextBox.Text))
                    activeEditor.Search(this.context.searchTextBox.Text, ref this.context.isChecked);

            }
            else
            {
                this.context.isChecked = true;
            }
        }


        public void BtnSearch_Click(object sender, EventArgs e)
        {
            //Check editor's not null
            if (activeEditor is null)
                return;

            // This is the same empty-text guard as the Enter path, so F3 with an empty box does
            // nothing.
            if (string.IsNullOrEmpty(context.searchTextBox.Text))
                return;

            activeEditor.Search(context.searchTextBox.Text, ref this.context.isChecked);
        }
        private void HandleEditorKeyDown(object sender, KeyEventArgs e)
        {

            // Modifiers is compared for equality, so Ctrl+F and Ctrl+S match only with Control
            // alone: Ctrl+Shift+S falls through with no action.
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.F:
                    if (e.Modifiers == System.Windows.Forms.Keys.Control)
                    {
                        // switch to dictionary function
                        var control = GetActiveTabControl() as beeDictionary.beeDictionaryUI;
                        // Ctrl+F only acts when the active tab holds a dictionary control and is
                        // ignored in any other tab.
                        if (control != null)
                        {
                            control.GestisciRichiestaDiRicerca();
                        }
                    }
                    break;
                case System.Windows.Forms.Keys.S:
                    if (e.Modifiers == System.Windows.Forms.Keys.Control)
                    {
                        var control = GetActiveTabControl();
                        if (control == null)

                            return;

                        // Ctrl+S saves whatever IEditor the active tab holds, without the password
                        // confirmation that SaveDocument shows.
                        var editor = control as IEditor;
                        if (editor != null)
                        {
                            editor.Save();
                        }


                    }
                    break;
                case System.Windows.Forms.Keys.F3:
                    // F3 and F5 reuse the button handlers, which never read sender or e, so null
                    // arguments are fine.
                    BtnSearch_Click(null, null);
                    break;
                case System.Windows.Forms.Keys.F5:
                    BtnVerify_Click(null, null);
                    break;
                case System.Windows.Forms.Keys.F6:
                    // Returning here has the same effect as break, since nothing follows the
                    // switch.
                    if (activeEditor == null)
                        return;
                    activeEditor.SwitchTab();
                    break;
                default:
                    break;
            }


        }

        private void SaveProtected(object a, EventArgs e)
        {

            //Check editor's not null
            if (activeEditor is null)
                return;

            activeEditor.SaveWithPassword();
        }

        private void CheckSaveAllEditors(object a, EventArgs e)
        {
            //Get all dockcontainers
            var mdockItems = new List<DockContainerItem>();
            // Every tab is collected for closing, and those whose control is an IEditor get
            // CheckSave followed by ClearModifiedFlag.
            foreach (var dockContainer in GetDockItems())
            {
                mdockItems.Add(dockContainer);
                //Get current editor
                var editor = GetTabControl(dockContainer) as IEditor;
                if (editor != null)
                {
                    editor.CheckSave();
                    editor.ClearModifiedFlag();
                }
            }
            //Remove controls from another dockcontainer

            foreach (var dockContainerItem in mdockItems)
            {
                // Closing happens in a second pass after the loop, so no tab is removed while
                // GetDockItems is still being iterated; tabs that are not editors are closed too.
                if (dockContainerItem != null)
                    context.ribbonBarHost.CloseDockTab(dockContainerItem);



            }


        }

        private void ShowDebugWindow(object a, EventArgs e)
        {
            //Get current debug control

            var control = GetClientControlByType(typeof(ctlDebugEasyScriptWindows)) as ctlDebugEasyScriptWindows;


            // Only one debug window is kept: an existing one is brought forward; otherwise a new
            // one is created in a fresh tab with 9 and Guid.Empty.
            if (control != null)
            {
                SelectDockingTabFromClientControl(control);
            }
            else
            {
                //Create new debug control
                var debugControl = new ctlDebugEasyScriptWindows { Dock = DockStyle.Fill };
                //Add to clientcontrol
                CreateEditorTab(debugControl, jallaLix.Resources.Editors.frmEditor.GetOpenDialogTitle(), 9, Guid.Empty);

            }
        }

        private void IncreaseDebugFont(object a, EventArgs e)
        {
            // The font and clear commands do nothing while no debug window is open.
            var control = GetClientControlByType(typeof(ctlDebugEasyScriptWindows)) as ctlDebugEasyScriptWindows;
            if (control != null)
            {
                control.IncreaseFont();
            }
        }

        private void DecreaseDebugFont(object a, EventArgs e)
        {
            var control = GetClientControlByType(typeof(ctlDebugEasyScriptWindows)) as ctlDebugEasyScriptWindows;
            if (control != null)
            {
                control.DecreaseFont();
            }
        }

        private void ClearDebugWindow(object a, EventArgs e)
        {
            var control = GetClientControlByType(typeof(ctlDebugEasyScriptWindows)) as ctlDebugEasyScriptWindows;
            if (control != null)
            {
                control.Clear();
            }
        }

        private void ToggleDebugEnabled(object a, EventArgs e)
        {

            var control = GetClientControlByType(typeof(ctlDebugEasyScriptWindows)) as ctlDebugEasyScriptWindows;
            // The toggle is ignored unless a debug window exists, so the button state cannot
            // change without one.
            if (control == null)
                return;

            //Abilita debug
            this.debugButton.Checked = !this.debugButton.Checked;

            // debugEnabled takes the inverse of the button's new Checked state: going from
            // unchecked to checked sets it to false.
            PrinoTec.EasyScript.Script.debugEnabled = !debugButton.Checked;


        }


        private void DisableDirectoryWatchers(object a, EventArgs e)
        {
            // All five watchers held by EditorUtils stop raising file-change events, and nothing
            // in this handler turns them back on.
            EditorUtils.functionDirWatcher.EnableRaisingEvents = false;
            EditorUtils.alertDirWatcher.EnableRaisingEvents = false;
            EditorUtils.expertDirWatcher.EnableRaisingEvents = false;
            EditorUtils.signalDirWatcher.EnableRaisingEvents = false;
            EditorUtils.indicatorDirWatcher.EnableRaisingEvents = false;
        }
    }
}

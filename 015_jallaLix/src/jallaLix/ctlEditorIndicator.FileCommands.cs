/*
 * Implements the file commands of an indicator script editor: new, open, save and export, plus
 * event wiring, key shortcuts and tab handling. Open asks the subscriber of openScriptHandler for
 * a path, runs CheckSave and then hands loading to TryOpenScript. Save copies the panel, text,
 * flags and outputs into context.Script, verifies it, asks context.SaveHandler for a target path,
 * blocks non-admin users from a protected subfolder, and then writes the file. The isModified flag
 * is set by any text change and cleared by New and by a successful Save; filePath picks the
 * starting folder for Save and the export name.
 */
using calneVo;
using beeDictionary;
using zalneBex;
using beeScriptEditor;
using beeScripts;
using brameDor;
using beeUI;
using FastColoredTextBoxNS;
using IndicatorSerialization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace jallaLix
{
    public partial class ctlEditorIndicator : UserControl, IEditor
	{
        #region Class members

        public event TOnOpenScript OnOpenScript
        {
            add { openScriptHandler += value; }
            remove { openScriptHandler -= value; }
        }

        /// <summary>
        /// Subscriptions go to context.SaveHandler instead of a field here, so Save reads that same
        /// delegate and returns at once while nobody is subscribed.
        /// </summary>
        public event TOnSaveScript OnSaveScript
        {
            add { context.SaveHandler += value; }
            remove { context.SaveHandler -= value; }
        }

        public event beeScriptEditor.torleDexScriptEditor.OpenUfnRequestedEventHandler OpenUfnRequested
        {
            add { openUfnRequestedHandler += value; }
            remove { openUfnRequestedHandler -= value; }
        }

        void RaiseOpenUfnRequested(object pSender, beeScriptEditor.torleDexScriptEditor.OpenUFNRequestedEventArg pE)
        {
            // With no subscriber the null-conditional call does nothing.
            openUfnRequestedHandler?.Invoke(pSender, pE);
        }

        #endregion

        #region Class implementation

        void OnEditorTextChanged(object sender, TextChangedEventArgs e)
        {
            isModified = true;
        }

        void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifiers, so only bare F3, F5 and F6 match; Shift+F3 and similar
            // combinations fall through.
            switch (e.KeyData)
            {
                case Keys.F3:
                    // The shortcuts call the main editor form's own button handlers with a null
                    // sender and null args.
                    frmEditor.Instance.BtnSearch_Click(null, null);
                    break;
                case Keys.F5:
                    frmEditor.Instance.BtnVerify_Click(null, null);
                    break;
                case Keys.F6:
                    EditorUtils.SwitchTab(tabControl);
                    break;
            }
        }

        void OnTabSelectionChanged(object sender, DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs e)
        {
            // Only the second tab (index 1) applies the panel state; index 0 and any other index
            // do nothing.
            switch (tabControl.SelectedTabIndex)
            {
                case 0:
                    break;
                case 1:
                    ApplyPanelState();
                    break;
            }
        }

        #endregion

        #region IEditor Members

        public void SetParentDocument(beeDockContainerItem doc)
        {
            // The title is written into the dock item, so it is refreshed as soon as the item is
            // known.
            dockItem = doc;
            UpdateTitle();
        }
        public beeDockContainerItem GetParentDocument()
        {
            return dockItem;
        }


        void UpdateTitle()
        {
            // Without a parent dock item there is nothing to title; SetParentDocument calls this
            // again once one is set.
            if (dockItem != null)
                dockItem.Text = string.Format(LookupException.LookupString(1351681602, 2, null), scriptEditor.Titolo, Resources.Editors.ctlEditorIndicator.ResourceString12());
        }

        public bool GetExportThisData(out ScriptBase fileObject, out string fileName, out List<string> dependencies)
        {
            // The editor text is copied into the script first, so the exported object matches what
            // is on screen.
            frmScriptPassword.SetScriptText(context.Script, brameDor.SerializationSupport.GetEditorTextBox(scriptEditor, 157, 128).Text, 377, 304);
            fileObject = context.Script;
            // A script that was never saved gets a default name built from the editor title inside
            // the indicator folder; otherwise the saved path is reused.
            if (string.IsNullOrEmpty(filePath))
                fileName = frmIndicatorSearch.CombinePath(brameDorFolders.indicatorFolder, frmIndicatorSearch.CombinePath(scriptEditor.Titolo, Resources.Editors.ctlEditorIndicator.ResolveCachedString(3, 6, 1659748571), 'ͯ', 880), 'ͫ', 885);
            else
                fileName = filePath;
            // Set to null before verifying, so a failed check returns false with no dependency
            // list.
            dependencies = null;
            if (!Verify(out string pStrMessage))
                return false;
            dependencies = this.dependencies;
            return true;
        }

        public void New()
        {
            // Pending changes are handled before the editor contents are replaced.
            CheckSave();

            brameDor.SerializationSupport.GetEditorTextBox(scriptEditor, 92, 65).Text = Resources.Editors.ctlEditorExpert.DecodeString(12, 3, 1311662898);
            Resources.Editors.Common.SetConnectionInfo(scriptEditor, Resources.Editors.Common.LookupMessage(), '¶', 145);
            // Clearing undo keeps the user from undoing back into the previous script.
            brameDor.SerializationSupport.GetEditorTextBox(scriptEditor, 292, 313).ClearUndo();

            isModified = false;
            // An empty path makes the next Save start in the indicator folder and makes export
            // build a default name.
            filePath = string.Empty;
            password = string.Empty;

            UpdateTitle();

            editorTextBox.Text = Resources.Editors.ctlEditorExpert.DecodeString(12, 4, 1311664558);
        }

        public void Open()
        {
            if (openScriptHandler == null)
                return;

            string pStrDefExt = string.Format(Resources.Editors.ctlEditorIndicator.ResolveCachedString(12, 4, 1659748564), Resources.Editors.ctlEditorIndicator.DefaultResourceString());
            string pStrFilter = Resources.Editors.ctlEditorIndicator.ResourceString09();

            string pStrFileName = openScriptHandler(brameDorFolders.indicatorFolder, pStrDefExt, pStrFilter, frmIndicatorSearch.CombinePath(scriptEditor.Titolo, Resources.Editors.ctlEditorIndicator.ResolveCachedString(11, 8, 1659748565), 'ͤ', 891));
            // A null or empty name means the dialog was cancelled; CheckSave runs only after a
            // real choice, so cancelling leaves the current script as it is.
            if (string.IsNullOrEmpty(pStrFileName))
                return;

            CheckSave();

            TryOpenScript(this, pStrFileName);
        }

        public void Save()
        {
            if (context.SaveHandler == null)
                return;

            // All UI state is pushed into context.Script before verification and writing, so what
            // is saved reflects the current panel, text and check boxes.
            ApplyPanelState();
            frmScriptPassword.SetScriptText(context.Script, brameDor.SerializationSupport.GetEditorTextBox(scriptEditor, 435, 430).Text, 296, 353);
            Resources.Editors.Common.SetShortName(context.Script, editorTextBox.Text, 'ː', '˳');
            IndicatorSnapshot.SetIndicatorType(context.Script, IndicatorScript.TIndicatorType.EasyScript, 'â', 240);
            Resources.Indicators.ScriptedIndicator.ConfigureIndicator(context.Script, context.EnabledCheck.Checked, 802, 858);
            Resources.Indicators.ScriptedIndicator.ConfigureIndicator(context.Script, context.ActiveCheck.Checked, 707, 698);

            // Outputs are rebuilt from scratch: the list is cleared and only active controls among
            // the first eight are added, in control order. For example, if controls 0 and 3 are
            // active, Outputs holds two entries in that order.
            context.Script.Outputs.Clear();
            for (int i = 0; i < 8; i++)
            {
                if (context.OutputControls[i].Active)
                    context.Script.Outputs.Add(context.OutputControls[i].GetSettings());
            }

            // A script that fails verification shows an error and stops before any file dialog
            // opens.
            if (!Verify(out string pStrMessage))
            {
                beeDialogs.ShowTaskError(Resources.Editors.ctlEditorIndicator.ResourceString07(), Resources.Editors.ctlEditorIndicator.ResourceString08(), true, null);
                return;
            }

            string pStrFolder = brameDorFolders.indicatorFolder;
            // The dialog starts in the folder of the last save, or in the indicator folder if
            // there is none.
            if (!string.IsNullOrEmpty(filePath))
                pStrFolder = Path.GetDirectoryName(filePath);

            string pStrDefFileName = string.Empty;
            // A default file name is offered only when the title differs from the
            // Common.LookupMessage value; otherwise the dialog gets an empty name.
            if (scriptEditor.Titolo != Resources.Editors.Common.LookupMessage())
                pStrDefFileName = frmIndicatorSearch.CombinePath(scriptEditor.Titolo, Resources.Editors.ctlEditorIndicator.ResolveCachedString(9, 1, 1659748572), '\u0099', 134);

            string pStrDefExt = string.Format(Resources.Editors.ctlEditorIndicator.ResolveCachedString(7, 2, 1659748562), Resources.Editors.ctlEditorIndicator.DefaultResourceString());
            string pStrFilter = Resources.Editors.ctlEditorIndicator.ResourceString10();

            string pStrNewFileName = context.SaveHandler(pStrFolder, pStrDefExt, pStrFilter, pStrDefFileName);
            if (string.IsNullOrEmpty(pStrNewFileName))
                return;

            // For non-admin users, the chosen file's directory and each of its ancestors are
            // compared with the protected subfolder of the indicator folder. Saving to
            // protected\sub\x fails at the second step, when the parent equals the protected
            // folder.
            if (!frmIndicatorSearch.IsAdminUser(250, '\u008E'))
            {
                string pStrDir = Path.GetDirectoryName(pStrNewFileName);
                string pStrProtectedDir = Path.Combine(brameDorFolders.indicatorFolder, LookupException.LookupString(1351680938, 1, null));
                bool pBolProtected = false;
                // Path.GetDirectoryName returns null at the root, which ends the walk.
                while (!string.IsNullOrEmpty(pStrDir))
                {
                    if (pStrDir == pStrProtectedDir)
                    {
                        pBolProtected = true;
                        break;
                    }
                    pStrDir = Path.GetDirectoryName(pStrDir);
                }

                if (pBolProtected)
                {
                    beeDialogs.ShowTaskError(Resources.Editors.ctlEditorIndicator.ResourceString01(), Resources.Editors.ctlEditorIndicator.ResourceString02(), true, null);
                    return;
                }
            }

            // A failed write is logged and the save stops, so the modified flag, file name and
            // title stay as they were.
            try
            {
                ScriptBase.SaveToFile<IndicatorScript>(context.Script, pStrNewFileName, string.Empty);
            }
            catch (Exception pObjException)
            {
                Logger.Main.Error(pObjException);
                return;
            }

            // State is updated only after a successful write.
            isModified = false;

			// The title becomes the file name without extension, so a save to C:\x\MyInd.ext gives
			// "MyInd"; UpdateTitle then refreshes the dock text.
			scriptEditor.Titolo = Path.GetFileNameWithoutExtension(pStrNewFileName);
			UpdateTitle();

            // Stored so that the next Save starts in this folder and export reuses this path.
            filePath = pStrNewFileName;
        }

        #endregion
    }
}

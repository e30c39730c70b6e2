/*
 * Hosts the editing surface for one expert script: a tab strip with two script panes (tab 0 and
 * tab 1), a third tab holding description and message boxes, and a verify label along the bottom.
 * Loading goes through OpenFromFile, which reads an encrypted file, asks non-admin users for its
 * embedded password and then fills the panes from Script. The save methods copy the panes back
 * into Script, run Verify, ask the host for a path through OnSaveScript and write the file.
 * Modified, scriptPassword and the active-pane reference MyTorleDexLogEditor are shared by all
 * commands. ReferencedFilesList holds valid dependencies only after Verify has passed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using beeScriptEditor;
using beeScripts;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using FastColoredTextBoxNS;
using IndicatorSerialization;

namespace jallaLix
{
    public class ctlEditorExpert : UserControl, IEditor
    {
        /// <summary>
        /// Static shortcut to zalneBex.Logger.Main; the catch blocks in the save methods call
        /// zalneBex.Logger.Main directly, so both reach the same logger.
        /// </summary>
        internal static zalneBex.Logger Logger => zalneBex.Logger.Main;

        private IContainer components = null;
        /// <summary>
        /// Dock item this control is shown in; it stays null until SetParentDocument is called, and
        /// UpdateDockText does nothing while it is null.
        /// </summary>
        beeUI.beeDockContainerItem docItem;

        /// <summary>
        /// Model written to disk. OpenFromFile replaces it with the loaded object, and the save and
        /// export methods push the current pane text into it before verifying.
        /// </summary>
        private ExpertScript Script;
        /// <summary>
        /// An empty value means the script is unprotected. It is set by OpenFromFile and by a
        /// successful SaveWithPassword, cleared by New, and read by HasPassword, CheckSave and
        /// SaveWithPreviousPassword.
        /// </summary>
        private string scriptPassword;
        /// <summary>
        /// Dependencies gathered from both panes by Verify, without duplicates; GetExportThisData
        /// hands this same list out.
        /// </summary>
        private List<string> ReferencedFilesList;
        /// <summary>
        /// Dirty flag. Every text change in a pane or text box sets it, including programmatic Text
        /// assignments, so loaders reset it after filling the controls.
        /// </summary>
        private bool Modified;

        private torleDexScriptEditor torleDexLogEditor;
        private torleDexScriptEditor torleDexAutoEditor;
        /// <summary>
        /// Pane that Print, InsertText, clipboard, undo and search act on; null while the third tab
        /// is selected, which turns those commands into no-ops.
        /// </summary>
        private torleDexScriptEditor MyTorleDexLogEditor;

        private SuperTabControl switchButton;
        private SuperTabControlPanel tabControlPanelLog;
        private PanelEx panelExLog;
        private SuperTabItem tabItemLog;
        private SuperTabControlPanel tabControlPanelVariable;
        private PanelEx panelExVariable;
        private beeUI.beeTableLayoutPanel tableLayoutPanelVariable;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private TextBoxX tbDescription;
        private TextBoxX tbMessage;
        private SuperTabItem tabItemVariable;
        private SuperTabControlPanel tabControlPanelAuto;
        private PanelEx panelExAuto;
        private SuperTabItem tabItemAuto;
        private PanelEx panelExBottomMessages;
        private System.Windows.Forms.Label lblVerify;

        /// <summary>
        /// Host callbacks that return a chosen file path. When none is attached, Open and the three
        /// save methods return without doing anything.
        /// </summary>
        public event TOnOpenScript OnOpenScript;
        public event TOnSaveScript OnSaveScript;
        /// <summary>
        /// Raised for requests coming from either pane; ExpertEditor_OpenUfnRequested passes them
        /// on unchanged with the original sender.
        /// </summary>
        public event torleDexScriptEditor.OpenUfnRequestedEventHandler OpenUfnRequested;

        /// <summary>
        /// Must call InitializeComponent before building the panes, because panelExLog and
        /// panelExAuto are created there and each pane is added to one of them. Both panes receive
        /// the same setup sequence and the same key and text-changed handlers.
        /// </summary>
        public ctlEditorExpert()
        {
            Script = new ExpertScript();
            this.scriptPassword = string.Empty;

            this.ReferencedFilesList = new List<string>();

            // Creates the tab strip, panels, text boxes and the verify label that the remaining
            // constructor lines configure and fill.
            InitializeComponent();

            torleDexLogEditor = new torleDexScriptEditor();
            torleDexLogEditor.Dock = DockStyle.Fill;
            Resources.Forms.frmSignalNotification.SetContextMenuEnabled(torleDexLogEditor, true, 177, 204);
            Resources.Editors.ctlEditorAlert.SetControlForeColor(torleDexLogEditor, frmSignalNotification.GetForeColor(751, 653), 492, 486);
            Resources.Indicators.ScriptedIndicator.SetLinguaAutoCompletion(torleDexLogEditor, LanguageSettings.CurrentLanguageID == LanguageSettings.Language.Italiano ? torleDexScriptEditor.Lingua.Italiano : torleDexScriptEditor.Lingua.Inglese, 282, 'ě');
            torleDexLogEditor.MetodoToolTips = MetodoPerMostrareToolTip.ConDalay;
            torleDexLogEditor.Name = LookupException.LookupString(1351680694, 8, null);
            Resources.Editors.Common.SetConnectionInfo(torleDexLogEditor, Resources.Editors.ctlEditorIndicator.ResolveCachedString(2, 7, 1659748635), 'η', 912);
            Resources.Editors.ctlEditorFunction.SetToolTipInterval(torleDexLogEditor, 0, 'ǩ', 'ƾ');
            brameDor.frmIndicatorSearch.SetToolsTreeVisible(torleDexLogEditor, false, 857, 822);
            Resources.Editors.Common.SetConnectionInfo(torleDexLogEditor, PrinoTec.EasyScript.Script.beeDictionaryPath, 'ƹ', 415);
            torleDexLogEditor._MyUfM = ctlEditorAlert.GetUserFunctionManager('Ϧ', 934);
            // Sharing EditorExpert_KeyUp across the panes, the text boxes and the tab strip makes
            // the F3, F5 and F6 shortcuts work whichever control has focus.
            torleDexLogEditor.fct.KeyUp += new KeyEventHandler(this.EditorExpert_KeyUp);
            torleDexLogEditor.fct.TextChanged += new EventHandler<FastColoredTextBoxNS.TextChangedEventArgs>(this.EditorExpert_tbText_TextChanged);
            torleDexLogEditor.OpenUfnRequested += new torleDexScriptEditor.OpenUfnRequestedEventHandler(this.ExpertEditor_OpenUfnRequested);
            brameDor.frmIndicatorSearch.BuildAutocompleteMenu(torleDexLogEditor, ctlEditorAlert.GetUserFunctionManager('˨', 680), 103, 101);
            this.panelExLog.Controls.Add(torleDexLogEditor);

            torleDexAutoEditor = new torleDexScriptEditor();
            torleDexAutoEditor.Dock = DockStyle.Fill;
            Resources.Forms.frmSignalNotification.SetContextMenuEnabled(torleDexAutoEditor, true, 52, 73);
            Resources.Editors.ctlEditorAlert.SetControlForeColor(torleDexAutoEditor, frmSignalNotification.GetForeColor(18, 112), 869, 879);
            Resources.Indicators.ScriptedIndicator.SetLinguaAutoCompletion(torleDexAutoEditor, LanguageSettings.CurrentLanguageID == LanguageSettings.Language.Italiano ? torleDexScriptEditor.Lingua.Italiano : torleDexScriptEditor.Lingua.Inglese, 388, 'ƅ');
            torleDexAutoEditor.MetodoToolTips = MetodoPerMostrareToolTip.ConDalay;
            torleDexAutoEditor.Name = Resources.Editors.ctlEditorExpert.DecodeString(26, 0, 1311665225);
            Resources.Editors.Common.SetConnectionInfo(torleDexAutoEditor, Resources.Editors.ctlEditorIndicator.ResolveCachedString(13, 6, 1659748634), '\u0361', 838);
            Resources.Editors.ctlEditorFunction.SetToolTipInterval(torleDexAutoEditor, 0, '\u0367', '\u0330');
            brameDor.frmIndicatorSearch.SetToolsTreeVisible(torleDexAutoEditor, false, 754, 669);
            Resources.Editors.Common.SetConnectionInfo(torleDexAutoEditor, PrinoTec.EasyScript.Script.beeDictionaryPath, 'ǰ', 470);
            torleDexAutoEditor._MyUfM = ctlEditorAlert.GetUserFunctionManager('U', 21);
            this.panelExAuto.Controls.Add(torleDexAutoEditor);
            torleDexAutoEditor.fct.KeyUp += new KeyEventHandler(this.EditorExpert_KeyUp);
            torleDexAutoEditor.fct.TextChanged += new EventHandler<FastColoredTextBoxNS.TextChangedEventArgs>(this.EditorExpert_tbText_TextChanged);
            brameDor.frmIndicatorSearch.BuildAutocompleteMenu(torleDexAutoEditor, ctlEditorAlert.GetUserFunctionManager('ʽ', 765), 479, 477);
            torleDexAutoEditor.OpenUfnRequested += new torleDexScriptEditor.OpenUfnRequestedEventHandler(this.ExpertEditor_OpenUfnRequested);

            this.tbDescription.KeyUp += new KeyEventHandler(this.EditorExpert_KeyUp);
            this.tbDescription.TextChanged += new EventHandler(this.EditorExpert_ReferencedFileTB_TextChanged);
            this.tbMessage.KeyUp += new KeyEventHandler(this.EditorExpert_KeyUp);
            this.tbMessage.TextChanged += new EventHandler(this.EditorExpert_ReferencedFileTB_TextChanged);
            this.switchButton.KeyUp += new KeyEventHandler(this.EditorExpert_KeyUp);
            // Tab 0 is the Log pane, which matches the initial value given to
            // MyTorleDexLogEditor at the end of this constructor.
            this.switchButton.SelectedTabIndex = 0;

            // The strip background follows the style manager's canvas color. The control-box color
            // is black when that canvas has luminance above 127 and white otherwise: a canvas of
            // luminance 200 gives black, one of 60 gives white.
            this.switchButton.TabStripColor.Background.Colors = new Color[] { DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor };
            this.switchButton.TabStripColor.ControlBoxDefault.Image = calneVo.Extensions.Luminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? Color.Black : Color.White;

            // Assigned directly so the active pane is the log pane whether or not setting the
            // index above raised SelectedTabChanged.
            this.MyTorleDexLogEditor = torleDexLogEditor;
            // Both panes get the autocompletion language from the current UI language: Italian
            // when it is Italiano, English for any other language.
            torleDexLogEditor.LinguaAutoCompletamento = LanguageSettings.CurrentLanguageID == LanguageSettings.Language.Italiano ? torleDexScriptEditor.Lingua.Italiano : torleDexScriptEditor.Lingua.Inglese;
            torleDexAutoEditor.LinguaAutoCompletamento = LanguageSettings.CurrentLanguageID == LanguageSettings.Language.Italiano ? torleDexScriptEditor.Lingua.Italiano : torleDexScriptEditor.Lingua.Inglese;
        }

        /// <summary>
        /// Returns true only when the file was read, the password check passed and Script was
        /// filled. New runs first, so every false return after the null check leaves a reset, blank
        /// editor instead of the previous content.
        /// </summary>
        private static bool OpenFromFile(ctlEditorExpert editor, string fileName)
        {
            if (editor == null)
                return false;

            editor.New();

            if (string.IsNullOrEmpty(fileName))
                return false;

            if (!File.Exists(fileName))
                return false;

            // Reads the file with a fixed key string; a null result means the file could not be
            // read as an encrypted expert script.
            EncriptedScriptBase<ExpertScript> encrypted = ScriptBase.LoadEncriptedScriptBaseFromFile<ExpertScript>(fileName, Resources.Editors.ctlEditorExpert.DecodeString(13, 3, 1311664553));
            if (encrypted == null)
                return false;
            // Password stored inside the file; an empty value means no prompt is needed.
            string password = encrypted.Get_UserPassword_Password();

            if (!string.IsNullOrEmpty(password))
            {
                // Admin users skip the prompt; instead the verify label is recolored, shown, and
                // given text built around the stored password.
                if (brameDor.frmIndicatorSearch.IsAdminUser(20, '`'))
                {
                    Resources.Editors.ctlEditorAlert.SetControlForeColor(editor.lblVerify, frmSignalNotification.GetForeColor(28, 124), 770, 776);
                    editor.lblVerify.Text = Resources.Editors.ctlEditorFunction.ConcatReplaceText(Resources.Editors.ctlEditorExpert.DecodeString(19, 4, 1311665259), password, Resources.Editors.ctlEditorExpert.DecodeString(14, 5, 1311665502), 889, 825);
                    editor.lblVerify.Visible = true;
                }
                else
                {
                    // Other users must type the password. Cancelling the dialog or entering a
                    // mismatch returns false, and the finally block disposes the dialog on either
                    // early return.
                    frmScriptPassword frmScriptPassword = new frmScriptPassword();
                    try
                    {
                        if (frmScriptPassword.ShowDialog() != DialogResult.OK)
                            return false;

                        if (frmScriptPassword.Password != password)
                        {
                            ctlEditorFunction.ShowTaskMessageBox<IWin32Window, string, string>(Resources.Editors.Common.LookupText(), Resources.Editors.Common.LookupLabel(), true, null, 278, 'ĕ');
                            return false;
                        }
                    }
                    finally
                    {
                        if (frmScriptPassword != null)
                        {
                            ((IDisposable)frmScriptPassword).Dispose();
                        }
                    }
                }
            }

            // Script is only taken from the container after the password step has passed.
            editor.Script = encrypted.Get_ScriptBase();
            if (editor.Script == null)
                return false;

            editor.torleDexLogEditor.fct.Text = Resources.Indicators.ScriptedIndicator.GetScriptText(editor.Script, 285, 'Ż');
            editor.torleDexAutoEditor.fct.Text = Resources.Editors.ctlEditorIndicator.GetScriptSell(editor.Script, 426, 416);
            editor.tbDescription.Text = editor.Script.Description2;
            editor.tbMessage.Text = editor.Script.Message3;
            // Cleared after the Text assignments above, because those assignments raise
            // TextChanged and set Modified back to true.
            editor.Modified = false;
            editor.scriptPassword = password;
            // Dropping the undo history stops Undo from going back to the blank text that New put
            // in before loading.
            editor.torleDexLogEditor.fct.ClearUndo();
            editor.torleDexAutoEditor.fct.ClearUndo();
            // The title is the bare file name, so "C:\data\Trend.xyz" becomes "Trend". It feeds
            // the dock text, the default save name and the CheckSave prompt.
            editor.torleDexLogEditor.Titolo = Path.GetFileNameWithoutExtension(fileName);
            editor.UpdateDockText();
            return true;
        }

        private void ExpertEditor_OpenUfnRequested(object sender, torleDexScriptEditor.OpenUFNRequestedEventArg e)
        {
            OpenUfnRequested?.Invoke(sender, e);
        }

        /// <summary>
        /// Any pane edit marks the script dirty; nothing here compares against the saved text.
        /// </summary>
        private void EditorExpert_tbText_TextChanged(object sender, FastColoredTextBoxNS.TextChangedEventArgs e)
        {
            this.Modified = true;
        }

        private void EditorExpert_ReferencedFileTB_TextChanged(object sender, EventArgs e)
        {
            this.Modified = true;
        }

        /// <summary>
        /// KeyData includes modifier keys, so only the plain keys match: Shift+F5 does nothing. F3
        /// and F5 run the main editor form's search and verify buttons, and F6 moves to another
        /// tab.
        /// </summary>
        private void EditorExpert_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.F3:
                    frmEditor.Instance.BtnSearch_Click(null, null);
                    break;
                case Keys.F5:
                    frmEditor.Instance.BtnVerify_Click(null, null);
                    break;
                case Keys.F6:
                    EditorUtils.SwitchTab(switchButton);
                    break;
            }
        }

        /// <summary>
        /// Tab order comes from InitializeComponent: index 0 is the log pane, index 1 the auto
        /// pane, and index 2 the description/message tab, which maps to null.
        /// </summary>
        private void superTabControl1_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            switch (switchButton.SelectedTabIndex)
            {
                case 0:
                    torleDexLogEditor.Focus();
                    this.MyTorleDexLogEditor = torleDexLogEditor;
                    break;
                case 1:
                    torleDexAutoEditor.Focus();
                    this.MyTorleDexLogEditor = torleDexAutoEditor;
                    break;
                default:
                    this.MyTorleDexLogEditor = null;
                    break;
            }
        }

        #region IEditor Members

        /// <summary>
        /// Refreshes the dock text at once so a newly docked editor shows the current title.
        /// </summary>
        public void SetParentDocument(beeUI.beeDockContainerItem doc)
        {
            this.docItem = doc;

            UpdateDockText();
        }

        public beeUI.beeDockContainerItem GetParentDocument()
        {
            return docItem;
        }

        /// <summary>
        /// Builds the dock caption from a format string, the log pane's title and a notice text.
        /// </summary>
        private void UpdateDockText()
        {
            if (this.docItem != null)
            {
                this.docItem.Text = string.Format(LookupException.LookupString(1351681608, 8, null), this.torleDexLogEditor.Titolo, Resources.Editors.ctlEditorExpert.GetNoticeText());
            }
        }

        /// <summary>
        /// Writes both panes into Script, then sets fileObject to Script and fileName to a path in
        /// the expert folder built from the title. Both out values are set even when verification
        /// fails, but dependencies stays null in that case and the method returns false.
        /// </summary>
        public bool GetExportThisData(out ScriptBase fileObject, out string fileName, out List<String> dependencies)
        {
            RecordSerializer.SetScriptText(Script, torleDexLogEditor.fct.Text, '\u037A', 867);
            RecordSerializer.SetScriptText(Script, torleDexAutoEditor.fct.Text, 'ˆ', 732);

            fileObject = Script;
            fileName = System.IO.Path.Combine(brameDorFolders.expertFolder, brameDor.frmIndicatorSearch.CombinePath(torleDexLogEditor.Titolo, Resources.Editors.ctlIndicatorOutput.DecodeString(8, null, 630846305, null), 'Ǜ', 452));
            dependencies = null;

            string errormessage;
            // Verify rebuilds ReferencedFilesList, so the list is handed out only after it
            // succeeds.
            if (!Verify(out errormessage))
                return false;

            dependencies = this.ReferencedFilesList;
            return true;
        }

        /// <summary>
        /// Offers to save unsaved work through CheckSave before anything is overwritten. It then
        /// resets both panes and both text boxes, clears the undo history, the dirty flag and the
        /// password, and refreshes the dock text. Script itself is left in place.
        /// </summary>
        public void New()
        {
            this.CheckSave();

            this.torleDexLogEditor.fct.Text = Resources.Editors.ctlEditorExpert.DecodeString(18, 1, 1311664555);
            this.torleDexAutoEditor.fct.Text = Resources.Editors.ctlEditorExpert.DecodeString(9, 1, 1311664555);
            this.tbDescription.Text = Resources.Editors.ctlEditorExpert.DecodeString(13, 7, 1311664557);
            this.tbMessage.Text = Resources.Editors.ctlEditorIndicator.ResolveCachedString(3, 3, 1659748479);
            Resources.Editors.Common.SetConnectionInfo(this.torleDexLogEditor, Resources.Editors.Common.LookupMessage(), 'Ŝ', 379);
            this.torleDexLogEditor.fct.Text = Resources.Editors.ctlEditorExpert.DecodeString(1, 8, 1311662780);

            this.torleDexLogEditor.fct.ClearUndo();
            this.torleDexAutoEditor.fct.ClearUndo();

            // Reset after the Text assignments above, whose TextChanged events set Modified.
            this.Modified = false;
            this.scriptPassword = string.Empty;

            this.UpdateDockText();
        }

        /// <summary>
        /// If the host returns an empty path (for example on cancel), the editor is left untouched.
        /// Otherwise CheckSave runs before the load, and the result of OpenFromFile is not checked,
        /// so a failed load leaves a blank editor.
        /// </summary>
        public void Open()
        {
            if (this.OnOpenScript == null)
                return;

            string filter = string.Format(LookupException.LookupString(1351681012, 8, null), Resources.Editors.ctlEditorExpert.GetSearchPathText());
            string fileName = this.OnOpenScript.Invoke(brameDorFolders.expertFolder, filter, Resources.Editors.ctlEditorExpert.GetPromptText(),
                brameDor.frmIndicatorSearch.CombinePath(this.torleDexLogEditor.Titolo, Resources.Editors.ctlIndicatorOutput.DecodeString(8, null, 630846305, null), 'ϝ', 962));

            if (string.IsNullOrEmpty(fileName))
                return;

            this.CheckSave();
            OpenFromFile(this, fileName);
        }

        /// <summary>
        /// Copies both panes and both text boxes into Script, then verifies. A failure shows an
        /// error dialog and never asks for a path. The file is written with a fixed key, and a
        /// write error is only logged, leaving Modified and the title as they were.
        /// </summary>
        public void Save()
        {
            if (this.OnSaveScript == null)
                return;

            RecordSerializer.SetScriptText(Script, torleDexLogEditor.fct.Text, 'ʽ', 676);
            RecordSerializer.SetScriptText(Script, torleDexAutoEditor.fct.Text, '\u0361', 891);
            RecordSerializer.SetScriptText(Script, tbDescription.Text, '\u033F', 804);
            ctlEditorSignal.SetExpertMessage(Script, tbMessage.Text, 'ǌ', 408);

            string errormessage;
            if (!Verify(out errormessage))
            {
                ctlDebugEasyScriptWindows.ShowErrorDialog<string, IWin32Window, string>(Resources.Editors.ctlEditorExpert.GetHeaderText(), Resources.Editors.ctlEditorExpert.GetTooltipText(), true, null, 1012, 935);
                return;
            }

            string defaultFileName = string.Empty;
            // A default file name is offered only when the title differs from the text returned by
            // Resources.Editors.Common.LookupMessage().
            if (this.torleDexLogEditor.Titolo != Resources.Editors.Common.LookupMessage())
                defaultFileName = brameDor.frmIndicatorSearch.CombinePath(this.torleDexLogEditor.Titolo, Resources.Editors.ctlIndicatorOutput.DecodeString(7, null, 630846318, null), 'ź', 357);

            string filter = string.Format(LookupException.LookupString(1351681021, 1, null), Resources.Editors.ctlEditorExpert.GetSearchPathText());
            string fileName = this.OnSaveScript.Invoke(brameDorFolders.expertFolder, filter, Resources.Editors.ctlEditorExpert.GetErrorText(), defaultFileName);
            if (string.IsNullOrEmpty(fileName))
                return;

            try
            {
                ScriptBase.SaveToFile<ExpertScript>(Script, fileName, Resources.Editors.ctlEditorExpert.DecodeString(29, 7, 1311664557));
            }
            catch (Exception exception)
            {
                zalneBex.Logger.Main.Error(exception);
                return;
            }
            // Reached only after a successful write, so a failed save keeps the editor marked
            // dirty.
            this.Modified = false;
            this.torleDexLogEditor.Titolo = Path.GetFileNameWithoutExtension(fileName);
            this.UpdateDockText();
        }

        /// <summary>
        /// Like Save, but the password dialog opens prefilled with the current password, and
        /// whatever the user confirms becomes the file's key. Cancelling the dialog, or returning
        /// an empty path, ends the method after verification without writing. The entered password
        /// is stored only after the write succeeds.
        /// </summary>
        public void SaveWithPassword()
        {
            string errormessage;

            if (this.OnSaveScript == null)
                return;

            RecordSerializer.SetScriptText(Script, torleDexLogEditor.fct.Text, '\u000F', 22);
            RecordSerializer.SetScriptText(Script, torleDexAutoEditor.fct.Text, 'ƨ', 434);
            RecordSerializer.SetScriptText(Script, tbDescription.Text, '˃', 728);
            ctlEditorSignal.SetExpertMessage(Script, tbMessage.Text, 'ɨ', 572);

            if (!Verify(out errormessage))
            {
                ctlDebugEasyScriptWindows.ShowErrorDialog<string, IWin32Window, string>(Resources.Editors.ctlEditorExpert.GetHeaderText(), Resources.Editors.ctlEditorExpert.GetTooltipText(), true, null, 519, 596);
                return;
            }

            // The finally block disposes the dialog on every exit, including the return inside the
            // catch.
            frmScriptPassword frmScriptPassword = new frmScriptPassword();
            try
            {
                frmScriptPassword.Password = this.scriptPassword;
                if (frmScriptPassword.ShowDialog() == DialogResult.OK)
                {
                    string defaultFileName = string.Empty;
                    if (this.torleDexLogEditor.Titolo != Resources.Editors.Common.LookupMessage())
                        defaultFileName = brameDor.frmIndicatorSearch.CombinePath(this.torleDexLogEditor.Titolo, Resources.Editors.ctlIndicatorOutput.DecodeString(8, null, 630846305, null), 'ã', 252);

                    string filter = string.Format(LookupException.LookupString(1351681020, 0, null), Resources.Editors.ctlEditorExpert.GetSearchPathText());
                    string fileName = this.OnSaveScript.Invoke(brameDorFolders.expertFolder, filter, Resources.Editors.ctlEditorExpert.GetErrorText(), defaultFileName);
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        try
                        {
                            ScriptBase.SaveToFile<ExpertScript>(Script, fileName, frmScriptPassword.Password);
                        }
                        catch (Exception exception)
                        {
                            zalneBex.Logger.Main.Error(exception);
                            return;
                        }
                        this.Modified = false;
                        // Stored exactly as entered. An empty entry leaves HasPassword returning
                        // false afterwards.
                        this.scriptPassword = frmScriptPassword.Password;
                        this.torleDexLogEditor.Titolo = Path.GetFileNameWithoutExtension(fileName);
                        this.UpdateDockText();
                    }
                }
            }
            finally
            {
                if (frmScriptPassword != null)
                {
                    ((IDisposable)frmScriptPassword).Dispose();
                }
            }
        }

        /// <summary>
        /// Same steps as Save, but the file is written with scriptPassword, which is the password
        /// loaded from the file or last set by SaveWithPassword. No dialog is shown.
        /// </summary>
        public void SaveWithPreviousPassword()
        {
            string errormessage;

            if (this.OnSaveScript == null)
                return;

            RecordSerializer.SetScriptText(Script, torleDexLogEditor.fct.Text, 'ȫ', 562);
            RecordSerializer.SetScriptText(Script, torleDexAutoEditor.fct.Text, '®', 180);
            RecordSerializer.SetScriptText(Script, tbDescription.Text, 'Ϯ', 1013);
            ctlEditorSignal.SetExpertMessage(Script, tbMessage.Text, 'Ͼ', 938);

            if (!Verify(out errormessage))
            {
                ctlDebugEasyScriptWindows.ShowErrorDialog<string, IWin32Window, string>(Resources.Editors.ctlEditorExpert.GetHeaderText(), Resources.Editors.ctlEditorExpert.GetTooltipText(), true, null, 744, 699);
                return;
            }

            string defaultFileName = string.Empty;
            if (this.torleDexLogEditor.Titolo != Resources.Editors.Common.LookupMessage())
                defaultFileName = brameDor.frmIndicatorSearch.CombinePath(this.torleDexLogEditor.Titolo, Resources.Editors.ctlIndicatorOutput.DecodeString(5, null, 630846316, null), '\u031C', 771);

            string filter = string.Format(LookupException.LookupString(1351681019, 7, null), Resources.Editors.ctlEditorExpert.GetSearchPathText());
            string fileName = this.OnSaveScript.Invoke(brameDorFolders.expertFolder, filter, Resources.Editors.ctlEditorExpert.GetErrorText(), defaultFileName);
            if (string.IsNullOrEmpty(fileName))
                return;

            try
            {
                ScriptBase.SaveToFile<ExpertScript>(Script, fileName, this.scriptPassword);
            }
            catch (Exception exception)
            {
                // This log call adds a message in front of the exception; the other save methods
                // log the bare exception.
                zalneBex.Logger.Main.Error(Resources.Editors.ctlEditorExpert.DecodeString(4, 5, 1311665284), exception);
                return;
            }
            this.Modified = false;

            this.torleDexLogEditor.Titolo = Path.GetFileNameWithoutExtension(fileName);
            this.UpdateDockText();
        }

        /// <summary>
        /// Passes the dirty flag, a prompt built from the title, this editor and whether a password
        /// is set to EditorUtils.CheckToSave, which decides whether to ask the user.
        /// </summary>
        public void CheckSave()
        {
            string caption = Resources.Editors.ctlEditorExpert.GetErrorText();
            string message = string.Format(Resources.Editors.ctlEditorExpert.GetDescriptionText(), this.torleDexLogEditor.Titolo);
            EditorUtils.CheckToSave(Modified, caption, message, Resources.Editors.ctlEditorExpert.GetIndicatorLabel(), Resources.Editors.ctlEditorExpert.GetFooterText(), this, !string.IsNullOrEmpty(scriptPassword), null);
        }

        /// <summary>
        /// Prints only the active pane; nothing is printed while the third tab is selected.
        /// </summary>
        public void Print()
        {
            if (this.MyTorleDexLogEditor != null)
            {
                this.MyTorleDexLogEditor.fct.Print();
            }
        }

        /// <summary>
        /// Inserts at the active pane's caret and marks the script dirty; ignored when no pane is
        /// active.
        /// </summary>
        public void InsertText(string txt)
        {
            if (this.MyTorleDexLogEditor == null)
                return;

            this.MyTorleDexLogEditor.fct.InsertText(txt, true);
            this.Modified = true;
        }

        /// <summary>
        /// An empty selection returns early, so Modified is left untouched when there is nothing to
        /// cut.
        /// </summary>
        public void Cut()
        {
            if (this.MyTorleDexLogEditor == null)
                return;

            if (string.IsNullOrEmpty(this.MyTorleDexLogEditor.fct.SelectedText))
                return;

            this.Modified = true;
            this.MyTorleDexLogEditor.fct.Cut();
        }

        public void Copy()
        {
            if (this.MyTorleDexLogEditor == null)
                return;

            if (string.IsNullOrEmpty(this.MyTorleDexLogEditor.fct.SelectedText))
                return;

            this.Modified = true;
            this.MyTorleDexLogEditor.fct.Copy();
        }

        public void Paste()
        {
            this.Modified = true;

            if (this.MyTorleDexLogEditor == null)
                return;

            this.MyTorleDexLogEditor.fct.Paste();
        }

        public void Undo()
        {
            this.Modified = true;

            if (MyTorleDexLogEditor == null)
                return;

            this.MyTorleDexLogEditor.fct.Undo();
        }

        public void Redo()
        {
            this.Modified = true;

            if (MyTorleDexLogEditor == null)
                return;

            this.MyTorleDexLogEditor.fct.Redo();
        }

        /// <summary>
        /// Searches only the active pane; tbFindChanged is passed through to
        /// EditorUtils.RicercaTesto, which may update it.
        /// </summary>
        public void Search(string txt, ref bool tbFindChanged)
        {
            if (MyTorleDexLogEditor != null)
            {
                EditorUtils.RicercaTesto(txt, MyTorleDexLogEditor, ref tbFindChanged);
            }
        }

        /// <summary>
        /// Runs the checks in a fixed order and stops at the first one that fails: parameter
        /// parsing for the log pane, then for the auto pane, then the variable check across both
        /// panes, then a full check of each non-empty pane. Each failure writes its message to
        /// lblVerify, and the later checks also switch to the failing tab. Returns true only when
        /// every check passes.
        /// </summary>
        public bool Verify(out string errMessage)
        {
            List<string> dependencies = null;
            bool dependenciesOk;
            int errTab;

            errMessage = ScriptParamParser.ParseParams(torleDexLogEditor.fct.Text, false, Script, ScriptParamParser.IsInitialized, ScriptParamParser.IsPaused);
            // An empty message means the check passed; this test is used at every stage.
            if (!string.IsNullOrEmpty(errMessage))
            {
                EditorUtils.SetVerify(lblVerify, errMessage);
                return false;
            }

            errMessage = ScriptParamParser.ParseParams(torleDexAutoEditor.fct.Text, false, Script, ScriptParamParser.IsCached, ScriptParamParser.IsPaused);
            if (!string.IsNullOrEmpty(errMessage))
            {
                EditorUtils.SetVerify(lblVerify, errMessage);
                return false;
            }

            // The variable check also reports which tab holds the error, and that tab is selected
            // so the user sees the offending text.
            errMessage = EditorUtils.VerificaVariabili(Script, torleDexLogEditor, torleDexAutoEditor, null, null, out errTab);
            if (!string.IsNullOrEmpty(errMessage))
            {
                switchButton.SelectedTabIndex = errTab;
                EditorUtils.SetVerify(lblVerify, errMessage);
                return false;
            }

            // The list is cleared only here. A failure in the earlier stages leaves the previous
            // run's entries in place.
            ReferencedFilesList.Clear();
            // An empty pane is skipped entirely and adds no dependencies.
            if (!string.IsNullOrEmpty(torleDexLogEditor.fct.Text))
            {
                errMessage = EditorUtils.Verifica(torleDexLogEditor, Script, out dependencies, out dependenciesOk);
                if (!string.IsNullOrEmpty(errMessage))
                {
                    switchButton.SelectedTabIndex = 0;
                    EditorUtils.SetVerify(lblVerify, errMessage);
                    return false;
                }
                // The pane parsed, but its dependencies did not all check out; a warning text is
                // shown instead of an error message.
                if (!dependenciesOk)
                {
                    switchButton.SelectedTabIndex = 0;
                    EditorUtils.SetVerify(lblVerify, Resources.Editors.ctlEditorExpert.GetWarningText());
                    return false;
                }
                if (dependencies != null)
                {
                    // Duplicates across panes collapse: log [A, B] followed by auto [B, C] gives
                    // [A, B, C].
                    foreach (string dependency in dependencies)
                    {
                        if (!ReferencedFilesList.Contains(dependency))
                            ReferencedFilesList.Add(dependency);
                    }
                }
            }

            if (!string.IsNullOrEmpty(torleDexAutoEditor.fct.Text))
            {
                errMessage = EditorUtils.Verifica(torleDexAutoEditor, Script, out dependencies, out dependenciesOk);
                if (!string.IsNullOrEmpty(errMessage))
                {
                    switchButton.SelectedTabIndex = 1;
                    EditorUtils.SetVerify(lblVerify, errMessage);
                    return false;
                }
                if (!dependenciesOk)
                {
                    switchButton.SelectedTabIndex = 1;
                    EditorUtils.SetVerify(lblVerify, Resources.Editors.ctlEditorExpert.GetWarningText());
                    return false;
                }
                if (dependencies != null)
                {
                    foreach (string dependency in dependencies)
                    {
                        if (!ReferencedFilesList.Contains(dependency))
                            ReferencedFilesList.Add(dependency);
                    }
                }
            }

            // errMessage is null or empty on every path that reaches this line, so this call
            // resets the label after a successful run.
            EditorUtils.SetVerify(lblVerify, errMessage);
            return true;
        }

        /// <summary>
        /// Same action as the F6 shortcut.
        /// </summary>
        public void SwitchTab()
        {
            EditorUtils.SwitchTab(switchButton);
        }

        public void RegenerateAutocomplete(List<AutocompleteItem> ufn)
        {
        }

        public void ClearModifiedFlag()
        {
            this.Modified = false;
        }

        /// <summary>
        /// Enabled means delayed tooltips (ConDalay) on both panes; disabled sets both back to
        /// Default.
        /// </summary>
        public void SetTooltipFlag(bool enable)
        {
            if (enable)
            {
                this.torleDexLogEditor.MetodoToolTips = MetodoPerMostrareToolTip.ConDalay;
                this.torleDexAutoEditor.MetodoToolTips = MetodoPerMostrareToolTip.ConDalay;
            }
            else
            {
                this.torleDexLogEditor.MetodoToolTips = MetodoPerMostrareToolTip.Default;
                this.torleDexAutoEditor.MetodoToolTips = MetodoPerMostrareToolTip.Default;
            }
        }

        public bool HasPassword()
        {
            return !string.IsNullOrEmpty(scriptPassword);
        }

        /// <summary>
        /// New runs first, including its save prompt. Only an ExpertScript fills the panes; any
        /// other type, or null, leaves the blank editor.
        /// </summary>
        public void SetScript(ScriptBase script)
        {
            New();
            ExpertScript expertScript = script as ExpertScript;
            if (expertScript != null)
            {
                torleDexLogEditor.fct.Text = Resources.Indicators.ScriptedIndicator.GetScriptText(expertScript, 932, 'ς');
                torleDexAutoEditor.fct.Text = Resources.Editors.ctlEditorIndicator.GetScriptSell(expertScript, 539, 529);
                torleDexLogEditor.fct.ClearUndo();
                torleDexAutoEditor.fct.ClearUndo();
                Modified = false;
            }
        }

        /// <summary>
        /// Returns null when there is no callback or the load fails. An empty path from the
        /// callback makes OpenFromFile return false, so cancelling gives null, and the control
        /// built for the attempt is discarded.
        /// </summary>
        public static ctlEditorExpert NewFromFile(TOnOpenScript evt)
        {
            if (evt == null)
                return null;

            string filter = string.Format(LookupException.LookupString(1351681012, 8, null), Resources.Editors.ctlEditorExpert.GetSearchPathText());
            string fileName = evt.Invoke(brameDorFolders.expertFolder, filter, Resources.Editors.ctlEditorExpert.GetPromptText(), Resources.Editors.ctlEditorExpert.DecodeString(30, 7, 1311664557));

            ctlEditorExpert editExpert = new ctlEditorExpert();
            if (OpenFromFile(editExpert, fileName))
            {
                editExpert.Modified = false;
                return editExpert;
            }
            return null;
        }

        /// <summary>
        /// Checks that the file exists before building a control, so a missing path never creates
        /// one.
        /// </summary>
        public static ctlEditorExpert NewFromFile(string fileName)
        {
            if (!File.Exists(fileName))
                return null;

            ctlEditorExpert editExpert = new ctlEditorExpert();
            if (OpenFromFile(editExpert, fileName))
            {
                editExpert.Modified = false;
                return editExpert;
            }
            return null;
        }

        /// <summary>
        /// Returns the expert folder and the open-dialog title that Open and NewFromFile use, so
        /// callers can show their own dialog.
        /// </summary>
        public static void GetOpenFileParams(out string folder, out string filter, out string title)
        {
            folder = brameDorFolders.expertFolder;
            filter = string.Format(LookupException.LookupString(1351681019, 7, null), Resources.Editors.ctlEditorExpert.GetSearchPathText());
            title = Resources.Editors.ctlEditorExpert.GetPromptText();
        }

        /// <summary>
        /// Disposes the designer container, when there is one, before the base control cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion IEditor Members

        /// <summary>
        /// Builds the layout between BeginInit/SuspendLayout and EndInit/ResumeLayout calls. The
        /// Tabs.AddRange order (log, auto, variable) fixes the indices 0, 1 and 2 that the tab
        /// handler and Verify rely on. The third tab puts two labels and two text boxes, each
        /// spanning two rows, in a table layout, and the verify label sits in the bottom panel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlEditorExpert));
            this.switchButton = new SuperTabControl();
            this.tabControlPanelLog = new SuperTabControlPanel();
            this.panelExLog = new PanelEx();
            this.tabItemLog = new SuperTabItem();
            this.tabControlPanelVariable = new SuperTabControlPanel();
            this.panelExVariable = new PanelEx();
            this.tableLayoutPanelVariable = new beeUI.beeTableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbDescription = new TextBoxX();
            this.tbMessage = new TextBoxX();
            this.tabItemVariable = new SuperTabItem();
            this.tabControlPanelAuto = new SuperTabControlPanel();
            this.panelExAuto = new PanelEx();
            this.tabItemAuto = new SuperTabItem();
            this.panelExBottomMessages = new PanelEx();
            this.lblVerify = new System.Windows.Forms.Label();
            ((ISupportInitialize)(this.switchButton)).BeginInit();
            this.switchButton.SuspendLayout();
            this.tabControlPanelLog.SuspendLayout();
            this.tabControlPanelVariable.SuspendLayout();
            this.panelExVariable.SuspendLayout();
            this.tableLayoutPanelVariable.SuspendLayout();
            this.tabControlPanelAuto.SuspendLayout();
            this.panelExBottomMessages.SuspendLayout();
            this.SuspendLayout();
            // 
            // switchButton
            // 
            this.switchButton.ControlBox.CloseBox.Name = Resources.Editors.ctlEditorExpert.DecodeString(25, 5, 1311664559);
            this.switchButton.ControlBox.MenuBox.Name = Resources.Editors.ctlEditorExpert.DecodeString(23, 1, 1311664555);
            this.switchButton.ControlBox.Name = Resources.Editors.ctlEditorExpert.DecodeString(27, 0, 1311664554);
            this.switchButton.ControlBox.SubItems.AddRange(new BaseItem[] {
                this.switchButton.ControlBox.MenuBox,
                this.switchButton.ControlBox.CloseBox});
            this.switchButton.Controls.Add(this.tabControlPanelLog);
            this.switchButton.Controls.Add(this.tabControlPanelVariable);
            this.switchButton.Controls.Add(this.tabControlPanelAuto);
            resources.ApplyResources(this.switchButton, Resources.Editors.ctlEditorExpert.DecodeString(25, 6, 1311664959));
            ctlEditorSignal.ApplyTabOptions(this.switchButton, false, 861, '\u0333');
            this.switchButton.Name = Resources.Editors.ctlEditorExpert.DecodeString(19, 5, 1311664956);
            this.switchButton.ReorderTabs = true;
            this.switchButton.SelectedTabIndex = 0;
            this.switchButton.TabAlignment = eTabStripAlignment.Top;
            this.switchButton.Tabs.AddRange(new BaseItem[] {
                this.tabItemLog,
                this.tabItemAuto,
                this.tabItemVariable});
            this.switchButton.TabStyle = eSuperTabStyle.VisualStudio2008Document;
            this.switchButton.SelectedTabChanged += new EventHandler<SuperTabStripSelectedTabChangedEventArgs>(this.superTabControl1_SelectedTabChanged);
            this.switchButton.KeyUp += new KeyEventHandler(this.EditorExpert_KeyUp);
            // 
            // tabControlPanelLog
            // 
            this.tabControlPanelLog.Controls.Add(this.panelExLog);
            resources.ApplyResources(this.tabControlPanelLog, Resources.Editors.ctlEditorIndicator.ResolveCachedString(1, 1, 1659750318));
            this.tabControlPanelLog.Name = Resources.Editors.ctlEditorIndicator.ResolveCachedString(11, 7, 1659750312);
            this.tabControlPanelLog.TabItem = this.tabItemLog;
            // 
            // panelExLog
            // 
            this.panelExLog.CanvasColor = SystemColors.Control;
            this.panelExLog.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelExLog.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panelExLog, Resources.Editors.ctlIndicatorOutput.DecodeString(2, null, 630846826, null));
            this.panelExLog.Name = Resources.Editors.ctlIndicatorOutput.DecodeString(5, null, 630846829, null);
            this.panelExLog.Style.Alignment = StringAlignment.Center;
            this.panelExLog.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelExLog.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.panelExLog.Style.Border = eBorderType.SingleLine;
            this.panelExLog.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelExLog.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelExLog.Style.GradientAngle = 90;
            // 
            // tabItemLog
            // 
            this.tabItemLog.AttachedControl = this.tabControlPanelLog;
            this.tabItemLog.GlobalItem = false;
            this.tabItemLog.ImageIndex = 0;
            this.tabItemLog.Name = Resources.Editors.ctlEditorExpert.DecodeString(10, 5, 1311665340);
            this.tabItemLog.PredefinedColor = eTabItemColor.BlueWithBackground;
            resources.ApplyResources(this.tabItemLog, Resources.Editors.ctlEditorIndicator.ResolveCachedString(11, 6, 1659750358));
            // 
            // tabControlPanelVariable
            // 
            this.tabControlPanelVariable.Controls.Add(this.panelExVariable);
            resources.ApplyResources(this.tabControlPanelVariable, Resources.Editors.ctlEditorIndicator.ResolveCachedString(4, 3, 1659750347));
            this.tabControlPanelVariable.Name = Resources.Editors.ctlEditorIndicator.ResolveCachedString(0, 0, 1659750344);
            this.tabControlPanelVariable.TabItem = this.tabItemVariable;
            // 
            // panelExVariable
            // 
            this.panelExVariable.CanvasColor = SystemColors.Control;
            this.panelExVariable.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelExVariable.Controls.Add(this.tableLayoutPanelVariable);
            this.panelExVariable.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panelExVariable, Resources.Editors.ctlIndicatorOutput.DecodeString(6, null, 630846862, null));
            this.panelExVariable.Name = Resources.Editors.ctlIndicatorOutput.DecodeString(7, null, 630846863, null);
            this.panelExVariable.Style.Alignment = StringAlignment.Center;
            this.panelExVariable.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelExVariable.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.panelExVariable.Style.Border = eBorderType.SingleLine;
            this.panelExVariable.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelExVariable.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelExVariable.Style.GradientAngle = 90;
            // 
            // tableLayoutPanelVariable
            // 
            resources.ApplyResources(this.tableLayoutPanelVariable, Resources.Editors.ctlEditorExpert.DecodeString(31, 6, 1311665149));
            this.tableLayoutPanelVariable.Controls.Add(this.label1, 1, 2);
            this.tableLayoutPanelVariable.Controls.Add(this.label2, 1, 5);
            this.tableLayoutPanelVariable.Controls.Add(this.tbDescription, 2, 1);
            this.tableLayoutPanelVariable.Controls.Add(this.tbMessage, 2, 4);
            this.tableLayoutPanelVariable.Name = Resources.Editors.ctlEditorExpert.DecodeString(6, 7, 1311665148);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, Resources.Editors.ctlIndicatorOutput.DecodeString(2, null, 630846854, null));
            this.label1.Name = Resources.Editors.ctlIndicatorOutput.DecodeString(1, null, 630846853, null);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, Resources.Editors.ctlEditorExpert.DecodeString(4, 0, 1311662683));
            this.label2.Name = Resources.Editors.ctlEditorExpert.DecodeString(23, 3, 1311662680);
            // 
            // tbDescription
            // 
            this.tbDescription.Border.Class = Resources.Editors.ctlEditorExpert.DecodeString(3, 5, 1311665134);
            this.tbDescription.Border.CornerType = eCornerType.Square;
            resources.ApplyResources(this.tbDescription, Resources.Editors.ctlIndicatorOutput.DecodeString(1, null, 630846364, null));
            this.tbDescription.Name = Resources.Editors.ctlIndicatorOutput.DecodeString(0, null, 630846365, null);
            this.tbDescription.PreventEnterBeep = true;
            this.tableLayoutPanelVariable.SetRowSpan(this.tbDescription, 2);
            this.tbDescription.TextChanged += new EventHandler(this.EditorExpert_ReferencedFileTB_TextChanged);
            // 
            // tbMessage
            // 
            this.tbMessage.Border.Class = Resources.Editors.ctlEditorExpert.DecodeString(10, 2, 1311665129);
            this.tbMessage.Border.CornerType = eCornerType.Square;
            resources.ApplyResources(this.tbMessage, Resources.Editors.ctlEditorExpert.DecodeString(9, 0, 1311664640));
            this.tbMessage.Name = Resources.Editors.ctlEditorExpert.DecodeString(25, 8, 1311664648);
            this.tbMessage.PreventEnterBeep = true;
            this.tableLayoutPanelVariable.SetRowSpan(this.tbMessage, 2);
            this.tbMessage.TextChanged += new EventHandler(this.EditorExpert_ReferencedFileTB_TextChanged);
            // 
            // tabItemVariable
            // 
            this.tabItemVariable.AttachedControl = this.tabControlPanelVariable;
            this.tabItemVariable.GlobalItem = false;
            this.tabItemVariable.ImageIndex = 2;
            this.tabItemVariable.Name = Resources.Editors.ctlEditorIndicator.ResolveCachedString(13, 4, 1659752260);
            this.tabItemVariable.PredefinedColor = eTabItemColor.OrangeWithBackground;
            resources.ApplyResources(this.tabItemVariable, Resources.Editors.ctlIndicatorOutput.DecodeString(4, null, 630846338, null));
            // 
            // tabControlPanelAuto
            // 
            this.tabControlPanelAuto.Controls.Add(this.panelExAuto);
            resources.ApplyResources(this.tabControlPanelAuto, Resources.Editors.ctlEditorExpert.DecodeString(18, 8, 1311664948));
            this.tabControlPanelAuto.Name = Resources.Editors.ctlEditorExpert.DecodeString(2, 5, 1311664953);
            this.tabControlPanelAuto.TabItem = this.tabItemAuto;
            // 
            // panelExAuto
            // 
            this.panelExAuto.CanvasColor = SystemColors.Control;
            this.panelExAuto.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelExAuto.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panelExAuto, Resources.Editors.ctlEditorExpert.DecodeString(15, 2, 1311662846));
            this.panelExAuto.Name = Resources.Editors.ctlEditorExpert.DecodeString(24, 2, 1311662846);
            this.panelExAuto.Style.Alignment = StringAlignment.Center;
            this.panelExAuto.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelExAuto.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.panelExAuto.Style.Border = eBorderType.SingleLine;
            this.panelExAuto.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelExAuto.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelExAuto.Style.GradientAngle = 90;
            // 
            // tabItemAuto
            // 
            this.tabItemAuto.AttachedControl = this.tabControlPanelAuto;
            this.tabItemAuto.GlobalItem = false;
            this.tabItemAuto.ImageIndex = 1;
            this.tabItemAuto.Name = Resources.Editors.ctlEditorExpert.DecodeString(0, 0, 1311665377);
            this.tabItemAuto.PredefinedColor = eTabItemColor.SilverWithBackground;
            resources.ApplyResources(this.tabItemAuto, Resources.Editors.ctlEditorIndicator.ResolveCachedString(2, 1, 1659750117));
            // 
            // panelExBottomMessages
            // 
            this.panelExBottomMessages.CanvasColor = SystemColors.Control;
            this.panelExBottomMessages.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelExBottomMessages.Controls.Add(this.lblVerify);
            this.panelExBottomMessages.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panelExBottomMessages, Resources.Editors.ctlEditorIndicator.ResolveCachedString(15, 6, 1659749132));
            this.panelExBottomMessages.Name = Resources.Editors.ctlEditorIndicator.ResolveCachedString(6, 3, 1659749129);
            this.panelExBottomMessages.Style.Alignment = StringAlignment.Center;
            this.panelExBottomMessages.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelExBottomMessages.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.panelExBottomMessages.Style.Border = eBorderType.SingleLine;
            this.panelExBottomMessages.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelExBottomMessages.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelExBottomMessages.Style.GradientAngle = 90;
            // 
            // lblVerify
            // 
            this.lblVerify.BackColor = Color.Transparent;
            resources.ApplyResources(this.lblVerify, Resources.Editors.ctlIndicatorOutput.DecodeString(0, null, 630846805, null));
            this.lblVerify.ForeColor = Color.FromArgb(255, 128, 0);
            this.lblVerify.Name = Resources.Editors.ctlIndicatorOutput.DecodeString(8, null, 630846813, null);
            // 
            // ctlEditorExpert
            // 
            resources.ApplyResources(this, Resources.Editors.ctlEditorIndicator.ResolveCachedString(6, 6, 1659750170));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.switchButton);
            this.Controls.Add(this.panelExBottomMessages);
            this.Name = Resources.Editors.ctlEditorIndicator.ResolveCachedString(15, 4, 1659752277);
            ((ISupportInitialize)(this.switchButton)).EndInit();
            this.switchButton.ResumeLayout(false);
            this.tabControlPanelLog.ResumeLayout(false);
            this.tabControlPanelVariable.ResumeLayout(false);
            this.panelExVariable.ResumeLayout(false);
            this.tableLayoutPanelVariable.ResumeLayout(false);
            this.tableLayoutPanelVariable.PerformLayout();
            this.tabControlPanelAuto.ResumeLayout(false);
            this.panelExBottomMessages.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

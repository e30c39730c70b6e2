/*
 * Hosts one script editor for UfnScript files in a tab panel, with a status label underneath that
 * shows load notices and verification messages. The constructor builds the torleDexScriptEditor
 * and wires its text box, so that typing sets the modified flag and F3, F5 and F6 reach the
 * search, verify and tab-switch actions. Open, Save, SaveWithPassword and SaveWithPreviousPassword
 * work only when the host has attached OnOpenScript or OnSaveScript, since those handlers supply
 * the file path. Every save copies the editor text into the script, runs Verify, checks the chosen
 * name, and writes the file. The title, the modified flag and the stored password change only
 * after a write succeeds. The static helpers at the end are thin generic wrappers over single
 * framework calls.
 */
using calneVo;
using beeScriptEditor;
using beeScripts;
using brameDor;
using beeUI;
using DevComponents.DotNetBar;
using IndicatorSerialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace jallaLix
{
    public class ctlEditorFunction : UserControl, IEditor
    {
        /// <summary>
        /// The script being edited. LoadFile replaces it, and each save or export first copies the
        /// editor text into it through SetScriptText so that Verify and SaveToFile see the current
        /// code.
        /// </summary>
        UfnScript script = new UfnScript();
        /// <summary>
        /// An empty string means the script has no password. LoadFile sets it from the file, New
        /// clears it, and SaveWithPassword replaces it after a successful write. HasPassword,
        /// CheckSave and SaveWithPreviousPassword read it.
        /// </summary>
        string currentPassword = string.Empty;
        /// <summary>
        /// The dirty flag. FctTextChanged and the edit commands set it, and New, LoadFile, the
        /// saves, SetScript and ClearModifiedFlag reset it. CheckSave passes it on so that unsaved
        /// work can be offered for saving.
        /// </summary>
        private bool newModifiedValue;
        /// <summary>
        /// Filled by Verify through the out parameter of EditorUtils.Verifica. GetExportThisData
        /// hands it out only after Verify has passed.
        /// </summary>
        private List<string> dependencies;
        /// <summary>
        /// The single editor created in the constructor. Its fct member is the text box that every
        /// edit, search, print and load goes through.
        /// </summary>
        private torleDexScriptEditor script0Tab;
        /// <summary>
        /// Optional dock item whose Text shows the editor title. While it is null,
        /// SetParentDocumentText does nothing.
        /// </summary>
        private beeDockContainerItem parentDocument;

        private IContainer components;
        private PanelEx pnlStatus;
        private Label lblAvviso;
        private SuperTabControl sTab;
        private SuperTabControlPanel tabPanel;
        private PanelEx pnlEditor;
        private SuperTabItem tabItem;

        /// <summary>
        /// Open returns at once when no handler is attached. The handler receives folder, filter,
        /// prompt and suggested name, and returns the chosen path, with null or empty meaning
        /// cancel.
        /// </summary>
        public event TOnOpenScript OnOpenScript;
        /// <summary>
        /// Used like OnOpenScript by all three save methods, each of which does nothing when it is
        /// null.
        /// </summary>
        public event TOnSaveScript OnSaveScript;
        /// <summary>
        /// Raised again by script_OpenUfnRequested, so that a host can handle requests coming from
        /// the inner editor.
        /// </summary>
        public event torleDexScriptEditor.OpenUfnRequestedEventHandler OpenUfnRequested;

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used, so the
        /// resolver is registered before any editor is built.
        /// </summary>
        static ctlEditorFunction()
        {
            Resources.Indicators.ScriptedIndicator.RegisterResourceResolver();
        }

        /// <summary>
        /// Order matters here. The dependencies list exists before anything else,
        /// InitializeComponent must run before pnlEditor is used, and script0Tab is assigned before
        /// its fct text box is hooked to the key and text-changed handlers.
        /// </summary>
        public ctlEditorFunction()
        {
            dependencies = new List<string>();
            InitializeComponent();
            torleDexScriptEditor editor = new torleDexScriptEditor();

            ctlDebugEasyScriptWindows.SetDock<Control>(editor, DockStyle.Fill, 288, 354);

            Resources.Editors.Common.SetConnectionInfo<string, torleDexScriptEditor>(editor, PrinoTec.EasyScript.Script.beeDictionaryPath, 'κ', 924);

            editor._MyUfM = ctlEditorAlert.GetUserFunctionManager('͇', 775);

            Resources.Forms.frmSignalNotification.SetContextMenuEnabled<torleDexScriptEditor>(editor, true, 893, 768);

            Resources.Editors.ctlEditorAlert.SetControlForeColor<Control>(editor, frmSignalNotification.GetForeColor(228, 134), 696, 690);

            Resources.Indicators.ScriptedIndicator.SetLinguaAutoCompletion<torleDexScriptEditor>(editor, ctlIndicatorOutput.GetCurrentLanguage(348, 293) == LanguageSettings.Language.Italiano ? torleDexScriptEditor.Lingua.Italiano : torleDexScriptEditor.Lingua.Inglese, 49, '0');
            editor.MetodoToolTips = MetodoPerMostrareToolTip.ConDalay;

            Resources.Editors.Common.SetControlName<string, Control>(editor, Resources.Editors.ctlEditorExpert.DecodeString(23, 8, 1311662730), ',', 107);

            Resources.Editors.ctlEditorExpert.ApplyControlTabIndex<Control>(editor, 0, 356, 340);
            Resources.Editors.Common.SetConnectionInfo<string, torleDexScriptEditor>(editor, Resources.Editors.ctlEditorIndicator.ResolveCachedString(12, 5, 1659748633), 'ü', 219);
            Resources.Editors.ctlEditorFunction.SetToolTipInterval<torleDexScriptEditor>(editor, 0, '̊', '͝');
            frmIndicatorSearch.SetToolsTreeVisible<torleDexScriptEditor>(editor, false, 365, 258);

            // The configured editor is kept in the field so that the event wiring below and all
            // public commands reach the same instance.
            script0Tab = editor;

            Resources.Editors.ctlIndicatorOutput.AddKeyUpHandler<Control, KeyEventHandler>(script0Tab.fct, new KeyEventHandler(txtCode_KeyUp), '̜', 831);

            // Marks the script as modified on every text change, including changes made by code.
            // That is why loaders reset the flag after setting Text.
            script0Tab.fct.TextChanged += FctTextChanged;
            frmSignalNotification.AddOpenUfnHandler<torleDexScriptEditor.OpenUfnRequestedEventHandler, torleDexScriptEditor>(script0Tab, new torleDexScriptEditor.OpenUfnRequestedEventHandler(script_OpenUfnRequested), 381, 'ĭ');

            script0Tab.GeneraMenuAutocompletamento(ctlEditorAlert.GetUserFunctionManager('ͤ', 804));

            // The editor fills pnlEditor, which sits inside the single tab page, and the first tab
            // is selected.
            pnlEditor.Controls.Add(script0Tab);
            sTab.SelectedTabIndex = 0;
            sTab.TabStripColor.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            // Chooses the close-box colour by contrast with the canvas colour. For example, a
            // luminance of 200 is above 127 and gives black, while 50 gives white.
            sTab.TabStripColor.ControlBoxDefault.Image = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? Color.Black : Color.White;

            // This assignment runs last in the constructor, so the auto-completion language
            // follows LanguageSettings.CurrentLanguageID at construction time.
            script0Tab.LinguaAutoCompletamento = calneVo.LanguageSettings.CurrentLanguageID == calneVo.LanguageSettings.Language.Italiano ?
                         torleDexScriptEditor.Lingua.Italiano : torleDexScriptEditor.Lingua.Inglese;
        }

        /// <summary>
        /// Resets the editor through New before doing anything else, so a failed load still leaves
        /// blank text. It returns true only after the script text, password, title and flags are
        /// all set. The three branches differ only in how a password-protected file is accepted.
        /// </summary>
        private static bool LoadFile(ctlEditorFunction a, string e)
        {
            if (a == null)
                return false;

            // New runs CheckSave first, which gives the user a chance to keep pending edits before
            // the text is replaced.
            a.New();
            if (string.IsNullOrEmpty(e))
                return false;
            if (!File.Exists(e))
                return false;

            // A null result, for example from a file that cannot be read as this script type, ends
            // the load with false.
            EncriptedScriptBase<UfnScript> loaded = ScriptBase.LoadEncriptedScriptBaseFromFile<UfnScript>(e, Resources.Editors.ctlEditorExpert.DecodeString(21, 4, 1311664558));
            if (loaded == null)
                return false;
            string password = loaded.Get_UserPassword_Password();

            // When the file has no password, the script is taken as loaded, without a prompt.
            if (string.IsNullOrEmpty(password))
            {
                a.script = loaded.Get_ScriptBase();
            }
            else if (frmIndicatorSearch.IsAdminUser(255, '\u008B'))
            {
                // When a password is set and IsAdminUser returns true, the prompt is skipped. The
                // status label is shown with text built from two decoded strings around the stored
                // password.
                Resources.Editors.ctlEditorAlert.SetControlForeColor<Control>(a.lblAvviso, frmSignalNotification.GetForeColor(256, 352), 176, 186);
                Resources.Forms.frmSignalNotification.SetControlText<string, Control>(a.lblAvviso, Resources.Editors.ctlEditorFunction.ConcatReplaceText<string, string, string>(Resources.Editors.ctlEditorExpert.DecodeString(27, 8, 1311665255), password, Resources.Editors.ctlEditorExpert.DecodeString(31, 8, 1311665491), 136, 200), 'Ñ', 219);
                frmSignalNotification.SetVisible<Control>(a.lblAvviso, true, 666, 'ʓ');
                a.script = loaded.Get_ScriptBase();
            }
            else
            {
                // Any other user must type the password. Cancelling the dialog returns false, and
                // a mismatch shows a message and returns false, so the script is not taken in
                // either case.
                using (frmScriptPassword frmPassword = new frmScriptPassword())
                {
                    if (Resources.Editors.ctlEditorAlert.ShowFormDialog<Form>(frmPassword, 103, 69) != DialogResult.OK)
                        return false;

                    if (ctlEditorSignal.AreNotEqual<string, string>(frmPassword.Password, password, 678, 'ʴ'))
                    {
                        ShowTaskMessageBox<IWin32Window, string, string>(Resources.Editors.Common.LookupText(), Resources.Editors.Common.LookupLabel(), true, null, 224, 'ã');
                        return false;
                    }
                }
                a.script = loaded.Get_ScriptBase();
            }

            if (a.script == null)
                return false;

            // Setting Text raises TextChanged and sets the dirty flag. The flag is cleared again
            // at the end of the method.
            a.script0Tab.fct.Text = a.script.O_LoadFrom;
            a.currentPassword = password;

            // Clears the undo history so that Undo cannot step back to the blank text left by New.
            a.script0Tab.fct.ClearUndo();

            // The title becomes the file name without extension, so "Avg.ufn" gives "Avg". It
            // feeds the dock text and the default save name.
            a.script0Tab.Titolo = Path.GetFileNameWithoutExtension(e);

            a.SetParentDocumentText();

            a.newModifiedValue = false;
            return true;
        }

        private void script_OpenUfnRequested(object sender, torleDexScriptEditor.OpenUFNRequestedEventArg e)
        {
            if (OpenUfnRequested != null)
                OpenUfnRequested(sender, e);
        }

        /// <summary>
        /// Any change, typed or set by code, marks the script as modified.
        /// </summary>
        private void FctTextChanged(object sender, FastColoredTextBoxNS.TextChangedEventArgs e)
        {
            newModifiedValue = true;
        }

        /// <summary>
        /// F3 and F5 call the search and verify handlers of the shared frmEditor instance with null
        /// arguments. F6 switches tabs. Other keys are ignored. The handler is attached to the
        /// control, the tab control and the editor text box.
        /// </summary>
        private void txtCode_KeyUp(object sender, KeyEventArgs e)
        {
            switch (ctlEditorSignal.GetKeyData<KeyEventArgs>(e, 'ͮ', 852))
            {
                case Keys.F3:
                    frmEditor.Instance.BtnSearch_Click(null, null);
                    break;

                case Keys.F5:
                    frmEditor.Instance.BtnVerify_Click(null, null);
                    break;

                case Keys.F6:
                    EditorUtils.SwitchTab(sTab);
                    break;
            }
        }

        public void SetParentDocument(beeDockContainerItem doc)
        {
            // A null argument stores null, and the dock text is then left untouched.
            parentDocument = (object)doc as beeDockContainerItem;
            SetParentDocumentText();
        }

        public beeDockContainerItem GetParentDocument()
        {
            return parentDocument;
        }

        private void SetParentDocumentText()
        {
            if (parentDocument != null)
            {
                // Builds the dock text from a looked-up format string, filled with the editor
                // title and a footer text.
                parentDocument.Text = string.Format(LookupException.LookupString(1351681605, 5, null), LookupException.GetEditorTitle<torleDexScriptEditor>(script0Tab, 649, 702), Resources.Editors.ctlEditorFunction.GetFooterText());
            }
        }

        /// <summary>
        /// fileObject and fileName are set even when verification fails. dependencies is null
        /// unless Verify succeeds, and only then is the method's result true.
        /// </summary>
        public bool GetExportThisData(out ScriptBase fileObject, out string fileName, out List<string> dependencies)
        {
            ctlDebugEasyScriptWindows.SetScriptText<string, UfnScript>(script, script0Tab.fct.Text, 780, 815);

            fileObject = script;
            // The export path is the function folder combined with the editor title and a suffix
            // string.
            fileName = frmIndicatorSearch.CombinePath<string, string>(brameDorFolders.functionFolder, frmIndicatorSearch.CombinePath<string, string>(LookupException.GetEditorTitle<torleDexScriptEditor>(script0Tab, 415, 424), Resources.Editors.ctlEditorIndicator.ResolveCachedString(9, 6, 1659749692), 'ǖ', 457), '>', 32);
            dependencies = null;

            string errMessage;
            if (!Verify(out errMessage))
                return false;

            dependencies = this.dependencies;
            return true;
        }

        /// <summary>
        /// Order matters here. CheckSave runs while the old text and dirty flag still exist. Then
        /// the text, the connection info and the undo history are reset, and the flag and password
        /// are cleared.
        /// </summary>
        public void New()
        {
            CheckSave();
            Resources.Forms.frmSignalNotification.SetControlText<string, Control>(script0Tab.fct, Resources.Editors.ctlIndicatorOutput.DecodeString(7, null, 630846075, null), 'ʟ', 661);
            Resources.Editors.Common.SetConnectionInfo<string, torleDexScriptEditor>(script0Tab, Resources.Editors.Common.LookupMessage(), 'K', 108);
            Resources.Editors.ctlEditorAlert.ClearUndoHistory<FastColoredTextBoxNS.FastColoredTextBox>(script0Tab.fct, 'Ƹ', 493);

            newModifiedValue = false;
            currentPassword = string.Empty;
            SetParentDocumentText();
        }

        /// <summary>
        /// The suggested name is the current title plus a suffix. An empty result from the handler
        /// counts as cancel and leaves the editor unchanged.
        /// </summary>
        public void Open()
        {
            if (OnOpenScript == null) return;

            string filter = FormatLocalized<string, object>(Resources.Editors.ctlEditorExpert.DecodeString(14, 7, 1311662738), Resources.Editors.ctlEditorFunction.GetLabelText(), 't', 33);
            string fileName = OnOpenScript(brameDorFolders.functionFolder, filter, Resources.Editors.ctlEditorFunction.GetPromptText(), frmIndicatorSearch.CombinePath<string, string>(LookupException.GetEditorTitle<torleDexScriptEditor>(script0Tab, 872, 863), Resources.Editors.ctlEditorIndicator.ResolveCachedString(4, 8, 1659749682), 'κ', 933));

            if (string.IsNullOrEmpty(fileName))
                return;

            // CheckSave runs before LoadFile, so unsaved work is offered for saving before
            // LoadFile resets the editor.
            CheckSave();
            LoadFile(this, fileName);
        }

        /// <summary>
        /// Save steps: copy the text into the script, verify, ask for a path, check the name,
        /// write, and then update the title and flag. A failure at any step returns without
        /// touching state. The third argument to SaveToFile is a decoded string, not
        /// currentPassword.
        /// </summary>
        public void Save()
        {
            if (OnSaveScript == null) return;

            ctlDebugEasyScriptWindows.SetScriptText<string, UfnScript>(script, script0Tab.fct.Text, 494, 461);

            string errMessage;
            // A script that fails verification, warnings included, is not saved. The error dialog
            // is shown instead.
            if (!Verify(out errMessage))
            {
                ctlDebugEasyScriptWindows.ShowErrorDialog<string, IWin32Window, string>(Resources.Editors.ctlEditorFunction.GetNameText(), Resources.Editors.ctlEditorFunction.GetDescriptionText(), true, null, 216, 139);
                return;
            }

            string defaultName = string.Empty;
            // defaultName stays empty when the editor title equals the LookupMessage text, and the
            // save dialog then gets no suggested name.
            if (ctlEditorSignal.AreNotEqual<string, string>(LookupException.GetEditorTitle<torleDexScriptEditor>(script0Tab, 629, 578), Resources.Editors.Common.LookupMessage(), 574, 'Ȭ'))
                defaultName = frmIndicatorSearch.CombinePath<string, string>(LookupException.GetEditorTitle<torleDexScriptEditor>(script0Tab, 343, 352), Resources.Editors.ctlEditorIndicator.ResolveCachedString(6, 8, 1659749682), 'ʣ', 700);

            string filter = FormatLocalized<string, object>(Resources.Editors.ctlEditorExpert.DecodeString(7, 3, 1311662742), Resources.Editors.ctlEditorFunction.GetLabelText(), '#', 118);
            string fileName = OnSaveScript(brameDorFolders.functionFolder, filter, Resources.Editors.ctlEditorFunction.GetErrorText(), defaultName);

            if (string.IsNullOrEmpty(fileName))
                return;

            string name = frmSignalNotification.FormatText<string>(fileName, 505, 425);
            // The name that FormatText derives from the chosen path must start with a letter. For
            // example, "2Avg" is rejected here with an error dialog.
            if (!ctlEditorSignal.IsLetterChar(frmSignalNotification.GetCharAt<string>(name, 0, 1021, 910), 919, 915))
            {
                ctlDebugEasyScriptWindows.ShowErrorDialog<string, IWin32Window, string>(Resources.Editors.ctlEditorFunction.GetMessageText(), Resources.Editors.ctlEditorFunction.GetTooltipText(), true, null, 240, 163);
                return;
            }

            // Every character must be a letter or digit, so "My_Avg" fails at the underscore,
            // while "MyAvg2" passes the whole loop.
            for (int i = 0; i < name.Length; i++)
            {
                if (!Resources.Editors.ctlEditorFunction.IsLetterOrDigit(frmSignalNotification.GetCharAt<string>(name, i, 625, 514), 'Ϻ', 938))
                {
                    beeDialogs.ShowTaskError(Resources.Editors.ctlEditorFunction.GetMessageText(), Resources.Editors.ctlEditorFunction.GetTooltipText(), true, null);
                    return;
                }
            }

            // A failed write is logged and the save stops, so the title and dirty flag below are
            // updated only when the file was written.
            try
            {
                ScriptBase.SaveToFile<UfnScript>(script, fileName, Resources.Editors.ctlEditorExpert.DecodeString(20, 6, 1311664556));
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
                return;
            }

            // Reached only after SaveToFile returned without an exception, so the title and dirty
            // flag reflect the file that was actually written.
            script0Tab.Titolo = Path.GetFileNameWithoutExtension(fileName);
            SetParentDocumentText();
            newModifiedValue = false;
        }

        /// <summary>
        /// Same flow as Save, except that a password dialog, prefilled with currentPassword, comes
        /// before the file dialog. Cancelling it aborts before any path is asked for.
        /// </summary>
        public void SaveWithPassword()
        {
            if (OnSaveScript == null)
            {
                return;
            }

            ctlDebugEasyScriptWindows.SetScriptText<string, UfnScript>(script, script0Tab.fct.Text, 887, 852);

            string errMessage;
            if (!Verify(out errMessage))
            {
                ctlDebugEasyScriptWindows.ShowErrorDialog<string, IWin32Window, string>(Resources.Editors.ctlEditorFunction.GetNameText(), Resources.Editors.ctlEditorFunction.GetDescriptionText(), true, null, 774, 853);
                return;
            }

            using (frmScriptPassword frmPassword = new frmScriptPassword())
            {
                frmPassword.Password = currentPassword;
                if (Resources.Editors.ctlEditorAlert.ShowFormDialog<Form>(frmPassword, 456, 490) != DialogResult.OK)
                    return;

                string defaultName = string.Empty;
                if (ctlEditorSignal.AreNotEqual<string, string>(LookupException.GetEditorTitle<torleDexScriptEditor>(script0Tab, 531, 548), Resources.Editors.Common.LookupMessage(), 762, '˨'))
                    defaultName = frmIndicatorSearch.CombinePath<string, string>(LookupException.GetEditorTitle<torleDexScriptEditor>(script0Tab, 110, 89), Resources.Editors.ctlEditorIndicator.ResolveCachedString(12, 3, 1659749689), '-', 50);

                string filter = FormatLocalized<string, object>(Resources.Editors.ctlEditorExpert.DecodeString(4, 8, 1311662749), Resources.Editors.ctlEditorFunction.GetLabelText(), '@', 21);
                string fileName = OnSaveScript(brameDorFolders.functionFolder, filter, Resources.Editors.ctlEditorFunction.GetErrorText(), defaultName);

                if (string.IsNullOrEmpty(fileName))
                    return;

                string name = frmSignalNotification.FormatText<string>(fileName, 356, 308);
                if (!ctlEditorSignal.IsLetterChar(frmSignalNotification.GetCharAt<string>(name, 0, 36, 87), 28, 24))
                {
                    ctlDebugEasyScriptWindows.ShowErrorDialog<string, IWin32Window, string>(Resources.Editors.ctlEditorFunction.GetMessageText(), Resources.Editors.ctlEditorFunction.GetTooltipText(), true, null, 923, 968);
                    return;
                }

                for (int i = 0; i < name.Length; i++)
                {
                    if (!Resources.Editors.ctlEditorFunction.IsLetterOrDigit(frmSignalNotification.GetCharAt<string>(name, i, 432, 451), '!', 113))
                    {
                        beeDialogs.ShowTaskError(Resources.Editors.ctlEditorFunction.GetMessageText(), Resources.Editors.ctlEditorFunction.GetTooltipText(), true, null);
                        return;
                    }
                }

                try
                {
                    // The password typed in the dialog is what SaveToFile receives.
                    ScriptBase.SaveToFile<UfnScript>(script, fileName, frmPassword.Password);
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Main.Error(ex);
                    return;
                }

                // currentPassword is updated only once the file was written.
                currentPassword = frmPassword.Password;
                script0Tab.Titolo = Path.GetFileNameWithoutExtension(fileName);
                SetParentDocumentText();
                newModifiedValue = false;
            }
        }

        /// <summary>
        /// Same flow as Save, but it writes with currentPassword, so a file loaded or saved with a
        /// password keeps that password without a prompt.
        /// </summary>
        public void SaveWithPreviousPassword()
        {
            if (OnSaveScript == null) return;

            ctlDebugEasyScriptWindows.SetScriptText<string, UfnScript>(script, script0Tab.fct.Text, 440, 411);

            string errMessage;
            if (!Verify(out errMessage))
            {
                ctlDebugEasyScriptWindows.ShowErrorDialog<string, IWin32Window, string>(Resources.Editors.ctlEditorFunction.GetNameText(), Resources.Editors.ctlEditorFunction.GetDescriptionText(), true, null, 410, 457);
                return;
            }

            string defaultName = string.Empty;
            if (ctlEditorSignal.AreNotEqual<string, string>(LookupException.GetEditorTitle<torleDexScriptEditor>(script0Tab, 598, 609), Resources.Editors.Common.LookupMessage(), 1013, 'ϧ'))
                defaultName = frmIndicatorSearch.CombinePath<string, string>(LookupException.GetEditorTitle<torleDexScriptEditor>(script0Tab, 3, 52), Resources.Editors.ctlEditorIndicator.ResolveCachedString(9, 4, 1659749694), 'Ϝ', 963);

            string filter = FormatLocalized<string, object>(Resources.Editors.ctlEditorExpert.DecodeString(5, 4, 1311662737), Resources.Editors.ctlEditorFunction.GetLabelText(), 'Ǫ', 447);
            string fileName = OnSaveScript(brameDorFolders.functionFolder, filter, Resources.Editors.ctlEditorFunction.GetErrorText(), defaultName);

            if (string.IsNullOrEmpty(fileName))
                return;

            string name = frmSignalNotification.FormatText<string>(fileName, 651, 731);
            if (!ctlEditorSignal.IsLetterChar(frmSignalNotification.GetCharAt<string>(name, 0, 317, 334), 788, 784))
            {
                ctlDebugEasyScriptWindows.ShowErrorDialog<string, IWin32Window, string>(Resources.Editors.ctlEditorFunction.GetMessageText(), Resources.Editors.ctlEditorFunction.GetTooltipText(), true, null, 647, 724);
                return;
            }

            for (int i = 0; i < name.Length; i++)
            {
                if (!Resources.Editors.ctlEditorFunction.IsLetterOrDigit(frmSignalNotification.GetCharAt<string>(name, i, 43, 88), 'n', 62))
                {
                    beeDialogs.ShowTaskError(Resources.Editors.ctlEditorFunction.GetMessageText(), Resources.Editors.ctlEditorFunction.GetTooltipText(), true, null);
                    return;
                }
            }

            try
            {
                ScriptBase.SaveToFile<UfnScript>(script, fileName, currentPassword);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
                return;
            }

            script0Tab.Titolo = Path.GetFileNameWithoutExtension(fileName);
            SetParentDocumentText();
            newModifiedValue = false;
        }

        /// <summary>
        /// Builds the title, message, summary and button texts, with the message formatted around
        /// the editor title. Whether to prompt and what to save is decided by
        /// EditorUtils.CheckToSave from the dirty flag and whether a password is held.
        /// </summary>
        public void CheckSave()
        {
            string title = Resources.Editors.ctlEditorFunction.GetErrorText();
            string message = FormatLocalized<string, object>(Resources.Editors.ctlEditorFunction.GetHintText(), LookupException.GetEditorTitle<torleDexScriptEditor>(script0Tab, 45, 26), 'ß', 138);
            string summary = Resources.Editors.ctlEditorFunction.GetSummaryText();
            string output = Resources.Editors.ctlEditorFunction.GetOutputLabel();
            EditorUtils.CheckToSave(newModifiedValue, title, message, summary, output, this, !string.IsNullOrEmpty(currentPassword), null);
        }

        public void Print()
        {
            script0Tab.fct.Print();
        }

        /// <summary>
        /// Inserts at the caret and marks the script modified.
        /// </summary>
        public void InsertText(string txt)
        {
            script0Tab.fct.InsertText(txt, true);
            newModifiedValue = true;
        }

        /// <summary>
        /// With nothing selected it returns early and the flag is left as it is.
        /// </summary>
        public void Cut()
        {
            if (string.IsNullOrEmpty(script0Tab.fct.SelectedText))
                return;

            newModifiedValue = true;
            script0Tab.fct.Cut();
        }

        public void Copy()
        {
            if (string.IsNullOrEmpty(script0Tab.fct.SelectedText))
                return;

            newModifiedValue = true;
            script0Tab.fct.Copy();
        }

        public void Paste()
        {
            newModifiedValue = true;
            script0Tab.fct.Paste();
        }

        public void Undo()
        {
            newModifiedValue = true;
            script0Tab.fct.Undo();
        }

        public void Redo()
        {
            newModifiedValue = true;
            script0Tab.fct.Redo();
        }

        /// <summary>
        /// tbFindChanged is passed by reference to EditorUtils.RicercaTesto, which may update it
        /// for the caller.
        /// </summary>
        public void Search(string txt, ref bool tbFindChanged)
        {
            EditorUtils.RicercaTesto(txt, script0Tab, ref tbFindChanged);
        }

        /// <summary>
        /// Runs four checks in order, and the first that fails writes its message to lblAvviso and
        /// returns false: parameter parsing, variable checks, then the full check that also fills
        /// dependencies, and finally any warning. The label is cleared only when everything passes.
        /// </summary>
        public bool Verify(out string errMessage)
        {
            errMessage = ScriptParamParser.ParseParams(script0Tab.fct.Text, false, script, ScriptParamParser.IsInitialized, ScriptParamParser.IsPaused);
            if (!string.IsNullOrEmpty(errMessage))
            {
                EditorUtils.SetVerify(lblAvviso, errMessage);
                return false;
            }

            int errorCount = -1;
            errMessage = EditorUtils.VerificaVariabili(script, script0Tab, null, null, null, out errorCount);
            if (!string.IsNullOrEmpty(errMessage))
            {
                // Variable and full-check errors select the first tab so that the editor is
                // visible next to the message.
                ctlDebugEasyScriptWindows.SetSelectedTabIndex<SuperTabControl>(sTab, 0, 800, '͞');
                EditorUtils.SetVerify(lblAvviso, errMessage);
                return false;
            }

            bool hasWarning;
            errMessage = EditorUtils.Verifica(script0Tab, script, out this.dependencies, out hasWarning);
            if (!string.IsNullOrEmpty(errMessage))
            {
                ctlDebugEasyScriptWindows.SetSelectedTabIndex<SuperTabControl>(sTab, 0, 835, '̽');
                EditorUtils.SetVerify(lblAvviso, errMessage);
                return false;
            }

            // Warnings count as failure, so a script that has only warnings cannot be exported or
            // saved.
            if (hasWarning)
            {
                EditorUtils.SetVerify(lblAvviso, Resources.Editors.ctlEditorFunction.GetWarningText());
                return false;
            }

            EditorUtils.SetVerify(lblAvviso, string.Empty);
            return true;
        }

        public void SwitchTab()
        {
            EditorUtils.SwitchTab(sTab);
        }

        public void RegenerateAutocomplete(List<FastColoredTextBoxNS.AutocompleteItem> ufn)
        {
        }

        public void ClearModifiedFlag()
        {
            newModifiedValue = false;
        }

        /// <summary>
        /// true sets the delayed tooltip mode that the constructor also uses, and false turns
        /// tooltips off.
        /// </summary>
        public void SetTooltipFlag(bool enable)
        {
            if (enable)
                script0Tab.MetodoToolTips = MetodoPerMostrareToolTip.ConDalay;
            else
                script0Tab.MetodoToolTips = MetodoPerMostrareToolTip.Nessuno;
        }

        public bool HasPassword()
        {
            return !string.IsNullOrEmpty(currentPassword);
        }

        /// <summary>
        /// New runs first, so a pending-save prompt appears and the password is cleared. A null
        /// argument or one that is not a UfnScript leaves the text New set. The undo history and
        /// dirty flag are reset afterwards, whichever case applied.
        /// </summary>
        public void SetScript(ScriptBase script)
        {
            New();
            UfnScript ufnScript = (object)script as UfnScript;
            if (ufnScript != null)
            {
                Resources.Forms.frmSignalNotification.SetControlText<string, Control>(script0Tab.fct, Resources.Editors.ctlEditorFunction.GetScriptText<UfnScript>(ufnScript, 1015, 'Ό'), '̼', 822);
            }

            script0Tab.fct.ClearUndo();
            newModifiedValue = false;
        }

        /// <summary>
        /// A null handler gives null. A cancelled or failed load gives null as well, because
        /// LoadFile returns false for an empty path, a missing file or a refused password.
        /// </summary>
        public static ctlEditorFunction NewFromFile(TOnOpenScript evt)
        {
            if (evt == null)
                return null;

            string filter = FormatLocalized<string, object>(Resources.Editors.ctlEditorExpert.DecodeString(9, 5, 1311662736), Resources.Editors.ctlEditorFunction.GetLabelText(), 'ɤ', 561);
            string fileName = evt(brameDorFolders.functionFolder, filter, Resources.Editors.ctlEditorFunction.GetPromptText(), Resources.Editors.ctlEditorExpert.DecodeString(21, 3, 1311664553));

            ctlEditorFunction editor = new ctlEditorFunction();
            if (!LoadFile(editor, fileName))
                return null;

            editor.newModifiedValue = false;
            return editor;
        }

        /// <summary>
        /// The path is checked before any control is constructed, so a missing file creates no
        /// editor.
        /// </summary>
        public static ctlEditorFunction NewFromFile(string fileName)
        {
            if (!File.Exists(fileName))
                return null;

            ctlEditorFunction editor = new ctlEditorFunction();
            if (!LoadFile(editor, fileName))
                return null;

            editor.newModifiedValue = false;
            return editor;
        }

        /// <summary>
        /// Returns the same folder, filter and prompt that Open uses, for callers that show their
        /// own file dialog.
        /// </summary>
        public static void GetOpenFileParams(out string folder, out string filter, out string title)
        {
            folder = brameDorFolders.functionFolder;
            filter = FormatLocalized<string, object>(Resources.Editors.ctlEditorExpert.DecodeString(8, 3, 1311662742), Resources.Editors.ctlEditorFunction.GetLabelText(), 'ȟ', 586);
            title = Resources.Editors.ctlEditorFunction.GetPromptText();
        }

        /// <summary>
        /// Follows the usual designer pattern: disposes the components container only when called
        /// from Dispose, not from a finalizer, then lets the base class dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the controls are built. pnlStatus is added after sTab, so it
        /// is docked first and takes the bottom 25 pixels of the 452-pixel height, and sTab fills
        /// the remaining 427. The left tab strip leaves the page panel 813 of the 843 pixels of
        /// width, starting at x 30.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlStatus = new PanelEx();
            this.lblAvviso = new Label();
            this.sTab = new SuperTabControl();
            this.tabPanel = new SuperTabControlPanel();
            this.pnlEditor = new PanelEx();
            this.tabItem = new SuperTabItem();
            this.pnlStatus.SuspendLayout();
            ((ISupportInitialize)(this.sTab)).BeginInit();
            this.sTab.SuspendLayout();
            this.tabPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlStatus
            // 
            this.pnlStatus.CanvasColor = Resources.Editors.ctlEditorIndicator.ResolveColor('΄', 974);
            this.pnlStatus.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlStatus.Controls.Add(this.lblAvviso);
            this.pnlStatus.DisabledBackColor = Color.Empty;
            this.pnlStatus.Dock = DockStyle.Bottom;
            this.pnlStatus.Font = new Font(LookupException.LookupString(1351681092, 1, null), 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.pnlStatus.Location = new Point(0, 427);
            this.pnlStatus.Name = Resources.Editors.ctlIndicatorOutput.DecodeString(3, null, 630846847, null);
            this.pnlStatus.Size = new Size(843, 25);
            this.pnlStatus.Style.Alignment = StringAlignment.Center;
            this.pnlStatus.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlStatus.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.pnlStatus.Style.Border = eBorderType.SingleLine;
            this.pnlStatus.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlStatus.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlStatus.Style.GradientAngle = 90;
            this.pnlStatus.TabIndex = 8;
            // 
            // lblAvviso
            // 
            this.lblAvviso.BackColor = Resources.Editors.ctlEditorIndicator.ResolveColor('ā', 330);
            this.lblAvviso.Dock = DockStyle.Fill;
            this.lblAvviso.ForeColor = Resources.Indicators.ScriptedIndicator.MakeColor(255, 128, 0, 234, 194);
            this.lblAvviso.Location = new Point(0, 0);
            this.lblAvviso.Name = Resources.Editors.ctlEditorExpert.DecodeString(23, 3, 1311664904);
            this.lblAvviso.Size = new Size(843, 25);
            this.lblAvviso.TabIndex = 0;
            this.lblAvviso.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // sTab
            // 
            this.sTab.ControlBox.CloseBox.Name = Resources.Editors.ctlEditorExpert.DecodeString(10, 4, 1311664558);
            this.sTab.ControlBox.MenuBox.Name = Resources.Editors.ctlEditorExpert.DecodeString(21, 8, 1311664546);
            this.sTab.ControlBox.Name = Resources.Editors.ctlEditorExpert.DecodeString(13, 7, 1311664557);
            this.sTab.ControlBox.SubItems.AddRange(new BaseItem[] {
            this.sTab.ControlBox.MenuBox,
            this.sTab.ControlBox.CloseBox});
            this.sTab.Controls.Add(this.tabPanel);
            this.sTab.Dock = DockStyle.Fill;
            this.sTab.HorizontalText = false;
            this.sTab.Location = new Point(0, 0);
            this.sTab.Name = Resources.Editors.ctlEditorExpert.DecodeString(17, 3, 1311664936);
            this.sTab.ReorderTabsEnabled = true;
            this.sTab.SelectedTabFont = new Font(LookupException.LookupString(1351681094, 3, null), 9F, FontStyle.Bold);
            this.sTab.SelectedTabIndex = 0;
            this.sTab.Size = new Size(843, 427);
            this.sTab.TabAlignment = eTabStripAlignment.Left;
            this.sTab.TabFont = new Font(LookupException.LookupString(1351681094, 3, null), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.sTab.TabIndex = 0;
            this.sTab.Tabs.AddRange(new BaseItem[] {
            this.tabItem});
            this.sTab.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
            this.sTab.Text = Resources.Editors.ctlEditorExpert.DecodeString(28, 0, 1311665326);
            this.sTab.KeyUp += new KeyEventHandler(this.txtCode_KeyUp);
            // 
            // tabPanel
            // 
            this.tabPanel.Controls.Add(this.pnlEditor);
            this.tabPanel.Dock = DockStyle.Fill;
            this.tabPanel.Location = new Point(30, 0);
            this.tabPanel.Name = LookupException.LookupString(1351681069, 0, null);
            this.tabPanel.Size = new Size(813, 427);
            this.tabPanel.TabIndex = 1;
            this.tabPanel.TabItem = this.tabItem;
            // 
            // pnlEditor
            // 
            this.pnlEditor.CanvasColor = SystemColors.Control;
            this.pnlEditor.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlEditor.DisabledBackColor = Color.Empty;
            this.pnlEditor.Dock = DockStyle.Fill;
            this.pnlEditor.Location = new Point(0, 0);
            this.pnlEditor.Name = Resources.Editors.ctlEditorIndicator.ResolveCachedString(8, 1, 1659750367);
            this.pnlEditor.Size = new Size(813, 427);
            this.pnlEditor.Style.Alignment = StringAlignment.Center;
            this.pnlEditor.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlEditor.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.pnlEditor.Style.Border = eBorderType.SingleLine;
            this.pnlEditor.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlEditor.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlEditor.Style.GradientAngle = 90;
            this.pnlEditor.TabIndex = 0;
            // 
            // tabItem
            // 
            this.tabItem.AttachedControl = this.tabPanel;
            this.tabItem.GlobalItem = false;
            this.tabItem.ImageIndex = 0;
            this.tabItem.Name = LookupException.LookupString(1351680910, 1, null);
            this.tabItem.PredefinedColor = eTabItemColor.Silver;
            this.tabItem.Text = Resources.Editors.ctlEditorExpert.DecodeString(15, 0, 1311662746);
            // 
            // ctlEditorFunction
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.sTab);
            this.Controls.Add(this.pnlStatus);
            this.Font = new Font(LookupException.LookupString(1351681089, 4, null), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = Resources.Editors.ctlEditorIndicator.ResolveCachedString(5, 7, 1659748503);
            this.Size = new Size(843, 452);
            this.KeyUp += new KeyEventHandler(this.txtCode_KeyUp);
            this.pnlStatus.ResumeLayout(false);
            ((ISupportInitialize)(this.sTab)).EndInit();
            this.sTab.ResumeLayout(false);
            this.tabPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns the number of bytes Stream.Read placed into buffer. That number can be smaller
        /// than count, and it is 0 at the end of the stream.
        /// </summary>
        internal static int ReadStreamBytes<T0>(T0 stream, byte[] buffer, int offset, int count, int key1, short key2) where T0 : Stream
        {
            return stream.Read(buffer, offset, count);
        }

        /// <summary>
        /// format is cast through object to string, so a T0 that is not a string throws
        /// InvalidCastException. Only placeholder {0} can be filled; a format that refers to {1}
        /// throws FormatException.
        /// </summary>
        internal static string FormatLocalized<T0, T1>(T0 format, T1 arg, char key1, int key2) where T0 : class
        {
            return string.Format((string)(object)format, arg);
        }

        internal static string GetControlText<T0>(T0 control, int key1, short key2) where T0 : Control
        {
            return control.Text;
        }

        internal static void SetAutoSizeFlag<T0>(T0 control, bool autoSize, short key1, int key2) where T0 : Control
        {
            control.AutoSize = autoSize;
        }

        internal static void SetDockedControl<T0, T1>(T1 item, T0 control, short key1, int key2) where T0 : Control where T1 : DockContainerItem
        {
            item.Control = control;
        }

        internal static string GetSelectedFileName<T0>(T0 dialog, char key1, int key2) where T0 : FileDialog
        {
            return dialog.FileName;
        }

        /// <summary>
        /// text and caption are cast to string before being passed on, and the form returned by
        /// beeDialogs.ShowTaskMessage goes back to the caller.
        /// </summary>
        internal static Form ShowTaskMessageBox<T0, T1, T2>(T2 text, T1 caption, bool flag, T0 owner, int key1, char key2) where T0 : IWin32Window where T1 : class where T2 : class
        {
            return beeDialogs.ShowTaskMessage((string)(object)text, (string)(object)caption, flag, owner);
        }

        internal static Color GetContrastColor(char key1, int key2)
        {
            return Color.Black;
        }

        internal static ElementStyle GetElementStyle<T0>(T0 control, int key1, char key2) where T0 : ItemControl
        {
            return control.BackgroundStyle;
        }

        internal static void SetRibbonLicenseKey<T0, T1>(T0 bar, T1 licenseKey, short key1, int key2) where T0 : RibbonBar where T1 : class
        {
            bar.LicenseKey = (string)(object)licenseKey;
        }

        internal static void SetButtonImagePaddingHorizontal<T0>(T0 button, int padding, short key1, short key2) where T0 : ButtonItem
        {
            button.ImagePaddingHorizontal = padding;
        }

        internal static void SetButtonImagePaddingVertical<T0>(T0 button, int padding, int key1, short key2) where T0 : ButtonItem
        {
            button.ImagePaddingVertical = padding;
        }

        internal static string GetExpertMessage<T0>(T0 expert, int key1, char key2) where T0 : ExpertScript
        {
            return expert.Message3;
        }

        /// <summary>
        /// Delegates to calneVo.Extensions.InverseBW for the given colour.
        /// </summary>
        internal static Color GetInverseColor(Color color, char key1, short key2)
        {
            return calneVo.Extensions.InverseBW(color);
        }

        internal static string GetIndicatorOutputName<T0>(T0 output, short key1, short key2) where T0 : TIndicatorOutput
        {
            return output.Name;
        }

        internal static void ResetInputPosition2<T0>(T0 control, short key1, short key2) where T0 : DevComponents.Editors.VisualControlBase
        {
            control.ResetInputPosition();
        }

        internal static void SetToolTipMode<T0>(T0 editor, MetodoPerMostrareToolTip mode, short key1, short key2) where T0 : torleDexScriptEditor
        {
            editor.MetodoToolTips = mode;
        }

        internal static void InsertTextFromSource<T0, T1>(T0 textBox, T1 text, bool jumpToCaret, short key1, int key2) where T0 : FastColoredTextBoxNS.FastColoredTextBox where T1 : class
        {
            textBox.InsertText((string)(object)text, jumpToCaret);
        }

        /// <summary>
        /// Because of the as cast, a script that reads back as some other type gives null rather
        /// than an exception.
        /// </summary>
        internal static IndicatorScript ReadIndicatorScript<T0>(T0 reader, short key1, int key2) where T0 : BinaryReader
        {
            return beeScripts.SerializationSupport.ReadIndicatorScript(reader) as IndicatorScript;
        }

        /// <summary>
        /// Assigns the value to DbParameter.Value as an object, so value types are boxed.
        /// </summary>
        internal static void SetParameterValue<T0, T1>(T0 parameter, T1 value, char key1, char key2) where T0 : DbParameter
        {
            parameter.Value = value;
        }

        /// <summary>
        /// Calls DbTransaction.Rollback on the transaction given, discarding its uncommitted
        /// changes.
        /// </summary>
        internal static void RollbackTransaction<T0>(T0 transaction, int key1, short key2) where T0 : DbTransaction
        {
            transaction.Rollback();
        }
    }
}

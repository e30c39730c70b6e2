// The alert editor (frmEditor opens it for *.trd files of the conditions folder): not in the source,
// written from its calls in frmEditor.ScriptFiles/.OpenEditors and the IEditor contract, in the way ctlEditorFunction edits
// a user function. It holds one AlertScript, whose condition is the text of its script editor.
// The proxy wrappers the obfuscated files call on it are in ctlEditorAlert.Wrappers.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using beeScriptEditor;
using beeScripts;
using beeUI;
using beeUserFunctionManager;
using brameDor;
using calneVo;
using DevComponents.DotNetBar;
using FastColoredTextBoxNS;

namespace jallaLix
{
    public partial class ctlEditorAlert : UserControl, IEditor
    {
        private AlertScript script = new AlertScript();
        private string currentPassword = string.Empty;
        private bool isModified;
        private List<string> dependencies = new List<string>();
        private beeDockContainerItem parentDocument;
        private readonly torleDexScriptEditor scriptEditor;
        private readonly Label lblVerify;

        public event TOnOpenScript OnOpenScript;
        public event TOnSaveScript OnSaveScript;
        public event torleDexScriptEditor.OpenUfnRequestedEventHandler OpenUfnRequested;

        public ctlEditorAlert()
        {
            scriptEditor = new torleDexScriptEditor { Dock = DockStyle.Fill };
            scriptEditor._MyUfM = GetUserFunctionManager('\0', 0);
            scriptEditor.OpenUfnRequested += (s, e) => OpenUfnRequested?.Invoke(s, e);
            scriptEditor.fct.TextChanged += (s, e) => isModified = true;
            lblVerify = new Label { Dock = DockStyle.Bottom, Height = 22 };
            Controls.Add(scriptEditor);
            Controls.Add(lblVerify);
            New();
        }

        public static void GetOpenFileParams(out string filter, out string fileName, out string initialDirectory)
        {
            filter = "*.trd|*.trd";
            fileName = string.Empty;
            initialDirectory = brameDorFolders.conditionsFolder;
        }

        /// <summary>An editor holding the alert of the file, or null when the file is missing or holds no alert.</summary>
        public static object NewFromFile(string fileName)
        {
            if (!File.Exists(fileName))
                return null;
            var editor = new ctlEditorAlert();
            if (!editor.LoadFile(fileName))
                return null;
            return editor;
        }

        private bool LoadFile(string fileName)
        {
            try
            {
                var file = ScriptBase.LoadEncriptedScriptBaseFromFile<AlertScript>(fileName, currentPassword);
                currentPassword = file.Get_UserPassword_Password() ?? string.Empty;
                SetScript(file.Get_ScriptBase());
                scriptEditor.Titolo = Path.GetFileNameWithoutExtension(fileName);
                return true;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
                return false;
            }
        }

        public void New()
        {
            CheckSave();
            script = new AlertScript();
            currentPassword = string.Empty;
            scriptEditor.fct.Text = string.Empty;
            scriptEditor.fct.ClearUndo();
            scriptEditor.Titolo = Resources.Editors.Common.LookupMessage();
            isModified = false;
        }

        public void Open()
        {
            if (OnOpenScript == null) return;
            GetOpenFileParams(out string filter, out string fileName, out string folder);
            string name = OnOpenScript(filter, fileName, string.Empty, folder);
            if (string.IsNullOrEmpty(name)) return;
            CheckSave();
            LoadFile(name);
        }

        private void SaveAs(string password)
        {
            if (OnSaveScript == null) return;
            if (!Verify(out string error))
            {
                ctlDebugEasyScriptWindows.ShowErrorDialog<string, IWin32Window, string>(Resources.Editors.ctlEditorAlert.GetErrorText(), error, true, null, 0, 0);
                return;
            }
            GetOpenFileParams(out string filter, out string _, out string folder);
            string fileName = OnSaveScript(filter, scriptEditor.Titolo + ".trd", string.Empty, folder);
            if (string.IsNullOrEmpty(fileName)) return;
            ScriptBase.SaveToFile(script, fileName, password);
            currentPassword = password;
            scriptEditor.Titolo = Path.GetFileNameWithoutExtension(fileName);
            if (parentDocument != null) parentDocument.Text = scriptEditor.Titolo;
            isModified = false;
            EditorFileList.ReloadAlerts();
        }

        public void Save() => SaveAs(string.Empty);

        public void SaveWithPassword()
        {
            using (var frmPassword = new frmScriptPassword())
            {
                frmPassword.Password = currentPassword;
                if (frmPassword.ShowDialog() != DialogResult.OK) return;
                SaveAs(frmPassword.Password);
            }
        }

        public void SaveWithPreviousPassword() => SaveAs(currentPassword);

        public void CheckSave()
        {
            EditorUtils.CheckToSave(isModified, Resources.Editors.ctlEditorAlert.GetWarningText(), Resources.Editors.ctlEditorAlert.GetPromptText(), Resources.Editors.ctlEditorAlert.GetCaptionText(), Resources.Editors.ctlEditorAlert.GetHintText(), this, HasPassword(), null);
        }

        public void Print() => scriptEditor.fct.Print();

        public void InsertText(string txt)
        {
            scriptEditor.fct.InsertText(txt, true);
            isModified = true;
        }

        public void Cut() { scriptEditor.fct.Cut(); isModified = true; }
        public void Copy() => scriptEditor.fct.Copy();
        public void Paste() { scriptEditor.fct.Paste(); isModified = true; }
        public void Undo() { scriptEditor.fct.Undo(); isModified = true; }
        public void Redo() { scriptEditor.fct.Redo(); isModified = true; }

        public void Search(string txt, ref bool tbFindChanged) => EditorUtils.RicercaTesto(txt, scriptEditor, ref tbFindChanged);

        /// <summary>Reads the parameters declared in the text into the alert, then verifies the script.</summary>
        public bool Verify(out string errMessage)
        {
            script.Script0 = scriptEditor.fct.Text;
            errMessage = IndicatorSerialization.ScriptParamParser.ParseParams(script.Script0, false, script, IndicatorSerialization.ScriptParamParser.IsInitialized, IndicatorSerialization.ScriptParamParser.IsPaused);
            if (string.IsNullOrEmpty(errMessage))
                errMessage = EditorUtils.Verifica(scriptEditor, script, out dependencies, out bool _);
            EditorUtils.SetVerify(lblVerify, errMessage);
            return string.IsNullOrEmpty(errMessage);
        }

        // F6 steps the other editors' tab pages (EditorUtils.SwitchTab); this editor has none (its script box and verify label), so nothing switches.
        public void SwitchTab() { }

        public void RegenerateAutocomplete(List<AutocompleteItem> ufn) => scriptEditor.GeneraMenuAutocompletamento(GetUserFunctionManager('\0', 0));

        public void ClearModifiedFlag() => isModified = false;

        public void SetTooltipFlag(bool enable) => scriptEditor.MetodoToolTips = enable ? MetodoPerMostrareToolTip.ConDalay : MetodoPerMostrareToolTip.Nessuno;

        public bool HasPassword() => !string.IsNullOrEmpty(currentPassword);

        public void SetScript(ScriptBase script)
        {
            if (!(script is AlertScript alert)) return;
            this.script = alert;
            scriptEditor.fct.Text = alert.Script0 ?? string.Empty;
            scriptEditor.fct.ClearUndo();
            isModified = false;
        }

        public void SetParentDocument(beeDockContainerItem doc) => parentDocument = doc;

        public beeDockContainerItem GetParentDocument() => parentDocument;

        public bool GetExportThisData(out ScriptBase fileObject, out string fileName, out List<string> dependencies)
        {
            fileObject = script;
            fileName = EditorFileList.GetAlertFileName(scriptEditor.Titolo);
            dependencies = this.dependencies;
            return Verify(out string _);
        }
    }
}

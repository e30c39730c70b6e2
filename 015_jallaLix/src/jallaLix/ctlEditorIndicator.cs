/*
 * Hosts a script editor for indicator scripts, together with eight output rows that each carry a
 * plot label and a color. The constructor builds a context object holding the current
 * IndicatorScript and the output controls, places the script editor in the form and wires its key,
 * text-change and open-function events. TryOpenScript loads a file into a given editor: it resets
 * the editor, reads the encrypted file and checks the stored password unless the admin check
 * passes. It then copies the script text, name, flags and outputs into the controls and records
 * the path. isModified, password and filePath are per-editor state that a successful open
 * rewrites.
 */
#pragma warning disable

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using beeScriptEditor;
using jallaLix.Resources.Editors;
using jallaLix.Resources.Forms;
using beeScripts;
using brameDor;
using System.Security.Cryptography;
using PrinoTec.EasyScript;
using System.Drawing;
using System.IO;
using jallaLix.Resources.Indicators;
using FastColoredTextBoxNS;
using calneVo;
using beeUI;
using beeUserFunctionManager;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IndicatorSerialization;

namespace jallaLix
{
    public partial class ctlEditorIndicator : UserControl, IEditor
    {
        /// <summary>
        /// Embedded editor whose fct text box holds the script source; TryOpenScript writes the
        /// loaded script text into it.
        /// </summary>
        torleDexScriptEditor scriptEditor;
        bool isModified = false;
        /// <summary>
        /// Path of the currently loaded file; TryOpenScript sets it only after a load fully
        /// succeeds.
        /// </summary>
        string filePath = String.Empty;
        /// <summary>
        /// Password read from the loaded file, or empty when the file has none.
        /// </summary>
        string password = String.Empty;

        TOnOpenScript openScriptHandler = null;
        torleDexScriptEditor.OpenUfnRequestedEventHandler openUfnRequestedHandler;
        List<string> dependencies = new List<string>();

        /// <summary>
        /// Twelve default plot colors; the constructor gives output i the color at index i, so only
        /// the first eight are assigned.
        /// </summary>
        static private Color[] indicatorColors = new Color[] { Color.Blue, Color.Red, Color.Fuchsia, Color.Gold, Color.Coral, Color.Chocolate, Color.DarkGreen, Color.DarkRed, Color.DimGray, Color.DodgerBlue, Color.Navy, Color.Yellow };

        beeDockContainerItem dockItem;
        System.ComponentModel.IContainer components;
        PanelEx mainPanel;
        DataGridViewTextBoxColumn keyColumn;
        DataGridViewTextBoxColumn nameColumn;
        DataGridViewTextBoxColumn valueColumn;
        PanelEx bottomPanel;
        beeTableLayoutPanel outputLayout;
        System.Windows.Forms.Label statusLabel;
        SuperTabControl tabControl;
        SuperTabItem editorTab;
        SuperTabItem settingsTab;
        PanelEx editorPanel;
        GroupPanel optionsGroup;
        TextBoxX editorTextBox;
        PanelEx editorPanel2;

        /// <summary>
        /// Shared holder for the current script and the panels, checkboxes, title label and output
        /// rows that TryOpenScript fills in.
        /// </summary>
        IndicatorSnapshot.IndicatorEditorControls context;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ctlEditorIndicator()
        {
            context = new IndicatorSnapshot.IndicatorEditorControls();
            context.Script = new beeScripts.IndicatorScript();
            filePath = string.Empty;
            password = string.Empty;
            // The array is created and attached to the context before InitializeComponent runs;
            // the loop below fills its eight slots.
            ctlIndicatorOutput[] outputs = new ctlIndicatorOutput[8];
            context.OutputControls = outputs;
            dependencies = new List<string>();

            // editorPanel, tabControl and outputLayout are used only after this call.
            InitializeComponent();

            scriptEditor = new beeScriptEditor.torleDexScriptEditor();
            scriptEditor.Dock = DockStyle.Fill;
            scriptEditor.DBConnection = PrinoTec.EasyScript.Script.beeDictionaryPath;

            scriptEditor._MyUfM = ctlEditorAlert.GetUserFunctionManager('\u034D', 781);
            scriptEditor.EnableContextMenu = true;
            scriptEditor.LinguaAutoCompletamento = LanguageSettings.CurrentLanguageID == LanguageSettings.Language.Italiano ? beeScriptEditor.torleDexScriptEditor.Lingua.Italiano : beeScriptEditor.torleDexScriptEditor.Lingua.Inglese;
            scriptEditor.MetodoToolTips = MetodoPerMostrareToolTip.ManualmenteDaScript;
            scriptEditor.ToolTipInterval = 0;
            scriptEditor.TootlsTreepBarVisible = false;
            scriptEditor.Titolo = Resources.Editors.ctlEditorIndicator.ResolveCachedString(14, 3, 1659748639);
            scriptEditor.fct.KeyDown += new KeyEventHandler(OnEditorKeyDown);
            scriptEditor.fct.TextChanged += new EventHandler<FastColoredTextBoxNS.TextChangedEventArgs>(OnEditorTextChanged);
            scriptEditor.OpenUfnRequested += new torleDexScriptEditor.OpenUfnRequestedEventHandler(RaiseOpenUfnRequested);
            scriptEditor.GeneraMenuAutocompletamento(ctlEditorAlert.GetUserFunctionManager('\u03DB', 923));
            this.editorPanel.Controls.Add(scriptEditor);

            // Each output row goes into column 0, row i of ButtonLayout, and its label gets a
            // 1-based suffix: i = 0 shows "1", i = 7 shows "8".
            for (int i = 0; i < 8; i++)
            {
                context.OutputControls[i] = new ctlIndicatorOutput();
                this.context.ButtonLayout.Controls.Add(context.OutputControls[i], 0, i);
                context.OutputControls[i].Dock = DockStyle.Fill;
                context.OutputControls[i].UseTextInput(true);
                context.OutputControls[i].lblPlot.Text = Resources.Editors.ctlIndicatorOutput.DecodeString(2, null, 630846386, null) + (i + 1);
                context.OutputControls[i].colorButton.SelectedColor = indicatorColors[i];
            }

            scriptEditor.LinguaAutoCompletamento = LanguageSettings.CurrentLanguageID == LanguageSettings.Language.Italiano ? torleDexScriptEditor.Lingua.Italiano : torleDexScriptEditor.Lingua.Inglese;

            tabControl.TabStripColor.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            // Chooses black on a light canvas and white on a dark one, split at a luminance of
            // 127, so the control box stays readable.
            tabControl.TabStripColor.ControlBoxDefault.Image = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? Color.Black : Color.White;

            tabControl.SelectedTabIndex = 0;
            // Hides ActiveCheck and collapses row 2 of MainLayout to zero height, so that part of
            // the layout takes no space.
            context.ActiveCheck.Visible = false;
            context.MainLayout.RowStyles[2].Height = 0;
            outputLayout.RowStyles[1].Height -= 26;
        }

        /// <summary>
        /// Returns true only when the file exists, the password step passes and a non-null
        /// IndicatorScript is obtained; on any false return filePath is left unchanged.
        /// </summary>
        private static bool TryOpenScript(ctlEditorIndicator editor, string fileName)
        { // 打开
            if (editor == null) return false;

            // New runs before the file checks, so it is called even when the method then returns
            // false for an empty or missing name.
            editor.New();

            if (string.IsNullOrEmpty(fileName)) return false;
            if (!File.Exists(fileName)) return false;

            object _script = beeScripts.ScriptBase.LoadEncriptedScriptBaseFromFile<beeScripts.IndicatorScript>(fileName, Resources.Editors.ctlEditorExpert.DecodeString(31, 6, 1311664556));
            // A non-empty value means the file is password protected.
            string _Password = ((beeScripts.EncriptedScriptBase<beeScripts.IndicatorScript>)_script).Get_UserPassword_Password() as string;

            if (!string.IsNullOrEmpty(_Password))
            { // 需要密码
                // When this check passes, the user is not prompted and the stored password is
                // shown in the title label instead.
                if (brameDor.frmIndicatorSearch.IsAdminUser(182, '\u00C2'))
                {
                    editor.context.TitleLabel.ForeColor = frmSignalNotification.GetForeColor(387, 483);
                    editor.context.TitleLabel.Text = Resources.Editors.ctlEditorExpert.DecodeString(31, 2, 1311665261) + _Password + Resources.Editors.ctlEditorExpert.DecodeString(24, 2, 1311665497);
                    editor.context.TitleLabel.Visible = true;
                }
                else
                {
                    using (frmScriptPassword _frm = new frmScriptPassword())
                    {
                        // Cancelling the dialog aborts the open without loading any script into
                        // the context.
                        if (_frm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return false;
                        }

                        // A wrong password shows a message box and aborts; only an exact string
                        // match lets the load continue.
                        if (_frm.Password != _Password)
                        {
                            ctlEditorFunction.ShowTaskMessageBox<IWin32Window, string, string>(Resources.Editors.Common.LookupText(), Resources.Editors.Common.LookupLabel(), true, null, 697, '\u02BA');
                            return false;
                        }
                    }
                }

                editor.context.Script = (_script as beeScripts.EncriptedScriptBase<beeScripts.IndicatorScript>).Get_ScriptBase() as IndicatorScript;
            }
            else
            {
                editor.context.Script = (IndicatorScript)((beeScripts.EncriptedScriptBase<beeScripts.IndicatorScript>)_script).Get_ScriptBase();
            }

            // A null script stops here, before any control or field is changed apart from the
            // reset done by New.
            if (editor.context.Script == null) return false;

            editor.scriptEditor.fct.Text = editor.context.Script.Script;
            // The text is assigned first and the flags afterwards, so the editor ends up
            // unmodified, with no undo history and the file's password.
            editor.isModified = false;
            editor.password = _Password;
            editor.scriptEditor.fct.ClearUndo();
            editor.scriptEditor.Titolo = frmSignalNotification.FormatText<string>(fileName, 744, 696);
            editor.UpdateTitle();
            editor.editorTextBox.Text = editor.context.Script.ShortName;
            editor.context.EnabledCheck.Checked = editor.context.Script.Overlay;
            editor.context.ActiveCheck.Checked = editor.context.Script.HumanReadableYScale;

            // All eight rows are cleared before the loaded outputs are applied, so rows beyond the
            // script's output count hold no values from an earlier script.
            for (int i = 0; i < 8; i++) editor.context.OutputControls[i].Clear();

            int _FndOut = editor.context.Script.Outputs.Count;

            for (int i = 0; i < _FndOut; i++)
            {
                editor.context.OutputControls[i].Initialize(editor.context.Script.Outputs[i]);
            }

            // Recorded last, so filePath only ever names a file that loaded completely.
            editor.filePath = fileName;
            return true;
        }
    }
}

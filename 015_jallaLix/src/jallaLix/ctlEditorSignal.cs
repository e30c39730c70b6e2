/*
 * Builds a user control that holds four script editors for one strategy script, and loads such a
 * script from an encrypted file into them. The constructor creates each editor with the same
 * sequence of setup calls, puts three of them in panels and the fourth in the tab panel held by
 * indicatorOutput, and hooks every editor's key, text and function-open events to shared handlers.
 * LoadScript resets the control, reads the file, asks for the script password unless the user is
 * an admin, then copies four script parts into the four editors and clears the modified flag and
 * undo history. F3, F5 and F6 are sent on to frmEditor.Instance or to tab switching.
 */
using calneVo;
using beeScripts;
using beeScriptEditor;
using brameDor;
using beeUserFunctionManager;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using FastColoredTextBoxNS;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace jallaLix
{
    public partial class ctlEditorSignal
        : UserControl, IEditor
    {
        /// <summary>
        /// Second of the four editors; it shows the text from GetStrategyScriptText and sits in
        /// secondEditorPanel. The first editor has no field of its own and is reached as
        /// indicatorOutput.tradingEditor.
        /// </summary>
        private torleDexScriptEditor primaryEditor;
        /// <summary>
        /// Third editor; it shows Script2_ExitLong and sits in thirdEditorPanel.
        /// </summary>
        private torleDexScriptEditor secondaryEditor;
        /// <summary>
        /// Fourth editor; it shows Script3_ExitShort and is added to indicatorOutput.tabPanel, not
        /// to one of this control's panels.
        /// </summary>
        private torleDexScriptEditor tertiaryEditor;
        /// <summary>
        /// Set to true by OnTextChanged on any edit in any of the four editors. LoadScript sets it
        /// back to false only after it has filled every editor.
        /// </summary>
        private bool isModified = false;
        /// <summary>
        /// OnOpenUfnRequested invokes this for all four editors. While it is null, those requests
        /// are dropped.
        /// </summary>
        private torleDexScriptEditor.OpenUfnRequestedEventHandler openUfnRequestedHandler;
        private PanelEx statusPanel;
        private System.Windows.Forms.Label statusLabel;
        private SuperTabControlPanel firstTabPanel;
        private PanelEx firstEditorPanel;
        private SuperTabItem firstTab;
        private SuperTabControlPanel secondTabPanel;
        private SuperTabItem lastTabItem;
        private SuperTabControlPanel thirdTabPanel;
        private PanelEx thirdEditorPanel;
        private PanelEx secondEditorPanel;
        /// <summary>
        /// Holds the loaded StrategyScript, the first editor, the tab control and its panel.
        /// LoadScript and the key handler both read this state.
        /// </summary>
        private ctlIndicatorOutput.TabState indicatorOutput;

        public ctlEditorSignal()
        {
            // indicatorOutput and its script, name and line list are set up before
            // InitializeComponent. This way they already exist when anything later reads them.
            this.indicatorOutput = new ctlIndicatorOutput.TabState();
            this.indicatorOutput.strategyScript = new StrategyScript();
            this.indicatorOutput.scriptName = String.Empty;
            this.indicatorOutput.scriptLines = new List<string>();

            // The panel fields used further down (firstEditorPanel, secondEditorPanel,
            // thirdEditorPanel) are read only after this call.
            InitializeComponent();

            // Each of the four editors gets the same sequence of calls. Among other settings, they
            // take a connection value from beeDictionaryPath, fill docking, a fixed location and
            // size, manual tool-tips, a hidden tools tree and a user function manager. The editors
            // differ in their control name and their second connection value.
            torleDexScriptEditor edt1 = new torleDexScriptEditor();
            Resources.Editors.Common.SetConnectionInfo<string, torleDexScriptEditor>(edt1, PrinoTec.EasyScript.Script.beeDictionaryPath, '\u0004', 34);
            ctlDebugEasyScriptWindows.SetDock<Control>(edt1, DockStyle.Fill, 827, 889);
            Resources.Forms.frmSignalNotification.SetContextMenuEnabled<torleDexScriptEditor>(edt1, true, 80, 45);
            Resources.Editors.ctlEditorAlert.SetControlForeColor<Control>(edt1, frmSignalNotification.GetForeColor(82, 48), 681, 675);
            // Italiano maps to torleDexScriptEditor.Lingua.Italiano, and every other language maps
            // to Inglese.
            Resources.Indicators.ScriptedIndicator.SetLinguaAutoCompletion<torleDexScriptEditor>(edt1, ctlIndicatorOutput.GetCurrentLanguage(913, 1000) == LanguageSettings.Language.Italiano ? torleDexScriptEditor.Lingua.Italiano : torleDexScriptEditor.Lingua.Inglese, 26, '\u001B');
            ctlDebugEasyScriptWindows.SetLocation<Control>(edt1, new Point(0, 0), 381, '\u0128');
            ctlEditorFunction.SetToolTipMode<torleDexScriptEditor>(edt1, MetodoPerMostrareToolTip.ManualmenteDaScript, 752, 723);
            Resources.Editors.Common.SetControlName<string, Control>(edt1, IndicatorSerialization.LookupException.LookupString(1351680702, 0, null), '\u01DC', 411);
            SetControlSize<Control>(edt1, new Size(746, 534), 615, 590);
            Resources.Editors.ctlEditorExpert.ApplyControlTabIndex<Control>(edt1, 0, 843, 891);
            Resources.Editors.Common.SetConnectionInfo<string, torleDexScriptEditor>(edt1, Resources.Editors.ctlEditorIndicator.ResolveCachedString(12, 1, 1659748637), '\u0097', 176);
            Resources.Editors.ctlEditorFunction.SetToolTipInterval<torleDexScriptEditor>(edt1, 0, 'm', ':');
            brameDor.frmIndicatorSearch.SetToolsTreeVisible<torleDexScriptEditor>(edt1, false, 197, 170);
            edt1._MyUfM = ctlEditorAlert.GetUserFunctionManager('\u032C', 876);

            this.indicatorOutput.tradingEditor = edt1;

            torleDexScriptEditor edt2 = new torleDexScriptEditor();
            Resources.Editors.Common.SetConnectionInfo<string, torleDexScriptEditor>(edt2, PrinoTec.EasyScript.Script.beeDictionaryPath, '\u03A3', 901);
            ctlDebugEasyScriptWindows.SetDock<Control>(edt2, DockStyle.Fill, 224, 162);
            Resources.Forms.frmSignalNotification.SetContextMenuEnabled<torleDexScriptEditor>(edt2, true, 27, 102);
            Resources.Editors.ctlEditorAlert.SetControlForeColor<Control>(edt2, frmSignalNotification.GetForeColor(226, 128), 145, 155);
            Resources.Indicators.ScriptedIndicator.SetLinguaAutoCompletion<torleDexScriptEditor>(edt2, ctlIndicatorOutput.GetCurrentLanguage(17, 104) == LanguageSettings.Language.Italiano ? torleDexScriptEditor.Lingua.Italiano : torleDexScriptEditor.Lingua.Inglese, 886, '\u0377');
            ctlDebugEasyScriptWindows.SetLocation<Control>(edt2, new Point(0, 0), 340, '\u0101');
            ctlEditorFunction.SetToolTipMode<torleDexScriptEditor>(edt2, MetodoPerMostrareToolTip.ManualmenteDaScript, 518, 549);
            Resources.Editors.Common.SetControlName<string, Control>(edt2, Resources.Editors.ctlEditorExpert.DecodeString(25, 0, 1311665225), '\u0152', 277);
            SetControlSize<Control>(edt2, new Size(746, 534), 518, 559);
            Resources.Editors.ctlEditorExpert.ApplyControlTabIndex<Control>(edt2, 0, 4, 52);
            Resources.Editors.Common.SetConnectionInfo<string, torleDexScriptEditor>(edt2, Resources.Editors.ctlEditorIndicator.ResolveCachedString(12, 3, 1659748639), '\u0091', 182);
            Resources.Editors.ctlEditorFunction.SetToolTipInterval<torleDexScriptEditor>(edt2, 0, '\u00B7', '\u03D0');
            brameDor.frmIndicatorSearch.SetToolsTreeVisible<torleDexScriptEditor>(edt2, false, 51, 92);
            edt2._MyUfM = ctlEditorAlert.GetUserFunctionManager('\u01EE', 430);

            this.primaryEditor = edt2;

            torleDexScriptEditor edt3 = new torleDexScriptEditor();
            Resources.Editors.Common.SetConnectionInfo<string, torleDexScriptEditor>(edt3, PrinoTec.EasyScript.Script.beeDictionaryPath, '\u0209', 559);
            ctlDebugEasyScriptWindows.SetDock<Control>(edt3, DockStyle.Fill, 459, 393);
            Resources.Forms.frmSignalNotification.SetContextMenuEnabled<torleDexScriptEditor>(edt3, true, 59, 70);
            Resources.Editors.ctlEditorAlert.SetControlForeColor<Control>(edt3, frmSignalNotification.GetForeColor(585, 555), 751, 741);
            Resources.Indicators.ScriptedIndicator.SetLinguaAutoCompletion<torleDexScriptEditor>(edt3, ctlIndicatorOutput.GetCurrentLanguage(894, 775) == LanguageSettings.Language.Italiano ? torleDexScriptEditor.Lingua.Italiano : torleDexScriptEditor.Lingua.Inglese, 315, '\u013A');
            ctlDebugEasyScriptWindows.SetLocation<Control>(edt3, new Point(0, 0), 329, '\u011C');
            ctlEditorFunction.SetToolTipMode<torleDexScriptEditor>(edt3, MetodoPerMostrareToolTip.ManualmenteDaScript, 44, 15);
            Resources.Editors.Common.SetControlName<string, Control>(edt3, Resources.Editors.ctlEditorExpert.DecodeString(27, 1, 1311665233), '\u02A2', 741);
            SetControlSize<Control>(edt3, new Size(746, 534), 108, 69);
            Resources.Editors.ctlEditorExpert.ApplyControlTabIndex<Control>(edt3, 0, 334, 382);
            Resources.Editors.Common.SetConnectionInfo<string, torleDexScriptEditor>(edt3, Resources.Editors.ctlEditorIndicator.ResolveCachedString(5, 8, 1659748628), '\u03A7', 896);
            Resources.Editors.ctlEditorFunction.SetToolTipInterval<torleDexScriptEditor>(edt3, 0, '\u0221', '\u0276');
            brameDor.frmIndicatorSearch.SetToolsTreeVisible<torleDexScriptEditor>(edt3, false, 156, 243);
            edt3._MyUfM = ctlEditorAlert.GetUserFunctionManager('\u02BB', 763);

            this.secondaryEditor = edt3;

            torleDexScriptEditor edt4 = new torleDexScriptEditor();
            Resources.Editors.Common.SetConnectionInfo<string, torleDexScriptEditor>(edt4, PrinoTec.EasyScript.Script.beeDictionaryPath, '\u0189', 431);
            ctlDebugEasyScriptWindows.SetDock<Control>(edt4, DockStyle.Fill, 15, 77);
            Resources.Forms.frmSignalNotification.SetContextMenuEnabled<torleDexScriptEditor>(edt4, true, 600, 549);
            Resources.Editors.ctlEditorAlert.SetControlForeColor<Control>(edt4, frmSignalNotification.GetForeColor(951, 981), 380, 374);
            Resources.Indicators.ScriptedIndicator.SetLinguaAutoCompletion<torleDexScriptEditor>(edt4, ctlIndicatorOutput.GetCurrentLanguage(758, 655) == LanguageSettings.Language.Italiano ? torleDexScriptEditor.Lingua.Italiano : torleDexScriptEditor.Lingua.Inglese, 556, '\u022D');
            ctlDebugEasyScriptWindows.SetLocation<Control>(edt4, new Point(0, 0), 207, '\u009A');
            ctlEditorFunction.SetToolTipMode<torleDexScriptEditor>(edt4, MetodoPerMostrareToolTip.ManualmenteDaScript, 223, 252);
            Resources.Editors.Common.SetControlName<string, Control>(edt4, Resources.Editors.ctlEditorExpert.DecodeString(1, 2, 1311665241), 'n', 41);
            SetControlSize<Control>(edt4, new Size(746, 534), 979, 1018);
            Resources.Editors.ctlEditorExpert.ApplyControlTabIndex<Control>(edt4, 0, 371, 323);
            Resources.Editors.Common.SetConnectionInfo<string, torleDexScriptEditor>(edt4, Resources.Editors.ctlEditorIndicator.ResolveCachedString(3, 1, 1659748637), '\u020B', 556);
            Resources.Editors.ctlEditorFunction.SetToolTipInterval<torleDexScriptEditor>(edt4, 0, '\u008E', '\u00D9');
            brameDor.frmIndicatorSearch.SetToolsTreeVisible<torleDexScriptEditor>(edt4, false, 21, 122);
            edt4._MyUfM = ctlEditorAlert.GetUserFunctionManager('\u03EE', 942);

            this.tertiaryEditor = edt4;

            // The editors are paired with containers in order. The first editor goes to
            // firstEditorPanel, the second to secondEditorPanel, the third to thirdEditorPanel and
            // the fourth to indicatorOutput.tabPanel.
            Resources.Editors.ctlEditorFunction.GetControlCollection<Control>(this.firstEditorPanel, 846, 774).Add(this.indicatorOutput.tradingEditor);
            Resources.Editors.ctlEditorFunction.GetControlCollection<Control>(this.secondEditorPanel, 435, 507).Add(this.primaryEditor);
            Resources.Editors.ctlEditorFunction.GetControlCollection<Control>(this.thirdEditorPanel, 76, 4).Add(this.secondaryEditor);
            this.indicatorOutput.tabPanel.Controls.Add(this.tertiaryEditor);

            // All four editors share these three handlers. An edit in any of them marks the whole
            // control modified, and a function-open request from any of them goes to the same
            // openUfnRequestedHandler.
            indicatorOutput.tradingEditor.fct.KeyUp += OnKeyUp;
            indicatorOutput.tradingEditor.fct.TextChanged += OnTextChanged;
            indicatorOutput.tradingEditor.OpenUfnRequested += OnOpenUfnRequested;

            primaryEditor.fct.KeyUp += OnKeyUp;
            primaryEditor.fct.TextChanged += OnTextChanged;
            primaryEditor.OpenUfnRequested += OnOpenUfnRequested;

            secondaryEditor.fct.KeyUp += OnKeyUp;
            secondaryEditor.fct.TextChanged += OnTextChanged;
            secondaryEditor.OpenUfnRequested += OnOpenUfnRequested;

            tertiaryEditor.fct.KeyUp += OnKeyUp;
            tertiaryEditor.fct.TextChanged += OnTextChanged;
            tertiaryEditor.OpenUfnRequested += OnOpenUfnRequested;

            // Each editor's autocompletion menu is built from the shared
            // UserFunctionManager.Instance. This happens after the per-editor _MyUfM assignments.
            indicatorOutput.tradingEditor.GeneraMenuAutocompletamento(UserFunctionManager.Instance);
            primaryEditor.GeneraMenuAutocompletamento(UserFunctionManager.Instance);
            secondaryEditor.GeneraMenuAutocompletamento(UserFunctionManager.Instance);
            tertiaryEditor.GeneraMenuAutocompletamento(UserFunctionManager.Instance);
           
            this.indicatorOutput.tabControl.TabStripColor.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            // The control-box colour is picked from the canvas brightness. If Luminance() returns
            // more than 127, it is black. A value of 200 gives Black, while 127 or 50 gives White.
            this.indicatorOutput.tabControl.TabStripColor.ControlBoxDefault.Image = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? Color.Black : Color.White;
            // The control opens on the first tab.
            this.indicatorOutput.tabControl.SelectedTabIndex = 0;

            // sourceEditor and tradingEditor point to the same editor object.
            this.indicatorOutput.sourceEditor = this.indicatorOutput.tradingEditor;

            // The autocompletion language is set once more for all four editors, this time from
            // LanguageSettings.CurrentLanguageID. As before, Italiano gives Italiano and any other
            // language gives Inglese.
            this.indicatorOutput.tradingEditor.LinguaAutoCompletamento = LanguageSettings.CurrentLanguageID == LanguageSettings.Language.Italiano ? torleDexScriptEditor.Lingua.Italiano : torleDexScriptEditor.Lingua.Inglese;
            this.primaryEditor.LinguaAutoCompletamento = LanguageSettings.CurrentLanguageID == LanguageSettings.Language.Italiano ? torleDexScriptEditor.Lingua.Italiano : torleDexScriptEditor.Lingua.Inglese;
            this.secondaryEditor.LinguaAutoCompletamento = LanguageSettings.CurrentLanguageID == LanguageSettings.Language.Italiano ? torleDexScriptEditor.Lingua.Italiano : torleDexScriptEditor.Lingua.Inglese;
            this.tertiaryEditor.LinguaAutoCompletamento = LanguageSettings.CurrentLanguageID == LanguageSettings.Language.Italiano ? torleDexScriptEditor.Lingua.Italiano : torleDexScriptEditor.Lingua.Inglese;
        }

        /// <summary>
        /// Returns true only after every check passes and the four script parts are in the editors.
        /// The checks run in order: non-null editor, non-empty file name, file exists, file
        /// decrypts to a StrategyScript, password accepted, and script body present.
        /// </summary>
        private static bool LoadScript(ctlEditorSignal editor, string fileName)
        {
            if (editor == null)
                return false;

            // New is called before the file name is checked. So whatever New does also happens
            // when the load then fails on an empty or missing file.
            editor.New();

            if (brameDor.SerializationSupport.IsNullOrEmptyString<string>(fileName, 'j', 31))
                return false;

            if (!ctlDebugEasyScriptWindows.FileExists<string>(fileName, '\u0259', 599))
                return false;

            // The file is read through an encrypted wrapper; the result is cast with "as", so a
            // file of another script type yields null here and the load returns false.
            EncriptedScriptBase<StrategyScript> encrypted = ScriptBase.LoadEncriptedScriptBaseFromFile<StrategyScript>(fileName, Resources.Editors.ctlEditorExpert.DecodeString(7, 5, 1311664559));
            if (encrypted == null)
                return false;
            string password = encrypted.Get_UserPassword_Password();

            // An empty stored password skips the prompt and admin handling entirely, and the load
            // goes straight on to the script body.
            if (!brameDor.SerializationSupport.IsNullOrEmptyString<string>(password, '\u027C', 521))
            {
                // When IsAdminUser returns true, no prompt is shown. Instead the status label gets
                // a new colour and text and is made visible.
                if (brameDor.frmIndicatorSearch.IsAdminUser(839, '\u0333'))
                {
                    Resources.Editors.ctlEditorAlert.SetControlForeColor<Control>(editor.statusLabel, frmSignalNotification.GetForeColor(123, 27), 50, 56);
                    Resources.Forms.frmSignalNotification.SetControlText<string, Control>(editor.statusLabel, Resources.Editors.ctlEditorFunction.ConcatReplaceText<string, string, string>(Resources.Editors.ctlEditorExpert.DecodeString(22, 6, 1311665257), password, Resources.Editors.ctlEditorExpert.DecodeString(2, 6, 1311665501), 825, 889), '\u039E', 916);
                    frmSignalNotification.SetVisible<Control>(editor.statusLabel, true, 939, '\u03A2');
                }
                else
                {
                    using (frmScriptPassword passwordForm = new frmScriptPassword())
                    {
                        // Cancelling or closing the password dialog with any result other than OK
                        // ends the load with false. The using block disposes the form on every
                        // path out, including these early returns.
                        if (Resources.Editors.ctlEditorAlert.ShowFormDialog<Form>(passwordForm, 683, 649) != DialogResult.OK)
                            return false;

                        // A typed password that differs from the stored one shows a message box
                        // and returns false. In that case nothing is copied into the editors.
                        if (AreNotEqual<string, string>(passwordForm.Password, password, 147, '\u0081'))
                        {
                            ctlEditorFunction.ShowTaskMessageBox<IWin32Window, string, string>(Resources.Editors.Common.LookupText(), Resources.Editors.Common.LookupLabel(), true, null, 427, '\u01A8');
                            return false;
                        }
                    }
                }
            }

            // The field is replaced before the null check. A null script body therefore leaves
            // indicatorOutput.strategyScript null when false is returned.
            editor.indicatorOutput.strategyScript = encrypted.Get_ScriptBase();
            if (editor.indicatorOutput.strategyScript == null)
                return false;

            // The four editors are filled in the same order they were built. The first gets the
            // buy script, the second GetStrategyScriptText, the third Script2_ExitLong and the
            // fourth Script3_ExitShort.
            Resources.Forms.frmSignalNotification.SetControlText<string, Control>(brameDor.SerializationSupport.GetEditorTextBox<torleDexScriptEditor>(editor.indicatorOutput.tradingEditor, 336, 333), Resources.Editors.ctlEditorAlert.GetBuyScript<StrategyScript>(editor.indicatorOutput.strategyScript, 50, 77), '\u00A1', 171);
            Resources.Forms.frmSignalNotification.SetControlText<string, Control>(brameDor.SerializationSupport.GetEditorTextBox<torleDexScriptEditor>(editor.primaryEditor, 785, 780), GetStrategyScriptText<StrategyScript>(editor.indicatorOutput.strategyScript, 203, 201), '\u02D7', 733);
            brameDor.SerializationSupport.GetEditorTextBox<torleDexScriptEditor>(editor.secondaryEditor, 563, 558).Text = editor.indicatorOutput.strategyScript.Script2_ExitLong;
            editor.tertiaryEditor.fct.Text = editor.indicatorOutput.strategyScript.Script3_ExitShort;

            // Filling the editors fires the TextChanged handlers wired in the constructor, which
            // set isModified to true. This reset must stay after the four text assignments.
            editor.isModified = false;
            editor.indicatorOutput.scriptName = password;

            // Clearing the undo history stops Undo from reverting an editor to the text it held
            // before the load.
            editor.indicatorOutput.tradingEditor.fct.ClearUndo();
            editor.primaryEditor.fct.ClearUndo();
            editor.secondaryEditor.fct.ClearUndo();
            editor.tertiaryEditor.fct.ClearUndo();

            // The title is the file name without its folder or extension, so "Trend.ext" becomes
            // "Trend". It is set before UpdateDocumentTitle runs.
            editor.indicatorOutput.tradingEditor.Titolo = Path.GetFileNameWithoutExtension(fileName);
            editor.UpdateDocumentTitle();
            return true;
        }

        private void OnOpenUfnRequested(object sender, torleDexScriptEditor.OpenUFNRequestedEventArg e)
        {
            // Events are only forwarded from the editors. The sender is the editor that raised the
            // request.
            openUfnRequestedHandler?.Invoke(sender, e);
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // The flag only goes to true here, and no edit ever clears it. LoadScript is the only
            // shown code that resets it.
            isModified = true;
        }

        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            // Only F3, F5 and F6 act, and every other key is ignored. F3 and F5 call
            // frmEditor.Instance's button handlers with null sender and arguments. F6 switches the
            // tab in indicatorOutput.tabControl.
            switch (GetKeyData<KeyEventArgs>(e, '\u03A9', 915))
            {
                case Keys.F3:
                    frmEditor.Instance.BtnSearch_Click(null, null);
                    break;
                case Keys.F5:
                    frmEditor.Instance.BtnVerify_Click(null, null);
                    break;
                case Keys.F6:
                    EditorUtils.SwitchTab(indicatorOutput.tabControl);
                    break;
            }
        }
    }
}

/*
 * Checks and loads the four script editors of a signal editing control (the trading editor held by
 * indicatorOutput plus the primary, secondary and tertiary editors) and builds such a control from
 * a file. Verify runs a fixed chain of checks: parameter parsing, then a variable check, then full
 * verification that also gathers script lines into indicatorOutput.scriptLines, then a
 * row-compliance check per editor. It stops at the first failure, selects the offending tab and
 * writes the message to statusLabel. SetScript resets the control through New before filling the
 * editors, and both SetScript and NewFromFile end with isModified false, so a freshly loaded
 * script does not count as edited.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brameDor;
using beeScripts;
using beeScriptEditor;
using calneVo;
using DevComponents.DotNetBar;
using IndicatorSerialization;

namespace jallaLix
{
    public partial class ctlEditorSignal : UserControl, IEditor
    {
        #region IEditor

        /// <summary>
        /// Verifica la correttezza di un foglio
        /// </summary>
        /// <param name="errMessage">Eventuale messaggio di errore</param>
        /// <returns>True se è tutto Ok</returns>
        public bool Verify(out string errMessage)
        {
            // Editors and tabs are paired by position, so index i in the loops below names both
            // the editor checked and the tab selected when it fails; reordering one array without
            // the other would select the wrong tab.
            torleDexScriptEditor[] editors = { indicatorOutput.tradingEditor, primaryEditor, secondaryEditor, tertiaryEditor };
            SuperTabItem[] tabs = { firstTab, indicatorOutput.secondTab, indicatorOutput.firstTab, lastTabItem };

            for (int index = 0; index < editors.Length; index++)
            {
                // Only the first editor, the trading editor, is parsed with the IsInitialized
                // flag, while the other three use IsCached; a non-empty result means failure.
                errMessage = ScriptParamParser.ParseParams(editors[index].fct.Text, false, indicatorOutput.strategyScript,
                    index == 0 ? ScriptParamParser.IsInitialized : ScriptParamParser.IsCached, ScriptParamParser.IsPaused);
                if (!string.IsNullOrEmpty(errMessage))
                {
                    // Here the tab is chosen by numeric index, whereas the later verification loop
                    // selects it through the tabs array.
                    indicatorOutput.tabControl.SelectedTabIndex = index;
                    EditorUtils.SetVerify(statusLabel, errMessage);
                    return false;
                }
            }

            // Runs only after every editor has parsed; the callee reports through tabIndex which
            // tab holds the error.
            errMessage = EditorUtils.VerificaVariabili(indicatorOutput.strategyScript, indicatorOutput.tradingEditor,
                primaryEditor, secondaryEditor, tertiaryEditor, out int tabIndex);
            if (!string.IsNullOrEmpty(errMessage))
            {
                indicatorOutput.tabControl.SelectedTabIndex = tabIndex;
                EditorUtils.SetVerify(statusLabel, errMessage);
                return false;
            }

            // Cleared before the loop so the list holds only lines from this run; a failure
            // partway through leaves it partly filled.
            indicatorOutput.scriptLines.Clear();

            for (int index = 0; index < editors.Length; index++)
            {
                // Empty editors are skipped, so they neither fail nor add lines.
                if (string.IsNullOrEmpty(editors[index].fct.Text)) continue;

                errMessage = EditorUtils.Verifica(editors[index], indicatorOutput.strategyScript, out List<string> lines, out bool _);
                if (!string.IsNullOrEmpty(errMessage))
                {
                    indicatorOutput.tabControl.SelectedTab = tabs[index];
                    EditorUtils.SetVerify(statusLabel, errMessage);
                    return false;
                }

                // A line is added only if it is not already present, so duplicates across editors
                // appear once, in first-seen order: editors yielding [a, b] and [b, c] give [a, b,
                // c]. A null list adds nothing.
                if (lines != null)
                    foreach (string line in lines)
                        if (!indicatorOutput.scriptLines.Contains(line)) indicatorOutput.scriptLines.Add(line);
            }

            // Each editor's text is split into rows with a decoded separator and passed to the
            // row-compliance check; any non-zero result fails verification, with a fixed tab per
            // editor: 0 trading, 1 primary, 2 secondary, 3 tertiary.
            if (PrinoTec.EasyScript.Script.VerifyMMErrorRowCompliance(new List<string>(calneVo.Extensions.StringListSplit(
                indicatorOutput.tradingEditor.fct.Text, Resources.Editors.ctlIndicatorOutput.DecodeString(8, null, 630845584, null),
                StringSplitOptions.None))) != 0)
            {
                indicatorOutput.tabControl.SelectedTabIndex = 0;
                errMessage = Resources.Editors.ctlIndicatorOutput.DecodeString(1, null, 630846235, null);
                EditorUtils.SetVerify(statusLabel, errMessage);
                return false;
            }

            if (PrinoTec.EasyScript.Script.VerifyMMErrorRowCompliance(new List<string>(calneVo.Extensions.StringListSplit(
                primaryEditor.fct.Text, Resources.Editors.ctlIndicatorOutput.DecodeString(0, null, 630845592, null),
                StringSplitOptions.None))) != 0)
            {
                indicatorOutput.tabControl.SelectedTabIndex = 1;
                errMessage = Resources.Editors.ctlIndicatorOutput.DecodeString(2, null, 630846232, null);
                EditorUtils.SetVerify(statusLabel, errMessage);
                return false;
            }

            if (PrinoTec.EasyScript.Script.VerifyMMErrorRowCompliance(new List<string>(calneVo.Extensions.StringListSplit(
                secondaryEditor.fct.Text, Resources.Editors.ctlIndicatorOutput.DecodeString(7, null, 630845599, null),
                StringSplitOptions.None))) != 0)
            {
                indicatorOutput.tabControl.SelectedTabIndex = 2;
                errMessage = Resources.Editors.ctlIndicatorOutput.DecodeString(6, null, 630846236, null);
                EditorUtils.SetVerify(statusLabel, errMessage);
                return false;
            }

            if (PrinoTec.EasyScript.Script.VerifyMMErrorRowCompliance(new List<string>(calneVo.Extensions.StringListSplit(
                tertiaryEditor.fct.Text, Resources.Editors.ctlIndicatorOutput.DecodeString(0, null, 630845592, null),
                StringSplitOptions.None))) != 0)
            {
                indicatorOutput.tabControl.SelectedTabIndex = 3;
                errMessage = Resources.Editors.ctlIndicatorOutput.DecodeString(7, null, 630846237, null);
                EditorUtils.SetVerify(statusLabel, errMessage);
                return false;
            }

            // Reached only when every check passed; errMessage is whatever the last passing check
            // returned, null or empty, and that value goes to the status label.
            EditorUtils.SetVerify(statusLabel, errMessage);
            return true;
        }

        public void SwitchTab()
        {
            EditorUtils.SwitchTab(indicatorOutput.tabControl);
        }

        public void RegenerateAutocomplete(List<FastColoredTextBoxNS.AutocompleteItem> ufn)
        {
        }

        public void ClearModifiedFlag()
        {
            isModified = false;
        }

        /// <summary>
        /// Attiva/disattiva il flag dei tooltip
        /// </summary>
        /// <param name="enable">True per attivare</param>
        public void SetTooltipFlag(bool enable)
        {
            // All four editors are switched together so tooltips behave the same in every tab.
            if (enable)
            {
                indicatorOutput.tradingEditor.MetodoToolTips = MetodoPerMostrareToolTip.MouseHover;
                primaryEditor.MetodoToolTips = MetodoPerMostrareToolTip.MouseHover;
                secondaryEditor.MetodoToolTips = MetodoPerMostrareToolTip.MouseHover;
                tertiaryEditor.MetodoToolTips = MetodoPerMostrareToolTip.MouseHover;
            }
            else
            {
                indicatorOutput.tradingEditor.MetodoToolTips = MetodoPerMostrareToolTip.Nessuno;

                primaryEditor.MetodoToolTips = MetodoPerMostrareToolTip.Nessuno;
                secondaryEditor.MetodoToolTips = MetodoPerMostrareToolTip.Nessuno;
                tertiaryEditor.MetodoToolTips = MetodoPerMostrareToolTip.Nessuno;
            }
        }

        /// <summary>
        /// The result depends only on whether indicatorOutput.scriptName is non-empty; no stored
        /// password is read here.
        /// </summary>
        public bool HasPassword() => !string.IsNullOrEmpty(indicatorOutput.scriptName);

        /// <summary>
        /// Carica uno script nei controlli dell'editor
        /// </summary>
        /// <param name="script">Script da cui caricare i valori</param>
        public void SetScript(ScriptBase script)
        {
            StrategyScript strategy;

            // New runs first, so a script that is not a StrategyScript leaves the control in its
            // reset state instead of keeping the previous contents.
            New();

            if ((strategy = script as StrategyScript) == null) return;

            // The trading, primary and secondary texts come from helper calls with fixed numeric
            // arguments; the tertiary editor takes Script3_ExitShort directly.
            indicatorOutput.tradingEditor.fct.Text = Resources.Editors.ctlEditorAlert.GetBuyScript(strategy, 153, 230);
            primaryEditor.fct.Text = GetStrategyScriptText(strategy, 948, 950);
            secondaryEditor.fct.Text = GetStrategyScriptText(strategy, 633, 634);
            tertiaryEditor.fct.Text = strategy.Script3_ExitShort;

            // Undo history is cleared after the text is assigned, so the user cannot undo back to
            // the text shown before loading.
            indicatorOutput.tradingEditor.fct.ClearUndo();
            primaryEditor.fct.ClearUndo();
            secondaryEditor.fct.ClearUndo();
            tertiaryEditor.fct.ClearUndo();

            // Reset after the editors are filled, so loading does not leave the control flagged as
            // edited.
            isModified = false;
        }

        #endregion

        #region static NewFromFile

        /// <summary>
        /// Ottiene un ctlEditorSignal a partire da un file
        /// </summary>
        /// <param name="evt">Handler da utilizzare per la richiesta di apertura file</param>
        /// <returns>Il controllo caricato, oppure null</returns>
        public static ctlEditorSignal NewFromFile(TOnOpenScript evt)
        {
            object fileName;
            ctlEditorSignal c;

            // Without a handler there is no way to ask for a file, so null is returned, the same
            // result as a failed load.
            if (evt == null) return null;
            // The handler receives the strategy folder and three decoded strings and returns an
            // object; a result that is not a string becomes null through the as cast below, and
            // LoadScript then decides the outcome.
            fileName = evt(brameDorFolders.strategyFolder,
                Resources.Editors.ctlEditorExpert.DecodeString(12, 5, 1311665292),
                Resources.Editors.ctlEditorIndicator.ResolveCachedString(14, 0, 1659748605),
                Resources.Editors.ctlEditorExpert.DecodeString(10, 8, 1311664546));
            c = new ctlEditorSignal();
            // When LoadScript fails, the new control is dropped and null is returned; on success
            // the modified flag is cleared before the control is handed back.
            if (!LoadScript(c, fileName as string)) return null;
            c.isModified = false;
            return c;
        }

        #endregion
    }
}

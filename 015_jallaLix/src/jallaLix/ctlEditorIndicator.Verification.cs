using System;
using System.Collections.Generic;
using System.Windows.Forms;
using beeUI;

using System.IO;
using brameDor;
using beeUserFunctionManager;
using beeScripts;
using beeScriptEditor;
using beeDictionary;
using zalneBex;
using IndicatorSerialization;

using FastColoredTextBoxNS;

namespace jallaLix
{
    /// <summary>
    /// Editor per la modifica di un indicatore.
    /// </summary>
    public partial class ctlEditorIndicator : UserControl, IEditor
    {
        /// <summary>
        /// Verificas the specified error message.
        /// </summary>
        /// <param name="errMessage">The error message.</param>
        /// <returns></returns>
        public bool Verify(out string errMessage)
        {
            //Controlla se la formula e' valida.
            //Sincronizzo i campi dello script
            errMessage = ScriptParamParser.ParseParams(brameDor.SerializationSupport.GetEditorTextBox(scriptEditor, 360, 373).Text, false, context.Script, ScriptParamParser.IsInitialized, ScriptParamParser.IsPaused);
            // The checks run in order and stop at the first failure; each failure writes its
            // message to the title label and returns false.
            if (!string.IsNullOrEmpty(errMessage))
            {
                EditorUtils.SetVerify(context.TitleLabel, errMessage);
                return false;
            }

            //Verifico che tutte le variabili siano state dichiarare nelle variabili di ingresso.
            int errorPosition = -1;
            errMessage = EditorUtils.VerificaVariabili(context.Script, scriptEditor, null, null, null, out errorPosition);

            if (!string.IsNullOrEmpty(errMessage))
            {
                // Brings the first tab forward so the user sees the code the variable error refers
                // to.
                tabControl.SelectedTabIndex = 0;
                EditorUtils.SetVerify(context.TitleLabel, errMessage);
                return false;
            }

            //Verifico le funzioni utente.
            bool missingFunctions;
            // This call also fills the dependencies field, so it is set even when verification
            // later fails on the outputs.
            errMessage = EditorUtils.Verifica(scriptEditor, context.Script, out dependencies, out missingFunctions);

            // Missing user functions are reported with their own message and take priority over
            // any other message Verify returned.
            if (missingFunctions)
            {
                EditorUtils.SetVerify(context.TitleLabel, jallaLix.Resources.Editors.ctlEditorIndicator.ResourceString11());
                return false;
            }

            if (!string.IsNullOrEmpty(errMessage))
            {
                EditorUtils.SetVerify(context.TitleLabel, errMessage);
                return false;
            }

            List<string> outputNames = CollectScriptNames();
            // An indicator must use at least one output; a null or empty list fails here before
            // the gap check.
            if (outputNames == null || outputNames.Count < 1)
            {
                errMessage = jallaLix.Resources.Editors.ctlEditorIndicator.ResourceString03();
                EditorUtils.SetVerify(context.TitleLabel, errMessage);
                return false;
            }

            outputNames.Sort();
            // One flag per output slot; the editor handles exactly eight outputs, matching the
            // eight output controls cleared in SetScript.
            bool[] usedOutputs = new bool[8];
            for (int i = 0; i < 8; i++)
                usedOutputs[i] = false;

            foreach (string name in outputNames)
            {
                // Each recognised output name marks its slot; names outside the eight known ones
                // are ignored, so they neither fill a slot nor cause an error.
                if (name == jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(8, 0, 1311665386)) usedOutputs[0] = true;
                else if (name == jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(18, 5, 1311665399)) usedOutputs[1] = true;
                else if (name == jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(18, 0, 1311665402)) usedOutputs[2] = true;
                else if (name == jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(25, 5, 1311662855)) usedOutputs[3] = true;
                else if (name == jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(29, 8, 1311662850)) usedOutputs[4] = true;
                else if (name == jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(3, 0, 1311662866)) usedOutputs[5] = true;
                else if (name == jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(24, 2, 1311662872)) usedOutputs[6] = true;
                else if (name == jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(27, 7, 1311662885)) usedOutputs[7] = true;
            }

            // Walking down from the highest used output, any unused lower slot is an error:
            // outputs must fill from slot 1 with no gaps. With slots 1, 2 and 4 used, i=3 finds
            // j=2 unused and the message gets 4 and 3 (one-based).
            for (int i = 7; i >= 0; i--)
            {
                if (!usedOutputs[i]) continue;

                for (int j = i - 1; j >= 0; j--)
                {
                    if (!usedOutputs[j])
                    {
                        errMessage = string.Format(jallaLix.Resources.Editors.ctlEditorIndicator.ResourceString13(), i + 1, j + 1);
                        EditorUtils.SetVerify(context.TitleLabel, errMessage);
                        return false;
                    }
                }
            }

            // On success errMessage is whatever the user-function check returned, which is null or
            // empty at this point.
            EditorUtils.SetVerify(context.TitleLabel, errMessage);
            return true;
        }

        /// <summary>
        /// Switches the tab.
        /// </summary>
        public void SwitchTab()
        {
            EditorUtils.SwitchTab(tabControl);
        }

        /// <summary>
        /// Regenerates the autocomplete.
        /// </summary>
        /// <param name="ufn">The ufn.</param>
        public void RegenerateAutocomplete(List<AutocompleteItem> ufn)
        {
            //Non utilizzato
        }

        /// <summary>
        /// Clears the modified flag.
        /// </summary>
        public void ClearModifiedFlag()
        {
            isModified = false;
        }

        /// <summary>
        /// Sets the tooltip flag.
        /// </summary>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        public void SetTooltipFlag(bool enable)
        {
            //In questo caso non sto usando funzioni utenti. Quindi dico di non mostrare i suggerimenti
            if (enable) scriptEditor.MetodoToolTips = beeScriptEditor.MetodoPerMostrareToolTip.ConDalay;
            else scriptEditor.MetodoToolTips = beeScriptEditor.MetodoPerMostrareToolTip.Nessuno;
        }

        /// <summary>
        /// Determines whether this instance has password.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance has password; otherwise, <c>false</c>.
        /// </returns>
        public bool HasPassword()
        {
            // A password counts as set only when it is non-empty; null and the empty string both
            // mean no password.
            return !string.IsNullOrEmpty(password);
        }

        /// <summary>
        /// Imposta questo editor affinche' mostri i dati dello script passato. 
        /// </summary>
        /// <param name="script">The script.</param>
        public void SetScript(ScriptBase script)
        {
            //Inizializzo tutto
            New();

            IndicatorScript sa = script as IndicatorScript;
            // A script that is not an IndicatorScript leaves the editor in the freshly reset state
            // from New().
            if (sa != null)
            {
                brameDor.SerializationSupport.GetEditorTextBox(scriptEditor, 544, 573).Text = IndicatorSnapshot.GetScript(sa, 229, 253);
                jallaLix.Resources.Editors.ctlEditorAlert.ClearUndoHistory(brameDor.SerializationSupport.GetEditorTextBox(scriptEditor, 872, 885), '\u0383', 982);
                editorTextBox.Text = ScriptArgumentParser.GetShortName(sa, 305, '\u0117');
                context.EnabledCheck.Checked = frmScriptPassword.GetOverlay(sa, 879, '\u035A');

                // All eight controls are cleared first so slots beyond the loaded script's output
                // count keep no values from a previous script.
                for (int i = 0; i < 8; i++)
                    context.OutputControls[i].Clear();

                int outputCount = sa.Outputs.Count;
                // Assumes the script has no more than eight outputs; a ninth would index past the
                // output controls.
                for (int i = 0; i < outputCount; i++)
                    context.OutputControls[i].Initialize(sa.Outputs[i]);
            }

            // Loading text into the editor can raise change events; the flag is reset afterwards
            // so a just-loaded script is not shown as modified.
            isModified = false;
        }

        /// <summary>
        /// Creates an indicator editor from a file selected with a dialog box.
        /// </summary>
        /// <returns>NULL if the user does not choose a file.</returns>
        public static ctlEditorIndicator NewFromFile(TOnOpenScript evt)
        {
            // Without an open callback there is no way to pick a file, so no editor is created.
            if (evt == null) return null;

            string filter = string.Format(jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(5, 6, 1659748566),
                jallaLix.Resources.Editors.ctlEditorIndicator.DefaultResourceString());
            object name = evt.Invoke(calneVo.brameDorFolders.indicatorFolder,
                filter,
                jallaLix.Resources.Editors.ctlEditorIndicator.ResourceString09(),
                jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(19, 8, 1311664546));

            IEditor res = new ctlEditorIndicator();
            // A cancelled dialog or an unreadable file yields null rather than an empty editor.
            if (!TryOpenScript((ctlEditorIndicator)res, name as string)) return null;

            ((ctlEditorIndicator)res).isModified = false;
            return res as ctlEditorIndicator;
        }

        /// <summary>
        /// Creates an indicator editor from a file.
        /// </summary>
        public static ctlEditorIndicator NewFromFile(string fileName)
        {
            // A missing file returns null without constructing an editor.
            if (!File.Exists(fileName)) return null;

            UserControl res = new ctlEditorIndicator();
            if (!TryOpenScript(res as ctlEditorIndicator, fileName)) return null;

            ((ctlEditorIndicator)res).isModified = false;
            return (ctlEditorIndicator)res;
        }

        /// <summary>
        /// Gets the open file parameters. Used by main form to properly set open file dialog.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="title">The title.</param>
        public static void GetOpenFileParams(out string folder, out string filter, out string title)
        {
            // Uses the same folder and filter as the dialog overload of NewFromFile, so both ways
            // of opening offer the same files.
            folder = calneVo.brameDorFolders.indicatorFolder;
            filter = string.Format(jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(12, 3, 1659748563),
                jallaLix.Resources.Editors.ctlEditorIndicator.DefaultResourceString());
            title = jallaLix.Resources.Editors.ctlEditorIndicator.ResourceString09();
        }

        protected override void Dispose(bool disposing)
        {
            // components exists only when the designer created components that need disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

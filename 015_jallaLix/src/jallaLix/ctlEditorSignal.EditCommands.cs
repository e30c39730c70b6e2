/*
 * Saves the signal strategy script and forwards the standard edit commands to the active script
 * editor. Both save methods follow the same path: they pass each of the four editors' text boxes
 * into indicatorOutput.strategyScript, call Verify, build a default name and a file filter, ask
 * the onSaveScript delegate for a file name, then write with ScriptBase.SaveToFile. They differ
 * only in where the third SaveToFile argument comes from: a dialog in SaveWithPassword, the stored
 * indicatorOutput.scriptName in SaveWithPreviousPassword. The edit commands (print, insert, cut,
 * copy, paste, undo, redo, search) all act on indicatorOutput.sourceEditor and do nothing while it
 * is null.
 */
using System;
using System.IO;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeScriptEditor;
using beeScripts;
using brameDor;
using FastColoredTextBoxNS;
using IndicatorSerialization;

namespace jallaLix
{
    public partial class ctlEditorSignal : UserControl, IEditor
    {
        public void SaveWithPassword()
        {
            // Without a delegate there is no way to get a target file name, so the method stops
            // before touching the script or showing any dialog.
            if (indicatorOutput.onSaveScript == null)
            {
                return;
            }

            // The four editors (trading, primary, secondary, tertiary) each hand their text box
            // value to strategyScript here, before Verify runs, so the script holds whatever these
            // calls store when it is checked.
            Resources.Indicators.ScriptedIndicator.SetScript0Buy<StrategyScript, string>(indicatorOutput.strategyScript, ctlEditorFunction.GetControlText<Control>(brameDor.SerializationSupport.GetEditorTextBox<torleDexScriptEditor>(indicatorOutput.tradingEditor, 211, 206), 912, 928), 458, 439);
            Resources.Editors.ctlEditorIndicator.ApplyScriptExitSettings<string, StrategyScript>(indicatorOutput.strategyScript, ctlEditorFunction.GetControlText<Control>(brameDor.SerializationSupport.GetEditorTextBox<torleDexScriptEditor>(primaryEditor, 518, 539), 962, 1010), 308, 'ŗ');
            Resources.Editors.ctlEditorIndicator.ApplyScript2ExitLong<string, StrategyScript>(indicatorOutput.strategyScript, ctlEditorFunction.GetControlText<Control>(brameDor.SerializationSupport.GetEditorTextBox<torleDexScriptEditor>(secondaryEditor, 47, 50), 308, 260), 31, 67);
            Resources.Editors.ctlEditorIndicator.ApplyScriptExitSettings<string, StrategyScript>(indicatorOutput.strategyScript, ctlEditorFunction.GetControlText<Control>(brameDor.SerializationSupport.GetEditorTextBox<torleDexScriptEditor>(tertiaryEditor, 251, 230), 794, 810), 467, 'Ʒ');

            string errorMessage;
            // When Verify fails, an error dialog is shown and nothing is written; the message
            // Verify returns in errorMessage is not passed to the dialog.
            if (!Verify(out errorMessage))
            {
                ctlDebugEasyScriptWindows.ShowErrorDialog<string, IWin32Window, string>(Resources.Editors.ctlEditorSignal.GetCaptionText(), Resources.Editors.ctlEditorSignal.GetPromptText(), true, null, 88, 11);
                return;
            }

            using (var frmscriptPassword = new frmScriptPassword())
            {
                // The dialog starts with the stored scriptName as its Password, and the value it
                // returns is what gets passed to SaveToFile and then stored back into scriptName.
                frmscriptPassword.Password = indicatorOutput.scriptName;
                // Any result other than OK cancels the save, leaving isModified, scriptName and
                // the title unchanged.
                if (Resources.Editors.ctlEditorAlert.ShowFormDialog<Form>(frmscriptPassword, 539, 569) != DialogResult.OK)
                {
                    return;
                }

                // The default name stays empty unless the trading editor's title differs from the
                // string returned by Common.LookupMessage; only then is it combined with a second
                // resolved string.
                string defaultName = string.Empty;
                if (AreNotEqual<string, string>(LookupException.GetEditorTitle<torleDexScriptEditor>(indicatorOutput.tradingEditor, 778, 829), Resources.Editors.Common.LookupMessage(), 81, 'C'))
                {
                    defaultName = frmIndicatorSearch.CombinePath<string, string>(LookupException.GetEditorTitle<torleDexScriptEditor>(indicatorOutput.tradingEditor, 454, 497), Resources.Editors.ctlEditorIndicator.ResolveCachedString(2, 6, 1659748648), 'β', 941);
                }

                string filter = ctlEditorFunction.FormatLocalized<string, object>(Resources.Editors.ctlEditorIndicator.ResolveCachedString(8, 0, 1659748588), Resources.Editors.ctlEditorSignal.GetLabelText(), '@', 21);
                // The delegate receives the strategy folder, the filter, a title and the default
                // name; a null or empty result is treated as a cancelled save.
                string fileName = indicatorOutput.onSaveScript.Invoke(brameDorFolders.strategyFolder, filter, Resources.Editors.ctlEditorSignal.GetTitleText(), defaultName);
                if (string.IsNullOrEmpty(fileName))
                {
                    return;
                }

                // A failed write is logged and the method returns, so the editor stays marked as
                // modified and keeps its title when the file was not written.
                try
                {
                    ScriptBase.SaveToFile<StrategyScript>(indicatorOutput.strategyScript, fileName, frmscriptPassword.Password);
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                    return;
                }

                // These updates run only after a successful write: the modified flag is cleared,
                // the dialog's value is kept in scriptName for later saves, and the trading
                // editor's title becomes the file name without its extension, for example
                // "C:\x\MySignal.ext" gives "MySignal".
                isModified = false;
                indicatorOutput.scriptName = frmscriptPassword.Password;
                indicatorOutput.tradingEditor.Titolo = Path.GetFileNameWithoutExtension(fileName);
                UpdateDocumentTitle();
            }
        }

        /// <summary>
        /// Follows the same steps as SaveWithPassword but shows no password dialog and passes the
        /// stored scriptName to SaveToFile unchanged.
        /// </summary>
        public void SaveWithPreviousPassword()
        {
            if (indicatorOutput.onSaveScript == null)
            {
                return;
            }

            // As in SaveWithPassword, all four editors feed strategyScript before Verify is
            // called.
            Resources.Indicators.ScriptedIndicator.SetScript0Buy<StrategyScript, string>(indicatorOutput.strategyScript, ctlEditorFunction.GetControlText<Control>(brameDor.SerializationSupport.GetEditorTextBox<torleDexScriptEditor>(indicatorOutput.tradingEditor, 821, 808), 549, 533), 692, 713);
            Resources.Editors.ctlEditorIndicator.ApplyScriptExitSettings<string, StrategyScript>(indicatorOutput.strategyScript, ctlEditorFunction.GetControlText<Control>(brameDor.SerializationSupport.GetEditorTextBox<torleDexScriptEditor>(primaryEditor, 747, 758), 767, 719), 31, '|');
            Resources.Editors.ctlEditorIndicator.ApplyScript2ExitLong<string, StrategyScript>(indicatorOutput.strategyScript, ctlEditorFunction.GetControlText<Control>(brameDor.SerializationSupport.GetEditorTextBox<torleDexScriptEditor>(secondaryEditor, 529, 524), 526, 574), 890, 806);
            Resources.Editors.ctlEditorIndicator.ApplyScriptExitSettings<string, StrategyScript>(indicatorOutput.strategyScript, ctlEditorFunction.GetControlText<Control>(brameDor.SerializationSupport.GetEditorTextBox<torleDexScriptEditor>(tertiaryEditor, 588, 593), 726, 742), 389, 'ǡ');

            string errorMessage;
            if (!Verify(out errorMessage))
            {
                ctlDebugEasyScriptWindows.ShowErrorDialog<string, IWin32Window, string>(Resources.Editors.ctlEditorSignal.GetCaptionText(), Resources.Editors.ctlEditorSignal.GetPromptText(), true, null, 941, 1022);
                return;
            }

            string defaultName = string.Empty;
            if (AreNotEqual<string, string>(LookupException.GetEditorTitle<torleDexScriptEditor>(indicatorOutput.tradingEditor, 777, 830), Resources.Editors.Common.LookupMessage(), 89, 'K'))
            {
                defaultName = frmIndicatorSearch.CombinePath<string, string>(LookupException.GetEditorTitle<torleDexScriptEditor>(indicatorOutput.tradingEditor, 426, 413), Resources.Editors.ctlEditorIndicator.ResolveCachedString(3, 5, 1659748651), 'ć', 280);
            }

            // Unlike SaveWithPassword, this filter is built with string.Format, with the signal
            // label text as its only format argument.
            string filter = string.Format(Resources.Editors.ctlEditorIndicator.ResolveCachedString(14, 5, 1659748585), Resources.Editors.ctlEditorSignal.GetLabelText());
            string fileName = indicatorOutput.onSaveScript.Invoke(brameDorFolders.strategyFolder, filter, Resources.Editors.ctlEditorSignal.GetTitleText(), defaultName);
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            // If the write throws, the exception is logged and the method returns, so isModified
            // and the editor title keep their earlier values.
            try
            {
                ScriptBase.SaveToFile<StrategyScript>(indicatorOutput.strategyScript, fileName, indicatorOutput.scriptName);
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return;
            }

            // scriptName is not reassigned here because the value already stored in it is the one
            // just used for the write.
            isModified = false;
            indicatorOutput.tradingEditor.Titolo = Path.GetFileNameWithoutExtension(fileName);
            UpdateDocumentTitle();
        }

        #region
        /// <summary>
        /// Gathers the caption strings for the save prompt and passes them to
        /// EditorUtils.CheckToSave with the current modified flag.
        /// </summary>
        public void CheckSave()
        {
            string title = Resources.Editors.ctlEditorSignal.GetTitleText();
            // The content text is the localized tooltip format string filled with the trading
            // editor's title.
            string content = ctlEditorFunction.FormatLocalized<string, object>(Resources.Editors.ctlEditorSignal.GetTooltipText(), LookupException.GetEditorTitle<torleDexScriptEditor>(indicatorOutput.tradingEditor, 763, 716), 'α', 996);
            string footer = Resources.Editors.ctlEditorSignal.GetFooterText();
            string header = Resources.Editors.ctlEditorSignal.GetHeaderText();
            // The seventh argument is true only when a scriptName is already stored.
            EditorUtils.CheckToSave(
                isModified,
                title,
                content,
                footer,
                header,
                this,
                !string.IsNullOrEmpty(indicatorOutput.scriptName),
                null
            );
        }

        public void Print()
        {
            // Each edit command below begins with this guard, because every one of them goes
            // through indicatorOutput.sourceEditor.
            if (indicatorOutput.sourceEditor == null)
            {
                return;
            }

            brameDor.SerializationSupport.GetEditorTextBox<torleDexScriptEditor>(indicatorOutput.sourceEditor, 75, 86).Print();
        }

        public void InsertText(string txt)
        {
            if (indicatorOutput.sourceEditor == null)
            {
                return;
            }

            // The inserted text counts as an edit, so the control is marked modified after the
            // insert call.
            ctlEditorFunction.InsertTextFromSource<FastColoredTextBox, string>(brameDor.SerializationSupport.GetEditorTextBox<torleDexScriptEditor>(indicatorOutput.sourceEditor, 511, 482), txt, true, 1019, 928);
            isModified = true;
        }

        public void Cut()
        {
            if (indicatorOutput.sourceEditor == null)
            {
                return;
            }
            
            // With no selected text the method returns early, so isModified is left as it was and
            // Cut is not called.
            if (brameDor.SerializationSupport.IsNullOrEmptyString<string>(GetSelectedText<FastColoredTextBox>(brameDor.SerializationSupport.GetEditorTextBox<torleDexScriptEditor>(indicatorOutput.sourceEditor, 873, 884), 'ĉ', 329), '͠', 789))
            {
                return;
            }

            isModified = true;
            // Cut goes to the editor's fct member directly instead of through GetEditorTextBox as
            // Print and Paste do.
            indicatorOutput.sourceEditor.fct.Cut();
        }

        public void Copy()
        {
            if (indicatorOutput.sourceEditor == null)
            {
                return;
            }
            
            // As in Cut, an empty selection ends the method before the flag or the clipboard is
            // touched.
            if (brameDor.SerializationSupport.IsNullOrEmptyString<string>(GetSelectedText<FastColoredTextBox>(brameDor.SerializationSupport.GetEditorTextBox<torleDexScriptEditor>(indicatorOutput.sourceEditor, 769, 796), 'ʊ', 714), 'ο', 970))
            {
                return;
            }

            isModified = true;
            indicatorOutput.sourceEditor.fct.Copy();
        }

        public void Paste()
        {
            // The flag is set before the null guard, so it is set even when there is no source
            // editor.
            isModified = true;
            if (indicatorOutput.sourceEditor == null)
            {
                return;
            }

            brameDor.SerializationSupport.GetEditorTextBox<torleDexScriptEditor>(indicatorOutput.sourceEditor, 109, 112).Paste();
        }

        public void Undo()
        {
            isModified = true;
            if (indicatorOutput.sourceEditor == null)
            {
                return;
            }

            brameDor.SerializationSupport.GetEditorTextBox<torleDexScriptEditor>(indicatorOutput.sourceEditor, 542, 515).Undo();
        }

        public void Redo()
        {
            isModified = true;
            if (indicatorOutput.sourceEditor == null)
            {
                return;
            }

            brameDor.SerializationSupport.GetEditorTextBox<torleDexScriptEditor>(indicatorOutput.sourceEditor, 341, 328).Redo();
        }

        public void Search(string txt, ref bool tbFindChanged)
        {
            if (indicatorOutput.sourceEditor == null)
            {
                return;
            }

            // The flag is passed by ref, so any change RicercaTesto makes to it reaches the
            // caller's variable.
            EditorUtils.RicercaTesto(txt, indicatorOutput.sourceEditor, ref tbFindChanged);
        }
        #endregion
    }
}

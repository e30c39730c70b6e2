/*
 * Saves the indicator script being edited and forwards the text editing commands to the embedded
 * editor. Both save methods copy the editor text, short name, script type and check-box states
 * into context.Script and rebuild its output list from the active output controls. They then
 * verify the script, ask SaveHandler for a target path, refuse paths under a protected subfolder
 * of the indicator folder for non-admin users, and finally write the file and reset the modified
 * flag, title and file path. SaveWithPassword first asks for a password in a dialog and keeps it,
 * while SaveWithPreviousPassword reuses the stored one. The insert, clipboard and undo commands
 * call scriptEditor.fct and mark the editor modified.
 */
using System;
using System.Windows.Forms;

using brameDor;

using System.IO;
using DevComponents.DotNetBar;
using zalneBex;

using IndicatorResources = jallaLix.Resources.Editors.ctlEditorIndicator;
using ExpertResources = jallaLix.Resources.Editors.ctlEditorExpert;
using CommonResources = jallaLix.Resources.Editors.Common;
using ScriptedIndicatorHelpers = jallaLix.Resources.Indicators.ScriptedIndicator;

namespace jallaLix
{
    public partial class ctlEditorIndicator : UserControl, IEditor
    {
        /// <summary>
        /// Saves after prompting for a password. The password entered becomes the stored one only
        /// when the file is written successfully.
        /// </summary>
        public void SaveWithPassword()
        {
            // Without a SaveHandler no target can be chosen, so the method returns before copying
            // anything into the script.
            if (this.context.SaveHandler == null)
            {
                return;
            }

            this.ApplyPanelState();
            frmScriptPassword.SetScriptText(this.context.Script, this.scriptEditor.fct.Text, 686, 743);
            CommonResources.SetShortName(this.context.Script, this.editorTextBox.Text, 'Ȑ', 'ȳ');
            IndicatorSerialization.IndicatorSnapshot.SetIndicatorType(this.context.Script, beeScripts.IndicatorScript.TIndicatorType.EasyScript, '\u0083', 145);
            ScriptedIndicatorHelpers.ConfigureIndicator(this.context.Script, this.context.EnabledCheck.Checked, 134, 254);
            ScriptedIndicatorHelpers.ConfigureIndicator(this.context.Script, this.context.ActiveCheck.Checked, 1007, 918);

            // Outputs is cleared before rebuilding so that outputs from an earlier save are not
            // duplicated. Only active controls are added, in index order; if controls 1 and 4 are
            // active, the list holds two outputs in that order. The loop needs OutputControls to
            // hold at least eight entries.
            this.context.Script.Outputs.Clear();
            for (int i = 0; i < 8; i++)
            {
                if (this.context.OutputControls[i].Active)
                {
                    this.context.Script.Outputs.Add((beeScripts.TIndicatorOutput)this.context.OutputControls[i].GetSettings());
                }
            }

            string message;
            // Verification runs before the password dialog, so a script that fails it never
            // prompts for a password.
            if (!this.Verify(out message))
            {
                ctlDebugEasyScriptWindows.ShowErrorDialog<string, IWin32Window, string>(IndicatorResources.ResourceString07(), IndicatorResources.ResourceString08(), true, null, 569, 618);
                return;
            }

            using (frmScriptPassword form = new frmScriptPassword())
            {
                // The dialog opens pre-filled with the last stored password. Cancelling leaves
                // context.Script updated from the controls, but no file is written and isModified
                // is unchanged.
                form.Password = this.password;
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The indicator folder is the default location until a file has been saved; after
                // that, the last file's directory is used.
                string folder = calneVo.brameDorFolders.indicatorFolder;
                if (!string.IsNullOrEmpty(this.filePath))
                {
                    folder = Path.GetDirectoryName(this.filePath);
                }

                string subFolder = string.Empty;
                if (this.scriptEditor.Titolo != CommonResources.LookupMessage())
                {
                    subFolder = Path.Combine(this.scriptEditor.Titolo, IndicatorResources.ResolveCachedString(14, 4, 1659748569));
                }

                string name = string.Format(IndicatorResources.ResolveCachedString(10, 3, 1659748563), IndicatorResources.DefaultResourceString());
                string newItem = this.context.SaveHandler(folder, name, IndicatorResources.ResourceString10(), subFolder);
                // A null or empty result from SaveHandler means no target was chosen.
                if (string.IsNullOrEmpty(newItem))
                {
                    return;
                }

                // For non-admin users, the loop walks up the parent directories of the chosen
                // file. For example, with indicatorFolder\P\x\a as the file and P as the protected
                // name, it checks indicatorFolder\P\x, then indicatorFolder\P, which matches, so
                // the save is refused. The comparison is an exact string match, and the loop ends
                // when GetDirectoryName returns null or empty at the root.
                if (!brameDor.frmIndicatorSearch.IsAdminUser(545, 'ɕ'))
                {
                    string directory = Path.GetDirectoryName(newItem);
                    string protectedFolder = Path.Combine(calneVo.brameDorFolders.indicatorFolder, IndicatorSerialization.LookupException.LookupString(1351680936, 3, null));
                    bool isProtected = false;
                    while (!string.IsNullOrEmpty(directory))
                    {
                        if (directory != protectedFolder)
                        {
                            directory = Path.GetDirectoryName(directory);
                        }
                        else
                        {
                            isProtected = true;
                            break;
                        }
                    }

                    if (isProtected)
                    {
                        beeUI.beeDialogs.ShowTaskError(IndicatorResources.ResourceString01(), IndicatorResources.ResourceString02(), true, null);
                        return;
                    }
                }

                try
                {
                    // If writing fails, the error is logged and the method returns, so isModified,
                    // password, title and filePath keep their old values.
                    beeScripts.ScriptBase.SaveToFile<beeScripts.IndicatorScript>(this.context.Script, newItem, form.Password);
                }
                catch (Exception exception)
                {
                    Logger.Main.Error(ExpertResources.DecodeString(10, 8, 1311665289), exception);
                    return;
                }
                this.isModified = false;
                // Keeping the password lets SaveWithPreviousPassword reuse it and lets CheckSave
                // know that one exists.
                this.password = form.Password;
                this.scriptEditor.Titolo = Path.GetFileNameWithoutExtension(newItem);
                this.UpdateTitle();
                this.filePath = newItem;
            }
        }

        /// <summary>
        /// Follows the same steps as SaveWithPassword but shows no dialog and encrypts with the
        /// stored password. Only the enabled flag is passed to ConfigureIndicator here.
        /// </summary>
        public void SaveWithPreviousPassword()
        {
            if (this.context.SaveHandler == null)
            {
                return;
            }

            this.ApplyPanelState();
            frmScriptPassword.SetScriptText(this.context.Script, this.scriptEditor.fct.Text, 967, 1015);
            CommonResources.SetShortName(this.context.Script, this.editorTextBox.Text, 'Ǒ', 'ǲ');
            IndicatorSerialization.IndicatorSnapshot.SetIndicatorType(this.context.Script, beeScripts.IndicatorScript.TIndicatorType.EasyScript, '̹', 811);
            ScriptedIndicatorHelpers.ConfigureIndicator(this.context.Script, this.context.EnabledCheck.Checked, 631, 527);

            this.context.Script.Outputs.Clear();
            for (int i = 0; i < 8; i++)
            {
                if (this.context.OutputControls[i].Active)
                {
                    this.context.Script.Outputs.Add((beeScripts.TIndicatorOutput)this.context.OutputControls[i].GetSettings());
                }
            }

            string message;
            // A failed verification returns before any folder or SaveHandler call, so nothing is
            // written.
            if (!this.Verify(out message))
            {
                ctlDebugEasyScriptWindows.ShowErrorDialog<string, IWin32Window, string>(IndicatorResources.ResourceString07(), IndicatorResources.ResourceString08(), true, null, 956, 1007);
                return;
            }

            string folder = calneVo.brameDorFolders.indicatorFolder;
            if (!string.IsNullOrEmpty(this.filePath))
            {
                folder = Path.GetDirectoryName(this.filePath);
            }

            string subFolder = string.Empty;
            if (this.scriptEditor.Titolo != CommonResources.LookupMessage())
            {
                subFolder = Path.Combine(this.scriptEditor.Titolo, IndicatorResources.ResolveCachedString(13, 7, 1659748570));
            }

            string name = string.Format(IndicatorResources.ResolveCachedString(5, 6, 1659748566), IndicatorResources.DefaultResourceString());
            string newItem = this.context.SaveHandler(folder, name, IndicatorResources.ResourceString10(), subFolder);
            if (string.IsNullOrEmpty(newItem))
            {
                return;
            }

            // Uses the same protected-folder walk as SaveWithPassword, rejecting any target whose
            // ancestor directories include the protected subfolder.
            if (!brameDor.frmIndicatorSearch.IsAdminUser(1013, '\u0381'))
            {
                string directory = Path.GetDirectoryName(newItem);
                string protectedFolder = Path.Combine(calneVo.brameDorFolders.indicatorFolder, IndicatorSerialization.LookupException.LookupString(1351680940, 7, null));
                bool isProtected = false;
                while (!string.IsNullOrEmpty(directory))
                {
                    if (directory != protectedFolder)
                    {
                        directory = Path.GetDirectoryName(directory);
                    }
                    else
                    {
                        isProtected = true;
                        break;
                    }
                }

                if (isProtected)
                {
                    beeUI.beeDialogs.ShowTaskError(IndicatorResources.ResourceString01(), IndicatorResources.ResourceString02(), true, null);
                    return;
                }
            }

            try
            {
                // The stored password is used unchanged. On failure, the exception is logged and
                // the editor state is left untouched.
                beeScripts.ScriptBase.SaveToFile<beeScripts.IndicatorScript>(this.context.Script, newItem, this.password);
            }
            catch (Exception exception)
            {
                Logger.Main.Error(exception);
                return;
            }
            this.isModified = false;
            this.scriptEditor.Titolo = Path.GetFileNameWithoutExtension(newItem);
            this.UpdateTitle();
            this.filePath = newItem;
        }

        public void CheckSave()
        {
            // Passes the modified flag, a prompt containing the current title, and whether a
            // password is stored to EditorUtils.CheckToSave, with this control as the editor.
            EditorUtils.CheckToSave(this.isModified, IndicatorResources.ResourceString10(), string.Format(IndicatorResources.ResourceString04(), this.scriptEditor.Titolo), IndicatorResources.ResourceString06(), IndicatorResources.ResourceString05(), this, !string.IsNullOrEmpty(this.password), null);
        }

        public void Print()
        {
            this.scriptEditor.fct.Print();
        }

        public void InsertText(string txt)
        {
            // Inserted text always marks the editor modified.
            this.scriptEditor.fct.InsertText(txt, true);
            this.isModified = true;
        }

        public void Cut()
        {
            // Cut and Copy return early on an empty selection, so they set isModified only when
            // text is selected.
            if (string.IsNullOrEmpty(this.scriptEditor.fct.SelectedText))
            {
                return;
            }
            this.isModified = true;
            this.scriptEditor.fct.Cut();
        }

        public void Copy()
        {
            if (string.IsNullOrEmpty(this.scriptEditor.fct.SelectedText))
            {
                return;
            }
            this.isModified = true;
            this.scriptEditor.fct.Copy();
        }

        public void Paste()
        {
            // Paste, Undo and Redo set isModified without checking whether the clipboard or
            // history had anything to apply.
            this.isModified = true;
            this.scriptEditor.fct.Paste();
        }

        public void Undo()
        {
            this.isModified = true;
            this.scriptEditor.fct.Undo();
        }

        public void Redo()
        {
            this.isModified = true;
            this.scriptEditor.fct.Redo();
        }

        public void Search(string txt, ref bool tbFindChanged)
        {
            // tbFindChanged is passed by reference so that EditorUtils.RicercaTesto can update the
            // caller's flag.
            EditorUtils.RicercaTesto(txt, this.scriptEditor, ref tbFindChanged);
        }
    }
}

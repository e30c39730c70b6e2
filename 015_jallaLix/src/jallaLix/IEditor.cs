/*
 * Defines what a script editor must provide: file handling including password-protected saves,
 * clipboard and undo editing, search, verification, autocomplete and tooltip control, a link to
 * its dock container document, export data, and events for opening and saving scripts.
 */
using System.Collections.Generic;
using beeScriptEditor;
using beeScripts;
using FastColoredTextBoxNS;
using beeUI;

namespace jallaLix
{
    public interface IEditor
    {
        void New();
        void Open();
        void Save();
        void SaveWithPassword();
        void SaveWithPreviousPassword();
        void CheckSave();
        void Print();
        void InsertText(string txt);
        void Cut();
        void Copy();
        void Paste();
        void Undo();
        void Redo();
        /// <summary>
        /// The flag is passed by reference, so an implementation can both read and change the
        /// caller's find-changed state.
        /// </summary>
        void Search(string txt, ref bool tbFindChanged);
        bool Verify(out string errMessage);
        void SwitchTab();
        void RegenerateAutocomplete(List<AutocompleteItem> ufn);
        void ClearModifiedFlag();
        void SetTooltipFlag(bool enable);
        bool HasPassword();
        void SetScript(ScriptBase script);
        void SetParentDocument(beeDockContainerItem doc);
        beeUI.beeDockContainerItem GetParentDocument();
        /// <summary>
        /// Returns a success flag and passes the script, its file name and its dependency list back
        /// through out parameters.
        /// </summary>
        bool GetExportThisData(out ScriptBase fileObject, out string fileName, out List<string> dependencies);
        event TOnOpenScript OnOpenScript;
        event TOnSaveScript OnSaveScript;
        event torleDexScriptEditor.OpenUfnRequestedEventHandler OpenUfnRequested;
    }
}

// The editors' open/save file prompts and the autocomplete refresh callback: not in the source, written
// from their calls (frmEditor.ScriptFiles).
namespace jallaLix
{
    public delegate string TOnOpenScript(string filter, string FileName, string Title, string InitialDirectory);

    public delegate string TOnSaveScript(string filter, string FileName, string Title, string InitialDirectory);

    public delegate void RegenerateAutocompleteHandler(object sender);
}

// The editors' open/save file prompts: not in the source, written from their calls (frmEditor.5 handlers).
namespace jallaLix
{
    public delegate string TOnOpenScript(string filter, string FileName, string Title, string InitialDirectory);

    public delegate string TOnSaveScript(string filter, string FileName, string Title, string InitialDirectory);
}

namespace App.OptionStrategyEditors
{
    // Not in the source: only the member the views call so far (the editor control itself is in no file).
    internal partial class OptionStrategyEditor
    {
        internal static bool IsBlank(string text, int key1, char key2)
        {
            return string.IsNullOrEmpty(text);
        }
    }
}

using FastColoredTextBoxNS;

namespace beeScriptEditor
{
    /// <summary>A code snippet offered in the context menu, with the range of the word it was asked for.</summary>
    public class beeSnippet
    {
        public int id_codesnippet;
        public string name;
        public string codesnippettext;
        public string objname_for_tooltip;
        public Range MyRange;
    }
}

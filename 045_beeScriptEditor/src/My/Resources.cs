// The editor's resource files (menu images and the item translations) are not in the source:
// the images are null and every translation lookup falls back as the editor's code says.
using System.Drawing;

namespace beeScriptEditor.My.Resources
{
    internal static class Images
    {
        internal static Bitmap AggiungiBookmark => null;
        internal static Bitmap ClonaECommeenta => null;
        internal static Bitmap ClonaRIGHE => null;
        internal static Bitmap CommentaSelezione => null;
        internal static Bitmap Copia => null;
        internal static Bitmap Incolla => null;
        internal static Bitmap RimuoviBookmark => null;
        internal static Bitmap RimuoviCommentoSelezione => null;
        internal static Bitmap SelezionaTutto => null;
        internal static Bitmap Taglia => null;
        internal static Bitmap Trova => null;
        internal static Bitmap TrovaESostituisci => null;
        internal static Bitmap Undo => null;
        internal static Bitmap beeSnippet => null;
        internal static Bitmap redo => null;
    }

    internal static class lng_Ita { }
    internal static class lng_Eng { }
    internal static class lng_Es { }
    internal static class lng_DE { }
    internal static class lng_Default { }
}

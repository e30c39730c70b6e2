// Resource texts and decoders the start's code reads from resource/proxy classes no file holds;
// their string tables are not in the source, so they return no text.

namespace brameDor.Resources.Forms
{
    // A resource class in no file (the Italian form's texts): its table is not in the source.
    internal static partial class frmMain_it
    {
        internal static string DecodeString(int id, int salt, int length)
        {
            return string.Empty;
        }
    }
}

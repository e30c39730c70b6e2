// Not in the source: proxy wrapper the obfuscated callers name on this class; the trailing arguments are
// obfuscation and are ignored.
using System.IO;
using calneVo;

namespace IxroLio.Search.Engine
{
    public partial class SearchReferenceLegExpiries
    {
        /// <summary>Reads one LoadSave block from the reader into the stream.</summary>
        internal static void Ⴍ<T0, T1>(T0 reader, T1 stream, char key, char check) where T0 : BinaryReader where T1 : MemoryStream
            => LoadSave.Read(reader, stream);
    }
}

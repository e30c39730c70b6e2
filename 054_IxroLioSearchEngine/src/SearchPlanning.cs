// Not in the source: the class that obfuscated callers name for these proxy wrappers; the trailing
// arguments are obfuscation and are ignored.
using System.IO;
using calneVo;

namespace IxroLio.Search.Engine
{
    public partial class SearchPlanning
    {
        /// <summary>Writes the stream as one LoadSave block to the writer.</summary>
        internal static void Write<T0, T1>(T1 writer, T0 stream, char key, int check) where T0 : MemoryStream where T1 : BinaryWriter
            => LoadSave.Write(writer, stream);
    }
}

// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
namespace lorriTix
{
    public partial class ctlSpreadViewComplete
    {
        internal static System.DateTime OffsetTime(ref System.DateTime origin, double seconds, int key1, int key2)
        {
            return origin.AddSeconds(seconds);
        }

        // Reads the block its writers put with ctlSpreadViewControl.WriteWithStream (LoadSave.Write).
        internal static void ReadState<T0>(T0 reader, System.IO.MemoryStream stream, int key1, char key2) where T0 : System.IO.BinaryReader
        {
            calneVo.LoadSave.Read(reader, stream);
        }
    }
}

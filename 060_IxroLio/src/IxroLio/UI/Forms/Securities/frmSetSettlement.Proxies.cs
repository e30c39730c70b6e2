using System.IO;

namespace IxroLio.UI.Forms.Securities
{
    public partial class frmSetSettlement
    {
        internal static void LoadFromStream<T0, T1>(T1 reader, T0 buffer, char key1, int key2) where T0 : MemoryStream where T1 : BinaryReader
        {
            calneVo.LoadSave.Read(reader, buffer);
        }

        /// <summary>The resource table this resolver would serve is not in the source, so it registers nothing.</summary>
        internal static void RegisterResourceResolver()
        {
        }

        // Key types the string decoders are called with.
        internal sealed class SettlementLabel
        {
        }
    }
}

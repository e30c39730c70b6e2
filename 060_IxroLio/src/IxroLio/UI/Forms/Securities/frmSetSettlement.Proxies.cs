using System.IO;

namespace IxroLio.UI.Forms.Securities
{
    public partial class frmSetSettlement
    {
        internal static void LoadFromStream<T0, T1>(T1 reader, T0 buffer, char key1, int key2) where T0 : MemoryStream where T1 : BinaryReader
        {
            calneVo.LoadSave.Read(reader, buffer);
        }
    }
}

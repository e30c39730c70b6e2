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

        /// <summary>The cursor the legs grid shows while it is not a comparison grid (a guess: its cells open
        /// the order ticket and the colour form on a click, so the hand; the source does not name it).</summary>
        internal static System.Windows.Forms.Cursor GetAlternateCursor(char key1, int key2)
        {
            return System.Windows.Forms.Cursors.Hand;
        }
    }
}

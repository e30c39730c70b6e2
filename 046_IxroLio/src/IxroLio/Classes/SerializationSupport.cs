/*
 * Extension methods that write a WorkspaceData after a boolean null marker and read it back in the
 * same order, so each read must match an earlier write.
 */
using System.IO;

namespace IxroLio.Classes
{
    public static class SerializationSupport
    {
        public static void Write(this BinaryWriter bw, WorkspaceData d)
        {
            if (bw == null)
                return;

            if (d == null)
            {
                bw.Write(true);
                return;
            }

            bw.Write(false);
            d.SaveBinaryWriter(bw);
        }

        public static WorkspaceData ReadWorkspaceData(this BinaryReader br)
        {
            if (br == null)
                return null;

            // A true marker means a null value was written with no body, so nothing more is read.
            if (br.ReadBoolean())
                return null;

            return WorkspaceData.ReadBinaryReader(br);
        }
    }
}

/*
 * Extension methods write a ScriptedIndicator to a binary stream after a leading boolean that
 * marks null, and read it back in the same order, so each Write must pair with
 * ReadScriptedIndicator at the same position.
 */
using System.IO;
using brameDor;

namespace brameDor
{
    public static partial class SerializationSupport
    {
        public static void Write(this BinaryWriter bw, ScriptedIndicator i)
        {
            if(bw == null)
            {
                return;
            }

            if(i == null)
            {
                // True marks a null indicator, and no body follows it.
                bw.Write(true);
            }
            else
            {
                bw.Write(false);
                i.SaveBinaryWriter(bw);
            }
        }

        public static ScriptedIndicator ReadScriptedIndicator(this BinaryReader br)
        {
            if(br == null)
            {
                return null;
            }

            // A true flag means a null was written, so no indicator bytes are read.
            if(br.ReadBoolean())
            {
                return null;
            }

            return ScriptedIndicator.ReadBinaryReader(br);
        }
    }
}

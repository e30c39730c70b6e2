/*
 * Persists one boolean flag as a framed binary block. Serialize writes a magic number, a version
 * and the flag into a memory buffer passed to calneVo.LoadSave.Write. Deserialize reads the block
 * back through calneVo.LoadSave.Read, checks the magic number and rebuilds an instance. A static
 * constructor prepares a shared default with the flag true.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using DevComponents.DotNetBar;
using fenviLin.Func;
using System.Collections.Concurrent;
namespace fenviLin
{
    [Serializable]
    public class Gantt_Functions
    {
        public bool ShowAtMarket;
        private static Gantt_Functions DefaultGantt_Functions;
        #region Serialization

        private const Int32 MAGIC_NUMBER = 233894776;
        private const Int32 BINARYWRITER_VERSION = 1;


        /// <summary>
        /// Writes nothing when writer is null.
        /// </summary>
        internal void Serialize(System.IO.BinaryWriter writer)
        {
            if (writer != null)
            {
                using (var ms = new MemoryStream())
                using (var mw = new System.IO.BinaryWriter(ms))
                {



                    // Write the header 
                    mw.Write(MAGIC_NUMBER);
                    mw.Write(BINARYWRITER_VERSION);

                    // write the data 
                    mw.Write(this.ShowAtMarket);

                    // Write the data to the original stream 
                    calneVo.LoadSave.Write(writer, ms);
                }

            }
        }

        static Gantt_Functions()
        {
            DefaultGantt_Functions = new Gantt_Functions();
            DefaultGantt_Functions.ShowAtMarket = true;
        }

        /// <summary>
        /// Returns the same shared instance on every call, typed as object.
        /// </summary>
        public static object GetDefault
        {
            get
            {
                return DefaultGantt_Functions;
            }
        }

        internal static Gantt_Functions Deserialize(System.IO.BinaryReader reader)
        {

            Gantt_Functions retVal = default(Gantt_Functions);
            

            if (reader == null)
            {
                retVal = null;
                return retVal;
            }

            using (var ms = new MemoryStream())
            {
                calneVo.LoadSave.Read(reader, ms);
                // Rewinds the buffer LoadSave.Read filled so parsing starts at the magic number.
                ms.Seek(0, SeekOrigin.Begin);

                using (var mr = new BinaryReader(ms))
                {

                    // A header mismatch returns null instead of throwing.
                    if (mr.ReadInt32() != MAGIC_NUMBER)
                    {
                        retVal = null;
                        return retVal;
                    }
                    // Reads the version only to skip past it; its value is not checked.
                    mr.ReadInt32();
                    // read the data 
                    retVal = new Gantt_Functions();
                    retVal.ShowAtMarket = mr.ReadBoolean();

                }

            }


            return retVal;
        }
        #endregion

    }
}

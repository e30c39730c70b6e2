/*
 * Wraps a generator curve and a forward curve so they can be saved as bytes and restored later.
 * Saving writes a magic number and a version, then both curves, into an inner memory stream that
 * is handed to the outer writer; SaveToStreamBinary runs this into a fresh stream and returns its
 * bytes as a list. Reading reverses the path: ReadFromStreamBinary loads the list into a stream
 * and calls ReadBinaryReader, which checks the magic number and reads the curves in the order they
 * were written. The list-based methods and ReadBinaryReader report failures as null.
 */
using zalneBex;
using calneVo;
using ForwardTestUi;
using System;
using System.IO;

namespace IxroLio.WhatIf
{
    [Serializable]
    public class WhatIfExtensionData
    {
        protected GeneratorCurve m_curve;

        public GeneratorCurve Curve
        {
            get { return m_curve; }
        }

        protected ForwardCurve m_forwardCurve;

        public ForwardCurve ForwardCurve
        {
            get { return m_forwardCurve; }
        }

        /// <summary>
        /// Stores the given references as they are; the curves are not read or changed here.
        /// </summary>
        public WhatIfExtensionData(ref GeneratorCurve gen, ref ForwardCurve forw)
        {
            this.m_curve = gen;
            this.m_forwardCurve = forw;
        }

        #region "Binary Serialization"



        /// <summary>
        /// Written first in each saved block; a block whose first integer differs is read back as
        /// null.
        /// </summary>
        private const int MAGIC_NUMBER = 827910661;
        private const int BINARYWRITER_VERSION = 1;

        
        /// <summary>
        /// Used only by ReadBinaryReader, which fills both fields after the header check passes.
        /// </summary>
        private WhatIfExtensionData()
        {
            m_curve = null;
            m_forwardCurve = null;
        }

        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            // A null writer makes saving a silent no-op.
            if(bw == null)
                return;
                
            // The curves are built in a separate memory stream so the whole block reaches the
            // outer writer in one call.
            using(MemoryStream ms = new MemoryStream())
            using (BinaryWriter bwCurves = new BinaryWriter(ms))
            {
                bwCurves.Write(MAGIC_NUMBER); //magic number
                bwCurves.Write(BINARYWRITER_VERSION);  //Version
                
                // Generator curve first, then forward curve; ReadBinaryReader must read them in
                // this same order.
                ChartHelper.WriteGeneratorCurve(bwCurves, m_curve);
                ChartHelper.WriteForwardCurve(bwCurves, m_forwardCurve);

                bw.Write(ms);

            }

        }

        internal static WhatIfExtensionData ReadBinaryReader(BinaryReader br)
        {
            WhatIfExtensionData obj;
            try
            {
                if (br == null)
                {
                    return null;
                }
                
                using (MemoryStream ms = new MemoryStream())
                using (BinaryReader brS = new BinaryReader(ms))
                {

                    br.Read(ms);
                    // Rewinds so the inner reader starts at the magic number, not at the end of
                    // the copied data.
                    ms.Seek(0, SeekOrigin.Begin);
                
                    if (brS.ReadInt32() != MAGIC_NUMBER)
                    {
                        return null;
                    }

                    int version = brS.ReadInt32();

                    WhatIfExtensionData m_obj = new WhatIfExtensionData();
                    m_obj.m_curve = ChartHelper.ReadGeneratorCurve(brS);
                    m_obj.m_forwardCurve = ChartHelper.ReadForwardCurve(brS);

                    obj = m_obj;
                }

            }
            catch
            {
                // Any read error, such as truncated data, gives null instead of an exception.
                obj = null;
            }

            return obj;
        }
        
        public System.Collections.Generic.List<byte> SaveToStreamBinary()
        {
            byte[] temp;
            try
            {

                using (MemoryStream ms = new MemoryStream())
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    this.SaveBinaryWriter(bw);
                    // An empty stream means nothing was saved, which is returned as null rather
                    // than as an empty list.
                    if (ms.Length <= 0)
                        return null;
                    
                    // Writing left the position at the end, so it is rewound before the bytes are
                    // copied out.
                    ms.Seek(0, SeekOrigin.Begin);

                    temp = new byte[ms.Length];
                    ms.Read(temp, 0, (int)ms.Length);
                    return new System.Collections.Generic.List<byte>(temp);
                }

            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                return null;
            }
        }

        public static WhatIfExtensionData ReadFromStreamBinary(System.Collections.Generic.List<byte> data)
        {
            WhatIfExtensionData wf;
            try
            {
                if (data == null)
                {
                    return null;
                }

                // An empty list returns null before any stream work.
                if (data.Count < 1)
                {
                    return null;
                }
                
                using (MemoryStream ms = new MemoryStream())
                using (BinaryReader br = new BinaryReader(ms))
                {


                    ms.Write(data.ToArray(), 0, data.Count);
                    // Rewinds so ReadBinaryReader reads from the first byte.
                    ms.Seek(0, SeekOrigin.Begin);
                    wf = WhatIfExtensionData.ReadBinaryReader(br);
                    return wf;

                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so the caller only sees null.
                Logger.Iceberg.Error(ex);
                wf = null;
            }
            return wf;

        }
#endregion

    }
}

/*
 * Stores a Guid identifier, TPO parameters and a chart selection, and converts them to and from a
 * binary record. Write builds the record in a memory stream and hands it to DoubleUtil.WriteBlock;
 * Read gets it back through DoubleUtil.ReadBlock and reads the fields in the same order. The
 * static constructor runs VolumeByPriceParameters.Initialize before the type is first used.
 */
using StockChartDX;
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace ChartRendering
{
    #region Class AssemblyResolver


    internal sealed partial class AssemblyResolver
    {
        [System.Security.SecuritySafeCritical]
        static AssemblyResolver()
        {
            VolumeByPriceParameters.Initialize();
        }

        /// <summary>
        /// Passes the event args and fixed arguments to ResolveEmbeddedAssembly and casts its
        /// result to Assembly.
        /// </summary>
        internal static System.Reflection.Assembly ResolveAssembly(object sender, ResolveEventArgs resolveEventArgs_1)
        {
            return (System.Reflection.Assembly)ResolveEmbeddedAssembly(resolveEventArgs_1, "04e6dcc6-3c97-42ad-a559-28da4eaa1bd9", 24210, 167, typeof(ResourceStrings));
        }

        public System.Guid Identifier = System.Guid.Empty;

        public TPOParameters TpoParameters;

        public DataFeed.ChartSelection Selection;

        #region Method Write


        /// <summary>
        /// A null writer writes nothing.
        /// </summary>
        internal void Write(BinaryWriter binaryWriter_0)
        {
            if (binaryWriter_0 == null)
            {
                return;
            }
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
                {
                    // The leading marker and the 1 after it are what Read checks for and then
                    // skips.
                    binaryWriter.Write(670339605);
                    binaryWriter.Write(1);
                    // ToByteArray always yields 16 bytes, which matches the ReadBytes(16) in Read.
                    binaryWriter.Write(Identifier.ToByteArray());
                    ChartExtensions.WriteTpoParameters(binaryWriter, TpoParameters);
                    ColoredAreaData.WriteChartSelection(binaryWriter, Selection);
                    // The record goes to the caller's writer only after every field is in the
                    // memory stream.
                    DoubleUtil.WriteBlock(binaryWriter_0, memoryStream);
                }
            }
        }
        #endregion

        #region Method Read


        /// <summary>
        /// Returns null for a null reader or a wrong marker.
        /// </summary>
        internal static AssemblyResolver Read(BinaryReader binaryReader_0)
        {
            if (binaryReader_0 == null)
            {
                return null;
            }
            using (MemoryStream memoryStream = new MemoryStream())
            {
                DoubleUtil.ReadBlock(binaryReader_0, memoryStream);
                // Rewinds so reading starts at the first byte of the block.
                memoryStream.Seek(0L, SeekOrigin.Begin);
                using (BinaryReader binaryReader = new BinaryReader(memoryStream))
                {
                    if (binaryReader.ReadInt32() != 670339605)
                    {
                        return null;
                    }
                    // The version value is read only to advance past it.
                    binaryReader.ReadInt32();
                    // The fields must be read in the order Write stored them. The cast gives null
                    // TpoParameters if the stored parameters are another type.
                    return new AssemblyResolver
                    {
                        Identifier = new System.Guid(binaryReader.ReadBytes(16)),
                        TpoParameters = (PriceStyleParametersSerialization.ReadPriceStyleParameters(binaryReader) as TPOParameters),
                        Selection = CandlesParameters.ReadChartSelection(binaryReader)
                    };
                }
            }
        }
        #endregion
    }
    #endregion
}

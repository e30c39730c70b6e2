/*
 * Saves and restores a strike step and a symbol selection as one framed binary record. Saving
 * writes a magic number, a version and both fields into a private memory buffer, then passes that
 * buffer with the outer writer to a helper. Loading has a helper fill a buffer from the outer
 * reader, rewinds it, checks the magic number and reads the fields back in the same order.
 */
using DataFeed;
using PremiumIntelligenceUi;
using System.IO;
using System.Windows.Forms;

namespace IxroLio.Tools
{
    public class DpdWorkspaceData
    {
        double dy;
        public double StrikeStep
        {
            get
            {
                return dy;
            }
            set
            {
                dy = value;
            }
        }
        SymbolSelection dz;
        public SymbolSelection Symbol
        {
            get
            {
                return dz;
            }
            set
            {
                dz = value;
            }
        }

        /// <summary>
        /// Defaults leave StrikeStep as NaN and Symbol as null until a caller sets them.
        /// </summary>
        public DpdWorkspaceData()
        {
            StrikeStep = double.NaN;
            Symbol = null;
        }



        const int MAGIC_NUMBER = 572047426;
        const int BINARYWRITER_VERSION = 1;

        /// <summary>
        /// A null writer makes this return without writing anything.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(ms))
                {
                    // The field order written here must match the read order in ReadBinaryReader.
                    writer.Write(MAGIC_NUMBER);
                    writer.Write(BINARYWRITER_VERSION);

                    writer.Write(StrikeStep);
                    writer.Write(Symbol);

                    ctlOptionEvaluator.WriteStream(bw, ms, 46, '1');
                }
            }
        }

        /// <summary>
        /// Returns null when the reader is null or the magic number does not match.
        /// </summary>
        internal static DpdWorkspaceData ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
                return null;

            using (MemoryStream ms = new MemoryStream())
            {
                LongShortPremiumIntelligence.PIEntry.ReadStream(br, ms, '\u01D7', 397);

                // Rewinding is needed because filling the buffer leaves its position at the end,
                // so reads would find no data.
                ms.Seek(0, SeekOrigin.Begin);

                using (BinaryReader reader = new BinaryReader(ms))
                {
                    if (FrmExportSettings.ReadInt32Value<BinaryReader>(reader, 264, '\u0102') != MAGIC_NUMBER)
                        return null;

                    // version
                    FrmExportSettings.ReadInt32Value<BinaryReader>(reader, 837, '\u034F');

                    return new DpdWorkspaceData()
                    {
                        StrikeStep = FrmExportSettings.ReadDoubleValue<BinaryReader>(reader, 286, 293),
                        Symbol = PayoffChartPanel.ReadSymbolSelection<BinaryReader>(reader, true, 257, '\u0102')
                    };
                }
            }
        }
    }
}

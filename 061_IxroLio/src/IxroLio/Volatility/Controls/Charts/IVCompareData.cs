/*
 * Captions a pairing of two symbol selections with a bar count and a timeframe, and saves or
 * restores these four values as one binary record. SaveBinaryWriter writes a magic number, a
 * version and the values into a private memory stream, then passes that stream to
 * calneVo.LoadSave.Write. ReadBinaryReader fills a memory stream through calneVo.LoadSave.Read and
 * parses it in the same order, so both methods must change together.
 */
using System;
using System.Text;
using System.IO;

using DataFeed;

namespace IxroLio.Volatility.Controls.Charts
    {
    [Serializable]
    public class IVCompareData
        {
        public DataFeed.SymbolSelection Symbol1
            {
            get { return m_symbol1; }
            set { m_symbol1 = value; }
            }

        private DataFeed.SymbolSelection m_symbol1;

        public DataFeed.SymbolSelection Symbol2
            {
            get { return m_symbol2; }
            set { m_symbol2 = value; }
            }

        private DataFeed.SymbolSelection m_symbol2;

        public int NumBars
            {
            get { return m_numBars; }
            set { m_numBars = value; }
            }

        private int m_numBars;


        public DataFeed.PeriodicityPair TimeFrame
            {
            get { return m_timeframe; }
            set { m_timeframe = value; }
            }

        private DataFeed.PeriodicityPair m_timeframe;

        /// <summary>
        /// Missing parts are filled in: with Symbol1 "X", Symbol2 null and no timeframe the result
        /// is "X / - (Weekly)", while a null Symbol1 leaves nothing before the slash.
        /// </summary>
        public override string ToString()
            {
            StringBuilder sb = new StringBuilder();

            if (Symbol1 != null)
                sb.Append(Symbol1.Symbol);

            sb.Append(" /");
            sb.Append(" ");

            if (Symbol2 != null)
                sb.Append(Symbol2.Symbol);
            else
                sb.Append("-");

            sb.Append(" (");

            if (m_timeframe != null)
                sb.Append(m_timeframe.ToString());
            else
                sb.Append("Weekly");

            sb.Append(')');

            return sb.ToString();
            }


        /// <summary>
        /// ReadBinaryReader checks the first integer of a record against this value and returns
        /// null on a mismatch.
        /// </summary>
        private const int MAGIC_NUMBER = 902418177;
        private const int BINARYWRITER_VERSION = 1;

        internal void SaveBinaryWriter( System.IO.BinaryWriter bw )
            {
            // A null writer writes nothing and raises no error.
            if( bw == null ) return;

            using ( MemoryStream ms = new MemoryStream() )
            using ( BinaryWriter writer = new BinaryWriter( ms ) )
                {
                writer.Write( MAGIC_NUMBER );
                writer.Write( BINARYWRITER_VERSION );
                writer.Write( Symbol1 );
                writer.Write( Symbol2 );
                writer.Write( NumBars );
                writer.Write( TimeFrame );
                calneVo.LoadSave.Write( bw, ms );
                }
            }


        internal static IVCompareData ReadBinaryReader( System.IO.BinaryReader br )
            {
            if( br == null ) return null;

            using ( MemoryStream ms = new MemoryStream() )
                {
                calneVo.LoadSave.Read( br, ms );
                // Rewinding makes parsing start at the magic number, whatever position the fill
                // left behind.
                ms.Seek( 0L, SeekOrigin.Begin );
                using ( BinaryReader reader = new BinaryReader( ms ) )
                    {
                    if( reader.ReadInt32() == MAGIC_NUMBER )
                        {
                        // The version is read only to step past it; its value does not change how
                        // the rest is parsed.
                        reader.ReadInt32();
                        // Fields are read in exactly the order SaveBinaryWriter wrote them.
                        return new IVCompareData
                            {
                            m_symbol1 = reader.ReadSymbolSelection( true ),
                            m_symbol2 = reader.ReadSymbolSelection( true ),
                            m_numBars = reader.ReadInt32(),
                            m_timeframe = reader.ReadPeriodicityPair()
                            };
                        }
                    }
                }
            // Reached when the reader is null or the magic number does not match.
            return null;
            }
        }
    }

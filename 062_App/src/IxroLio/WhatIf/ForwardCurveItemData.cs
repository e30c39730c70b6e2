/*
 * Holds one forward-curve point's price, volatility and upper and lower Bollinger band values, all
 * NaN until set, and round-trips them through a binary stream. SaveBinaryWriter writes a block
 * into a MemoryStream (magic number, version, then four doubles) and hands it to LoadSave.Write.
 * ReadBinaryReader fills a MemoryStream through LoadSave.Read, rewinds it, checks the magic number
 * and reads the doubles back in the same order.
 */
using System;

using System.IO;

using calneVo;

namespace IxroLio.WhatIf {
    
	[Serializable()]
    public class ForwardCurveItemData {
#region fields
        /// <summary>
        /// NaN marks a value that was never set, so a default instance writes and reads back as
        /// four NaNs.
        /// </summary>
        protected double m_price = double.NaN;
        protected double m_volatility = double.NaN;
        protected double m_bbtop = double.NaN;
        protected double m_bbbot = double.NaN;
#endregion

#region properties
        public double Price {
            get {
                return m_price;
            }
            set {
                m_price = value;
            }
        }

        public double Volatility {
            get {
                return m_volatility;
            }
            set {
                m_volatility = value;
            }
        }

        public double BollingerTop {
            get {
                return m_bbtop;
            }
            set {
                m_bbtop = value;
            }
        }

        public double BollingerBottom {
            get {
                return m_bbbot;
            }
            set {
                m_bbbot = value;
            }
        }
#endregion

#region Binary serialisation
        /// <summary>
        /// ReadBinaryReader returns null when the first Int32 of a block differs from this value.
        /// </summary>
        const Int32 MAGIC_NUMBER = 320210590; // a hack to determine if we read a ForwardCurveItemData
        const Int32 BINARYWRITER_VERSION = 1; // this is the version of the ForwardCurveItemData
            
        internal void SaveBinaryWriter(BinaryWriter bw) {
            if(bw == null)
                return;

            using(MemoryStream mem = new MemoryStream()) {
                using(BinaryWriter writer = new BinaryWriter(mem)) {
                    // Block layout is Int32 magic, Int32 version, then price, volatility, top and
                    // bottom as doubles; ReadBinaryReader depends on this exact order.
                    writer.Write(MAGIC_NUMBER);
                    writer.Write(BINARYWRITER_VERSION);
                    // ... rest can be versioned

                    writer.Write(m_price);
                    writer.Write(m_volatility);
                    writer.Write(m_bbtop);
                    writer.Write(m_bbbot);
                }
                LoadSave.Write(bw, mem);
            }
        }

        static internal ForwardCurveItemData ReadBinaryReader(BinaryReader br) {
            if(br == null)
                return null;

            ForwardCurveItemData ret = null;

            using(MemoryStream mem = new MemoryStream()) {
                LoadSave.Read(br, mem);
                // Rewinding puts the reader at the start of the block that LoadSave.Read copied
                // into mem.
                mem.Seek(0, SeekOrigin.Begin); 
                using(BinaryReader reader = new BinaryReader(mem)) {
                    if(reader.ReadInt32() != MAGIC_NUMBER)
                        return null;

                    // The version is read only to step past it; the four doubles are parsed the
                    // same way whatever value it holds.
                    Int32 version = reader.ReadInt32();

                    ret = new ForwardCurveItemData {
                        m_price = reader.ReadDouble(),
                        m_volatility = reader.ReadDouble(),
                        m_bbtop = reader.ReadDouble(),
                        m_bbbot = reader.ReadDouble(),
                    };
                }
            }
            // Null when br is null or the magic number does not match; otherwise a new instance.
            return ret;
        }
#endregion
    }
}

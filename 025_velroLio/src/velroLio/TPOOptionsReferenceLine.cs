/*
 * Holds a reference line's enabled flag, label and price, and copies or serializes them.
 * SaveBinaryWriter writes a magic number, a version, the flag, the label and the price into a
 * memory buffer, then passes that buffer with bw to LoadSave.Write. ReadBinaryReader fills a
 * buffer through LoadSave.Read and reads the same fields back in the same order, so both methods
 * must change together.
 */
using System;
using System.IO;
using calneVo;
using velroLio.Resources;

namespace velroLio
{
    [Serializable]
    public class TPOOptionsReferenceLine
    {
        private bool _enabled;
        private string _label;
        private double _price;

        private const Int32 MAGIC_NUMBER = 150307788;
        private const Int32 BINARYWRITER_VERSION = 1;

        public bool IsEnabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
            }
        }

        public string Label
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
            }
        }

        public double Price
        {
            get
            {
                return _price;
            }
            set
            {
                _price = value;
            }
        }

        /// <summary>
        /// Strings are immutable, so copying the three values gives a fully independent line.
        /// </summary>
        public TPOOptionsReferenceLine Clone()
        {
            return new TPOOptionsReferenceLine
            {
                IsEnabled = this.IsEnabled,
                Label = this.Label,
                Price = this.Price
            };
        }

        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;

            using (MemoryStream ma = new System.IO.MemoryStream())
            {
                using (BinaryWriter rw = new System.IO.BinaryWriter(ma))
                {
                    rw.Write(MAGIC_NUMBER);
                    rw.Write(BINARYWRITER_VERSION);

                    // BinaryWriter.Write(string) throws on null, so a null label becomes empty;
                    // this also changes this object's Label.
                    if (Label == null)
                        Label = string.Empty;

                    rw.Write(IsEnabled);
                    rw.Write(Label);
                    rw.Write((double)Price);

                    // The record is built in its own stream and handed over only once all fields
                    // are written.
                    LoadSave.Write(bw, ma);
                }
            }
        }

        internal static TPOOptionsReferenceLine ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
                return null;


            using (MemoryStream ma = new System.IO.MemoryStream())
            {
                LoadSave.Read(br, ma);
                // Rewinds so reading starts at the magic number, not wherever LoadSave.Read left
                // the position.
                ma.Seek(0, SeekOrigin.Begin);

                using (BinaryReader rr = new System.IO.BinaryReader(ma))
                {
                    // An unexpected leading value yields null rather than an object.
                    if (rr.ReadInt32() != MAGIC_NUMBER)
                        return null;

                    // The version is read only to move past it, so any version is accepted.
                    rr.ReadInt32();

                    return new TPOOptionsReferenceLine
                    {
                        IsEnabled = rr.ReadBoolean(),
                        Label = rr.ReadString(),
                        Price = rr.ReadDouble(),
                    };
                }
            }
        }
    }
}

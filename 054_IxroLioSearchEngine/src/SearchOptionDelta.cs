/*
 * Holds one delta value clamped to the range 0 to 1, with a copy constructor, invariant-culture
 * text output and a binary round trip. WriteData packs a marker, version and value into a memory
 * buffer and passes it to LoadSave.Write, and ReadData fills a buffer through LoadSave.Read and
 * parses the same layout back.
 */
using System.Globalization;
using System.IO;

namespace IxroLio.Search.Engine {
    public partial class SearchOptionDelta {
        private const int DataMarker = 580700187;
        private const int DataVersion = 1;

        private double delta;

        public SearchOptionDelta() {
            this.delta = 0.0;
        }

        public SearchOptionDelta(SearchOptionDelta rhs) {
            if (rhs != null)
                this.delta = rhs.Delta;
            else
                this.delta = 0.0;
        }

        public double Delta {
            get {
                return this.delta;
            }
            set {
                // Out-of-range values are clamped rather than rejected, so 1.7 stores 1.0 and -0.2
                // stores 0.0.
                if (value < 0.0)
                    this.delta = 0.0;
                else if (value > 1.0)
                    this.delta = 1.0;
                else
                    this.delta = value;
            }
        }

        public override string ToString() {
            // The 0.## format drops trailing zeros, so 0.5 prints as "Delta: 0.5" and 0.456 as
            // "Delta: 0.46".
            return "Delta: " + this.Delta.ToString("0.##", CultureInfo.InvariantCulture);
        }

        internal void WriteData(BinaryWriter writer) {
            if (writer == null)
                return;

            using (var stream = new MemoryStream())
            using (var dataWriter = new BinaryWriter(stream)) {
                dataWriter.Write(DataMarker);
                dataWriter.Write(DataVersion);
                dataWriter.Write(this.Delta);
                calneVo.LoadSave.Write(writer, stream);
            }
        }

        internal static SearchOptionDelta ReadData(BinaryReader reader) {
            if (reader == null)
                return null;

            using (var stream = new MemoryStream()) {
                calneVo.LoadSave.Read(reader, stream);
                // Rewinds so parsing starts at the marker, wherever the fill left the position.
                stream.Seek(0, SeekOrigin.Begin);

                using (var dataReader = new BinaryReader(stream)) {
                    // A wrong marker gives null, the same result as a null reader.
                    if (dataReader.ReadInt32() != DataMarker)
                        return null;

                    // The version is read only to skip past it.
                    dataReader.ReadInt32();

                    // Goes through the setter, so a loaded value is clamped again.
                    return new SearchOptionDelta() {
                        Delta = dataReader.ReadDouble()
                    };
                }
            }
        }
    }
}

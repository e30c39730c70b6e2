/*
 * Holds one series reference for a colored area: an optional historical series Guid plus indicator
 * group and element strings. SaveBinaryWriter builds the record in a private memory buffer and
 * passes it to DateTimeConversions.WriteStream. ReadBinary gets the record back through
 * DateTimeConversions.ReadIntoStream and parses it from the start, so both methods must keep the
 * same field order.
 */
using System;
using System.Data.Common;
using System.IO;
using Charting;

namespace StockChartDX
{
    public class AreaSeriesIdentifier {
        public AreaSeriesIdentifier() {}
        /// <summary>
        /// Copies all three values from rhs. A null rhs gives an identifier with every value unset,
        /// so copying an absent series yields an empty object rather than null.
        /// </summary>
        public AreaSeriesIdentifier(AreaSeriesIdentifier rhs) {
            if(rhs is not null) {
                this.HistoricalSeriesID = rhs.HistoricalSeriesID;
                this.IndicatorGroup = rhs.IndicatorGroup;
                this.Element = rhs.Element;
            }
        }
        public Guid? HistoricalSeriesID { get; set; }
        public string IndicatorGroup { get; set; }
        public string Element { get; set; }

        public void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw is not null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    using (BinaryWriter rw = new BinaryWriter(ms))
                    {
                        rw.Write(891962621);
                        rw.Write(SERIALIZATION_VERSION);

                        // Null strings are replaced with empty ones on the object itself, because
                        // BinaryWriter.Write(string) throws on null; after a save these properties
                        // read as empty.
                        if (this.IndicatorGroup is null)
                            this.IndicatorGroup = String.Empty;
                        if (this.Element is null)
                            this.Element = String.Empty;

                        rw.Write(this.IndicatorGroup);
                        rw.Write(this.Element);

                        // The flag tells the reader whether 16 Guid bytes follow. ToByteArray
                        // yields 16 bytes, which matches ReadBytes(16) below.
                        rw.Write(this.HistoricalSeriesID.HasValue);
                        if (this.HistoricalSeriesID.HasValue)
                        {
                            rw.Write(this.HistoricalSeriesID.Value.ToByteArray());
                        }

                        DateTimeConversions.WriteStream(bw, ms);
                    }
                }
            }
        }
        const int SERIALIZATION_VERSION = 1;
        internal static AreaSeriesIdentifier ReadBinary(BinaryReader br)
        {
            object result = null;

            if (br is not null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    DateTimeConversions.ReadIntoStream(br, ms);
                    ms.Seek(0, System.IO.SeekOrigin.Begin);
                    using (BinaryReader rr = new BinaryReader(ms))
                    {
                        // If the leading marker differs, the method returns null, as it does for a
                        // null reader. The version value is read only to move past it.
                        if (rr.ReadInt32() == 891962621)
                        {
                            AreaSeriesIdentifier asi = new AreaSeriesIdentifier();
                            rr.ReadInt32(); // SERIALIZATION_VERSION
                            asi.IndicatorGroup = rr.ReadString();
                            asi.Element = rr.ReadString();
                            if (rr.ReadBoolean())
                            {
                                asi.HistoricalSeriesID = new Guid(rr.ReadBytes(16));
                            }
                            result = asi;
                        }
                    }
                }
            }

            return (AreaSeriesIdentifier)result;
        }
    }
}

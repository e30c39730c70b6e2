using calneVo;
using raltaNix.Resources;
using System.IO;
using System.Runtime.Serialization;

namespace beeChart
{
    //
    // Summary:
    //     Class to control Horizontal Line.
    public class ChartHLine
    {
        /// <summary>
        /// Price level the line sits at; alerts compare each tick price against it.
        /// </summary>
        public double Price;
        public bool WithAlert;
        /// <summary>
        /// Up means the alert fires once a tick rises above Price; Down means it fires once a tick
        /// falls below Price.
        /// </summary>
        public HLineDirection Direction;
        [OptionalField(VersionAdded = 2)]
        public string SoundFile = string.Empty;

        /// <summary>
        /// Resets SoundFile to empty, so data without that field leaves it empty rather than null.
        /// </summary>
        void ProtoBeforeDeserialization() {
            SoundFile = string.Empty;
        }

        /// <summary>
        /// Written ahead of the fields by SaveBinaryWriter; ReadBinaryReader rejects a block whose
        /// first integer differs.
        /// </summary>
        const int MAGIC_NUMBER = 894273289;
        const int BINARYWRITER_VERSION = 1;


        public ChartHLine()
        {
            Price = 0;
            WithAlert = false;
            Direction = HLineDirection.Up;
            SoundFile = string.Empty;
        }

        /// <summary>
        /// Direction points from the current tick toward the line: price 100 with tick 105 gives
        /// Down, while tick 95 or 100 gives Up.
        /// </summary>
        public ChartHLine(double price, double tickPrice, bool withAlert=false)
        {
            Price = price;
            WithAlert = withAlert;
            if (tickPrice > price)
                Direction = HLineDirection.Down;
            else
                Direction = HLineDirection.Up;

            SoundFile = string.Empty;
        }

        public ChartHLine(double price, double tickPrice, bool withAlert = false, string soundFile = "")
        {
            Price = price;
            WithAlert = withAlert;
            if (tickPrice > price)
                Direction = HLineDirection.Down;
            else
                Direction = HLineDirection.Up;

            SoundFile = soundFile;
        }

        public ChartHLine(ChartHLine rhs)
        {
            // A null source leaves Price at 0, WithAlert false, Direction at its default and
            // SoundFile empty.
            if (rhs == null)
                return;

            Price = rhs.Price;
            WithAlert = rhs.WithAlert;
            Direction = rhs.Direction;
            SoundFile = rhs.SoundFile;
        }

        /// <summary>
        /// Recomputes Direction from the new price exactly as the constructors do, so a moved line
        /// alerts on the correct crossing.
        /// </summary>
        public void ChangePrice(double price, double tickPrice)
        {
            Price = price;
            if (tickPrice > price)
                Direction = HLineDirection.Down;
            else
                Direction = HLineDirection.Up;
        }

        /// <summary>
        /// One-shot crossing test: with Price 100 and Up, a tick of 100.5 returns true, flips
        /// Direction to Down and clears WithAlert, so later ticks return false. A tick equal to
        /// Price never fires.
        /// </summary>
        public bool NotifyPrice(double tickPrice)
        {
            if (!WithAlert)
                return false;

            switch (Direction)
            {
                case HLineDirection.Up:
                    if (tickPrice > Price)
                    {
                        Direction = HLineDirection.Down;
                        WithAlert = false;
                        return true;
                    }
                    break;

                case HLineDirection.Down:
                    if (tickPrice < Price)
                    {
                        Direction = HLineDirection.Up;
                        WithAlert = false;
                        return true;
                    }
                    break;
            }

            return false;
        }

        public override string ToString()
        {
            // The direction suffix is shown only while an alert is armed.
            if (WithAlert)
            {
                return string.Format("{0} ({1})",
                    Price.ToString(SerializationSupport.GetNumberFormat(), Common.Instance),
                    Direction.ToString());
            }
            else
            {
                return Price.ToString(SerializationSupport.GetNumberFormat(), Common.Instance);
            }
        }

        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;

            // Fields are first written to a private stream, then handed to LoadSave.Write as one
            // block.
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(ms))
            {
                writer.Write(MAGIC_NUMBER);
                writer.Write(BINARYWRITER_VERSION);

                // BinaryWriter.Write(string) throws on null, so a null SoundFile is replaced with
                // empty.
                if (string.IsNullOrEmpty(SoundFile))
                    SoundFile = string.Empty;

                // This field order must match the initializer in ReadBinaryReader.
                writer.Write(Price);
                writer.Write(WithAlert);
                writer.Write((int)Direction);
                writer.Write(SoundFile);

                LoadSave.Write(bw, ms);
            }
        }

        internal static ChartHLine ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
                return null;

            using (MemoryStream ms = new MemoryStream())
            {
                LoadSave.Read(br, ms);
                // Rewinds so the reader starts at the magic number rather than at the end of the
                // copied bytes.
                ms.Seek(0, SeekOrigin.Begin);

                using (BinaryReader reader = new BinaryReader(ms))
                {
                    if (reader.ReadInt32() != MAGIC_NUMBER)
                        return null;

                    // The version number is read only to move past it; its value is ignored.
                    reader.ReadInt32();
                    return new ChartHLine()
                    {
                        Price = reader.ReadDouble(),
                        WithAlert = reader.ReadBoolean(),
                        Direction = (HLineDirection)reader.ReadInt32(),
                        SoundFile = reader.ReadString()
                    };
                }
            }
        }
    }
}

/*
 * A horizontal chart price line that can serve as a one-shot alert: it fires once when a tick
 * crosses its price in the set direction, then disables itself. Constructors build it from
 * defaults, from a legacy beeChart line, from a price and the current tick (which sets the
 * direction), or by copying another line. SaveBinaryWriter writes a magic number, a version and
 * the four fields into a memory buffer that is passed to calneVo.LoadSave.Write. ReadBinaryReader
 * reverses this and returns null when the magic number does not match.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using StockChartDX;

namespace miraFen
{
    public class ChartHLine
    {
        /// <summary>
        /// Written first in every saved record; ReadBinaryReader rejects any record whose first int
        /// differs.
        /// </summary>
        const int MAGIC_NUMBER = 894273289;
        /// <summary>
        /// Written after the magic number; the reader reads this value and discards it.
        /// </summary>
        const int BINARYWRITER_VERSION = 1;

        public StockChartDX.AlertLineDirection Direction = StockChartDX.AlertLineDirection.Up;
        public double Price;
        public bool Enabled;
        public string SoundFile = string.Empty;

        public ChartHLine()
        {
            Price = 0;
            Enabled = false;
            Direction = StockChartDX.AlertLineDirection.Up;
            SoundFile = string.Empty;
        }

        /// <summary>
        /// A null line, or a direction other than Up or Down, keeps the field-initializer defaults
        /// (Up, empty sound file, price 0, disabled).
        /// </summary>
        internal ChartHLine(beeChart.ChartHLine oldLine)
        {
            if (oldLine is null)
                return;
            switch (oldLine.Direction)
            {
                case beeChart.HLineDirection.Up:
                    Direction = StockChartDX.AlertLineDirection.Up;
                    break;
                case beeChart.HLineDirection.Down:
                    Direction = StockChartDX.AlertLineDirection.Down;
                    break;
            }
            Price = oldLine.Price;
            Enabled = oldLine.WithAlert;
            SoundFile = oldLine.SoundFile;
        }

        public ChartHLine(double price, double tickPrice, bool enabled = false)
        {
            Price = price;
            Enabled = enabled;
            // The direction points from the current tick toward the line: price 100 and tick 105
            // gives Down, while tick 95 or 100 gives Up.
            if (tickPrice > price)
                Direction = StockChartDX.AlertLineDirection.Down;
            else
                Direction = StockChartDX.AlertLineDirection.Up;
            SoundFile = string.Empty;
        }

        public ChartHLine(double price, double tickPrice, bool enabled = false, string soundFile = "")
        {
            Price = price;
            Enabled = enabled;
            if (tickPrice > price)
                Direction = StockChartDX.AlertLineDirection.Down;
            else
                Direction = StockChartDX.AlertLineDirection.Up;
            SoundFile = soundFile;
        }

        /// <summary>
        /// A null source leaves the field-initializer defaults in place.
        /// </summary>
        public ChartHLine(ChartHLine rhs)
        {
            if (rhs is null)
                return;
            Price = rhs.Price;
            Enabled = rhs.Enabled;
            Direction = rhs.Direction;
            SoundFile = rhs.SoundFile;
        }

        private void ProtoBeforeDeserialization()
        {
            SoundFile = String.Empty;
        }

        /// <summary>
        /// tickPrice is not used here and Direction is not recomputed, so moving the line to the
        /// other side of the market keeps the old direction.
        /// </summary>
        public void ChangePrice(double price, double tickPrice)
        {
            Price = price;
        }

        public bool NotifyPrice(double tickPrice)
        {
            // With Down at 100, tick 99.5 returns true and clears Enabled, so the next tick
            // returns false. A tick exactly at Price never fires.
            if (Enabled)
            {
                if (Direction == StockChartDX.AlertLineDirection.Down && tickPrice < Price)
                {
                    Enabled = false;
                    return true;
                }

                if (Direction == StockChartDX.AlertLineDirection.Up && tickPrice > Price)
                {
                    Enabled = false;
                    return true;
                }
            }
            return false;
        }

        public List<object> GetParameters()
        {
            return new List<object>() { Enabled, Direction, SoundFile };
        }

        public List<double> GetParametersAsDoubles()
        {
            // The sound file has no numeric form, so NaN fills its slot and keeps the order of
            // GetParameters.
            return new List<double>() { Enabled ? 1.0 : 0.0, (double)Direction, Double.NaN };
        }

        public override string ToString()
        {
            if (Enabled)
                return string.Format("Price: {0} Direction: {1}", Price.ToString("G10", CultureInfo.InvariantCulture), Direction.AsText());
            else
                return string.Format("Price: {0}", Price.ToString("G10", CultureInfo.InvariantCulture));
        }

        /**
         * Saves this ChartHLine to the specified BinaryWriter. Not returning until all data has been written.
         *
         * @param bw The BinaryWriter that the data should be written to.
         */
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw is null)
                return;

            using (MemoryStream memStream = new MemoryStream())
            {
                using (BinaryWriter bwTmp = new BinaryWriter(memStream))
                {
                    bwTmp.Write(MAGIC_NUMBER);
                    bwTmp.Write(BINARYWRITER_VERSION);

                    // BinaryWriter.Write(string) throws on null, so a null path is replaced, which
                    // also changes the field itself.
                    if (string.IsNullOrEmpty(SoundFile))
                        SoundFile = string.Empty;

                    bwTmp.Write(Price);
                    bwTmp.Write(Enabled);
                    bwTmp.Write((int)Direction);
                    bwTmp.Write(SoundFile);

                    // The whole record is built in memStream first and then handed over as one
                    // block.
                    calneVo.LoadSave.Write(bw, memStream);
                }
            }
        }

        internal static ChartHLine ReadBinaryReader(BinaryReader br)
        {
            if (br is null)
                return null;

            using (MemoryStream memStream = new MemoryStream())
            {
                calneVo.LoadSave.Read(br, memStream);
                // Rewinds so brTmp starts at the magic number.
                memStream.Seek(0, System.IO.SeekOrigin.Begin);

                using (BinaryReader brTmp = new BinaryReader(memStream))
                {
                    if (brTmp.ReadInt32() != MAGIC_NUMBER)
                        return null;

                    // The version is read only to advance past it.
                    brTmp.ReadInt32();

                    // Reads must follow the write order of double, bool, int32, then string.
                    return new ChartHLine()
                    {
                        Price = brTmp.ReadDouble(),
                        Enabled = brTmp.ReadBoolean(),
                        Direction = (StockChartDX.AlertLineDirection)brTmp.ReadInt32(),
                        SoundFile = brTmp.ReadString()
                    };
                }
            }
        }
    }
}

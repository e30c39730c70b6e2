/*
 * Holds an underlying price, historical volatility, expiry and realized amount, and round-trips
 * them as a binary record. Serialize builds the record in a memory stream and hands it to
 * calneVo.LoadSave.Write, and Deserialize gets the bytes back through calneVo.LoadSave.Read and
 * reads the fields in the same order.
 */
using System;
using System.IO;

namespace galdaLio
{
    public class GammaScalpingStartStatus
    {
        public double UnderlyingPrice { get; internal set; }
        public double UnderlyingHistoricalVolatility { get; internal set; }
        /// <summary>
        /// Computed on each read and not serialized; a volatility of 0.2 gives about 0.0126.
        /// </summary>
        public double UnderlyingExpectedDailyChange { get => UnderlyingHistoricalVolatility * 0.06299407883487121; }
        public DateTime StrategyExpiry { get; internal set; }
        public double RealizedAmount { get; internal set; }
        internal void Serialize(BinaryWriter bw)
        {
            // A null writer writes nothing.
            if (bw == null) return;
            using (var ms = new MemoryStream())
            using (var bwLocal = new BinaryWriter(ms))
            {
                // Marker then version 1; Deserialize checks the marker and skips the version.
                bwLocal.Write(0x2B28246D);
                bwLocal.Write(1);
                bwLocal.Write(UnderlyingPrice);
                bwLocal.Write(UnderlyingHistoricalVolatility);
                // ToBinary keeps the DateTime kind for FromBinary.
                bwLocal.Write(StrategyExpiry.ToBinary());
                bwLocal.Write(RealizedAmount);
                calneVo.LoadSave.Write(bw, ms);
            }
        }
        internal static GammaScalpingStartStatus Deserialize(BinaryReader br)
        {
            if (br == null) return null;
            using (var ms = new MemoryStream())
            {
                calneVo.LoadSave.Read(br, ms);
                ms.Seek(0, SeekOrigin.Begin);
                using (var br2 = new BinaryReader(ms))
                {
                    // A wrong marker returns null instead of throwing.
                    if (br2.ReadInt32() != 0x2B28246D)
                        return null;
                    br2.ReadInt32();
                    return new GammaScalpingStartStatus()
                    {
                        UnderlyingPrice = br2.ReadDouble(),
                        UnderlyingHistoricalVolatility = br2.ReadDouble(),
                        StrategyExpiry = DateTime.FromBinary(br2.ReadInt64()),
                        RealizedAmount = br2.ReadDouble(),
                    };
                }
            }
        }
    }
}

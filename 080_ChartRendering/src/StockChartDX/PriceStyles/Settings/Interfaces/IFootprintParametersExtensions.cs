/*
 * Manages footprint chart settings held in an IFootprintParameters. Two reset routines fill in
 * fixed defaults, CopyTo copies each setting to another instance, and a save/read pair stores the
 * settings as one binary block. SaveBinaryWriter writes a marker, a version and the nine settings
 * into a buffer, then passes the buffer to DateTimeConversions.WriteStream. ReadBinaryReader gets
 * it back through DateTimeConversions.ReadIntoStream and must read the fields in the same order,
 * so a change to the field list has to be made in both methods.
 */
using System.IO;
using Charting;
using unvell.D2DLib;

namespace StockChartDX.PriceStyles.Settings.Interfaces
{
    public static class IFootprintParametersExtensions
    {
        /// <summary>
        /// Returns the result of the PeriodicityPair &lt; operator; key and salt have no effect on
        /// the result.
        /// </summary>
        internal static bool IsLessThan(global::DataFeed.PeriodicityPair first, global::DataFeed.PeriodicityPair second, int key, char salt) => first < second;

        /// <summary>
        /// Resets to a plain layout with no top or bottom item, buy volume on the left and sell
        /// volume on the right, and does nothing when p is null.
        /// </summary>
        public static void Default(this IFootprintParameters p)
        {
			if (p == default)
				return;

			p.TopDisplayItem = TradesAndVolumesTotalCandleDisplayItem.None;
            p.BottomDisplayItem = TradesAndVolumesTotalCandleDisplayItem.None;
            p.LeftDisplayItem = TradesAndVolumesDisplayItem.BuyVolume;
            p.RightDisplayItem = TradesAndVolumesDisplayItem.SellVolume;
            p.LeftDrawingStyle = FootprintDrawingStyle.Transparency;
            p.RightDrawingStyle = FootprintDrawingStyle.Transparency;
            p.LeftColor = D2DColor.DodgerBlue;
            p.RightColor = D2DColor.DodgerBlue;
            p.TickGrouping = 1;
        }

        public static void CopyTo(this IFootprintParameters src, IFootprintParameters dest)
        {
            if (src == default || dest == default) 
                return;

            dest.TopDisplayItem = src.TopDisplayItem;
            dest.BottomDisplayItem = src.BottomDisplayItem;
            dest.LeftDisplayItem = src.LeftDisplayItem;
            dest.RightDisplayItem = src.RightDisplayItem;
            dest.LeftDrawingStyle = src.LeftDrawingStyle;
            dest.RightDrawingStyle = src.RightDrawingStyle;
            dest.LeftColor = src.LeftColor;
            dest.RightColor = src.RightColor;
            dest.TickGrouping = src.TickGrouping;
        }

        /// <summary>
        /// Unlike Default, this shows Delta above and below the candle; owner is only checked for
        /// null and is otherwise not used.
        /// </summary>
        public static void SetDefault(IFootprintParameters dest, StockChartControl owner)
        {
			if (dest == default || owner == null)
				return;

            dest.TopDisplayItem = dest.BottomDisplayItem = TradesAndVolumesTotalCandleDisplayItem.Delta;
            dest.LeftDisplayItem = TradesAndVolumesDisplayItem.BuyVolume;
            dest.RightDisplayItem = TradesAndVolumesDisplayItem.SellVolume;
            dest.LeftDrawingStyle = FootprintDrawingStyle.Transparency;
            dest.RightDrawingStyle = FootprintDrawingStyle.Transparency;
            dest.RightColor = dest.LeftColor = D2DColor.DodgerBlue;
            dest.TickGrouping = 1;
        }


        /// <summary>
        /// Writes nothing when either argument is null. Otherwise the block holds eleven Int32
        /// values (marker, version 1, six enum codes, two colors, tick grouping), which is 44 bytes
        /// before WriteStream handles it.
        /// </summary>
        public static void SaveBinaryWriter(this IFootprintParameters p, BinaryWriter bw)
        {
            if (p == default || bw == default) return;

            using (MemoryStream ms = new MemoryStream())
                using (BinaryWriter writer = new BinaryWriter(ms))
                {
                    writer.Write(542381490);
                    writer.Write(1);
                    writer.Write((int)p.TopDisplayItem);
                    writer.Write((int)p.BottomDisplayItem);
                    writer.Write((int)p.LeftDisplayItem);
                    writer.Write((int)p.RightDisplayItem);
                    writer.Write((int)p.LeftDrawingStyle);
                    writer.Write((int)p.RightDrawingStyle);
                    writer.Write(p.LeftColor.ToInt());
                    writer.Write(p.RightColor.ToInt());
                    writer.Write(p.TickGrouping);
                    DateTimeConversions.WriteStream(bw, ms);
                }
        }

        /// <summary>
        /// Fills p from the stream and returns it. It returns null when an argument is null, when
        /// the marker does not match or when any read throws.
        /// </summary>
        public static IFootprintParameters ReadBinaryReader(this IFootprintParameters p, BinaryReader br)
        {
            try
            {
                if (p == null || br == null)
                    return null;

                using (MemoryStream ms = new MemoryStream())
                {
                    DateTimeConversions.ReadIntoStream(br, ms);    //read
                    // Rewinds the buffer so reading starts at the marker rather than at the end of
                    // the copied data.
                    ms.Seek(0, System.IO.SeekOrigin.Begin);

                    using (BinaryReader reader = new BinaryReader(ms))
                    {
                        if (reader.ReadInt32() == 542381490)
                        {
                            // Reads the version number and discards it. The read is still needed
                            // to keep the following fields aligned.
                            _ = reader.ReadInt32();
                            p.TopDisplayItem = (TradesAndVolumesTotalCandleDisplayItem)reader.ReadInt32();
                            p.BottomDisplayItem = (TradesAndVolumesTotalCandleDisplayItem)reader.ReadInt32();
                            p.LeftDisplayItem = (TradesAndVolumesDisplayItem)reader.ReadInt32();
                            p.RightDisplayItem = (TradesAndVolumesDisplayItem)reader.ReadInt32();
                            p.LeftDrawingStyle = (FootprintDrawingStyle)reader.ReadInt32();
                            p.RightDrawingStyle = (FootprintDrawingStyle)reader.ReadInt32();
                            p.LeftColor = D2DColor.FromInt(reader.ReadInt32());
                            p.RightColor = D2DColor.FromInt(reader.ReadInt32());
                            p.TickGrouping = reader.ReadInt32();

                            // A stored grouping of 0 or -3, for example, becomes 1.
                            if (p.TickGrouping < 1)
                                p.TickGrouping = 1;
                        }
                        else p = null;

                        return p;
                    }
                }
            }
            catch 
            {
                // Settings already assigned to p before the exception keep their new values, even
                // though the caller gets null.
                return null;
            }
        }

    }
}

/*
 * Saves and restores optional order settings, pair orders and pair positions through BinaryWriter
 * and BinaryReader, putting a boolean before each one that is true when the object is null. Each
 * Write method has a matching Read method that reads that flag first and reads the object only
 * when the flag is false, so reads must follow the same order as writes. A null writer or reader
 * makes the method do nothing or return null.
 */
using lorriTix;
using lorriTix.RealMarket;
using System.IO;

namespace App.Grids
{
    internal static class SettingsStreamExtensions
    {
        /// <summary>
        /// Writes OrdersSymbolSettings preceded by a null flag.
        /// </summary>
        internal static void WriteOrdersSettings(this BinaryWriter c, OrdersSymbolSettings settings)
        {
            // A null writer writes nothing at all, not even the flag.
            if (c == null)
            {
                return;
            }
            if (settings == null)
            {
                // True marks an absent object and nothing follows it, so the matching Read method
                // reads just this one boolean and returns null.
                c.Write(true);
                return;
            }
            c.Write(false);
            // False comes before the object's own data, which ReadOrdersSettings then hands to
            // OrdersSymbolSettings.ReadBinaryReader.
            settings.SaveBinaryWriter(c);
        }

        internal static void WritePortfolioEntry(this BinaryWriter c, PairOrder order)
        {
            if (c == null)
            {
                return;
            }
            if (order == null)
            {
                c.Write(true);
                return;
            }
            c.Write(false);
            order.Save(c);
        }

        internal static void WritePortfolioGroup(this BinaryWriter c, PairPosition position)
        {
            if (c == null)
            {
                return;
            }
            if (position == null)
            {
                c.Write(true);
                return;
            }
            c.Write(false);
            position.WriteTo(c);
        }

        internal static OrdersSymbolSettings ReadOrdersSettings(this BinaryReader c)
        {
            OrdersSymbolSettings result;
            if (c == null)
            {
                result = null;
            }
            else if (c.ReadBoolean())
            {
                result = null;
            }
            else
            {
                result = OrdersSymbolSettings.ReadBinaryReader(c);
            }
            return result;
        }

        /// <summary>
        /// Pair and side are not read from the stream; the caller passes them in and they go on to
        /// PairOrder.Load.
        /// </summary>
        internal static PairOrder ReadPortfolioEntry(this BinaryReader c, CointegrationPair pair, PositionSide side)
        {
            PairOrder result;
            if (c == null)
            {
                result = null;
            }
            else if (c.ReadBoolean())
            {
                result = null;
            }
            else
            {
                result = PairOrder.Load(c, pair, side);
            }
            return result;
        }

        internal static PairPosition ReadPortfolioGroup(this BinaryReader c, CointegrationPair pair, PositionSide side)
        {
            PairPosition result;
            if (c == null)
            {
                result = null;
            }
            else if (c.ReadBoolean())
            {
                result = null;
            }
            else
            {
                // PairPosition.ReadFrom gets the same caller-supplied pair and side, as nothing in
                // the stream records them.
                result = PairPosition.ReadFrom(c, pair, side);
            }
            return result;
        }
    }
}

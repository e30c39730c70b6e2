/*
 * Stores optional pair positions, pair orders and order-symbol settings in binary streams and
 * reads them back. Each writer puts a boolean first, true meaning null, and writes the object's
 * data only when it is false; each reader reads that flag and returns null on true. Reads must
 * follow the same order and types as the writes.
 */
using System.Diagnostics.CodeAnalysis;
using System.Security;
using lorriTix.Properties;
using lorriTix.RealMarket;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Cointegration
{
    static partial class BinarySerializers
    {
        internal static void WriteGridState(this System.IO.BinaryWriter c,
            PairPosition e)
        {
            // A null writer writes nothing, not even the flag, and the call is silently skipped.
            if (c == null)
                return;
            if (e == null)
                c.Write(true);
            else
            { c.Write(false); e.WriteTo(c); }
        }

        internal static void WriteOrdersSymbolSettings(this System.IO.BinaryWriter c, lorriTix.RealMarket.OrdersSymbolSettings e)
        {
            if (c == null)
                return;
            if (e == null)
                c.Write(true);
            else
            { c.Write(false); e.SaveBinaryWriter(c); }
        }

        internal static void WriteViewState(this System.IO.BinaryWriter c,
            PairOrder e)
        {
            if (c == null)
                return;
            if (e == null)
                c.Write(true);
            else
            { c.Write(false); e.Save(c); }
        }

        internal static PairPosition ReadGridState(this System.IO.BinaryReader c, lorriTix.CointegrationPair e, LegMode p)
        {
            if (c == null)
                return null;
            // True marks a null written by WriteGridState, so nothing more is read for it.
            if (c.ReadBoolean())
                return null;
            return PairPosition.ReadFrom(c, e, p);
        }

        /// <summary>
        /// The pair and leg mode are passed on to PairOrder.Load rather than read from the stream.
        /// </summary>
        internal static PairOrder ReadViewState(this System.IO.BinaryReader c, lorriTix.CointegrationPair e, LegMode p)
        {
            if (c == null)
                return null;
            if (c.ReadBoolean())
                return null;
            return PairOrder.Load(c, e, p);
        }


        internal static lorriTix.RealMarket.OrdersSymbolSettings ReadOrdersSymbolSettings(this System.IO.BinaryReader c)
        {
            if (c == null)
                return null;
            if (c.ReadBoolean())
                return null;
            return lorriTix.RealMarket.OrdersSymbolSettings.ReadBinaryReader(c);
        }
    }
}

/*
 * Serializes a PairSpread to a binary layout and rebuilds it from one. The body is a marker int, a
 * version int, the trade count, each trade record and then the asset side. WriteTo builds the body
 * in a private memory stream and passes it with the outer writer to WriteWithStream. Read gives
 * ReadState the reader and a fresh memory stream, then parses the same layout from that stream.
 * ToBytes and FromBytes wrap WriteTo and Read around an in-memory buffer.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace App.Charting
{
    /// <summary>
    /// a cointegration strategy
    /// </summary>
#pragma warning disable IDE0044 // Add readonly modifier
    internal sealed partial class PairSpread
    {
        /// <summary>
        /// for serializing a cointegrationPair in file
        /// </summary>
        /// <param name="c">the serializer's memory writer</param>
        internal void WriteTo(BinaryWriter c)
        {
            if (c == null)
                return;

            using (MemoryStream mss = new MemoryStream())
            using (BinaryWriter bw = new BinaryWriter(mss))
            {
                // version
                bw.Write(122437632);
                // Version 2 adds the trailing asset side, which Read only reads when the version
                // is above 1.
                bw.Write(2);

                // A null trade list is written as a count of zero, so reading it back gives an
                // empty list.
                int numtrades = trades == null ? 0 : trades.Count;
                bw.Write(numtrades);
                if (numtrades > 0)
                {
                    for (int i = 0; i < numtrades; i++)
                        BinaryIoExtensions.WritePairRecord(bw, trades[i]);
                }
                // The side is written after the trades, matching the order in which Read consumes
                // the fields.
                bw.Write((Int32)assetSide);

                lorriTix.Resources.Controls.ctlSpreadViewControl.WriteWithStream(c, mss, 353, 261);
            }
        }

        public List<byte> ToBytes()
        {
            List<byte> retlist = new List<byte>();
            using (MemoryStream mss = new MemoryStream())
            using (BinaryWriter bw = new BinaryWriter(mss))
            {
                WriteTo(bw);
                mss.Seek(0, SeekOrigin.Begin);
                retlist.AddRange(mss.ToArray());
            }
            return retlist;
        }

        /// <summary>
        /// for deserializing a PairSpread from bytes
        /// </summary>
        /// <param name="c">the serialized bytes</param>
        public static PairSpread FromBytes(List<byte> c, lorriTix.CointegrationPair e, AssetSide p)
        {
            // Null or empty input returns null instead of throwing.
            if (c == null || c.Count < 1)
                return null;

            object ret = null;
            using (MemoryStream mss = new MemoryStream())
            {
                mss.Write(c.ToArray(), 0, c.Count);
                mss.Seek(0, SeekOrigin.Begin);
                using (BinaryReader mbr = new BinaryReader(mss))
                {
                    ret = Read(mbr, e, p);
                }
            }
            return ret as PairSpread;
        }

        /// <summary>
        /// for deserializing a PairSpread from file
        /// </summary>
        internal static PairSpread Read(BinaryReader c, lorriTix.CointegrationPair e, AssetSide p)
        {
            if (c == null)
                return null;

            object result = null;
            using (MemoryStream mss = new MemoryStream())
            {
                lorriTix.ctlSpreadViewComplete.ReadState(c, mss, 206, 'Ã');
                mss.Seek(0, SeekOrigin.Begin);

                using (BinaryReader mbr = new BinaryReader(mss))
                {
                    // If the marker does not match, nothing is parsed and Read returns null.
                    if (mbr.ReadInt32() == 122437632)
                    {
                        // version
                        int version = mbr.ReadInt32();
                        PairSpread iobj = new PairSpread(e, p);
                        if (iobj.trades == null)
                            iobj.trades = new List<Cointegration.PairOrder>();

                        // load trades
                        int numtrades = mbr.ReadInt32();
                        for (int i = 0; i < numtrades; i++)
                        {
                            // Records that are not PairOrder instances are dropped, so the rebuilt
                            // spread can hold fewer trades than numtrades.
                            object objtrade = BinaryIoExtensions.ReadPairRecord(mbr, e, p);
                            if (objtrade is Cointegration.PairOrder)
                                iobj.trades.Add(objtrade as Cointegration.PairOrder);
                        }

                        // For version 1 data, the side stays as p, the value given to the
                        // constructor.
                        if (version > 1)
                            iobj.assetSide = (AssetSide)mbr.ReadInt32();

                        // load other stuff
                        iobj.Recalculate();

                        // Recalculate runs first because the derived values are not stored and are
                        // rebuilt from the loaded trades.
                        result = iobj;
                    }
                }
            }
            return result as PairSpread;
        }
    }
}

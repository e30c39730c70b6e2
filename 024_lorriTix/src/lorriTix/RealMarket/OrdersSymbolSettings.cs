/*
 * Stores the order-symbol settings (symbol selection, limit price type and the smart-move flag,
 * tick count and interval) and copies them between instances. SaveBinaryWriter packs the fields
 * behind a magic number and version into an in-memory buffer and hands it to LoadSave.Write.
 * ReadBinaryReader pulls that buffer back through LoadSave.Read, checks the magic number and
 * rebuilds a new instance. Both methods must keep the same field order.
 */
using System;
using System.Windows.Forms;

using calneVo;
using beeUI;
using DataFeed;
using App.Charting;

using System.IO;

namespace lorriTix.RealMarket
{
    public class OrdersSymbolSettings
    {
        public DataFeed.SymbolSelection OrdersSymbol;
        public DataFeed.TradeLimitPrice PriceType;
        public bool SmartMoveEnabled;
        public int SmartMoveTicks = 1;
        public int SmartMoveInterval = 30;

        private const int MAGIC_NUMBER = 0x24EE56BB;
        private const int BINARYWRITER_VERSION = 1;

        /// <summary>
        /// A null source leaves every field of this instance unchanged.
        /// </summary>
        public void CopyFrom(OrdersSymbolSettings rhs)
        {
            if (rhs != null)
            {
                OrdersSymbol = rhs.OrdersSymbol;
                PriceType = rhs.PriceType;

                SmartMoveEnabled = rhs.SmartMoveEnabled;
                SmartMoveTicks = rhs.SmartMoveTicks;
                SmartMoveInterval = rhs.SmartMoveInterval;
            }
        }

        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw != null)
            {
                // The fields are written to a separate buffer first, so LoadSave.Write receives
                // the whole block as one unit.
                using (var buffer = new MemoryStream())
                {
                    using (var wr = new BinaryWriter(buffer))
                    {
                        wr.Write(MAGIC_NUMBER);

                        wr.Write(BINARYWRITER_VERSION);

                        ctlSpreadViewTechnical.Save(wr, OrdersSymbol);

                        // The enum is stored as its Int32 value and cast back when read.
                        wr.Write((Int32)PriceType);
                        wr.Write(SmartMoveEnabled);

                        wr.Write(SmartMoveTicks);
                        wr.Write(SmartMoveInterval);

                        LoadSave.Write(bw, buffer);
                    }
                }
            }
        }

        internal static OrdersSymbolSettings ReadBinaryReader(BinaryReader br)
        {
            if (br != null)
            {
                using (var buffer = new MemoryStream())
                {
                    LoadSave.Read(br, buffer);

                    // Rewinds so reading starts at the magic number rather than where filling the
                    // buffer left the position.
                    buffer.Seek(0, SeekOrigin.Begin);

                    using (var rr = new BinaryReader(buffer))
                    {
                        // A wrong header returns null rather than throwing, even though the block
                        // has already been read from br.
                        if (rr.ReadInt32() != MAGIC_NUMBER)
                            return null;

                        // The version is read and discarded, so every block is parsed with the
                        // same layout.
                        rr.ReadInt32();

                        OrdersSymbolSettings s = new OrdersSymbolSettings();

                        s.OrdersSymbol = CointegrationResultForm.ReadSelection(rr, true);
                        s.PriceType = (TradeLimitPrice)rr.ReadInt32();

                        s.SmartMoveEnabled = rr.ReadBoolean();
                        s.SmartMoveTicks = rr.ReadInt32();
                        s.SmartMoveInterval = rr.ReadInt32();

                        return s;
                    }
                }
            }

            return null;
        }
    }
}

/*
 * Saves trades in a binary form, with Save passing a fixed integer to the inherited
 * SaveBinaryWriter, and rebuilds a list only from a stream that begins with that same integer.
 */
namespace Loader {
    using global::System;
    using global::System.IO;
    using global::System.ComponentModel;
    using global::System.Web;
    using global::System.Drawing;
    using global::System.Windows.Forms;
    using global::System.Reflection;
    using global::System.Globalization;
    using global::System.Security;
    using global::System.Runtime.CompilerServices;
    using global::System.Windows.Forms.DataVisualization.Charting;
    using galdaLio;
    using DataFeed;

    /// <summary>
    /// Trade list that is saved to and loaded from a binary format
    /// </summary>
    sealed partial class BinaryTradeList : galdaLio.Trades.TradeList {
        private bool disposed;


        internal BinaryTradeList(galdaLio.Security security) : base(security) {
        }


        internal BinaryTradeList(galdaLio.Security security, galdaLio.Trades.TradeList trades) : base(security, trades) {
        }


        /// <summary>
        /// Sets the flag only on the first call, but base.Dispose runs on every call.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (!this.disposed) {
                this.disposed = true;
            }

            base.Dispose(disposing);
        }


        internal override void Save(global::System.IO.BinaryWriter writer) {
            this.SaveBinaryWriter(writer, 959009068);
        }


        internal static BinaryTradeList ReadFromStream(global::System.IO.MemoryStream stream) {
            if (stream == null) {
                return null;
            }

            // Rewinds so that a stream just written is read from its start, not its end; disposing
            // the reader later also closes this stream.
            stream.Seek(0L, global::System.IO.SeekOrigin.Begin);
            using (global::System.IO.BinaryReader reader = new global::System.IO.BinaryReader(stream)) {
                // Any other leading integer returns null.
                if (reader.ReadInt32() != 959009068) {
                    return null;
                }

                // Reads the second integer only to skip past it.
                reader.ReadInt32();
                BinaryTradeList list = new BinaryTradeList(default(galdaLio.Security));
                galdaLio.Trades.TradeList.ReadTradesFrom(reader, list);
                return list;
            }
        }

    }
}

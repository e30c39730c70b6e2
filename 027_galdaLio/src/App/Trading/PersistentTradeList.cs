using System;
using System.IO;
using DataFeed;
using galdaLio;

namespace App.Trading
{
    /// <summary>
    /// Part of the portfolio
    /// Stores sevral trades doing the same underlying 
    /// </summary>
    internal sealed class PersistentTradeList : TradeList
    {
        /// <summary> Flag if this instance of object is disposed </summary>
        private RateParameters.DisposalState disposalState = new RateParameters.DisposalState();

        internal PersistentTradeList(Security item)
            : base(item)
        {
        }

        internal PersistentTradeList(Security item, TradeList fromItem)
            : base(item, fromItem)
        {
        }

        /// <summary>
        /// Releases the unmanaged resources used and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (!disposalState.IsDisposed)
            {
                disposalState.IsDisposed = true;
            }

            base.Dispose(disposing);
        }

        internal override void WriteTo(BinaryWriter writer)
        {
            // The signature written here must match the one FromStream checks, or saved lists will
            // not load back.
            SaveBinaryWriter(writer, 959009068);
        }

        internal static PersistentTradeList FromStream(MemoryStream stream)
        {
            if (stream == null)
            {
                return null;
            }

            // Reading starts at the beginning of the stream whatever its current position.
            GenericComparer.SeekPosition<Stream>(stream, 0L, SeekOrigin.Begin, 145, '¾');

            TradeList result;
            // Disposing this reader in the finally block also closes the given stream.
            BinaryReader reader = new BinaryReader(stream);

            try
            {
                // A stream whose signature does not match gives null rather than an error.
                if (PositionTradeList.ReadHeaderInt(reader, 'Ζ', 'Ι') != 959009068)
                {
                    return null;
                }

                // This second header value is read only to move past it; it is not used.
                PositionTradeList.ReadHeaderInt(reader, 'Ɠ', 'Ɯ');
                // The list starts with no security; ReadInto fills it from the stream.
                PersistentTradeList list = new PersistentTradeList(null);
                TradeList.ReadInto(reader, list);
                result = list;
            }
            finally
            {
                ((IDisposable)reader).Dispose();
            }

            return result as PersistentTradeList;
        }

        [System.Security.SecuritySafeCritical]
        static PersistentTradeList()
        {
            galdaLio.Resources.SecurityTooltip_it.HookResourceResolve();
        }

        internal sealed class ConventionHolder
        {
            internal FXDeltaConvention Convention;
        }
    }
}

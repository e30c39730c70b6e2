/*
 * Saves a trade list in binary form and reads one back, with small static helpers that pass
 * through to grid, color and region members. SaveBinary hands the writer a fixed integer, and Load
 * checks for that same integer before it builds a list with no Security and passes the reader to
 * TradeList.Ⴐ.
 */
using galdaLio;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security;

namespace Trading
{
    internal sealed class PersistedTradeList : TradeList
    {
        /// <summary>
        /// Set on the first Dispose call, but base.Dispose still runs on every call.
        /// </summary>
        private bool disposed;

        internal PersistedTradeList(Security a) : base(a)
        {
        }

        internal PersistedTradeList(Security a, TradeList b) : base(a, b)
        {
        }

        protected override void Dispose(bool a)
        {
            if (!this.disposed)
            {
                this.disposed = true;
            }
            base.Dispose(a);
        }

        internal override void SaveBinary(BinaryWriter a)
        {
            // Load compares against this same constant, so the two must change together.
            this.SaveBinaryWriter(a, 959009068);
        }

        internal static PersistedTradeList Load(MemoryStream a)
        {
            if (a == null)
            {
                // A null stream yields null rather than an exception.
                return null;
            }
            Resources.PortfolioData.Ⴐ<Stream>(a, 0L, SeekOrigin.Begin, ')', 5);
            PersistedTradeList result;
            // Disposing the BinaryReader also closes the MemoryStream, so the caller's stream
            // can't be used after Load.
            using (BinaryReader binaryReader = new BinaryReader(a))
            {
                if (UnderlyingForward.ႤႠ<BinaryReader>(binaryReader, 26, 12) != 959009068)
                {
                    // On a mismatch nothing further is read and null is returned.
                    result = null;
                }
                else
                {
                    UnderlyingForward.ႤႠ<BinaryReader>(binaryReader, 100, 114);
                    PersistedTradeList tradeList = new PersistedTradeList(null);
                    TradeList.Ⴐ(binaryReader, tradeList);
                    result = tradeList;
                }
            }
            return result;
        }

        [SecuritySafeCritical]
        internal static int HashColor(ref Color color, short first, short second)
        {
            // Returns the packed ARGB value, so opaque red gives -65536 (0xFFFF0000).
            return color.ToArgb();
        }

        [SecuritySafeCritical]
        internal static void SetBidVolume<T0>(T0 cell, double volume, int key, char marker) where T0 : BidAskVolumeCell
        {
            cell.BidVolume = volume;
        }

        [SecuritySafeCritical]
        internal static CellVisualStyles GetCellStyles<T0>(T0 container, int first, int second) where T0 : GridContainer
        {
            // The as-cast yields null when CellStyles is not a CellVisualStyles.
            return container.CellStyles as CellVisualStyles;
        }

        [SecuritySafeCritical]
        internal static void ResetCellHighlight<T0>(T0 cell, short key, char marker) where T0 : PriceGridCell
        {
            cell.TestResetHighligh();
        }

        [SecuritySafeCritical]
        internal static string GetCurrencySymbol<T0>(T0 region, char first, char second) where T0 : RegionInfo
        {
            // Gives the three-letter ISO 4217 code, such as "USD", not a local symbol like "$".
            return region.ISOCurrencySymbol;
        }

        /// <summary>
        /// Nothing here keeps Minimum at or below Maximum.
        /// </summary>
        internal sealed class PriceMetrics
        {
            internal PriceMetrics() { }
            internal int Count;
            internal double Minimum;
            internal double Maximum;
        }
    }
}

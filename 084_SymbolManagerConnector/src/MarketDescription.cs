using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace SymbolManagerConnector
{
    /// <summary>
    /// Plain data holder; fields start empty, never null, until assigned.
    /// </summary>
    // The table that Ⴗ (the string decoder) reads is not in the source: it returns no text.
    public class MarketDescription
    {
        internal static string Ⴗ(int key1, object seed, int key2, long key3)
        {
            return string.Empty;
        }

        internal static long GetTicks(ref DateTime value, int keyA, int keyB)
        {
            return value.Ticks;
        }

        internal static TimeSpan Negate(TimeSpan value, int keyA, int keyB)
        {
            return value.Negate();
        }

        public string Name = String.Empty;
        
        /// <summary>
        /// Time zone is kept as text; its format is not checked here.
        /// </summary>
        public String TimeZone =  String.Empty;
    }
}

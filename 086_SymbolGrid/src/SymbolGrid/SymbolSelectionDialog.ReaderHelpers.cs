/*
 * Static helpers for the symbol selection dialog. One method rebuilds strings from the shared
 * lookupFlags and accountTable char arrays and keeps each result in the lookupCodes string array,
 * so later calls with the same arguments reuse it. The rest wrap one member access or call each on
 * readers, commands, controls, grid elements, event arguments and market objects. None of them
 * keep state of their own.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Concurrent;
using DevComponents.SuperGrid;
using DevComponents.SuperGrid.Style;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using DataFeed;
using OptionsCalculator;
using SymbolManagerConnector2;
using beeHistoricalData.Providers.Database;
using MySql.Data.MySqlClient;

namespace SymbolGrid
{
    internal sealed partial class SymbolSelectionDialog : SymbolSelectionWindow
    {
        internal static string GetCachedString(int b, long f, int k, int p)
        {
            char[] data = (char[])lookupFlags;
            // The arguments select where an entry starts in data. The chars at offset and offset +
            // 2 are XORed to pick the cache slot, so an entry's slot doesn't depend on which
            // overload of arguments reached it.
            int offset = b ^ 911226936 ^ k;
            int slot = data[offset + 2] ^ data[offset];

            string[] cache = (string[])lookupCodes;
            string cached = cache[slot];
            if (cached != null)
            {
                return cached;
            }

            char[] key = (char[])accountTable;
            int index = offset;
            StringBuilder builder = new StringBuilder();
            // The first char is the entry's seed and is XORed into the header and every output
            // char.
            char seed = data[index];
            int header = data[index + 1] ^ seed;
            index += 3;
            // Bits 0–4 and 6–15 form the length, and bit 5 is skipped. For example, a header of 69
            // gives 5 | 64 >> 1 = 37, and because bit 5 is clear, no extension char is read.
            int length = header & 31 | (header & 65472) >> 1;
            if ((header & 32) != 0)
            {
                // When bit 5 is set, one more char extends the length by 15 bits and moves index
                // past it.
                length = length << 15 | data[index++] ^ seed;
            }

            int keyLength = key.Length;
            for (int i = 1; i <= length; i++)
            {
                // Chars are read from the end of the entry backwards, so i = 1 takes the last one.
                // Each char is also XORed with a key char chosen by position modulo keyLength.
                builder.Append((char)(seed ^ data[index + length - i] ^ key[(i + index + 17) % keyLength]));
            }

            string result = builder.ToString();
            // The slot is filled only after the full string is built, so a cached entry is never
            // partial.
            cache[slot] = result;
            return result;
        }

        internal static MySqlDataReader RunReader<T0>(T0 b, char f, char k)
        {
            // The caller owns the returned reader and must dispose it so the connection is
            // released.
            // MySqlCommand is sealed, which C# refuses as a constraint (CS0701): the cast stands in for it.
            return ((MySqlCommand)(object)b).ExecuteReader();
        }

        internal static string ReadStringColumn<T0>(T0 b, int f, char k, char p) where T0 : DbDataReader
        {
            return b.GetString(f);
        }

        internal static bool IsEmptyValue<T0>(T0 b, char f, short k) where T0 : class
        {
            // A null b gives true. A non-null b that is not a string makes the cast throw
            // InvalidCastException.
            return string.IsNullOrEmpty((string)(object)b);
        }

        internal static void SetControlText<T0, T1>(T1 b, T0 f, char k, int p) where T0 : class where T1 : System.Windows.Forms.Control
        {
            b.Text = (string)(object)f;
        }

        internal static void SetBackColorScheme<T0>(T0 b, eColorSchemePart f, char k, int p) where T0 : ElementStyle
        {
            // With p ^ k equal to 115, the secondary back color part is set. With 116, the primary
            // part is set. Any other value leaves b unchanged.
            switch ((p ^ k) - 115)
            {
                case 0:
                    b.BackColor2SchemePart = f;
                    break;
                case 1:
                    b.BackColorSchemePart = f;
                    break;
            }
        }

        internal static string GetAssemblyLocation<T0>(T0 b, char f, int k) where T0 : Assembly
        {
            return b.Location;
        }

        internal static GridGroupByRow GetGroupByRow<T0>(T0 b, int f, int k) where T0 : GridPanel
        {
            return b.GroupByRow;
        }

        internal static TypeCode GetTypeCodeOf<T0>(T0 b, char f, short k) where T0 : Type
        {
            // A null b gives TypeCode.Empty rather than throwing.
            return Type.GetTypeCode(b);
        }

        internal static string ToInvariantString<T0>(T0 b, char f, char k)
        {
            return b.ToString();
        }

        internal static object GetElementTag<T0>(T0 b, char f, int k) where T0 : GridElement
        {
            return b.Tag;
        }

        internal static ScrollOrientation GetScrollOrientation<T0>(T0 b, int f, char k) where T0 : ScrollEventArgs
        {
            return b.ScrollOrientation;
        }

        internal static bool IsControlPressed<T0>(T0 b, int f, char k) where T0 : KeyEventArgs
        {
            return b.Control;
        }

        internal static void SetAccessibleRole<T0>(T0 b, AccessibleRole f, char k, char p) where T0 : System.Windows.Forms.Control
        {
            b.AccessibleRole = f;
        }

        internal static Guid GetOrderId<T0>(T0 b, char f, int k) where T0 : DataFeed.RealMarketOrder
        {
            return b.ID;
        }

        internal static double RoundToTick<T0>(T0 b, double f, short k, char p) where T0 : DataFeed.SymbolSelection
        {
            return b.RoundTick(f);
        }

        internal static void RaiseMarketDepthUpdate<T0, T1>(T1 b, T0 f, char k, short p) where T0 : DataFeed.MarketDepth
        {
            // The handler runs synchronously on the calling thread.
            // The delegate type is sealed, which C# refuses as a constraint (CS0701): the cast stands in for it.
            ((DataFeed.UpdateMarketDepthHandler)(object)b).Invoke(f);
        }
    }
}

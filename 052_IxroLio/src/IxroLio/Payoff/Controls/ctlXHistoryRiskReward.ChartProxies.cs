/*
 * Rebuilds cached strings from shared character tables and wraps single chart, tooltip, control,
 * strategy and underlying members behind a numeric gate. DecodeString finds an encoded record at
 * an offset taken from its arguments. It returns that record's cached string if one exists, and
 * otherwise decodes, caches and returns it, so repeat calls skip decoding. Most wrappers act only
 * when the XOR of their last two arguments equals a fixed value, and otherwise do nothing or
 * return null, a default or a passed-in value. The two colour setters instead use that XOR to pick
 * one of two properties.
 */
#region Using Directives
using System;
using System.Drawing;
using System.Security;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.UI;
#endregion

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
        internal static string DecodeString(int e, int m, int x)
        {
            // The record offset comes from x and m only, and the cache index is the XOR of the
            // record's first and third chars.
            int offset = x ^ 1851094496 ^ m;
            char[] data = (char[])blankArray;
            int index = data[offset];
            index = data[offset + 2] ^ index;

            // A non-null entry means this record was decoded earlier, so it is returned at once.
            string text = ((string[])stringTable)[index];
            if (text != null)
            {
                return text;
            }

            char[] key = (char[])charTable;
            int position = offset;
            StringBuilder builder = new StringBuilder();
            // A record holds a seed char, a header char XORed with the seed, and the index char,
            // so the payload starts three chars in.
            char seed = data[position];
            int header = data[position + 1] ^ seed;
            position += 3;
            // The length joins the low five header bits with bits 6–15 shifted down one, skipping
            // bit 5. For example, header 69 gives 5 | (64 >> 1) = 37.
            int length = (header & 31) | ((header & 65472) >> 1);
            // If bit 5 is set, the length gains fifteen more bits from the next char, which also
            // moves the payload start one char on.
            if ((header & 32) != 0)
            {
                length = (length << 15) | (data[position++] ^ seed);
            }

            int keyLength = key.Length;
            // Chars are read from the payload's end backwards, each XORed with the seed and a key
            // char. The modulo makes the key position wrap, so the key table may be shorter than
            // the string.
            for (int i = 1; i <= length; i++)
            {
                builder.Append((char)(seed ^ data[position + length - i] ^ key[(i + position + 17) % keyLength]));
            }

            text = builder.ToString();
            ((string[])stringTable)[index] = text;
            return text;
        }

        [SecuritySafeCritical]
        internal static Underlying GetUnderlying<T0>(T0 e, short m, int x) where T0 : StrategyContext
        {
            if ((m ^ x) == 81)
            {
                return e.UserDefinedMainUnderlying;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static void SetToolTipActive<T0>(T0 e, bool m, char x, int @as) where T0 : ToolTip
        {
            if ((@as ^ x) == 98)
            {
                e.Active = m;
            }
        }

        [SecuritySafeCritical]
        internal static TitleCollection GetChartTitles<T0>(T0 e, char m, char x) where T0 : Chart
        {
            if ((m ^ x) == 9)
            {
                return e.Titles;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static void SetStripLineColor<T0>(T0 e, Color m, int x, int @as) where T0 : StripLine
        {
            if ((@as ^ x) == 118)
            {
                e.BackColor = m;
            }
        }

        [SecuritySafeCritical]
        internal static void SetDataPointColors<T0>(T0 e, Color m, char x, int @as) where T0 : DataPointCustomProperties
        {
            // A key of 0 sets the fill colour and 1 the marker colour. Any other value leaves the
            // point unchanged.
            int key = x ^ @as;
            if (key == 0)
            {
                e.Color = m;
            }
            else if (key == 1)
            {
                e.MarkerColor = m;
            }
        }

        [SecuritySafeCritical]
        internal static void SetDataPointBorderColors<T0>(T0 e, Color m, short x, int @as) where T0 : DataPointCustomProperties
        {
            // Subtracting 125 maps the XOR onto the same 0/1 choice, between border colour and
            // marker border colour.
            int key = (x ^ @as) - 125;
            if (key == 0)
            {
                e.BorderColor = m;
            }
            else if (key == 1)
            {
                e.MarkerBorderColor = m;
            }
        }

        [SecuritySafeCritical]
        internal static DateTime AddSecondsToDate(ref DateTime e, double m, int x, char @as)
        {
            if ((@as ^ x) == 95)
            {
                return e.AddSeconds(m);
            }
            // On a mismatch the result is default(DateTime), not the input date.
            return default(DateTime);
        }

        [SecuritySafeCritical]
        internal static PayoffData GetPayoffData<T0>(T0 e, char m, char x) where T0 : StrategyContext
        {
            if ((x ^ m) == 32)
            {
                return e.Payoff;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static Thread GetCurrentThread(int e, short m)
        {
            if ((e ^ m) == 6)
            {
                return Thread.CurrentThread;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static void SetCrossedOverlay<T0>(T0 e, PayoffChartTemplate.VerticalOverlay m, char x, int @as) where T0 : PayoffChartTemplate
        {
            if ((x ^ @as) == 71)
            {
                e.CrossedOverlay = m;
            }
        }

        [SecuritySafeCritical]
        internal static double RoundToTick<T0>(T0 e, double m, short x, int @as) where T0 : SymbolSelection
        {
            if ((@as ^ x) == 66)
            {
                return e.RoundTick(m);
            }
            // On a mismatch the price comes back unrounded rather than as a sentinel.
            return m;
        }

        [SecuritySafeCritical]
        internal static int GetSign(double e, char m, int x)
        {
            if ((x ^ m) == 29)
            {
                return Math.Sign(e);
            }
            // On a mismatch the gate argument x itself is returned, so the result can lie outside
            // -1..1.
            return x;
        }

        [SecuritySafeCritical]
        internal static OptionChain GetOptionChain<T0>(T0 e, int m, char x) where T0 : Underlying
        {
            if ((m ^ x) == 37)
            {
                return e.OptionsChain;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static void SetControlText<T0, T1>(T0 e, T1 m, short x, short @as) where T0 : Control where T1 : class
        {
            if ((@as ^ x) == 84)
            {
                // The cast goes through object, so m must be a string or null for it to succeed.
                e.Text = (string)(object)m;
            }
        }

        [SecuritySafeCritical]
        internal static void SetControlTag<T0, T1>(T0 e, T1 m, short x, int @as) where T0 : Control
        {
            if ((@as ^ x) == 111)
            {
                e.Tag = m;
            }
        }
    }
}

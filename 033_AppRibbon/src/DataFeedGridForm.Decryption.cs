/*
 * Rebuilds strings from a shared character array by XORing each character with a per-string mask
 * and a rotating key table, and caches each result in a string array so that later calls for the
 * same slot return the stored instance. The other static methods each forward to one member,
 * static method or event on their argument. Their key and salt parameters are ignored, except in
 * GetStatusColor and ResetStrategyView, where the XOR of two arguments picks a branch.
 * DecryptString reads encodedChars, closedKey and CachedTable, so those arrays must be filled
 * before its first call.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using System.IO;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

using brameDor.Forms;
using brameDor.Forms.Subviews;
using IxroLio.Strategy.Forms.Strategy;

namespace App.Ribbon
{
    internal sealed partial class DataFeedGridForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        static internal string DecryptString(byte unused, int key, int salt, char unusedFlag)
        {
            // The record's start position comes from key XOR salt XOR a fixed constant. The
            // parameters named unused and unusedFlag take no part in the result.
            int offset = key ^ 470646549 ^ salt;
            char[] data = (char[])encodedChars;
            // The cache slot is the XOR of the record's first and third characters, so records
            // that yield the same slot share one cached string.
            int index = data[offset + 2] ^ data[offset];
            string[] cache = (string[])closedKey;

            string cached = cache[index];
            if (cached != null)
            {
                return cached;
            }

            char[] keyChars = (char[])CachedTable;
            int position = offset;
            // The first character of the record is the mask, and the second, XORed with the mask,
            // is the length header. The third was used only for the cache slot, which is why the
            // position skips three characters.
            char mask = data[position];
            int header = data[position + 1] ^ mask;
            position += 3;

            // Bits 0 to 4, plus bits 6 to 15 shifted down one, form the length, and bit 5 flags an
            // extension. Example: a header of 69 gives 69&31=5 plus (69&65472)>>1=32, so the
            // length is 37 with no extension.
            int length = header & 31 | (header & 65472) >> 1;
            if ((header & 32) != 0)
            {
                // When the length is extended, the current length becomes the high part and the
                // next masked character supplies the low bits.
                length = length << 15 | data[position++] ^ mask;
            }

            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            for (int i = 1; i <= length; i++)
            {
                // Payload characters are read from the end backwards, so i=1 takes the last one.
                // The key table index (i + position + 17) wraps around by taking the modulo of the
                // table's length.
                builder.Append((char)(mask ^ data[position + length - i] ^ keyChars[(i + position + 17) % keyChars.Length]));
            }

            string result = builder.ToString();
            // The result is stored after it is built, so the next call that maps to this slot
            // returns early without decoding.
            cache[index] = result;
            return result;
        }

        [System.Security.SecuritySafeCritical]
        static internal object GetSelectedItem<T0>(T0 comboBox, int key, int salt) where T0 : System.Windows.Forms.ComboBox
        {
            return comboBox.SelectedItem;
        }

        [System.Security.SecuritySafeCritical]
        static internal void ShowNotification<T0, T1>(T0 title, T1 message, galdaLio.Strategies.NotificationPriority priority, int key, int salt) where T0 : class where T1 : class
        {
            // Both title and message are cast to string through object, so an argument that is not
            // a string throws InvalidCastException.
            IxroLio.Strategy.Forms.Strategy.FrmStrategiesNotifications.NotifyMessage((string)(object)title, (string)(object)message, priority);
        }

        [System.Security.SecuritySafeCritical]
        static internal int ConvertHandleToInt(IntPtr handle, int key, char salt)
        {
            // In a 64-bit process, the explicit IntPtr-to-int conversion throws OverflowException
            // if the handle value is outside the Int32 range.
            return (int)handle;
        }

        [System.Security.SecuritySafeCritical]
        static internal System.Drawing.Color GetStatusColor(int status, int salt)
        {
            // Example: a status XOR salt of 6 gives case 1, which is Coral. Any result outside 5
            // to 7 returns the default Color.
            switch ((status ^ salt) - 5)
            {
                case 0:
                    return System.Drawing.Color.PaleGreen;
                case 1:
                    return System.Drawing.Color.Coral;
                case 2:
                    return System.Drawing.Color.Blue;
                default:
                    return default(System.Drawing.Color);
            }
        }

        [System.Security.SecuritySafeCritical]
        static internal galdaLio.Analysis.InputParameterType GetInputParameterType<T0>(T0 input, char key, int salt) where T0 : galdaLio.Analysis.OptionEvaluatorInput
        {
            return input.InputParameter;
        }

        [System.Security.SecuritySafeCritical]
        static internal bool IsRootedPath<T0>(T0 path, char key, short salt) where T0 : class
        {
            // The same cast through object applies here, so an argument that is not a string
            // throws before IsPathRooted runs.
            return System.IO.Path.IsPathRooted((string)(object)path);
        }

        [System.Security.SecuritySafeCritical]
        static internal bool IsGroupedByWeek<T0>(T0 chart, char key, char salt) where T0 : velroLio.TPOChart
        {
            return chart.GroupByWeek;
        }

        [System.Security.SecuritySafeCritical]
        static internal string GetCultureName<T0>(T0 culture, short key, int salt) where T0 : System.Globalization.CultureInfo
        {
            return culture.Name;
        }

        [System.Security.SecuritySafeCritical]
        static internal void ResetStrategyView<T0>(T0 strategy, int action, int salt) where T0 : IxroLio.Strategy.Controls.ctlStrategy
        {
            // Only XOR results from 22 to 26 run an action on the strategy control, and any other
            // value does nothing.
            switch ((action ^ salt) - 22)
            {
                case 0:
                    strategy.ResetPayoffZoomPan();
                    break;
                case 1:
                    strategy.OpenStrategyEvolution();
                    break;
                case 2:
                    strategy.ComparisonClearSelected();
                    break;
                case 3:
                    strategy.VolatilityResetSkewness2();
                    break;
                case 4:
                    strategy.ChainResume();
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        static internal DataFeed.IDataFeed SelectDataFeedFor<T0>(T0 selection, short key, int salt) where T0 : DataFeed.SymbolSelection
        {
            return DataFeed.DataManager.SelectDataFeed(selection);
        }

        [System.Security.SecuritySafeCritical]
        static internal void SubscribeComparisonSelection<T0, T1>(T1 strategy, T0 handler, int key, short salt) where T0 : class where T1 : IxroLio.Strategy.Controls.ctlStrategy
        {
            // The handler is cast with as, so an object of any other type becomes null before it
            // is added to the event.
            strategy.OnSelectComparisonStrategy += handler as IxroLio.Chain.Controls.ctlComparison.OnSelectComparisonStrategyDelegate;
        }

        [System.Security.SecuritySafeCritical]
        static internal lorriTix.CointegrationPair GetCointegrationPair<T0>(T0 result, char key, char salt) where T0 : lorriTix.ctlCointegrationResult
        {
            return result.GetPair();
        }
    }
}

/*
 * Static helpers that each XOR two key arguments, subtract a fixed constant and use the result to
 * pick which member to call or which fixed fallback to return. ResolveCachedString works
 * differently: it turns its two keys into an offset into the char array hiddenKeys and reads a
 * slot index there. It then returns the string already held in stringCache, or builds it from
 * hiddenKeys and charTableLock and stores it. Only that resolver touches the static arrays; the
 * other helpers share no state.
 */
using global::XRemoting.Data;
namespace AccountsDetails
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Security;
    using System.Text;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using global::DataFeed;
    using global::DevComponents.DotNetBar;
    using global::DevComponents.DotNetBar.SuperGrid;
    using global::DevComponents.Editors;

    internal sealed partial class ComponentHelpers : UserControl
    {
        internal static string ResolveCachedString(int keyA, int keyB, ComponentHelpers owner)
        {
            // The key pair must yield a start position where offset through offset + 2 are all
            // inside keys, or the reads below throw IndexOutOfRangeException.
            int offset = keyA ^ 1714043305 ^ keyB;
            char[] keys = (char[])hiddenKeys;
            int index = keys[offset];
            // The slot in stringCache is the XOR of the first and third chars at offset, so each
            // start position in keys carries its own cache slot.
            index = keys[offset + 2] ^ index;
            string[] cache = (string[])stringCache;
            string cached = cache[index];
            // A hit returns the stored instance; only the first call for a slot pays for building
            // it.
            if (cached != null)
            {
                return cached;
            }

            char[] table = (char[])charTableLock;
            int position = offset;
            StringBuilder builder = new StringBuilder();
            char mask = keys[position];
            // The second char, unmasked, is a length header; the third was only needed for the
            // slot, which is why position skips three chars.
            int header = keys[position + 1] ^ mask;
            position += 3;
            // Bits 0 to 4 are kept and bits 6 and up drop by one, removing bit 5: a header of 69
            // gives 5 | 32 = 37 with no extension.
            int length = header & 31 | (header & 65472) >> 1;
            if ((header & 32) != 0)
            {
                // When bit 5 is set, one more masked char supplies the low 15 bits, e.g. header 33
                // gives length 1 << 15 joined with that char.
                length = length << 15 | keys[position++] ^ mask;
            }

            int tableLength = table.Length;
            for (int i = 1; i <= length; i++)
            {
                // Stored chars are read from last to first, each XORed with the mask and with a
                // table char chosen by (i + position + 17) modulo the table length.
                builder.Append((char)(mask ^ keys[position + length - i] ^ table[(i + position + 17) % tableLength]));
            }

            string result = builder.ToString();
            cache[index] = result;
            return result;
        }

        [SecuritySafeCritical]
        internal static string ResolveAccountReference<T0>(T0 parameters, short keyA, char keyB) where T0 : BrokerOrderParameters
        {
            // With keyA ^ keyB equal to 99 the result is 1, so AccountString is returned; any pair
            // outside 98 to 100 yields null.
            switch ((keyA ^ keyB) - 98)
            {
                case 0:
                    return parameters.ZenvirelCashAccountID;
                case 1:
                    return parameters.AccountString;
                case 2:
                    return parameters.ZenvirelCashAccountName;
                default:
                    return null;
            }
        }

        [SecuritySafeCritical]
        internal static int AddBaseItem<T0, T1>(
          T1 items,
          T0 item,
          char keyA, short keyB)
          where T0 : BaseItem
          where T1 : SubItemsCollection
        {
            // The item is added only when the keys XOR to 23; otherwise nothing is added and 7 is
            // returned instead of an index.
            if ((keyA ^ keyB) - 23 == 0)
            {
                return items.Add(item);
            }

            return 7;
        }

        [SecuritySafeCritical]
        internal static void ApplyComponentResources<T0, T1, T2>(
          T0 resources,
          T1 value,
          T2 objectName,
          int keyA,
          short keyB)
          where T0 : ComponentResourceManager
          where T2 : class
        {
            if ((keyB ^ keyA) - 11 == 0)
            {
                // objectName is cast to string, so a non-string reference throws
                // InvalidCastException once the keys match.
                resources.ApplyResources(value, (string)(object)objectName);
            }
        }

        [SecuritySafeCritical]
        internal static void SetBorderRightWidth<T0>(
          T0 style,
          int width,
          short keyA,
          short keyB)
          where T0 : ElementStyle
        {
            if ((keyA ^ keyB) - 92 == 0)
            {
                style.BorderRightWidth = width;
            }
        }

        [SecuritySafeCritical]
        internal static bool TryFocusControl<T0>(T0 control, short keyA, short keyB) where T0 : Control
        {
            // A key XOR of 67 focuses the control, 68 reports whether it is disposing, and any
            // other pair reports true without touching it.
            switch ((keyA ^ keyB) - 67)
            {
                case 0:
                    return control.Focus();
                case 1:
                    return control.Disposing;
                default:
                    return true;
            }
        }

        [SecuritySafeCritical]
        internal static void ConfigureGridPanelVisibility<T0>(
          T0 panel,
          bool visible,
          short keyA,
          char keyB)
          where T0 : GridPanel
        {
            // A key XOR of 123 sets row headers, 124 sets tree buttons, and any other value
            // changes nothing.
            switch ((keyB ^ keyA) - 123)
            {
                case 0:
                    panel.ShowRowHeaders = visible;
                    break;
                case 1:
                    panel.ShowTreeButtons = visible;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static double ToDoubleValue<T0>(T0 value, int keyA, char keyB)
        {
            if ((keyA ^ keyB) - 11 == 0)
            {
                return calneVo.Extensions.ConvertToDouble(value);
            }

            return 0.6738772975817818;
        }

        [SecuritySafeCritical]
        internal static CultureInfo GetCulture(char keyA, short keyB)
        {
            // Callers receive null for any key XOR outside 98 and 99.
            switch ((keyA ^ keyB) - 98)
            {
                case 0:
                    return CultureInfo.InvariantCulture;
                case 1:
                    return CultureInfo.CurrentCulture;
                default:
                    return null;
            }
        }

        [SecuritySafeCritical]
        internal static void SetPictureBoxTabStop<T0>(
          T0 pictureBox,
          bool tabStop,
          short keyA,
          short keyB)
          where T0 : PictureBox
        {
            if ((keyA ^ keyB) - 117 == 0)
            {
                pictureBox.TabStop = tabStop;
            }
        }

        [SecuritySafeCritical]
        internal static InputButtonSettings GetButtonSettings<T0>(
          T0 input,
          short keyA,
          int keyB) where T0 : NumericInputBase
        {
            if ((keyA ^ keyB) - 29 == 0)
            {
                return input.ButtonFreeText;
            }

            return null;
        }

        [SecuritySafeCritical]
        internal static bool AreGuidsEqual(Guid first, Guid second, int keyA, short keyB)
        {
            // Mismatched keys report the guids as equal without comparing them.
            if ((keyA ^ keyB) - 2 == 0)
            {
                return first == second;
            }

            return true;
        }

        [SecuritySafeCritical]
        internal static double GetBarValue<T0>(
         T0 bar,
         short keyA,
         short keyB)
         where T0 : BarInterface
        {
            // A key XOR of 53 reads Volume, 54 reads Low, and other pairs return a fixed constant.
            switch ((keyA ^ keyB) - 53)
            {
                case 0:
                    return bar.Volume;
                case 1:
                    return bar.Low;
                default:
                    return 0.5294355456643511;
            }
        }

        [SecuritySafeCritical]
        internal static void WaitForTask<T0>(
          T0 task,
          short keyA,
          short keyB) where T0 : Task
        {
            if ((keyA ^ keyB) - 34 == 0)
            {
                // Wait blocks the calling thread until the task ends and rethrows a failed task's
                // exception wrapped in an AggregateException.
                task.Wait();
            }
        }

        [SecuritySafeCritical]
        internal static void SetBirthDay<T0>(T0 login, DateTime birthDay, int keyA, short keyB)
          where T0 : LoginBag
        {
            if ((keyB ^ keyA) - 98 == 0)
            {
                login.BirthDay = birthDay;
            }
        }

        [SecuritySafeCritical]
        internal static void ShowConnectionWarning<T0>(
          T0 feed,
          int current,
          int maximum,
          char keyA,
          short keyB) where T0 : IDataFeed
        {
            if ((keyB ^ keyA) - 13 == 0)
            {
                // The warning is shown only when the keys XOR to 13; otherwise the call has no
                // effect.
                DataManager.DisplayRealTimeConnectionsWarning(feed, current, maximum);
            }
        }
    }
}

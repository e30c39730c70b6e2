/*
 * Provides a string decoder and small helper methods that wrap single framework or DotNetBar
 * operations for this control. DecodeString rebuilds a string from the shared character table
 * charTable, using the key array cachedArray, and stores each result in the string array
 * sharedKeyTwo so that each slot is built once. The other helpers each perform one operation
 * (combining a path, setting a style property, removing a delegate) on arguments cast to their
 * concrete types. SecurityDetailsControls groups the control's child components and click handler
 * in one object.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

namespace SymbolManager2
{

    public partial class CtlSecurityDetailsVirtual : UserControl
    {
        internal static string DecodeString(int index, byte seedA, byte seedB, int salt)
        {
            // Returns an empty string while the character table is unset, before any lookup or
            // caching.
            if (charTable == null)
                return string.Empty;
            int offset = index ^ 2069683546 ^ salt;
            char[] table = (char[])charTable;
            // The cache slot comes from two table characters XORed together, so several indexes
            // can share one cached string.
            int slot = table[offset + 2] ^ table[offset];

            string cached = ((string[])sharedKeyTwo)[slot];
            // A cache hit skips decoding entirely, so repeated calls return the same string
            // instance.
            if (cached != null)
                return cached;

            char[] key = (char[])cachedArray;
            int position = offset;
            StringBuilder builder = new StringBuilder();
            char mask = table[position];
            int header = table[position + 1] ^ mask;
            position += 3;

            // The low five bits and bits 6 and up form the length, with bit 5 skipped; for example
            // a header of 69 gives 5 | (64 >> 1) = 37.
            int length = (header & 31) | ((header & 65472) >> 1);
            // When bit 5 is set, the length is shifted left 15 bits and the next character,
            // unmasked, supplies the low part, which allows longer strings.
            if ((header & 32) != 0)
                length = (length << 15) | (table[position++] ^ mask);

            for (int count = 1; count <= length; count++)
            {
                // Characters are read from the end of the encoded run backwards, so the output
                // order is the reverse of the stored order.
                char encoded = table[position + length - count];
                // Each character is unmasked with the header mask and a key character that cycles
                // with position, wrapping by the key length.
                builder.Append((char)(mask ^ encoded ^ key[(count + position + 17) % key.Length]));
            }

            string result = builder.ToString();
            ((string[])sharedKeyTwo)[slot] = result;
            return result;
        }

        [SecuritySafeCritical]
        internal static string CombinePath<T0, T1, T2>(T2 first, T0 second, T1 third, int seed, short check)
            where T0 : class
            where T1 : class
            where T2 : class
        {
            // Each argument is cast to string, so a non-string argument throws
            // InvalidCastException.
            return Path.Combine((string)(object)first, (string)(object)second, (string)(object)third);
        }

        [SecuritySafeCritical]
        internal static void SetExpandButtonType<T0>(T0 panel, ExpandButtonType buttonType, int seed, char check)
            where T0 : GridPanel
        {
            ((GridPanel)panel).ExpandButtonType = buttonType;
        }

        [SecuritySafeCritical]
        internal static zalneBex.Logger GetLogger(int seed, short check)
        {
            return zalneBex.Logger.Main;
        }

        [SecuritySafeCritical]
        internal static void SetTextColor<T0>(T0 style, Color color, int seed, int check)
            where T0 : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
        {
            style.TextColor = color;
        }

        [SecuritySafeCritical]
        internal static ElementStyle GetElementStyle<T0>(T0 panel, int seed, char check)
            where T0 : PanelControl
        {
            return ((PanelControl)panel).Style;
        }

        [SecuritySafeCritical]
        internal static Delegate RemoveDelegate<T0, T1>(T0 source, T1 value, short seed, int check)
            where T0 : Delegate
            where T1 : Delegate
        {
            // Delegate.Remove drops the last matching invocation list and returns null when
            // nothing remains.
            return Delegate.Remove(source, value);
        }

        [SecuritySafeCritical]
        internal static string TrimString<T0>(T0 text, char[] trimChars, short seed, short check)
            where T0 : class
        {
            // Only trailing characters are trimmed; a null or empty trimChars array trims trailing
            // whitespace instead.
            return ((string)(object)text).TrimEnd(trimChars);
        }

        [SecuritySafeCritical]
        internal static void SetImagePadding<T0, T1>(T0 style, T1 padding, char seed, int check)
            where T0 : DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle
            where T1 : DevComponents.DotNetBar.SuperGrid.Style.Padding
        {
            ((DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle)style).ImagePadding = padding;
        }

        [SecuritySafeCritical]
        internal static void SetHotGripColors<T0>(T0 splitter, Color color, short seed, int selector)
            where T0 : ExpandableSplitter
        {
            // The case is chosen as (selector XOR seed) minus 123; with seed 0, selector 123 sets
            // the dark grip color and 124 the light one, and any other result changes nothing.
            switch ((selector ^ seed) - 123)
            {
                case 0:
                    ((ExpandableSplitter)splitter).HotGripDarkColor = color;
                    break;
                case 1:
                    ((ExpandableSplitter)splitter).HotGripLightColor = color;
                    break;
            }
        }

        /// <summary>
        /// The constructor sets no fields, so every reference starts as null until it is assigned.
        /// </summary>
        internal sealed class SecurityDetailsControls
        {
            internal EventHandler ClickHandler;
            internal System.ComponentModel.IContainer Components;
            internal Label TitleLabel;
            internal Label DetailsLabel;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal TextBoxX DetailsTextBox;
            internal PanelEx HostPanel;

            internal SecurityDetailsControls()
            {
            }
        }
    }
}

/*
 * Static wrappers that each perform one call or property access on a resource manager, binary
 * stream, book control, symbol selection, WinForms control, ribbon, image list, button, Guid or
 * price text box, but only when two integer arguments combine to a fixed value. Each wrapper XORs
 * its two extra arguments, subtracts a constant and acts only on zero; otherwise it does nothing
 * or returns null, zero, false or the enum default. Two wrappers instead use that difference as a
 * switch selector among several actions. No state is shared, so the wrappers can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;

using DevComponents.DotNetBar;
using DevComponents.Editors;

using unvell.D2DLib;
using unvell.D2DLib.WinForm;

using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.IO;


using DataFeedUI;
using DataFeed;


namespace beeBookDX
{
    public partial class BookMarketPressure : D2DControl
    {
        [System.Security.SecuritySafeCritical]
        internal static string LookupResourceString<TCulture, TName, TManager>(TManager manager, TName name, TCulture culture, int key, char salt)
            where TCulture : CultureInfo
            where TName : class
            where TManager : ResourceManager
        {
            // The lookup runs only when key XOR salt is exactly 69, with the char salt widened to
            // int; for example key 64 with salt 5 gives 64 ^ 5 = 69, so the string is fetched,
            // while any other pair returns null without touching the manager.
            if (((key ^ salt) - 69) != 0)
                return null;
            // The name is cast through object to string, so a TName that is not a string throws
            // InvalidCastException here instead of being converted.
            return manager.GetString((string)(object)name, culture);
        }

        [System.Security.SecuritySafeCritical]
        internal static float AbsoluteValue(float value, int key, short salt)
        {
            // A mismatched pair yields 0f, which callers cannot tell apart from the absolute value
            // of zero.
            if (((salt ^ key) - 15) != 0)
                return 0f;
            return Math.Abs(value);
        }

        [System.Security.SecuritySafeCritical]
        internal static void WriteInt64Value<TWriter>(TWriter writer, long value, short salt, int key)
            where TWriter : BinaryWriter
        {
            // On a mismatch nothing is written and the stream position stays where it was.
            if (((salt ^ key) - 82) != 0)
                return;
            writer.Write(value);
        }

        [System.Security.SecuritySafeCritical]
        internal static byte[] ReadPayload<TReader>(TReader reader, int count, short salt, short key)
            where TReader : BinaryReader
        {
            if (((salt ^ key) - 34) != 0)
                return null;
            // BinaryReader.ReadBytes returns fewer than count bytes when the stream ends early, so
            // callers can receive a shorter array rather than an exception.
            return reader.ReadBytes(count);
        }

        [System.Security.SecuritySafeCritical]
        internal static object GetRequestTag<TBook>(TBook book, short key, short salt)
            where TBook : CtlBaseBook
        {
            if (((key ^ salt) - 36) != 0)
                return null;
            // A mismatch returns null, the same result as a book whose tag is unset.
            return book.RequestTag;
        }

        [System.Security.SecuritySafeCritical]
        internal static int CompareOrders<TOther, TSelection>(TSelection selection, TOther other, char salt, short key)
            where TOther : SymbolSelection
            where TSelection : SymbolSelection
        {
            if (((salt ^ key) - 2) != 0)
                return 0;
            // A mismatch yields 0, which any ordering built on this result treats as equal.
            return selection.CompareForOrders(other);
        }

        [System.Security.SecuritySafeCritical]
        internal static void ShowAndRefresh<TControl>(TControl control, int key, short salt)
            where TControl : Control
        {
            // The difference picks the action: 0 shows, 1 suspends layout, 2 invalidates, 3 forces
            // a synchronous repaint through Update, and any other value, negatives included, does
            // nothing. With key 9 and salt 2, 9 ^ 2 = 11, and 11 - 9 = 2, so the control is
            // invalidated.
            switch ((salt ^ key) - 9)
            {
                case 0:
                    control.Show();
                    break;
                case 1:
                    // This branch does not call ResumeLayout, so the caller has to resume layout
                    // itself.
                    control.SuspendLayout();
                    break;
                case 2:
                    control.Invalidate();
                    break;
                case 3:
                    control.Update();
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetDock<TControl>(TControl control, DockStyle dock, int salt, int key)
            where TControl : Control
        {
            if (((key ^ salt) - 8) != 0)
                return;
            control.Dock = dock;
        }

        [System.Security.SecuritySafeCritical]
        internal static void DisconnectFeed<TBook>(TBook book, char key, short salt)
            where TBook : CtlBaseBook
        {
            if (((salt ^ key) - 27) != 0)
                return;
            // The book is disconnected only when salt XOR key equals 27.
            book.Disconnect();
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyTargetQuantity<TBook>(TBook book, double quantity, short salt, short key)
            where TBook : CtlBaseBook
        {
            if (((key ^ salt) - 32) != 0)
                return;
            // The quantity is passed on unchanged, with no range check here.
            book.SetTargetQuantity(quantity);
        }

        [System.Security.SecuritySafeCritical]
        internal static ElementStyle GetBackgroundStyle<TRibbon>(TRibbon ribbon, char key, short salt)
            where TRibbon : RibbonControl
        {
            if (((salt ^ key) - 46) != 0)
                return null;
            return ribbon.BackgroundStyle;
        }

        [System.Security.SecuritySafeCritical]
        internal static void AssignImages<TRibbon, TImages>(TRibbon ribbon, TImages images, int salt, char key)
            where TRibbon : RibbonControl
            where TImages : System.ComponentModel.Component
        {
            // Difference 0 assigns the large image list and 1 the medium one; other values leave
            // the ribbon unchanged. The cast through object throws if images is not an ImageList.
            switch ((key ^ salt) - 91)
            {
                case 0:
                    ribbon.ImagesLarge = (ImageList)(object)images;
                    break;
                case 1:
                    ribbon.ImagesMedium = (ImageList)(object)images;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void AddSubItems<TCollection>(TCollection collection, BaseItem[] items, int salt, short key)
            where TCollection : SubItemsCollection
        {
            if (((key ^ salt) - 24) != 0)
                return;
            // All items are added in one AddRange call when the check passes.
            collection.AddRange(items);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetImageStreamer<TImages, TStreamer>(TImages images, TStreamer streamer, int salt, int key)
            where TImages : System.ComponentModel.Component
            where TStreamer : class
        {
            // Both arguments are cast through object, so a component that is not an ImageList or a
            // streamer that is not an ImageListStreamer throws InvalidCastException once the check
            // passes.
            if (((key ^ salt) - 104) != 0)
                return;
            ((ImageList)(object)images).ImageStream = (ImageListStreamer)(object)streamer;
        }

        [System.Security.SecuritySafeCritical]
        internal static ImageList.ImageCollection GetImages<TImages>(TImages images, short key, short salt)
            where TImages : System.ComponentModel.Component
        {
            if (((key ^ salt) - 103) != 0)
                return null;
            // The cast to ImageList happens only after the check, so a mismatch returns null even
            // for a wrong component type.
            return ((ImageList)(object)images).Images;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetImageIndex<TButton>(TButton button, int imageIndex, char salt, int key)
            where TButton : ButtonItem
        {
            if (((key ^ salt) - 81) != 0)
                return;
            // The index is assigned as given, without bounds checking against the image list.
            button.ImageIndex = imageIndex;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool GuidsEqual(Guid first, Guid second, short salt, int key)
        {
            if (((salt ^ key) - 118) != 0)
                return false;
            // A mismatched pair reports false even when the two Guids are equal.
            return first == second;
        }

        [System.Security.SecuritySafeCritical]
        internal static TextBoxPriceControl.PopupSide GetOpenPopupSide<TTextBox>(TTextBox textBox, char key, char salt)
            where TTextBox : TextBoxPriceControl
        {
            // default(PopupSide) is the enum's zero value, so a mismatch cannot be told apart from
            // a popup side that really has that value.
            if (((key ^ salt) - 49) != 0)
                return default(TextBoxPriceControl.PopupSide);
            return textBox.OpenPopupSide;
        }
    }
}

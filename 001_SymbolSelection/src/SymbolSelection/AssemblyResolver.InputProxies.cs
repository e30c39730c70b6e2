/*
 * Static forwarding helpers, each doing a single call on the object it is given, such as logging,
 * concatenation, combo item creation, text box styling, event wiring, bar reads, permission checks
 * and feed client updates. Each takes two trailing numeric selectors; most ignore them, but
 * GetButtonSettings, SetButtonText and GetBarValue XOR the pair to choose which member to use. The
 * helpers keep no state and need no call order.
 */
using System;
using System.IO;
using System.Xml.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DataFeed;
using beeUI;
using calneVo;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace SymbolSelection
{
    sealed partial class AssemblyResolver : SymbolSelectionWindow
    {
        internal static void LogError<TException, TLogger>(TLogger logger, TException exception, short selectorA, short selectorB)
            where TException : Exception
            where TLogger : zalneBex.Logger
        {
            logger.Error(exception);
        }

        /// <summary>
        /// Both arguments are cast through object to string, so a non-string argument throws
        /// InvalidCastException; a null argument is treated by string.Concat as empty.
        /// </summary>
        internal static string JoinStrings<TFirst, TSecond>(TFirst first, TSecond second, int selectorA, short selectorB)
            where TFirst : class
            where TSecond : class
        {
            return string.Concat((string)(object)first, (string)(object)second);
        }

        internal static AppDomain GetCurrentAppDomain(int selectorA, short selectorB)
        {
            return AppDomain.CurrentDomain;
        }

        internal static byte[] ToByteArray<TStream>(TStream stream, short selectorA, char selectorB)
            where TStream : MemoryStream
        {
            return stream.ToArray();
        }

        /// <summary>
        /// The text argument must be a string or null, or the cast throws before the combo item is
        /// added.
        /// </summary>
        internal static beeUI.ComboItem AddComboBoxItem<TComboBox, TText>(TComboBox comboBox, TText text, int value, short selectorA, int selectorB)
            where TComboBox : ComboBoxEx
            where TText : class
        {
            return beeUI.ComboItem.AddComboItem(comboBox, (string)(object)text, value);
        }

        internal static int GetControlHeight<TControl>(TControl control, short selectorA, short selectorB)
            where TControl : Control
        {
            return control.Height;
        }

        internal static void SetDisabledBackColor<TTextBox>(TTextBox textBox, Color color, int selectorA, char selectorB)
            where TTextBox : TextBoxX
        {
            textBox.DisabledBackColor = color;
        }

        /// <summary>
        /// The XOR of the selectors minus 84 picks the button: for example, 84 ^ 0 gives 0 and
        /// returns ButtonCustom, 85 ^ 0 gives 1 and returns ButtonCustom2, and any other result
        /// returns null, which callers must check.
        /// </summary>
        internal static InputButtonSettings GetButtonSettings<TTextBox>(TTextBox textBox, int selectorA, short selectorB)
            where TTextBox : TextBoxX
        {
            switch ((selectorA ^ selectorB) - 84)
            {
                case 0:
                    return textBox.ButtonCustom;
                case 1:
                    return textBox.ButtonCustom2;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Selectors XOR to 0 to set Text or to 1 to set Tooltip; for example, 'a' ^ 97 gives 0.
        /// Any other result changes nothing.
        /// </summary>
        internal static void SetButtonText<TSettings, TText>(TSettings settings, TText text, char selectorA, short selectorB)
            where TSettings : InputButtonSettings
            where TText : class
        {
            switch (selectorA ^ selectorB)
            {
                case 0:
                    settings.Text = (string)(object)text;
                    break;
                case 1:
                    settings.Tooltip = (string)(object)text;
                    break;
            }
        }

        internal static void AddKeyUpHandler<TControl>(TControl control, KeyEventHandler handler, short selectorA, short selectorB)
            where TControl : Control
        {
            control.KeyUp += handler;
        }

        /// <summary>
        /// The XOR of the selectors minus 72 picks the field: 72 reads Volume, 73 reads High, 74
        /// reads Low. Any other value returns a fixed constant rather than a bar value.
        /// </summary>
        internal static double GetBarValue<TBar>(TBar bar, char selectorA, int selectorB)
            where TBar : BarInterface
        {
            switch ((selectorA ^ selectorB) - 72)
            {
                case 0:
                    return bar.Volume;
                case 1:
                    return bar.High;
                case 2:
                    return bar.Low;
                default:
                    return 0.9318876910576546;
            }
        }

        internal static bool CheckUserPermission(UserPermissions permission, char selectorA, int selectorB)
        {
            return UserInfo.HasPermission(permission);
        }

        /// <summary>
        /// The name must be a string, or the cast throws before the XName conversion.
        /// </summary>
        internal static XName ToXName<TName>(TName name, short selectorA, short selectorB)
            where TName : class
        {
            return (XName)(string)(object)name;
        }

        internal static void RemoveNewMessageHandler<TClient>(TClient client, ddfplus.Client.NewMessageEventHandler handler, int selectorA, short selectorB)
            where TClient : ddfplus.Client
        {
            client.NewMessage -= handler;
        }

        internal static void SetShowOnlyPredefined2<TWindow>(TWindow window, bool value, int selectorA, short selectorB)
            where TWindow : SymbolSelectionWindow
        {
            window.ShowOnlyPredefined = value;
        }

        /// <summary>
        /// A null argument throws NullReferenceException when Length is read, and a non-string one
        /// throws InvalidCastException.
        /// </summary>
        internal static int GetStringLength<TText>(TText text, char selectorA, char selectorB)
            where TText : class
        {
            return ((string)(object)text).Length;
        }

        /// <summary>
        /// The symbols argument must be a string or null; it replaces the client's whole Symbols
        /// value.
        /// </summary>
        internal static void SetSymbols<TClient, TSymbols>(TClient client, TSymbols symbols, int selectorA, char selectorB)
            where TClient : ddfplus.Client
            where TSymbols : class
        {
            client.Symbols = (string)(object)symbols;
        }

        /// <summary>
        /// The callback must not be null, or invoking it throws NullReferenceException.
        /// </summary>
        internal static void InvokeSubscriptionCompleted<TSelection>(OnSubscriptionCompletedDelegate callback, TSelection selection, SubscriptionConnectionResult result, char selectorA, char selectorB)
            where TSelection : DataFeed.SymbolSelection
        {
            callback(selection, result);
        }
    }
}

/*
 * Static helpers on the partial class, each of which performs one member access, assignment or
 * library call on its first argument only when its two key arguments XOR to a fixed value. For any
 * other key pair, each helper returns a fixed default (null, true or false) or does nothing. The
 * helpers share no state and do not call one another, so they can be called in any order. The char
 * and short keys are widened to int before the XOR, and the result is reduced by an offset to
 * select a switch case.
 */
using System;
using System.Data.Common;
using System.Windows.Forms;
using DataFeed;

namespace DataImport
{
    internal sealed partial class SettingsHelper : SymbolSelectionWindow
    {
        /// <summary>
        /// The XOR minus 71 selects among three sources. With key1 'A' (65) and key2 6, 65 ^ 6 = 71
        /// gives case 0 and the connection's filter. Results of 72 and 73 give cases 1 and 2, and
        /// any other result gives null.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string ResolveUserPath(char key1, int key2)
        {
            switch ((key2 ^ key1) - 71)
            {
                case 0:
                    return SymbolManagerConnector.Connection.GetUserDBFilter();
                case 1:
                    return calneVo.UserFolders.AppData;
                case 2:
                    return beeSettings.Zenvirel.UserName;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The text is tested through an `as string` cast, so any non-string TText becomes null and
        /// counts as having no text. A key mismatch (XOR not 45) also reports no text.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool HasNoText<TText>(TText text, char key1, char key2) where TText : class
        {
            switch ((key2 ^ key1) - 45)
            {
                case 0:
                    return string.IsNullOrEmpty(text as string);
                default:
                    return true;
            }
        }

        /// <summary>
        /// With matching keys (XOR 37), the reader's own IsDBNull check for the ordinal is used.
        /// Otherwise the column is reported as null, so a caller guarding a read would skip it.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool IsColumnNull<TReader>(TReader reader, int ordinal, int key1, int key2) where TReader : DbDataReader
        {
            switch ((key2 ^ key1) - 37)
            {
                case 0:
                    return reader.IsDBNull(ordinal);
                default:
                    return true;
            }
        }

        /// <summary>
        /// The item is assigned only when the keys XOR to 58. Otherwise the combo's selection is
        /// left untouched.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SelectComboItem<TCombo, TItem>(TCombo combo, TItem item, short key1, int key2) where TCombo : ComboBox
        {
            switch ((key2 ^ key1) - 58)
            {
                case 0:
                    combo.SelectedItem = item;
                    break;
            }
        }

        /// <summary>
        /// Because of the generic constraints, the operator is bound against BrokerOrderParameters
        /// rather than the runtime type arguments. A key mismatch (XOR not 55) yields true.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool AreOrderParametersEqual<TFirst, TSecond>(TFirst first, TSecond second, char key1, char key2) where TFirst : BrokerOrderParameters where TSecond : BrokerOrderParameters
        {
            switch ((key2 ^ key1) - 55)
            {
                case 0:
                    return first != second;
                default:
                    return true;
            }
        }

        /// <summary>
        /// The panel's mouse-over style is returned only when the keys XOR to 118. Any other key
        /// pair yields null.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ElementStyle GetMouseOverStyle<TPanel>(TPanel panel, short key1, short key2) where TPanel : DevComponents.DotNetBar.PanelControl
        {
            switch ((key1 ^ key2) - 118)
            {
                case 0:
                    return panel.StyleMouseOver;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The Cancel flag is written only when key1 ^ key2 is 118, which is the same constant
        /// GetMouseOverStyle uses.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetHelpCancel<TArgs>(TArgs args, bool cancel, char key1, int key2) where TArgs : DevComponents.DotNetBar.SuperGrid.GridFilterHelpOpeningEventArgs
        {
            switch ((key1 ^ key2) - 118)
            {
                case 0:
                    args.Cancel = cancel;
                    break;
            }
        }

        /// <summary>
        /// With matching keys (XOR 116), Delegate.Remove returns source unchanged if removed is not
        /// in its list. It returns null once the last handler is gone, and a key mismatch gives
        /// that same null.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static Delegate RemoveDelegate<TRemoved, TSource>(TSource source, TRemoved removed, short key1, int key2) where TRemoved : Delegate where TSource : Delegate
        {
            switch ((key2 ^ key1) - 116)
            {
                case 0:
                    return Delegate.Remove(source, removed);
                default:
                    return null;
            }
        }

        /// <summary>
        /// The filter level is set only when the keys XOR to 73. Any other pair leaves the panel
        /// unchanged.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetFilterLevel<TPanel>(TPanel panel, DevComponents.DotNetBar.SuperGrid.FilterLevel level, char key1, int key2) where TPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            switch ((key2 ^ key1) - 73)
            {
                case 0:
                    panel.FilterLevel = level;
                    break;
            }
        }

        /// <summary>
        /// Matching keys (XOR 89) return the == result bound against SymbolSelection. Any other key
        /// pair reports the selections as different.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool AreSymbolSelectionsEqual<TFirst, TSecond>(TFirst first, TSecond second, short key1, short key2) where TFirst : SymbolSelection where TSecond : SymbolSelection
        {
            switch ((key1 ^ key2) - 89)
            {
                case 0:
                    return first == second;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only matching keys (XOR 74) test the value. Otherwise false is returned, so the value is
        /// treated as an ordinary number.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool IsNotANumber(double value, int key1, char key2)
        {
            switch ((key1 ^ key2) - 74)
            {
                case 0:
                    return double.IsNaN(value);
                default:
                    return false;
            }
        }

        /// <summary>
        /// A key mismatch (XOR not 69) reports the box as checked.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool IsCheckedBox<TCheckBox>(TCheckBox checkBox, char key1, int key2) where TCheckBox : DevComponents.DotNetBar.Controls.CheckBoxX
        {
            switch ((key1 ^ key2) - 69)
            {
                case 0:
                    return checkBox.Checked;
                default:
                    return true;
            }
        }

        /// <summary>
        /// The value is stored only for a key XOR of 41. Any other pair leaves the cell's current
        /// value in place.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetCellValue<TValue, TCell>(TCell cell, TValue value, char key1, int key2) where TCell : DevComponents.DotNetBar.SuperGrid.GridCell
        {
            switch ((key1 ^ key2) - 41)
            {
                case 0:
                    cell.Value = value;
                    break;
            }
        }

        /// <summary>
        /// With key1 68, key2 0 gives 68 and reads IsDisposed, and key2 1 gives 69 and reads
        /// Disposing. Any other result reports the control as disposed.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool IsControlDisposed<TControl>(TControl control, int key1, short key2) where TControl : Control
        {
            switch ((key2 ^ key1) - 68)
            {
                case 0:
                    return control.IsDisposed;
                case 1:
                    return control.Disposing;
                default:
                    return true;
            }
        }

        /// <summary>
        /// The panel's style object is returned for a key XOR of 91, and null otherwise.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ItemStyle GetPanelStyle<TPanel>(TPanel panel, char key1, int key2) where TPanel : DevComponents.DotNetBar.PanelEx
        {
            switch ((key1 ^ key2) - 91)
            {
                case 0:
                    return panel.Style;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The border is assigned only when key1 ^ key2 is 104. Otherwise the style is left
        /// unchanged.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetBorderType<TStyle>(TStyle style, DevComponents.DotNetBar.eBorderType border, int key1, short key2) where TStyle : DevComponents.DotNetBar.ItemStyle
        {
            switch ((key1 ^ key2) - 104)
            {
                case 0:
                    style.Border = border;
                    break;
            }
        }

        /// <summary>
        /// The ButtonFreeText settings object is returned for a key XOR of 87, and null otherwise.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static DevComponents.Editors.InputButtonSettings GetButtonSettings<TInput>(TInput input, char key1, char key2) where TInput : DevComponents.Editors.NumericInputBase
        {
            switch ((key2 ^ key1) - 87)
            {
                case 0:
                    return input.ButtonFreeText;
                default:
                    return null;
            }
        }
    }
}

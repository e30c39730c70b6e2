/*
 * Wraps single grid, editor and control operations of the symbol selection window as static
 * generic helpers, each forwarding one call or property access to the object passed in. Three
 * helpers pick an action by taking selector XOR salt and subtracting a fixed offset, so one method
 * can return different colors, set different panel options or run different price checks. The
 * other helpers do the same thing whatever selector and salt are. No state is kept between calls,
 * so the helpers can be called in any order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;

namespace SymbolSelection
{
    internal sealed partial class AssemblyResolver : DataFeed.SymbolSelectionWindow
    {
        [System.Security.SecuritySafeCritical]
        internal static Color PickColor(char selector, int salt)
        {
            // Example: if selector XOR salt is 81, subtracting 79 gives case 2, which returns
            // SystemColors.Control. Any result outside 0 to 3 falls to the default case.
            switch ((selector ^ salt) - 79)
            {
                case 0:
                    return Color.Black;
                case 1:
                    return Color.LightSkyBlue;
                case 2:
                    return SystemColors.Control;
                case 3:
                    return Color.Transparent;
                default:
                    // default(Color) is the empty color, whose IsEmpty is true, rather than black.
                    return default(Color);
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBackColor<T0>(T0 control, Color color, char selector, int salt)
            where T0 : Control
        {
            control.BackColor = color;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyGridOptions<T0>(T0 panel, bool value, char selector, int salt)
            where T0 : GridPanel
        {
            // Example: if selector XOR salt is 93, case 2 sets ShowTreeLines. A result outside 0
            // to 3 matches no case, so the call leaves the panel unchanged.
            switch ((salt ^ selector) - 91)
            {
                case 0:
                    panel.MultiSelect = value;
                    break;
                case 1:
                    panel.ShowTreeButtons = value;
                    break;
                case 2:
                    panel.ShowTreeLines = value;
                    break;
                case 3:
                    // This option is applied through the underlying grid helper rather than
                    // through a GridPanel property.
                    SymbolManagerConnector.UnderlyingGrid.SetPredefinedOnlyVisibility(panel, value);
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetGroupRowHeaderVisibility<T0>(T0 panel, RowHeaderVisibility visibility, short selector, char salt)
            where T0 : GridPanel
        {
            panel.GroupRowHeaderVisibility = visibility;
        }

        [System.Security.SecuritySafeCritical]
        internal static GridColumn FindColumnById<T0, T1, T2>(T0 grid, T1 id, T2 panel, short selector, char salt)
            where T0 : beeSuperGrid
            where T2 : GridPanel
        {
            // The id is boxed before the lookup. The cast throws InvalidCastException if the
            // returned object is not a GridColumn, while a null result passes through as null.
            return (GridColumn)grid.GetColumnByID((object)id, panel);
        }

        [System.Security.SecuritySafeCritical]
        internal static string ConvertToText<T0>(T0 value, int selector, short salt)
        {
            // Throws NullReferenceException when T0 is a reference type and value is null.
            return value.ToString();
        }

        [System.Security.SecuritySafeCritical]
        internal static bool HasValidPrice(double price, char selector, short salt)
        {
            // If selector XOR salt is 5, case 1 applies the price-validity check. If it is 4, case
            // 0 returns true only for NaN. Any other value returns false.
            switch ((salt ^ selector) - 4)
            {
                case 0:
                    return double.IsNaN(price);
                case 1:
                    return calneVo.Extensions.IsValidPrice(price);
                default:
                    return false;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static TypeCode GetTypeCodeOf<T0>(T0 type, short selector, short salt)
            where T0 : Type
        {
            return Type.GetTypeCode(type);
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsFilterEnabled<T0>(T0 column, char selector, int salt)
            where T0 : GridColumn
        {
            return column.IsFilteringEnabled;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SelectAllItems<T0>(T0 panel, int selector, int salt)
            where T0 : GridPanel
        {
            panel.SelectAll();
        }

        [System.Security.SecuritySafeCritical]
        internal static void ReportProgress<T0>(T0 form, int current, int total, char selector, short salt)
            where T0 : DataFeed.FrmSymbolsCreation
        {
            // Passes current and total unchanged, so the form decides how to turn them into
            // progress.
            form.NotifyProgress(current, total);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetExpandButtonType<T0>(T0 grid, ExpandButtonType buttonType, short selector, int salt)
            where T0 : SuperGridControl
        {
            grid.ExpandButtonType = buttonType;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetLicenseKey<T0, T1>(T1 grid, T0 licenseKey, short selector, short salt)
            where T0 : class
            where T1 : SuperGridControl
        {
            // Casting through object lets a generic class argument reach a string property. A
            // non-string argument throws InvalidCastException, while null is assigned as null.
            grid.LicenseKey = (string)(object)licenseKey;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetControlText<T0>(T0 control, int selector, int salt)
            where T0 : Control
        {
            return control.Text;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetElementStyleClass<T0, T1>(T0 style, T1 className, int selector, short salt)
            where T0 : DevComponents.DotNetBar.ElementStyle
            where T1 : class
        {
            // The same cast rule applies here: a non-string className throws, and null clears
            // Class.
            style.Class = (string)(object)className;
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.Editors.InputButtonSettings GetButtonFreeText<T0>(T0 input, short selector, short salt)
            where T0 : DevComponents.Editors.NumericInputBase
        {
            return input.ButtonFreeText;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetDisplayFormat<T0, T1>(T1 input, T0 format, short selector, int salt)
            where T0 : class
            where T1 : DevComponents.Editors.NumericInputBase
        {
            // A non-string format throws InvalidCastException at this cast.
            input.DisplayFormat = (string)(object)format;
        }

        [System.Security.SecuritySafeCritical]
        internal static int FindGroup<T0, T1, T2>(T0 grid, T1 items, int index, T2 value, bool recursive, int selector, char salt)
            where T0 : beeSuperGrid
            where T1 : GridItemsCollection
        {
            // value is boxed and cast to Enum, so T2 must be an enum type or the cast throws
            // InvalidCastException. The returned int is passed back exactly as SearchForGroup
            // reports it.
            return grid.SearchForGroup(items, index, (Enum)(object)value, recursive);
        }
    }
}

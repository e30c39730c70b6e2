/*
 * Gathers thin internal wrappers, each forwarding straight to one property, indexer, event or
 * helper call on the object it receives, plus one public accessor for a localized message. None of
 * these bodies reads the trailing check1 and check2 arguments, so any values passed there have no
 * effect. The generic type parameters only constrain which control, style or parameter type
 * callers may pass.
 */
using DataFeed.Resources;
using DataFeed.Selections;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DataFeed
{
    // -------------------------------------------------------------------------
    //   Public methods.
    // -------------------------------------------------------------------------
    public static partial class DataFeedUtils
    {

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string GetPaperTradingOnlyMessage()
        {
            return Resources.DataFeed.LocalizedText012();
        }

        internal static Guid GenerateGuid(char check1, char check2)
        {
            // Both characters are ignored; every call returns a fresh random Guid from
            // Guid.NewGuid.
            return Guid.NewGuid();
        }

        internal static string ConvertCurrencyToString<T>(double value, T format, short check1, short check2) where T : class
        {
            // The format reaches the helper through a cast via object, so a null format passes as
            // null while a non-string T instance throws InvalidCastException.
            return calneVo.Extensions.ToCurrencyString(value, (string)(object)format);
        }

        internal static int GetRectangleTop(ref Rectangle rectangle, short check1, char check2)
        {
            // The rectangle is taken by ref yet only read; its Top value is returned unchanged.
            return rectangle.Top;
        }

        internal static DevComponents.DotNetBar.ColorEx GetItemBorderColor<T>(T style, short check1, short check2) where T : DevComponents.DotNetBar.ItemStyle
        {
            return style.BorderColor;
        }

        internal static void SetTextLineAlignment<T>(T style, DevComponents.DotNetBar.eStyleTextAlignment alignment, short check1, int check2) where T : DevComponents.DotNetBar.ElementStyle
        {
            style.TextLineAlignment = alignment;
        }

        internal static int GetComboBoxValue<T>(T comboBox, int defaultValue, short check1, int check2) where T : DevComponents.DotNetBar.Controls.ComboBoxEx
        {
            return beeUI.ComboItem.GetComboValue(comboBox, defaultValue);
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridCell GetGridCell<TCells, TColumn>(TCells cells, TColumn column, int check1, char check2)
            where TCells : DevComponents.DotNetBar.SuperGrid.GridCellCollection
            where TColumn : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            return cells[column];
        }

        internal static void SetParameterValue<TParameter, TValue>(TParameter parameter, TValue value, int check1, int check2) where TParameter : System.Data.Common.DbParameter
        {
            // A value-type TValue is boxed when stored in DbParameter.Value.
            parameter.Value = value;
        }

        internal static void AddMouseWheelHandler<T>(T control, MouseEventHandler handler, int check1, short check2) where T : Control
        {
            // Each call adds another subscription, so registering the same handler twice makes it
            // run twice per wheel event.
            control.MouseWheel += handler;
        }

        internal static Color GetBackgroundColor<T>(T background, char check1, char check2) where T : DevComponents.DotNetBar.SuperGrid.Style.Background
        {
            return background.Color1;
        }

        internal static void SetAllowMultiLine<T>(T style, DevComponents.DotNetBar.SuperGrid.Style.Tbool allowMultiLine, int check1, short check2) where T : DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle
        {
            style.AllowMultiLine = allowMultiLine;
        }

        internal static Control.ControlCollection GetControlCollection<T>(T control, short check1, int check2) where T : Control
        {
            // Returns the control's own live collection, so adding or removing through it changes
            // the control's children.
            return control.Controls;
        }
    }
}

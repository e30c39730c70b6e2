/*
 * Thin wrappers that read or set single properties on WinForms, DotNetBar and Nevron chart
 * objects, each guarded by two key arguments. A method acts only when the XOR of its keys minus
 * its own constant is zero. On a mismatch, setters do nothing and getters return a fixed fallback
 * such as null, 2, 14, 11.912351f, false, the input value or a default DateTime. The switch-based
 * methods use the same difference, 0, 1 or 2, to pick which property to set or which time unit to
 * add. The methods share no state, so they can be called in any order.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Nevron.GraphicsCore;
using Nevron.Chart.WinForm;
using Nevron.Chart;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DataFeed;
using velroLio;

namespace App.Formatting
{
    internal sealed partial class WatermarkPainter : INPaintCallback
    {
        /// <summary>
        /// Subscribes only when key2 XOR key1 equals 80; for example, key1 0 and key2 80 give 80 -
        /// 80 = 0. The double cast throws InvalidCastException if handler is not a
        /// MouseEventHandler.
        /// </summary>
        internal static void AddMouseMoveHandler<T0, T1>(T1 control, T0 handler, char key1, int key2) where T0 : class where T1 : Control
        {
            if ((key2 ^ key1) - 80 == 0)
            {
                control.MouseMove += (MouseEventHandler)(object)handler;
            }
        }

        /// <summary>
        /// Sets the gradient's start color only when the keys XOR to 72; otherwise the fill style
        /// is left unchanged.
        /// </summary>
        internal static void SetBeginColor<T0>(T0 fillStyle, Color color, int key1, char key2) where T0 : NGradientFillStyle
        {
            if ((key1 ^ key2) - 72 == 0)
            {
                fillStyle.BeginColor = color;
            }
        }

        internal static void SetEndColor<T0>(T0 fillStyle, Color color, short key1, int key2) where T0 : NGradientFillStyle
        {
            if ((key2 ^ key1) - 60 == 0)
            {
                fillStyle.EndColor = color;
            }
        }

        /// <summary>
        /// Returns null on a key mismatch, so callers cannot tell a rejected call from a background
        /// that has no fill style.
        /// </summary>
        internal static NFillStyle GetFillStyle<T0>(T0 backgroundStyle, char key1, char key2) where T0 : NBackgroundStyle
        {
            if ((key2 ^ key1) - 63 != 0)
            {
                return null;
            }
            return backgroundStyle.FillStyle;
        }

        /// <summary>
        /// The fallback of 2 on a mismatch looks like an ordinary input value, not an error marker.
        /// </summary>
        internal static int GetIntegerInputValue<T0>(T0 input, short key1, short key2) where T0 : IntegerInput
        {
            if ((key2 ^ key1) - 56 != 0)
            {
                return 2;
            }
            return input.Value;
        }

        internal static GridPanel GetPrimaryGrid<T0>(T0 grid, short key1, int key2) where T0 : SuperGridControl
        {
            if ((key1 ^ key2) - 75 != 0)
            {
                return null;
            }
            return grid.PrimaryGrid;
        }

        /// <summary>
        /// The cast to string throws InvalidCastException if licenseKey is a non-null object of
        /// another type.
        /// </summary>
        internal static void SetLicenseKey<T0, T1>(T1 grid, T0 licenseKey, char key1, char key2) where T0 : class where T1 : SuperGridControl
        {
            if ((key2 ^ key1) - 24 == 0)
            {
                grid.LicenseKey = (string)(object)licenseKey;
            }
        }

        /// <summary>
        /// Sets AllowEdit for a difference of 0, AllowRowDelete for 1 and AllowRowHeaderResize for
        /// 2. For example, key 0 and option 70 give 70 - 69 = 1, which sets AllowRowDelete. Any
        /// other difference changes nothing.
        /// </summary>
        internal static void ApplyGridPanelOptions<T0>(T0 panel, bool value, short option, char key) where T0 : GridPanel
        {
            switch ((option ^ key) - 69)
            {
                case 0:
                    panel.AllowEdit = value;
                    break;
                case 1:
                    panel.AllowRowDelete = value;
                    break;
                case 2:
                    panel.AllowRowHeaderResize = value;
                    break;
            }
        }

        internal static void SetElementVisible<T0>(T0 element, bool visible, char key1, int key2) where T0 : GridElement
        {
            if ((key1 ^ key2) - 55 == 0)
            {
                element.Visible = visible;
            }
        }

        /// <summary>
        /// Returns the column that owns the cell, or null when key1 XOR key2 is not 9.
        /// </summary>
        internal static GridColumn GetGridColumn<T0>(T0 cell, char key1, short key2) where T0 : GridCell
        {
            if ((key1 ^ key2) - 9 != 0)
            {
                return null;
            }
            return cell.GridColumn;
        }

        internal static void SetColorSchemeStyle<T0>(T0 panel, eDotNetBarStyle style, short key1, int key2) where T0 : PanelEx
        {
            if ((key1 ^ key2) - 87 == 0)
            {
                panel.ColorSchemeStyle = style;
            }
        }

        internal static void SetTabStyle<T0>(T0 tabControl, eSuperTabStyle style, short key1, int key2) where T0 : SuperTabControl
        {
            if ((key1 ^ key2) - 105 == 0)
            {
                tabControl.TabStyle = style;
            }
        }

        internal static void SetUseVisualStyleBackColor<T0>(T0 button, bool value, char key1, short key2) where T0 : ButtonBase
        {
            if ((key2 ^ key1) - 46 == 0)
            {
                button.UseVisualStyleBackColor = value;
            }
        }

        /// <summary>
        /// A difference of 0 sets AllowUserToAddRows and 1 sets ColumnHeadersVisible; other values
        /// are ignored.
        /// </summary>
        internal static void SetDataGridViewOptions<T0>(T0 gridView, bool value, char option, int key) where T0 : DataGridView
        {
            switch ((key ^ option) - 75)
            {
                case 0:
                    gridView.AllowUserToAddRows = value;
                    break;
                case 1:
                    gridView.ColumnHeadersVisible = value;
                    break;
            }
        }

        /// <summary>
        /// A difference of 0 sets ColumnCount and 1 sets RowCount. For example, key 0 and option 87
        /// give 1, so RowCount is set.
        /// </summary>
        internal static void SetTableLayoutCounts<T0>(T0 layoutPanel, int count, short option, char key) where T0 : TableLayoutPanel
        {
            switch ((key ^ option) - 86)
            {
                case 0:
                    layoutPanel.ColumnCount = count;
                    break;
                case 1:
                    layoutPanel.RowCount = count;
                    break;
            }
        }

        internal static TableLayoutRowStyleCollection GetRowStyles<T0>(T0 layoutPanel, short key1, char key2) where T0 : TableLayoutPanel
        {
            if ((key1 ^ key2) - 112 != 0)
            {
                return null;
            }
            return layoutPanel.RowStyles;
        }

        /// <summary>
        /// A difference of 0 sets PaddingRight and 1 sets PaddingTop, each to the same padding
        /// value.
        /// </summary>
        internal static void SetLabelPadding<T0>(T0 label, int padding, short option, int key) where T0 : LabelX
        {
            switch ((option ^ key) - 100)
            {
                case 0:
                    label.PaddingRight = padding;
                    break;
                case 1:
                    label.PaddingTop = padding;
                    break;
            }
        }

        internal static void SetKeepInsideRuler<T0>(T0 labelStyle, bool value, char key1, char key2) where T0 : NScaleLabelStyle
        {
            if ((key1 ^ key2) - 101 == 0)
            {
                labelStyle.KeepInsideRuler = value;
            }
        }

        /// <summary>
        /// Returns the form's Selection, or null when key2 XOR key1 is not 85.
        /// </summary>
        internal static ChartSelection GetSelection<T0>(T0 form, int key1, short key2) where T0 : FrmSelectChart
        {
            if ((key2 ^ key1) - 85 != 0)
            {
                return null;
            }
            return form.Selection;
        }

        /// <summary>
        /// Returns the assembly that asked for the load, or null on a key mismatch.
        /// </summary>
        internal static Assembly GetRequestingAssembly<T0>(T0 args, short key1, char key2) where T0 : ResolveEventArgs
        {
            if ((key1 ^ key2) - 34 != 0)
            {
                return null;
            }
            return args.RequestingAssembly;
        }

        /// <summary>
        /// Returns the chart control's View, or null unless the keys XOR to 109.
        /// </summary>
        internal static Nevron.Chart.View.NView GetChartView<T0>(T0 chartControl, int key1, int key2) where T0 : NChartControl
        {
            if ((key1 ^ key2) - 109 != 0)
            {
                return null;
            }
            return chartControl.View;
        }

        internal static Nevron.Chart.Windows.NController GetController<T0>(T0 chartControl, short key1, short key2) where T0 : NChartControl
        {
            if ((key2 ^ key1) - 28 != 0)
            {
                return null;
            }
            return chartControl.Controller;
        }

        /// <summary>
        /// On success, result is filled by Transform and its return value is passed back. On a key
        /// mismatch, result is left as the caller passed it and false is returned.
        /// </summary>
        internal static bool TryTransformPoint(ref NViewToScale2DTransformation transformation, NPointF point, ref NVector2DD result, char key1, char key2)
        {
            if ((key1 ^ key2) - 93 != 0)
            {
                return false;
            }
            return transformation.Transform(point, ref result);
        }

        /// <summary>
        /// Math.Round rounds midpoints to even by default, so 2.5 with 0 digits gives 2. It throws
        /// ArgumentOutOfRangeException when digits is outside 0 to 15. On a key mismatch the value
        /// is returned unrounded.
        /// </summary>
        internal static double RoundValue(double value, int digits, int key1, char key2)
        {
            if ((key1 ^ key2) - 94 != 0)
            {
                return value;
            }
            return Math.Round(value, digits);
        }

        /// <summary>
        /// BinaryWriter.Write(string) writes a length prefix before the characters, so the reader
        /// must use ReadString.
        /// </summary>
        internal static void WriteValue<T0, T1>(T0 writer, T1 value, int key1, char key2) where T0 : BinaryWriter where T1 : class
        {
            if ((key2 ^ key1) - 9 == 0)
            {
                writer.Write((string)(object)value);
            }
        }

        /// <summary>
        /// On a mismatch this returns DateTime.MinValue, not the current local time.
        /// </summary>
        internal static DateTime GetNowOrDefault(char key1, int key2)
        {
            if ((key2 ^ key1) - 12 != 0)
            {
                return default(DateTime);
            }
            return DateTime.Now;
        }

        /// <summary>
        /// Returns 14 on a key mismatch, which is a valid week number and cannot be told apart from
        /// a real result.
        /// </summary>
        internal static int GetWeekOfYear<T0>(T0 calendar, DateTime date, CalendarWeekRule rule, DayOfWeek firstDayOfWeek, char key1, short key2) where T0 : Calendar
        {
            if ((key1 ^ key2) - 26 != 0)
            {
                return 14;
            }
            return calendar.GetWeekOfYear(date, rule, firstDayOfWeek);
        }

        /// <summary>
        /// Returns Bottom, which is Y plus Height; for example, Y 10 and Height 5 give 15. A key
        /// mismatch returns the fixed 11.912351f instead.
        /// </summary>
        internal static float GetBottomMargin(ref RectangleF rectangle, int key1, short key2)
        {
            if ((key1 ^ key2) - 92 != 0)
            {
                return 11.912351f;
            }
            return rectangle.Bottom;
        }

        /// <summary>
        /// A difference of 0 adds minutes, 1 adds days and 2 adds seconds. For example, key 0 and
        /// unit 82 give 1, so value is added as days. The ref date is not changed; a new DateTime
        /// is returned. Any other difference returns DateTime.MinValue.
        /// </summary>
        internal static DateTime AddTimeUnits(ref DateTime date, double value, int unit, char key)
        {
            switch ((key ^ unit) - 81)
            {
                case 0:
                    return date.AddMinutes(value);
                case 1:
                    return date.AddDays(value);
                case 2:
                    return date.AddSeconds(value);
                default:
                    return default(DateTime);
            }
        }

        /// <summary>
        /// Holds references to the labels, inputs, check boxes and color buttons of one options
        /// panel. Each field stays null until something outside this class assigns it.
        /// </summary>
        internal sealed class OptionsControls
        {
            internal Label TitleLabel;
            internal Label SubtitleLabel;
            internal Label DescriptionLabel;
            internal Label ValueLabel;
            internal Label UnitLabel;
            internal Label MinimumLabel;
            internal Label MaximumLabel;
            internal Label StyleLabel;
            internal Label ColorLabel;
            internal Label FontLabel;
            internal Label BorderLabel;
            internal PanelEx OptionsPanel;
            /// <summary>
            /// The combo box and its default item are separate fields, so the item reference
            /// remains usable after it is added to the box.
            /// </summary>
            internal ComboBoxEx StyleComboBox;
            internal ComboItem DefaultStyleItem;
            internal CheckBoxX ShowGridCheckBox;
            internal CheckBoxX EnableEditCheckBox;
            internal IntegerInput WidthInput;
            internal IntegerInput HeightInput;
            internal IntegerInput MarginInput;
            internal IntegerInput SpacingInput;
            /// <summary>
            /// The begin and end color pickers pair naturally with SetBeginColor and SetEndColor,
            /// which take a gradient fill style and a color.
            /// </summary>
            internal ColorPickerButton BeginColorButton;
            internal ColorPickerButton EndColorButton;

            /// <summary>
            /// The constructor does no work, so every control reference starts out null.
            /// </summary>
            internal OptionsControls()
            {
            }
        }
    }
}

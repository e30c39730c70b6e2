/*
 * Holds a chart object's style values and copies them field by field. It also has stateless static
 * helpers, each of which reads or sets one value on the control, chart parameters, grid, gauge or
 * database command it is given. None of the helpers touch snapshot fields. A nested holder keeps
 * three-line-break parameters next to the controls of their options editor.
 */
namespace App.Charting
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    /// <summary>
    /// Mutable record of an object's kind, label, numeric settings and three colors, with no
    /// validation on any field.
    /// </summary>
    internal sealed class StyleSnapshot
    {
        public System.Drawing.Color BorderColor;
        public double Width;
        public int Level;
        public double Offset;
        public System.Drawing.Color FillColor;
        public int Period;
        public System.Drawing.Color LineColor;
        public StockChartDX.ObjectType ObjectKind;
        public string Label;
        /// <summary>
        /// Builds a new instance and assigns every field. The colors and numbers are value types
        /// and Label is an immutable string, so later edits to the copy never show up in the
        /// original.
        /// </summary>
        public StyleSnapshot Clone()
        {
            StyleSnapshot c = new StyleSnapshot();
            c.Level = Level;
            c.Offset = Offset;
            c.Period = Period;
            c.ObjectKind = ObjectKind;
            c.Label = Label;
            c.Width = Width;
            c.FillColor = FillColor;
            c.LineColor = LineColor;
            c.BorderColor = BorderColor;
            return c;
        }
        /// <summary>
        /// The static constructor runs once, before the type is first used, and registers a
        /// resource resolve handler.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static StyleSnapshot() { miraFen.Resources.beeOptimizationDialogManager.RegisterResourceResolve(); }
        internal static int MeasureControlExtent<T0>(T0 control, short keyA, char keyB) where T0 : Control
        {
            return control.Width;
        }
        internal static void ApplyDrawSide<T0>(T0 parameters, StockChartDX.VolumeByPriceParameters.DrawSideEnum side, int keyA, short keyB) where T0 : StockChartDX.VolumeByPriceParameters
        {
            parameters.DrawSide = side;
        }
        internal static void ApplyRowHeaderVisibility<T0>(T0 panel, bool visible, short keyA, short keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.ShowRowHeaders = visible;
        }
        internal static void AssignTabItem<T0, T1>(T1 panel, T0 tabItem, int keyA, short keyB) where T0 : DevComponents.DotNetBar.SuperTabItem where T1 : DevComponents.DotNetBar.SuperTabControlPanel
        {
            panel.TabItem = tabItem;
        }
        internal static void ApplyTimeframeTicks<T0>(T0 parameters, int ticks, short keyA, char keyB) where T0 : StockChartDX.PriceStyles.Settings.HeatmapParameters
        {
            parameters.TimeframeTicks = ticks;
        }
        /// <summary>
        /// The format is cast to string, so a non-string format throws InvalidCastException. A null
        /// format gives DateTime's default general format. The date is passed by ref but never
        /// modified.
        /// </summary>
        internal static string FormatDate<T0>(ref System.DateTime date, T0 format, char keyA, short keyB) where T0 : class
        {
            return date.ToString((string)(object)format);
        }
        /// <summary>
        /// Monitor.Exit needs the calling thread to own the lock on this same object. Otherwise it
        /// throws SynchronizationLockException.
        /// </summary>
        internal static void ReleaseLock<T0>(T0 lockObject, char keyA, short keyB)
        {
            System.Threading.Monitor.Exit(lockObject);
        }
        /// <summary>
        /// Math.Max returns NaN if either argument is NaN.
        /// </summary>
        internal static double ComputeMaximum(double first, double second, short keyA, short keyB)
        {
            return System.Math.Max(first, second);
        }
        /// <summary>
        /// Only SQLiteCommand instances work here; any other DbCommand throws InvalidCastException
        /// at the cast.
        /// </summary>
        internal static System.Data.SQLite.SQLiteParameterCollection GetParameters<T0>(T0 command, char keyA, char keyB) where T0 : System.Data.Common.DbCommand
        {
            return ((System.Data.SQLite.SQLiteCommand)(object)command).Parameters;
        }
        /// <summary>
        /// The as cast yields null instead of throwing when MaxPin is not a GaugePin.
        /// </summary>
        internal static DevComponents.Instrumentation.GaugePin GetMaxPin<T0>(T0 scale, short keyA, char keyB) where T0 : DevComponents.Instrumentation.GaugeScale
        {
            return scale.MaxPin as DevComponents.Instrumentation.GaugePin;
        }
        internal static void ApplyFrameBackColor<T0, T1>(T1 frame, T0 color, int keyA, short keyB) where T0 : DevComponents.Instrumentation.GradientFillColor where T1 : DevComponents.Instrumentation.GaugeFrame
        {
            frame.BackColor = color;
        }
        /// <summary>
        /// One value drives two properties. Passing 90 sets a 90-degree gradient angle and a bottom
        /// border width of 90.
        /// </summary>
        internal static void ApplyGradientAndBorder<T0>(T0 style, int value, char keyA, char keyB) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.BackColorGradientAngle = value;
            style.BorderBottomWidth = value;
        }
        internal static void ApplyTodayButtonVisible<T0>(T0 calendar, bool visible, int keyA, int keyB) where T0 : DevComponents.Editors.DateTimeAdv.MonthCalendarItem
        {
            calendar.TodayButtonVisible = visible;
        }
        /// <summary>
        /// The constructor leaves every field null, so callers must assign the parameters and
        /// controls before the options editor uses them.
        /// </summary>
        internal sealed class ThreeLineBreakOptions
        {
            internal StockChartDX.ThreeLineBreakParameters Parameters;
            internal System.ComponentModel.IContainer Components;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label ValueLabel;
            internal DevComponents.Editors.IntegerInput LinesInput;
            internal DevComponents.DotNetBar.Controls.CheckBoxX EnableCheckBox;
            internal ThreeLineBreakOptions()
            {
            }
        }
    }
}

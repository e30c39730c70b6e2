/*
 * Holds an integer code as event data and gives static helpers that each forward to one member of
 * a chart, grid, script, color or WinForms object, or to a framework call. The helpers share no
 * state. The static constructor runs once, before the type is first used.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using STOCKCHARTXLib;

namespace Charting
{
    internal sealed partial class CodeEventArgs : EventArgs
    {
        /// <summary>
        /// Set only in the constructor and exposed through GetCode, so the code cannot change after
        /// construction.
        /// </summary>
        private readonly int code;

        public int GetCode()
        {
            return code;
        }

        public CodeEventArgs(int code)
        {
            this.code = code;
        }

        static CodeEventArgs()
        {
            // Runs once, before any instance is created or any static helper here is called, so it
            // runs before every helper in this class.
            ChartGroupForm.ChartGroupEditor();
        }

        internal static SynchronizationContext GetSyncContext(int tag1, char tag2)
        {
            // Returns the current thread's context, which can be null on a thread that has none.
            return SynchronizationContext.Current;
        }

        internal static void ApplyColorSchemePart<T0>(T0 target, DevComponents.DotNetBar.eColorSchemePart part, char tag1, char tag2) where T0 : DevComponents.DotNetBar.ColorEx
        {
            target.ColorSchemePart = part;
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridCellCollection GetGridCells<T0>(T0 row, char tag1, int tag2) where T0 : DevComponents.DotNetBar.SuperGrid.GridRow
        {
            return row.Cells;
        }

        internal static string GetExitShortScript<T0>(T0 script, short tag1, char tag2) where T0 : beeScripts.StrategyScript
        {
            return script.Script3_ExitShort;
        }

        internal static void ApplySelectedColor<T0>(T0 button, Color color, int tag1, int tag2) where T0 : DevComponents.DotNetBar.ColorPickerButton
        {
            button.SelectedColor = color;
        }

        internal static void ApplyCursor<T1>(T1 control, Cursor cursor, int tag1, char tag2) where T1 : Control
        {
            control.Cursor = cursor;
        }

        internal static bool NeedsIntradayLabels<T0>(T0 source, char tag1, char tag2) where T0 : DataFeed.IChartSource
        {
            return source.NeedIntradayXAxisLabels();
        }

        internal static void SetSeriesType<T0, T1>(T0 chart, T1 seriesName, SeriesType type, int tag1, int tag2) where T0 : AxStockChartX where T1 : class
        {
            // The double cast goes through object, so a T1 that is not a string throws
            // InvalidCastException rather than failing at compile time.
            chart.set_SeriesType((string)(object)seriesName, type);
        }

        internal static double GetLineStudyParam<T0, T1>(T1 chart, T0 studyName, short index, int tag1, char tag2) where T0 : class where T1 : AxStockChartX
        {
            // The series name must be a string at runtime, for the same reason as in
            // SetSeriesType. The index is passed unchanged to the chart.
            return chart.get_LineStudyParam((string)(object)studyName, index);
        }

        internal static void ApplyBackColorSchemePart<T0>(T0 style, DevComponents.DotNetBar.eColorSchemePart part, int tag1, int tag2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.BackColorSchemePart = part;
        }

        internal static void SetCrossHairPoint2<T0>(T0 chart, double x, double y, int chartIndex, int tag1, short tag2) where T0 : AxStockChartX
        {
            chart.SetCrossHairPoint(x, y, chartIndex);
        }

        internal static DateTime AddMinutesTo(ref DateTime date, double minutes, int tag1, int tag2)
        {
            // DateTime is immutable, so the ref argument is not changed and the caller must use
            // the returned value; for example, 10:00 plus 90 minutes returns 11:30. A result
            // outside DateTime's range throws ArgumentOutOfRangeException.
            return date.AddMinutes(minutes);
        }

        internal static Assembly LoadExecutingAssembly(int tag1, short tag2)
        {
            return Assembly.GetExecutingAssembly();
        }

        internal static Assembly LoadAssembly(byte[] rawAssembly, byte[] rawSymbolStore, SecurityContextSource securityContextSource, short tag1, int tag2)
        {
            // Loads an assembly from raw bytes in memory rather than from a file path, together
            // with optional symbol bytes.
            return Assembly.Load(rawAssembly, rawSymbolStore, securityContextSource);
        }

        internal static object GetControlTag<T0>(T0 control, short tag1, char tag2) where T0 : Control
        {
            return control.Tag;
        }

        internal static void ApplyQatTexts<T0, T1>(T1 localization, T0 text, char tag1, char tag2) where T0 : class where T1 : DevComponents.DotNetBar.RibbonLocalization
        {
            // One string is written to both the add-item text and the customize text, so the two
            // always match after this call; a non-string argument throws InvalidCastException.
            localization.QatAddItemText = (string)(object)text;
            localization.QatCustomizeText = (string)(object)text;
        }

        internal static void BringEditorToFront<T0>(T0 editor, short tag1, int tag2) where T0 : jallaLix.frmEditor
        {
            editor.BringToFront();
        }

        internal static void ApplySorted<T0>(T0 comboBox, bool sorted, int tag1, char tag2) where T0 : ComboBox
        {
            comboBox.Sorted = sorted;
        }

        internal static string GetExpertName<T0>(T0 expert, char tag1, int tag2) where T0 : jallaLix.ExpertAdvisor
        {
            return expert.Name;
        }

        internal static void ApplyGaugeBackColor<T0, T1>(T0 frame, T1 color, int tag1, int tag2) where T0 : DevComponents.Instrumentation.GaugeFrame where T1 : DevComponents.Instrumentation.GradientFillColor
        {
            // Assigns the gradient fill object itself, not a copy of its colors.
            frame.BackColor = color;
        }

        internal static void ApplyBorderColor<T0>(T0 book, Color color, short tag1, short tag2) where T0 : beeBook.ctlBook2
        {
            // Only the border color of the book control is set.
            book.BorderColor = color;
        }
    }
}

// Proxy wrappers that the strategy evaluator's pieces (PayoffChartPanel, AnalysisGridPanel, AnalysisExportControl,
// SymbolGridControl) calls and no file holds: each does what its name and arguments say, as its twin
// of the same name in another part does; the trailing char/int arguments are obfuscation and are ignored.
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using galdaLio.Strategies;

namespace IxroLio.Tools
{
    public partial class ctlOptionEvaluator
    {
        // As 017's SerializationHelpers: the date without its time.
        internal static DateTime GetDatePart(ref DateTime value, int key1, char key2)
        {
            return value.Date;
        }

        // As 001's LoginSettingsPanel: the date without its time.
        internal static DateTime GetDateValue(ref DateTime date, int key1, char key2)
        {
            return date.Date;
        }

        internal static GridColumnHeader GetColumnHeader<T0>(T0 panel, int key1, char key2) where T0 : GridPanel
        {
            return panel.ColumnHeader;
        }

        internal static void SetFilterLevel<T0>(T0 panel, FilterLevel level, char key1, char key2) where T0 : GridPanel
        {
            panel.FilterLevel = level;
        }

        internal static void SetDisabledBackColor<T0>(T0 panel, Color color, int key1, char key2) where T0 : PanelEx
        {
            panel.DisabledBackColor = color;
        }
    }

    public partial class FrmExportSettings
    {
        // The save dialog the exports open: its title, the folder it starts in and the file name it offers; the chosen
        // path, or null when cancelled.
        internal static string ShowSaveDialog<T0, T1, T2>(T0 title, T1 folder, T2 fileName, char key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            using (System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog())
            {
                dialog.Title = (string)(object)title;
                dialog.InitialDirectory = (string)(object)folder;
                dialog.FileName = (string)(object)fileName;
                return dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ? dialog.FileName : null;
            }
        }
    }

    public partial class ctlOptionEvaluatorChart3D
    {
        // A type the string lookups of PayoffChartPanel.AnalysisValues and PremiumIntelligenceGrid.InitializeComponent take as a key (typeof), in no
        // file: an empty key type, as ctlOptionEvaluatorChart2D.Keys.cs holds the others.
        internal sealed class SurfaceComputeState
        {
        }
    }

    public static partial class SerializationSupport
    {
        // As 039's ResourceLoader: the cell's style is worked out again.
        internal static void InvalidateCellStyle<T0>(T0 cell, int key1, char key2) where T0 : GridCell
        {
            cell.InvalidateStyle();
        }
    }

    public partial class ProbabilityMapCalculator
    {
        // As 060's AbstractPartControl: the colour chosen in the colour dialog.
        internal static Color GetSelectedColor<T0>(T0 dialog, int key1, int key2) where T0 : beeUI.frmColorSelection
        {
            return dialog.SelectedColor;
        }
    }
}

namespace IxroLio.Tools.Forms
{
    internal partial class CtlAnalysisChartSettingsAxis
    {
        internal static string ResolvePath<T0, T1, T2>(T0 first, T1 second, T2 third, char key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            return Path.Combine((string)(object)first, (string)(object)second, (string)(object)third);
        }

        internal static string GetDirectory<T0>(T0 fileName, char key1, char key2) where T0 : class
        {
            return Path.GetDirectoryName((string)(object)fileName);
        }
    }

    public partial class frmAnalysisChartSettings
    {
        // As 068's ChartDataCache: the program's own assembly.
        internal static Assembly GetProgramAssembly(char key1, int key2)
        {
            return Assembly.GetExecutingAssembly();
        }

        internal static void AddClosedHandler<T0, T1>(T0 menu, T1 handler, int key1, int key2) where T0 : System.Windows.Forms.ToolStripDropDown where T1 : class
        {
            menu.Closed += (System.Windows.Forms.ToolStripDropDownClosedEventHandler)(object)handler;
        }

        internal static string GetAssemblyLocation<T0>(T0 assembly, int key1, int key2) where T0 : Assembly
        {
            return assembly.Location;
        }
    }

    public partial class frmVolatilityCalculator
    {
        internal static object GetElementTag<T0>(T0 element, int key1, int key2) where T0 : GridElement
        {
            return element.Tag;
        }

        internal static IEnumerator EnumerateCollection<T0>(T0 collection, int key1, int key2) where T0 : CollectionBase
        {
            return collection.GetEnumerator();
        }
    }

    internal static partial class frmOptionEvaluator
    {
        internal static Process StartProcess<T0, T1>(T0 fileName, T1 arguments, char key1, char key2) where T0 : class where T1 : class
        {
            return Process.Start((string)(object)fileName, (string)(object)arguments);
        }
    }
}

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class SymbolDefinitionList
    {
        // As 027's EquityChartTemplate: a symbol's identifier.
        internal static string GetIdentifier<T0>(T0 selection, char key1, char key2) where T0 : DataFeed.SymbolSelection
        {
            return selection.Identifier;
        }
    }

    public partial class AddOptionToStrategyEventArgs
    {
        // The data feed of that name, as the feeds' list finds it (null when none).
        internal static DataFeed.IDataFeed ResolveDataFeed(string name, int key1, char key2)
        {
            return DataFeed.AvailableDataFeeds.GetByName(name);
        }
    }

    public partial class PIEntry
    {
        internal static GridCellCollection GetRowCells<T0>(T0 row, char key1, int key2) where T0 : GridRow
        {
            return row.Cells;
        }
    }
}

namespace PremiumIntelligenceUi
{
    internal sealed partial class PremiumEntryList
    {
        internal static string FormatText<T0, T1, T2>(T0 format, T1 arg0, T2 arg1, int key1, char key2) where T0 : class
        {
            return string.Format((string)(object)format, arg0, arg1);
        }

        internal static int GetProcessExitCode<T0>(T0 process, int key1, int key2) where T0 : Process
        {
            return process.ExitCode;
        }

        // As 006's ButtonStyle: the style the grid asks a cell's look from.
        internal static CellVisualStyle GetCellVisualStyle<T0>(T0 args, int key1, int key2) where T0 : GridGetCellStyleEventArgs
        {
            return args.Style;
        }
    }

    internal sealed partial class AnalysisGridPanel
    {
        internal static int GetRowHeight<T0>(T0 panel, char key1, int key2) where T0 : GridPanel
        {
            return panel.DefaultRowHeight;
        }
    }

    internal sealed partial class SelectionDialog
    {
        internal static void DisposeStrategyContext<T0>(T0 context, int key1, char key2) where T0 : StrategyContext
        {
            context.Dispose();
        }

        internal static bool WaitForProcess<T0>(T0 process, int milliseconds, char key1, int key2) where T0 : Process
        {
            return process.WaitForExit(milliseconds);
        }
    }
}

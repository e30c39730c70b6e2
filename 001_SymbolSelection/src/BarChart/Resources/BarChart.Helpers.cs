// Proxy wrappers that the BarChart feed calls on its resource class; the trailing key arguments are obfuscation
// and are ignored. The string table behind the identification texts is not in the source: they return no text.
using System;
using System.Threading.Tasks;
using DataFeed;

namespace BarChart.Resources
{
    internal partial class BarChart
    {
        internal static string GetIdentificationFormat()
        {
            return string.Empty;
        }

        internal static string GetIdentificationSuffix()
        {
            return string.Empty;
        }

        // A bar built from a group of ticks records how many ticks it holds.
        internal static void ScaleBar<T0>(T0 bar, int count, char key1, int key2) where T0 : BarInterface
        {
            bar.TickCount = count;
        }

        internal static void InvokeOrderComplete<T0, T1>(T0 handler, Guid previousOrderId, bool success, Guid orderId, T1 error, char key1, char key2)
            where T0 : class
            where T1 : class
        {
            (handler as OnModifyOrderCompleteDelegate)(previousOrderId, success, orderId, error as string);
        }

        internal static Task DelayTask(int milliseconds, int key1, int key2)
        {
            return Task.Delay(milliseconds);
        }
    }
}

// The symbol grid's calls on the same resource class: texts from the missing string table return no text (and the
// checked state it holds reads false); the rest set what their names say.
namespace BarChart.Resources
{
    using DevComponents.DotNetBar.Metro.ColorTables;
    using DevComponents.DotNetBar.SuperGrid;

    internal partial class BarChart
    {
        internal static string General_ChooseReferenceSymbol => string.Empty;
        internal static string EmptySymbolMessage => string.Empty;
        internal static string EmptySymbolCaption => string.Empty;

        internal static bool ResolveText(int key1, int key2)
        {
            return false;
        }

        internal static string GetPanelText()
        {
            return string.Empty;
        }

        internal static MetroColorGeneratorParameters GetColorParameters(int key1, char key2)
        {
            return DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
        }

        internal static void SetVirtualRowCount<T0>(T0 panel, int count, int key1, char key2) where T0 : GridPanel
        {
            panel.VirtualRowCount = count;
        }

        internal static void SetFilterLevel<T0>(T0 panel, FilterLevel level, char key1, int key2) where T0 : GridPanel
        {
            panel.FilterLevel = level;
        }

        internal static GridFilter GetPanelFilter<T0>(T0 panel, char key1, char key2) where T0 : GridPanel
        {
            return panel.Filter;
        }

        internal static void SetCancel<T0>(T0 args, bool cancel, int key1, char key2) where T0 : GridFilterPopupLoadEventArgs
        {
            args.Cancel = cancel;
        }

        internal static void ApplyCellStyle<T0>(T0 args, int key1, char key2) where T0 : GridGetCellStyleEventArgs
        {
            SymbolManagerConnector.UnderlyingGrid.GetCellStyle(args);
        }

        internal static System.Reflection.Assembly GetAssembly(char key1, char key2)
        {
            return typeof(BarChart).Assembly;
        }
    }
}

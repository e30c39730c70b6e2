// Plain proxy wrappers that the strategy evaluator's pieces (SymbolGridControl, PayoffChartPanel, AnalysisExportControl)
// calls and no file holds: each does what its name and arguments say, or what its twin does where
// the same piece calls that member plainly. The trailing char/int arguments are obfuscation.
using System;
using System.Security;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Analysis;

namespace PremiumIntelligenceUi
{
    internal sealed partial class SymbolGridControl
    {
        [SecuritySafeCritical]
        internal static IntPtr ConvertToIntPtr(int value, int key1, int key2)
        {
            return new IntPtr(value);
        }
    }
}

namespace IxroLio.Tools
{
    public static partial class SerializationSupport
    {
        [SecuritySafeCritical]
        internal static bool GetIsPercent<T0>(T0 input, int key1, int key2) where T0 : OptionEvaluatorInput
        {
            return input.IsPercent;
        }
    }

    public partial class DpdCalculator
    {
        [SecuritySafeCritical]
        internal static void ClearContainerRows<T0>(T0 container, int key1, int key2) where T0 : GridContainer
        {
            container.Rows.Clear();
        }
    }

    public partial class FrmExportSettings
    {
        // A cell for each of the panel's columns.
        [SecuritySafeCritical]
        internal static void CreateGridRowCells(GridRow row, GridPanel panel, char key1, int key2)
        {
            for (int i = 0; i < panel.Columns.Count; i++)
                row.Cells.Add(new GridCell());
        }
    }

    public partial class ctlVolatilityCalculator
    {
        [SecuritySafeCritical]
        internal static void SetColumnDisplayIndex<T0>(T0 column, int index, char key1, char key2) where T0 : GridColumn
        {
            column.DisplayIndex = index;
        }
    }
}

namespace IxroLio.Tools.Resources
{
    internal sealed partial class ctlMarketStrategy
    {
        [SecuritySafeCritical]
        internal static double GetInputValue<T0>(T0 point, InputParameterType parameter, int key1, int key2) where T0 : AnalysisPointData
        {
            return point.GetInput(parameter);
        }
    }
}

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class CtlPremiumIntelligence
    {
        [SecuritySafeCritical]
        internal static string GetDocumentsFolder(int key1, int key2)
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }

        [SecuritySafeCritical]
        internal static void InvalidateGridElement<T0>(T0 element, int key1, int key2) where T0 : GridElement
        {
            element.InvalidateRender();
        }
    }

    public partial class AddOptionToStrategyEventArgs
    {
        // As the same piece's twin sequence (sorting cleared, rows changed, PrimaryGrid.EndDataUpdate, columns sized).
        [SecuritySafeCritical]
        internal static void EndGridUpdate(GridPanel panel, char key1, int key2)
        {
            panel.EndDataUpdate();
        }
    }
}

using System;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Analysis;
using IxroLio.UI;

// Proxy wrappers that the strategy evaluator compound and its analysis panels (PayoffChartPanel, AnalysisGridPanel,
// AnalysisExportControl, SymbolGridControl, DpdChartControl) call and no file holds: each does what its name and
// arguments say; the trailing int/char arguments are obfuscation except where a key picks the behaviour (said there).
namespace IxroLio.Tools
{
    public partial class DpdCalculator
    {
        // Key-switched (key1 ^ key2): the compound calls it with 118 where its third view calls ImmediateAutoSize
        // (INT_AutoSize) and with 119 where that view calls FastRedraw (INT_Redraw). Other keys: no call pins them.
        internal static void RefreshPart<T0>(T0 part, int key1, int key2) where T0 : AbstractPartControl
        {
            switch (key1 ^ key2)
            {
                case 118:
                    part.ImmediateAutoSize();
                    break;
                case 119:
                    part.FastRedraw();
                    break;
            }
        }
    }

    public partial class ctlVolatilityCalculator
    {
        // The compound calls it in INT_FullRedraw, where its third view calls FullRedraw (key1 ^ key2 = 75 at both calls).
        internal static void RedrawPart<T0>(T0 part, int key1, int key2) where T0 : AbstractPartControl
        {
            switch (key1 ^ key2)
            {
                case 75:
                    part.FullRedraw();
                    break;
            }
        }

        internal static void SetNumSteps<T0>(T0 range, int steps, int key1, int key2) where T0 : PayoffRange
        {
            range.NumSteps = steps;
        }

        internal static void SetShowCheckBox<T0>(T0 panel, bool show, int key1, int key2) where T0 : GridPanel
        {
            panel.ShowCheckBox = show;
        }
    }

    public partial class ctlOptionEvaluator
    {
        internal static DateTime GetDate(ref DateTime value, int key1, int key2)
        {
            return value.Date;
        }
    }

    public static partial class SerializationSupport
    {
        internal static double GetDefaultValue<T0>(T0 range, int key1, int key2) where T0 : PayoffRange
        {
            return range.DefaultValue;
        }

        internal static string JoinStrings<T0, T1>(T0 first, T1 second, int key1, int key2)
        {
            return string.Concat(first, second);
        }
    }
}

namespace IxroLio.Tools.Resources
{
    internal sealed partial class ctlMontecarlo
    {
        internal static bool IsControlDisposing<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return control.Disposing;
        }
    }

    internal sealed partial class ctlMarketStrategy
    {
        internal static double GetEvaluatorStep<T0>(T0 input, int key1, int key2) where T0 : OptionEvaluatorInput
        {
            return input.Step;
        }
    }
}

namespace IxroLio.Tools.Forms
{
    public partial class frmVolatilityCalculator
    {
        internal static void SetDefaultValue<T0>(T0 range, double value, int key1, int key2) where T0 : PayoffRange
        {
            range.DefaultValue = value;
        }
    }

    internal static partial class frmOptionEvaluator
    {
        internal static void SetShowTreeButton<T0>(T0 panel, bool show, int key1, int key2) where T0 : GridPanel
        {
            panel.ShowTreeButton = show;
        }
    }
}

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class PIEntry
    {
        internal static int GetRowIndex<T0>(T0 e, int key1, int key2) where T0 : GridVirtualRowEventArgs
        {
            return e.Index;
        }
    }

    public partial class PremiumIntelligenceData
    {
        internal static GridRow GetRow<T0>(T0 e, int key1, int key2) where T0 : GridRowEventArgs
        {
            return e.GridRow;
        }
    }

    public partial class AddOptionToStrategyEventArgs
    {
        internal static GridPanel GetGridPanel<T0>(T0 e, int key1, int key2) where T0 : GridEventArgs
        {
            return e.GridPanel;
        }
    }

    public partial class SymbolDefinitionList
    {
        internal static double GetMinimum<T0>(T0 input, int key1, int key2) where T0 : OptionEvaluatorInput
        {
            return input.Minimum;
        }
    }

    public static partial class SerializationSupport
    {
        internal static double GetMaximumValue<T0>(T0 input, int key1, int key2) where T0 : OptionEvaluatorInput
        {
            return input.Maximum;
        }
    }
}

namespace PremiumIntelligenceUi
{
    internal sealed partial class SymbolGridControl
    {
        internal static void DeleteFile<T0>(T0 path, int key1, int key2)
        {
            File.Delete(path as string);
        }
    }
}

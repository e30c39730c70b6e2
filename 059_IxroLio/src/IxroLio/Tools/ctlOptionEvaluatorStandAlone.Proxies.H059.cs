using System;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using elbeRen;

// Proxy wrappers that the option evaluator (ctlOptionEvaluator, its designer and its input panel
// ctlOptionEvaluatorStandAlone) calls and no file holds; written (H059) in the classes the calls name, each doing what its
// name and arguments say. The trailing arguments are obfuscation, except where a comment says which member the keys pick.
namespace IxroLio.Tools
{
    public partial class ctlOptionEvaluatorStandAlone
    {
        // Called when a convention or the dividends change: the stored inputs are dropped, so the next save counts as a
        // change and refreshes the results (as loading an option does).
        private void UpdateLayout()
        {
            OptionSettings = null;
            SaveCalcInputs();
        }
    }

    public static partial class SerializationSupport
    {
        internal static DateTime GetTimestamp(int key1, int key2)
        {
            return DateTime.Now;
        }

        internal static void InitializeControl<T0>(T0 control, int key1, char key2) where T0 : Control
        {
            StyleManager.UpdateAmbientColors(control);
        }

        internal static void BeginComboUpdate<T0>(T0 combo, int key1, int key2) where T0 : ComboBox
        {
            combo.BeginUpdate();
        }

        internal static double ToOADateValue(ref DateTime date, char key1, char key2)
        {
            return date.ToOADate();
        }
    }

    public partial class ctlOptionEvaluator
    {
        internal static void SetDeltaConvention<T0>(T0 calc, FXDeltaConvention convention, int key1, int key2) where T0 : OptionCalc
        {
            calc.DeltaConvention = convention;
        }
    }

    public partial class TriggerLevelsCalculator
    {
        internal sealed class ContractValueSelector
        {
        }
    }

    public partial class ctlOptionEvaluatorChart3D
    {
        internal sealed class SeriesCapture
        {
        }
    }

    internal static partial class PropertyAccessors
    {
        internal sealed class ExplicitBlock16
        {
        }
    }
}

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class SymbolDefinitionList
    {
        internal static void AddSelectedIndexChangedHandler<T0>(T0 combo, EventHandler handler, int key1, char key2) where T0 : ComboBox
        {
            combo.SelectedIndexChanged += handler;
        }

        // The evaluator's designer sets two switches of its tab control with these keys, where designers set
        // HorizontalText (false, before Name) and ReorderTabsEnabled (true, after Name).
        internal static void ApplyTabSettings<T0>(T0 tabControl, bool value, int key1, int key2) where T0 : SuperTabControl
        {
            if ((key1 ^ key2) == 92)
                tabControl.HorizontalText = value;
            else
                tabControl.ReorderTabsEnabled = value;
        }
    }

    public static partial class SerializationSupport
    {
        // The inputs a pricing model takes beyond the common ones, read from the model's type: every model takes a
        // strike; the FX models the foreign rate and the two conventions; the barrier models the barrier their
        // direction names (both for the double ones), the window models the window's dates.
        internal static OptionCalcRequiredInputs GetOptionRequiredInputs<T0>(T0 type, int key1, int key2) where T0 : Type
        {
            OptionCalcRequiredInputs inputs = OptionCalcRequiredInputs.STRIKE;
            string name = type.Name;
            if (name.StartsWith("FX", StringComparison.Ordinal))
                inputs |= OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION;
            if (name.Contains("Up") || name.Contains("Double"))
                inputs |= OptionCalcRequiredInputs.UPPER_BARRIER;
            if (name.Contains("Down") || name.Contains("Double"))
                inputs |= OptionCalcRequiredInputs.LOWER_BARRIER;
            if (name.Contains("Window"))
                inputs |= OptionCalcRequiredInputs.WINDOW_START_DATE | OptionCalcRequiredInputs.WINDOW_END_DATE;
            return inputs;
        }
    }
}

namespace PremiumIntelligenceUi
{
    internal sealed partial class AnalysisGridPanel
    {
        // Key 28 (the panels and the labels that take a group colour as background) sets the back colour; key 29 (the
        // labels whose text takes a group colour, and the text colours set after the backgrounds) the fore colour.
        internal static void ApplyColor<T0>(T0 control, Color color, int key1, int key2) where T0 : Control
        {
            if ((key1 ^ key2) == 28)
                control.BackColor = color;
            else
                control.ForeColor = color;
        }
    }

    internal sealed partial class PremiumEntryList
    {
        internal static void EndComboUpdate<T0>(T0 combo, char key1, int key2) where T0 : ComboBox
        {
            combo.EndUpdate();
        }

        // The assembly-qualified name: the input panel stores it as the pricing model and finds the type by it again
        // (Type.GetType), and the models are in another assembly.
        internal static string GetTypeName<T0>(T0 type, int key1, char key2) where T0 : Type
        {
            return type.AssemblyQualifiedName;
        }
    }

    internal sealed class DisplayHelper
    {
    }

    internal sealed partial class AnalysisExportControl
    {
        internal sealed class ExportJob
        {
        }
    }

    internal sealed partial class PremiumIntelligenceGrid
    {
        internal sealed class FilterSortClosure
        {
        }
    }

    internal sealed partial class SelectionDialog
    {
        internal static DateTime AddSecondsTo(ref DateTime date, double seconds, int key1, int key2)
        {
            return date.AddSeconds(seconds);
        }
    }
}

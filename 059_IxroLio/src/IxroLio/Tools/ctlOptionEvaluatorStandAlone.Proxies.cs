using System;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using elbeRen;

// Proxy wrappers that the option evaluator (ctlOptionEvaluator, its designer and its input panel
// ctlOptionEvaluatorStandAlone) calls and no file holds, in the classes the calls name, each doing what its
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
        // The inputs a pricing model takes beyond the common ones, per model type as 023's other version lists them
        // (OptionPricing/OptionCalcHelpers.cs, GetRequiredInputs): a strike, the foreign rate for Black-Scholes, the
        // foreign rate and the two conventions for the FX models with the barrier their direction names; the binary and
        // touch models take their barriers in place of the strike.
        internal static OptionCalcRequiredInputs GetOptionRequiredInputs<T0>(T0 type, int key1, int key2) where T0 : Type
        {
            const OptionCalcRequiredInputs fx = OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION;
            if (type == typeof(OptionCalcBlackScholesCall) || type == typeof(OptionCalcBlackScholesPut))
                return OptionCalcRequiredInputs.STRIKE | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE;
            if (type == typeof(FXOptionCalcVanillaBlackScholesCall) || type == typeof(FXOptionCalcVanillaBlackScholesPut))
                return OptionCalcRequiredInputs.STRIKE | fx;
            if (type == typeof(FXOptionCalcBarrierEuropeanCallDownIn) || type == typeof(FXOptionCalcBarrierEuropeanCallDownOut)
                || type == typeof(FXOptionCalcBarrierEuropeanPutDownIn) || type == typeof(FXOptionCalcBarrierEuropeanPutDownOut))
                return OptionCalcRequiredInputs.STRIKE | OptionCalcRequiredInputs.LOWER_BARRIER | fx;
            if (type == typeof(FXOptionCalcBarrierEuropeanCallUpIn) || type == typeof(FXOptionCalcBarrierEuropeanCallUpOut)
                || type == typeof(FXOptionCalcBarrierEuropeanPutUpIn) || type == typeof(FXOptionCalcBarrierEuropeanPutUpOut))
                return OptionCalcRequiredInputs.STRIKE | OptionCalcRequiredInputs.UPPER_BARRIER | fx;
            if (type == typeof(FXOptionCalcBarrierEuropeanCallDoubleOut) || type == typeof(FXOptionCalcBarrierEuropeanPutDoubleOut))
                return OptionCalcRequiredInputs.STRIKE | OptionCalcRequiredInputs.UPPER_BARRIER | OptionCalcRequiredInputs.LOWER_BARRIER | fx;
            if (type == typeof(FXOptionCalcBinaryCall) || type == typeof(FXOptionCalcTouchCall))
                return OptionCalcRequiredInputs.UPPER_BARRIER | fx;
            if (type == typeof(FXOptionCalcBinaryPut) || type == typeof(FXOptionCalcTouchPut))
                return OptionCalcRequiredInputs.LOWER_BARRIER | fx;
            if (type == typeof(FXOptionCalcDoubleTouch) || type == typeof(FXOptionCalcDoubleNoTouch))
                return OptionCalcRequiredInputs.UPPER_BARRIER | OptionCalcRequiredInputs.LOWER_BARRIER | fx;
            return OptionCalcRequiredInputs.STRIKE;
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



    internal sealed partial class SelectionDialog
    {
        internal static DateTime AddSecondsTo(ref DateTime date, double seconds, int key1, int key2)
        {
            return date.AddSeconds(seconds);
        }
    }
}

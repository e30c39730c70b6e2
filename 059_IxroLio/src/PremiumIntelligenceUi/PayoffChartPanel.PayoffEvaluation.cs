/*
 * Evaluates the payoff chart at a pair of input values. It builds a full set of four pricing
 * parameters from the panel's range fields, overwrites the parameters picked by the two evaluator
 * inputs, snaps the set to an analysis point, then pushes the resulting values and that point's
 * data to the displays. The order matters: SnapToNearestPoint takes the four values by ref, so the
 * displays must read them only after it returns. Small static helpers wrap control naming, file
 * checks, grid column access and border setting, and a private method posts a window message to
 * this panel's handle.
 */
namespace PremiumIntelligenceUi
{
    using galdaLio.Analysis;
    using beeUI;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;
    using IxroLio.Tools;
    using IxroLio.UI;
    using System;
    using System.IO;
    using System.Security;
    using System.Windows.Forms;

    internal sealed partial class PayoffChartPanel : AbstractPartControl
    {
        /// <summary>
        /// Returns early, changing nothing, when either value is flagged by the NaN or infinity
        /// checks, when either evaluator input is null, or when any of the four range sources is
        /// null. Example: if the first input selects Volatility and the second selects
        /// UnderlyingPrice, a call with (0.3, 105) keeps the range-derived days and rate and
        /// replaces volatility with 0.3 and underlying with 105.
        /// </summary>
        public void EvaluatePayoff(double firstValue, double secondValue)
        {
            if (DpdChartControl.IsNaNValue(firstValue, 152, 200) || IxroLio.Tools.SerializationSupport.IsInfiniteValue(firstValue, 198, '\u0097'))
            {
                return;
            }
            if (DpdChartControl.IsNaNValue(secondValue, 895, 815) || IxroLio.Tools.SerializationSupport.IsInfiniteValue(secondValue, 177, '\u00E0'))
            {
                return;
            }
            if (EvaluatorInput == null || SecondEvaluatorInput == null)
            {
                return;
            }
            if (firstPayoffRange == null || PayoffRange == null || payoffRangeSecond == null || analysisSource.payoffRange == null)
            {
                return;
            }

            // Each parameter starts from its own range source, so any parameter that neither input
            // selects keeps this value.
            double underlyingValue = IxroLio.Tools.SerializationSupport.GetDefaultValue(firstPayoffRange, '\u0376', 884);
            double volatilityValue = IxroLio.Tools.SerializationSupport.GetDefaultValue(PayoffRange, '\u0254', 598);
            double daysValue = IxroLio.Tools.SerializationSupport.GetDefaultValue(payoffRangeSecond, '\u01A6', 420);
            double rateValue = IxroLio.Tools.SerializationSupport.GetDefaultValue(analysisSource.payoffRange, '\u00B7', 901);

            switch (IxroLio.Tools.Resources.ctlStrategyEvaluator.GetInputParameterType(EvaluatorInput, 300, '\u0109'))
            {
                case InputParameterType.UnderlyingPrice:
                    underlyingValue = firstValue;
                    break;
                case InputParameterType.Volatility:
                    volatilityValue = firstValue;
                    break;
                case InputParameterType.AnalisysDate:
                    daysValue = firstValue;
                    break;
                case InputParameterType.RiskFreeRate:
                    rateValue = firstValue;
                    break;
            }

            // This runs after the first input's switch, so if both inputs select the same
            // parameter type, secondValue overwrites firstValue.
            switch (IxroLio.Tools.Resources.ctlStrategyEvaluator.GetInputParameterType(SecondEvaluatorInput, 824, '\u031D'))
            {
                case InputParameterType.UnderlyingPrice:
                    underlyingValue = secondValue;
                    break;
                case InputParameterType.Volatility:
                    volatilityValue = secondValue;
                    break;
                case InputParameterType.AnalisysDate:
                    daysValue = secondValue;
                    break;
                case InputParameterType.RiskFreeRate:
                    rateValue = secondValue;
                    break;
            }

            // The four values are passed by ref, so the displays below show whatever values the
            // snap leaves in them, not the raw inputs.
            object point = SnapToNearestPoint(ref underlyingValue, ref volatilityValue, ref daysValue, ref rateValue);

            // The first input's snapped value goes to ShowInputValue and the second input's
            // to RenderValues. If a parameter type matches no case, that display is left as it
            // was.
            switch (IxroLio.Tools.Resources.ctlStrategyEvaluator.GetInputParameterType(EvaluatorInput, 341, '\u0170'))
            {
                case InputParameterType.UnderlyingPrice:
                    ShowInputValue(underlyingValue);
                    break;
                case InputParameterType.Volatility:
                    ShowInputValue(volatilityValue);
                    break;
                case InputParameterType.AnalisysDate:
                    ShowInputValue(daysValue);
                    break;
                case InputParameterType.RiskFreeRate:
                    ShowInputValue(rateValue);
                    break;
            }

            switch (SecondEvaluatorInput.InputParameter)
            {
                case InputParameterType.UnderlyingPrice:
                    RenderValues(underlyingValue);
                    break;
                case InputParameterType.Volatility:
                    RenderValues(volatilityValue);
                    break;
                case InputParameterType.AnalisysDate:
                    RenderValues(daysValue);
                    break;
                case InputParameterType.RiskFreeRate:
                    RenderValues(rateValue);
                    break;
            }

            // Both calls get the same point. The soft cast passes null to ShowAnalysisValues when
            // point is not an AnalysisPointData.
            ShowAnalysisValues(point as AnalysisPointData);
            ShowAnalysisDifferences((AnalysisPointData)point);
        }

        /// <summary>
        /// Does nothing when the activity check on this panel returns true. Otherwise it posts
        /// message 1025 (WM_USER + 1) to HWND, with code converted to an IntPtr as the wParam and
        /// value as the lParam.
        /// </summary>
        private void PostValueMessage(int value, int code)
        {
            if (IxroLio.Tools.Resources.ctlStrategyEvaluator.IsControlActive<Control>(this, '\u024F', '\u0255'))
            {
                return;
            }
            UIExtensions.PostMessage(HWND, 1025u, SymbolGridControl.ConvertToIntPtr(code, 577, 569), (IntPtr)value);
        }

        [SecuritySafeCritical]
        internal static void SetControlName<T0, T1>(T1 control, T0 name, int check1, int check2) where T0 : class where T1 : Control
        {
            control.Name = (string)(object)name;
        }

        [SecuritySafeCritical]
        internal static bool CheckFileExists<T0>(T0 path, short check1, int check2) where T0 : class
        {
            return File.Exists((string)(object)path);
        }

        [SecuritySafeCritical]
        internal static GridColumnCollection GetColumns<T0>(T0 panel, char check1, int check2) where T0 : GridPanel
        {
            return panel.Columns;
        }

        [SecuritySafeCritical]
        internal static void SetBottomBorder<T0>(T0 border, LinePattern pattern, char check1, char check2) where T0 : BorderPattern
        {
            border.Bottom = pattern;
        }
    }
}

/*
 * Copies the 3D chart state held by a ctlOptionEvaluator into the news panel's ribbon controls, so
 * the controls follow the evaluator and not the other way round. ApplyOptions reads the current
 * tool, then the X axis input, then the Z axis input and finally the output measure, turning each
 * enum into a check state or a combo index. The evaluator's redraw flag is switched off before the
 * axis and measure controls are written and switched back on as the last step. Most controls are
 * skipped when null, so a panel lacking some of them still takes the rest.
 */
#region Using Directives
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using IxroLio;
using IxroLio.Tools;
using System;
using galdaLio.Analysis;

#endregion

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed partial class NewsPanel
        {
            /* ---------------- Methods ---------------- */

            /// <summary>
            /// Copies the 3D chart settings of the evaluator into the ribbon controls.
            /// </summary>
            /// <param name="e"></param>

            public void ApplyOptions(ctlOptionEvaluator e)
            {

                // A null evaluator returns before anything is touched, including the redraw flag.
                if (e == null) return;

                // Chart tool

                if (FirstButton != null) FirstButton.Checked = e.Chart3D_CurrentTool == Chart3DTool.Rotate;
                // At most one of the three tool buttons ends up checked, for Rotate, Zoom or Pan;
                // any other tool value unchecks all three.
                if (SecondButton != null) SecondButton.Checked = e.Chart3D_CurrentTool == Chart3DTool.Zoom;
                if (ScatterButton != null) ScatterButton.Checked = e.Chart3D_CurrentTool == Chart3DTool.Pan;
                // From here to the end the evaluator's redraw flag stays false, so every axis and
                // measure assignment below happens while it is off.
                e.Chart3D_RedrawEnabled = false;

                // X axis

                if (e.Chart3D_XInput != null)
                {
                    if (FirstComboItem != null)
                    {
                        var t = e.Chart3D_XInput.ParameterType;

                        switch (t)
                        {
                            // The combo order is Price, Volatility, Date, InterestRate at indices
                            // 0 to 3; any other parameter type falls to default and leaves the
                            // current selection as it was.
                            case InputParameterType.Price: FirstComboItem.SelectedIndex = 0; break;
                            case InputParameterType.Volatility: FirstComboItem.SelectedIndex = 1; break;
                            case InputParameterType.Date: FirstComboItem.SelectedIndex = 2; break;
                            case InputParameterType.InterestRate: FirstComboItem.SelectedIndex = 3; break;
                            default: break;
                        }
                    }

                    // Both numeric inputs receive the range whatever the parameter type; rounding
                    // to five decimals turns a minimum of 0.123456789 into 0.12346.
                    if (FirstDoubleInput != null) FirstDoubleInput.Value = Math.Round(e.Chart3D_XInput.Minimum, 5);

                    if (PriceInput != null) PriceInput.Value = Math.Round(e.Chart3D_XInput.Maximum, 5);

                    // The same raw Minimum and Maximum are also read as OLE Automation dates,
                    // where the whole part counts days and the fraction is the time of day, so a
                    // fraction of 0.5 means midday.
                    try
                    {
                        // FromOADate throws ArgumentException for values outside the OLE
                        // Automation range, which a price or volatility range can reach; the empty
                        // catch drops that, keeping the numeric inputs set above, and a failure
                        // here also skips the maximum date line.
                        if (FirstDateInput != null) FirstDateInput.Value = DateTime.FromOADate(e.Chart3D_XInput.Minimum);
                        if (ExpiryDateInput != null) ExpiryDateInput.Value = DateTime.FromOADate(e.Chart3D_XInput.Maximum);
                    }
                    catch { }
                }

                // Z axis

                if (e.Chart3D_ZInput != null)
                {
                    if (SecondComboItem != null)
                    {
                        // The Z combo uses the same index order as the X combo, so both item lists
                        // must stay aligned with these positions.
                        var t = e.Chart3D_ZInput.ParameterType;

                        switch (t)
                        {
                            case InputParameterType.Price: SecondComboItem.SelectedIndex = 0; break;
                            case InputParameterType.Volatility: SecondComboItem.SelectedIndex = 1; break;
                            case InputParameterType.Date: SecondComboItem.SelectedIndex = 2; break;
                            case InputParameterType.InterestRate: SecondComboItem.SelectedIndex = 3; break;
                            default: break;
                        }
                    }

                    // The Z minimum and maximum go to SecondDoubleInput and FourthDoubleInput with
                    // the same five-decimal rounding as the X axis.
                    if (SecondDoubleInput != null) SecondDoubleInput.Value = Math.Round(e.Chart3D_ZInput.Minimum, 5);

                    if (FourthDoubleInput != null) FourthDoubleInput.Value = Math.Round(e.Chart3D_ZInput.Maximum, 5);

                    try
                    {
                        // As on the X axis, a value that is not a valid OLE Automation date is
                        // dropped silently, and a failure on EndDateInput also skips
                        // FourthDateInput.
                        if (EndDateInput != null) EndDateInput.Value = DateTime.FromOADate(e.Chart3D_ZInput.Minimum);
                        if (FourthDateInput != null) FourthDateInput.Value = DateTime.FromOADate(e.Chart3D_ZInput.Maximum);
                    }
                    catch { }
                }

                // Output measure

                var chartMeasure = e.Chart3D_OutputMeasure;

                // Each measure maps to a fixed IndexComboBox position, from Price at 0 up to Color
                // at 13; a measure with no case leaves the selection unchanged.
                switch (chartMeasure)
                {
                    case AnalysisMeasureType.Price:
                        {
                            IndexComboBox.SelectedIndex = 0;
                            break;
                        };

                    case AnalysisMeasureType.ProfitLoss:
                        {
                            IndexComboBox.SelectedIndex = 1;
                            break;
                        };

                    case AnalysisMeasureType.Delta:
                        {
                            IndexComboBox.SelectedIndex = 2;
                            break;
                        };

                    case AnalysisMeasureType.Gamma:
                        {
                            IndexComboBox.SelectedIndex = 3;
                            break;
                        };

                    case AnalysisMeasureType.Theta:
                        {
                            IndexComboBox.SelectedIndex = 4;
                            break;
                        };

                    case AnalysisMeasureType.Vega:
                        {
                            IndexComboBox.SelectedIndex = 5;
                            break;
                        };

                    case AnalysisMeasureType.Rho:
                        {
                            IndexComboBox.SelectedIndex = 6;
                            break;
                        };

                    case AnalysisMeasureType.Vanna:
                        {
                            IndexComboBox.SelectedIndex = 7;
                            break;
                        };

                    case AnalysisMeasureType.Charm:
                        {
                            IndexComboBox.SelectedIndex = 8;
                            break;
                        };

                    case AnalysisMeasureType.Vomma:
                        {
                            IndexComboBox.SelectedIndex = 9;
                            break;
                        };

                    case AnalysisMeasureType.Veta:
                        {
                            IndexComboBox.SelectedIndex = 10;
                            break;
                        };

                    case AnalysisMeasureType.Speed:
                        {
                            IndexComboBox.SelectedIndex = 11;
                            break;
                        };

                    case AnalysisMeasureType.Zomma:
                        {
                            IndexComboBox.SelectedIndex = 12;
                            break;
                        };

                    case AnalysisMeasureType.Color:
                        {
                            IndexComboBox.SelectedIndex = 13;
                            break;
                        };

                    case AnalysisMeasureType.Ultima:
                        {
                            // Ultima selects index 15, which requires the combo to hold at least
                            // sixteen items.
                            IndexComboBox.SelectedIndex = 15;
                            break;
                        };
                }

                // Redraw is turned back on only after every control has been written.
                e.Chart3D_RedrawEnabled = true;
                
            }
            
        }
    }
}

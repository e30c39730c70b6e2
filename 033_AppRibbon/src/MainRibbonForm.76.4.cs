/*
 * Copies the 3D-chart settings of a ctlOptionEvaluator into the controls of the ribbon help panel,
 * and shows or hides panel groups based on the first parameter combo. LoadEvaluatorOptions reads
 * the chart tool, the X and Z input ranges and the output measure, and maps each enum value to a
 * button check state or a combo index. It turns the evaluator's redraw flag off while it writes
 * and turns it back on at the end. UpdatePanelVisibility reads only
 * FirstParameterCombo.SelectedIndex, so its result depends on what LoadEvaluatorOptions or the
 * user last put there.
 */
using System;
using galdaLio;
using IxroLio.Tools;

namespace App.Ribbon {
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        #region Classes
        internal sealed partial class RibbonHelpPanel {
            // Synchronizes the ribbon controls with the 3D chart settings of the ctlOptionEvaluator
            public void LoadEvaluatorOptions(ctlOptionEvaluator p) {
                // With no evaluator, every control keeps its current state and the redraw flag is
                // left untouched.
                if (p == null) {
                    return;
                }

                // Each button is checked only when its tool matches, so at most one of the three
                // ends up checked, and all three are cleared for any other tool.
                if (ButtonOne != null) ButtonOne.Checked = p.Chart3D_Tool == Chart3DTool.Volatility4D;
                if (ButtonTwo != null) ButtonTwo.Checked = p.Chart3D_Tool == Chart3DTool.VolatilitySurface;
                if (ButtonThree != null) ButtonThree.Checked = p.Chart3D_Tool == Chart3DTool.DeltaSurface;



                // Redraw stays disabled from here until the last line of the method, across all
                // the control writes below.
                p.Chart3D_RedrawEnabled = false; // Turn off the Chart
                //Input Parameters GroupBox

                if (p.Chart3D_XInput != null) {
                    if (FirstParameterCombo != null) {
                        // check the first X axis parameter on the chart
                        var inputType = p.Chart3D_XInput.Parameter;
                        // Each listed parameter maps to a fixed combo index, for example
                        // DividendYield to 2. Any other value leaves the current selection
                        // unchanged.
                        switch (inputType) {
                            case InputParameterType.None:
                                FirstParameterCombo.SelectedIndex = 0;
                                break;
                            case InputParameterType.RiskFreeRate:
                                FirstParameterCombo.SelectedIndex = 1;
                                break;
                            case InputParameterType.DividendYield:
                                FirstParameterCombo.SelectedIndex = 2;
                                break;
                            case InputParameterType.AccumulatedDividends:
                                FirstParameterCombo.SelectedIndex = 3;
                                break;
                        }
                    }

                    // The same Minimum and Maximum are written twice: first rounded to 5 decimals
                    // into the numeric inputs, for example 0.0512345678 becomes 0.05123, and then
                    // read as OLE Automation dates into the date pickers.
                    if (LowerBoundInput != null) LowerBoundInput.Value = Math.Round(p.Chart3D_XInput.Minimum, 5);
                    if (StepInput != null) StepInput.Value = Math.Round(p.Chart3D_XInput.Maximum, 5);

                    // skip empty dates
                    try {
                        // DateTime.FromOADate throws for values outside the OLE date range, and
                        // the empty catch swallows that. Because both pickers share one try, a
                        // failure on the start date also skips the expiry date. Small values such
                        // as a 0.05 rate still convert, to a time on the OLE base day, so they are
                        // not skipped.
                        if (StartDateInput != null) StartDateInput.Value = DateTime.FromOADate(p.Chart3D_XInput.Minimum);
                        if (ExpiryDateInput != null) ExpiryDateInput.Value = DateTime.FromOADate(p.Chart3D_XInput.Maximum);
                    } catch { }
                }

                // The Z input follows the same steps as X, but its Minimum and Maximum go to
                // UpperBoundInput and TargetInput and to the EndDate and MaxZDate pickers.
                if (p.Chart3D_ZInput != null) {
                    if (SecondParameterCombo != null) { // sync Z axis of the chart with controls
                        var inputType = p.Chart3D_ZInput.Parameter;
                        switch (inputType) {
                            case InputParameterType.None:
                                SecondParameterCombo.SelectedIndex = 0;
                                break;
                            case InputParameterType.RiskFreeRate:
                                SecondParameterCombo.SelectedIndex = 1;
                                break;
                            case InputParameterType.DividendYield:
                                SecondParameterCombo.SelectedIndex = 2;
                                break;
                            case InputParameterType.AccumulatedDividends:
                                SecondParameterCombo.SelectedIndex = 3;
                                break;
                        }
                    }

                    if (UpperBoundInput != null) UpperBoundInput.Value = Math.Round(p.Chart3D_ZInput.Minimum, 5);
                    if (TargetInput != null) TargetInput.Value = Math.Round(p.Chart3D_ZInput.Maximum, 5);

                    try {
                        if (EndDateInput != null) EndDateInput.Value = DateTime.FromOADate(p.Chart3D_ZInput.Minimum);
                        if (MaxZDateInput != null) MaxZDateInput.Value = System.DateTime.FromOADate(p.Chart3D_ZInput.Maximum);
                    } catch { }
                }


                //Chart Parameters GroupBox
                var outputMeasure = p.Chart3D_OutputMeasure;
                // Measures are matched in order to fixed indexes 0 to 13 and then 15. No branch
                // assigns index 14, and any measure not listed leaves ChartModeItem's selection as
                // it was.
                if (outputMeasure == AnalysisMeasureType.ModelPrice) ChartModeItem.SelectedIndex = 0;
                else if (outputMeasure == AnalysisMeasureType.ImpliedVolatility) ChartModeItem.SelectedIndex = 1;
                else if (outputMeasure == AnalysisMeasureType.Delta) ChartModeItem.SelectedIndex = 2;
                else if (outputMeasure == AnalysisMeasureType.Gamma) ChartModeItem.SelectedIndex = 3;
                else if (outputMeasure == AnalysisMeasureType.Vega) ChartModeItem.SelectedIndex = 4;
                else if (outputMeasure == AnalysisMeasureType.Theta) ChartModeItem.SelectedIndex = 5;
                else if (outputMeasure == AnalysisMeasureType.Rho) ChartModeItem.SelectedIndex = 6;
                else if (outputMeasure == AnalysisMeasureType.Zomma) ChartModeItem.SelectedIndex = 7;
                else if (outputMeasure == AnalysisMeasureType.Speed) ChartModeItem.SelectedIndex = 8;
                else if (outputMeasure == AnalysisMeasureType.Color) ChartModeItem.SelectedIndex = 9;
                else if (outputMeasure == AnalysisMeasureType.Charm) ChartModeItem.SelectedIndex = 10;
                else if (outputMeasure == AnalysisMeasureType.BpointProb) ChartModeItem.SelectedIndex = 11;
                else if (outputMeasure == AnalysisMeasureType.AboveStrikeProb) ChartModeItem.SelectedIndex = 12;
                else if (outputMeasure == AnalysisMeasureType.BelowStrikeProb) ChartModeItem.SelectedIndex = 13;
                else if (outputMeasure == AnalysisMeasureType.Stdev) ChartModeItem.SelectedIndex = 15;

                // Redraw is turned back on only when the method reaches this line.
                p.Chart3D_RedrawEnabled = true;
            }

            /// <summary>
            /// Switches between two groups of panels based on the first parameter combo.
            /// </summary>
            public void UpdatePanelVisibility() {
                // If any required control is null, the method does nothing, so no panel is left
                // half switched.
                if (ChartTab == null || FirstParameterCombo == null || PanelSeven == null || PanelThree == null || PanelFour == null || PanelOne == null || PanelTwo == null || PanelFive == null) {
                    return;
                }

                // Index 1 is the RiskFreeRate entry in LoadEvaluatorOptions' mapping. It shows
                // panels One, Two and Five and hides Seven, Four and Three, and every other index,
                // including -1 for no selection, does the reverse.
                if (FirstParameterCombo.SelectedIndex == 1) {
                    PanelSeven.Visible = false;
                    PanelFour.Visible = false;
                    PanelThree.Visible = false;
                    PanelOne.Visible = true;
                    PanelTwo.Visible = true;
                    PanelFive.Visible = true;
                } else {
                    PanelSeven.Visible = true;
                    PanelFour.Visible = true;
                    PanelThree.Visible = true;
                    PanelOne.Visible = false;
                    PanelTwo.Visible = false;
                    PanelFive.Visible = false;
                }

                // Repaints the chart tab after the visibility changes.
                ChartTab.Refresh();
            }

        }
        #endregion
        }
}

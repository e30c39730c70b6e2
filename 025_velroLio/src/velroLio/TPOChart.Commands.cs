/*
 * Handles the user commands of a TPO chart control: printing, saving and restoring workspace
 * state, picking a new symbol through a dialog, and switching display options. Most methods write
 * one value into Options or GroupInfo.Options and then redraw, either through OnChart or through
 * chartControl.Refresh. GetWorkspaceData and CreateFromWorkspaceData form a round trip: the first
 * captures id, options and selection, and the second rebuilds a chart from them. Exceptions in
 * printing, symbol change and scale sync are logged through zalneBex.Logger.Main instead of being
 * rethrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Formatting;
using velroLio.Resources;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using Nevron.Chart;
using Nevron.Chart.WinForm;

namespace velroLio
{
    public partial class TPOChart : UserControl
    {
        /// <summary>
        /// Returns quietly when printManager is null. Any exception from the print sequence is
        /// logged and not rethrown, so a failed print does not reach the caller.
        /// </summary>
        public void PrintChart()
        {
            try
            {
                if (printManager is null) return;

                TPOProfitGroupInfo.RunPrintSequence(printManager, 634, 614);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Same guard-and-log pattern as PrintChart. Only the numeric pair passed to
        /// RunPrintSequence differs.
        /// </summary>
        public void PrinterSettings()
        {
            try
            {
                if (printManager is null) return;

                TPOProfitGroupInfo.RunPrintSequence(printManager, 136, 149);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        public void PageSettings()
        {
            try
            {
                if (printManager is null) return;

                TPOProfitGroupInfo.RunPrintSequence(printManager, 85, 75);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Pairs with CreateFromWorkspaceData, which reads back exactly these three members.
        /// </summary>
        public TPOChartWorkspaceData GetWorkspaceData()
        {
            return new TPOChartWorkspaceData
            {
                Id = chartId,
                options = GroupInfo.Options,
                selection = selection
            };
        }

        public static TPOChart CreateFromWorkspaceData(TPOChartWorkspaceData data)
        {
            // Returns null, not an exception, when there is no data or no selection, so callers
            // must check the result.
            if (data is null) return null;
            if (data.selection == null) return null;
            TPOChart chart = null;
            chart = new TPOChart(data.selection)
            {
                chartId = data.Id,
            };
            // CloneTo gets the chart's existing GroupInfo.Options as its target, so that instance
            // stays in place. When no options were saved, the chart keeps its constructor defaults
            // and ApplyTemplate is not called.
            if (data.options is not null)
            {
                data.options.CloneTo(chart.GroupInfo.Options);

                chart.ApplyTemplate();
            }

            return chart;
        }

        public void ChangeSymbol()
        {
            var sel = Selection;

            // Without a current selection the dialog starts from a fallback of 10000 daily bars at
            // interval 5 with no symbol.
            if (sel is null)
            {
                sel = new ChartSelection
                {
                    BarsCount = 10000,
                    Periodicity = Periodicity.Daily,
                    Interval = 5,
                    SymbolSelection = null
                };
            }

            FrmSelectChart frm = new FrmSelectChart(sel, null);
            try
            {
                // The dialog's periodicity and interval labels and inputs are each passed to
                // SetControlEnabled with false before the dialog is shown.
                TPOProfitGroupInfo.SetControlEnabled(frm.lblPeriodicity, false, 538, 577);
                TPOProfitGroupInfo.SetControlEnabled(frm.lblInterval, false, 186, 225);

                TPOProfitGroupInfo.SetControlEnabled(frm.cboPeriodicity, false, 751, 692);
                TPOProfitGroupInfo.SetControlEnabled(frm.numInterval, false, 509, 422);
                // Only an OK result changes anything. Selection is assigned before
                // selectionChanged is raised, so handlers see the new value.
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        Selection = frm.Selection;
                        selectionChanged?.Invoke(this, EventArgs.Empty);
                    }
                    catch (Exception ex)
                    {
                        zalneBex.Logger.Main.Error(ex);
                    }
                }
            }
            finally
            {
                // Runs even when setup or ShowDialog throws, so the form is disposed on every
                // path.
                if (frm is not null)
                {
                    frm.Dispose();
                }
            }
        }

        /// <summary>
        /// Syncs Options.AutomaticPriceStep with the scale combo: index 0 means automatic, any
        /// other index means a manual step. It does nothing when Options or any of the four
        /// controls is null.
        /// </summary>
        public void OnAfterTemplateApplied(DevComponents.DotNetBar.ComboBoxItem cmbYScale,
            beeUI.beeDoubleInput txtYScale,
            ButtonItem btnYScaleDec,
            ButtonItem btnYScaleInc)
        {
            if (Options is null)
                return;

            if (cmbYScale is null || txtYScale is null || btnYScaleDec is null || btnYScaleInc is null)
                return;

            try
            {
                Options.AutomaticPriceStep = cmbYScale.SelectedIndex == 0;
                // In automatic mode the step buttons are enabled, the text box is disabled, and
                // the chart is redrawn at once.
                if (Options.AutomaticPriceStep)
                {
                    btnYScaleDec.Enabled = true;
                    btnYScaleInc.Enabled = true;
                    txtYScale.Enabled = false;

                    OnChart();
                }
                else
                {
                    TPOProfitGroupInfo.SetControlEnabled(txtYScale, true, 793, 834);
                    // In manual mode the text box shows MinPriceStepReal, rounded to the symbol's
                    // tick when a symbol is selected. This branch does not call OnChart.
                    var v = Options.MinPriceStepReal;

                    if (Selection is not null && Selection.SymbolSelection is not null)
                    {
                        v = Quadrant.RoundToTick(selection.SymbolSelection, v, 505, 420);
                    }

                    txtYScale.Value = v;

                    TpoOptionsPanel2.ApplyDisplayFormat(txtYScale, 276, 300);

                    ResourceAccessor.SetItemFlags(btnYScaleDec, false, 14, 62);

                    // btnYScaleInc is disabled here, while btnYScaleDec goes through SetItemFlags
                    // with false.
                    btnYScaleInc.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Silently ignored when Options is null; otherwise the new step takes effect through the
        /// OnChart redraw.
        /// </summary>
        public void ChangePriceStep(double v)
        {
            if (Options is null) return;
            Options.MinPriceStep = v;
            OnChart();
        }

        /// <summary>
        /// This and the other colour setters below share one pattern: null guard, one property
        /// write, then OnChart.
        /// </summary>
        public void ChangeACTColor(Color c)
        {
            if (Options is null) return;
            Options.POCColor = c;
            OnChart();
        }

        public void ChangeACTVolumeColor(Color c)
        {
            if (Options is null) return;
            Options.POCVolumeLineColor = c;
            OnChart();
        }

        public void ChangeTradesAreaColor(Color c)
        {
            if (Options is null) return;
            Options.ValueAreaColor = c;
            OnChart();
        }

        public void ChangeTradesAreaVolumeColor(Color c)
        {
            if (Options is null) return;
            Options.ValueAreaVolumeColor = c;
            OnChart();
        }

        public void ChangeRaceColor(Color c)
        {
            if (Options is null) return;
            Options.InitialBalanceColor = c;
            OnChart();
        }

        public void ChangeOpeningColor(Color c)
        {
            if (Options is null) return;
            Options.OpenRangeColor = c;
            OnChart();
        }

        private void btnChart_Click(object sender, EventArgs e)
        {
        }

        private void cboChartType_EditValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// These toggle handlers flip one flag on GroupInfo.Options and call chartControl.Refresh
        /// without a null check on Options.
        /// </summary>
        private void btnChart_Race_Click(object sender, EventArgs e)
        {
            GroupInfo.Options.IsInitialBalanceVisible = !GroupInfo.Options.IsInitialBalanceVisible;

            chartControl.Refresh();
        }

        private void btnChart_Entry_Click(object sender, EventArgs e)
        {
            GroupInfo.Options.IsOpenRangeLineVisible = !GroupInfo.Options.IsOpenRangeLineVisible;

            chartControl.Refresh();
        }

        private void btnChart_ACT_Click(object sender, EventArgs e)
        {
            GroupInfo.Options.IsPOCLineVisible = !GroupInfo.Options.IsPOCLineVisible;

            chartControl.Refresh();
        }

        private void btnChart_Squares_Click(object sender, EventArgs e)
        {
            GroupInfo.Options.IsValueAreaVisible = !GroupInfo.Options.IsValueAreaVisible;

            chartControl.Refresh();
        }

        private void btnBlock_Click(object sender, EventArgs e)
        {
            GroupInfo.Options.DrawBlockInsteadOfLetters = !GroupInfo.Options.DrawBlockInsteadOfLetters;
            chartControl.Refresh();
        }

        /// <summary>
        /// Besides the flag, the primary Y axis major grid is shown or hidden at both the right and
        /// back walls, so the axis follows the new value.
        /// </summary>
        private void btnChart_Grid_Click(object sender, EventArgs e)
        {
            GroupInfo.Options.IsGridLinesVisible = !GroupInfo.Options.IsGridLinesVisible;

            this.CartesianChart.Axis(StandardAxis.PrimaryY).ScaleConfigurator.MajorGridStyle.SetShowAtWall(ChartWallType.Right,
                 GroupInfo.Options.IsGridLinesVisible);

            (CartesianChart.Axis(StandardAxis.PrimaryY)).ScaleConfigurator.MajorGridStyle.SetShowAtWall(ChartWallType.Back,
                 GroupInfo.Options.IsGridLinesVisible);

            chartControl.Refresh();
        }

        /// <summary>
        /// Cycles through three states, with example clicks from both flags false: the first sets
        /// bars visible, the second adds the overlay, and the third clears both. If only the
        /// overlay flag is set, a click turns bars on and the next click clears both.
        /// </summary>
        private void btnChart_Volume_Click(object sender, EventArgs e)
        {
            if (!GroupInfo.Options.IsVolumeBarVisible)
            {
                GroupInfo.Options.IsVolumeBarVisible = true;
            }
            else if (!GroupInfo.Options.IsVolumeBarOverlayVisible)
            {
                GroupInfo.Options.IsVolumeBarOverlayVisible = true;
            }
            else
            {
                GroupInfo.Options.IsVolumeBarVisible = false;

                GroupInfo.Options.IsVolumeBarOverlayVisible = false;
            }

            chartControl.Refresh();
        }

        private void btnOneLetterPerRecord_Click(object sender, EventArgs e)
        {
            GroupInfo.Options.SplitLetters = !GroupInfo.Options.SplitLetters;
            chartControl.Refresh();
        }

        /// <summary>
        /// Swaps Left and Right. Any other ScalePosition value is left unchanged, and the axis
        /// anchor is then not touched.
        /// </summary>
        private void btnScaleOnRight_Click(object sender, EventArgs e)
        {
            if (GroupInfo.Options.ScalePosition == ScaleOnEnum.Left)
            {
                GroupInfo.Options.ScalePosition = ScaleOnEnum.Right;
            }
            else if (GroupInfo.Options.ScalePosition == ScaleOnEnum.Right)
            {
                GroupInfo.Options.ScalePosition = ScaleOnEnum.Left;
            }

            // Docks the primary Y axis at the front-left or front-right zone to match the new
            // position.
            if (GroupInfo.Options.ScalePosition == ScaleOnEnum.Left)
            {
                CartesianChart.Axis(StandardAxis.PrimaryY).Anchor = new NDockAxisAnchor(AxisDockZone.FrontLeft);
            }
            else if (GroupInfo.Options.ScalePosition == ScaleOnEnum.Right)
            {
                CartesianChart.Axis(StandardAxis.PrimaryY).Anchor = new NDockAxisAnchor(AxisDockZone.FrontRight);
            }

            chartControl.Refresh();
        }

        private void btnReferenceLine_Click(object sender, EventArgs e)
        {
            GroupInfo.Options.IsReferenceLineEnabled = !GroupInfo.Options.IsReferenceLineEnabled;

            chartControl.Refresh();
        }


        /// <summary>
        /// Acts only when the letter colour mode is Custom, and steps the letter colour to the next
        /// KnownColor value.
        /// </summary>
        private void btnChangeLetterColor_Click(object sender, EventArgs e)
        {
            if (GroupInfo.Options.SpecificLetterColor != SpecificLetterColorEnum.Custom)
                return;

            var color = GroupInfo.Options.LetterColor;

            // ToKnownColor yields 0 for a colour that is not a known colour, so such a colour
            // becomes KnownColor value 1.
            int i = (int)color.ToKnownColor();

            // Wraps the index. For example, i = 175 resets to 1, so the new value is 2, while i =
            // 174 moves on to 175.
            if (i > 174)
                i = 1;

            GroupInfo.Options.LetterColor = Color.FromKnownColor((KnownColor)(i + 1));

            chartControl.Refresh();
        }

        private void btnRenderOption_Click(object sender, EventArgs e)
        {

        }
    }
}

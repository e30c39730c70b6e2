/*
 * Builds and maintains a two-row table of labels alongside the chart, with one column per enabled
 * series plus a leading caption column. It also keeps the chart's axis ranges and image export in
 * step with the panel's stored values. RebuildChartLayout first calls ClearPanelControls to
 * dispose the old labels, then recreates them through CreateLabel and records each series' value
 * label in the shared seriesLabels map, which RefreshSeriesLabels later blanks. UpdateAxisRange2
 * orders the stored bounds before pushing them to the chart axes, and SaveChartImage writes the
 * chart as a PNG to a path chosen in a save dialog.
 */
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ImpliedVolatilityCharts
{
    internal sealed partial class VolatilityChartPanel2 : AbstractPartControl
    {
        private void RefreshSeriesLabels()
        {
            foreach (KeyValuePair<Series, Label> kv in this.viewModel.seriesLabels)
            {
                // Labels already disposed by ClearPanelControls are skipped, so a stale map entry
                // cannot throw.
                if (kv.Value != null && !kv.Value.IsDisposed)
                {
                    kv.Value.Text = string.Empty;
                }
            }
        }

        private void ClearPanelControls()
        {
            // Controls are copied to a list first because removing them while enumerating the
            // panel's own collection would invalidate that enumeration.
            List<Control> controls = new List<Control>();
            foreach (Control control in this.viewModel.layoutPanel.Controls)
            {
                controls.Add(control);
            }

            List<Control>.Enumerator enumerator = controls.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    Control control = enumerator.Current;
                    // The font is captured before Dispose, and only when it differs from the
                    // panel's font, so only fonts made by CreateLabel for bold labels are freed
                    // and the shared panel font survives.
                    Font ownFont = control.Font != this.viewModel.layoutPanel.Font ? control.Font : null;
                    this.viewModel.layoutPanel.Controls.Remove(control);
                    control.Dispose();
                    if (ownFont != null)
                    {
                        ownFont.Dispose();
                    }
                }
            }
            finally
            {
                enumerator.Dispose();
            }
            // Both references point at labels just disposed, so they are reset before the layout
            // is rebuilt.
            this.viewModel.headerLabel = null;
            this.viewModel.seriesLabels.Clear();
        }

        private Label CreateLabel(string text, int row, int col, Color color, FontStyle fontStyle = FontStyle.Regular)
        {
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.ForeColor = color;
            label.Text = text;
            if (fontStyle != FontStyle.Regular)
            {
                // A new Font is created only for non-regular styles; ClearPanelControls relies on
                // this to tell which fonts a label owns.
                label.Font = new Font(label.Font, fontStyle);
            }
            this.viewModel.layoutPanel.Controls.Add(label, col, row);
            return label;
        }

        private void RebuildChartLayout()
        {
            this.ClearPanelControls();
            int columnSpan = 0;
            foreach (Series series in this.viewModel.chart.Series)
            {
                if (series != null && series.Enabled)
                {
                    columnSpan++;
                }
            }

            // With no enabled series the panel is left empty and no header or value labels exist.
            if (columnSpan < 1)
            {
                return;
            }

            // One extra column holds the caption and header cells. For example, 3 series give 4
            // columns of 25% each.
            columnSpan++;
            float num = 100f / columnSpan;
            this.viewModel.layoutPanel.ColumnCount = columnSpan;
            this.viewModel.layoutPanel.ColumnStyles.Clear();
            this.viewModel.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, num));
            float usedWidth = 0f;
            for (int i = 1; i < columnSpan; i++)
            {
                this.viewModel.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, num));
                usedWidth += num;
            }
            // The first column absorbs float rounding. With 2 series, each column is 33.333…%, and
            // column 0 becomes 100 minus 66.666…, so the widths total exactly 100.
            this.viewModel.layoutPanel.ColumnStyles[0].Width = 100f - usedWidth;

            this.CreateLabel(IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.Ⴐ(null, 1377525216, 5), 0, 0, this.viewModel.textColor, FontStyle.Regular);

            int column = 1;
            foreach (Series series in this.viewModel.chart.Series)
            {
                if (series != null && series.Enabled)
                {
                    this.CreateLabel(series.Name, 0, column++, this.viewModel.textColor, FontStyle.Regular);
                }
            }

            this.viewModel.headerLabel = this.CreateLabel(string.Empty, 1, 0, this.viewModel.textColor, FontStyle.Bold);

            column = 1;
            // Palette colours are applied before series.Color is read, so series with automatic
            // colours get their real colour on the value labels.
            this.viewModel.chart.ApplyPaletteColors();

            // This loop enumerates the series in the same order as the name row, so each value
            // label sits under its series name.
            foreach (Series series in this.viewModel.chart.Series)
            {
                if (series != null && series.Enabled)
                {
                    Label valueLabel = this.CreateLabel(string.Empty, 1, column++, series.Color, FontStyle.Bold);
                    this.viewModel.seriesLabels.Add(series, valueLabel);
                }
            }
        }

        public void UpdateAxisRange2()
        {
            // The swaps guarantee minimum ≤ maximum on both Y axes even if the stored bounds were
            // set in reverse.
            if (this.lowerBound2 > this.lowerBound3)
            {
                double swap = this.lowerBound2;
                this.lowerBound2 = this.lowerBound3;
                this.lowerBound3 = swap;
            }

            if (this.lastPrice > this.viewModel.secondaryMaximum)
            {
                double swap = this.lastPrice;
                this.lastPrice = this.viewModel.secondaryMaximum;
                this.viewModel.secondaryMaximum = swap;
            }

            this.viewModel.chart.ChartAreas[0].AxisY.Minimum = this.lowerBound2;
            this.viewModel.chart.ChartAreas[0].AxisY.Maximum = this.lowerBound3;
            this.viewModel.chart.ChartAreas[0].AxisY2.Minimum = this.lastPrice;
            this.viewModel.chart.ChartAreas[0].AxisY2.Maximum = this.viewModel.secondaryMaximum;

            // NaN marks an unset limit, leaving lowerBound and upperBound unchanged.
            if (!double.IsNaN(this.viewModel.lowerLimit))
            {
                this.lowerBound = this.viewModel.lowerLimit;
            }

            if (!double.IsNaN(this.pivotValue))
            {
                this.upperBound = this.pivotValue;
            }
        }

        public void SaveChartImage()
        {
            string text = IxroLio.Volatility.Resources.CtlSkewness.Ⴀ(7, 1281521749, null) + DateTime.Now.ToString(IxroLio.Volatility.Resources.CtlSkewness.Ⴀ(8, 1281522176, null));
            // A non-empty strategy context name replaces the timestamped default file name.
            if (this.strategy != null && !ImpliedVolatilityChartPanel.IsTextEmpty<string>(ImpliedVolatilityChartPanel.GetContextName<galdaLio.StrategyContext>(this.strategy, 833, '͎'), 'ɚ', 621))
            {
                text = ImpliedVolatilityChartPanel.GetContextName<galdaLio.StrategyContext>(this.strategy, 336, 'ş');
            }
            text = text + IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.Ⴗ(0, 1387049478, null, '3');
            string fileName = beeUI.Globals.SaveDialog(IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.Ⴐ(null, 1377525225, 7), Global.imagesFolder, text);
            // An empty result means the dialog was cancelled, so nothing is written.
            if (!string.IsNullOrEmpty(fileName))
            {
                this.viewModel.chart.SaveImage(fileName, ImageFormat.Png);
            }
        }
    }
}

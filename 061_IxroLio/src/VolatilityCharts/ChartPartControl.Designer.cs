using System;

namespace VolatilityCharts {
    internal sealed partial class ChartPartControl {
        private void AutoSizeSecurityGrid() {
            foreach (DevComponents.DotNetBar.SuperGrid.GridElement element in ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)(superGrid)).PrimaryGrid.Rows) {
                var row = element as DevComponents.DotNetBar.SuperGrid.GridRow;
                if (row == null) continue;
                if (!(row.Tag is galdaLio.Security security)) continue;
                UpdateDataGridLastValues(row, security);
            }
            beeUI.GridStyle.AutoSizeColumns(superGrid.PrimaryGrid, this.Font);
        }
        private void RebuildSecurityRows() {
            if (strategy == null) return;
            var securities = strategy.GetOrderedSecuritiesList();
            if (securities == null || securities.Count < 1) {
                superGrid.PrimaryGrid.Rows.Clear();
                return;
            }
            var obsoleteRows = new System.Collections.Generic.List<DevComponents.DotNetBar.SuperGrid.GridRow>();
            foreach (DevComponents.DotNetBar.SuperGrid.GridElement element in superGrid.PrimaryGrid.Rows) {
                var row = element as DevComponents.DotNetBar.SuperGrid.GridRow;
                if (row == null) continue;
                if (row.Tag is galdaLio.Security security && securities.Contains(security))
                    securities.Remove(security);
                else
                    obsoleteRows.Add(row);
            }
            foreach (var row in obsoleteRows) superGrid.PrimaryGrid.Rows.Remove(row);
            foreach (var security in securities) {
                var row = new DevComponents.DotNetBar.SuperGrid.GridRow();
                IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.CreateRowCells<DevComponents.DotNetBar.SuperGrid.GridPanel, DevComponents.DotNetBar.SuperGrid.GridRow>(row, superGrid.PrimaryGrid, '\u0229', 554);
                row.Tag = security;
                superGrid.PrimaryGrid.Rows.Add(row);
            }
            foreach (DevComponents.DotNetBar.SuperGrid.GridElement element in superGrid.PrimaryGrid.Rows) {
                var row = element as DevComponents.DotNetBar.SuperGrid.GridRow;
                if (row == null) continue;
                if (!(row.Tag is galdaLio.Security security)) continue;
                UpdateDataGridLastValues(row, security);
            }
        }
        private void PaintChartBackground(object sender, System.Windows.Forms.PaintEventArgs e) {
            try {
                var clip = e.ClipRectangle;
                if (clip.Width < 1 || clip.Height < 1) return;
                var bounds = ((System.Windows.Forms.Control)sender).ClientRectangle;
                var area = new System.Drawing.Rectangle(bounds.Left, bounds.Top, bounds.Width, bounds.Height - compareData.RangeSlider.Height - bottomPanel.Height);
                using (System.Drawing.Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(area, chart.BackColor, chart.BackSecondaryColor, 90f)) {
                    e.Graphics.FillRectangle(brush, area);
                }
                using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(chart.BackSecondaryColor)) {
                    e.Graphics.FillRectangle(brush, new System.Drawing.Rectangle(bounds.Left, bounds.Bottom - compareData.RangeSlider.Height - bottomPanel.Height, bounds.Width, compareData.RangeSlider.Height + bottomPanel.Height));
                }
            }
            catch { }
        }
    }
}

using System;
using System.Windows.Forms;

namespace App.ChartSettings
{
    sealed partial class BacktestPanel
    {
        private void HandleChartRefresh(object sender, EventArgs e)
        {
            miraFen.Resources.chartSignal.UpdateControl<DevComponents.Editors.VisualControlBase>(chartRef.ValueInput, 784, 848);
        }

        private void HandleChartReset(object sender, EventArgs e)
        {
            miraFen.Resources.chartSignal.UpdateControl<DevComponents.Editors.VisualControlBase>(chartRef.ValueInput, 541, 605);
        }

        sealed class ChartButtonEditor: DevComponents.DotNetBar.SuperGrid.GridButtonXEditControl
        {
            public ChartButtonEditor()
            {
                miraFen.Resources.frmSelectChart.ConfigureEditor<DevComponents.DotNetBar.SuperGrid.GridButtonXEditControl>(this, true, 1021, 'λ');
                Click += HandleClick;
            }

            private void HandleClick(object sender, EventArgs e)
            {
                if (EditorCell == null || LastPriceLineSettingsPanel.GetGridRow<DevComponents.DotNetBar.SuperGrid.GridCell>(EditorCell, 'Ň', 289) == null) return;
                object owner = FindBacktestPanel(miraFen.Properties.Resources.GetSuperGrid<DevComponents.DotNetBar.SuperGrid.GridElement>(EditorCell, 38, 10));
                if (owner is BacktestPanel == false) return;
                ((BacktestPanel)owner).ApplyRowChange(EditorCell.GridRow);
            }

            private BacktestPanel FindBacktestPanel(Control control)
            {
                if (control == null) return null;
                BacktestPanel panel = control as BacktestPanel;
                if (panel != null) return panel;
                if (VolumeOverlayPanel2.FindParentControl<Control>(control, 'v', 16) == null) return null;
                return FindBacktestPanel(control.Parent);
            }
        }
    }
}

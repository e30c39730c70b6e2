/*
 * Keeps a grid of strategy parameters in step with the strategy chosen in a combo box.
 * RebuildParamRows resolves the selected entry to a script, stores it on Host.Strategy and writes
 * one row per parameter. ApplyRowChange and ValidateCellEdit then find a row's parameter by the
 * name in its first column, so they depend on a prior rebuild. chartRef.ParamsByName holds the
 * parameters marked per row; it is cleared on each rebuild and toggled by ApplyRowChange.
 * OpenEditor passes the selected script, or a new one, to the editor window.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using jallaLix;
using beeScripts;

namespace App.ChartSettings
{

    internal sealed partial class BacktestPanel : UserControl
    {
        /// <summary>
        /// Returns without touching the grid when nothing usable is selected; if the script lookup
        /// fails, Host.Strategy is left null while the old rows stay on screen.
        /// </summary>
        private void RebuildParamRows(object sender, EventArgs e)
        {
            if (this.strategyCombo.SelectedIndex < 0)
                return;
            if (string.IsNullOrEmpty(this.strategyCombo.Text))
                return;
            ControlCollectionLookup item = this.strategyCombo.SelectedItem as ControlCollectionLookup;
            if (item == null)
                return;
            this.Host.Strategy = EditDataDialog.FindStrategyScript(item.GetScriptName(), '\u031F', '\u034B');
            if (this.Host.Strategy == null)
                return;
            // BeginDataUpdate and EndDataUpdate wrap the clear and refill so the grid can hold its
            // updates until every row is in.
            this.superGrid.PrimaryGrid.BeginDataUpdate();
            this.superGrid.PrimaryGrid.Rows.Clear();
            foreach (Param param in ((ScriptBase)this.Host.Strategy).Params)
            {
                GridRow row = new GridRow();
                this.superGrid.PrimaryGrid.Rows.Add(row);
                // A cell is added for every column first, so the three column-indexed assignments
                // below always find an existing cell.
                foreach (GridColumn column in this.superGrid.PrimaryGrid.Columns)
                {
                    row.Cells.Add(new GridCell());
                }
                row.Cells[this.chartRef.FirstColumn].Value = (object)param.DeclarationName;
                row.Cells[this.chartRef.SecondColumn].Value = (object)param.Value;
                row.Cells[this.chartRef.ThirdColumn].Value = (object)miraFen.Resources.ctlSidebarBacktest.MENU_PARAMETERS_ACTION_EDIT;
            }
            this.superGrid.PrimaryGrid.EndDataUpdate();
            // Clearing the marks drops entries from the previous strategy, whose parameter names
            // may not exist in the new one.
            this.chartRef.ParamsByName.Clear();
        }

        private void OpenEditor(object sender, EventArgs e)
        {
            ControlCollectionLookup item = this.strategyCombo.SelectedItem as ControlCollectionLookup;
            // With no script selected, the editor starts a new strategy instead of opening one by
            // name.
            if (item == null)
            {
                frmEditor.Instance.BringToFront();
                frmEditor.Instance.Show();
                frmEditor.Instance.BtnNewStrategy_Click((object)null, (EventArgs)null);
                return;
            }
            frmEditor.Instance.BringToFront();
            frmEditor.Instance.Show();
            frmEditor.Instance.OpenSignal(item.GetScriptName());
        }

        /// <summary>
        /// Toggles the parameter named in the row's first column: any stored start, end and step
        /// values are copied onto it and OptimizationValues is emptied. The first call adds it to
        /// ParamsByName; a second call removes it and puts its plain value back in the second
        /// column.
        /// </summary>
        private void ApplyRowChange(GridRow row)
        {
            if (row == null)
                return;
            string name = row.Cells[this.chartRef.FirstColumn].Value as string;
            if (string.IsNullOrEmpty(name))
                return;
            foreach (Param param in ((ScriptBase)this.Host.Strategy).Params)
            {
                if (param == null || param.DeclarationName != name)
                    continue;
                Param stored = this.Host.GetStoredParam(name) as Param;
                if (stored != null)
                {
                    param.StartValue = stored.StartValue;
                    param.EndValue = stored.EndValue;
                    param.StepValue = stored.StepValue;
                }
                if (OptimizeParameterForm.TryReadRange(param))
                    row.Cells[this.chartRef.SecondColumn].Value = (object)miraFen.Resources.chartBacktest.MENU_PARAMETERS_ACTION_OPTIMIZE;
                param.OptimizationValues = string.Empty;
                if (this.chartRef.ParamsByName.ContainsKey(param.DeclarationName))
                {
                    this.chartRef.ParamsByName.Remove(param.DeclarationName);
                    row.Cells[this.chartRef.SecondColumn].Value = (object)param.Value;
                }
                else
                    this.chartRef.ParamsByName.Add(param.DeclarationName, param);
                // A synthetic edit event for the second-column cell runs the same OnGridCellEdited
                // handling as a user edit.
                GridEditEventArgs editArgs = new GridEditEventArgs(this.superGrid.PrimaryGrid, row.Cells[this.chartRef.SecondColumn], (IGridCellEditControl)null);
                this.OnGridCellEdited((object)null, editArgs);
                // Only the first parameter with a matching name is handled.
                break;
            }
        }

        private void ValidateCellEdit(object sender, GridEditEventArgs e)
        {
            if (e == null)
                return;
            // Cancel is set before any check, so an edit is refused unless it targets a
            // second-column cell whose row names a known parameter; even then it is allowed only
            // when ISAutoOttimizzante is false.
            e.Cancel = true;
            if (e.GridCell == null)
                return;
            if (e.GridCell.GridColumn == null)
                return;
            if (e.GridCell.GridRow == null)
                return;
            if (e.GridCell.GridColumn != this.chartRef.SecondColumn)
                return;
            string name = e.GridCell.GridRow.Cells[this.chartRef.FirstColumn].Value as string;
            if (string.IsNullOrEmpty(name))
                return;
            Param param = EditorUtils.GetParamByName((ScriptBase)this.Host.Strategy, name) as Param;
            if (param == null)
                return;
            e.Cancel = param.ISAutoOttimizzante;
        }
    }
}

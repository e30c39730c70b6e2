/*
 * Drives a strategy's parameter grid from the item chosen in a combo box. RebuildParamGrid loads
 * the selected script into ActiveScript.bs and writes one grid row per parameter. FillParamRow and
 * ValidateParamEdit then read that loaded script, so they rely on a rebuild having run first.
 * BrokerCosts.__collections collects the parameters given a range: a rebuild empties it and
 * FillParamRow adds to it. OpenEditorHandler opens the editor on the selected script, or on a new
 * strategy when nothing is selected.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using jallaLix;
using beeScripts;

using DevComponents.DotNetBar.SuperGrid;

namespace App
{
    namespace PriceStyles
    {

        internal sealed partial class StrategySettingsPanel : UserControl
        {

            private void RebuildParamGrid(object a, EventArgs c)
            {
                // Stops before loading when nothing usable is selected, leaving the grid and the
                // loaded script as they were.
                if (((ComboBox)ItemComboBox).SelectedIndex < 0)
                    return;

                if (string.IsNullOrEmpty(((ComboBox)ItemComboBox).Text))
                    return;

                if (!(((ComboBox)ItemComboBox).SelectedItem is ComboCell si))
                    return;

                ActiveScript.bs = miraFen.Resources.chartBacktest.LoadScript(si.GetHref());

                if (ActiveScript.bs == null)
                    return;

                // Batches the clear and the refill so the grid updates once rather than per row.
                ParamGrid.PrimaryGrid.BeginDataUpdate();
                ParamGrid.PrimaryGrid.Rows.Clear();

                foreach (Param parametro in ((ScriptBase)ActiveScript.bs).Params)
                {
                    GridRow row1 = new GridRow();
                    ParamGrid.PrimaryGrid.Rows.Add(row1);

                    // Adds one empty cell per column so the named columns below can be indexed
                    // without going out of range.
                    foreach (GridColumn column in ParamGrid.PrimaryGrid.Columns)
                        row1.Cells.Add(new GridCell());

                    row1.Cells[nameColumn].Value = parametro.DeclarationName;
                    row1.Cells[BrokerCosts.ValueColumn].Value = parametro.Value;
                    row1.Cells[NameColumn].Value = miraFen.Resources.ctlSidebarBacktest.OPTIMIZE_TEXT;
                }

                ParamGrid.PrimaryGrid.EndDataUpdate();
                // Range entries belonged to the previous script, so they are dropped after a
                // rebuild.
                BrokerCosts.__collections.Clear();
            }

            private void OpenEditorHandler(object sender, EventArgs e)
            {
                // With no script selected, the editor starts a blank strategy instead of opening
                // one by href.
                if (!(((ComboBox)ItemComboBox).SelectedItem is ComboCell si))
                {
                    frmEditor.Instance.BringToFront();
                    frmEditor.Instance.Show();
                    frmEditor.Instance.BtnNewStrategy_Click(null, null);
                    return;
                }

                frmEditor.Instance.BringToFront();
                frmEditor.Instance.Show();
                frmEditor.Instance.OpenSignal(si.GetHref());

            }

            /// <summary>
            /// Matches the row to a script parameter by its name cell and asks for a range through
            /// ParameterRangeDialog. On success it marks the value cell, records the parameter and
            /// raises the grid edit handler for that cell.
            /// </summary>
            private void FillParamRow(GridRow row)
            {
                if (row == null) return;

                var t = row.Cells[nameColumn].Value as string;

                if (string.IsNullOrEmpty(t))
                    return;

                // The break statements below mean only the first parameter with this name is
                // handled.
                foreach (Param p in ((ScriptBase)ActiveScript.bs).Params)
                {
                    if (p.DeclarationName != t)
                        continue;

                    var source = ActiveScript.FindParameter(t);

                    if (source != null)
                    {
                        p.Value = source.DefaultValue;
                        p.Optimize = source.Optimize;
                        p.Value = source.InitialValue;
                    }

                    // A false result leaves the row and __collections unchanged.
                    if (!ParameterRangeDialog.ReadParameter(p))
                        break;

                    row.Cells[BrokerCosts.ValueColumn].Value = miraFen.Resources.chartBacktest.RANGE_TEXT;
                    p.Expression = string.Empty;

                    // Removing any earlier entry first keeps one entry per parameter name when a
                    // row is edited again.
                    if (BrokerCosts.__collections.ContainsKey(p.DeclarationName))
                        BrokerCosts.__collections.Remove(p.DeclarationName);

                    BrokerCosts.__collections.Add(p.DeclarationName, p);

                    // Builds the edit arguments for the value cell so the normal edit handler runs
                    // as if the user had edited it.
                    var args = new GridEditEventArgs(ParamGrid.PrimaryGrid, row.Cells[BrokerCosts.ValueColumn], null);
                    OnParameterGridEdit(null, args);
                    break;
                }

            }

            private void ValidateParamEdit(object a, GridEditEventArgs c)
            {

                if (c == null)
                    return;

                ((CancelEventArgs)c).Cancel = true;

                // Cancel is already true, so every early return here rejects the edit.
                if (c.GridCell == null)
                    return;

                if (c.GridCell.GridColumn == null)
                    return;

                if (c.GridCell.GridRow == null)
                    return;

                if (c.GridCell.GridColumn != BrokerCosts.ValueColumn)
                    return;

                var strat = c.GridCell.GridRow.Cells[nameColumn].Value as String;

                if (string.IsNullOrEmpty(strat))
                    return;

                // Only value cells whose parameter is found become editable, and only when
                // ISAutoOttimizzante is false. An unknown name stays cancelled.
                if (EditorUtils.GetParamByName((ScriptBase)ActiveScript.bs, strat) is Param param)
                    ((CancelEventArgs)c).Cancel = param.ISAutoOttimizzante;

            }

        }

    }

}

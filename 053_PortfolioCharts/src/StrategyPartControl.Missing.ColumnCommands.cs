using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using beeUI;
using galdaLio;

namespace PortfolioCharts
{
    // The legs grid's column commands StrategyPartControl.WorkflowMenus's menu calls
    // (from its twin GridPartControl's ColumnGridPanel: ChoosePropertyColumns in .22, LoadSecurities/SaveSecurities in
    // .Auxiliary; the filter and log texts give no text, their table is not in the source) and the workflow panel's refresh
    // StrategyPartControl.RowCells calls (as its twin AlertGridPanel.ClearRows: rows stay, the ones on screen are filled again),
    // which no file holds.
    internal sealed partial class StrategyPartControl
    {
        internal sealed partial class ActiveStrategyBinder
        {
            private List<Security.Properties> VisibleProperties() => Columns.Cast<GridColumn>()
                .Where(c => c.Visible && (c.Tag as GenericColumnTag)?.columnID != null).OrderBy(c => c.DisplayIndex)
                .Select(c => (Security.Properties)((GenericColumnTag)c.Tag).columnID).ToList();

            public void ChoosePropertyColumns()
            {
                using (var form = new frmChoosePropertiesCategory<Security.Properties>(VisibleProperties(), Security.Categories, Security.PropertiesHeaders, Security.PropertiesTooltips))
                {
                    form.HasDefault = true;
                    DialogResult result = form.ShowDialog();
                    if (result == DialogResult.OK)
                        ConfigureColumns(form.result.Select(choice => choice.Item1).ToList(), true);
                    else if (result == DialogResult.Retry)
                        ConfigureColumns(Security.GetDefaultLayout(), true);
                }
            }

            public void LoadPropertyColumns()
            {
                string path = beeUI.Globals.OpenDialog(string.Empty, IxroLio.UI.Global.layoutFolder);
                if (string.IsNullOrEmpty(path))
                    return;
                List<int> columns = LoadSave.LoadFromFile<List<int>>(path);
                if (columns == null)
                {
                    beeDialogs.ShowTaskError(string.Empty, LoadSave.GetLastException()?.Message ?? string.Empty, false, null);
                    return;
                }
                ConfigureColumns(columns.Select(id => (Security.Properties)id).ToList(), true);
            }

            public void SavePropertyColumns()
            {
                string path = beeUI.Globals.SaveDialog(string.Empty, IxroLio.UI.Global.layoutFolder);
                if (!string.IsNullOrEmpty(path) && !LoadSave.SaveToFile<List<int>>(VisibleProperties().Select(p => (int)p).ToList(), path))
                    beeDialogs.ShowTaskError(string.Empty, LoadSave.GetLastException()?.Message ?? string.Empty, false, null);
            }
        }

        internal sealed partial class WorkflowGridPanel
        {
            public void RemoveRows()
            {
                try
                {
                    BeginDataUpdate();
                    foreach (GridElement element in Rows)
                        if (element is GridRow row && SecurityFactory.IsGridContainerOnScreen<GridContainer>(row, 'ˋ', 721))
                            PopulateWorkflowRow(row);
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Iceberg.Error(ex);
                }
                finally
                {
                    EndDataUpdate();
                }
            }
        }
    }
}

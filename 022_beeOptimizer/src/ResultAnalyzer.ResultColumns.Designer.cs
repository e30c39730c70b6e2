using System.Collections.Generic;
using System.Linq;
using beeScripts;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace beeOptimizer;

public partial class ResultAnalyzer : DevComponents.DotNetBar.RibbonForm
{
	private void SetupResultColumns(GridPanel panel, OptimizationResult result, ref List<GridColumn> columns, ref List<Param> parameters, ref List<ColumnTAG> columnTags)
	{
		ႨႳႰ().PrimaryGrid.Columns.Clear();
		GridColumn gridColumn = new GridColumn();
		GridColumn gridColumn2 = new GridColumn();
		GridColumn gridColumn3 = new GridColumn();
		GridColumn gridColumn4 = new GridColumn();
		GridColumn gridColumn5 = new GridColumn();
		GridColumn gridColumn6 = new GridColumn();

		gridColumn.HeaderText = "N";
		gridColumn.TooltipText = Tools.GetStringTraduzioni("N_tooltip");
		gridColumn.Width = 70;
		gridColumn.EditorType = typeof(GridLabelXEditControl);
		gridColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;

		gridColumn2.HeaderText = "Selection";
		gridColumn2.TooltipText = Tools.GetStringTraduzioni("The icon is filled if the element is selected. There are a maximum of 3 Selections.");
		gridColumn2.Width = 50;
		gridColumn2.EditorType = typeof(MyGridLabelEditControl);
		gridColumn2.RenderType = typeof(MyGridLabelEditControl);
		gridColumn2.CellStyles.Default.Alignment = Alignment.MiddleCenter;
		gridColumn2.AutoSizeMode = ColumnAutoSizeMode.Fill;

		gridColumn3.HeaderText = "run_label";
		gridColumn3.TooltipText = Tools.GetStringTraduzioni("run_label_tooltip");
		gridColumn3.Width = 50;
		gridColumn3.EditorType = typeof(MyGridLabelEditControl);
		gridColumn3.RenderType = typeof(MyGridLabelEditControl);
		gridColumn3.CellStyles.Default.Alignment = Alignment.MiddleCenter;
		gridColumn3.AutoSizeMode = ColumnAutoSizeMode.Fill;

		gridColumn5.HeaderText = "totaltrades_label";
		gridColumn5.TooltipText = Tools.GetStringTraduzioni("The number of completed trades. The trades that are open at the end of the test are not counted.");
		gridColumn5.Width = 50;
		gridColumn5.EditorType = typeof(GridLabelXEditControl);
		gridColumn5.CellStyles.Default.Alignment = Alignment.MiddleCenter;
		gridColumn5.AutoSizeMode = ColumnAutoSizeMode.Fill;

		gridColumn4.HeaderText = "profittotal_label";
		gridColumn4.Name = "profittotal_label".ToLower();
		gridColumn4.Width = 50;
		gridColumn4.EditorType = typeof(MyTextBoxEditControl);
		gridColumn4.CellStyles.Default.Alignment = Alignment.MiddleCenter;
		gridColumn4.AllowEdit = true;
		gridColumn4.AutoSizeMode = ColumnAutoSizeMode.Fill;

		gridColumn6.HeaderText = "totaltrackerrors_label";
		gridColumn6.Name = "totaltrackerrors_label".ToLower();
		gridColumn6.Width = 200;
		gridColumn6.MinimumWidth = 100;
		gridColumn6.EditorType = typeof(MyGridGaugeEditControl);
		gridColumn6.RenderType = typeof(MyGridGaugeEditControl);
		gridColumn6.AllowEdit = true;
		gridColumn6.AutoSizeMode = ColumnAutoSizeMode.None;

		panel.Columns.Add(gridColumn);
		panel.Columns.Add(gridColumn2);
		panel.Columns.Add(gridColumn3);
		panel.Columns.Add(gridColumn5);
		panel.Columns.Add(gridColumn4);
		panel.Columns.Add(gridColumn6);
	}

	private void SaveVisibleColumnsLayout()
	{
		SaveVisibleColumnsLayout(ႰႣႼ, m.ႳႨ);
	}

	private void SaveVisibleColumnsLayout(string fileName)
	{
		List<GridColumn> list = new List<GridColumn>();
		int num = checked(ႭႥႣ().PrimaryGrid.Columns.Count - 1);
		for (int i = 0; i <= num; i = checked(i + 1))
		{
			GridColumn gridColumn = ႭႥႣ().PrimaryGrid.Columns[i];
			if (gridColumn.Tag is ColumnTAG)
			{
				if (((ColumnTAG)gridColumn.Tag)._IsParameter)
				{
					continue;
				}
			}
			if (!gridColumn.Visible)
			{
				continue;
			}
			list.Add(gridColumn);
		}
		new ColumnsLayout
		{
			ListaColonneVisibili = list.OrderBy((GridColumn o) => o.VisibleIndex).Select((GridColumn o) => o.HeaderText).ToList()
		}.Save_ColumnsLayout_inFile(fileName);
	}

	private void SaveVisibleColumnsLayout(string fileName, string layoutKey)
	{
		List<GridColumn> list = new List<GridColumn>();
		int num = checked(ႭႥႣ().PrimaryGrid.Columns.Count - 1);
		for (int i = 0; i <= num; i = checked(i + 1))
		{
			GridColumn gridColumn = ႭႥႣ().PrimaryGrid.Columns[i];
			if (gridColumn.Tag is ColumnTAG)
			{
				if (((ColumnTAG)gridColumn.Tag)._IsParameter)
				{
					continue;
				}
			}
			if (!gridColumn.Visible)
			{
				continue;
			}
			list.Add(gridColumn);
		}
		new ColumnsLayout
		{
			ListaColonneVisibili = list.OrderBy((GridColumn o) => o.VisibleIndex).Select((GridColumn o) => o.HeaderText).ToList()
		}.Save_ColumnsLayout_inFile(fileName, layoutKey);
	}
}

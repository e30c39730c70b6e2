using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using Microsoft.VisualBasic.CompilerServices;
using Nevron.UI.WinForm.Controls;
using beeScripts;

namespace beeImportExport
{
	public partial class Exporter : MetroForm
	{
		public void LoadScripts_ExportThis()
		{
			NTreeList1.Nodes.Clear();
			LoadingIndicator.Visible = true;
			EnableControls(false);

			NTreeListNode ufnNode = new NTreeListNode();
			ufnNode.Image = ImageList1.Images[5];
			ufnNode.CheckStyle = ItemCheckStyle.CheckBox;
			ufnNode.Text = "Funzioni Definite dall'Utente";
			NTreeList1.Nodes.Add(ufnNode);

			ExportValue1 = "ALERT";
			NTreeListNode alertNode = new NTreeListNode();
			alertNode.Image = ImageList1.Images[3];
			alertNode.CheckStyle = ItemCheckStyle.CheckBox;
			alertNode.Text = "Alert Personalizzati";
			NTreeList1.Nodes.Add(alertNode);

			ExportValue1 = "EXPERT";
			NTreeListNode expertNode = new NTreeListNode();
			expertNode.Image = ImageList1.Images[4];
			expertNode.CheckStyle = ItemCheckStyle.CheckBox;
			expertNode.Text = "Programmi di Trading Automatici";
			NTreeList1.Nodes.Add(expertNode);

			ExportValue1 = "STRATEGIA";
			NTreeListNode ssNode = new NTreeListNode();
			ssNode.Image = ImageList1.Images[7];
			ssNode.CheckStyle = ItemCheckStyle.CheckBox;
			ssNode.Text = "Campioni di Strategia";
			NTreeList1.Nodes.Add(ssNode);

			ExportValue1 = "INDICATORE";
			NTreeListNode indicatorNode = new NTreeListNode();
			indicatorNode.Image = ImageList1.Images[6];
			indicatorNode.CheckStyle = ItemCheckStyle.CheckBox;
			indicatorNode.Text = "Indicatori Personalizzati";
			NTreeList1.Nodes.Add(indicatorNode);

			ExportValue1 = "UFN";
			List<string> list = new List<string>();
			list.Add(ExportValue7);

			if (ႳႥ.ExportThis is UfnScript)
			{
				try
				{
					LoadScripts<UfnScript>(ufnNode, ExportValue2, list);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					ProjectData.ClearProjectError();
				}
			}
			if (ႳႥ.ExportThis is AlertScript)
			{
				try
				{
					LoadScripts<AlertScript>(alertNode, ႳႥ.AlertsPath, list);
				}
				catch (Exception ex3)
				{
					ProjectData.SetProjectError(ex3);
					ProjectData.ClearProjectError();
				}
			}
			if (ႳႥ.ExportThis is ExpertScript)
			{
				try
				{
					LoadScripts<ExpertScript>(expertNode, ExportValue3, list);
				}
				catch (Exception ex5)
				{
					ProjectData.SetProjectError(ex5);
					ProjectData.ClearProjectError();
				}
			}
			if (ႳႥ.ExportThis is StrategyScript)
			{
				try
				{
					LoadScripts<StrategyScript>(ssNode, ExportValue4, list);
				}
				catch (Exception ex7)
				{
					ProjectData.SetProjectError(ex7);
					ProjectData.ClearProjectError();
				}
			}
			if (ႳႥ.ExportThis is IndicatorScript)
			{
				try
				{
					LoadScripts<IndicatorScript>(indicatorNode, ExportValue5, list);
				}
				catch (Exception ex9)
				{
					ProjectData.SetProjectError(ex9);
					ProjectData.ClearProjectError();
				}
			}
			try
			{
				LoadScripts<UfnScript>(ufnNode, ExportValue2, ExportItems);
			}
			catch (Exception ex11)
			{
				ProjectData.SetProjectError(ex11);
				ProjectData.ClearProjectError();
			}
			LoadingIndicator.Visible = false;
			foreach (NTreeListNode node in NTreeList1.Nodes)
			{
				node.CheckState = ItemCheckState.Checked;
			}
			ufnNode.Expand();
			alertNode.Expand();
			expertNode.Expand();
			ssNode.Expand();
			indicatorNode.Expand();
			NTreeList1.ExpandAll();
			EnableControls(true);
		}
	}
}

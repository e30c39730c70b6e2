/*
 * Rearranges the columns of the top-level result grid from a layout file and handles several
 * toolbar buttons for the grid and the current 3D chart. A layout is read with
 * ColumnsLayout.Load_ColumnsLayout_FromFile, and its ListaColonneVisibili is treated as an ordered
 * list of column names. Tagged parameter columns come first, then the named columns in list order,
 * and then every other tagged column, hidden. ApplicaColumnsLayout takes the path as an argument,
 * while RefreshColumnsLayout takes it from _NomeFileLayoutColonneCaricato.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;


using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using DevComponents.DotNetBar;
using Nevron.Chart.WinForm;
using Nevron.Chart;
using calneVo;
using GridColumn = DevComponents.DotNetBar.SuperGrid.GridColumn;
using GridRow = DevComponents.DotNetBar.SuperGrid.GridRow;

namespace beeOptimizer
{
	public partial class ResultAnalyzer : RibbonForm
	{
		private void ApplicaColumnsLayout(string nomefile)
		{

			// A null layout or a null name list returns at once and leaves the grid unchanged.
			ColumnsLayout loadedLayout = ColumnsLayout.Load_ColumnsLayout_FromFile(nomefile);
			if (loadedLayout == null)
				return;
			if (loadedLayout.ListaColonneVisibili == null)
				return;
			// colonnenascoste collects columns whose ColumnTAG has _IsParameter set, and
			// allcolumns collects the other tagged columns; columns without a ColumnTAG are
			// skipped and keep their index and visibility.
			IEnumerable colonnenascoste = new List<GridColumn>();
			IEnumerable<GridColumn> allcolumns = new List<GridColumn>();
			IEnumerator enumerator;


			enumerator = ((IEnumerable)GetTopLevelSuperGridControl().PrimaryGrid.Columns).GetEnumerator();
			while (enumerator.MoveNext())
			{
				var cc = (GridColumn)enumerator.Current;

				var tag = cc.Tag as ColumnTAG;
				if (tag == null)
					continue;

				if (tag._IsParameter == false)
					(allcolumns as List<GridColumn>).Add(cc as GridColumn);
				else
					(colonnenascoste as List<GridColumn>).Add(cc as GridColumn);
			}

			int numberofparameterscolumns = (colonnenascoste as List<GridColumn>).Count;
			int parameterindex = -1;
			// Parameter columns keep their grid order and are always shown, at display indices 0
			// to n-1.
			foreach (GridColumn pc in colonnenascoste)
			{
				parameterindex += 1;
				pc.DisplayIndex = parameterindex;
				pc.Visible = true;
			}

			IEnumerator enumerator2;

			// The counter starts at n-1 so the first matched name gets index n; with 3 parameter
			// columns, indices 0–2 are taken and the first listed column gets 3.
			int numberofanalyzerstatscolumnsbefore = numberofparameterscolumns - 1;
			if ((enumerator2 = loadedLayout.ListaColonneVisibili.GetEnumerator()) != null)
			{
				while (enumerator2.MoveNext())
				{
					var nameTAG = (string)enumerator2.Current;


					// Only non-parameter columns can match, so a parameter name in the list is
					// ignored, and an unknown name uses no index. Removing the match means a
					// duplicate name finds nothing the second time.
					GridColumn cc = (allcolumns as List<GridColumn>).Find((tt) => { return tt.Name == nameTAG; });
					if (cc == null)
						continue;
					numberofanalyzerstatscolumnsbefore += 1;
					(allcolumns as List<GridColumn>).Remove(cc as GridColumn);
					cc.DisplayIndex = numberofanalyzerstatscolumnsbefore;
					cc.Visible = true;
				}
			}

			int indice;
			// Columns left unmatched are hidden but still get indices after the shown ones; with 3
			// parameter columns and 2 matches, the hidden ones start at 5.
			if ((enumerator = ((IEnumerable)(allcolumns as List<GridColumn>)).GetEnumerator()) != null)
			{
				while (enumerator.MoveNext())
				{
					GridColumn cc = enumerator.Current as GridColumn;
					indice = numberofanalyzerstatscolumnsbefore += 1;
					cc.Visible = false;
					cc.DisplayIndex = indice;
				}
			}


		}
		/// <summary>
		/// Repeats ApplicaColumnsLayout's steps on the file named in
		/// _NomeFileLayoutColonneCaricato; here colonnevisible holds the non-parameter columns and
		/// allcolumns the parameter ones.
		/// </summary>
		private void RefreshColumnsLayout()
		{

			ColumnsLayout loadedLayout = ColumnsLayout.Load_ColumnsLayout_FromFile(
				_NomeFileLayoutColonneCaricato);
			if (loadedLayout == null)
				return;
			if (loadedLayout.ListaColonneVisibili == null)
				return;

			var allcolumns = new List<GridColumn>();
			var colonnevisible = new List<GridColumn>();
			IEnumerator enumerator;


			enumerator = ((IEnumerable)GetTopLevelSuperGridControl().PrimaryGrid.Columns).GetEnumerator();
			while (enumerator.MoveNext())
			{
				var cc = (GridColumn)enumerator.Current;

				var tag = cc.Tag as ColumnTAG;
				if (tag == null)
					continue;

				if (tag._IsParameter == false)
					(colonnevisible as List<GridColumn>).Add(cc as GridColumn);
				else
					(allcolumns as List<GridColumn>).Add(cc as GridColumn);



			}

			int numberofparameterscolumns = allcolumns.Count;
			int parameterindex = -1;
			foreach (GridColumn pc in allcolumns)
			{
				parameterindex += 1;
				pc.DisplayIndex = parameterindex;
				pc.Visible = true;
			}

			IEnumerator enumerator2;

			int numberofanalyzerstatscolumnsbefore = numberofparameterscolumns - 1;
			if ((enumerator2 = loadedLayout.ListaColonneVisibili.GetEnumerator()) != null)
			{
				while (enumerator2.MoveNext())
				{
					var nameTAG = (string)enumerator2.Current;


					GridColumn cc = (GridColumn)(colonnevisible as List<GridColumn>).Find((tt) => { return tt.Name == nameTAG; });
					if (cc == null)
						continue;
					numberofanalyzerstatscolumnsbefore += 1;
					(colonnevisible as List<GridColumn>).Remove(cc);
					cc.DisplayIndex = numberofanalyzerstatscolumnsbefore;
					cc.Visible = true;
				}
			}

			int indice;
			if ((enumerator = ((IEnumerable)(colonnevisible as List<GridColumn>)).GetEnumerator()) != null)
			{
				while (enumerator.MoveNext())
				{
					GridColumn cc = enumerator.Current as GridColumn;
					indice = numberofanalyzerstatscolumnsbefore += 1;
					cc.Visible = false;
					cc.DisplayIndex = indice;
				}
			}

		}


		/// <summary>
		/// Sets the extension filter on _SalvaFileLayoutColonne and, on OK, passes the chosen path
		/// to ApplicaColumnsLayout.
		/// </summary>
		private void _SalvaFileOttimizzazioniFolderAnalysisLayoutCorrente_Click(object sender, System.EventArgs e)
		{
			string resultpath = "";

			ApplyFileExtensions(_SalvaFileLayoutColonne, m.LayoutFileExtension);

			if (_SalvaFileLayoutColonne.ShowDialog() == DialogResult.OK)
			{
				resultpath = _SalvaFileLayoutColonne.FileName;
				ApplicaColumnsLayout(resultpath);

			}

		}
		private void _CaricaFileOttimizzazioniFolderAnalysisLayoutCorrente_Click(object sender, System.EventArgs e)
		{
			// Sets the extension filter on _OpenFileDialog1 and, on OK, passes the chosen path to
			// ApplicaColumnsLayout.
			ApplyFileExtensions(_OpenFileDialog1, m.LayoutFileExtension);

			if (_OpenFileDialog1.ShowDialog() == DialogResult.OK)
			{
				ApplicaColumnsLayout(_OpenFileDialog1.FileName);
			}

		}

		private void _Resultgrid_SortBarDoubleClick(object sender, EventArgs e)
		{

			DevComponents.DotNetBar.SuperGrid.GridPanel panel = GetTopLevelSuperGridControl().PrimaryGrid;
			// Sorts descending on whatever column sits at position 3 of the Columns collection,
			// not at display index 3.
			panel.SetSort(panel.Columns[3], DevComponents.DotNetBar.SuperGrid.SortDirection.Descending);

		}

		private void _Button2_Click(object sender, EventArgs e)
		{
			// Each of buttons 2 to 5 opens a property grid on a narrower part of the current 3D
			// chart: the whole control, its first chart, that chart's series collection, then its
			// first series.
			PropertyGridForm winter = new PropertyGridForm(GetActual3dChart());
			winter.Show();
		}
		private void _Button3_Click(object sender, EventArgs e)
		{
			PropertyGridForm winter = new PropertyGridForm((GetActual3dChart().Charts[0]));
			winter.Show();

		}
		private void _Button4_Click(object sender, EventArgs e)
		{
			PropertyGridForm winter = new PropertyGridForm((GetActual3dChart().Charts[0].Series));
			winter.Show();
		}
		private void _Button5_Click(object sender, EventArgs e)
		{
			PropertyGridForm winter = new PropertyGridForm((GetActual3dChart().Charts[0].Series[0]));
			winter.Show();
		}

		private void _Button6_Click(object sender, EventArgs e)
		{
			Tools.chart3d_interactive(GetActual3dChart(), true);
		}

		private void Button7_Click(object sender, EventArgs e)
		{
			// When rotate mode is switched on, _ButtonItem16 and the pressed-mouse option are
			// unchecked. When it is switched off, the drag mode becomes None. The result is then
			// applied to the chart.
			if (_ButtonItem15.Checked)
			{
				_ButtonItem15.Checked = false;
				Actual3dSetting.Actual_CurrentDragMode = DragMode.None;

			}
			else
			{
				_ButtonItem15.Checked = true;
				_ButtonItem16.Checked = false;
				_DragsWithPressedMouseWhileInteractiveChartingIsOn.Checked = false;
				Actual3dSetting.Actual_CurrentDragMode = DragMode.Rotate;

			}

			Tools.ApplyDragMode(GetActual3dChart(), Actual3dSetting);
		}
	}
}

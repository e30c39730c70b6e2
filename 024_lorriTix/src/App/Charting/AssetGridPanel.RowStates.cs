/*
 * Sets one boolean flag on every grid row that carries a StrategySnapshot, updating both the
 * snapshot and the visible cell. Each of three private helpers finds its column through
 * GetGridColumn and returns early if the column is absent. It then changes the rows between
 * BeginDataUpdate and EndDataUpdate, refreshes the totals text, and logs any exception without
 * rethrowing it. Public pairs call each helper with true or false.
 */
namespace App.Charting
{
	using System;
	using System.Windows.Forms;
	using zalneBex;
	using DevComponents.DotNetBar.SuperGrid;
	using lorriTix.Resources.Controls;
	
	internal sealed partial class AssetGridPanel : UserControl
	{
		private void ApplyCheckedState(bool c)
		{

			GridColumn column;

			// If the lookup returns null, no snapshot or cell is touched.
			column = (GridColumn)ctlSpreadViewComplete_it.GetGridColumn(superGrid, (object)ColumnKind.Active, superGrid.PrimaryGrid, 939, 963);
			if (column == null)
				return;

			superGrid.PrimaryGrid.BeginDataUpdate();

			try
			{
				foreach (GridRow test in superGrid.PrimaryGrid.Rows)
				{
					// Null rows and rows tagged with anything other than a StrategySnapshot are
					// skipped, and their cells keep their values.
					if (!(test?.Tag is StrategySnapshot en))
						continue;

					en.Active = c;
					test.Cells[column].Value = c;
				}

				// The totals are refreshed once, after all rows are set.
				UpdateTotalsText();
			}
			catch (Exception x)
			{
                Logger.Overspread.Error(x);
            }
			finally
			{
				// Runs in finally, so the grid leaves update mode even after a failure, and rows
				// set before it stay set.
				superGrid.PrimaryGrid.EndDataUpdate();
			}
		
		}
	
		public void CheckRows()
		{
			ApplyCheckedState(true);
		}
	
		public void UncheckRows()
		{
			ApplyCheckedState(false);
		}
	
		private void ApplyFilterState(bool c)
		{

			GridColumn column;

			column = ctlSpreadViewComplete_it.GetGridColumn(superGrid, (object)ColumnKind.RealMarketEnabled, superGrid.PrimaryGrid, 1009, 921) as GridColumn;
			if (column == null)
				return;

			superGrid.PrimaryGrid.BeginDataUpdate();

			try
			{
				foreach (GridRow test in superGrid.PrimaryGrid.Rows)
				{
					if (!(test?.Tag is StrategySnapshot en))
						continue;

					en.RealMarketEnabled = c;
					test.Cells[column].Value = c;
				}

				UpdateTotalsText();
			}
			catch (Exception x)
			{
                Logger.Overspread.Error(x);
            }
			finally
			{
				superGrid.PrimaryGrid.EndDataUpdate();
			}
		}
	
		public void EnableFilter()
		{
			ApplyFilterState(true);
		}
	
		public void DisableFilter()
		{
			ApplyFilterState(false);
		}
	
		private void ApplyExpandState(bool c)
		{
			GridColumn column;

			column = ctlSpreadViewComplete_it.GetGridColumn(superGrid, (object)ColumnKind.SendEmail, superGrid.PrimaryGrid, 154, 242) as GridColumn;
			if (column == null)
				return;

			superGrid.PrimaryGrid.BeginDataUpdate();

			try
			{
				foreach (GridRow test in superGrid.PrimaryGrid.Rows)
				{
					if (!(test?.Tag is StrategySnapshot snapshot))
						continue;

					// ExpandRows and CollapseRows reach this line, which sets the SendEmail flag.
					snapshot.SendEmail = c;
					test.Cells[column].Value = c;
				}

				UpdateTotalsText();
			}
			catch (Exception x)
			{
                Logger.Overspread.Error(x);
            }
			finally
			{
				superGrid.PrimaryGrid.EndDataUpdate();
			}
		}
	
		public void ExpandRows()
		{
			ApplyExpandState(true);
		}
	
		public void CollapseRows()
		{
			ApplyExpandState(false);
		}
	}
}

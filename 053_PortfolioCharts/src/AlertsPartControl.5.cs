/*
 * Drives the column chooser and the redraw cycle for a grid whose rows are tagged with suspended
 * strategies. ChooseColumnProperties gathers the visible tagged columns in display order and shows
 * a chooser dialog. It then applies either the chosen properties or, on Retry, the loaded layout.
 * A full redraw rebuilds the rows and flags auto-sizing, which the next partial redraw performs
 * after refreshing each row's data.
 */
using galdaLio;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using galdaLio.Strategies;

namespace PortfolioCharts
{
	internal sealed partial class AlertsPartControl : AbstractPartControl
	{
		#region Context Menu
		private void ChooseColumnProperties()
		{
			// Keyed by DisplayIndex so the dialog receives properties in on-screen order; Add
			// throws if two visible columns share an index.
			var visibleColumns = new SortedDictionary<int, StrategyContext.Properties>();

			foreach( GridColumn column in superGrid.PrimaryGrid.Columns )
			{
				if( !column.Visible  ) continue;
				var columnTag = column.Tag as beeUI.GenericColumnTag;
				if( columnTag == null ) continue;

				var property = (StrategyContext.Properties)columnTag.columnID;

				visibleColumns.Add( column.DisplayIndex, property);
			}

			using( var chooser = new beeUI.frmChoosePropertiesCategory<StrategyContext.Properties>( visibleColumns.Values.ToList(), StrategyContext.Categories, StrategyContext.PropertiesHeaders, StrategyContext.PropertiesTooltips )
			                       {
				                       HasDefault = true
			                       } )
			{
				var dialogResult = chooser.ShowDialog();

				List<StrategyContext.Properties> selected = null;

				if( dialogResult == DialogResult.OK )
				{
					selected = new List<StrategyContext.Properties>();
					foreach( var item in chooser.result )
					{
						var selectedProperty = item.Item1;

						selected.Add(selectedProperty);
					}
				}
				else if( dialogResult == DialogResult.Retry )
				{
					// Retry takes the layout from LoadColumnLayout; if that returns null, the
					// columns stay unchanged.
					selected = LoadColumnLayout();
				}
				else
				{
					// Any other result, such as Cancel, leaves the columns as they are.
					return;
				}

				if( selected != null )
				{
					ApplyColumnLayout( selected );
					m_autoSize = true;
				}
			}
		}
		#endregion



		protected override void INT_FullRedraw()
		{
			superGrid.BeginUpdate();
			try
			{
				RebuildGridRows();
			}
			catch( Exception e )
			{
				Globals.nLogger.Error( e );
			}
			finally
			{
				superGrid.EndUpdate();
				// Set in finally so sizing is still requested even when rebuilding threw.
				autoSizeNeeded = true;
			}

			if (refreshTimer != null)
			{
				// The first tick comes 2.5 seconds after the rebuild, then every 2.5 seconds.
				refreshTimer.Change(2500, 2500);
			}
		}

		protected override void INT_Redraw()
		{
			superGrid.BeginUpdate();
			try
			{
				var rows = superGrid.PrimaryGrid.Rows;
				foreach( GridElement element in rows )
				{
					var row = element as GridRow;
					if (row == null) continue;
					var strategy = row.Tag as SuspendedStrategy;
					if (strategy == null) continue;
					ApplyRowData(row, strategy);
				}
			}
			catch( Exception e )
			{
				Globals.nLogger.Error( e );
			}
			finally
			{
				// Sizing runs inside the update block; the flag is cleared either way, so one
				// request triggers at most one auto-size.
				if( autoSizeNeeded )
				{
					INT_AutoSize();
				}
				autoSizeNeeded = false;
				superGrid.EndUpdate();
			}
		}


		protected override void INT_AutoSize()
		{
			superGrid.PrimaryGrid.SetFont(Font);

			foreach (GridElement element in superGrid.PrimaryGrid.Rows)
			{
				var row = element as GridRow;
				if (row == null) continue;

				foreach (GridElement child in row.Rows)
				{
					var cellElement = child as CellElement;
					if (cellElement != null)
					{
						cellElement.ApplyFont();
					}
					else
					{
						// Children that are neither cells nor AlertGridPanel are skipped.
						var panel = child as AlertGridPanel;
						if (panel != null)
						{
							panel.ApplyFont();
						}
					}
				}
			}
		}

		private void StopTimerAndAutoSize(object state)
		{
			if (refreshTimer != null)
			{
				// An infinite due time and period stop the timer without disposing it.
				refreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
			}
			ImmediateAutoSize();
		}
	}
}

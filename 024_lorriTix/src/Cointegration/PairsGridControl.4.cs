/*
 * Sets one boolean flag on every pair row of a grid, with a matching public enable/disable pair
 * for each of three flags: active marking, real-market detail and email sending. Each public
 * method calls a private Apply method with true or false. That method gets the target column for
 * the flag's ColumnId from the PrimaryGrid of gridHost.dn, writes the value into each row's
 * PairSettings and into that row's cell, then calls UpdateTotalLabel. The row loop runs between a
 * begin-update call and EndDataUpdate, and errors are logged rather than rethrown.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;
using beeUI;
using lorriTix.Resources.Classes;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms.MainForm;
using lorriTix.Resources.Forms;
using lorriTix.Resources.Forms.MainForm.Scanner;

namespace Cointegration
{
	internal sealed partial class PairsGridControl : UserControl
	{
		public void EnableMarking()
		{
            ApplyMarking(true);
		}
		
		public void DisableMarking()
		{
             ApplyMarking(false);
		}
		
		/// <summary>
		/// Writes c to IsActive on each row's PairSettings and into the same row's Active cell, so
		/// the settings object and the displayed value agree. If the object returned for
		/// ColumnId.Active is not a GridColumn, it returns before any row or update call is
		/// touched.
		/// </summary>
		private void ApplyMarking(bool c)
		{
			GridPanel gridPanel = gridHost.dn.PrimaryGrid;
			object g = AssetInternalPosition.Ⴀ<beeSuperGrid, GridPanel, object>(gridHost.dn
				, PairsGridControl.ColumnId.Active
				, gridPanel
				, 681
				, '\u02CE');
			
			if (!(g is GridColumn))
			{
				return;
			}
			
			GridColumn gridColumn = (GridColumn) g;

			// The update is opened before the try so that the finally can close it with
			// EndDataUpdate even when the loop throws. Such an exception is logged and swallowed,
			// so rows already visited keep the new value and later rows keep the old one.
			PairOrder.BeginGridUpdate<GridPanel>(gridPanel, 372, '\u0107');
			
			try
			{
				foreach (GridElement element in gridPanel.Rows)
				{
					GridRow row = (GridRow)element;
					
					if (row != null)
					{
						// The as cast gives null for a row whose tag is not a PairSettings, so
						// that row is left unchanged.
						object cell = BinarySerializers.GetElementTag<GridElement>(row, 845, '\u032A') as PairSettings;
						
						if (cell is PairSettings)
						{
							(cell as PairSettings).IsActive = c;
							row.Cells[gridColumn].Value = c;
						}
					}
				}
				
				// Called once after all rows have changed rather than per row, and skipped if the
				// loop throws.
				UpdateTotalLabel();
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
			}
			finally
			{
				gridHost.dn.PrimaryGrid.EndDataUpdate();
			}
		}
		
		public void EnableDetail()
		{
            ApplyDetail(true);
		}
		
		public void DisableDetail()
		{
            ApplyDetail(false);
		}
		
		/// <summary>
		/// Same steps as ApplyMarking, but for RealMarketEnabled and the RealMarket column.
		/// </summary>
		private void ApplyDetail(bool c)
		{
			GridPanel gridPanel = gridHost.dn.PrimaryGrid;
			object gridColumn = AssetInternalPosition.Ⴀ<beeSuperGrid, GridPanel, object>(gridHost.dn
				, PairsGridControl.ColumnId.RealMarket
				, gridPanel
				, 481
				, '\u0186');
			
			if (!(gridColumn is GridColumn))
			{
				return;
			}
			
			PairOrder.BeginGridUpdate<GridPanel>(gridPanel, 641, '\u02F2');
			
			try
			{
				foreach (GridElement element in gridPanel.Rows)
				{
					GridRow row = (GridRow)element;
					
					if (row is GridRow)
					{
						object settings = BinarySerializers.GetElementTag<GridElement>(row, 557, '\u024A') as PairSettings;
						
						if (settings is PairSettings)
						{
							((PairSettings)settings).RealMarketEnabled = c;
							row.Cells[gridColumn as GridColumn].Value = c;
						}
					}
				}
				
				UpdateTotalLabel();
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
			}
			finally
			{
				gridHost.dn.PrimaryGrid.EndDataUpdate();
			}
		}
		
		public void EnableFilter()
		{
            ApplyFilter(true);
		}
		
		public void DisableFilter()
		{
            ApplyFilter(false);
		}
		
		/// <summary>
		/// Same steps as ApplyMarking, for SendEmail and the SendEmail column, with an early return
		/// when the column comes back null.
		/// </summary>
		private void ApplyFilter(bool c)
		{
			GridPanel gridPanel = gridHost.dn.PrimaryGrid;
			object column = AssetInternalPosition.Ⴀ<beeSuperGrid, GridPanel, object>(gridHost.dn
				, PairsGridControl.ColumnId.SendEmail
				, gridPanel
				, 222
				, '\u00B9');
			
			GridColumn gridColumn = (GridColumn)column;
			
			if (gridColumn == null)
			{
				return;
			}
			
			PairOrder.BeginGridUpdate<GridPanel>(gridPanel, 664, '\u02EB');
			
			try
			{
				foreach (GridElement element in gridPanel.Rows)
				{
					GridRow row = (GridRow)element;
					
					if (row != null)
					{
						object obj = BinarySerializers.GetElementTag<GridElement>(row, 636, '\u021B') as PairSettings;
						
						if (obj is PairSettings)
						{
							((PairSettings)obj).SendEmail = c;
							row.Cells[gridColumn].Value = c;
						}
					}
				}
				
				UpdateTotalLabel();
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
			}
			finally
			{
				gridHost.dn.PrimaryGrid.EndDataUpdate();
			}
		}
	}
}

/*
 * Controls which option-chain grid columns are shown and how the grid reacts to the mouse over
 * them. The shown set is held in expandedGroups, filled from saved settings via LoadHiddenColumns
 * or edited by SetColumnHidden, which then calls ApplyColumnVisibility to push it onto every
 * tagged column. Tooltip and cursor handlers treat the bid and ask columns specially, and the feed
 * menu handler shows closeMenuItem only for feeds with symbol lookup.
 */
#pragma warning disable
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
#pragma warning restore

namespace OptionChainGrid
{
	/**
	* Constains all implementation related to the super grid control.
	*/

	internal sealed partial class ChainGridPanel : IxroLio.UI.AbstractPartControl
	{
        /// <summary>
        /// Only bid and ask cells get a tooltip, copied from their column; other cells keep the
        /// grid's default handling.
        /// </summary>
        private void ShowCellToolTip(object sender, GridGetCellToolTipEventArgs e)
		{
			ColumnId curCol = ColumnId.none;
			GenericColumnTag tag = e?.GridCell?.GridColumn?.Tag as beeUI.GenericColumnTag;

			if (tag != null) curCol = (ColumnId)(tag.columnID);
			if (curCol == ColumnId.colBid || curCol == ColumnId.colAsk)
			{
				e.ToolTip = e.GridCell.GridColumn.ToolTip;
				e.Cancel = false;
			}
		}
		private void OnColumnHeaderMouseEnter(object sender, GridColumnHeaderEventArgs e)
		{
			grid.Cursor = Cursors.Default;
		}
		private void OnGridMouseLeave(object sender, System.EventArgs e)
		{
			grid.Cursor = Cursors.Default;
		}
		/// <summary>
		/// Bid uses defaultCursor, falling back to the standard arrow; ask uses the missing-price
		/// form's cursor; other tagged columns get the arrow; untagged or missing columns leave the
		/// cursor as it is.
		/// </summary>
		private void UpdateCursorForCell(object sender, GridCellEventArgs e)
		{
			ColumnId currentColumn;
			GridColumn columnAtMouse = e?.GridCell?.GridColumn;
			if (columnAtMouse == null) return;
			var tag = columnAtMouse.Tag as beeUI.GenericColumnTag;

			if (tag == null) return;
			currentColumn = (ColumnId)(tag.columnID);

			if (currentColumn == ColumnId.colBid)
			{
				if (defaultCursor != null)
				{
					grid.Cursor = defaultCursor;
				}
				else
				{
					grid.Cursor = Cursors.Default;
				}
			}
			else if (currentColumn == ColumnId.colAsk)
			{
				// With no ask cursor the current cursor stays, rather than being reset.
				if (_missingPriceForm.cursor == null) return;
				grid.Cursor = _missingPriceForm.cursor;
			}
			else
			{
				grid.Cursor = Cursors.Default;
			}
		}
		/// <summary>
		/// Returns the columnKeys defaults unless a non-blank key has saved settings holding at
		/// least one column ID.
		/// </summary>
		public static HashSet<ColumnId> LoadHiddenColumns()
		{
			HashSet<int> decodedItems;
			HashSet<int>.Enumerator theEnum;
			int tmpIntColumnID;
			ColumnId tmpColumnID;
			string fileName;
			
			var result = new HashSet<ColumnId>(columnKeys);

			fileName = DefaultKey;
			if (string.IsNullOrWhiteSpace(fileName)) return result;
			if (!IxroLio.Chain.Forms.frmQuickComparison.HasSettings(fileName)) return result;

			decodedItems = LoadSave.LoadFromFile<HashSet<int>>(fileName);
			if (decodedItems == null) return result;
			if (decodedItems.Count <= 0) return result;

			// The defaults are dropped only once a non-empty saved set is known, so the result is
			// either the defaults or exactly the saved IDs.
			result.Clear();
			theEnum = decodedItems.GetEnumerator();

			try
			{
				while(theEnum.MoveNext())
				{
					tmpIntColumnID = theEnum.Current;

					try
					{
						tmpColumnID = (ColumnId)tmpIntColumnID;
						result.Add(tmpColumnID);
					}
					catch
					{
					}
				}
			}
			finally
			{
				theEnum.Dispose();
			}

			return result;
		}
		/// <summary>
		/// An empty or null set returns early, leaving every column as it was instead of hiding
		/// them all.
		/// </summary>
		public void ApplyColumnVisibility()
		{
			if (expandedGroups == null
			    || expandedGroups.Count < 1)
			{
				return;
			}
			var enumerator = grid.PrimaryGrid.Columns.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					GridColumn gridColumn = enumerator.Current as GridColumn;
					if (gridColumn != null)
					{
						var tag = gridColumn.Tag as beeUI.GenericColumnTag;
						if (tag is beeUI.GenericColumnTag)
						{
							ColumnId colId = (ColumnId)tag.columnID;

							// These two IDs are not switched on or off; they only get the default
							// link colour, keeping their current visibility.
							if (colId == ColumnId.none || colId == ColumnId.EndOfCustoms)
							{
								IxroLio.Chain.Forms.frmQuickComparison.SetDefaultLinkColor(gridColumn, true);
								continue;
							}
							
							gridColumn.Visible = expandedGroups.Contains(colId);
						}
					}
				}
			}
			finally
			{
				(enumerator as IDisposable)?.Dispose();
			}
		}
		/// <summary>
		/// Any failure reading the feed is logged and the menu still opens, with closeMenuItem left
		/// as it was.
		/// </summary>
		private void OnFeedMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				var underlying = strategy?.MainUnderlying;
				bool showContract = (underlying?.DataFeed) is IDataFeed iDataFeed && iDataFeed.CONFIG.Features.HasFlag(DatafeedFeatures.SymbolLookup);

				this.closeMenuItem.Visible = showContract;
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
			
		}
		/// <summary>
		/// Choose which columns should be shown on this chain.
		/// </summary>
		public void SetColumnHidden(ColumnId currentColumn, bool flag)
		{
			if (expandedGroups == null) return;
			// True adds the column to the shown set, making it visible; false removes it and hides
			// it.
			if (flag)
			{
				expandedGroups.Add(currentColumn);
			}
			else
			{
				expandedGroups.Remove(currentColumn);
			}
			ApplyColumnVisibility();
		}
	}
}

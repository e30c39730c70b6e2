/*
 * Handles events for a form that shows connected data feed items and tick rows on separate tabs. A
 * right-click on a row in the connected-items panel stores that row's item as the scanner's
 * selection and opens its context menu. The restart handler reads and clears that selection, then
 * restarts the live subscription or market depth for it. A refresh timer updates whichever tab is
 * showing.
 */
using DataFeed;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed partial class ColumnLayoutForm : MetroForm
	{
		private void OnGridCellMouseDown(object sender, GridCellMouseEventArgs e)
		{
			try
			{
				if (e != null && e.Button == System.Windows.Forms.MouseButtons.Right)
				{
					// Any exception here, including one from unboxing a panel tag that is not a
					// TabKind, is swallowed by the empty catch.
					if (e.GridCell != null && e.GridCell.GridRow != null && e.GridPanel != null && (TabKind)e.GridPanel.Tag == TabKind.ConnectedItems)
					{
						object tag = e.GridCell.GridRow.Tag;
						ConnectedItemInfo connectedItemInfo = tag as ConnectedItemInfo;
						if (connectedItemInfo != null)
						{
							this.scanner.SelectedItem = connectedItemInfo;
							this.scanner.ItemContextMenu.Show(Cursor.Position);
						}
					}
				}
			}
			catch
			{
			}
		}

		private void OnRefreshTimerTick(object sender, EventArgs e)
		{
			// The timer stays off during a refresh so ticks do not pile up behind a slow one, and
			// the finally block turns it back on even if the refresh throws.
			this.scanner.RefreshTimer.Enabled = false;
			try
			{
				int selectedTabIndex = this.tabControl.SelectedTabIndex;
				if (selectedTabIndex == 0)
				{
					this.RefreshDataFeedRows();
				}
				else if (selectedTabIndex == 1)
				{
					this.SyncTickRows();
				}
			}
			finally
			{
				this.scanner.RefreshTimer.Enabled = true;
			}
		}

		private void HandleFormClosing(object sender, FormClosingEventArgs e)
		{
			ColumnLayoutForm.Instance = null;
		}

		private void RestartSelectedFeed(object sender, EventArgs e)
		{
			ConnectedItemInfo connectedItemInfo = this.scanner.SelectedItem;
			// Clearing the selection first means a stored item is acted on once.
			this.scanner.SelectedItem = null;
			if (connectedItemInfo != null)
			{
				IDataFeed dataFeed = connectedItemInfo.DataFeed;
				if (dataFeed == null)
				{
					// Fall back to the symbol selection's feed when a symbol selection is present.
					dataFeed = connectedItemInfo.SymbolSelection != null ? connectedItemInfo.SymbolSelection.DataFeed : null;
					if (dataFeed == null)
					{
						return;
					}
				}
				// A symbol selection takes precedence over a multi-leg symbol. Chain restarts
				// market depth, Live restarts the subscription, and any other function does
				// nothing.
				if (connectedItemInfo.SymbolSelection != null)
				{
					if (connectedItemInfo.Function != ConnectedItemFunction.Chain)
					{
						if (connectedItemInfo.Function == ConnectedItemFunction.Live)
						{
							dataFeed.RestartSubscription(connectedItemInfo.SymbolSelection);
						}
					}
					else
					{
						dataFeed.RestartMarketDepth(connectedItemInfo.SymbolSelection);
					}
				}
				else if (connectedItemInfo.MultiLegSymbol != null)
				{
					if (connectedItemInfo.Function != ConnectedItemFunction.Chain)
					{
						if (connectedItemInfo.Function == ConnectedItemFunction.Live)
						{
							dataFeed.RestartSubscription(connectedItemInfo.MultiLegSymbol);
						}
					}
					else
					{
						dataFeed.RestartMarketDepth(connectedItemInfo.MultiLegSymbol);
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.scanner.Components != null)
				{
					this.scanner.Components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}

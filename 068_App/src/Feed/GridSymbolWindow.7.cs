/*
 * Holds nested helpers for GridSymbolWindow. ResultHolder hands finished search results to the
 * owning window. RowState returns its stored descriptor. ActionState carries a sender and event
 * arguments into RefreshOnUiThread.
 */
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;

namespace App.Feed
{
	internal sealed partial class GridSymbolWindow : SymbolSelectionWindow
	{
		internal sealed class SharedState
		{
			internal ThreadSafeObject<string> Value;

			internal bool IsSet;
		}

		private sealed partial class ResultHolder
		{
			internal void ApplyResults()
			{
				// The list is swapped under syncRoot; the virtual row count and the 250 ms timer
				// restart follow outside the lock.
				lock (Closure.Owner.syncRoot)
				{
					Closure.Owner.symbols = Results;
				}
				Closure.Owner.resultGrid.PrimaryGrid.VirtualRowCount = Results.Count;
				if (Closure.Owner.refreshTimer != null)
				{
					Closure.Owner.refreshTimer.Change(250, 250);
				}
				Closure.Owner.DisposeControls(true);
				Closure.Owner.statusLabel.Visible = false;
			}
		}

		private sealed class RowState
		{
			public ColumnDescriptor Quote;

			/// <summary>
			/// Both arguments are ignored, so every key gets the same Quote.
			/// </summary>
			internal ColumnDescriptor GetQuote(string key, ColumnDescriptor existing)
			{
				return Quote;
			}
		}

		private sealed class ActionState
		{
			public GridSymbolWindow Form2;

			public object Sender;

			public GridEventArgs EventData;

			internal void Run()
			{
				Form2.RefreshOnUiThread(Sender, EventData);
			}
		}
	}
}

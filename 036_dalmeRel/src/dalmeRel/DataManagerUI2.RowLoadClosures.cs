/*
 * Closure classes hold the values captured by DataManagerUI2 handlers. In InvokeContext,
 * OnRowsLoaded runs as a task continuation. It clears Rows and marshals BuildGridRows onto Owner's
 * thread. BuildGridRows writes quantity, price and amount cells from RowStates and then queues
 * ApplyGridStyleOnUi for 1000 ms later, which invokes AutoSizeGridColumns. The other classes bind
 * a settings form to a row's position cells, remove a closing DOM form from Owner's list, create a
 * strategy per symbol with waits between them, and tear down an inline price editor.
 */
#region Using Directives
using calneVo;
using lorreRia;
using zalneBex;
using beeUI;
using DataFeed;
using DataFeedUI;
using DevComponents.DotNetBar.SuperGrid;
using Support;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
#endregion

namespace dalmeRel
{
	public partial class DataManagerUI2 : ctlWatchlist, IDisposable
	{
		private sealed partial class InvokeContext
		{
			public List<RowTag> Rows;

			public DataManagerUI2 Owner;

			/// <summary>
			/// Keyed by row tag; X is written to the Quantity column and Y to the Price column.
			/// </summary>
			public ConcurrentDictionary<RowTag, Vector2> RowStates;

			public MethodInvoker GridStyleInvoker;

			public Action DelayedRefreshAction;

			public MethodInvoker BuildRowsInvoker;

			internal void ApplyBarSettings()
			{
				// Copies periodicity, interval and bar count from Owner's active chart selection
				// onto every row through Owner's bulk setters.
				Owner.SetAllTimeframe(Owner.dataManagerState.ActiveChartSelection.Periodicity, Owner.dataManagerState.ActiveChartSelection.Interval);
				Owner.SetAllBarsCount(Owner.dataManagerState.ActiveChartSelection.BarsCount);
			}

			internal void ReloadRowsOnChange()
			{
				// ReloadRowsOnChange and ReloadRowsOnRefresh have identical bodies: each refills
				// Rows by reference from Owner's nested row tags.
				Owner.CollectNestedRowTags(null, ref Rows);
			}

			internal void ReloadRowsOnRefresh()
			{
				Owner.CollectNestedRowTags(null, ref Rows);
			}

			internal void OnRowsLoaded(Task e)
			{
				// With no row states there is nothing to write, so the grid is left untouched.
				if (RowStates == null || RowStates.Count < 1)
				{
					return;
				}
				// If either Owner control check returns true, the method returns before Rows is
				// cleared or the rebuild is invoked.
				if (dalmeRel.Resources.frmWatchlistMoneyManagement.IsControlVisible<Control>(Owner, 'ă', 'Ŝ'))
				{
					return;
				}
				if (SettingsForm.IsControlReady<Control>(Owner, 618, 'ȡ'))
				{
					return;
				}
				// Rows is emptied here and refilled by BuildGridRows through the ref parameter.
				Rows.Clear();
				if (BuildRowsInvoker == null)
				{
					BuildRowsInvoker = new MethodInvoker(BuildGridRows);
				}
				// Invoke blocks this continuation until BuildGridRows has finished on Owner's
				// thread.
				Owner.Invoke(BuildRowsInvoker);
			}

			internal void BuildGridRows()
			{
				Owner.CollectNestedRowTags(null, ref Rows);
				if (Rows == null || Rows.Count < 1)
				{
					return;
				}
				Owner.ReorderColumns(ColumnId.Quantity);
				Owner.ReorderColumns(ColumnId.Price);
				Owner.ReorderColumns(ColumnId.Amount);
				// An entry is skipped when its tag is null or its grid row is no longer found, so
				// stale states are dropped quietly.
				foreach (KeyValuePair<RowTag, Vector2> entry in RowStates)
				{
					RowTag tag = entry.Key;
					if (tag == null)
					{
						continue;
					}
					GridRow row = Owner.FindGridRow(tag, null) as GridRow;
					if (row == null)
					{
						continue;
					}
					Vector2 value = entry.Value;
					Owner.SetCellValue(row, ColumnId.Quantity, dalmeRel.Resources.DataManager.RoundValue(value.X, 3, 423, 418), false);
					// Price and Amount are written only when Y passes this check. For example, X=2
					// and Y=1.5 give Amount 3, and each value is rounded with 3 as its rounding
					// argument.
					if (dalmeRel.Resources.DataManager.IsValidPriceInput(value.Y, 'ŝ', 'Ĳ'))
					{
						Owner.SetCellValue(row, ColumnId.Price, dalmeRel.Resources.DataManager.RoundValue(value.Y, 3, 614, 611), false);
						Owner.SetCellValue(row, ColumnId.Amount, dalmeRel.Resources.DataManager.RoundValue(value.X * value.Y, 3, 583, 578), false);
					}
				}
				if (DelayedRefreshAction == null)
				{
					DelayedRefreshAction = new Action(ApplyGridStyleOnUi);
				}
				// Column auto-sizing is deferred by 1000, and the cached delegate instance is
				// reused on each rebuild.
				DelayedActions.AddAction(1000, DelayedRefreshAction);
			}

			internal void ApplyGridStyleOnUi()
			{
				if (GridStyleInvoker == null)
				{
					GridStyleInvoker = new MethodInvoker(AutoSizeGridColumns);
				}
				dalmeRel.Properties.Resources.InvokeDelegate<Delegate, Control>(Owner, GridStyleInvoker, '\u0379', 836);
			}

			internal void AutoSizeGridColumns()
			{
				GridStyle.AutoSizeColumns(frmDataManagerIndicatorParameters2.GetPrimaryGridPanel<SuperGridControl>(Owner.symbolGrid, 'S', 27), Owner.Font);
			}
		}

		private sealed class RowUpdateContext
		{
			public Vector2 Resolved;

			/// <summary>
			/// Both arguments are ignored; the method returns the captured Resolved value.
			/// </summary>
			internal Vector2 ResolveRowValue(RowTag e, Vector2 m)
			{
				return Resolved;
			}
		}

		private sealed class ButtonResources
		{
			public RowTag Tag;

			public SettingsForm Source;

			public DataManagerUI2 Owner;

			public GridRow TargetGridRow;

			internal void OnFieldChanged(object e, EventArgs m)
			{
				// Stores Source's amount and balance as the tag's open position, then mirrors them
				// into the PositionQuantity and PositionPrice cells before resubscribing the row's
				// profit/loss.
				SettingsForm.SetOpenPosition<RowTag>(Tag, Source.AmountValue(), Source.BalanceValue(), 550, 607);
				dalmeRel.Resources.DataManagerUI2.SetGridCellValue<object, GridCell>(Owner.FindCell(TargetGridRow, ColumnId.PositionQuantity), dalmeRel.Resources.DataManager.RoundValue(Source.AmountValue(), 4, 954, 959), 831, '̯');
				Owner.FindCell(TargetGridRow, ColumnId.PositionPrice).Value = Source.BalanceValue();
				Owner.SubscribeProfitLoss(TargetGridRow, true);
			}
		}

		private sealed class ChartWindowState
		{
			public DataManagerUI2 Owner;

			public FrmBaseDOM Form;

			internal void OnFormClosing(object e, FormClosingEventArgs m)
			{
				// Without this removal, domForms would keep a reference to the closed form.
				Owner.domForms.Remove(Form);
			}
		}

		private sealed class SymbolLoadState
		{
			public ConcurrentDictionary<string, SymbolSelection> SymbolSelections;

			public DataManagerUI2 Owner;

			internal void LoadSymbols()
			{
				foreach (KeyValuePair<string, SymbolSelection> entry in SymbolSelections)
				{
					// Entries for which the comparison against null returns true are skipped.
					if (frmDataManagerIndicatorParameters2.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(entry.Value, null, 'Ď', 'ġ'))
					{
						continue;
					}
					Owner.FireOnCreateNewOptionsStrategy(entry.Value);
					// The loop blocks on a 250 delay task after each strategy is fired.
					ControlHelpers.WaitTask<Task>(dalmeRel.Resources.frmWatchlistMoneyManagement.DelayTask(250, 52, '\u0018'), 1017, 948);
				}
			}
		}

		private sealed class EditState
		{
			public TextBoxPriceControl PriceTextBox;

			public DataManagerUI2 Owner;

			public double Price;

			public RowTag Row;

			internal void DisposePriceBox(object e, EventArgs m)
			{
				if (PriceTextBox == null)
				{
					return;
				}
				try
				{
					if (dalmeRel.Resources.DataManagerUI2.IsPopupCancelled<TextBoxPriceControl>(PriceTextBox, 270, 327))
					{
						return;
					}
					// An order is placed from the editor's price only while Owner.hasChanges is
					// false.
					if (!Owner.hasChanges)
					{
						Owner.PlaceOrderFromPrice(PriceTextBox, Price, dalmeRel.Properties.Resources.GetRowValue<RowTag>(Row, 1013, 'ϖ'));
					}
				}
				catch (Exception ex)
				{
					ChartSelectionForm.LogException<Exception, Logger>(dalmeRel.Resources.frmWatchlistMoneyManagement.GetLogger(548, 593), ex, 869, 888);
				}
				finally
				{
					// Owner's reference is cleared only if it still points to this editor, so a
					// newer editor is left alone.
					if (Owner.priceTextBox2 == PriceTextBox)
					{
						Owner.priceTextBox2 = null;
					}
					TextBoxPriceControl editor = PriceTextBox;
					// Nulling the field first makes any repeat call return at the null check
					// above.
					PriceTextBox = null;
					if (editor != null && !SettingsForm.IsControlReady<Control>(editor, 431, 'ǣ') && !editor.IsDisposed)
					{
						Owner.Controls.Remove(editor);
						editor.Dispose();
					}
				}
			}
		}
	}
}

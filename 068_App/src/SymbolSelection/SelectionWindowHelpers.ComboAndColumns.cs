/*
 * Shows a symbol-lookup dialog's category list, grid columns and OK handling. PopulateComboBox
 * fills the combo box from a SQLite query behind a fixed first entry. HandleSymbolTextChanged
 * turns the chosen entry into context.Category and re-sorts the grid once the context is loaded.
 * BuildGridColumns sets up eight sortable read-only columns. HandleOkClick gathers the selected
 * grid rows into SymbolSelection objects and then calls ApplySelection through BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using zalneBex;
using beeUI;

namespace App.SymbolSelection
{
	using SymbolSelection = DataFeed.SymbolSelection;
	internal sealed partial class SelectionWindowHelpers : SymbolSelectionWindow
	{
		private void PopulateComboBox()
		{
			// Without an open connection the method returns early and the combo box keeps whatever
			// items it already had.
			if (this.context.Session == null || this.context.Session.Connection == null || this.context.Session.Connection.State != ConnectionState.Open)
			{
				return;
			}
			try
			{
				// EndUpdate sits in the outer finally, so redrawing resumes even if the query
				// throws.
				this.comboBox.BeginUpdate();
				this.comboBox.Items.Clear();
				// This fixed entry always sits at index 0, and HandleSymbolTextChanged reads index
				// 0 as an empty category.
				this.comboBox.Items.Add(IQFeed.Resources.IQFeed.LookupText01());
				// Only column 0 of each result row is read, as a string.
				SQLiteCommand command = new SQLiteCommand(LookupString(typeof(FeedQueries), 4, 1477615571), this.context.Session.Connection);
				try
				{
					SQLiteDataReader reader = command.ExecuteReader();
					try
					{
						while (reader.Read())
						{
							this.comboBox.Items.Add(reader.GetString(0));
						}
						reader.Close();
					}
					finally
					{
						if (reader != null)
						{
							reader.Dispose();
						}
					}
				}
				finally
				{
					if (command != null)
					{
						command.Dispose();
					}
				}
				// The fixed entry makes Count at least 1 at this point, so the first entry ends up
				// selected.
				if (this.comboBox.Items.Count > 0)
				{
					this.comboBox.SelectedIndex = 0;
				}
			}
			catch (Exception ex)
			{
				// The exception is logged and not rethrown, so the combo box keeps any items added
				// before the failure.
				Logger.DFIQFeed.Error(ex);
			}
			finally
			{
				this.comboBox.EndUpdate();
			}
		}

		private void HandleSymbolTextChanged(object sender, EventArgs e)
		{
			if (this.comboBox.SelectedIndex == 0)
			{
				this.context.Category = string.Empty;
			}
			else
			{
				this.context.Category = this.comboBox.SelectedItem.ToString();
			}
			// Until context.Loaded is true, only the category is stored and the grid is not
			// re-sorted.
			if (this.context.Loaded)
			{
				RefreshSortedSymbols();
			}
		}

		private void HandleOkClick(object sender, EventArgs e)
		{
			// Resetting both results first means a click with no usable rows leaves Selection null
			// and multipleSelection empty.
			base.Selection = null;
			this.multipleSelection.Clear();
			if (this.symbolGrid.PrimaryGrid.GetSelectedRows() == null)
			{
				return;
			}
			foreach (object item in this.symbolGrid.PrimaryGrid.GetSelectedRows())
			{
				GridRow row = item as GridRow;
				// Selected items that are not GridRow instances are skipped.
				if (row == null)
				{
					continue;
				}
				string symbol = SubscriptionManager.GetCellText(this.symbolGrid, row, ColumnId.Symbol, 325, '\u0109') as string;
				string description = SubscriptionManager.GetCellText(this.symbolGrid, row, ColumnId.Description, 960, '\u038C') as string;
				SymbolSelection selection = new SymbolSelection
				{
					Symbol = symbol
				};
				QuoteRecord.SetSymbolName(selection, description, '\u030C', 891);
				// Every selection gets the same DataFeed string.
				selection.DataFeed = LookupString(typeof(IQFeed.IQFeed.OpenPositionCompletion), 8, 1477613979);
				this.multipleSelection.Add(selection);
			}
			// If no row was collected, the handler returns without setting DialogResult.
			if (this.multipleSelection.Count < 1)
			{
				return;
			}
			// In single-selection mode only the first collected row becomes Selection, but
			// multipleSelection still holds every row.
			if (!supportMultiple)
			{
				base.Selection = this.multipleSelection[0];
			}
			this.DialogResult = DialogResult.OK;
			// BeginInvoke queues ApplySelection, so it runs after this handler has returned.
			this.BeginInvoke(new MethodInvoker(ApplySelection));
		}

		private void BuildGridColumns()
		{
			List<GenericColumnTag> list = new List<GenericColumnTag>();
			// Symbol and Description are marked Frozen, which keeps them in view while the other
			// six columns scroll sideways.
			list.Add(new GenericColumnTag
			{
				AutoSize = true,
				Alignment = Alignment.MiddleLeft,
				columnID = ColumnId.Symbol,
				HeaderText = IQFeed.Resources.IQFeed.LookupText10(),
				Frozen = true,
				ReadOnly = true
			});
			list.Add(new GenericColumnTag
			{
				AutoSize = true,
				Alignment = Alignment.MiddleLeft,
				columnID = ColumnId.Description,
				HeaderText = IQFeed.Resources.IQFeed.LookupText03(),
				Frozen = true,
				ReadOnly = true
			});
			list.Add(new GenericColumnTag
			{
				AutoSize = true,
				Alignment = Alignment.MiddleLeft,
				columnID = ColumnId.Column2,
				HeaderText = IQFeed.Resources.IQFeed.LookupText06(),
				ReadOnly = true
			});
			list.Add(new GenericColumnTag
			{
				AutoSize = true,
				Alignment = Alignment.MiddleLeft,
				columnID = ColumnId.Column3,
				HeaderText = IQFeed.Resources.IQFeed.LookupText08(),
				ReadOnly = true
			});
			list.Add(new GenericColumnTag
			{
				AutoSize = true,
				Alignment = Alignment.MiddleLeft,
				columnID = ColumnId.Column4,
				HeaderText = IQFeed.Resources.IQFeed.LookupText04(),
				ReadOnly = true
			});
			list.Add(new GenericColumnTag
			{
				AutoSize = true,
				Alignment = Alignment.MiddleLeft,
				columnID = ColumnId.Column5,
				HeaderText = IQFeed.Resources.IQFeed.LookupText09(),
				ReadOnly = true
			});
			list.Add(new GenericColumnTag
			{
				AutoSize = true,
				Alignment = Alignment.MiddleLeft,
				columnID = ColumnId.Column6,
				HeaderText = IQFeed.Resources.IQFeed.LookupText05(),
				ReadOnly = true
			});
			list.Add(new GenericColumnTag
			{
				AutoSize = true,
				Alignment = Alignment.MiddleLeft,
				columnID = ColumnId.Column7,
				HeaderText = IQFeed.Resources.IQFeed.LookupText07(),
				ReadOnly = true
			});
			GenericColumnTag.CreateColumns(this.symbolGrid.PrimaryGrid, list, this.Font);
			// This loop runs after CreateColumns, so each created column can be part of a
			// multi-column sort that switches between ascending and descending.
			foreach (GridColumn item in this.symbolGrid.PrimaryGrid.Columns)
			{
				item.ColumnSortMode = ColumnSortMode.Multiple;
				item.SortCycle = SortCycle.AscDesc;
				item.SortIndicator = SortIndicator.Auto;
			}
		}
	}
}

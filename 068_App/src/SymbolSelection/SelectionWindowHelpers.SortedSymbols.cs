/*
 * Builds and starts a background symbol query from the grid's sort columns, an optional ticker
 * filter, an optional list name and the search box text. RefreshSortedSymbols returns early unless
 * the session connection exists and is open. It then collects one sort expression per sorted
 * column, resolves the ticker and list values through lookup queries on the same SQLite
 * connection, and stores up to three parameters on a QueryContext. Finally it fills in the command
 * text, blanks the grid, shows the loading indicator and runs query.LoadSymbols on a worker task.
 */
using System;
using System.Collections.Generic;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;
using System.Data.SQLite;
using System.Threading.Tasks;

namespace App.SymbolSelection
{
	///
	/// lookup window
	///
	internal sealed partial class SelectionWindowHelpers : SymbolSelectionWindow
	{
		///
		/// get local results
		///
		private void RefreshSortedSymbols()
		{
			// The context is created before the connection checks, so an early return just drops
			// it and leaves the controls and grid untouched.
			QueryContext query = new QueryContext();
			query.Owner = this;
			if (context.Session == null || context.Session.Connection == null)
			{
				return;
			}

			if (FeedSocketClient.GetConnectionState<DbConnection>(context.Session.Connection, '@', 117) != ConnectionState.Open)
			{
				return;
			}

			// All three parameters start null, and each is set only when its matching filter
			// fragment is non-empty.
			query.SecondParameter = null;
			query.FirstParameter = null;
			query.LastParameter = null;
			//sort expression, based on the sorted columns
			List<string> sortExpressions = new List<string>();
			if (SubscriptionManager.GetGridPanel<SuperGridControl>(symbolGrid, 'ʉ', 747).SortColumns != null)
			{
				// Columns that are null, unsorted or lack a GenericColumnTag are skipped. A tagged
				// column whose id matches none of the eight cases still adds an empty expression,
				// because sortExpression stays string.Empty.
				foreach (GridColumn sortColumn in SubscriptionManager.GetGridPanel<SuperGridControl>(symbolGrid, 'ţ', 257).SortColumns)
				{
					if (sortColumn == null)
					{
						continue;
					}
					if (LoginPanel.GetSortDirection<GridColumn>(sortColumn, 'Ȕ', 'ɚ') == SortDirection.None)
					{
						continue;
					}
					//pull our tag (if set)
					GenericColumnTag columnTag = SubscriptionManager.GetTag<GridElement>(sortColumn, 760, 'ʘ') as GenericColumnTag;
					if (columnTag == null)
					{
						continue;
					}

					string sortExpression = string.Empty;
					switch ((ColumnId) (int) columnTag.columnID)
					{
						case ColumnId.Symbol:
							sortExpression = LoginPanel.LookupCachedString(null, 2, 559565727, null);
							break;

						case ColumnId.Description:
							sortExpression = LoginPanel.LookupCachedString(null, 8, 559565761, null);
							break;

						case ColumnId.Descriptor:
							sortExpression = LoginPanel.LookupCachedString(null, 1, 559565781, null);
							break;

						case ColumnId.Description2:
							sortExpression = LoginPanel.LookupCachedString(null, 5, 559565787, null);
							break;

						case ColumnId.Last:
							sortExpression = LoginPanel.LookupCachedString(null, 4, 559565801, null);
							break;

						case ColumnId.Volume:
							sortExpression = LoginPanel.LookupCachedString(null, 7, 559563818, null);
							break;

						case ColumnId.Exchange:
							sortExpression = LoginPanel.LookupCachedString(null, 7, 559565823, null);
							break;

						case ColumnId.SecurityType:
							sortExpression = LoginPanel.LookupCachedString(null, 4, 559563825, null);
							break;
					}

					//sort descending
					if (LoginPanel.GetSortDirection<GridColumn>(sortColumn, '\u0090', 'Þ') == SortDirection.Descending)
					{
						// A descending column gets an extra suffix joined onto its expression by
						// CombinePaths, so that column's entry changes only when it sorts
						// descending.
						sortExpression = LoginPanel.CombinePaths<string, string>(sortExpression, LoginPanel.LookupCachedString(null, 7, 559563833, null), '̀', 'ͪ');
					}

					sortExpressions.Add(sortExpression);
				}
			}

			// When no column contributed an expression, a single default one is added, so the
			// joined text never ends up empty.
			if (sortExpressions.Count < 1)
			{
				sortExpressions.Add(LoginPanel.LookupCachedString(null, 1, 559565724, null));
			}

			// The expressions are joined with a separator in SortColumns order, so the first
			// sorted column comes first, and the result is prefixed to form orderBy.
			string orderBy = LoginPanel.CombinePaths<string, string>(LookupString(typeof(FeedSession.UiDispatcher), 4, 1477611540), string.Join(LoginPanel.LookupCachedString(null, 7, 559563777, null), sortExpressions), '§', '\u008D');

			string tickerFilter = string.Empty;
			if (!SubscriptionManager.IsNullOrEmptyValue<string>(filterText, 'Ǘ', 'Ǫ'))
			{
				// The lookup query's first column replaces the raw filter text only when a row
				// comes back; with no row, filterText itself becomes the parameter value.
				object resolvedTicker = filterText;
				using (SQLiteCommand command = new SQLiteCommand(LoginPanel.LookupCachedString(null, 6, 559563787, null), context.Session.Connection))
				{
					SQLiteParameterCollection parameters = QuoteRecord.GetParameters<SQLiteCommand>(command, 'M', 120);
					SQLiteParameter parameter = new SQLiteParameter(LookupString(typeof(RefreshContext), 4, 1477613933), DbType.String);
					LoginPanel.SetParameterValue<DbParameter, object>(parameter, filterText, 338, 'Ē');
					IQFeed.Resources.IQFeed.AddParameter<SQLiteParameter, SQLiteParameterCollection>(parameters, parameter, 741, 'ʋ');
					using (SQLiteDataReader reader = QuoteRecord.ExecuteReader2<SQLiteCommand>(command, 578, 548))
					{
						if (ReadRow<DbDataReader>(reader, 324, 274))
						{
							resolvedTicker = LoginPanel.ReadString<DbDataReader>(reader, 0, 'Ϛ', 970);
						}

						// The reader is closed explicitly before its using block disposes it.
						QuoteRecord.CloseReader<DbDataReader>(reader, 'ș', 'ȯ');
					}
				}

				// The ticker fragment is set only on this path, so the formatted command contains
				// it only when FirstParameter is also set.
				tickerFilter = LoginPanel.LookupCachedString(null, 4, 559563850, null);
				SQLiteParameter tickerParameter = new SQLiteParameter(LookupString(typeof(FeedSession.ConnectionWorker), 5, 1477611545), DbType.String);
				LoginPanel.SetParameterValue<DbParameter, object>(tickerParameter, resolvedTicker as string, 708, 'ʄ');
				query.FirstParameter = tickerParameter;
			}

			string listFilter = string.Empty;
			if (!SubscriptionManager.IsNullOrEmptyValue<string>(context.ListName, 'Ϝ', 'ϡ'))
			{
				// This follows the same lookup-then-fallback pattern as the ticker, with
				// context.ListName as the default when the lookup returns no row.
				object listValue = context.ListName;
				using (SQLiteCommand command = new SQLiteCommand(LoginPanel.LookupCachedString(null, 7, 559563952, null), context.Session.Connection))
				{
					SQLiteParameterCollection parameters = QuoteRecord.GetParameters<SQLiteCommand>(command, 'Ć', 307);
					SQLiteParameter parameter = new SQLiteParameter(LookupString(typeof(SubscriptionManager.DelayedNotifier), 5, 1477613932), DbType.String);
					LoginPanel.SetParameterValue<DbParameter, object>(parameter, context.ListName, 348, 'Ĝ');
					IQFeed.Resources.IQFeed.AddParameter<SQLiteParameter, SQLiteParameterCollection>(parameters, parameter, 12, 'b');
					using (SQLiteDataReader reader = QuoteRecord.ExecuteReader2<SQLiteCommand>(command, 612, 514))
					{
						if (ReadRow<DbDataReader>(reader, 909, 987))
						{
							listValue = LoginPanel.ReadString<DbDataReader>(reader, 0, 'Ɋ', 602);
						}

						QuoteRecord.CloseReader<DbDataReader>(reader, 'E', 's');
					}
				}

				listFilter = LoginPanel.LookupCachedString(null, 0, 559564024, null);
				SQLiteParameter listParameter = new SQLiteParameter(LookupString(typeof(GridEventForwarder), 3, 1477611533), DbType.String);
				// listValue holds either the list name or a value from ReadString, and this cast
				// relies on it being a string.
				LoginPanel.SetParameterValue<DbParameter, object>(listParameter, (string) listValue, 257, 'Ł');
				query.SecondParameter = listParameter;
			}

			//typed ticker or description
			string searchFilter = string.Empty;
			if (!SubscriptionManager.IsNullOrEmptyValue<string>(GetControlText<Control>(context.SearchBox, 565, 618), 'ʥ', 'ʘ'))
			{
				// Index 0 of SearchMode picks one filter fragment and any other index picks the
				// other. Both fragments share LastParameter.
				if (LoginPanel.GetSelectedIndex<ListControl>(context.SearchMode, 998, 1011) != 0)
				{
					searchFilter = LookupString(typeof(FeedSession2), 6, 1477611596);
				}
				else
				{
					searchFilter = LookupString(typeof(CachedEntryResolver), 4, 1477611642);
				}

				// The search text is lowercased before it is formatted into the parameter value.
				query.LastParameter = new SQLiteParameter(LoginPanel.LookupCachedString(null, 4, 559563995, null), DbType.String)
				{
					Value = string.Format(LoginPanel.LookupCachedString(null, 4, 559564075, null), context.SearchBox.Text.ToLower())
				};
			}

			// The four fragments fill the format slots in this order: ticker, list, search,
			// orderBy. Any skipped filter contributes an empty string.
			query.CommandText = string.Format(LookupString(typeof(MultiSelectApplier), 3, 1477611666), tickerFilter, listFilter, searchFilter, orderBy);
			// After formatting, a fixed token in the text is replaced with another cached string.
			query.CommandText = query.CommandText.Replace(LookupString(typeof(CachedEntryResolver), 1, 1477611789), LoginPanel.LookupCachedString(null, 0, 559564087, null));
			// Controls are disabled and the virtual row count is zeroed before the task starts, so
			// the grid shows no earlier rows while the load runs.
			SetControlsEnabled(false);
			((SuperGridControl) symbolGrid).PrimaryGrid.VirtualRowCount = 0;
			context.LoadingIndicator.Visible = true;
			//retrieve the results
			Task.Run(new Action(query.LoadSymbols));
		}
	}
}

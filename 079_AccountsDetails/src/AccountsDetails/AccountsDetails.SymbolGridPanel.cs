/*
 * Fills a caller-supplied list with the symbol selections read from the symbol grid's rows, in row
 * order, while a progress form shows each row's symbol text and position. The rows are walked
 * twice: once to count them so progress has a total, then to collect items. Security IDs above
 * zero go into a set, and after the walk the set is passed to the last-use-date update. Errors are
 * logged rather than thrown, and a finally block closes the form and re-enables the control.
 */
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using zalneBex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AccountsDetails
{
	internal sealed partial class SymbolGridPanel : UserControl
	{
		#region Fields




		#endregion

		#region Public Methods

		/// <summary>
		/// Rebuilds the list of selected symbols from the rows of the symbol grid, showing progress while doing so.
		/// </summary>
		public void LoadSelectedSymbols(OblaRel.OblaRel localSource, List<SymbolSelection> newSelectedSymbols)
		{
			#region Symbols Loading

			// Nothing happens when either argument is null, and the caller's list is then left as
			// it was.
			if (newSelectedSymbols != default(List<SymbolSelection>) && localSource != null)
			{
				FeedHelpers.SetControlState<Control>(this, false, 'o', '\\');
				SymbolSelectionControl.DoEventsAndLogout(966, 1003);

				DataFeed.FrmSymbolsCreation tempForm = new FrmSymbolsCreation();
				try
				{
					#region Build new list of Symbols | Preserve order of appearance
					// The list is cleared in place, so the caller sees the new contents through
					// its own reference.
					newSelectedSymbols.Clear();
					StrategyParametersForm.ActivateControl<Control>(tempForm, 800, '\u0356');

					try
					{
						try
						{
							// A set keeps each security ID once, even when several rows share it.
							HashSet<int> setOfEditableSymbolUsed = new HashSet<int>();

							int numberOfRows = 0, i = 0;

							#region Count Rows
							var activeRows = ProgressForm.GetSelectedRows<GridPanel>(OblaRel.frmMIFID2.GetPrimaryGrid<SuperGridControl>(symbolGrid, '\u0189', 475), 362, 274);
							foreach (var row in activeRows)
							{
								++numberOfRows;
							}
							#endregion

							#region Collect Symbols
							var symbolRows = ProgressForm.GetSelectedRows<GridPanel>(OblaRel.frmMIFID2.GetPrimaryGrid<SuperGridControl>(symbolGrid, '\u0211', 579), 208, 168);
							foreach (var row in symbolRows)
							{
								var gridRow = row as GridRow;
								if (gridRow != null)
								{
									OblaRel.Properties.Resources.SetProgressText<string, FrmSymbolsCreation>(tempForm, GetStringCellValue<GridRow, beeSuperGrid, object>(symbolGrid, gridRow, SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.SYMBOL, '\u0172', '\u017D'), 655, 646);
									var item = GetSelectedSymbol(gridRow);

									if (!BalanceGridControl.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(item, null, '\u02C6', 654))
									{
										newSelectedSymbols.Add(item);
										if (item.SecurityID > 0)
										{
											setOfEditableSymbolUsed.Add(item.SecurityID);
										}
									}

									// i advances only for rows that are GridRow, so the third such
									// row reports 3 against the numberOfRows total.
									ReportSymbolProgress<FrmSymbolsCreation>(tempForm, numberOfRows, ++i, '\u01AE', 475);
								}
							}
							#endregion
							#endregion

							#region Update Last Use Date
							SymbolManagerConnector.UnderlyingGrid.UpdateLastUseDateForSymbols(setOfEditableSymbolUsed.ToArray());
							#endregion
						}
						catch (Exception f_Exception)
						{
							Logger.DFZenvirel.Error(f_Exception);
						}
					}
					finally
					{
						// The form is closed and disposed whether the walk finished or threw, and
						// any error has already been logged by the inner catch.
						tempForm.Close();
						tempForm.Dispose();

						this.Enabled = true;
					}
				}
				catch (Exception f_Exception)
				{
					Logger.DFZenvirel.Error(f_Exception);
				}
			}
			#endregion
		}
		#endregion
	}
}

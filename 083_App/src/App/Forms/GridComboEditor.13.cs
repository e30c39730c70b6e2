/*
 * Saves a value picked in a grid combo editor to the database, and builds the combo's item list
 * from a query with caching. ApplyComboSelection runs a parameterized update inside a
 * POTransaction on ConnectionHolder.Connection2. Only after the commit does it copy the chosen
 * item's value and text into the SecurityRecord and the grid cell; a failure rolls back, logs and
 * cancels the edit. LoadComboItems3 reads value/text rows into a ComboColumnState and works out a
 * drop-down width. It keeps the result in cachedState, so later calls reuse it until ClearCache2
 * sets it back to null.
 */
namespace App.Forms
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Text;
	using System.Windows.Forms;
	using zalneBex;
	using beeUI;
	using DevComponents.DotNetBar.Controls;
	using DevComponents.DotNetBar.SuperGrid;
	using MySql.Data.MySqlClient;
	using SymbolManagerConnector;
	
	internal static partial class GridComboEditor
	{
		/// <summary>Envia o texto atual para banco</summary>
		public static void ApplyComboSelection(GridEditEventArgs m, string @as, int by, DividendWriter.SecurityRecord @do)
		{
			SymbolManager2.Forms.FormLegend.ႰႤ(m, true, 'Ã', 166);
			// Nothing is written unless the shared connection exists and is open; otherwise the
			// method returns without touching the cell or m.Cancel.
			if (ConnectionHolder.Connection2 != null)
			{
				if (ConnectionHolder.Connection2.State == ConnectionState.Open)
				{
					ComboBoxEx fj;
					object fk;
					ColumnAutoSizeMode fm;
					object fo;
					string fp;
					int fl;
					IDisposable fn;
					System.Data.Common.DbCommand fq;
					// Each nested check must pass, or the method returns silently with no write
					// and no change to m.Cancel.
					if (m != null)
					{
						if (SymbolManager2.Resources.Forms.BrokersPanel.Ⴗ(m, 17, 60) != null)
						{
							if (OrderEntryForm.GetRowOfCell(SymbolManager2.Resources.Forms.BrokersPanel.Ⴗ(m, 1005, 960), 'ʍ', 750) != null)
							{
								if (SymbolManager2.Resources.Forms.Common.Ⴗ(SymbolManager2.Resources.Forms.BrokersPanel.Ⴗ(m, 154, 183), 'Ǿ', 507) != null)
								{
									if (SymbolManager2.Resources.Forms.FuturesPanel.ႠႭ(m, 122, '.') != null)
									{
										if (SymbolManager2.Resources.Forms.FormLegend.Ⴗ(m, 83, '^') != null)
										{
											if (!StringDecoder.ႣႭ(@as, 7, '/'))
											{
												// by is bound later as the last Int32 parameter and
												// must be positive, so zero or negative values stop
												// here.
												if (by > 0)
												{
													if (@do != null)
													{
														// Any editor control other than a
														// GridComboBoxExEditControl ends the method before
														// anything is saved.
														fj = SymbolManager2.Resources.Forms.FormLegend.Ⴗ(m, 764, '˱') as GridComboBoxExEditControl;
														if (!(fj is GridComboBoxExEditControl))
														{
															return;
														}
														else
														{
															fk = SymbolMappingForm.GetSelectedItem(fj, 'U', 111) as ComboItem;
														}
														// With no ComboItem selected, nothing is saved and
														// m.Cancel keeps its earlier value.
														if ((ComboItem)fk != null)
														{
															fl = -1;
															// Value must unbox to int; a null or any other boxed
															// type throws, and the catch returns before any
															// database work.
															try
															{
																fl = (int)(object)(fk as ComboItem).Value;
															}
															catch
															{
																SymbolManager2.Forms.FormLegend.ႰႤ(m, true, '̕', 880);
																return;
															}
															// The transaction covers the single statement, so a
															// failing ExecuteNonQuery or Commit reaches the
															// catch and is rolled back; the finally disposes the
															// transaction on every path.
															fn = new POTransaction(ConnectionHolder.Connection2);
															try
															{
																fo = ((MySqlParameter)null);
																// The statement text is built from the column name in
																// @as, which cannot be a parameter and so is escaped
																// with any backtick doubled, with an optional extra
																// part; the selected id
																// and the row id go in as Int32 parameters.
																fp = BrokerSelectionForm.FormatText<object, string>(SymbolComboHelper.DecryptString(1814567198, 4, 3L, 'þ'), MySqlHelper.EscapeString(@as).Replace("`", "``"), 94, 61);
																// The extra part built from @as is appended only
																// when this check returns true.
																if (SymbolManager2.Resources.Forms.FormLegend.Ⴓ('ͳ', 872))
																{
																	fp = DataFeedForm2.ConcatToString<string, string>(fp, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(0L, 224319317, @as, 1), 'š', 259);
																}
																fp = DataFeedForm2.ConcatToString<string, string>(fp as string, SymbolComboHelper.DecryptString(1814567237, 1, 7L, '·'), '˻', 665);
																// This first parameter takes its value from
																// DataGridForm.ComputeCode; the is-check below
																// passes because fo is assigned right after.
																MySqlParameter dbParameter = new MySqlParameter(StringLookup.ႭႠ(961373801, null, 0, 6L), MySqlDbType.Int32);
																SymbolManager2.Resources.Forms.BrokersPanel.Ⴈ(dbParameter, RuntimeHelpers.GetObjectValue(DataGridForm.ComputeCode('I', 36)), 'Ȑ', 525);
																fo = dbParameter as MySqlParameter;
																fq = new MySqlCommand(fp as string, ConnectionHolder.Connection2);
																try
																{
																	if (fo is MySqlParameter)
																	{
																		FuturesSymbolForm.AddParameter(CommandParameters.Ⴐ((MySqlCommand)fq, 86, '^'), fo as MySqlParameter, 30, 58);
																	}
																	MySqlParameterCollection parameters = CommandParameters.Ⴐ(fq as MySqlCommand, 805, '̭');
																	MySqlParameter dbParameter2 = new MySqlParameter(StringDecoder.ႣႣ('Ï', 7, 1455502749, 2), MySqlDbType.Int32);
																	SymbolManager2.Resources.Forms.BrokersPanel.Ⴈ(dbParameter2, fl, 'Δ', 905);
																	FuturesSymbolForm.AddParameter(parameters, dbParameter2, 772, 800);
																	MySqlParameterCollection parameters2 = CommandParameters.Ⴐ((MySqlCommand)fq, 344, 'Ő');
																	MySqlParameter dbParameter3 = new MySqlParameter(SymbolComboHelper.DecryptString(1814564188, 7, 14L, 'É'), MySqlDbType.Int32);
																	// The parameters are added in this order: the
																	// computed code, then the selected id fl, then by.
																	dbParameter3.Value = by;
																	parameters2.Add(dbParameter3);
																	((MySqlCommand)fq).ExecuteNonQuery();
																}
																finally
																{
																	// The command is disposed before Commit runs,
																	// whether or not ExecuteNonQuery succeeded.
																	if (fq is MySqlCommand)
																	{
																		((System.IDisposable)(MySqlCommand)fq).Dispose();
																	}
																}
																((POTransaction)fn).Commit();
															}
															catch (Exception ex)
															{
																// On failure the record and cell are left as they
																// were, and m.Cancel is set to true so the grid
																// drops the edit.
																Exception ex2 = ex;
																((object)fn as global::SymbolManagerConnector.POTransaction).Rollback();
																Logger.SymbolManager.Error(ex2 as Exception);
																m.Cancel = true;
																return;
															}
															finally
															{
																if ((POTransaction)fn != null)
																{
																	((System.IDisposable)((object)fn as global::SymbolManagerConnector.POTransaction)).Dispose();
																}
															}
															// The record changes only after a successful commit:
															// TickSize gets the selected numeric value and
															// Sector gets the item's display text.
															@do.TickSize = fl;
															@do.Sector = 
															(fk as ComboItem).Text;
															m.GridCell.Value = RuntimeHelpers.GetObjectValue(
															(fk as ComboItem).Text);
															((GridElement)m.GridCell).InvalidateRender();
															m.Cancel = false;
															// The auto-size mode is switched to None and then
															// put back to the saved value, so the column sees a
															// mode change without keeping a different final
															// setting.
															fm = m.GridCell.GridColumn.AutoSizeMode;
															m.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
															m.GridCell.GridColumn.AutoSizeMode = fm;
															// Update repaints at once, but only when the cell
															// belongs to a grid.
															if (((GridElement)m.GridCell).SuperGrid != null)
															{
																((Control)((GridElement)m.GridCell).SuperGrid).Update();
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>Carrega os itens da lista e a largura necessária</summary>
		private static ComboColumnState LoadComboItems3(Font m)
		{
			object by;
			IDataParameter @do;
			// A non-null cache is returned directly, so the query runs only on the first call or
			// after ClearCache2.
			if (cachedState == null)
			{
				ComboColumnState @as = new ComboColumnState();
				try
				{
					@do = ((MySqlParameter)null);
					
					// Which query text is used depends on this check; both use the same single
					// Int32 parameter built below.
					if (SymbolManager2.Resources.Forms.FormLegend.Ⴓ('ϑ', 970))
					{
						by = StringDecoder.ႣႣ('\u001F', 1, 1455502973, 0);
					}
					else
					{
						by = SymbolComboHelper.DecryptString(1814567227, 3, 6L, '6');
					}
					MySqlParameter dbParameter = new MySqlParameter(StringLookup.ႭႠ(961373803, null, 2, 14L), MySqlDbType.Int32);
					SymbolManager2.Resources.Forms.BrokersPanel.Ⴈ(dbParameter, RuntimeHelpers.GetObjectValue(DataGridForm.ComputeCode('ģ', 334)), '̾', 803);
					@do = dbParameter;
					// fj holds the measured width in pixels; fk collects every display text end to
					// end with no separator.
					int fj = 0;
					StringBuilder fk = new StringBuilder();
					
					// The reader is opened with a SELECT-permission connection string and the one
					// parameter, or none if @do were not a MySqlParameter.
					MySqlDataReader fm = (MySqlDataReader)SymbolGridForm.RunReader<string, string>(SymbolSelectionForm.ResolveConnectionString(SymbolManagerConnector.Connection.ForcedDBPermissions.SELECT, 340, 'ř'), by as string, ((@do is MySqlParameter) ? new MySqlParameter[] { @do as MySqlParameter } : Array.Empty<MySqlParameter>()), 'ư', 'ơ');
					try
					{
						while (fm.Read())
						{
							// Column 0 becomes the item's value and column 1 its display text.
							object fn = fm.GetValue(0);
							object fo = fm.GetValue(1);
							ComboItem fp = new ComboItem(fo as string, fn);
							@as.ComboItems.Add(fp);
							fk.Append(fo as string);
						}
						OptionChainForm2.CloseReader(fm, '\u0344', 769);
					}
					finally
					{
						if ((MySqlDataReader)fm != null)
						{
							((System.IDisposable)(MySqlDataReader)fm).Dispose();
						}
					}
					if (m != null)
					{
						Size fq = ContractEditorForm.ႤႷ<Font, string>(SymbolManager2.Resources.Forms.FormCurrencies.Ⴅ(fk, 'ǜ', 492), m, new Size(2000, 2000), TextFormatFlags.TextBoxControl, '˂', 750);
						fj = SymbolManager2.Resources.Forms.FormMarkets.Ⴃ(ref fq, 800, 842);
					}
					else
					{
						// Without a font, a 9-point regular font is created just to measure the
						// text within a 2000 by 2000 bound, and it is disposed afterwards.
						Font fr = new System.Drawing.Font(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(4L, 224313852, null, 7), 9f, FontStyle.Regular);
						try
						{
							Size fs = TextRenderer.MeasureText(SymbolManager2.Resources.Forms.FormCurrencies.Ⴅ(fk, '͓', 867), (Font)fr, new Size(2000, 2000), TextFormatFlags.TextBoxControl);
							fj = fs.Width;
						}
						finally
						{
							if ((Font)fr != null)
							{
								((System.IDisposable)(Font)fr).Dispose();
							}
						}
					}
					// A width below 1, such as from an empty result, falls back to 100. Scrollbar
					// width plus 8 is then added, so with a 17-pixel scrollbar that gives 100 + 17
					// + 8 = 125.
					if (fj < 1)
					{
						fj = 100;
					}
					fj = fj + SystemInformation.VerticalScrollBarWidth + 8;
					// The final width is stored in ItemIndex, which callers read from the cached
					// state.
					@as.ItemIndex = fj;
				}
				catch (Exception ex)
				{
					// On any error null is returned and cachedState is not set, so the next call
					// runs the query again.
					Logger.SymbolManager.Error(ex);
					return null;
				}
				cachedState = @as;
				return @as;
			}
			return cachedState;
		}
		
		/// <summary>Resetar valores</summary>
		public static void ClearCache2()
		{
			// Clearing the cache makes the next LoadComboItems3 call rebuild the items and width
			// from the database.
			cachedState = null;
		}
	}
}

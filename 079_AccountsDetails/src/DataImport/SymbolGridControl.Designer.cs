#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using zalneBex;

using DataFeed;

using DevComponents.DotNetBar.SuperGrid;

using SymbolManagerConnector;

namespace DataImport {
		internal sealed partial class SymbolGridControl: UserControl {
			public void LoadSymbolSelections(global::OblaRel.OblaRel dataFeed, List<SymbolSelection> selections) {
				if (selections == null || dataFeed == null) {
					return;
				}

				this.Enabled = false;
				Application.DoEvents();

				FrmSymbolsCreation progressForm = new FrmSymbolsCreation();
				try {
					selections.Clear();
					progressForm.Show();
					try {
						try {
							HashSet<Int32> securityIds = new();
							Int32 totalRows, processedRows = totalRows = 0;
							foreach (GridElement? element in this.gridHost.GridControl.PrimaryGrid.Rows) {
								totalRows++;
							}

							foreach (GridElement? element in this.gridHost.GridControl.PrimaryGrid.Rows) {
								GridRow? row = element as GridRow;
								if (row == null) {
									continue;
								}

								global::OblaRel.frmMIFID2.SetProgressCaption(progressForm, AccountTabsControl.GetGridCellText(this.gridHost.GridControl, row, (object)UnderlyingGrid.SecuritiesColumns.SecurityName, 'Β', 961), 'å', 134);
								var selection = this.ResolveSymbolSelection(row);
								if (selection != null) {
									selections.Add(selection);
									if (selection.SecurityID > 0) {
										securityIds.Add(selection.SecurityID);
									}
								}

								processedRows++;
								NameValuePair.ReportSymbolProgress(progressForm, totalRows, processedRows, 841, 872);
							}

							UnderlyingGrid.UpdateLastUseDateForSymbols(securityIds.ToArray());
						} catch (Exception ex) {
							Logger.DFZenvirel.Error(ex);
						}
					}
					finally {
						progressForm.Close();
						progressForm.Dispose();
						base.Enabled = true;
					}
				} catch (Exception ex) {
					Logger.DFZenvirel.Error(ex);
				}
			}
		}
	}

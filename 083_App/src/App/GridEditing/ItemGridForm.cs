/*
 * Shows a single-select grid of rows read from MySQL and gives toolbar actions over the selected
 * row. LoadSecurities fills the grid. Each row holds an integer id in the hidden first column and
 * a name in the second, and its Tag holds the integer from column 1 of the query. The add, edit
 * and delete handlers rely on FindSymbolRow to pick the target row. Each reloads the grid after
 * its dialog or database change. The fourth button's handler instead updates the row's Tag in
 * place. GridGetCellStyle bolds rows by comparing that Tag with calneVo.UserInfo.SymbolManagerID.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;

using MySql.Data.MySqlClient;

using SymbolManager2;
using SymbolManager2.Resources.Forms;

namespace App.GridEditing
{
	internal sealed partial class ItemGridForm : MetroForm
	{
		private beeUI.beeSuperGrid superGrid;
		private GridColumn nameColumn;
		private MetroToolbar toolbar;
		private DevComponents.DotNetBar.ButtonItem addButtonItem;
		private SymbolEditForm.ToolItems toolItems;

		public ItemGridForm()
		{
			// toolItems has to exist before InitializeComponent runs, because InitializeComponent
			// assigns its column and button fields and wires their Click handlers.
			toolItems = new SymbolEditForm.ToolItems();
			InitializeComponent();

			var iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
				DataFeedForm.DecodeString(0, 0L, 1083098823),
				FormWizardCommissioni.DecodeString(235219370, 'À', 0));

			// The icon is replaced only when the combined path exists under the application base
			// directory, so a missing file leaves the form's default icon.
			if (File.Exists(iconPath))
				this.Icon = new System.Drawing.Icon(iconPath);

			toolItems.refreshButtonItem.Visible = BrokerAssignmentForm.IsAccessAllowed(649, 648);

			superGrid.Font = this.Font;

			// Single-row selection means FindSymbolRow sees at most one candidate row.
			superGrid.PrimaryGrid.MultiSelect = false;
			superGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
			superGrid.CellDoubleClick += GridCellDoubleClick;
			superGrid.GetCellStyle += GridGetCellStyle;

			// Passing false skips ComboEditHelper.ClearCache3 on the first load; every later
			// reload clears that cache first.
			LoadSecurities(false);
		}

		private void LoadSecurities(Boolean mustReload = true)
		{
			// BeginDataUpdate is paired with EndDataUpdate in the finally block, so the grid
			// resumes even if the query throws. A failure is only logged, and any rows added
			// before it stay in the grid.
			superGrid.PrimaryGrid.BeginDataUpdate();
			if (mustReload)
				ComboEditHelper.ClearCache3();
			try
			{
				var rowsCollection = superGrid.PrimaryGrid.Rows;
				rowsCollection.Clear();

				// The two branches produce the same row shape: reader column 0 is the id, column 1
				// goes to Tag, and column 2 is the name. The else branch binds one Int32 parameter
				// taken from ComputeChecksum(106, 74).
				if (BrokerAssignmentForm.IsAccessAllowed(113, 112))
				{
					using (var command = new MySqlCommand(BrokerCostsWizardForm.DecodeString(1329793801, '¤', 2), AppSettings.ConnectionPrimary))
					{
						using (var reader = command.ExecuteReader())
						{
							while (reader.Read())
							{
								var index = reader.GetInt32(0);
								var ownerId = reader.GetInt32(1);
								var securityName = reader.GetString(2);
								var newRow = new GridRow(new Object[]
								{
									index,
									securityName
								});
								newRow.Tag = ownerId;
								rowsCollection.Add(newRow);
							}
							reader.Close();
						}
					}
				}
				else
				{
					using (var command = new MySqlCommand(MainForm2.DecodeString(null, 27, 1025420127, 1), AppSettings.ConnectionPrimary))
					{
						var parameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219373, '\0', 8), MySqlDbType.Int32)
						{
							Value = ComboBoxHelpers.ComputeChecksum(106, 74)
						};
						command.Parameters.Add(parameter);

						using (var reader = command.ExecuteReader())
						{
							while (reader.Read())
							{
								var index = reader.GetInt32(0);
								var ownerId = reader.GetInt32(1);
								var securityName = reader.GetString(2);
								var newRow = new GridRow(new Object[]
								{
									index,
									securityName
								})
								{
									Tag = ownerId
								};
								superGrid.PrimaryGrid.Rows.Add(newRow);
							}
							reader.Close();
						}
					}
				}
			}
			catch (Exception exception)
			{
				zalneBex.Logger.SymbolManager.Error(exception);
			}
			finally
			{
				superGrid.PrimaryGrid.EndDataUpdate();
			}
		}

		private void AddButtonItemClick(Object sender, EventArgs e)
		{
			using (var form = new DataFeedWizardForm())
			{
				form.ShowDialog();
			}

			this.Cursor = Cursors.WaitCursor;
			LoadSecurities();
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Returns the first selected row whose hidden id cell converts to a positive Int32, or
		/// null. A null cell converts to 0 and is skipped, so an empty selection or an id of 0
		/// gives null.
		/// </summary>
		private GridRow FindSymbolRow()
		{
			GridRow result = null;
			foreach (GridRow di in superGrid.GetSelectedRows())
			{
				if (Convert.ToInt32(di.Cells[toolItems.symbolColumn].Value) > 0)
				{
					result = di;
					break;
				}
			}

			return result;
		}

		private void EditButtonItemClick(Object sender, EventArgs e)
		{
			var row = FindSymbolRow();
			if (row == null)
				return;
			var ownerId = (Int32)row.Tag;
			// Editing continues when IsAccessAllowed(539, 538) is true or when the row's Tag
			// equals ComputeChecksum(413, 445). Otherwise a message is shown and nothing opens.
			if (!BrokerAssignmentForm.IsAccessAllowed(539, 538) && ownerId != ComboBoxHelpers.ComputeChecksum(413, 445))
			{
				beeUI.beeDialogs.ShowTaskMessage(Common.ResourceText43(), Common.ResourceText42(), true, null);
				return;
			}

			var por = Convert.ToInt32(row.Cells[toolItems.symbolColumn].Value);
			if (por <= 0)
				return;

			// The wizard receives the id through LoadRows before it is shown. The grid reloads
			// under a wait cursor whatever the dialog returns.
			using (var form = new DataFeedWizardForm())
			{
				form.LoadRows(por);
				form.ShowDialog();
			}

			this.Cursor = Cursors.WaitCursor;
			LoadSecurities();
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// The command text is the prefix, tableName and suffix joined together, and the id is
		/// bound as an Int32 parameter. The result is the first column of the first row, or 0 when
		/// the query returns no row.
		/// </summary>
		private Int32 GetReferenceCount(String tableName, Int32 id)
		{
			var result = 0;
			using (var command = new MySqlCommand(String.Concat(ComboBoxHelpers.GetCachedString('5', 1, 1185771341, tableName), tableName,
																 FormWizardCommissioni.DecodeString(235225041, 'ü', 0)), AppSettings.ConnectionPrimary))
			{
				command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(2, 12L, 1083098742), MySqlDbType.Int32)
				{
					Value = id
				});

				using (var reader = command.ExecuteReader())
				{
					if (reader.Read())
					{
						result = reader.GetInt32(0);
					}
					reader.Close();
				}
			}
			return result;
		}

		private void DeleteButtonItemClick(Object sender, EventArgs e)
		{
			var row = FindSymbolRow();
			if (row == null)
				return;
			var ownerId = (Int32)row.Tag;
			if (!BrokerAssignmentForm.IsAccessAllowed(856, 857) && ownerId != ComboBoxHelpers.ComputeChecksum(686, 654))
			{
				beeUI.beeDialogs.ShowTaskMessage(Common.ResourceText43(), Common.ResourceText42(), true, null);
				return;
			}

			var por = Convert.ToInt32(row.Cells[toolItems.symbolColumn].Value);
			var contractName = row.Cells[nameColumn].Value as String;
			// The three counts are summed. For example, 2 + 0 + 1 = 3 stops the handler, and the
			// message shows the name and 3.
			var typeNum = GetReferenceCount(BrokerCostsWizardForm.DecodeString(1329791851, 'ÿ', 3), por)
				+ GetReferenceCount(FormWizardCommissioni.DecodeString(235223416, ' ', 0), por)
				+ GetReferenceCount(MainForm2.DecodeString(null, 23, 1025423067, 3), por);
			if (typeNum > 0)
			{
				beeUI.beeDialogs.ShowTaskMessage(FormTicks.LookupCaption(), String.Format(FormTicks.LookupText(), contractName, typeNum), true, null);
				return;
			}

			// The handler continues only when the dialog result is exactly 100; any other value
			// returns with nothing changed.
			if (DataFeedWizardForm.ShowTaskDialogResult<String, IWin32Window, String, String, String, String>(
					Common.ResourceText31(),
					String.Format(FormTicks.LookupLabel(), contractName),
					new[] { Common.ResourceText51(), Common.ResourceText40() },
					null,
					DataManagerExt.ResolveText(8, 4, null, 62028499),
					DataManagerExt.ResolveText(7, 8, null, 62028508),
					false,
					DataManagerExt.ResolveText(4, 10, null, 62028511),
					'đ', 260) != 100)
				return;

			// Either command runs inside POTransaction. After Commit, IsInitialized is set before
			// the reload. On an exception, Rollback runs, the error is logged and its extended
			// message is shown.
			using (var transaction = new SymbolManagerConnector.POTransaction(AppSettings.ConnectionPrimary))
			{
				try
				{
					if (BrokerAssignmentForm.IsAccessAllowed(775, 774))
					{
						using (var command = new MySqlCommand(DataFeedForm.DecodeString(7, 15L, 1083101244), AppSettings.ConnectionPrimary))
						{
							command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(3, 2L, 1083098743), MySqlDbType.Int32)
							{
								Value = por
							});
							command.ExecuteNonQuery();
						}
					}
					else
					{
						using (var command = new MySqlCommand(DataFeedForm.DecodeString(1, 15L, 1083101656), AppSettings.ConnectionPrimary))
						{
							command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(1, 10L, 1083098741), MySqlDbType.Int32)
							{
								Value = por
							});
							// Only this branch also binds the current user's SymbolManagerID
							// besides the id.
							command.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219362, 'Á', 7), MySqlDbType.Int32)
							{
								Value = calneVo.UserInfo.SymbolManagerID
							});
							command.ExecuteNonQuery();
						}
					}

					transaction.Commit();
					this.Cursor = Cursors.WaitCursor;
					AppSettings.IsInitialized = true;
					LoadSecurities();
					this.Cursor = Cursors.Default;
				}
				catch (Exception exception)
				{
					transaction.Rollback();
					zalneBex.Logger.SymbolManager.Error(exception);
					beeUI.beeDialogs.ShowTaskMessage(Common.ResourceText35(), calneVo.Extensions.ExtendedMessage(exception, -1), true, null);
				}
			}
		}

		private void ClaimButtonItemClick(Object sender, EventArgs e)
		{
			// The handler returns silently unless the primary connection exists and is open, a row
			// with id of at least 1 is selected, and ConfirmDialogAccepted returns true.
			if (AppSettings.ConnectionPrimary == null)
				return;
			if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
				return;

			var row = FindSymbolRow();
			if (row == null)
				return;
			var por = Convert.ToInt32(row.Cells[toolItems.symbolColumn].Value);
			if (por < 1)
				return;
			if (!AppSettings.ConfirmDialogAccepted())
				return;

			using (var transaction = new SymbolManagerConnector.POTransaction(AppSettings.ConnectionPrimary))
			{
				try
				{
					// Both commands bind a ComputeChecksum value plus the id and share one
					// transaction, so they commit or roll back together.
					using (var command = new MySqlCommand(DataFeedForm.DecodeString(0, 12L, 1083101590), AppSettings.ConnectionPrimary))
					{
						command.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219360, 'Ä', 5), MySqlDbType.Int32)
						{
							Value = ComboBoxHelpers.ComputeChecksum(888, 856)
						});
						command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(2, 1L, 1083098742), MySqlDbType.Int32)
						{
							Value = por
						});
						command.ExecuteNonQuery();
					}

					using (var command = new MySqlCommand(CtlSecurityDetailsVirtual.DecodeString(2069679911, 23, 15, 5), AppSettings.ConnectionPrimary))
					{
						command.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219361, '\u0095', 4), MySqlDbType.Int32)
						{
							Value = ComboBoxHelpers.ComputeChecksum(576, 608)
						});
						command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(2, 2L, 1083098742), MySqlDbType.Int32)
						{
							Value = por
						});
						command.ExecuteNonQuery();
					}

					transaction.Commit();
					// The grid is not reloaded here. After the cache is cleared, the row's Tag is
					// set to SymbolManagerID, and InvalidateCellStyle makes GridGetCellStyle
					// recompute its bold state.
					ComboEditHelper.ClearCache3();
					row.Tag = calneVo.UserInfo.SymbolManagerID;
					row.InvalidateCellStyle();
				}
				catch (Exception exception)
				{
					transaction.Rollback();
					zalneBex.Logger.SymbolManager.Error(exception);
				}
			}
		}

		private void GridCellDoubleClick(Object sender, GridCellDoubleClickEventArgs e)
		{
			// Only a double-click on a cell that belongs to a row is acted on. That row is
			// selected first because EditButtonItemClick finds its target through the selection.
			if (e is null || !(e?.GridCell is GridCell cell))
				return;
			if (cell.GridRow == null)
				return;
			e.GridCell.GridRow.IsSelected = true;
			EditButtonItemClick(sender, e: EventArgs.Empty);
		}

		private void GridGetCellStyle(Object sender, GridGetCellStyleEventArgs e)
		{
			if (e is null || e.Style == null || !(e?.GridCell is GridCell cell))
				return;
			if (cell.GridRow?.Tag == null)
				return;
			// A Tag that cannot be unboxed as Int32 becomes -1 and is then compared like any other
			// value.
			Int32 tag;
			try
			{
				tag = (Int32)cell.GridRow.Tag;
			}
			catch
			{
				tag = -1;
			}
			var symbolNum = tag;
			// The bold rule flips with IsAccessAllowed(620, 621). When it is true, rows whose Tag
			// differs from SymbolManagerID are bold; when it is false, matching rows are bold. The
			// bold font is a new Font built from the current style with Bold added.
			if (BrokerAssignmentForm.IsAccessAllowed(620, 621))
			{
				if (symbolNum != calneVo.UserInfo.SymbolManagerID)
				{
					e.Style.Font = new Font(e.Style.Font, e.Style.Font.Style | FontStyle.Bold);
				}
			}
			else
			{
				if (symbolNum == calneVo.UserInfo.SymbolManagerID)
				{
					e.Style.Font = new Font(e.Style.Font, e.Style.Font.Style | FontStyle.Bold);
				}
			}
		}

		protected override void Dispose(Boolean disposing)
		{
			// toolItems.components is the only container disposed here before the base form's
			// disposal.
			if (disposing && toolItems.components != null)
				toolItems.components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the grid, the two columns and the toolbar. Add, edit and delete are wired to
		/// their handlers, and the refresh button's Click runs ClaimButtonItemClick.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(ItemGridForm));
			superGrid = new beeUI.beeSuperGrid();
			toolItems.symbolColumn = new GridColumn();
			nameColumn = new GridColumn();
			toolbar = new MetroToolbar();
			addButtonItem = new DevComponents.DotNetBar.ButtonItem();
			toolItems.editButtonItem = new DevComponents.DotNetBar.ButtonItem();
			toolItems.deleteButtonItem = new DevComponents.DotNetBar.ButtonItem();
			toolItems.refreshButtonItem = new DevComponents.DotNetBar.ButtonItem();
			SuspendLayout();
			// 
			// superGrid
			// 
			resources.ApplyResources(superGrid, DataManagerExt.ResolveText(2, 13, null, 62028822));
			DataManagerExt.SetExpandButtonType(superGrid, ExpandButtonType.None, '\u0348', '\u034C');
			superGrid.LicenseKey = BrokerCostsWizardForm.DecodeString(1329797085, '¹', 4);
			FormBrokerCosts.SetControlText(superGrid, DataManagerExt.ResolveText(2, 1, null, 62028822), 'ϋ', 959);
			SymbolManager2.Editors.FormIBContractID.ApplyPanelSetting(superGrid.PrimaryGrid, false, 266, 347);
			UiHelpers.SetGridPanelFlags(superGrid.PrimaryGrid, true, 980, 949);
			SymbolLegendForm.ConfigureGridPanel(superGrid.PrimaryGrid, true, 567, 514);
			superGrid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
			superGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
			superGrid.PrimaryGrid.Columns.Add(toolItems.symbolColumn);
			superGrid.PrimaryGrid.Columns.Add(nameColumn);
			superGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
			superGrid.PrimaryGrid.FilterLevel = FilterLevel.None;
			superGrid.PrimaryGrid.GroupByRow.WatermarkText = ComboBoxHelpers.GetCachedString('\u0085', 4, 1185774599, null);
			SymbolManager2.Editors.FormIBContractID.ApplyPanelSetting(superGrid.PrimaryGrid, false, 64, 18);
			ProgressDialog.SetGridFlags(superGrid.PrimaryGrid, true, 944, 'ϵ');
			FormTicks.ApplyRowHeaderOffset(superGrid.PrimaryGrid, 1, 825, 878);
			superGrid.PrimaryGrid.RowHeaderWidth = 40;
			DataGridForm.SetCheckBoxVisible(superGrid.PrimaryGrid, false, 'ʯ', 'ʠ');
			OptionsPanel.ApplyGridPanelOptions(superGrid.PrimaryGrid, false, 41, 'y');
			ConnectDialog.ApplyPanelOption(superGrid.PrimaryGrid, true, 919, 912);
			ProgressDialog.SetGridFlags(superGrid.PrimaryGrid, false, 319, 'Ź');
			// 
			// symbolColumn
			// 
			FormLegend.ApplyColumnEditing(toolItems.symbolColumn, false, 'ű', 'ė');
			toolItems.symbolColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
			resources.ApplyResources(toolItems.symbolColumn, ComboBoxHelpers.GetCachedString('¸', 1, 1185775398, null));
			toolItems.symbolColumn.Name = ComboBoxHelpers.GetCachedString('\u0018', 1, 1185774717, null);
			toolItems.symbolColumn.ReadOnly = true;
			toolItems.symbolColumn.Visible = false;
			// 
			// nameColumn
			// 
			FormLegend.ApplyColumnEditing(nameColumn, false, 'e', '\u0003');
			nameColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
			resources.ApplyResources(nameColumn, BrokerCostsWizardForm.DecodeString(1329797751, 'Ï', 0));
			nameColumn.Name = ComboBoxHelpers.GetCachedString('\u001B', 0, 1185773891, null);
			nameColumn.ReadOnly = true;
			// 
			// toolbar
			// 
			toolbar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			SymbolManagerForm.SetDialogKeyProcessing(toolbar, true, 590, 'Ȇ');
			resources.ApplyResources(toolbar, ComboBoxHelpers.GetCachedString('Û', 0, 1185775368, null));
			SecurityGridPanel.SetDragDropSupport(toolbar, true, 1019, 995);
			toolbar.ExpandButtonVisible = false;
			FuturesSymbolEditForm.SetToolbarExpanded(toolbar, true, 891, 813);
			toolbar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[]
			{
				addButtonItem,
				toolItems.editButtonItem,
				toolItems.deleteButtonItem,
				toolItems.refreshButtonItem
			});
			toolbar.ItemSpacing = 4;
			toolbar.LicenseKey = BrokerCostsWizardForm.DecodeString(1329797084, 'ø', 5);
			toolbar.Name = ComboBoxHelpers.GetCachedString('÷', 5, 1185775373, null);
			// 
			// addButtonItem
			// 
			addButtonItem.Name = CtlSecurityDetailsVirtual.DecodeString(2069679968, 14, 18, 2);
			resources.ApplyResources(addButtonItem, DataFeedForm.DecodeString(4, 13L, 1083098446));
			addButtonItem.Click += AddButtonItemClick;
			// 
			// editButtonItem
			// 
			toolItems.editButtonItem.Name = BrokerCostsWizardForm.DecodeString(1329793770, '\u0010', 5);
			resources.ApplyResources(toolItems.editButtonItem, CtlSecurityDetailsVirtual.DecodeString(2069683537, 31, 2, 0));
			toolItems.editButtonItem.Click += EditButtonItemClick;
			// 
			// deleteButtonItem
			// 
			toolItems.deleteButtonItem.Name = DataManagerExt.ResolveText(4, 13, null, 62024744);
			resources.ApplyResources(toolItems.deleteButtonItem, MainForm2.DecodeString(null, 9, 1025423871, 1));
			toolItems.deleteButtonItem.Click += DeleteButtonItemClick;
			// 
			// refreshButtonItem
			// 
			toolItems.refreshButtonItem.Name = DataManagerExt.ResolveText(6, 3, null, 62024765);
			resources.ApplyResources(toolItems.refreshButtonItem, ComboBoxHelpers.GetCachedString('\u0087', 7, 1185775371, null));
			toolItems.refreshButtonItem.Click += ClaimButtonItemClick;
			// 
			// ItemGridForm
			// 
			AutoScaleMode = AutoScaleMode.None;
			resources.ApplyResources(this, DataFeedForm.DecodeString(3, 3L, 1083098749));
			Controls.Add(superGrid);
			Controls.Add(toolbar);
			DoubleBuffered = true;
			MaximizeBox = false;
			Name = DataFeedForm.DecodeString(8, 1L, 1083101616);
			ShowInTaskbar = false;
			ResumeLayout(false);
		}
	}
}

/*
 * Shows index records read from MySQL in a single-select grid and lets the user add, edit, delete
 * or take ownership of them. The constructor builds the controls, sets the icon, shows the
 * ownership button only to administrators and fills the grid. Every action works on the row
 * returned by GetSelectedRow: its hidden id cell gives the record key and its Tag holds the
 * owner's user id. Non-administrators go through a different, parameterised query and must own a
 * record to edit or delete it. Writes run inside a POTransaction that is committed on success and
 * rolled back on any exception.
 */
#region Using Directives
using System;
using System.Drawing;
using System.Windows.Forms;

using System.ComponentModel;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
#endregion

namespace ComboEditing
{
    internal sealed partial class GridMainForm : MetroForm
    {
        public GridMainForm()
        {
            this.InitializeComponent();

            // Built from the application base directory followed by two resource strings; new Icon
            // reads the file at that path.
            var logoPath = string.Concat(AppDomain.CurrentDomain.BaseDirectory, SymbolManager2.Properties.Resources.DecodeString(2042843754, null, 2), FormText.DecodeString(1, 1083013951, 8));

            if (!string.IsNullOrEmpty(logoPath))
                this.Icon = new Icon(logoPath);

            // Only administrators see the take-ownership button.
            this.ownershipButton.Visible = SymbolManager2.Resources.Forms.FormWizardCommissioni.IsAdministrator(24, 57);

            this.grid.Font = this.Font;
            // Single selection means GetSelectedRow normally sees at most one selected row.
            this.grid.PrimaryGrid.MultiSelect = false;
            this.grid.PrimaryGrid.SelectionGranularity = DevComponents.DotNetBar.SuperGrid.SelectionGranularity.Row;
            this.grid.CellDoubleClick += this.OnCellDoubleClick;
            // GetCellStyle is raised for each cell, so OnGetCellStyle can bold rows from their
            // owner id without storing styles on the rows.
            this.grid.GetCellStyle += this.OnGetCellStyle;

            // Passing false skips clearing the ComboCellEditor cache on this first load.
            this.RefreshGrid(false);
        }

        /// <summary>
        /// Rebuilds all rows from the database. Each result row gives the symbol id (field 0), the
        /// owner user id (field 1, kept in Tag) and the ticker (field 2). reset, which defaults to
        /// true, also clears the ComboCellEditor cache before loading.
        /// </summary>
        private void RefreshGrid(bool reset = true)
        {
            // Suspends grid updates while rows are cleared and added; the finally block ends the
            // update even when the query throws.
            this.grid.PrimaryGrid.BeginDataUpdate();

            if (reset)
                ComboCellEditor.ClearCache2();

            try
            {
                this.grid.PrimaryGrid.Rows.Clear();

                // Administrators run a query with no parameters; others run a different query with
                // one Int32 parameter taken from BrokerEditForm.ComputeKey.
                if (SymbolManager2.Resources.Forms.FormWizardCommissioni.IsAdministrator(212, 245))
                {
                    using (var dbCommand = new MySql.Data.MySqlClient.MySqlCommand(SymbolManager2.Resources.Forms.FormLegend.DecodeString(1, 2L, null, 539271049), AppDatabase.Connection))
                    {
                        using (var dataReader = dbCommand.ExecuteReader())
                        {
                            int idSymbol;

                            while (dataReader.Read())
                            {
                                idSymbol = dataReader.GetInt32(0);
                                int idUser = dataReader.GetInt32(1);

                                // The object array fills idColumn then tickerColumn, matching the
                                // order in which InitializeComponent adds the columns. The owner
                                // id is not a cell but the row Tag, which the edit, delete and
                                // style handlers cast back to int.
                                var row = new DevComponents.DotNetBar.SuperGrid.GridRow(new object[] { idSymbol, dataReader.GetString(2) });
                                row.Tag = idUser;

                                this.grid.PrimaryGrid.Rows.Add(row);
                            }

                            dataReader.Close();
                        }
                    }
                }
                else
                {
                    using (var dbCommand = new MySql.Data.MySqlClient.MySqlCommand(EditEventGetter.DecodeString(8, 376856453, null), AppDatabase.Connection))
                    {
                        dbCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(EditEventGetter.DecodeString(8, 376851577, null), MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = BrokerEditForm.ComputeKey(777, 842) });

                        using (var dataReader = dbCommand.ExecuteReader())
                        {
                            int idSymbol;

                            while (dataReader.Read())
                            {
                                idSymbol = dataReader.GetInt32(0);
                                int idUser = dataReader.GetInt32(1);

                                var row = new DevComponents.DotNetBar.SuperGrid.GridRow(new object[] { idSymbol, dataReader.GetString(2) }) { Tag = idUser };

                                this.grid.PrimaryGrid.Rows.Add(row);
                            }

                            dataReader.Close();
                        }
                    }
                }
            }
            catch (Exception E)
            {
                // A failed read is only logged; rows added before the failure stay in the grid.
                zalneBex.Logger.SymbolManager.Error(E);
            }
            finally
            {
                this.grid.PrimaryGrid.EndDataUpdate();
            }
        }

        private void OnAddClick(object sender, EventArgs e)
        {
            // The grid reloads after the wizard closes whatever its dialog result, so a cancelled
            // add still triggers a refresh.
            using (var oForm = new BrokerCostsWizardForm())
                oForm.ShowDialog();

            this.Cursor = Cursors.WaitCursor;
            this.RefreshGrid();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Returns the first selected GridRow whose id cell converts to a value above zero, or null
        /// when none qualifies. Convert.ToInt32 turns a null cell value into 0, so such a row is
        /// skipped, as is any row with a negative id.
        /// </summary>
        private DevComponents.DotNetBar.SuperGrid.GridRow GetSelectedRow()
        {
            DevComponents.DotNetBar.SuperGrid.GridRow poSelectedRow = null;

            foreach (var genericROW in this.grid.PrimaryGrid.GetSelectedRows())
            {
                if (genericROW is DevComponents.DotNetBar.SuperGrid.GridRow)
                {
                    var poROW = genericROW as DevComponents.DotNetBar.SuperGrid.GridRow;

                    if (Convert.ToInt32(poROW.Cells[this.idColumn].Value) > 0)
                    {
                        poSelectedRow = poROW;
                        break;
                    }
                }
            }

            return poSelectedRow;
        }

        private void OnEditClick(object sender, EventArgs e)
        {
            var oRow = this.GetSelectedRow();  

            if (oRow == null)
                return;

            // The cast expects every row's Tag to be a boxed int, as RefreshGrid and
            // OnTakeOwnershipClick set it.
            int idOwner = (int)oRow.Tag;

            // Non-administrators may only edit rows whose owner id equals the value from
            // BrokerEditForm.ComputeKey; otherwise a not-owner message is shown and no wizard
            // opens.
            if (!SymbolManager2.Resources.Forms.FormWizardCommissioni.IsAdministrator(157, 188) && idOwner != BrokerEditForm.ComputeKey(190, 253))
            {
                beeUI.beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.NotOwnerCaption(), SymbolManager2.Resources.Forms.Common.NotOwnerMessage(), true, null);
                return;
            }

            int idIndice = Convert.ToInt32(oRow.Cells[this.idColumn].Value);

            if (idIndice <= 0)
                return;

            using (var oForm = new BrokerCostsWizardForm())
            {
                // LoadRecords runs before ShowDialog so the wizard opens on the existing record
                // rather than an empty one.
                oForm.LoadRecords(idIndice);
                oForm.ShowDialog();
            }

            this.Cursor = Cursors.WaitCursor;
            this.RefreshGrid();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Returns ID_User from the rts_ table named after the asset for the row whose ID_SM equals
        /// the id. With several rows the last one read wins, and with none it returns 0. For
        /// example, GetAssetUser("Futures", 12) reads rts_Futures where ID_SM is 12.
        /// </summary>
        private int GetAssetUser(string pcAsset, int piIDTable)
        {
            int iRet = 0;

            using (var oDataCommand = new MySql.Data.MySqlClient.MySqlCommand($"SELECT ID_User FROM rts_{pcAsset} WHERE ID_SM = @p1;", AppDatabase.Connection))
            {
                oDataCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("@p1", piIDTable) { MySqlDbType = MySql.Data.MySqlClient.MySqlDbType.Int32 });

                using (var oDataReader = oDataCommand.ExecuteReader())
                {
                    while (oDataReader.Read())
                        iRet = oDataReader.GetInt32(0);

                    oDataReader.Close();
                }
            }

            return iRet;
        }

        private void OnDeleteClick(object sender, EventArgs e)
        {
            var oRow = this.GetSelectedRow();

            if (oRow == null)
                return;

            int iIDOwner = (int)oRow.Tag;

            if (!SymbolManager2.Resources.Forms.FormWizardCommissioni.IsAdministrator(272, 305) && iIDOwner != BrokerEditForm.ComputeKey(415, 476))
            {
                beeUI.beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.NotOwnerCaption(), SymbolManager2.Resources.Forms.Common.NotOwnerMessage(), true, null);
                return;
            }

            int iIDIndice = Convert.ToInt32(oRow.Cells[this.idColumn].Value);

            string sTicker = oRow.Cells[this.tickerColumn].Value as string;

            // Sums the owner ids found in the stock, futures and options tables. For example, 0 +
            // 7 + 0 gives 7, which blocks the delete and names user 7 in the message; only a sum
            // of 0 lets deletion continue.
            int iIDUser = this.GetAssetUser("Stock", iIDIndice) + this.GetAssetUser("Futures", iIDIndice) + this.GetAssetUser("Options", iIDIndice);
            
            if (iIDUser > 0)
            {
                beeUI.beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.FormTicks.InUseCaption(), $"User {iIDUser} is using this Index", true, null);
                return;
            }

            var answer = MeasureHelper.AskConfirmation<string, string, string, IWin32Window, string, string>("WARNING", $"Deleting {sTicker}", new[] { "SYMBOLMANAGER.ADM.RTSINDICES.DELETE", "SYMBOLMANAGER.ADM" }, null, EditEventGetter.DecodeString(7, 376851401, null), EditEventGetter.DecodeString(0, 376851406, null), false, EditEventGetter.DecodeString(4, 376851402, null), 209, 244);

            // Only a result of 100 from the confirmation dialog performs the delete; any other
            // value leaves the record untouched.
            if (answer == 100)
            {
                using (var poTransaction = new SymbolManagerConnector.POTransaction(AppDatabase.Connection))
                {
                    try
                    {
                        // Administrators delete by id alone; others run a different delete that
                        // also binds the current user's SymbolManagerID.
                        if (SymbolManager2.Resources.Forms.FormWizardCommissioni.IsAdministrator(18, 51))
                        {
                            using (var oDataCommand = new MySql.Data.MySqlClient.MySqlCommand("DELETE FROM rts_indices WHERE ID_SM = @p1;", AppDatabase.Connection))
                            {
                                oDataCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("@p1", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = iIDIndice });
                                oDataCommand.ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            using (var oDataCommand = new MySql.Data.MySqlClient.MySqlCommand(SymbolManager2.Resources.Forms.FormLegend.DecodeString(5, 4L, null, 539271159), AppDatabase.Connection))
                            {
                                oDataCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("@p1", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = iIDIndice });
                                oDataCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(EditEventGetter.DecodeString(8, 376851577, null), MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                                oDataCommand.ExecuteNonQuery();
                            }
                        }

                        // The commit comes before DataChanged is set and the grid reloads, so the
                        // refresh reads the committed state.
                        poTransaction.Commit();

                        this.Cursor = Cursors.WaitCursor;
                        AppDatabase.DataChanged = true;
                        this.RefreshGrid();
                        this.Cursor = Cursors.Default;
                    }
                    catch (Exception E)
                    {
                        // A failure in either delete path rolls back, logs the exception and shows
                        // the extended error text.
                        poTransaction.Rollback();
                        zalneBex.Logger.SymbolManager.Error(E);
                        beeUI.beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.ErrorCaption(), calneVo.Extensions.ExtendedMessage(E, -1), true, null);
                    }
                }
            }
        }

        private void OnTakeOwnershipClick(object sender, EventArgs e)
        {
            // Returns without doing anything when there is no open connection.
            if (AppDatabase.Connection == null || AppDatabase.Connection.State != System.Data.ConnectionState.Open)
                return;

            var oSelectedRow = this.GetSelectedRow();

            if (oSelectedRow == null)
                return;

            int iIDIndice = Convert.ToInt32(oSelectedRow.Cells[this.idColumn].Value);

            if (iIDIndice < 1)
                return;

            // Nothing is written unless AppDatabase.IsWriteEnabled returns true.
            if (AppDatabase.IsWriteEnabled())
            {
                using (var poTransaction = new SymbolManagerConnector.POTransaction(AppDatabase.Connection))
                {
                    try
                    {
                        // Two update commands, each binding the ComputeKey value and the index id,
                        // run in one transaction so both apply or neither does.
                        using (var oDataCommand = new MySql.Data.MySqlClient.MySqlCommand(SymbolManager2.Resources.Forms.FormLegend.DecodeString(4, 1L, null, 539270149), AppDatabase.Connection))
                        {
                            oDataCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(EditEventGetter.DecodeString(7, 376851574, null), MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = BrokerEditForm.ComputeKey(493, 430) });
                            oDataCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193029, 15, typeof(FuturesSymbolEditor.SymbolDownloader), 4), MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = iIDIndice });
                            oDataCommand.ExecuteNonQuery();
                        }

                        using (var oDataCommand = new MySql.Data.MySqlClient.MySqlCommand(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857196789, 8, typeof(SecurityGridPanel2), 5), AppDatabase.Connection))
                        {
                            oDataCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(EditEventGetter.DecodeString(3, 376851570, null), MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = BrokerEditForm.ComputeKey(525, 590) });
                            oDataCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193025, 4, typeof(RecordLoader.ExtendedSecurityRecord), 0), MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = iIDIndice });
                            oDataCommand.ExecuteNonQuery();
                        }

                        poTransaction.Commit();
                        // The ComboCellEditor cache is cleared only after a successful commit.
                        ComboCellEditor.ClearCache2();

                        // Setting Tag to the current user and invalidating the cell style makes
                        // OnGetCellStyle recompute boldness for this row without reloading the
                        // grid.
                        oSelectedRow.Tag = calneVo.UserInfo.SymbolManagerID;
                        oSelectedRow.InvalidateCellStyle();
                    }
                    catch (Exception E)
                    {
                        // On failure both updates roll back and the error is only logged; the row
                        // keeps its old Tag.
                        poTransaction.Rollback();
                        zalneBex.Logger.SymbolManager.Error(E);
                    }
                }
            }
        }

        private void OnCellDoubleClick(object sender, DevComponents.DotNetBar.SuperGrid.GridCellDoubleClickEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null)
                return;

            // Selecting the clicked row first lets OnEditClick find it through GetSelectedRow.
            e.GridCell.GridRow.IsSelected = true;
            OnEditClick(sender, System.EventArgs.Empty);
        }

        private void OnGetCellStyle(object sender, DevComponents.DotNetBar.SuperGrid.GridGetCellStyleEventArgs e)
        {
            // Rows without a Tag keep the default style.
            if (e == null || e.Style == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridRow.Tag == null)
                return;

            int iUser = -1;

            try
            {
                // A Tag that is not a boxed int throws here, and iUser falls back to -1.
                iUser = (int)e.GridCell.GridRow.Tag;
            }
            catch
            {
                iUser = -1;
            }

            // Administrators see rows owned by other users in bold; everyone else sees their own
            // rows in bold. For example, with SymbolManagerID 5, a row tagged 5 is bold for a
            // non-administrator and plain for an administrator.
            bool bBold = SymbolManager2.Resources.Forms.FormWizardCommissioni.IsAdministrator(48, 17)
                ? iUser != calneVo.UserInfo.SymbolManagerID
                : iUser == calneVo.UserInfo.SymbolManagerID;

            if (bBold)
                e.Style.Font = new System.Drawing.Font(e.Style.Font, e.Style.Font.Style | System.Drawing.FontStyle.Bold);
        }

        /// <summary>
        /// Disposes the designer components container, when present, before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Adds idColumn before tickerColumn, which fixes the cell order RefreshGrid relies on.
        /// idColumn is hidden and read-only, and the four toolbar buttons are wired to their click
        /// handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(GridMainForm));
            this.grid = new beeUI.beeSuperGrid();
            this.idColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.tickerColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.toolbar = new DevComponents.DotNetBar.Metro.MetroToolbar();
            this.addButton = new DevComponents.DotNetBar.ButtonItem();
            this.editButton = new DevComponents.DotNetBar.ButtonItem();
            this.deleteButton = new DevComponents.DotNetBar.ButtonItem();
            this.ownershipButton = new DevComponents.DotNetBar.ButtonItem();
            this.SuspendLayout();
            // 
            // grid
            // 
            resources.ApplyResources(this.grid, BrokerCostForm.DecodeString(6, 15L, 1351608946));
            this.grid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            this.grid.LicenseKey = "YOUR-LICENSE-KEY";
            this.grid.Name = BrokerCostForm.DecodeString(3, 13L, 1351608951);
            // 
            // 
            // 
            this.grid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.grid.PrimaryGrid.Columns.Add(this.idColumn);
            this.grid.PrimaryGrid.Columns.Add(this.tickerColumn);
            this.grid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            this.grid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.grid.PrimaryGrid.GroupByRow.WatermarkText = BrokerCostForm.DecodeString(0, 0L, 1351609342);
            this.grid.PrimaryGrid.ShowRowGridIndex = true;
            // 
            // idColumn
            // 
            this.idColumn.AllowEdit = false;
            this.idColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            resources.ApplyResources(this.idColumn, SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193166, 2, typeof(SecurityGridPanel.BrokerKeyType), 3));
            this.idColumn.Name = BrokerCostForm.DecodeString(4, 0L, 1351609133);
            this.idColumn.ReadOnly = true;
            this.idColumn.Visible = false;
            // 
            // tickerColumn
            // 
            this.tickerColumn.AllowEdit = false;
            this.tickerColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            resources.ApplyResources(this.tickerColumn, FormText.DecodeString(5, 1083013666, 13));
            this.tickerColumn.Name = ColumnMappingWizard.DecodeString(4, null, 1188770124);
            this.tickerColumn.ReadOnly = true;
            // 
            // toolbar
            // 
            this.toolbar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.toolbar.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.toolbar, SymbolManager2.Properties.Resources.DecodeString(2042844136, null, 8));
            this.toolbar.DragDropSupport = true;
            this.toolbar.ExpandButtonVisible = false;
            this.toolbar.Expanded = true;
            this.toolbar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.addButton,
            this.editButton,
            this.deleteButton,
            this.ownershipButton});
            this.toolbar.ItemSpacing = 4;
            this.toolbar.LicenseKey = "YOUR-LICENSE-KEY";
            this.toolbar.Name = SymbolManager2.Properties.Resources.DecodeString(2042844130, null, 2);
            // 
            // addButton
            // 
            this.addButton.Name = ColumnMappingWizard.DecodeString(1, null, 1188772332);
            resources.ApplyResources(this.addButton, SymbolManager2.Resources.Forms.FormLegend.DecodeString(2, 2L, null, 539264713));
            this.addButton.Click += new System.EventHandler(this.OnAddClick);
            // 
            // editButton
            // 
            this.editButton.Name = SymbolManager2.Properties.Resources.DecodeString(2042841801, null, 5);
            resources.ApplyResources(this.editButton, SymbolManager2.Properties.Resources.DecodeString(2042843663, null, 0));
            this.editButton.Click += new System.EventHandler(this.OnEditClick);
            // 
            // deleteButton
            // 
            this.deleteButton.Name = BrokerCostForm.DecodeString(3, 9L, 1351607420);
            resources.ApplyResources(this.deleteButton, ColumnMappingWizard.DecodeString(1, null, 1188771428));
            this.deleteButton.Click += new System.EventHandler(this.OnDeleteClick);
            // 
            // ownershipButton
            // 
            this.ownershipButton.Name = SymbolManager2.Resources.Forms.FormLegend.DecodeString(2, 8L, null, 539268334);
            resources.ApplyResources(this.ownershipButton, "ႭႭ");
            this.ownershipButton.Click += new System.EventHandler(this.OnTakeOwnershipClick);
            // 
            // GridMainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.grid);
            this.Controls.Add(this.toolbar);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.Name = BrokerCostForm.DecodeString(7, 10L, 1351611359);
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
        #endregion
    }
}

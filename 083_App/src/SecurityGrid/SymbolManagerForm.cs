using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;

// ReSharper disable all

namespace SecurityGrid
{
    internal sealed class SymbolManagerForm : MetroForm
    {
        private System.ComponentModel.IContainer components;
        private GridColumn colName;
        private MetroToolbar metroToolbar;
        private ButtonItem buttonDelete;
        private ControlBinder.GridControlSet gridControls;

        public SymbolManagerForm()
        {
            gridControls = new ControlBinder.GridControlSet();
            InitializeComponent();

            // The icon is optional. If the file is missing, the form keeps its default icon.
            var iconPath = string.Concat(AppDomain.CurrentDomain.BaseDirectory,
                FormSectors.DecodeName(2, null, typeof(FuturesSymbolEditForm.FuturesChainLoader), 1750130650),
                PurchaseOrderPanel.ReadTableString(10, 5, typeof(LegendLoader.GridButtonEditor), 1009689207));
            if (File.Exists(iconPath))
            { this.Icon = new Icon(iconPath); }

            // The ownership button is shown only when this flag is set. Its handler still checks
            // CanModify on its own.
            gridControls.ClearButton.Visible = FlagHelper.IsEnabled(764, 708);
            gridControls.TargetGrid.Font = this.Font;
            gridControls.TargetGrid.PrimaryGrid.MultiSelect = false;
            gridControls.TargetGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            gridControls.TargetGrid.CellDoubleClick += Grid_CellDoubleClick;
            gridControls.TargetGrid.GetCellStyle += Grid_GetCellStyle;

            // The first load passes false, so the combo cache is not cleared when the form opens.
            // Later reloads after a change clear it so edited values are not served stale.
            LoadData(false);
        }

        private void LoadData(bool clearCache = true)
        {
            // BeginDataUpdate is always paired with EndDataUpdate in the finally block, so a
            // failed query still leaves the grid able to repaint.
            gridControls.TargetGrid.PrimaryGrid.BeginDataUpdate();
            if (clearCache)
                ComboCellEditor.ClearCache2();
            try
            {
                gridControls.TargetGrid.PrimaryGrid.Rows.Clear();
                // When this flag is set, every row is read with no parameter. Otherwise the query
                // is bound to the current manager id, so only that manager's rows are listed.
                if (FlagHelper.IsEnabled(207, 247))
                {
                    using (var command = new MySqlCommand(CommissionForm.DecodeText(23, 'P', 659074574, 5), ConnectionHolder.Connection2))
                    using (var dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var id = dr.GetInt32(0);
                            var owner = dr.GetInt32(1);
                            var name = dr.GetString(2);
                            GridRow gridRow = new GridRow(id, name);
                            // Each row's Tag holds the owner id from column 1. The edit, delete
                            // and ownership handlers and the cell styling cast it back to int, so
                            // every row added here must carry an int Tag.
                            gridRow.Tag = owner;
                            gridControls.TargetGrid.PrimaryGrid.Rows.Add(gridRow);
                        }
                        dr.Close();
                    }
                }
                else
                {
                    using (var command = new MySqlCommand(LegendForm.DecodeStringAlt(8L, 23, 8, 1476786765), ConnectionHolder.Connection2))
                    {
                        command.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174625492, 0, null), MySqlDbType.Int32) { Value = CommissionEditor.GetManagerId(868, 782) });
                        using (var dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                var id = dr.GetInt32(0);
                                var owner = dr.GetInt32(1);
                                var name = dr.GetString(2);
                                GridRow gridRow = new GridRow(id, name);
                                gridRow.Tag = owner;
                                gridControls.TargetGrid.PrimaryGrid.Rows.Add(gridRow);
                            }
                            dr.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            { Logger.SymbolManager.Error(ex); }
            finally
            {
                gridControls.TargetGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            using (var form = new WizardForm())
            {
                form.ShowDialog();
            }
            this.Cursor = Cursors.WaitCursor;
            LoadData(true);
            this.Cursor = Cursors.Default;
        }

        private GridRow GetSelectedRow()
        {
            foreach (GridRow row in gridControls.TargetGrid.GetSelectedRows())
            {
                // Rows whose id cell converts to zero or less are skipped. A selection made only
                // of such rows returns null, and every caller treats that as "do nothing".
                if (row != null && Convert.ToInt32(row.Cells[gridControls.TargetColumn].Value) > 0)
                    return row;
            }
            return null;
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            var row = GetSelectedRow();
            if (row == null) return;

            var owner = (int)row.Tag;
            // The ownership check is skipped only when the flag is set. Otherwise the row's Tag
            // must equal the current manager id before the editor opens.
            if (!FlagHelper.IsEnabled(783, 823) && owner != CommissionEditor.GetManagerId(561, 603))
            {
                beeDialogs.ShowTaskMessage(Common.NotOwnerTitle(), Common.NotOwnerMessage(), true, null);
                return;
            }

            var id = Convert.ToInt32(row.Cells[gridControls.TargetColumn].Value);
            // This guard matters only for rows reaching here without GetSelectedRow's filter.
            // GetSelectedRow already drops ids of zero or less.
            if (id <= 0) return;

            using (var form = new WizardForm())
            {
                form.LoadGrid(id);
                form.ShowDialog();
            }
            this.Cursor = Cursors.WaitCursor;
            LoadData(true);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// This returns the first column of the first result row, or 0 when the query returns no
        /// rows. The table name is joined into the SQL text, so only fixed names from this class
        /// are passed in.
        /// </summary>
        private int CountReferences(string table, int id)
        {
            int count = 0;
            using (var command = new MySqlCommand(string.Concat(CommissionForm.DecodeText(3, '\u00A1', 659078118, 5), table, FormSectors.DecodeName(3, null, typeof(BrokerGridForm), 1750125023)), ConnectionHolder.Connection2))
            {
                command.Parameters.Add(new MySqlParameter(FormSectors.DecodeName(7, null, typeof(BrokerGridForm.ScheduleEntry), 1750130647), MySqlDbType.Int32) { Value = id });
                using (var dr = command.ExecuteReader())
                {
                    if (dr.Read())
                        count = dr.GetInt32(0);
                    dr.Close();
                }
            }
            return count;
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            var row = GetSelectedRow();
            if (row == null) return;

            var owner = (int)row.Tag;
            if (!FlagHelper.IsEnabled(924, 932) && owner != CommissionEditor.GetManagerId(341, 319))
            {
                beeDialogs.ShowTaskMessage(Common.NotOwnerTitle(), Common.NotOwnerMessage(), true, null);
                return;
            }

            var id = Convert.ToInt32(row.Cells[gridControls.TargetColumn].Value);
            var name = row.Cells[colName].Value as string;
            // The three counts are added together. A record referenced once in each table gives 3,
            // and any total above zero blocks the delete.
            var references = CountReferences(LegendForm.DecodeStringAlt(11L, 12, 0, 1476783191), id)
                + CountReferences(CommissionForm.DecodeText(19, 'E', 659078005, 0), id)
                + CountReferences(LegendForm.DecodeStringAlt(14L, 22, 6, 1476783172), id);
            if (references > 0)
            {
                beeDialogs.ShowTaskMessage(FormTicks.InUseTitle(), string.Format(FormTicks.InUseMessage(), name, references), true, null);
                return;
            }

            // The delete goes ahead only when the dialog returns 100. Any other result, including
            // closing the dialog, cancels it.
            if (ComboCellEditor.ShowTaskMessage<string, string, IWin32Window, string, string, string>(
                    Common.ConfirmDeleteTitle(),
                    FormTicks.DeletePrompt() + name,
                    new string[] { Common.YesText(), Common.NoText() },
                    null,
                    LegendForm.DecodeStringAlt(5L, 26, 2, 1476781563),
                    LegendForm.DecodeStringAlt(5L, 10, 2, 1476781563),
                    false,
                    LegendForm.DecodeStringAlt(8L, 20, 8, 1476781553),
                    551, '\u0217') != 100)
                return;

            // Both delete paths run inside one transaction. On any exception it is rolled back and
            // the grid is left as it was.
            using (var transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    if (FlagHelper.IsEnabled(855, 879))
                    {
                        using (var command = new MySqlCommand(BrokersForm.DecodeLookupString(5, 510000688, null), ConnectionHolder.Connection2))
                        {
                            command.Parameters.Add(new MySqlParameter(FormSectors.DecodeName(5, null, typeof(FuturesSymbolEditForm), 1750130645), MySqlDbType.Int32) { Value = id });
                            command.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        // This path binds a second parameter with the current user's id, so the
                        // statement can match only rows tied to that id.
                        using (var command = new MySqlCommand(CommissionForm.DecodeText(21, '\u00AB', 659074668, 3), ConnectionHolder.Connection2))
                        {
                            command.Parameters.Add(new MySqlParameter(FormSectors.DecodeName(4, null, typeof(BrokersPanel), 1750130644), MySqlDbType.Int32) { Value = id });
                            command.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174625493, 1, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                            command.ExecuteNonQuery();
                        }
                    }

                    transaction.Commit();
                    // The reload happens only after a successful commit. DataChanged is raised so
                    // other parts of the program know to refresh.
                    this.Cursor = Cursors.WaitCursor;
                    ConnectionHolder.DataChanged = true;
                    LoadData(true);
                    this.Cursor = Cursors.Default;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                    beeDialogs.ShowTaskMessage(Common.ErrorTitle(), calneVo.Extensions.ExtendedMessage(ex, -1), true, null);
                }
            }
        }

        private void TakeOwnershipButton_Click(object sender, EventArgs e)
        {
            // Without an open connection the handler returns silently and shows no message.
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != System.Data.ConnectionState.Open) return;

            var row = GetSelectedRow();
            if (row == null) return;

            var id = Convert.ToInt32(row.Cells[gridControls.TargetColumn].Value);
            if (id < 1) return;
            // CanModify is checked after the id is known, so a refusal costs no database work.
            if (!ConnectionHolder.CanModify()) return;

            // Both updates share one transaction, so either both take effect or neither does.
            using (var transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    using (var command = new MySqlCommand(LegendForm.DecodeString(174622705, 1, null), ConnectionHolder.Connection2))
                    {
                        command.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174625500, 8, null), MySqlDbType.Int32) { Value = CommissionEditor.GetManagerId(60, 86) });
                        command.Parameters.Add(new MySqlParameter(FormSectors.DecodeName(6, null, typeof(Common), 1750130646), MySqlDbType.Int32) { Value = id });
                        command.ExecuteNonQuery();
                    }

                    using (var command = new MySqlCommand(LegendForm.DecodeString(174622503, 5, null), ConnectionHolder.Connection2))
                    {
                        command.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174625489, 5, null), MySqlDbType.Int32) { Value = CommissionEditor.GetManagerId(535, 637) });
                        command.Parameters.Add(new MySqlParameter(FormSectors.DecodeName(6, null, typeof(LegendLoader.LegendRecord), 1750130646), MySqlDbType.Int32) { Value = id });
                        command.ExecuteNonQuery();
                    }

                    transaction.Commit();
                    // The local row is updated in place instead of reloaded. The Tag is set to the
                    // new owner and the style is invalidated so the bold rule is evaluated again.
                    ComboCellEditor.ClearCache2();
                    row.Tag = UserInfo.SymbolManagerID;
                    row.InvalidateCellStyle();
                }
                catch (Exception ex)
                {
                    // Failures here are only logged. The user sees no message and the row keeps
                    // its old owner.
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                }
            }
        }

        private void Grid_CellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null) return;

            // The double-clicked row is selected first because EditButton_Click reads the current
            // selection, not the clicked cell.
            e.GridCell.GridRow.IsSelected = true;
            EditButton_Click(sender, EventArgs.Empty);
        }

        private void Grid_GetCellStyle(object sender, GridGetCellStyleEventArgs e)
        {
            if (e == null || e.Style == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridRow.Tag == null) return;

            // If the Tag is not a boxed int, owner falls back to -1. That can never equal a real
            // id, so the row stays in the normal font.
            int owner = -1;
            try { owner = (int)e.GridCell.GridRow.Tag; }
            catch { owner = -1; }

            // With the flag set, rows owned by other users are bolded. Without it, only the
            // current user's own rows are bolded.
            if (FlagHelper.IsEnabled(434, 394))
            {
                if (owner != UserInfo.SymbolManagerID)
                    e.Style.Font = new Font(e.Style.Font, e.Style.Font.Style | FontStyle.Bold);
            }
            else if (owner == UserInfo.SymbolManagerID)
            {
                e.Style.Font = new Font(e.Style.Font, e.Style.Font.Style | FontStyle.Bold);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolManagerForm));
            this.gridControls.TargetGrid = new beeSuperGrid();
            this.gridControls.TargetColumn = new GridColumn();
            this.colName = new GridColumn();
            this.metroToolbar = new MetroToolbar();
            this.gridControls.AddButton = new ButtonItem();
            this.gridControls.RemoveButton = new ButtonItem();
            this.buttonDelete = new ButtonItem();
            this.gridControls.ClearButton = new ButtonItem();
            this.SuspendLayout();

            resources.ApplyResources(this.gridControls.TargetGrid, LegendForm.DecodeString(174625564, 6, null));
            CommissionForm.SetGridExpandButton(this.gridControls.TargetGrid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.NotSet, 713, 751);
            this.gridControls.TargetGrid.LicenseKey = PurchaseOrderPanel.ReadTableString(10, 7, typeof(StringHelpers.Node), 1009690129);
            this.gridControls.TargetGrid.Name = LegendForm.DecodeString(174625561, 3, null);
            BrokerSymbolForm.ApplyGridOptions(this.gridControls.TargetGrid.PrimaryGrid, false, '\u00DE', 173);
            FlagHelper.SetPanelOption(this.gridControls.TargetGrid.PrimaryGrid, true, 448, '\u01B7');
            ProgressForm.ConfigureGridPanel(this.gridControls.TargetGrid.PrimaryGrid, true, 394, '\u01DE');
            this.gridControls.TargetGrid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            this.gridControls.TargetGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.gridControls.TargetGrid.PrimaryGrid.Columns.Add(this.gridControls.TargetColumn);
            this.gridControls.TargetGrid.PrimaryGrid.Columns.Add(this.colName);
            this.gridControls.TargetGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Circle;
            this.gridControls.TargetGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.gridControls.TargetGrid.PrimaryGrid.GroupByRow.WatermarkText = FormSectors.DecodeName(8, null, typeof(ControlBinder), 1750129698);
            FuturesSymbolEditForm.ConfigureGridPanel(this.gridControls.TargetGrid.PrimaryGrid, false, 812, 777);
            FormCategories.SetContainerOption(this.gridControls.TargetGrid.PrimaryGrid, true, 115, 102);
            FormCategories.SetPanelValue(this.gridControls.TargetGrid.PrimaryGrid, 1, '\u0013', 23);
            StyleRegistry.SetPanelSize(this.gridControls.TargetGrid.PrimaryGrid, 40, 644, '\u028F');
            DataEntryForm.SetGridOptions(this.gridControls.TargetGrid.PrimaryGrid, false, 419, 388);
            FuturesSymbolEditForm.ConfigureGridPanel(this.gridControls.TargetGrid.PrimaryGrid, false, 832, 870);
            FuturesSymbolEditForm.ConfigureGridPanel(this.gridControls.TargetGrid.PrimaryGrid, true, 324, 355);
            FormCategories.SetContainerOption(this.gridControls.TargetGrid.PrimaryGrid, false, 340, 322);

            this.gridControls.TargetColumn.AllowEdit = false;
            this.gridControls.TargetColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            resources.ApplyResources(this.gridControls.TargetColumn, PurchaseOrderPanel.ReadTableString(0, 0, typeof(LegendLoader.ItemRow), 1009689401));
            this.gridControls.TargetColumn.Name = CommissionForm.DecodeText(14, '\u00AD', 659076858, 6);
            this.gridControls.TargetColumn.ReadOnly = true;
            this.gridControls.TargetColumn.Visible = false;

            this.colName.AllowEdit = false;
            this.colName.AutoSizeMode = ColumnAutoSizeMode.Fill;
            resources.ApplyResources(this.colName, PurchaseOrderPanel.ReadTableString(3, 2, typeof(OnSaveClick.ContractQuery), 1009690406));
            this.colName.Name = BrokersForm.DecodeLookupString(7, 509994729, null);
            this.colName.ReadOnly = true;

            this.metroToolbar.BackgroundStyle.CornerType = eCornerType.Square;
            this.metroToolbar.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.metroToolbar, LegendForm.DecodeString(174625560, 6, null));
            this.metroToolbar.DragDropSupport = true;
            FormCurrencies.SetToolbarOption(this.metroToolbar, false, 683, 706);
            this.metroToolbar.Expanded = true;
            this.metroToolbar.Items.AddRange(new BaseItem[] {
                this.gridControls.AddButton,
                this.gridControls.RemoveButton,
                this.buttonDelete,
                this.gridControls.ClearButton});
            this.metroToolbar.ItemSpacing = 4;
            this.metroToolbar.LicenseKey = PurchaseOrderPanel.ReadTableString(8, 2, typeof(SymbolSelectionForm.ExpirySortCache), 1009690132);
            this.metroToolbar.Name = LegendForm.DecodeString(174625566, 0, null);

            this.gridControls.AddButton.Name = BrokersForm.DecodeLookupString(6, 509993654, null);
            resources.ApplyResources(this.gridControls.AddButton, LegendForm.DecodeString(174625559, 5, null));
            this.gridControls.AddButton.Click += new EventHandler(this.AddButton_Click);

            this.gridControls.RemoveButton.Name = LegendForm.DecodeString(174628014, 4, null);
            resources.ApplyResources(this.gridControls.RemoveButton, LegendForm.DecodeString(174625197, 0, null));
            this.gridControls.RemoveButton.Click += new EventHandler(this.EditButton_Click);

            this.buttonDelete.Name = PurchaseOrderPanel.ReadTableString(0, 4, typeof(DetailsPanel), 1009692625);
            resources.ApplyResources(this.buttonDelete, FormSectors.DecodeName(0, null, typeof(LegendForm), 1750129936));
            this.buttonDelete.Click += new EventHandler(this.DeleteButton_Click);

            this.gridControls.ClearButton.Name = CommissionForm.DecodeText(16, '\u00CE', 659079095, 1);
            resources.ApplyResources(this.gridControls.ClearButton, LegendForm.DecodeString(174624993, 5, null));
            this.gridControls.ClearButton.Click += new EventHandler(this.TakeOwnershipButton_Click);

            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, LegendForm.DecodeString(174625574, 0, null));
            this.Controls.Add(this.gridControls.TargetGrid);
            this.Controls.Add(this.metroToolbar);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.Name = CommissionForm.DecodeText(19, '=', 659074469, 7);
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}

namespace App.GridEditing
{
    partial class DataGridForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataGridForm));
            this.grid = new beeUI.beeSuperGrid();
            this.columnId = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.columnName = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.columnTimeZone = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.toolbar = new DevComponents.DotNetBar.Metro.MetroToolbar();
            this.buttonNew = new DevComponents.DotNetBar.ButtonItem();
            this.buttonModify = new DevComponents.DotNetBar.ButtonItem();
            this.buttonDelete = new DevComponents.DotNetBar.ButtonItem();
            this.buttonDuplicate = new DevComponents.DotNetBar.ButtonItem();
            this.buttonTakeOwnership = new DevComponents.DotNetBar.ButtonItem();
            this.SuspendLayout();
            // 
            // grid
            // 
            resources.ApplyResources(this.grid, ComboBoxHelpers.GetCachedString('Ô', 7, 1185775392, null));
            SymbolManager2.DataManagerExt.SetExpandButtonType(this.grid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.NotSet, '͍', '͉');
            this.grid.LicenseKey = BrokerCostsWizardForm.DecodeString(1329797080, 'Ñ', 1);
            this.grid.Name = ComboBoxHelpers.GetCachedString('\u0013', 1, 1185775398, null);
            SymbolManager2.Editors.FormIBContractID.ApplyPanelFlag(this.grid.PrimaryGrid, false, 226, 179);
            UiHelpers.SetGridPanelFlags(this.grid.PrimaryGrid, true, 360, 265);
            SymbolLegendForm.ConfigureGridPanel(this.grid.PrimaryGrid, true, 985, 1004);
            this.grid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.grid.PrimaryGrid.Columns.Add(this.columnId);
            this.grid.PrimaryGrid.Columns.Add(this.columnName);
            this.grid.PrimaryGrid.Columns.Add(this.columnTimeZone);
            this.grid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Circle;
            this.grid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.grid.PrimaryGrid.GroupByRow.WatermarkText = ComboBoxHelpers.GetCachedString('i', 4, 1185774599, null);
            SymbolManager2.Editors.FormIBContractID.ApplyPanelFlag(this.grid.PrimaryGrid, false, 212, 134);
            ProgressDialog.SetGridFlags(this.grid.PrimaryGrid, true, 162, 'ç');
            SymbolManager2.Resources.Forms.FormTicks.ApplyRowHeaderOffset(this.grid.PrimaryGrid, 1, 807, 880);
            this.grid.PrimaryGrid.RowHeaderWidth = 40;
            this.grid.PrimaryGrid.ShowCheckBox = false;
            SymbolManager2.Resources.Forms.OptionsPanel.ApplyGridPanelOptions(this.grid.PrimaryGrid, false, 189, 'í');
            ItemStyleSetter.ApplyPanelSetting(this.grid.PrimaryGrid, true, 1011, 1012);
            ProgressDialog.SetGridFlags(this.grid.PrimaryGrid, false, 674, 'ˤ');
            // 
            // columnId
            // 
            SymbolManager2.Resources.Forms.FormLegend.ApplyColumnEditing(this.columnId, false, '͵', '̓');
            this.columnId.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            resources.ApplyResources(this.columnId, ComboBoxHelpers.GetCachedString('\u0007', 7, 1185775371, null));
            this.columnId.Name = ComboBoxHelpers.GetCachedString('A', 7, 1185774715, null);
            this.columnId.ReadOnly = true;
            this.columnId.Visible = false;
            // 
            // columnName
            // 
            SymbolManager2.Resources.Forms.FormLegend.ApplyColumnEditing(this.columnName, false, '̓', '̥');
            this.columnName.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            resources.ApplyResources(this.columnName, SymbolManager2.DataManagerExt.ResolveText(2, 7, null, 62028822));
            this.columnName.Name = ComboBoxHelpers.GetCachedString('\u0080', 6, 1185773893, null);
            this.columnName.ReadOnly = true;
            // 
            // columnTimeZone
            // 
            SymbolManager2.Resources.Forms.FormLegend.ApplyColumnEditing(this.columnTimeZone, false, 'þ', '\u0098');
            this.columnTimeZone.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            resources.ApplyResources(this.columnTimeZone, SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683541, 8, 0, 4));
            this.columnTimeZone.Name = DataFeedForm.DecodeString(4, 2L, 1083104853);
            this.columnTimeZone.ReadOnly = true;
            // 
            // toolbar
            // 
            this.toolbar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            SymbolManagerForm.SetDialogKeyProcessing(this.toolbar, true, 6, 'N');
            resources.ApplyResources(this.toolbar, ComboBoxHelpers.GetCachedString('\u0095', 7, 1185775375, null));
            SecurityGridPanel.SetDragDropSupport(this.toolbar, true, 213, 205);
            ItemGridForm.SetExpandButtonVisible(this.toolbar, false, 'ƈ', 484);
            FuturesSymbolEditForm.SetToolbarExpanded(this.toolbar, true, 430, 504);
            this.toolbar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonNew,
            this.buttonModify,
            this.buttonDelete,
            this.buttonDuplicate,
            this.buttonTakeOwnership});
            this.toolbar.ItemSpacing = 4;
            this.toolbar.LicenseKey = BrokerCostsWizardForm.DecodeString(1329797086, '\0', 7);
            this.toolbar.Name = ComboBoxHelpers.GetCachedString('\u0086', 8, 1185775360, null);
            // 
            // buttonNew
            // 
            this.buttonNew.Name = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069679972, 12, 22, 6);
            resources.ApplyResources(this.buttonNew, DataFeedForm.DecodeString(4, 2L, 1083098446));
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonModify
            // 
            this.buttonModify.Name = BrokerCostsWizardForm.DecodeString(1329793769, '°', 6);
            resources.ApplyResources(this.buttonModify, SymbolManager2.DataManagerExt.ResolveText(1, 6, null, 62028844));
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Name = SymbolManager2.DataManagerExt.ResolveText(5, 11, null, 62024745);
            resources.ApplyResources(this.buttonDelete, BrokerCostsWizardForm.DecodeString(1329797746, '¬', 5));
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonDuplicate
            // 
            this.buttonDuplicate.Name = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069679900, 18, 31, 1);
            resources.ApplyResources(this.buttonDuplicate, DataFeedForm.DecodeString(0, 15L, 1083101249));
            this.buttonDuplicate.Click += new System.EventHandler(this.buttonDuplicate_Click);
            // 
            // buttonTakeOwnership
            // 
            this.buttonTakeOwnership.Name = SymbolManager2.DataManagerExt.ResolveText(1, 4, null, 62024762);
            resources.ApplyResources(this.buttonTakeOwnership, BrokerCostsWizardForm.DecodeString(1329795978, '<', 7));
            this.buttonTakeOwnership.Click += new System.EventHandler(this.buttonTakeOwnership_Click);
            // 
            // DataGridForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, DataFeedForm.DecodeString(3, 15L, 1083098749));
            this.Controls.Add(this.grid);
            this.Controls.Add(this.toolbar);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ComboBoxHelpers.GetCachedString('å', 8, 1185770642, null);
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        #endregion

        private beeUI.beeSuperGrid grid;
        private DevComponents.DotNetBar.SuperGrid.GridColumn columnId;
        private DevComponents.DotNetBar.SuperGrid.GridColumn columnName;
        private DevComponents.DotNetBar.SuperGrid.GridColumn columnTimeZone;
        private DevComponents.DotNetBar.Metro.MetroToolbar toolbar;
        private DevComponents.DotNetBar.ButtonItem buttonNew;
        private DevComponents.DotNetBar.ButtonItem buttonModify;
        private DevComponents.DotNetBar.ButtonItem buttonDelete;
        private DevComponents.DotNetBar.ButtonItem buttonDuplicate;
        private DevComponents.DotNetBar.ButtonItem buttonTakeOwnership;
    }
}

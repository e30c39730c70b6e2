using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;

namespace SecurityGrid
{
    internal sealed partial class BrokerGridForm
    {
        private IContainer components;
        private GridColumn idColumn;
        private GridColumn timeZoneColumn;
        private MetroToolbar toolbar;
        private ButtonItem deleteButton;
        private ButtonItem copyButton;
        private ControlBinder.GridControlSet gridControls;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(BrokerGridForm));
            gridControls.TargetGrid = new beeUI.beeSuperGrid();
            idColumn = new GridColumn();
            gridControls.TargetColumn = new GridColumn();
            timeZoneColumn = new GridColumn();
            toolbar = new MetroToolbar();
            gridControls.AddButton = new ButtonItem();
            gridControls.RemoveButton = new ButtonItem();
            deleteButton = new ButtonItem();
            copyButton = new ButtonItem();
            gridControls.ClearButton = new ButtonItem();
            SuspendLayout();
            // 
            // grid
            // 
            resources.ApplyResources(gridControls.TargetGrid, LegendForm.DecodeString(174625566, 4, null));
            gridControls.TargetGrid.ExpandButtonType = ExpandButtonType.None;
            gridControls.TargetGrid.LicenseKey = PurchaseOrderPanel.ReadTableString(15, 5, typeof(OptionChainForm2.DownloadWorker), 1009690131);
            gridControls.TargetGrid.Name = LegendForm.DecodeString(174625563, 1, null);
            gridControls.TargetGrid.PrimaryGrid.AllowEdit = false;
            gridControls.TargetGrid.PrimaryGrid.AllowRowHeaderResize = true;
            gridControls.TargetGrid.PrimaryGrid.AllowRowResize = true;
            gridControls.TargetGrid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            gridControls.TargetGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            gridControls.TargetGrid.PrimaryGrid.Columns.Add(idColumn);
            gridControls.TargetGrid.PrimaryGrid.Columns.Add(gridControls.TargetColumn);
            gridControls.TargetGrid.PrimaryGrid.Columns.Add(timeZoneColumn);
            gridControls.TargetGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            gridControls.TargetGrid.PrimaryGrid.FilterLevel = FilterLevel.None;
            gridControls.TargetGrid.PrimaryGrid.GroupByRow.WatermarkText = SymbolManager2.Resources.Forms.FormSectors.DecodeText(4, null, typeof(SymbolManager2.Resources.Forms.FormWizardCommissioni), 1750129710);
            gridControls.TargetGrid.PrimaryGrid.MultiSelect = false;
            gridControls.TargetGrid.PrimaryGrid.ReadOnly = true;
            gridControls.TargetGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            gridControls.TargetGrid.PrimaryGrid.RowHeaderWidth = 40;
            gridControls.TargetGrid.PrimaryGrid.ShowDropShadow = false;
            gridControls.TargetGrid.PrimaryGrid.ShowRowDirtyMarker = false;
            gridControls.TargetGrid.PrimaryGrid.ShowRowGridIndex = true;
            gridControls.TargetGrid.PrimaryGrid.ShowTreeButtons = false;
            // 
            // idColumn
            // 
            idColumn.AllowEdit = false;
            idColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            resources.ApplyResources(idColumn, PurchaseOrderPanel.ReadTableString(10, 4, typeof(BrokerGridPanel.DbEntryLoader), 1009689405));
            idColumn.Name = CommissionForm.DecodeText(6, ']', 659076858, 6);
            idColumn.ReadOnly = true;
            idColumn.Visible = false;
            // 
            // nameColumn
            // 
            gridControls.TargetColumn.AllowEdit = false;
            gridControls.TargetColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            resources.ApplyResources(gridControls.TargetColumn, LegendForm.DecodeString(174625189, 8, null));
            gridControls.TargetColumn.Name = BrokersForm.DecodeLookupString(4, 509994730, null);
            gridControls.TargetColumn.ReadOnly = true;
            // 
            // timeZoneColumn
            // 
            timeZoneColumn.AllowEdit = false;
            timeZoneColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            resources.ApplyResources(timeZoneColumn, LegendForm.DecodeString(174625566, 0, null));
            timeZoneColumn.Name = PurchaseOrderPanel.ReadTableString(8, 5, typeof(SymbolManager2.DataManagerExt), 1009692887);
            timeZoneColumn.ReadOnly = true;
            // 
            // toolbar
            // 
            toolbar.BackgroundStyle.CornerType = eCornerType.Square;
            toolbar.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(toolbar, LegendForm.DecodeString(174624995, 7, null));
            toolbar.DragDropSupport = true;
            toolbar.ExpandButtonVisible = false;
            toolbar.Expanded = true;
            toolbar.Items.AddRange(new BaseItem[] { gridControls.AddButton, gridControls.RemoveButton, deleteButton, copyButton, gridControls.ClearButton });
            toolbar.ItemSpacing = 4;
            toolbar.LicenseKey = PurchaseOrderPanel.ReadTableString(10, 6, typeof(SymbolManager2.Resources.Forms.FormDividends), 1009690128);
            toolbar.Name = LegendForm.DecodeString(174624996, 0, null);
            // 
            // addButton
            // 
            gridControls.AddButton.Name = BrokersForm.DecodeLookupString(7, 509993655, null);
            resources.ApplyResources(gridControls.AddButton, LegendForm.DecodeString(174625554, 0, null));
            gridControls.AddButton.Click += AddButton_Click;
            // 
            // editButton
            // 
            gridControls.RemoveButton.Name = LegendForm.DecodeString(174628008, 2, null);
            resources.ApplyResources(gridControls.RemoveButton, SymbolManager2.Resources.Forms.FormSectors.DecodeText(8, null, typeof(BrokerGridPanel.BrokerEntry), 1750129944));
            gridControls.RemoveButton.Click += EditButton_Click;
            // 
            // deleteButton
            // 
            deleteButton.Name = PurchaseOrderPanel.ReadTableString(11, 1, typeof(DataGridPanel), 1009692628);
            resources.ApplyResources(deleteButton, SymbolManager2.Resources.Forms.FormSectors.DecodeText(2, null, typeof(ScheduleEntry), 1750130409));
            deleteButton.Click += DeleteButton_Click;
            // 
            // copyButton
            // 
            copyButton.Name = CommissionForm.DecodeText(11, '×', 659079075, 3);
            resources.ApplyResources(copyButton, PurchaseOrderPanel.ReadTableString(7, 4, typeof(StringHelpers.Segment), 1009690232));
            copyButton.Click += CopyButton_Click;
            // 
            // takeOwnershipButton
            // 
            gridControls.ClearButton.Name = CommissionForm.DecodeText(27, '[', 659079090, 4);
            resources.ApplyResources(gridControls.ClearButton, CommissionForm.DecodeText(6, 'ÿ', 659077088, 2));
            gridControls.ClearButton.Click += TakeOwnershipButton_Click;
            // 
            // BrokerGridForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, LegendForm.DecodeString(174625570, 4, null));
            Controls.Add(gridControls.TargetGrid);
            Controls.Add(toolbar);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = SymbolManager2.Resources.Forms.FormSectors.DecodeText(8, null, typeof(LegendLoader.GridButtonEditor), 1750126502);
            ShowInTaskbar = false;
            ResumeLayout(false);
        }
    }
}

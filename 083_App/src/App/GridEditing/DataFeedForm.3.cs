/*
 * Builds the form's read-only grid, splitter, detail panel and four-button toolbar, and wires each
 * button's click handler.
 */
using System.ComponentModel;

namespace App.GridEditing
{
    internal sealed partial class DataFeedForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DataFeedForm));
            dividends.Store = new SecurityDetailsPanel();
            this.expandableSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            dividends.Grid = new beeUI.beeSuperGrid();
            this.firstColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.valueColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            dividends.Column = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            dividends.Toolbar = new DevComponents.DotNetBar.Metro.MetroToolbar();
            this.exportButton = new DevComponents.DotNetBar.ButtonItem();
            this.printMenuItem = new DevComponents.DotNetBar.ButtonItem();
            this.closeButton = new DevComponents.DotNetBar.ButtonItem();
            this.fourthMenuItem = new DevComponents.DotNetBar.ButtonItem();
            ControlStateHelper.SuspendAndHide(this, '˂', 732);

            resources.ApplyResources(dividends.Store, ComboBoxHelpers.GetCachedString('I', 8, 1185775364, null));
            dividends.Store.Name = ComboBoxHelpers.GetCachedString('!', 5, 1185775369, null);

            this.expandableSplitter.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.expandableSplitter.BackColor2 = System.Drawing.Color.FromArgb(170, 170, 170);
            this.expandableSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            resources.ApplyResources(this.expandableSplitter, SymbolManager2.DataManagerExt.ResolveText(3, 11, null, 62028846));
            this.expandableSplitter.ExpandFillColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.expandableSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter.ExpandLineColor = SymbolManager2.Resources.NewSecurities.Common.ResolveColor(461, 394);
            this.expandableSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter.ForeColor = SymbolManager2.Resources.NewSecurities.Common.ResolveColor(326, 257);
            this.expandableSplitter.GripDarkColor = SymbolManager2.Resources.NewSecurities.Common.ResolveColor(101, 34);
            this.expandableSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter.GripLightColor = SymbolManager2.Resources.Forms.FrmDataLogin.GetStateColor(')', 1);
            this.expandableSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter.HotBackColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.expandableSplitter.HotBackColor2 = System.Drawing.Color.Empty;
            this.expandableSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.expandableSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.expandableSplitter.HotExpandFillColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.expandableSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter.HotExpandLineColor = SymbolManager2.Resources.NewSecurities.Common.ResolveColor(946, 1013);
            this.expandableSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter.HotGripDarkColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.expandableSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter.HotGripLightColor = SymbolManager2.Resources.Forms.FrmDataLogin.GetStateColor('{', 83);
            this.expandableSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter.Name = SymbolManager2.DataManagerExt.ResolveText(5, 1, null, 62028840);
            this.expandableSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.expandableSplitter.TabStop = false;

            resources.ApplyResources(dividends.Grid, ComboBoxHelpers.GetCachedString('\u000C', 2, 1185775397, null));
            SymbolManager2.DataManagerExt.SetExpandButtonType(dividends.Grid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None, 'ȴ', 'Ȱ');
            dividends.Grid.LicenseKey = BrokerCostsWizardForm.DecodeString(1329797082, '\u0087', 3);
            dividends.Grid.Name = ComboBoxHelpers.GetCachedString('Ú', 4, 1185775395, null);
            SymbolManager2.Editors.FormIBContractID.SetGridPanelOption(dividends.Grid.PrimaryGrid, false, 52, 101);
            UiHelpers.SetGridPanelFlags(dividends.Grid.PrimaryGrid, true, 410, 507);
            SymbolLegendForm.ConfigureGridPanel(dividends.Grid.PrimaryGrid, true, 843, 894);
            dividends.Grid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            dividends.Grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            dividends.Grid.PrimaryGrid.Columns.Add(this.firstColumn);

            dividends.Grid.PrimaryGrid.Columns.Add(this.valueColumn);

            dividends.Grid.PrimaryGrid.Columns.Add(dividends.Column);

            dividends.Grid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            dividends.Grid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            dividends.Grid.PrimaryGrid.GroupByRow.WatermarkText = ComboBoxHelpers.GetCachedString('í', 2, 1185774593, null);
            SymbolManager2.Editors.FormIBContractID.SetGridPanelOption(dividends.Grid.PrimaryGrid, false, 891, 809);
            ProgressDialog.SetGridFlags(dividends.Grid.PrimaryGrid, true, 430, 'ǫ');
            dividends.Grid.PrimaryGrid.RowHeaderIndexOffset = 1;
            dividends.Grid.PrimaryGrid.RowHeaderWidth = 40;
            DataGridForm.SetCheckBoxVisible(dividends.Grid.PrimaryGrid, false, 'M', 'B');
            SymbolManager2.Resources.Forms.OptionsPanel.ApplyGridPanelOptions(dividends.Grid.PrimaryGrid, false, 618, 'Ⱥ');
            ConnectDialog.SetGridPanelOption(dividends.Grid.PrimaryGrid, true, 505, 510);
            ProgressDialog.SetGridFlags(dividends.Grid.PrimaryGrid, false, 403, 'Ǖ');

            this.firstColumn.AllowEdit = false;
            resources.ApplyResources(this.firstColumn, BrokerCostsWizardForm.DecodeString(1329797748, '?', 3));
            this.firstColumn.Name = ComboBoxHelpers.GetCachedString('\u00A0', 2, 1185774718, null);
            this.firstColumn.ReadOnly = true;
            this.firstColumn.Visible = false;

            this.valueColumn.AllowEdit = false;
            this.valueColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            resources.ApplyResources(this.valueColumn, MainForm2.DecodeString(null, 25, 1025423867, 5));
            this.valueColumn.Name = ComboBoxHelpers.GetCachedString('\n', 2, 1185773889, null);
            this.valueColumn.ReadOnly = true;

            dividends.Column.AllowEdit = false;
            dividends.Column.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            resources.ApplyResources(dividends.Column, ComboBoxHelpers.GetCachedString('s', 1, 1185775369, null));
            dividends.Column.Name = MainForm2.DecodeString(null, 20, 1025424250, 6);
            dividends.Column.ReadOnly = true;

            dividends.Toolbar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dividends.Toolbar.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(dividends.Toolbar, SymbolManager2.DataManagerExt.ResolveText(7, 13, null, 62028819));
            dividends.Toolbar.DragDropSupport = true;
            dividends.Toolbar.ExpandButtonVisible = false;
            dividends.Toolbar.Expanded = true;
            dividends.Toolbar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.exportButton,
            this.printMenuItem,
            this.closeButton,
            this.fourthMenuItem});
            dividends.Toolbar.ItemSpacing = 4;
            dividends.Toolbar.LicenseKey = BrokerCostsWizardForm.DecodeString(1329797085, '°', 4);
            dividends.Toolbar.Name = SymbolManager2.DataManagerExt.ResolveText(2, 15, null, 62028822);

            this.exportButton.Name = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069679978, 26, 17, 8);
            resources.ApplyResources(this.exportButton, DecodeString(7, 4L, 1083098445));
            this.exportButton.Click += new System.EventHandler(OnEditModeChanged);

            this.printMenuItem.Name = BrokerCostsWizardForm.DecodeString(1329793775, 'ç', 0);
            resources.ApplyResources(this.printMenuItem, BrokerCostsWizardForm.DecodeString(1329795983, 'Ñ', 2));
            this.printMenuItem.Click += new System.EventHandler(OnDetailStateChanged);

            this.closeButton.Name = SymbolManager2.DataManagerExt.ResolveText(3, 4, null, 62024751);
            resources.ApplyResources(closeButton, ComboBoxHelpers.GetCachedString('h', 1, 1185775102, null));
            this.closeButton.Click += new System.EventHandler(RefreshReport);

            this.fourthMenuItem.Name = SymbolManager2.DataManagerExt.ResolveText(3, 0, null, 62024760);
            resources.ApplyResources(fourthMenuItem, SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683730, 24, 31, 5));
            this.fourthMenuItem.Click += new System.EventHandler(OnSaveButtonClick);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, DecodeString(6, 12L, 1083098744));
            this.Controls.Add(dividends.Grid);
            this.Controls.Add(this.expandableSplitter);
            this.Controls.Add(dividends.Store);
            this.Controls.Add(dividends.Toolbar);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.Name = SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235221267, '\u001D', 4);
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}

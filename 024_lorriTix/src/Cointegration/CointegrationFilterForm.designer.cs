using beeUI;
namespace Cointegration
{
    partial class CointegrationFilterForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CointegrationFilterForm));
            this.tclContainer = new beeTableLayoutPanel();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.btnStart = new DevComponents.DotNetBar.ButtonX();
            this.btnClearFilter = new DevComponents.DotNetBar.ButtonX();
            this.btnSaveFilters = new DevComponents.DotNetBar.ButtonX();
            this.lblStatus = new System.Windows.Forms.Label();
            this.prgbStatus = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.grdCointegrationResults = new global::beeUI.beeSuperGrid();
            this.clmColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.clmOperator = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.clmValue = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.clmAbsoluteValue = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.clmEnabled = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.panelMain = new DevComponents.DotNetBar.PanelEx();
            this.tclContainer.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tclContainer
            // 
            this.tclContainer.BackColor = MarketOrderGridView.GetDefaultColor(210, 'ý');
            resources.ApplyResources(this.tclContainer, "tclContainer");
            this.tclContainer.Controls.Add(this.btnOk, 5, 3);
            this.tclContainer.Controls.Add(this.btnStart, 2, 3);
            this.tclContainer.Controls.Add(this.btnClearFilter, 3, 3);
            this.tclContainer.Controls.Add(this.btnSaveFilters, 4, 3);
            this.tclContainer.Controls.Add(this.lblStatus, 1, 2);
            this.tclContainer.Controls.Add(this.prgbStatus, 1, 3);
            this.tclContainer.Controls.Add(this.grdCointegrationResults, 1, 1);
            this.tclContainer.Name = "tclContainer";
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOk, lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.Ⴅ(5, 4, 15L, 1467884086));
            this.btnOk.Name = lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.Ⴅ(23, 5, 15L, 1467884087);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnStart
            // 
            this.btnStart.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.Name = "btnStart";
            this.btnStart.Click += new System.EventHandler(this.btnCointegrate_Click);
            // 
            // btnClearFilter
            // 
            this.btnClearFilter.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnClearFilter, "btnClearFilter");
            this.btnClearFilter.Name = "btnClearFilter";
            this.btnClearFilter.Click += new System.EventHandler(this.btnClearFilter_Click);
            // 
            // btnSaveFilters
            // 
            this.btnSaveFilters.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnSaveFilters, "btnSaveFilters");
            this.btnSaveFilters.Name = "btnSaveFilters";
            this.btnSaveFilters.Click += new System.EventHandler(this.btnSaveFilters_Click);
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.tclContainer.SetColumnSpan(this.lblStatus, 5);
            this.lblStatus.Name = "lblStatus";
            // 
            // prgbStatus
            // 
            // 
            // 
            // 
            this.prgbStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.prgbStatus, "prgbStatus");
            this.prgbStatus.Name = "prgbStatus";
            this.prgbStatus.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.prgbStatus.TextVisible = true;
            // 
            // grdCointegrationResults
            // 
            this.tclContainer.SetColumnSpan(this.grdCointegrationResults, 5);
            resources.ApplyResources(this.grdCointegrationResults, "grdCointegrationResults");
            lorriTix.Resources.Controls.ctlSpreadViewStrategy.Ⴀ<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.grdCointegrationResults, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None, 289, 351);
            lorriTix.Resources.Controls.CtlPairsPortfolio_it.Ⴐ<string, DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.grdCointegrationResults, DateMath.Ⴅ(3, '&', 751132457), 210, 234);
            this.grdCointegrationResults.Name = "grdCointegrationResults";
            // 
            // 
            // 
            SettingsForm.ApplyGridPanelOptions<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.grdCointegrationResults.PrimaryGrid, false, 207, 245);
            lorriTix.Resources.Controls.ctlSpreadViewControl.Ⴄ<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.grdCointegrationResults.PrimaryGrid, true, 541, 'ɬ');
            lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.ႠႥ<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.grdCointegrationResults.PrimaryGrid, true, 294, 'ů');
            this.grdCointegrationResults.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            lorriTix.ctlSpreadViewAssetsZScore.ႨႷ<DevComponents.DotNetBar.SuperGrid.GridColumnHeader>(this.grdCointegrationResults.PrimaryGrid.ColumnHeader, 40, 187, 220);
            this.grdCointegrationResults.PrimaryGrid.Columns.Add(this.clmColumn);
            this.grdCointegrationResults.PrimaryGrid.Columns.Add(this.clmOperator);
            this.grdCointegrationResults.PrimaryGrid.Columns.Add(this.clmValue);
            this.grdCointegrationResults.PrimaryGrid.Columns.Add(this.clmAbsoluteValue);
            this.grdCointegrationResults.PrimaryGrid.Columns.Add(this.clmEnabled);
            this.grdCointegrationResults.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            this.grdCointegrationResults.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            lorriTix.Resources.Controls.Columns_it.Ⴐ<string, DevComponents.DotNetBar.SuperGrid.GridGroupByRow>(this.grdCointegrationResults.PrimaryGrid.GroupByRow, DateMath.Ⴅ(7, '<', 751132426), 857, '\u0301');
            CointegrationPanel.ApplyPanelOptions<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.grdCointegrationResults.PrimaryGrid, false, 171, 218);
            this.grdCointegrationResults.PrimaryGrid.ReadOnly = true;
            lorriTix.Resources.Forms.MainForm.Views.Ⴄ<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.grdCointegrationResults.PrimaryGrid, 1, 'U', 98);
            lorriTix.Resources.Forms.frmSpreadGridView.Ⴓ<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.grdCointegrationResults.PrimaryGrid, 40, 'Ȼ', 604);
            CointegrationPanel.ApplyContainerOptions<DevComponents.DotNetBar.SuperGrid.GridContainer>(this.grdCointegrationResults.PrimaryGrid, false, 'ƥ', 419);
            lorriTix.ctlSpreadViewComplete.ႥႰ<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.grdCointegrationResults.PrimaryGrid, false, 843, '\u0358');
            lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.ႠႥ<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.grdCointegrationResults.PrimaryGrid, true, 407, 'ǝ');
            lorriTix.Resources.Forms.frmNotifyOutOfMemory.Ⴄ<DevComponents.DotNetBar.SuperGrid.GridContainer>(this.grdCointegrationResults.PrimaryGrid, false, 304, 'Ų');
            this.grdCointegrationResults.CellValidated += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellValidatedEventArgs>(this.grdCointegrationResults_CellValidated);
            this.grdCointegrationResults.CellValueChanged += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellValueChangedEventArgs>(this.grdCointegrationResults_CellValueChanged);
            this.grdCointegrationResults.BeginEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.grdCointegrationResults_BeginEdit);
            this.grdCointegrationResults.EndEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.grdCointegrationResults_EndEdit);
            // 
            // clmColumn
            // 
            lorriTix.ctlSpreadViewComplete.ႤႣ<DevComponents.DotNetBar.SuperGrid.GridColumn>(this.clmColumn, false, 'Ƹ', 'Ɵ');
            this.clmColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            resources.ApplyResources(this.clmColumn, "column11");
            this.clmColumn.Name = "clmColumn";
            this.clmColumn.ReadOnly = true;
            this.clmColumn.SortCycle = DevComponents.DotNetBar.SuperGrid.SortCycle.AscDescNone;
            // 
            // clmOperator
            // 
            this.clmOperator.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.clmOperator.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.clmOperator.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl);
            resources.ApplyResources(this.clmOperator, DateMath.ႭႰ(594286548, 7, null, 4));
            this.clmOperator.Name = lorriTix.frmSpreadGridView.ႭႥ(4, 12, 15L, 1198447305);
            this.clmOperator.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // clmValue
            // 
            this.clmValue.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.clmValue.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.clmValue.EditorType = null;
            resources.ApplyResources(this.clmValue, "column21");
            this.clmValue.Name = "clmValue";
            this.clmValue.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // clmAbsoluteValue
            // 
            this.clmAbsoluteValue.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.clmAbsoluteValue.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.clmAbsoluteValue.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.clmAbsoluteValue.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridCheckBoxXEditControl);
            this.clmAbsoluteValue.EnableHeaderMarkup = true;
            resources.ApplyResources(this.clmAbsoluteValue, "clmDesc");
            this.clmAbsoluteValue.Name = "clmAbsoluteValue";
            this.clmAbsoluteValue.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // clmEnabled
            // 
            this.clmEnabled.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.clmEnabled.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.clmEnabled.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.clmEnabled.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridCheckBoxXEditControl);
            resources.ApplyResources(this.clmEnabled, lorriTix.frmOverspreadNotification.ႣႭ(typeof(lorriTix.ctlCointegrationMonitor), null, 0, 989391626));
            this.clmEnabled.Name = lorriTix.Resources.Forms.frmInvalidData_it.Ⴍ(2, 'v', 1877232306);
            this.clmEnabled.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // panelMain
            // 
            this.panelMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelMain.Controls.Add(this.tclContainer);
            this.panelMain.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            this.panelMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelMain.Style.GradientAngle = 90;
            // 
            // frmCointegrationSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.DoubleBuffered = true;
            this.Name = "frmCointegrationSettings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCointegrationSettings_FormClosing);
            this.Shown += new System.EventHandler(this.frmCointegrationSettings_Shown);
            this.tclContainer.ResumeLayout(false);
            this.tclContainer.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private beeUI.beeTableLayoutPanel tclContainer;
        private DevComponents.DotNetBar.ButtonX btnOk;
        private DevComponents.DotNetBar.ButtonX btnStart;
        private DevComponents.DotNetBar.ButtonX btnClearFilter;
        private DevComponents.DotNetBar.ButtonX btnSaveFilters;
        private System.Windows.Forms.Label lblStatus;
        private DevComponents.DotNetBar.Controls.ProgressBarX prgbStatus;
        private beeUI.beeSuperGrid grdCointegrationResults;
        private DevComponents.DotNetBar.SuperGrid.GridColumn clmColumn;
        private DevComponents.DotNetBar.SuperGrid.GridColumn clmOperator;
        private DevComponents.DotNetBar.SuperGrid.GridColumn clmValue;
        private DevComponents.DotNetBar.SuperGrid.GridColumn clmAbsoluteValue;
        private DevComponents.DotNetBar.SuperGrid.GridColumn clmEnabled;
        private DevComponents.DotNetBar.PanelEx panelMain;
    }
}

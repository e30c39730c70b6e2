#nullable disable

namespace IxroLio.UI.Forms.Chain
{
    partial class FrmCustomFilterExpiries
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            _components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCustomFilterExpiries));
            _tableMain = new beeUI.beeTableLayoutPanel();
            _label1 = new System.Windows.Forms.Label();
            _btnSelectAll = new DevComponents.DotNetBar.ButtonX();
            _btnDeselectAll = new DevComponents.DotNetBar.ButtonX();
            _btnOk = new DevComponents.DotNetBar.ButtonX();
            _btnCancel = new DevComponents.DotNetBar.ButtonX();
            _lblTradingClasses = new System.Windows.Forms.Label();
            _cmbTradingClasses = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            _tblSelection = new beeUI.beeSuperGrid();
            _colIsSelected = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            _colInfo = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            _panelEx1 = new DevComponents.DotNetBar.PanelEx();
            _toolTip = new System.Windows.Forms.ToolTip(_components);
            _tableMain.SuspendLayout();
            _panelEx1.SuspendLayout();
            SuspendLayout();
            // 
            // _tableMain
            // 
            _tableMain.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(_tableMain, "_tableMain");
            _tableMain.Controls.Add(_label1, 1, 1);
            _tableMain.Controls.Add(_btnSelectAll, 1, 4);
            _tableMain.Controls.Add(_btnDeselectAll, 2, 4);
            _tableMain.Controls.Add(_btnOk, 1, 6);
            _tableMain.Controls.Add(_btnCancel, 2, 6);
            _tableMain.Controls.Add(_lblTradingClasses, 1, 2);
            _tableMain.Controls.Add(_cmbTradingClasses, 2, 2);
            _tableMain.Controls.Add(_tblSelection, 1, 3);
            _tableMain.Name = "_tableMain";
            // 
            // _label1
            // 
            resources.ApplyResources(_label1, "_label1");
            _tableMain.SetColumnSpan(_label1, 2);
            _label1.Name = "_label1";
            // 
            // _btnSelectAll
            // 
            _btnSelectAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(_btnSelectAll, "_btnApply");
            _btnSelectAll.Name = "_btnApply";
            _btnSelectAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            _btnSelectAll.Click += _btnSelectAll_Click;
            // 
            // _btnDeselectAll
            // 
            _btnDeselectAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(_btnDeselectAll, "_col4");
            _btnDeselectAll.Name = "_col4";
            _btnDeselectAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            _btnDeselectAll.Click += _btnDeselectAll_Click;
            // 
            // _btnOk
            // 
            _btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(_btnOk, "_btnOk");
            _btnOk.Name = "_btnOk";
            _btnOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            _btnOk.Click += _btnOk_Click;
            // 
            // _btnCancel
            // 
            _btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            _btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(_btnCancel, "_btnCancel");
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            _btnCancel.Click += _btnCancel_Click;
            // 
            // _lblTradingClasses
            // 
            resources.ApplyResources(_lblTradingClasses, "_label2");
            _lblTradingClasses.Name = "_label2";
            // 
            // _cmbTradingClasses
            // 
            _cmbTradingClasses.DisplayMember = "Text";
            resources.ApplyResources(_cmbTradingClasses, "_cmbTradingClasses");
            _cmbTradingClasses.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            _cmbTradingClasses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _cmbTradingClasses.FormattingEnabled = true;
            _cmbTradingClasses.Name = "_cmbTradingClasses";
            _cmbTradingClasses.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // _tblSelection
            // 
            _tblSelection.BackColor = System.Drawing.Color.White;
            _tableMain.SetColumnSpan(_tblSelection, 2);
            resources.ApplyResources(_tblSelection, "_tblSelection");
            _tblSelection.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.NotSet;
            _tblSelection.LicenseKey = "LICENSE_KEY_PLACEHOLDER";
            _tblSelection.Name = "_tblSelection";
            // 
            // 
            // 
            _tblSelection.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            _tblSelection.PrimaryGrid.ColumnHeader.RowHeight = 40;
            _tblSelection.PrimaryGrid.ColumnHeader.Visible = false;
            _tblSelection.PrimaryGrid.Columns.Add(_colIsSelected);
            _tblSelection.PrimaryGrid.Columns.Add(_colInfo);
            _tblSelection.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Circle;
            _tblSelection.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            _tblSelection.PrimaryGrid.Footer.AllowSelection = false;
            _tblSelection.PrimaryGrid.Footer.RowHeight = 40;
            _tblSelection.PrimaryGrid.Footer.Visible = false;
            _tblSelection.PrimaryGrid.GroupByRow.WatermarkText = "System.Double";
            _tblSelection.PrimaryGrid.MultiSelect = false;
            _tblSelection.PrimaryGrid.RowHeaderIndexOffset = 1;
            _tblSelection.PrimaryGrid.RowHeaderWidth = 40;
            _tblSelection.PrimaryGrid.ShowCheckBox = false;
            _tblSelection.PrimaryGrid.ShowColumnHeader = false;
            _tblSelection.PrimaryGrid.ShowDropShadow = false;
            _tblSelection.PrimaryGrid.ShowRowGridIndex = true;
            _tblSelection.PrimaryGrid.ShowRowHeaders = false;
            _tblSelection.PrimaryGrid.ShowTreeButton = false;
            // 
            // _colSelection
            // 
            _colIsSelected.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.ColumnHeader;
            _colIsSelected.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            _colIsSelected.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridCheckBoxXEditControl);
            resources.ApplyResources(_colIsSelected, "_colSelection");
            _colIsSelected.Name = "Date";
            _colIsSelected.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // _colInfo
            // 
            _colInfo.AllowEdit = false;
            _colInfo.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCellsExceptHeader;
            _colInfo.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            resources.ApplyResources(_colInfo, "_colInfo");
            _colInfo.Name = "Settlement";
            _colInfo.ReadOnly = true;
            _colInfo.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // _panelEx1
            // 
            _panelEx1.CanvasColor = System.Drawing.Color.Empty;
            _panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            _panelEx1.Controls.Add(_tableMain);
            _panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(_panelEx1, "_panelEx1");
            _panelEx1.Name = "_panelEx1";
            _panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            _panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            _panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            _panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            _panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            _panelEx1.Style.GradientAngle = 90;
            // 
            // FrmCustomFilterExpiries
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_panelEx1);
            DoubleBuffered = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmCustomFilterExpiries";
            _tableMain.ResumeLayout(false);
            _tableMain.PerformLayout();
            _panelEx1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private beeUI.beeTableLayoutPanel _tableMain;
        private System.Windows.Forms.Label _label1;
        private DevComponents.DotNetBar.ButtonX _btnCancel;
        private DevComponents.DotNetBar.SuperGrid.GridColumn _colInfo;
        private DevComponents.DotNetBar.PanelEx _panelEx1;
    }
}

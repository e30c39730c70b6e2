using App.OptionStrategyEditors;
using IxroLio.UI.Forms.Securities;

namespace IxroLio.UI.Forms.Security_Editors
{
    partial class frmEditDividends
    {
        private System.ComponentModel.IContainer _components = null;

        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private DevComponents.DotNetBar.SuperTabControl _tabControl;
        private DevComponents.DotNetBar.SuperTabControlPanel _tabControlPanel;
        private DevComponents.DotNetBar.SuperTabItem _tabDividends;
        private DevComponents.DotNetBar.SuperTabControlPanel _tabRealizedDividendsPanel;
        private DevComponents.DotNetBar.SuperTabItem _tabRealizedDividends;
        private DividendsForm _dgRealizedDividends;
        private DevComponents.DotNetBar.PanelEx _rframePrimaryPanel;
        private beeUI.beeTableLayoutPanel tableLayoutPanelDividends;
        private beeUI.beeSuperGrid _dgDividends;
        private DevComponents.DotNetBar.ButtonX _buttonAdd;
        private DevComponents.DotNetBar.ButtonX _buttonRemove;
        private DevComponents.DotNetBar.ButtonX _buttonOK;
        private DevComponents.DotNetBar.ButtonX _buttonCancel;
        private System.Windows.Forms.Timer timer1;
        private DevComponents.DotNetBar.PanelEx _panelMain;

        private void InitializeComponent()
        {
            this._components = new System.ComponentModel.Container();
            var resource = new System.ComponentModel.ComponentResourceManager(typeof(frmEditDividends));

            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this._tabControl = new DevComponents.DotNetBar.SuperTabControl();
            this._tabRealizedDividendsPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this._dgRealizedDividends = new DividendsForm();
            this._tabRealizedDividends = new DevComponents.DotNetBar.SuperTabItem();
            this._tabControlPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this._rframePrimaryPanel = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanelDividends = new beeUI.beeTableLayoutPanel();
            this._dgDividends = new beeUI.beeSuperGrid();
            this._buttonAdd = new DevComponents.DotNetBar.ButtonX();
            this._buttonRemove = new DevComponents.DotNetBar.ButtonX();
            this._tabDividends = new DevComponents.DotNetBar.SuperTabItem();
            this._buttonOK = new DevComponents.DotNetBar.ButtonX();
            this._buttonCancel = new DevComponents.DotNetBar.ButtonX();
            this.timer1 = new System.Windows.Forms.Timer(this._components);
            this._panelMain = new DevComponents.DotNetBar.PanelEx();

            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._tabControl)).BeginInit();
            this._tabControl.SuspendLayout();
            this._tabRealizedDividendsPanel.SuspendLayout();
            this._tabControlPanel.SuspendLayout();
            this._rframePrimaryPanel.SuspendLayout();
            this.tableLayoutPanelDividends.SuspendLayout();
            this._panelMain.SuspendLayout();
            this.SuspendLayout();

            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = DividendsEditor.ChooseColor('ˀ', 652);
            resource.ApplyResources(this.tableLayoutPanel, UnderlyingEditor.LookupText(null, 351886687, 1, null));
            this.tableLayoutPanel.Controls.Add(this._tabControl, 0, 0);
            this.tableLayoutPanel.Controls.Add(this._buttonOK, 0, 1);
            this.tableLayoutPanel.Controls.Add(this._buttonCancel, 1, 1);
            this.tableLayoutPanel.Name = UnderlyingEditor.LookupText(null, 351886687, 1, null);

            // 
            // _tabControl
            // 
            this._tabControl.BackColor = AbstractPartControl.GetDefaultColor(237, 150);
            DividendsEditor.ApplyTabOptions(this._tabControl, false, 546, 572);
            this.tableLayoutPanel.SetColumnSpan(this._tabControl, 2);
            this._tabControl.ControlBox.CloseBox.Name = IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(1, 29, 1119915182, 8);
            this._tabControl.ControlBox.MenuBox.Name = IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(16, 23, 1119915174, 0);
            this._tabControl.ControlBox.Name = IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(22, 25, 1119915171, 5);
            this._tabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this._tabControl.ControlBox.MenuBox,
                this._tabControl.ControlBox.CloseBox});
            this._tabControl.Controls.Add(this._tabControlPanel);
            this._tabControl.Controls.Add(this._tabRealizedDividendsPanel);
            resource.ApplyResources(this._tabControl, IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(1, null, null, 823595157));
            this._tabControl.ForeColor = IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontalSnapshot.GetStatusColor(181, 'ò');
            DividendsEditor.ApplyTabOptions(this._tabControl, false, 771, 796);
            this._tabControl.Name = IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(0, null, null, 823595156);
            this._tabControl.ReorderTabsEnabled = true;
            this._tabControl.SelectedTabIndex = 0;
            this._tabControl.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
            this._tabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this._tabDividends,
                this._tabRealizedDividends});
            this._tabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;

            // 
            // _tabRealizedDividendsPanel
            // 
            this._tabRealizedDividendsPanel.Controls.Add(this._dgRealizedDividends);
            resource.ApplyResources(this._tabRealizedDividendsPanel, UnderlyingEditor.LookupText(null, 351887016, 3, null));
            this._tabRealizedDividendsPanel.Name = UnderlyingEditor.LookupText(null, 351887023, 4, null);
            this._tabRealizedDividendsPanel.TabItem = this._tabRealizedDividends;

            // 
            // _dgRealizedDividends
            // 
            resource.ApplyResources(this._dgRealizedDividends, IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(6, null, null, 823595161));
            this._dgRealizedDividends.Name = IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(5, null, null, 823595162);

            // 
            // _tabRealizedDividends
            // 
            this._tabRealizedDividends.AttachedControl = this._tabRealizedDividendsPanel;
            this._tabRealizedDividends.GlobalItem = false;
            this._tabRealizedDividends.Name = IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(16, 26, 1119915929, 8);
            this._tabRealizedDividends.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resource.ApplyResources(this._tabRealizedDividends, IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(14, 24, 1119916000, 2));

            // 
            // _tabControlPanel
            // 
            this._tabControlPanel.Controls.Add(this._rframePrimaryPanel);
            resource.ApplyResources(this._tabControlPanel, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246984, 8L, 12, 7));
            this._tabControlPanel.Name = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246986, 1L, 8, 5);
            this._tabControlPanel.TabItem = this._tabDividends;

            // 
            // _rframePrimaryPanel
            // 
            this._rframePrimaryPanel.CanvasColor = System.Drawing.Color.Empty;
            this._rframePrimaryPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._rframePrimaryPanel.Controls.Add(this.tableLayoutPanelDividends);
            this._rframePrimaryPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resource.ApplyResources(this._rframePrimaryPanel, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246987, 2L, 5, 1));
            this._rframePrimaryPanel.Name = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246988, 3L, 0, 6);
            this._rframePrimaryPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._rframePrimaryPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this._rframePrimaryPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this._rframePrimaryPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this._rframePrimaryPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._rframePrimaryPanel.Style.GradientAngle = 90;

            // 
            // tableLayoutPanelDividends
            // 
            this.tableLayoutPanelDividends.BackColor = DividendsEditor.ChooseColor('̼', 880);
            resource.ApplyResources(this.tableLayoutPanelDividends, frmUnderlyingInfo.DecryptString(1690285987, typeof(frmSelectFutures), null, 4));
            this.tableLayoutPanelDividends.Controls.Add(this._dgDividends, 0, 0);
            this.tableLayoutPanelDividends.Controls.Add(this._buttonAdd, 0, 1);
            this.tableLayoutPanelDividends.Controls.Add(this._buttonRemove, 1, 1);
            this.tableLayoutPanelDividends.Name = frmUnderlyingInfo.DecryptString(1690285988, typeof(frmSelectFutures.SelectionCallbacks), null, 3);

            // 
            // _dgDividends
            // 
            this._dgDividends.BackColor = AbstractPartControl.GetDefaultColor(634, 513);
            this.tableLayoutPanelDividends.SetColumnSpan(this._dgDividends, 2);
            resource.ApplyResources(this._dgDividends, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246535, 0L, 14, 8));
            this._dgDividends.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            this._dgDividends.ForeColor = IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontalSnapshot.GetStatusColor(39, '`');
            this._dgDividends.LicenseKey = "<LICENSE_KEY>";
            this._dgDividends.Name = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246542, 4L, 12, 1);
            this._dgDividends.PrimaryGrid.AllowEdit = false;
            DividendsEditor.ApplyPanelOptions(this._dgDividends.PrimaryGrid, true, 'ʴ', 743);
            IxroLio.UI.Resources.ctlStrategyHistoricalGreeksComposition.ApplyGridPanelSettings(this._dgDividends.PrimaryGrid, true, 'ŵ', 352);
            this._dgDividends.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this._dgDividends.PrimaryGrid.ColumnHeader.RowHeight = 40;
            UnderlyingEditorControl.SetGridRowHeight(this._dgDividends.PrimaryGrid, 24, 240, 155);
            this._dgDividends.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            this._dgDividends.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this._dgDividends.PrimaryGrid.GroupByRow.WatermarkText = frmUnderlyingInfo.DecryptString(1690285521, typeof(GlobalEvents.OnOpenPortfolioObjectDelegate), null, 6);
            frmEditOption.ConfigureGridPanel(this._dgDividends.PrimaryGrid, false, 'ǯ', 'ǅ');
            this._dgDividends.PrimaryGrid.ReadOnly = true;
            this._dgDividends.PrimaryGrid.RowHeaderIndexOffset = 1;
            this._dgDividends.PrimaryGrid.RowHeaderWidth = 40;
            this._dgDividends.PrimaryGrid.ShowCheckBox = false;
            this._dgDividends.PrimaryGrid.ShowDropShadow = false;
            this._dgDividends.PrimaryGrid.ShowRowGridIndex = true;
            this._dgDividends.PrimaryGrid.ShowTreeButton = false;
            this._dgDividends.PrimaryGrid.VirtualRowHeight = 24;

            // 
            // _buttonAdd
            // 
            this._buttonAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resource.ApplyResources(this._buttonAdd, frmUnderlyingInfo.DecryptString(1690285903, typeof(IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontal), null, 8));
            this._buttonAdd.Name = frmUnderlyingInfo.DecryptString(1690285894, typeof(IxroLio.UI.Controls.CtlChainPreview.ChainRow), null, 1);
            this._buttonAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._buttonAdd.Click += new System.EventHandler(this.OnAdd);

            // 
            // _buttonRemove
            // 
            this._buttonRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resource.ApplyResources(this._buttonRemove, IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(11, 10, 1119915525, 2));
            this._buttonRemove.Name = IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(13, 4, 1119915521, 6);
            this._buttonRemove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._buttonRemove.Click += new System.EventHandler(this.OnRemove);

            // 
            // _tabDividends
            // 
            this._tabDividends.AttachedControl = this._tabControlPanel;
            this._tabDividends.GlobalItem = false;
            this._tabDividends.Name = "_tabDividends";
            this._tabDividends.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resource.ApplyResources(this._tabDividends, UnderlyingEditor.LookupText(null, 351887007, 1, null));

            // 
            // _buttonOK
            // 
            this._buttonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resource.ApplyResources(this._buttonOK, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246485, 6L, 3, 4));
            this._buttonOK.Name = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246482, 9L, 7, 3);
            this._buttonOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            // 
            // _buttonCancel
            // 
            this._buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resource.ApplyResources(this._buttonCancel, frmUnderlyingInfo.DecryptString(1690285888, typeof(IxroLio.UI.Controls.CtlStrategyGreeksChart.RangeMode), null, 3));
            this._buttonCancel.Name = frmUnderlyingInfo.DecryptString(1690285888, typeof(ResourceKey), null, 3);
            this._buttonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.OnTimerTick);

            // 
            // _panelMain
            // 
            this._panelMain.CanvasColor = System.Drawing.Color.Empty;
            this._panelMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._panelMain.Controls.Add(this.tableLayoutPanel);
            this._panelMain.DisabledBackColor = System.Drawing.Color.Empty;
            resource.ApplyResources(this._panelMain, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246662, 1L, 9, 3));
            this._panelMain.Name = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246656, 13L, 5, 5);
            this._panelMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._panelMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this._panelMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this._panelMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this._panelMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._panelMain.Style.GradientAngle = 90;

            // 
            // frmEditDividends
            // 
            resource.ApplyResources(this, IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(18, 16, 1119915157, 7));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._panelMain);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246978, 2L, 8, 7);

            this.tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._tabControl)).EndInit();
            this._tabControl.ResumeLayout(false);
            this._tabRealizedDividendsPanel.ResumeLayout(false);
            this._tabControlPanel.ResumeLayout(false);
            this._rframePrimaryPanel.ResumeLayout(false);
            this.tableLayoutPanelDividends.ResumeLayout(false);
            this._panelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

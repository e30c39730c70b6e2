#region

using DevComponents.DotNetBar;

#endregion

namespace IxroLio.UI.Forms.Security_Editors
{
    partial class frmEditUnderlying
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                    this.components = null;
                }
                this.ucpGeneral?.Dispose();
                this.ucpGeneral = null;
                this.ucpOtherSettings?.Dispose();
                this.ucpOtherSettings = null;
                this.ImpliedVolatility?.Dispose();
                this.ImpliedVolatility = null;
                this.ucpDividends?.Dispose();
                this.ucpDividends = null;
                this.Underlying = null;
                this.Strategy = null;
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditUnderlying));
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.superTabControl1 = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel5 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabGeneral = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.superTabControlPanel3 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabDividends = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabIvTable = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel4 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabOtherUnderlyings = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel6 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.superTabControlPanel7 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.MenuEditUnderlying = new DevComponents.DotNetBar.ButtonX();
            this.benchmark = new DevComponents.DotNetBar.ButtonX();
            this.UInfoBody = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).BeginInit();
            this.superTabControl1.SuspendLayout();
            this.UInfoBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.superTabControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.MenuEditUnderlying, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.benchmark, 2, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // superTabControl1
            // 
            this.superTabControl1.BackColor = System.Drawing.Color.White;
            this.superTabControl1.CloseButtonOnTabsAlwaysDisplayed = false;
            this.tableLayoutPanel1.SetColumnSpan(this.superTabControl1, 3);
            // 
            // 
            // 
            this.superTabControl1.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.superTabControl1.ControlBox.MenuBox.Name = "";
            this.superTabControl1.ControlBox.Name = "";
            this.superTabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl1.ControlBox.MenuBox,
            this.superTabControl1.ControlBox.CloseBox});
            this.superTabControl1.Controls.Add(this.superTabControlPanel5);
            this.superTabControl1.Controls.Add(this.superTabControlPanel1);
            this.superTabControl1.Controls.Add(this.superTabControlPanel3);
            this.superTabControl1.Controls.Add(this.superTabControlPanel2);
            this.superTabControl1.Controls.Add(this.superTabControlPanel4);
            this.superTabControl1.Controls.Add(this.superTabControlPanel6);
            this.superTabControl1.Controls.Add(this.superTabControlPanel7);
            resources.ApplyResources(this.superTabControl1, "superTabControl1");
            this.superTabControl1.ForeColor = System.Drawing.Color.Black;
            this.superTabControl1.CloseButtonOnTabsVisible = false;
            this.superTabControl1.Name = "superTabControl1";
            this.superTabControl1.ReorderTabsEnabled = true;
            this.superTabControl1.SelectedTabIndex = 0;
            this.superTabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabGeneral,
            this.tabOtherUnderlyings,
            this.tabIvTable,
            this.tabDividends});
            this.superTabControl1.TabStyle = (DevComponents.DotNetBar.eSuperTabStyle)3;
            // 
            // superTabControlPanel5
            // 
            resources.ApplyResources(this.superTabControlPanel5, "superTabControlPanel5");
            this.superTabControlPanel5.Name = "superTabControlPanel5";
            this.superTabControlPanel5.TabItem = this.tabGeneral;
            // 
            // tabGeneral
            // 
            this.tabGeneral.AttachedControl = this.superTabControlPanel5;
            this.tabGeneral.GlobalItem = false;
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.ColorTable = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.tabGeneral, "tabGeneral");
            // 
            // superTabControlPanel1
            // 
            resources.ApplyResources(this.superTabControlPanel1, "superTabControlPanel1");
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            // 
            // superTabControlPanel3
            // 
            resources.ApplyResources(this.superTabControlPanel3, "superTabControlPanel3");
            this.superTabControlPanel3.Name = "superTabControlPanel3";
            this.superTabControlPanel3.TabItem = this.tabDividends;
            // 
            // tabDividends
            // 
            this.tabDividends.AttachedControl = this.superTabControlPanel3;
            this.tabDividends.GlobalItem = false;
            this.tabDividends.Name = "tabDividends";
            this.tabDividends.ColorTable = (DevComponents.DotNetBar.eTabItemColor)19;
            resources.ApplyResources(this.tabDividends, "tabDividends");
            // 
            // superTabControlPanel2
            // 
            resources.ApplyResources(this.superTabControlPanel2, "superTabControlPanel2");
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.TabItem = this.tabIvTable;
            // 
            // tabIvTable
            // 
            this.tabIvTable.AttachedControl = this.superTabControlPanel2;
            this.tabIvTable.GlobalItem = false;
            this.tabIvTable.Name = "tabIvTable";
            this.tabIvTable.ColorTable = (DevComponents.DotNetBar.eTabItemColor)18;
            resources.ApplyResources(this.tabIvTable, "tabIvTable");
            // 
            // superTabControlPanel4
            // 
            resources.ApplyResources(this.superTabControlPanel4, "superTabControlPanel4");
            this.superTabControlPanel4.Name = "superTabControlPanel4";
            this.superTabControlPanel4.TabItem = this.tabOtherUnderlyings;
            // 
            // tabOtherUnderlyings
            // 
            this.tabOtherUnderlyings.AttachedControl = this.superTabControlPanel4;
            this.tabOtherUnderlyings.GlobalItem = false;
            this.tabOtherUnderlyings.Name = "tabOtherUnderlyings";
            this.tabOtherUnderlyings.ColorTable = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.tabOtherUnderlyings, "tabOtherUnderlyings");
            // 
            // superTabControlPanel6
            // 
            resources.ApplyResources(this.superTabControlPanel6, "superTabControlPanel6");
            this.superTabControlPanel6.Name = "superTabControlPanel6";
            // 
            // superTabControlPanel7
            // 
            resources.ApplyResources(this.superTabControlPanel7, "superTabControlPanel7");
            this.superTabControlPanel7.Name = "superTabControlPanel7";
            // 
            // MenuEditUnderlying
            // 
            this.MenuEditUnderlying.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.MenuEditUnderlying.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.MenuEditUnderlying, "MenuEditUnderlying");
            this.MenuEditUnderlying.Name = "MenuEditUnderlying";
            this.MenuEditUnderlying.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this.MenuEditUnderlying.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // benchmark
            // 
            this.benchmark.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.benchmark.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.benchmark, "benchmark");
            this.benchmark.Name = "benchmark";
            this.benchmark.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this.benchmark.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // UInfoBody
            // 
            this.UInfoBody.CanvasColor = System.Drawing.Color.Empty;
            this.UInfoBody.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this.UInfoBody.Controls.Add(this.tableLayoutPanel1);
            this.UInfoBody.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.UInfoBody, "UInfoBody");
            this.UInfoBody.Name = "UInfoBody";
            this.UInfoBody.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.UInfoBody.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.UInfoBody.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.UInfoBody.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.UInfoBody.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.UInfoBody.Style.GradientAngle = 90;
            // 
            // frmEditUnderlying
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.UInfoBody);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "frmEditUnderlying";
            this.Shown += new System.EventHandler(this.frmForwardEditor_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).EndInit();
            this.superTabControl1.ResumeLayout(false);
            this.UInfoBody.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion



        #region components

        private System.ComponentModel.IContainer components = null;
        
        #endregion

        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private SuperTabControl superTabControl1;
        private SuperTabControlPanel superTabControlPanel1;
        private SuperTabControlPanel superTabControlPanel2;
        private SuperTabControlPanel superTabControlPanel3;
        private SuperTabControlPanel superTabControlPanel4;
        private SuperTabControlPanel superTabControlPanel5;
        private SuperTabControlPanel superTabControlPanel6;
        private SuperTabControlPanel superTabControlPanel7;
        private SuperTabItem tabGeneral;
        private SuperTabItem tabOtherUnderlyings;
        private SuperTabItem tabIvTable;
        private SuperTabItem tabDividends;
        private ButtonX MenuEditUnderlying;
        private ButtonX benchmark;
        private PanelEx UInfoBody;
    }
}

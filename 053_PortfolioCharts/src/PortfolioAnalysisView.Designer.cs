namespace PortfolioCharts
{
    partial class PortfolioAnalysisView
    {
        #region Private methods

        private void InitializeComponent()
        {
            this.tabPortfolio = new DevComponents.DotNetBar.SuperTabControl();
            this.portfolioPairsTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel3 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabtemsimulation = new DevComponents.DotNetBar.SuperTabItem();
            this.portfolioPanelControl1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            ((System.ComponentModel.ISupportInitialize)(this.tabPortfolio)).BeginInit();
            this.tabPortfolio.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPortfolio
            // 
            this.tabPortfolio.ControlBox.CloseBox.Name = "superTabControlCloseButton";
            this.tabPortfolio.ControlBox.MenuBox.Name = "";
            this.tabPortfolio.ControlBox.Name = "30";
            this.tabPortfolio.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabPortfolio.ControlBox.MenuBox,
            this.tabPortfolio.ControlBox.CloseBox});
            this.tabPortfolio.Controls.Add(this.portfolioPanelControl1);
            this.tabPortfolio.Controls.Add(this.superTabControlPanel3);
            this.tabPortfolio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPortfolio.Location = new System.Drawing.Point(0, 0);
            this.tabPortfolio.Name = "tabPortfolio";
            this.tabPortfolio.ReorderTabsEnabled = true;
            this.tabPortfolio.SelectedTabFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tabPortfolio.SelectedTabIndex = 1;
            this.tabPortfolio.Size = new System.Drawing.Size(933, 538);
            this.tabPortfolio.TabFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPortfolio.TabIndex = 0;
            this.tabPortfolio.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.portfolioPairsTabItem,
            this.tabtemsimulation});
            this.tabPortfolio.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            this.tabPortfolio.Text = "tabPortfolio";
            // 
            // portfolioPairsTabItem
            // 
            this.portfolioPairsTabItem.AttachedControl = this.superTabControlPanel3;
            this.portfolioPairsTabItem.GlobalItem = false;
            this.portfolioPairsTabItem.Name = "portfolioshortcut";
            this.portfolioPairsTabItem.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Tan;
            this.portfolioPairsTabItem.Text = "Portfolio";
            // 
            // superTabControlPanel3
            // 
            this.superTabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel3.Location = new System.Drawing.Point(0, 25);
            this.superTabControlPanel3.Name = "superTabControlPanel3";
            this.superTabControlPanel3.Size = new System.Drawing.Size(933, 513);
            this.superTabControlPanel3.TabIndex = 1;
            this.superTabControlPanel3.TabItem = this.portfolioPairsTabItem;
            // 
            // tabtemsimulation
            // 
            this.tabtemsimulation.AttachedControl = this.portfolioPanelControl1;
            this.tabtemsimulation.GlobalItem = false;
            this.tabtemsimulation.Name = "superTabItem1";
            this.tabtemsimulation.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.LemonMist;
            this.tabtemsimulation.Text = "Running Hedge";
            // 
            // portfolioPanelControl1
            // 
            this.portfolioPanelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.portfolioPanelControl1.Location = new System.Drawing.Point(0, 25);
            this.portfolioPanelControl1.Name = "superTabControlPanel1";
            this.portfolioPanelControl1.Size = new System.Drawing.Size(933, 513);
            this.portfolioPanelControl1.TabIndex = 0;
            this.portfolioPanelControl1.TabItem = this.tabtemsimulation;
            // 
            // PortfolioAnalysisView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabPortfolio);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PortfolioAnalysisView";
            this.Size = new System.Drawing.Size(933, 538);
            ((System.ComponentModel.ISupportInitialize)(this.tabPortfolio)).EndInit();
            this.tabPortfolio.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Components

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Controls

        private DevComponents.DotNetBar.SuperTabControl tabPortfolio;
        private DevComponents.DotNetBar.SuperTabControlPanel portfolioPanelControl1;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel3;
        private DevComponents.DotNetBar.SuperTabItem portfolioPairsTabItem;
        private DevComponents.DotNetBar.SuperTabItem tabtemsimulation;
        
        #endregion
    }
}

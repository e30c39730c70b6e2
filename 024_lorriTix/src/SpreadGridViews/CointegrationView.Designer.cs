namespace SpreadGridViews
{
	partial class CointegrationView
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
			this.pMainPanel = new DevComponents.DotNetBar.PanelEx();
			this.cCointegratedPairs = new beeUI.beeSuperGrid();
			this.pTradeLimitPrice = new System.Windows.Forms.ContextMenuStrip();
			this.mTradeLimitPriceLast = new System.Windows.Forms.ToolStripMenuItem();
			this.mTradeLimitPriceAsk = new System.Windows.Forms.ToolStripMenuItem();
			this.mTradeLimitPriceBid = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuTradeLimitPriceAbsoluteLast = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuTradeLimitPriceAbsolute = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuTradeLimitPriceAbsoluteAsk = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuTradeLimitPriceAbsoluteBid = new System.Windows.Forms.ToolStripMenuItem();
			this.pMainPanel.SuspendLayout();
			this.pTradeLimitPrice.SuspendLayout();
			this.SuspendLayout();
			// 
			// pMainPanel
			// 
			this.pMainPanel.CanvasColor = System.Drawing.Color.Empty;
			this.pMainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pMainPanel.Controls.Add(this.cCointegratedPairs);
			this.pMainPanel.DisabledBackColor = System.Drawing.Color.Empty;
			this.pMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pMainPanel.Location = new System.Drawing.Point(0, 0);
			this.pMainPanel.Name = "pMainPanel";
			this.pMainPanel.Size = new System.Drawing.Size(730, 437);
			this.pMainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pMainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pMainPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pMainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pMainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pMainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pMainPanel.Style.GradientAngle = 90;
			this.pMainPanel.TabIndex = 0;
			// 
			// cCointegratedPairs
			// 
			this.cCointegratedPairs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cCointegratedPairs.Location = new System.Drawing.Point(0, 0);
			this.cCointegratedPairs.Name = "cCointegratedPairs";
			// 
			// 
			// 
			this.cCointegratedPairs.PrimaryGrid.AllowRowHeaderResize = true;
			this.cCointegratedPairs.PrimaryGrid.ShowRowGridIndex = true;
			this.cCointegratedPairs.PrimaryGrid.ShowTreeButtons = false;
			this.cCointegratedPairs.Size = new System.Drawing.Size(730, 437);
			this.cCointegratedPairs.TabIndex = 0;
			// 
			// pTradeLimitPrice
			// 
			this.pTradeLimitPrice.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mTradeLimitPriceLast,
            this.mTradeLimitPriceAsk,
            this.mTradeLimitPriceBid,
            this.cmnuTradeLimitPriceAbsoluteLast,
            this.cmnuTradeLimitPriceAbsolute,
            this.cmnuTradeLimitPriceAbsoluteAsk,
            this.cmnuTradeLimitPriceAbsoluteBid});
			this.pTradeLimitPrice.Name = "cmnuTradeLimitPrice";
			this.pTradeLimitPrice.Size = new System.Drawing.Size(143, 158);
			// 
			// mTradeLimitPriceLast
			// 
			this.mTradeLimitPriceLast.Name = "mTradeLimitPriceLast";
			this.mTradeLimitPriceLast.Size = new System.Drawing.Size(142, 22);
			this.mTradeLimitPriceLast.Text = "Last";
			// 
			// mTradeLimitPriceAsk
			// 
			this.mTradeLimitPriceAsk.Name = "mTradeLimitPriceAsk";
			this.mTradeLimitPriceAsk.Size = new System.Drawing.Size(142, 22);
			this.mTradeLimitPriceAsk.Text = "Ask";
			// 
			// mTradeLimitPriceBid
			// 
			this.mTradeLimitPriceBid.Name = "mTradeLimitPriceBid";
			this.mTradeLimitPriceBid.Size = new System.Drawing.Size(142, 22);
			this.mTradeLimitPriceBid.Text = "Bid";
			// 
			// cmnuTradeLimitPriceAbsoluteLast
			// 
			this.cmnuTradeLimitPriceAbsoluteLast.Name = "cmnuTradeLimitPriceAbsoluteLast";
			this.cmnuTradeLimitPriceAbsoluteLast.Size = new System.Drawing.Size(142, 22);
			this.cmnuTradeLimitPriceAbsoluteLast.Text = "Last";
			// 
			// cmnuTradeLimitPriceAbsolute
			// 
			this.cmnuTradeLimitPriceAbsolute.Name = "cmnuTradeLimitPriceAbsolute";
			this.cmnuTradeLimitPriceAbsolute.Size = new System.Drawing.Size(142, 22);
			this.cmnuTradeLimitPriceAbsolute.Text = "Absolute";
			// 
			// cmnuTradeLimitPriceAbsoluteAsk
			// 
			this.cmnuTradeLimitPriceAbsoluteAsk.Name = "cmnuTradeLimitPriceAbsoluteAsk";
			this.cmnuTradeLimitPriceAbsoluteAsk.Size = new System.Drawing.Size(142, 22);
			this.cmnuTradeLimitPriceAbsoluteAsk.Text = "Ask";
			// 
			// cmnuTradeLimitPriceAbsoluteBid
			// 
			this.cmnuTradeLimitPriceAbsoluteBid.Name = "cmnuTradeLimitPriceAbsoluteBid";
			this.cmnuTradeLimitPriceAbsoluteBid.Size = new System.Drawing.Size(142, 22);
			this.cmnuTradeLimitPriceAbsoluteBid.Text = "Bid";
			// 
			// CointegrationView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pMainPanel);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "TCointegrationView";
			this.Size = new System.Drawing.Size(730, 437);
			this.pMainPanel.ResumeLayout(false);
			this.pTradeLimitPrice.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private DevComponents.DotNetBar.PanelEx pMainPanel;
		private beeUI.beeSuperGrid cCointegratedPairs;
		private System.Windows.Forms.ContextMenuStrip pTradeLimitPrice;
		private System.Windows.Forms.ToolStripMenuItem mTradeLimitPriceLast;
		private System.Windows.Forms.ToolStripMenuItem mTradeLimitPriceAsk;
		private System.Windows.Forms.ToolStripMenuItem mTradeLimitPriceBid;
		private System.Windows.Forms.ToolStripMenuItem cmnuTradeLimitPriceAbsolute;
		private System.Windows.Forms.ToolStripMenuItem cmnuTradeLimitPriceAbsoluteLast;
		private System.Windows.Forms.ToolStripMenuItem cmnuTradeLimitPriceAbsoluteAsk;
		private System.Windows.Forms.ToolStripMenuItem cmnuTradeLimitPriceAbsoluteBid;
	}
}

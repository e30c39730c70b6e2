using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using beeUI;

namespace SearchPanels
{
	partial class SearchBriefPanel
	{
		#region Component Designer generated code

		private void InitializeComponent()
		{
            this.tblArticles = new beeUI.beeTableLayoutPanel();
            this.lblWordList = new System.Windows.Forms.Label();
            this.tbWordList = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnRemoveDB = new DevComponents.DotNetBar.ButtonX();
            this.listControls.ActionButton = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tblArticles.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblArticles
            // 
            this.tblArticles.BackColor = System.Drawing.Color.Transparent;
            this.tblArticles.ColumnCount = 2;
            this.tblArticles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblArticles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblArticles.Controls.Add(this.lblWordList, 0, 0);
            this.tblArticles.Controls.Add(this.tbWordList, 0, 1);
            this.tblArticles.Controls.Add(this.btnRemoveDB, 0, 3);
            this.tblArticles.Controls.Add(this.listControls.ActionButton, 1, 3);
            this.tblArticles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblArticles.Location = new System.Drawing.Point(0, 0);
            this.tblArticles.Name = "tblArticles";
            this.tblArticles.RowCount = 4;
            this.tblArticles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tblArticles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblArticles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tblArticles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tblArticles.Size = new System.Drawing.Size(320, 180);
            this.tblArticles.TabIndex = 0;
            // 
            // lblWordList
            // 
            this.lblWordList.AutoSize = true;
            this.tblArticles.SetColumnSpan(this.lblWordList, 2);
            this.lblWordList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWordList.Location = new System.Drawing.Point(3, 0);
            this.lblWordList.Name = "lblWordList";
            this.lblWordList.Size = new System.Drawing.Size(314, 22);
            this.lblWordList.TabIndex = 1;
            this.lblWordList.Text = "Data Feeds";
            this.lblWordList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbWordList
            // 
            this.tbWordList.Border.Class = "TextBoxBorder";
            this.tbWordList.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tblArticles.SetColumnSpan(this.tbWordList, 2);
            this.tbWordList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbWordList.Location = new System.Drawing.Point(3, 25);
            this.tbWordList.Multiline = true;
            this.tbWordList.Name = "tbWordList";
            this.tbWordList.PreventEnterBeep = true;
            this.tbWordList.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbWordList.Size = new System.Drawing.Size(314, 116);
            this.tbWordList.TabIndex = 41;
            // 
            // btnRemoveDB
            // 
            this.btnRemoveDB.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRemoveDB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRemoveDB.Location = new System.Drawing.Point(3, 155);
            this.btnRemoveDB.Name = "btnRemoveDB";
            this.btnRemoveDB.Size = new System.Drawing.Size(154, 22);
            this.btnRemoveDB.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnRemoveDB.TabIndex = 42;
            this.btnRemoveDB.Text = "Remove...";
            this.btnRemoveDB.Click += new System.EventHandler(this.RemoveDB_Click);
            // 
            // txtDrillDown
            // 
            this.listControls.ActionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.listControls.ActionButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listControls.ActionButton.Location = new System.Drawing.Point(163, 155);
            this.listControls.ActionButton.Name = "txtDrillDown";
            this.listControls.ActionButton.Size = new System.Drawing.Size(154, 22);
            this.listControls.ActionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.listControls.ActionButton.TabIndex = 43;
            this.listControls.ActionButton.Text = "Add...";
            this.listControls.ActionButton.Click += new System.EventHandler(this.OpenDBFeedBrowse_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tblArticles);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(320, 180);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 42;
            // 
            // SearchBriefPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CtlCollectionEditor";
            this.Size = new System.Drawing.Size(320, 180);
            this.tblArticles.ResumeLayout(false);
            this.tblArticles.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}

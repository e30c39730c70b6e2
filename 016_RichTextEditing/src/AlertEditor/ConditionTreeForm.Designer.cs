using System;
using System.ComponentModel;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

namespace AlertEditor
{
	partial class ConditionTreeForm
	{
		/// <summary>
		/// Disposes resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
				if(this.components != null)
					this.components.Dispose();
			base.Dispose(disposing);
		}

		#region General
		void InitializeComponent()
		{
			this.beeTableLayoutPanel3 = new beeUI.beeTableLayoutPanel();
			this.label2 = new System.Windows.Forms.Label();
			this.treeViewEx1 = new Nevron.UI.WinForm.Controls.NTreeViewEx();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
			this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
			this.beeTableLayoutPanel3.SuspendLayout();
			this.panelEx1.SuspendLayout();
			this.SuspendLayout();

			// tableLayoutPanel3
			this.beeTableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
			this.beeTableLayoutPanel3.ColumnCount = 5;
			this.beeTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
			this.beeTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.beeTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.beeTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.beeTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
			this.beeTableLayoutPanel3.Controls.Add(this.label2, 1, 3);
			this.beeTableLayoutPanel3.Controls.Add(this.treeViewEx1, 1, 1);
			this.beeTableLayoutPanel3.Controls.Add(this.buttonX1, 2, 3);
			this.beeTableLayoutPanel3.Controls.Add(this.buttonX2, 3, 3);
			this.beeTableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.beeTableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
			this.beeTableLayoutPanel3.Name = "tableLayoutPanel3";
			this.beeTableLayoutPanel3.RowCount = 5;
			this.beeTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
			this.beeTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.beeTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
			this.beeTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.beeTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
			this.beeTableLayoutPanel3.Size = new System.Drawing.Size(584, 562);
			this.beeTableLayoutPanel3.TabIndex = 0;

			// label2
			this.label2.AutoSize = true;
			this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label2.Location = new System.Drawing.Point(11, 526);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(362, 28);
			this.label2.TabIndex = 31;
			this.label2.Text = "Most of times changes will be enough if you just press the arrow keys, delete or \"end\"!";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.beeTableLayoutPanel3.SetColumnSpan(this.treeViewEx1, 3);

			// treeViewEx1
			this.treeViewEx1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewEx1.DragDropMode = Nevron.UI.WinForm.Controls.ItemDragDropMode.Reorder;
			this.treeViewEx1.Location = new System.Drawing.Point(11, 11);
			this.treeViewEx1.Name = "treeViewEx1";
			this.treeViewEx1.Size = new System.Drawing.Size(562, 504);
			this.treeViewEx1.TabIndex = 10;
			this.treeViewEx1.Text = "";
			this.treeViewEx1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewEx1_KeyDown);

			// panelEx1
			this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.beeTableLayoutPanel3);
			this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEx1.Location = new System.Drawing.Point(0, 0);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(584, 562);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 32;

			// 
			// buttonX1
			// 
			this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonX1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonX1.Location = new System.Drawing.Point(379, 529);
			this.buttonX1.Name = "buttonX1";
			this.buttonX1.Size = new System.Drawing.Size(94, 22);
			this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonX1.TabIndex = 32;
			this.buttonX1.Text = "OK";
			this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
			//
			// buttonX2
			// 
			this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonX2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonX2.Location = new System.Drawing.Point(479, 529);
			this.buttonX2.Name = "buttonX2";
			this.buttonX2.Size = new System.Drawing.Size(94, 22);
			this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonX2.TabIndex = 33;
			this.buttonX2.Text = "Cancel";
			this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click);

			AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = AutoScaleMode.Font;

			ClientSize = new System.Drawing.Size(584, 562);

			Controls.Add(this.panelEx1);

			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(300, 200);

			this.Name = "CodeExpert";
			this.StartPosition = FormStartPosition.CenterScreen;

			this.Text = "Условия";

			this.beeTableLayoutPanel3.ResumeLayout(false);
			this.beeTableLayoutPanel3.PerformLayout();
			this.panelEx1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Generated Fields
		private System.ComponentModel.IContainer components = null;
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private System.Windows.Forms.Label label2;
		private beeUI.beeTableLayoutPanel beeTableLayoutPanel3;
		#endregion
	}
}

#nullable disable
namespace App.LegFilters
{
	internal partial class SearchLegEditor2
	{
		private System.ComponentModel.IContainer components = null;
		private global::beeUI.beeTableLayoutPanel tableLayoutPanel1;
		private global::System.Windows.Forms.Label lblType;
		private global::System.Windows.Forms.Label lSymbolNote;
		internal global::System.Windows.Forms.Label captionLabel;
		private global::System.Windows.Forms.Label lblTypeOption;
		private global::DevComponents.DotNetBar.Controls.ComboBoxEx nSell;
		private global::DevComponents.Editors.IntegerInput udQuantity;
		private global::DevComponents.DotNetBar.Controls.ComboBoxEx CbTypeOption;
		private global::DevComponents.DotNetBar.PanelEx panelEx1;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchLegEditor2));
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.tableLayoutPanel1 = new global::beeUI.beeTableLayoutPanel();
			this.lblType = new global::System.Windows.Forms.Label();
			this.lSymbolNote = new global::System.Windows.Forms.Label();
			this.lblTypeOption = new global::System.Windows.Forms.Label();
			this.captionLabel = new global::System.Windows.Forms.Label();
			this.nSell = new global::DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.udQuantity = new global::DevComponents.Editors.IntegerInput();
			this.CbTypeOption = new global::DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.panelEx1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.udQuantity).BeginInit();
			base.SuspendLayout();

			// panelEx1
			this.panelEx1.CanvasColor = global::System.Drawing.Color.Empty;
			this.panelEx1.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.tableLayoutPanel1);
			this.panelEx1.DisabledBackColor = global::System.Drawing.Color.Empty;
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Style.Alignment = global::System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;

			// tableLayoutPanel1
			this.tableLayoutPanel1.BackColor = global::System.Drawing.Color.Transparent;
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.lblType, 1, 5);
			this.tableLayoutPanel1.Controls.Add(this.lSymbolNote, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.captionLabel, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblTypeOption, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.nSell, 2, 3);
			this.tableLayoutPanel1.Controls.Add(this.udQuantity, 2, 4);
			this.tableLayoutPanel1.Controls.Add(this.CbTypeOption, 2, 5);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";

			// lblType
			resources.ApplyResources(this.lblType, "lblType");
			this.lblType.Name = "lblType";

			// lSymbolNote
			resources.ApplyResources(this.lSymbolNote, "lSymbolNote");
			this.lSymbolNote.Name = "lSymbolNote";

			// captionLabel
			resources.ApplyResources(this.captionLabel, "lblMetricType");
			this.tableLayoutPanel1.SetColumnSpan(this.captionLabel, 2);
			this.captionLabel.Name = "lblMetricType";

			// lblTypeOption
			resources.ApplyResources(this.lblTypeOption, "lblTypeOption");
			this.lblTypeOption.Name = "lblTypeOption";

			// nSell
			resources.ApplyResources(this.nSell, "nSell");
			this.nSell.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.nSell.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.nSell.FormattingEnabled = true;
			this.nSell.Name = "nSell";
			this.nSell.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			// udQuantity
			this.udQuantity.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.udQuantity.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
			resources.ApplyResources(this.udQuantity, "udQuantity");
			this.udQuantity.Name = "udQuantity";
			this.udQuantity.ShowUpDown = true;

			// CbTypeOption
			resources.ApplyResources(this.CbTypeOption, "CbTypeOption");
			this.CbTypeOption.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.CbTypeOption.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CbTypeOption.FormattingEnabled = true;
			this.CbTypeOption.Name = "CbTypeOption";
			this.CbTypeOption.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.CbTypeOption.SelectedIndexChanged += new System.EventHandler(this.OnTypeSelectedIndexChanged);

			// SearchLegEditor2
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.panelEx1);
			this.DoubleBuffered = true;
			this.Name = "CtlSimpleLeg";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)this.udQuantity).EndInit();
			this.panelEx1.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}

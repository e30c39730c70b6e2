using IxroLio.Search.Engine;

namespace App.Search.OptionDelta
{
    partial class ExpiryLegEditor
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
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpiryLegEditor));
            this.mainLayout = new beeUI.beeTableLayoutPanel();
            this.lblCombo = new System.Windows.Forms.Label();
            this.lblExpiryOperator = new System.Windows.Forms.Label();
            this.lblNumOffset = new System.Windows.Forms.Label();
            this.expiryOperator = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.combo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.numOffset = new DevComponents.Editors.IntegerInput();
            this.buttonApply = new DevComponents.DotNetBar.ButtonX();
            this.buttonDelete = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOffset)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainLayout
            // 
            this.mainLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mainLayout, "mainLayout");
            this.mainLayout.Controls.Add(this.lblCombo, 0, 1);
            this.mainLayout.Controls.Add(this.lblExpiryOperator, 0, 0);
            this.mainLayout.Controls.Add(this.lblNumOffset, 0, 2);
            this.mainLayout.Controls.Add(this.expiryOperator, 1, 0);
            this.mainLayout.Controls.Add(this.combo, 1, 1);
            this.mainLayout.Controls.Add(this.numOffset, 1, 2);
            this.mainLayout.Controls.Add(this.buttonApply, 0, 4);
            this.mainLayout.Controls.Add(this.buttonDelete, 1, 4);
            this.mainLayout.Name = "mainLayout";
            // 
            // lblCombo
            // 
            resources.ApplyResources(this.lblCombo, "lblCombo");
            this.lblCombo.Name = "lblCombo";
            this.toolTip.SetToolTip(this.lblCombo, resources.GetString("lblCombo.ToolTip"));
            // 
            // lblExpiryOperator
            // 
            resources.ApplyResources(this.lblExpiryOperator, "lblExpiryOperator");
            this.lblExpiryOperator.Name = "lblExpiryOperator";
            this.toolTip.SetToolTip(this.lblExpiryOperator, resources.GetString("lblExpiryOperator.ToolTip"));
            // 
            // lblNumOffset
            // 
            resources.ApplyResources(this.lblNumOffset, "lblNumOffset");
            this.lblNumOffset.Name = "lblNumOffset";
            this.toolTip.SetToolTip(this.lblNumOffset, resources.GetString("lblNumOffset.ToolTip"));
            // 
            // expiryOperator
            // 
            this.expiryOperator.DisplayMember = "Text";
            resources.ApplyResources(this.expiryOperator, "expiryOperator");
            this.expiryOperator.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.expiryOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.expiryOperator.FormattingEnabled = true;
            this.expiryOperator.Name = "expiryOperator";
            this.expiryOperator.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolTip.SetToolTip(this.expiryOperator, resources.GetString("comboSearchOperator.ToolTip"));
            // 
            // combo
            // 
            this.combo.DisplayMember = "Text";
            resources.ApplyResources(this.combo, "combo");
            this.combo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo.FormattingEnabled = true;
            this.combo.Name = "combo";
            this.combo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolTip.SetToolTip(this.combo, resources.GetString("combo.ToolTip"));
            // 
            // numOffset
            // 
            // 
            // 
            // 
            this.numOffset.BackgroundStyle.Class = "DateTimeInputBackground";
            this.numOffset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.numOffset.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.numOffset, "numOffset");
            this.numOffset.Name = "numOffset";
            this.numOffset.ShowUpDown = true;
            this.toolTip.SetToolTip(this.numOffset, resources.GetString("numOffset.ToolTip"));
            // 
            // buttonApply
            // 
            this.buttonApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonApply, "buttonApply");
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonApply.Click += new System.EventHandler(this.Apply);
            // 
            // buttonDelete
            // 
            this.buttonDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonDelete.Click += new System.EventHandler(this.Delete);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.mainLayout);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // ExpiryLegEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.Name = "CtlSearchEventBased";
            this.mainLayout.ResumeLayout(false);
            this.mainLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOffset)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private beeUI.beeTableLayoutPanel mainLayout;
        private System.Windows.Forms.ToolTip toolTip;
        private DevComponents.DotNetBar.Controls.ComboBoxEx expiryOperator;
        private DevComponents.DotNetBar.Controls.ComboBoxEx combo;
        private DevComponents.Editors.IntegerInput numOffset;
        private System.Windows.Forms.Label lblExpiryOperator;
        private System.Windows.Forms.Label lblCombo;
        private System.Windows.Forms.Label lblNumOffset;
        private DevComponents.DotNetBar.ButtonX buttonApply;
        private DevComponents.DotNetBar.ButtonX buttonDelete;
        private DevComponents.DotNetBar.PanelEx panelEx1;
    }
}

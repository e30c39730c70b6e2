#pragma warning disable 1591
#pragma warning disable 618

namespace SymbolGrid
{
    partial class OrderEntryPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(OrderEntryPanel));
            this.panel = new DevComponents.DotNetBar.PanelEx();
            this.tableLayout = new beeUI.beeTableLayoutPanel();
            this.controls.TitleLabel = new System.Windows.Forms.Label();
            this.controls.PriceLabel = new System.Windows.Forms.Label();
            this.controls.QuantityLabel = new System.Windows.Forms.Label();
            this.controls.TotalLabel = new System.Windows.Forms.Label();
            this.controls.NoteLabel = new System.Windows.Forms.Label();
            this.controls.BidInput = new beeUI.beeDoubleInput();
            this.controls.AskInput = new beeUI.beeDoubleInput();
            this.controls.SideCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.controls.TypeCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.okButton = new DevComponents.DotNetBar.ButtonX();
            this.controls.SubmitButton = new DevComponents.DotNetBar.ButtonX();
            this.controls.CommentBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.panel.SuspendLayout();
            this.tableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.controls.BidInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controls.AskInput)).BeginInit();
            this.SuspendLayout();
            //
            // panel
            //
            this.panel.CanvasColor = System.Drawing.Color.Empty;
            this.panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel.Controls.Add(this.tableLayout);
            this.panel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panel, "ႨႰ");
            this.panel.Name = "ႨႰ";
            this.panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel.Style.GradientAngle = 90;
            //
            // tableLayout
            //
            this.tableLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayout, "ႨႠ");
            this.tableLayout.Controls.Add(this.controls.TitleLabel, 0, 1);
            this.tableLayout.Controls.Add(this.controls.PriceLabel, 0, 4);
            this.tableLayout.Controls.Add(this.controls.QuantityLabel, 0, 3);
            this.tableLayout.Controls.Add(this.controls.TotalLabel, 0, 2);
            this.tableLayout.Controls.Add(this.controls.NoteLabel, 0, 5);
            this.tableLayout.Controls.Add(this.controls.BidInput, 1, 2);
            this.tableLayout.Controls.Add(this.controls.AskInput, 1, 3);
            this.tableLayout.Controls.Add(this.controls.SideCombo, 1, 4);
            this.tableLayout.Controls.Add(this.controls.TypeCombo, 1, 5);
            this.tableLayout.Controls.Add(this.okButton, 2, 7);
            this.tableLayout.Controls.Add(this.controls.SubmitButton, 3, 7);
            this.tableLayout.Controls.Add(this.controls.CommentBox, 1, 1);
            this.tableLayout.Name = "ႨႠ";
            // 
            // TitleLabel
            // 
            resources.ApplyResources(this.controls.TitleLabel, "ႨႳ");
            this.controls.TitleLabel.Name = "ႨႳ";
            // 
            // PriceLabel
            // 
            resources.ApplyResources(this.controls.PriceLabel, "Ⴐ");
            this.controls.PriceLabel.Name = "Ⴐ";
            // 
            // QuantityLabel
            // 
            resources.ApplyResources(this.controls.QuantityLabel, "Ⴍ");
            this.controls.QuantityLabel.Name = "Ⴍ";
            // 
            // TotalLabel
            // 
            resources.ApplyResources(this.controls.TotalLabel, "Ⴄ");
            this.controls.TotalLabel.Name = "Ⴄ";
            // 
            // NoteLabel
            // 
            resources.ApplyResources(this.controls.NoteLabel, "Ⴈ");
            this.controls.NoteLabel.Name = "Ⴈ";
            // 
            // BidInput
            // 
            // 
            // 
            // 
            this.controls.BidInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.controls.BidInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.BidInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayout.SetColumnSpan(this.controls.BidInput, 3);
            this.controls.BidInput.DisplayFormat = "#.#### ";
            resources.ApplyResources(this.controls.BidInput, "Ⴗ");
            this.controls.BidInput.Increment = 1D;
            this.controls.BidInput.MinValue = 0D;
            this.controls.BidInput.Name = "Ⴗ";
            this.controls.BidInput.ShowUpDown = true;
            this.controls.BidInput.Value = 1D;
            this.controls.BidInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Instant;
            // 
            // AskInput
            // 
            // 
            // 
            // 
            this.controls.AskInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.controls.AskInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.AskInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayout.SetColumnSpan(this.controls.AskInput, 3);
            this.controls.AskInput.DisplayFormat = "#.#### ";
            resources.ApplyResources(this.controls.AskInput, "Ⴀ");
            this.controls.AskInput.Increment = 1D;
            this.controls.AskInput.MinValue = 0D;
            this.controls.AskInput.Name = "Ⴀ";
            this.controls.AskInput.ShowUpDown = true;
            this.controls.AskInput.Value = 1D;
            this.controls.AskInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Instant;
            // 
            // SideCombo
            // 
            this.tableLayout.SetColumnSpan(this.controls.SideCombo, 3);
            this.controls.SideCombo.DisplayMember = "Text";
            resources.ApplyResources(this.controls.SideCombo, "Ⴜ");
            this.controls.SideCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.controls.SideCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.controls.SideCombo.FormattingEnabled = true;
            this.controls.SideCombo.Name = "Ⴜ";
            this.controls.SideCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // TypeCombo
            // 
            this.tableLayout.SetColumnSpan(this.controls.TypeCombo, 3);
            this.controls.TypeCombo.DisplayMember = "Text";
            resources.ApplyResources(this.controls.TypeCombo, "ႣႥ");
            this.controls.TypeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.controls.TypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.controls.TypeCombo.FormattingEnabled = true;
            this.controls.TypeCombo.Name = "ႣႥ";
            this.controls.TypeCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // okButton
            // 
            this.okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.okButton, "ႠႰ");
            this.okButton.Name = "ႠႰ";
            this.okButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // SubmitButton
            // 
            this.controls.SubmitButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.controls.SubmitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.controls.SubmitButton, "ႣႣ");
            this.controls.SubmitButton.Name = "ႣႣ";
            this.controls.SubmitButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // CommentBox
            // 
            // 
            // 
            // 
            this.controls.CommentBox.Border.Class = "TextBoxBorder";
            this.controls.CommentBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayout.SetColumnSpan(this.controls.CommentBox, 3);
            resources.ApplyResources(this.controls.CommentBox, "ႣႳ");
            this.controls.CommentBox.Name = "ႣႳ";
            this.controls.CommentBox.PreventEnterBeep = true;
            // 
            // OrderEntryPanel
            // 
            resources.ApplyResources(this, "ႨႨႶ");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.DoubleBuffered = true;
            this.Name = "ႨႨႶ";
            this.panel.ResumeLayout(false);
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.controls.BidInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controls.AskInput)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.PanelEx panel;
        private beeUI.beeTableLayoutPanel tableLayout;
        private DevComponents.DotNetBar.ButtonX okButton;
    }
}

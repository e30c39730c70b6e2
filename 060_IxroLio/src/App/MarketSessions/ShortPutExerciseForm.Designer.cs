namespace App.MarketSessions
{
	partial class ShortPutExerciseForm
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
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
		    base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShortPutExerciseForm));
            this.PNL1 = new DevComponents.DotNetBar.PanelEx();
            this.TBLCTL1 = new beeUI.beeTableLayoutPanel();
            this.label_quantity = new System.Windows.Forms.Label();
            this.label_deposit = new System.Windows.Forms.Label();
            this.DND_Underlying = new beeUI.beeDoubleInput();
            this.BTN_ok = new DevComponents.DotNetBar.ButtonX();
            this.BTN_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.PNL1.SuspendLayout();
            this.TBLCTL1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DND_Underlying)).BeginInit();
            this.SuspendLayout();
            // 
            // PNL1
            // 
            this.PNL1.CanvasColor = System.Drawing.Color.Empty;
            this.PNL1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PNL1.Controls.Add(this.TBLCTL1);
            this.PNL1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.PNL1, "PNL1");
            this.PNL1.Name = "PNL1";
            this.PNL1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.PNL1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PNL1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.PNL1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PNL1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PNL1.Style.GradientAngle = 90;
            // 
            // TBLCTL1
            // 
            resources.ApplyResources(this.TBLCTL1, "TBLCTL1");
            this.TBLCTL1.Controls.Add(this.label_quantity, 0, 0);
            this.TBLCTL1.Controls.Add(this.label_deposit, 0, 2);
            this.TBLCTL1.Controls.Add(this.DND_Underlying, 1, 2);
            this.TBLCTL1.Controls.Add(this.BTN_ok, 1, 4);
            this.TBLCTL1.Controls.Add(this.BTN_Cancel, 2, 4);
            this.TBLCTL1.Name = "TBLCTL1";
            // 
            // label_quantity
            // 
            resources.ApplyResources(this.label_quantity, "label_quantity");
            this.TBLCTL1.SetColumnSpan(this.label_quantity, 3);
            this.label_quantity.Name = "label_quantity";
            // 
            // label_deposit
            // 
            resources.ApplyResources(this.label_deposit, "label_deposit");
            this.label_deposit.Name = "label_deposit";
            // 
            // DND_Underlying
            // 
            // 
            // 
            // 
            this.DND_Underlying.BackgroundStyle.Class = "DateTimeInputBackground";
            this.DND_Underlying.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DND_Underlying.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.TBLCTL1.SetColumnSpan(this.DND_Underlying, 2);
            this.DND_Underlying.DisplayFormat = "0.#######";
            resources.ApplyResources(this.DND_Underlying, "DND_Underlying");
            this.DND_Underlying.Increment = 1D;
            this.DND_Underlying.Name = "DND_Underlying";
            this.DND_Underlying.ShowUpDown = true;
            this.DND_Underlying.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            // 
            // BTN_ok
            // 
            this.BTN_ok.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BTN_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.BTN_ok, "BTN_ok");
            this.BTN_ok.Name = "BTN_ok";
            this.BTN_ok.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // BTN_Cancel
            // 
            this.BTN_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BTN_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.BTN_Cancel, "BTN_Cancel");
            this.BTN_Cancel.Name = "BTN_Cancel";
            this.BTN_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ShortPutExerciseForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PNL1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmShortPutExercise";
            this.PNL1.ResumeLayout(false);
            this.TBLCTL1.ResumeLayout(false);
            this.TBLCTL1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DND_Underlying)).EndInit();
            this.ResumeLayout(false);
		}
		#endregion

        private DevComponents.DotNetBar.PanelEx @PNL1;
        private beeUI.beeTableLayoutPanel @TBLCTL1;
        private System.Windows.Forms.Label @label_quantity;
        private System.Windows.Forms.Label @label_deposit;
        private beeUI.beeDoubleInput @DND_Underlying;
        private DevComponents.DotNetBar.ButtonX @BTN_ok;
        private DevComponents.DotNetBar.ButtonX @BTN_Cancel;
	}
}

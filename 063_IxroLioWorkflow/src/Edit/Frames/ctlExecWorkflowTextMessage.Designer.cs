namespace IxroLio.Workflow.Edit.Frames
{
    partial class ctlExecWorkflowTextMessage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlExecWorkflowTextMessage));
            this.tlpMessage = new beeUI.beeTableLayoutPanel();
            this.chkRepeat = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblTextMessage = new System.Windows.Forms.Label();
            this.txtTextMessage = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblRepeatCount = new System.Windows.Forms.Label();
            this.ceRepeatCount = new DevComponents.Editors.IntegerInput();
            this.cbEmailMessage = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.txtAbbreviation = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tlpMain = new beeUI.beeTableLayoutPanel();
            this.gpMessage = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gpAbbreviation = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tlpMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceRepeatCount)).BeginInit();
            this.tlpMain.SuspendLayout();
            this.gpMessage.SuspendLayout();
            this.gpAbbreviation.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMessage
            // 
            resources.ApplyResources(this.tlpMessage, "tlpMessage");
            this.tlpMessage.Controls.Add(this.chkRepeat, 1, 3);
            this.tlpMessage.Controls.Add(this.lblTextMessage, 0, 0);
            this.tlpMessage.Controls.Add(this.txtTextMessage, 1, 0);
            this.tlpMessage.Controls.Add(this.lblRepeatCount, 0, 2);
            this.tlpMessage.Controls.Add(this.ceRepeatCount, 1, 2);
            this.tlpMessage.Controls.Add(this.cbEmailMessage, 1, 1);
            this.tlpMessage.Name = "tlpMessage";
            // 
            // chkRepeat
            // 
            this.chkRepeat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkRepeat, "chkRepeat");
            this.chkRepeat.Name = "chkRepeat";
            this.chkRepeat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkRepeat.CheckedChanged += new System.EventHandler(this.chkRepeat_CheckedChanged);
            // 
            // lblTextMessage
            // 
            resources.ApplyResources(this.lblTextMessage, "lblTextMessage");
            this.lblTextMessage.Name = "lblTextMessage";
            // 
            // txtTextMessage
            // 
            this.txtTextMessage.Border.Class = "TextBoxBorder";
            this.txtTextMessage.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtTextMessage, "txtTextMessage");
            this.txtTextMessage.Name = "txtTextMessage";
            this.txtTextMessage.PreventEnterBeep = true;
            this.txtTextMessage.TextChanged += new System.EventHandler(this.txtTextMessage_TextChanged);
            // 
            // lblRepeatCount
            // 
            resources.ApplyResources(this.lblRepeatCount, "lblRepeatCount");
            this.lblRepeatCount.Name = "lblRepeatCount";
            // 
            // ceRepeatCount
            // 
            this.ceRepeatCount.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ceRepeatCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ceRepeatCount.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.ceRepeatCount, "ceRepeatCount");
            this.ceRepeatCount.MinValue = 1;
            this.ceRepeatCount.Name = "ceRepeatCount";
            this.ceRepeatCount.ShowUpDown = true;
            this.ceRepeatCount.Value = 1;
            this.ceRepeatCount.ValueChanged += new System.EventHandler(this.ceRepeatCount_ValueChanged);
            // 
            // cbEmailMessage
            // 
            this.cbEmailMessage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbEmailMessage, "cbEmailMessage");
            this.cbEmailMessage.Name = "cbEmailMessage";
            this.cbEmailMessage.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbEmailMessage.CheckedChanged += new System.EventHandler(this.cbEmailMessage_CheckedChanged);
            // 
            // txtAbbreviation
            // 
            this.txtAbbreviation.Border.Class = "TextBoxBorder";
            this.txtAbbreviation.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtAbbreviation, "txtAbbreviation");
            this.txtAbbreviation.Name = "txtAbbreviation";
            this.txtAbbreviation.PreventEnterBeep = true;
            this.txtAbbreviation.TextChanged += new System.EventHandler(this.txtAbbreviation_TextChanged);
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.gpMessage, 1, 0);
            this.tlpMain.Controls.Add(this.gpAbbreviation, 1, 2);
            this.tlpMain.Name = "tlpMain";
            // 
            // gpMessage
            // 
            this.gpMessage.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpMessage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpMessage.Controls.Add(this.tlpMessage);
            this.gpMessage.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.gpMessage, "gpMessage");
            this.gpMessage.Name = "gpMessage";
            this.gpMessage.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpMessage.Style.BackColorGradientAngle = 90;
            this.gpMessage.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpMessage.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMessage.Style.BorderBottomWidth = 1;
            this.gpMessage.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpMessage.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMessage.Style.BorderLeftWidth = 1;
            this.gpMessage.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMessage.Style.BorderRightWidth = 1;
            this.gpMessage.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpMessage.Style.BorderTopWidth = 1;
            this.gpMessage.Style.CornerDiameter = 4;
            this.gpMessage.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpMessage.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpMessage.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpMessage.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpMessage.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpMessage.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // gpAbbreviation
            // 
            this.gpAbbreviation.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpAbbreviation.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpAbbreviation.Controls.Add(this.txtAbbreviation);
            this.gpAbbreviation.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.gpAbbreviation, "gpAbbreviation");
            this.gpAbbreviation.Name = "gpAbbreviation";
            this.gpAbbreviation.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpAbbreviation.Style.BackColorGradientAngle = 90;
            this.gpAbbreviation.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpAbbreviation.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAbbreviation.Style.BorderBottomWidth = 1;
            this.gpAbbreviation.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpAbbreviation.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAbbreviation.Style.BorderLeftWidth = 1;
            this.gpAbbreviation.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAbbreviation.Style.BorderRightWidth = 1;
            this.gpAbbreviation.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpAbbreviation.Style.BorderTopWidth = 1;
            this.gpAbbreviation.Style.CornerDiameter = 4;
            this.gpAbbreviation.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpAbbreviation.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpAbbreviation.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpAbbreviation.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpAbbreviation.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpAbbreviation.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ctlExecWorkflowTextMessage
            // 
            this.Controls.Add(this.tlpMain);
            this.Name = "ctlExecWorkflowTextMessage";
            resources.ApplyResources(this, "$this");
            this.tlpMessage.ResumeLayout(false);
            this.tlpMessage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceRepeatCount)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.gpMessage.ResumeLayout(false);
            this.gpAbbreviation.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private beeUI.beeTableLayoutPanel tlpMessage;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkRepeat;
        private System.Windows.Forms.Label lblTextMessage;
        private DevComponents.DotNetBar.Controls.TextBoxX txtTextMessage;
        private System.Windows.Forms.Label lblRepeatCount;
        private DevComponents.Editors.IntegerInput ceRepeatCount;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbEmailMessage;
        private DevComponents.DotNetBar.Controls.TextBoxX txtAbbreviation;
        private beeUI.beeTableLayoutPanel tlpMain;
        private DevComponents.DotNetBar.Controls.GroupPanel gpMessage;
        private DevComponents.DotNetBar.Controls.GroupPanel gpAbbreviation;
    }
}

namespace IxroLio.Workflow.Edit.Frames
{
    partial class ctlExecWorkflowRollingSimple
    {
        private global::beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX chkInfinity;
        private global::System.Windows.Forms.Label lblLegFrom;
        private global::System.Windows.Forms.Label lblLegTo;
        private global::System.Windows.Forms.Label lblPreserve;
        private global::System.Windows.Forms.Label lblMaxQuantity;
        private global::DevComponents.DotNetBar.Controls.ComboBoxEx cboLegFrom;
        private global::DevComponents.DotNetBar.Controls.ComboBoxEx cboLegTo;
        private global::DevComponents.DotNetBar.Controls.ComboBoxEx cboPreserve;
        private global::System.Windows.Forms.Label lblTotal;
        private global::DevComponents.Editors.IntegerInput numMaxQunatity;
        private global::DevComponents.Editors.IntegerInput numTotal;
        private global::DevComponents.DotNetBar.Controls.TextBoxX txtAbbreviation;
        private global::beeUI.beeTableLayoutPanel tableLayoutPanel21;
        private global::System.Windows.Forms.Label lblMessage;
        private global::DevComponents.DotNetBar.Controls.GroupPanel grpLegs;
        private global::DevComponents.DotNetBar.Controls.GroupPanel grpAbbreviation;

        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ctlExecWorkflowRollingSimple));
            this.tableLayoutPanel1 = new global::beeUI.beeTableLayoutPanel();
            this.chkInfinity = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblLegFrom = new global::System.Windows.Forms.Label();
            this.lblLegTo = new global::System.Windows.Forms.Label();
            this.lblPreserve = new global::System.Windows.Forms.Label();
            this.lblMaxQuantity = new global::System.Windows.Forms.Label();
            this.cboLegFrom = new global::DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cboLegTo = new global::DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cboPreserve = new global::DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblTotal = new global::System.Windows.Forms.Label();
            this.numMaxQunatity = new global::DevComponents.Editors.IntegerInput();
            this.numTotal = new global::DevComponents.Editors.IntegerInput();
            this.txtAbbreviation = new global::DevComponents.DotNetBar.Controls.TextBoxX();
            this.tableLayoutPanel21 = new global::beeUI.beeTableLayoutPanel();
            this.lblMessage = new global::System.Windows.Forms.Label();
            this.grpLegs = new global::DevComponents.DotNetBar.Controls.GroupPanel();
            this.grpAbbreviation = new global::DevComponents.DotNetBar.Controls.GroupPanel();
            this.tableLayoutPanel1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.numMaxQunatity)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.numTotal)).BeginInit();
            this.tableLayoutPanel21.SuspendLayout();
            this.grpLegs.SuspendLayout();
            this.grpAbbreviation.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.chkInfinity, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblLegFrom, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblLegTo, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblPreserve, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblMaxQuantity, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cboLegFrom, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboLegTo, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cboPreserve, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblTotal, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.numMaxQunatity, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.numTotal, 1, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // chkInfinity
            // 
            // 
            // 
            // 
            this.chkInfinity.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkInfinity, "chkInfinity");
            this.chkInfinity.Name = "chkInfinity";
            this.chkInfinity.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkInfinity.CheckedChanged += new global::System.EventHandler(this.chkInfinity_CheckedChanged);
            // 
            // lblLegFrom
            // 
            resources.ApplyResources(this.lblLegFrom, "lblLegFrom");
            this.lblLegFrom.Name = "lblLegFrom";
            // 
            // lblLegTo
            // 
            resources.ApplyResources(this.lblLegTo, "lblLegTo");
            this.lblLegTo.Name = "lblLegTo";
            // 
            // lblPreserve
            // 
            resources.ApplyResources(this.lblPreserve, "lblPreserve");
            this.lblPreserve.Name = "lblPreserve";
            // 
            // lblMaxQuantity
            // 
            resources.ApplyResources(this.lblMaxQuantity, "lblMaxQuantity");
            this.lblMaxQuantity.Name = "lblMaxQuantity";
            // 
            // cboLegFrom
            // 
            this.cboLegFrom.DisplayMember = "Text";
            resources.ApplyResources(this.cboLegFrom, "cboLegFrom");
            this.cboLegFrom.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboLegFrom.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLegFrom.FormattingEnabled = true;
            this.cboLegFrom.Name = "cboLegFrom";
            this.cboLegFrom.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboLegFrom.SelectedIndexChanged += new global::System.EventHandler(this.cboLeg_SelectedIndexChanged);
            // 
            // cboLegTo
            // 
            this.cboLegTo.DisplayMember = "Text";
            resources.ApplyResources(this.cboLegTo, "cboLegTo");
            this.cboLegTo.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboLegTo.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLegTo.FormattingEnabled = true;
            this.cboLegTo.Name = "cboLegTo";
            this.cboLegTo.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboLegTo.SelectedIndexChanged += new global::System.EventHandler(this.cboLeg_SelectedIndexChanged);
            // 
            // cboPreserve
            // 
            this.cboPreserve.DisplayMember = "Text";
            resources.ApplyResources(this.cboPreserve, "cboPreserve");
            this.cboPreserve.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPreserve.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPreserve.FormattingEnabled = true;
            this.cboPreserve.Name = "cboPreserve";
            this.cboPreserve.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboPreserve.SelectedIndexChanged += new global::System.EventHandler(this.cboPreserve_SelectedIndexChanged);
            // 
            // lblTotal
            // 
            resources.ApplyResources(this.lblTotal, "lblTotal");
            this.lblTotal.Name = "lblTotal";
            // 
            // numMaxQunatity
            // 
            // 
            // 
            // 
            this.numMaxQunatity.BackgroundStyle.Class = "DateTimeInputBackground";
            this.numMaxQunatity.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.numMaxQunatity.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.numMaxQunatity, "numMaxQunatity");
            this.numMaxQunatity.MinValue = 1;
            this.numMaxQunatity.Name = "numMaxQunatity";
            this.numMaxQunatity.ShowUpDown = true;
            this.numMaxQunatity.Value = 1;
            this.numMaxQunatity.ValueChanged += new global::System.EventHandler(this.txtAbbreviation_TextChanged);
            // 
            // numTotal
            // 
            // 
            // 
            // 
            this.numTotal.BackgroundStyle.Class = "DateTimeInputBackground";
            this.numTotal.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.numTotal.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.numTotal, "numTotal");
            this.numTotal.MinValue = 1;
            this.numTotal.Name = "numTotal";
            this.numTotal.ShowUpDown = true;
            this.numTotal.Value = 1;
            this.numTotal.ValueChanged += new global::System.EventHandler(this.txtAbbreviation_TextChanged);
            // 
            // txtAbbreviation
            // 
            // 
            // 
            // 
            this.txtAbbreviation.Border.Class = "TextBoxBorder";
            this.txtAbbreviation.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtAbbreviation, "txtAbbreviation");
            this.txtAbbreviation.Name = "txtAbbreviation";
            this.txtAbbreviation.PreventEnterBeep = true;
            this.txtAbbreviation.TextChanged += new global::System.EventHandler(this.txtAbbreviation_TextChanged);
            // 
            // tableLayoutPanel21
            // 
            resources.ApplyResources(this.tableLayoutPanel21, "tableLayoutPanel21");
            this.tableLayoutPanel21.Controls.Add(this.lblMessage, 1, 3);
            this.tableLayoutPanel21.Controls.Add(this.grpLegs, 1, 0);
            this.tableLayoutPanel21.Controls.Add(this.grpAbbreviation, 1, 2);
            this.tableLayoutPanel21.Name = "tableLayoutPanel21";
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.BackColor = global::System.Drawing.Color.FromArgb(255, 255, 192);
            this.lblMessage.Name = "lblMessage";
            // 
            // grpLegs
            // 
            this.grpLegs.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.grpLegs.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpLegs.Controls.Add(this.tableLayoutPanel1);
            this.grpLegs.DisabledBackColor = global::System.Drawing.Color.Empty;
            resources.ApplyResources(this.grpLegs, "grpLegs");
            this.grpLegs.Name = "grpLegs";
            this.grpLegs.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpLegs.Style.BackColorGradientAngle = 90;
            this.grpLegs.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpLegs.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLegs.Style.BorderBottomWidth = 1;
            this.grpLegs.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpLegs.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLegs.Style.BorderLeftWidth = 1;
            this.grpLegs.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLegs.Style.BorderRightWidth = 1;
            this.grpLegs.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLegs.Style.BorderTopWidth = 1;
            this.grpLegs.Style.CornerDiameter = 4;
            this.grpLegs.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpLegs.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpLegs.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpLegs.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpLegs.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.grpLegs.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // grpAbbreviation
            // 
            this.grpAbbreviation.CanvasColor = global::System.Drawing.SystemColors.Control;
            this.grpAbbreviation.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpAbbreviation.Controls.Add(this.txtAbbreviation);
            this.grpAbbreviation.DisabledBackColor = global::System.Drawing.Color.Empty;
            resources.ApplyResources(this.grpAbbreviation, "grpAbbreviation");
            this.grpAbbreviation.Name = "grpAbbreviation";
            this.grpAbbreviation.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpAbbreviation.Style.BackColorGradientAngle = 90;
            this.grpAbbreviation.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpAbbreviation.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAbbreviation.Style.BorderBottomWidth = 1;
            this.grpAbbreviation.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpAbbreviation.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAbbreviation.Style.BorderLeftWidth = 1;
            this.grpAbbreviation.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAbbreviation.Style.BorderRightWidth = 1;
            this.grpAbbreviation.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAbbreviation.Style.BorderTopWidth = 1;
            this.grpAbbreviation.Style.CornerDiameter = 4;
            this.grpAbbreviation.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpAbbreviation.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpAbbreviation.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpAbbreviation.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpAbbreviation.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.grpAbbreviation.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ctlExecWorkflowRollingSimple
            // 
            this.Controls.Add(this.tableLayoutPanel21);
            this.Name = "ctlExecWorkflowRollingSimple";
            resources.ApplyResources(this, "$this");
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.numMaxQunatity)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.numTotal)).EndInit();
            this.tableLayoutPanel21.ResumeLayout(false);
            this.tableLayoutPanel21.PerformLayout();
            this.grpLegs.ResumeLayout(false);
            this.grpAbbreviation.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

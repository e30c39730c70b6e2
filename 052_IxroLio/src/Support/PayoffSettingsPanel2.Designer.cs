namespace Support
{
    partial class PayoffSettingsPanel2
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
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayoffSettingsPanel2));
            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.CalendarVolatilityCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.DisplayCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.CalendarCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ProbabilityMapCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.GreekComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.GreekCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.InfoBarCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.HistoryCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ckShowAdvExposure = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbInfoBar = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.CalendarVolatilityCheckBox, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.DisplayCheckBox, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.CalendarCheckBox, 1, 6);
            this.tableLayoutPanel.Controls.Add(this.ProbabilityMapCheckBox, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.GreekComboBox, 2, 4);
            this.tableLayoutPanel.Controls.Add(this.GreekCheckBox, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.InfoBarCheckBox, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.HistoryCheckBox, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.ckShowAdvExposure, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.cbInfoBar, 2, 6);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // CalendarVolatilityCheckBox
            // 
            this.CalendarVolatilityCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.CalendarVolatilityCheckBox, "ckDisplaySkewVolatility");
            this.CalendarVolatilityCheckBox.Name = "ckDisplaySkewVolatility";
            this.CalendarVolatilityCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // DisplayCheckBox
            // 
            this.DisplayCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.DisplayCheckBox, "ckPlotHistoryData");
            this.DisplayCheckBox.Name = "ckPlotHistoryData";
            this.DisplayCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // CalendarCheckBox
            // 
            this.CalendarCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.CalendarCheckBox, "ckShowCalendarSpeards");
            this.CalendarCheckBox.Name = "ckShowCalendarSpeards";
            this.CalendarCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ProbabilityMapCheckBox
            // 
            this.ProbabilityMapCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.ProbabilityMapCheckBox, "ckPayoffSurface");
            this.ProbabilityMapCheckBox.Name = "ckPayoffSurface";
            this.ProbabilityMapCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ProbabilityMapCheckBox.CheckedChanged += new System.EventHandler(this.ProbabilityMapCheckBox_CheckedChanged);
            //
            // GreekComboBox
            //
            this.GreekComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.GreekComboBox, "cbGreek");
            this.GreekComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.GreekComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GreekComboBox.FormattingEnabled = true;
            this.GreekComboBox.Items.AddRange(new object[] {
            resources.GetString("cbGreek.Items"),
            resources.GetString("cbGreek.Items1"),
            resources.GetString("cbGreek.Items2"),
            resources.GetString("cbGreek.Items3"),
            resources.GetString("cbGreek.Items4")});
            this.GreekComboBox.Name = "cbGreek";
            this.GreekComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // GreekCheckBox
            // 
            this.GreekCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.GreekCheckBox, "ckShowGreek");
            this.GreekCheckBox.Name = "ckShowGreek";
            this.GreekCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.GreekCheckBox.CheckedChanged += new System.EventHandler(this.GreekCheckBox_CheckedChanged);
            //
            // InfoBarCheckBox
            //
            this.InfoBarCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.InfoBarCheckBox, "ckDisplayToolTipInfo");
            this.InfoBarCheckBox.Name = "ckDisplayToolTipInfo";
            this.InfoBarCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // HistoryCheckBox
            // 
            this.HistoryCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.HistoryCheckBox, "chkShowHistoryChart");
            this.HistoryCheckBox.Name = "chkShowHistoryChart";
            this.HistoryCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ckShowAdvExposure
            // 
            this.ckShowAdvExposure.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.ckShowAdvExposure, "ckShowAdvExposure");
            this.ckShowAdvExposure.Name = "ckShowAdvExposure";
            this.ckShowAdvExposure.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbInfoBar
            // 
            this.cbInfoBar.DisplayMember = "Text";
            resources.ApplyResources(this.cbInfoBar, "cbInfoBar");
            this.cbInfoBar.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbInfoBar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInfoBar.FormattingEnabled = true;
            this.cbInfoBar.Name = "cbInfoBar";
            this.cbInfoBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // PayoffSettingsPanel2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel);
            this.DoubleBuffered = true;
            this.Name = "PayoffSettingsPanel2";
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        internal DevComponents.DotNetBar.Controls.CheckBoxX CalendarVolatilityCheckBox;
        internal DevComponents.DotNetBar.Controls.CheckBoxX DisplayCheckBox;
        internal DevComponents.DotNetBar.Controls.CheckBoxX CalendarCheckBox;
        internal DevComponents.DotNetBar.Controls.CheckBoxX ProbabilityMapCheckBox;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx GreekComboBox;
        internal DevComponents.DotNetBar.Controls.CheckBoxX GreekCheckBox;
        internal DevComponents.DotNetBar.Controls.CheckBoxX InfoBarCheckBox;
        internal DevComponents.DotNetBar.Controls.CheckBoxX HistoryCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX ckShowAdvExposure;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbInfoBar;
        private beeUI.beeTableLayoutPanel tableLayoutPanel;
    }
}

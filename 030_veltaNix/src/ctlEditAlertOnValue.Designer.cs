namespace veltaNix
{
    partial class ctlEditAlertOnValue
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboOperator = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblName = new beeUI.beeTableLayoutPanel();
            this.cboOperatorNoneSelected = new DevComponents.Editors.ComboItem();
            this.cboOperatorMore = new DevComponents.Editors.ComboItem();
            this.cboOperatorLess = new DevComponents.Editors.ComboItem();
            this.cboOperatorEqual = new DevComponents.Editors.ComboItem();
            this.cboOperatorAfter = new DevComponents.Editors.ComboItem();
            this.numAlertWhen = new beeUI.beeDoubleInput();
            this.cboOperatorBefore = new DevComponents.Editors.ComboItem();
            ((System.ComponentModel.ISupportInitialize)(this.numAlertWhen)).BeginInit();
            this.lblName.SuspendLayout();
            this.SuspendLayout();

            // cboOperator
            //
            this.cboOperator.DisplayMember = "Text";
            this.cboOperator.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOperator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboOperator.FormattingEnabled = true;
            this.cboOperator.ItemHeight = 17;
            this.cboOperator.Items.AddRange(new object[] {
            this.cboOperatorNoneSelected,
            this.cboOperatorBefore,
            this.cboOperatorMore,
            this.cboOperatorLess,
            this.cboOperatorAfter,
            this.cboOperatorEqual});
            this.cboOperator.Location = new System.Drawing.Point(3, 3);
            this.cboOperator.Name = "cboOperator";
            this.cboOperator.Size = new System.Drawing.Size(64, 23);
            this.cboOperator.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboOperator.TabIndex = 2;

            // lblName
            //
            this.lblName.ColumnCount = 2;
            this.lblName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.lblName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.lblName.Controls.Add(this.cboOperator, 0, 0);
            this.lblName.Controls.Add(this.numAlertWhen, 1, 0);
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Location = new System.Drawing.Point(0, 0);
            this.lblName.Name = "lblName";
            this.lblName.RowCount = 1;
            this.lblName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.lblName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.lblName.Size = new System.Drawing.Size(433, 28);
            this.lblName.TabIndex = 3;

            // cboOperatorNoneSelected
            //
            this.cboOperatorNoneSelected.Text = global::veltaNix.Properties.Resources.AlertOnValueOperatorNone;

            // cboOperatorMore
            //
            this.cboOperatorMore.Text = global::veltaNix.Properties.Resources.AlertOnValueOperatorMore;

            // cboOperatorLess
            //
            this.cboOperatorLess.Text = global::veltaNix.Properties.Resources.AlertOnValueOperatorLess;

            // cboOperatorEqual
            //
            this.cboOperatorEqual.Text = global::veltaNix.Properties.Resources.AlertOnValueOperatorEqual;

            // cboOperatorAfter
            //
            this.cboOperatorAfter.Text = global::veltaNix.Properties.Resources.AlertOnValueOperatorAfter;            

            // numAlertWhen
            //
            this.numAlertWhen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numAlertWhen.Increment = 1;
            this.numAlertWhen.Location = new System.Drawing.Point(73, 3);
            this.numAlertWhen.Name = "numAlertWhen";
            this.numAlertWhen.ShowUpDown = true;
            this.numAlertWhen.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.numAlertWhen.Size = new System.Drawing.Size(357, 22);
            this.numAlertWhen.BackgroundStyle.Class = "DateTimeInputBackground";
            this.numAlertWhen.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.numAlertWhen.DisplayFormat = "#,###,###,##0.00";
            this.numAlertWhen.TabIndex = 3;

            // cboOperatorBefore
            //
            this.cboOperatorBefore.Text = global::veltaNix.Properties.Resources.AlertOnValueOperatorBefore;

            // ctlEditAlertOnValue
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblName);
            this.Name = "ctlEditAlertDate";
            this.Size = new System.Drawing.Size(433, 28);
            this.lblName.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numAlertWhen)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion -------- Component Designer generated code
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboOperator;
        private beeUI.beeTableLayoutPanel lblName;
        private DevComponents.Editors.ComboItem cboOperatorNoneSelected;
        private DevComponents.Editors.ComboItem cboOperatorMore;
        private DevComponents.Editors.ComboItem cboOperatorLess;
        private DevComponents.Editors.ComboItem cboOperatorEqual;
        private DevComponents.Editors.ComboItem cboOperatorAfter;
        internal beeUI.beeDoubleInput numAlertWhen;
        private DevComponents.Editors.ComboItem cboOperatorBefore;
    }
}

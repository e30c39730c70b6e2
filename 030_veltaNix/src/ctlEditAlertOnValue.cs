/*
 * Edits a value-threshold alert: a combo box picks the comparison and a numeric input holds the
 * threshold. Initialize copies an existing AlertOnValue into the two controls, and GetResult reads
 * them back into a new AlertOnValue.
 */
using DevComponents.Editors;
using System.Windows.Forms;

namespace veltaNix
{
	/// <summary>
	/// The control for editing an alert triggered based on a value.
	/// </summary>
	public class ctlEditAlertOnValue : ctlEditAlertBase
	{
        public ctlEditAlertOnValue()
        {
            InitializeComponent();

            // Index 0 selects the first item added in InitializeComponent, LessThan.
            Operator.SelectedIndex = 0;
            AlertValue.Value = 0;
            AlertValue.SetDisplayFormat();
        }

        public ctlEditAlertOnValue(AlertBase alert) : base(alert)
        {
            InitializeComponent();
            Initialize(alert);
        }

		public override void Initialize(AlertBase alert)
		{
			base.Initialize(alert);

			if (alert is AlertOnValue alertOnValue)
			{
                // The enum value is used directly as the item index, and GetResult casts it back,
                // so the combo's item order must match the enum's numeric values.
                Operator.SelectedIndex = (int)alertOnValue.Operator;

                // A NaN threshold is shown as 0.
                if (alertOnValue.AlertValue is double.NaN)
                    AlertValue.Value = 0;
                else
                    AlertValue.Value = alertOnValue.AlertValue;
			}
            else
            {
                // Any other alert type resets both controls and returns before SetDisplayFormat
                // runs.
                Operator.SelectedIndex = 0;
                AlertValue.Value = 0;
                return;
            }

            AlertValue.SetDisplayFormat();
        }

		public override AlertBase GetResult()
		{
			return new AlertOnValue
			{
				Operator = (AlertOnValueOperator)Operator.SelectedIndex,
				AlertValue = AlertValue.Value
			};
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

        private void InitializeComponent()
		{
            this.Operator = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.Equal = new DevComponents.Editors.ComboItem();
            this.NotEqual = new DevComponents.Editors.ComboItem();
            this.GreaterThan = new DevComponents.Editors.ComboItem();
            this.GreaterThanEqual = new DevComponents.Editors.ComboItem();
            this.LessThan = new DevComponents.Editors.ComboItem();
            this.LessThanEqual = new DevComponents.Editors.ComboItem();
            this.AlertValue = new beeUI.beeDoubleInput();
            tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AlertValue)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(this.Operator, 0, 0);
            tableLayoutPanel.Controls.Add(this.AlertValue, 1, 0);
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 1;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel.Size = new System.Drawing.Size(433, 28);
            tableLayoutPanel.TabIndex = 3;
            // 
            // Operator
            // 
            this.Operator.DisplayMember = "Text";
            this.Operator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Operator.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.Operator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Operator.FormattingEnabled = true;
            this.Operator.ItemHeight = 17;
            this.Operator.Items.AddRange(new object[] {
            this.LessThan,
            this.LessThanEqual,
            this.Equal,
            this.NotEqual,
            this.GreaterThanEqual,
            this.GreaterThan});
            this.Operator.Location = new System.Drawing.Point(3, 3);
            this.Operator.Name = "Operator";
            this.Operator.Size = new System.Drawing.Size(64, 23);
            this.Operator.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this.Operator.TabIndex = 2;
            // 
            // Equal
            // 
            this.Equal.Text = "";
            // 
            // NotEqual
            // 
            this.NotEqual.Text = "";
            // 
            // GreaterThan
            // 
            this.GreaterThan.Text = "";
            // 
            // GreaterThanEqual
            // 
            this.GreaterThanEqual.Text = "";
            // 
            // LessThan
            // 
            this.LessThan.Text = "";
            // 
            // LessThanEqual
            // 
            this.LessThanEqual.Text = "";
            // 
            // AlertValue
            // 
            this.AlertValue.AutoSetIncrement = false;
            this.AlertValue.BackgroundStyle.Class = "DateTimeInputBackground";
            this.AlertValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.AlertValue.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.AlertValue.DisplayFormat = "00.00";
            this.AlertValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AlertValue.Increment = 1;
            this.AlertValue.Location = new System.Drawing.Point(73, 3);
            this.AlertValue.Name = "AlertValue";
            this.AlertValue.ShowUpDown = true;
            this.AlertValue.Size = new System.Drawing.Size(357, 22);
            this.AlertValue.TabIndex = 3;
            // 
            // ctlEditAlertOnValue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(tableLayoutPanel);
            this.Name = "ctlEditAlertOnValue";
            this.Size = new System.Drawing.Size(433, 28);
            tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AlertValue)).EndInit();
            this.ResumeLayout(false);

		}

        #region Fields

        private System.ComponentModel.IContainer components;

        private DevComponents.DotNetBar.Controls.ComboBoxEx Operator;
        private beeUI.beeDoubleInput AlertValue;

        private DevComponents.Editors.ComboItem Equal;
        private DevComponents.Editors.ComboItem NotEqual;
        private DevComponents.Editors.ComboItem GreaterThan;
        private DevComponents.Editors.ComboItem GreaterThanEqual;
        private DevComponents.Editors.ComboItem LessThan;
        private DevComponents.Editors.ComboItem LessThanEqual;
        private beeUI.beeTableLayoutPanel tableLayoutPanel;

        #endregion
    }
}

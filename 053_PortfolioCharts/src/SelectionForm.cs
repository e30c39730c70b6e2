/*
 * Shows a modal pick list of file paths, sorted and displayed by file name without extension. When
 * OK is pressed, it stores the chosen full path for GetTitle and closes with DialogResult.OK. The
 * public constructor first runs the private one, which builds the controls, and then fills the
 * list. Cancel closes through the button's DialogResult and leaves the title empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;

namespace PortfolioCharts
{
	internal sealed partial class SelectionForm : MetroForm
	{
		public string GetTitle()
		{
			return this.title;
		}

		private void SetTitle(string value)
		{
			this.title = value;
		}

		public SelectionForm(List<string> secfile) : this()
		{
			this.SetTitle(string.Empty);
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "", "");
			if (File.Exists(iconPath))
			{
				this.Icon = new Icon(iconPath);
			}
			try
			{
				this.comboBox.BeginUpdate();
				this.comboBox.Items.Clear();
				if (secfile != null)
				{
					// Sorts with the default culture-sensitive string comparer.
					foreach (string text in from permittedSecurity in secfile
					orderby permittedSecurity
					select permittedSecurity)
					{
						// The display text drops folder and extension, so same-named files from
						// different folders look alike; Value keeps the full path.
						this.comboBox.Items.Add(new ComboItem(Path.GetFileNameWithoutExtension(text), text));
					}
				}
				if (this.comboBox.Items.Count > 0)
				{
					// Preselecting lets OK work at once. With a null or empty list nothing is
					// selected, so OK does nothing.
					this.comboBox.SelectedIndex = 0;
				}
			}
			finally
			{
				this.comboBox.EndUpdate();
			}
		}

		private string title;

		private IContainer components = null;

		private PanelEx panelEx = null;

		private beeTableLayoutPanel tableLayoutPanel;

		private Label label;

		private ComboBoxEx comboBox;

		private ButtonX okButton;

		private ButtonX cancelButton;

		private SelectionForm()
		{
			this.InitializeComponent();
			this.SetTitle(string.Empty);
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			ComboItem item = this.comboBox.SelectedItem as ComboItem;
			// Returning without a result keeps the dialog open.
			if (item == null || item.Value == null)
			{
				return;
			}
			this.SetTitle(Convert.ToString(item.Value));
			base.DialogResult = DialogResult.OK;
			base.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tableLayoutPanel = new beeTableLayoutPanel();
			this.label = new Label();
			this.comboBox = new ComboBoxEx();
			this.okButton = new ButtonX();
			this.cancelButton = new ButtonX();
			this.panelEx = new PanelEx();
			this.tableLayoutPanel.SuspendLayout();
			this.panelEx.SuspendLayout();
			this.SuspendLayout();
			this.tableLayoutPanel.BackColor = Color.Transparent;
			this.tableLayoutPanel.ColumnCount = 6;
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8f));
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8f));
			this.tableLayoutPanel.Controls.Add(this.label, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.comboBox, 2, 1);
			this.tableLayoutPanel.Controls.Add(this.okButton, 3, 3);
			this.tableLayoutPanel.Controls.Add(this.cancelButton, 4, 3);
			this.tableLayoutPanel.Dock = DockStyle.Fill;
			this.tableLayoutPanel.Location = new Point(0, 0);
			this.tableLayoutPanel.Name = "";
			this.tableLayoutPanel.RowCount = 5;
			this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 8f));
			this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
			this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
			this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 8f));
			this.tableLayoutPanel.Size = new Size(450, 92);
			this.tableLayoutPanel.TabIndex = 0;
			this.label.AutoSize = true;
			this.label.Dock = DockStyle.Fill;
			this.label.Location = new Point(11, 8);
			this.label.Name = "";
			this.label.Size = new Size(94, 26);
			this.label.TabIndex = 0;
			this.label.Text = "";
			this.label.TextAlign = ContentAlignment.MiddleRight;
			this.tableLayoutPanel.SetColumnSpan(this.comboBox, 3);
			this.comboBox.DisplayMember = "";
			this.comboBox.Dock = DockStyle.Fill;
			this.comboBox.DrawMode = DrawMode.OwnerDrawFixed;
			this.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox.ForeColor = Color.Black;
			this.comboBox.FormattingEnabled = true;
			this.comboBox.ItemHeight = 17;
			this.comboBox.Location = new Point(111, 11);
			this.comboBox.Name = "";
			this.comboBox.Size = new Size(328, 23);
			this.comboBox.Style = eDotNetBarStyle.StyleManagerControlled;
			this.comboBox.TabIndex = 1;
			this.okButton.AccessibleRole = AccessibleRole.PushButton;
			this.okButton.Dock = DockStyle.Fill;
			this.okButton.Location = new Point(245, 59);
			this.okButton.Name = "";
			this.okButton.Size = new Size(94, 22);
			this.okButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.okButton.TabIndex = 2;
			this.okButton.Text = "";
			this.okButton.Click += new EventHandler(this.okButton_Click);
			this.cancelButton.AccessibleRole = AccessibleRole.PushButton;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Dock = DockStyle.Fill;
			this.cancelButton.Location = new Point(345, 59);
			this.cancelButton.Name = "";
			this.cancelButton.Size = new Size(94, 22);
			this.cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "";
			this.panelEx.CanvasColor = Color.Empty;
			this.panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelEx.Controls.Add(this.tableLayoutPanel);
			this.panelEx.DisabledBackColor = Color.Empty;
			this.panelEx.Dock = DockStyle.Fill;
			this.panelEx.Location = new Point(0, 0);
			this.panelEx.Name = "";
			this.panelEx.Size = new Size(450, 92);
			this.panelEx.Style.Alignment = StringAlignment.Center;
			this.panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelEx.Style.Border = eBorderType.SingleLine;
			this.panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelEx.Style.GradientAngle = 90;
			this.panelEx.TabIndex = 4;
			base.AutoScaleDimensions = new SizeF(7f, 14f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(450, 92);
			base.Controls.Add(this.panelEx);
			this.DoubleBuffered = true;
			this.Font = new Font("", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "";
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.panelEx.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}

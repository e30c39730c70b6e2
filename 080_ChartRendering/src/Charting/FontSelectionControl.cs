/*
 * Builds the editor's layout: a seven-column, two-row table with the font family list, size box,
 * two style toggle buttons and two image buttons across the top row, and the multiline text box
 * spanning the whole second row below.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using StockChartDX;

namespace Charting
{
	internal sealed partial class FontSelectionControl : StockChartDX.ITextEditorControl
	{
		#region Дизайн

		private readonly static float[] BasicFontSizes = new float[]
		{
			6.0f,
			7.0f,
			8.0f,
			9.0f,
			10.0f,
			10.5f,
			11.0f,
			12.0f,
			13.0f,
			14.0f,
			15.0f,
			16.0f,
			18.0f,
			20.0f,
			22.0f,
			24.0f,
			26.0f,
			28.0f,
			32.0f,
			36.0f,
			40.0f,
			44.0f,
			48.0f,
			54.0f,
			60.0f,
			66.0f,
			72.0f,
			80.0f,
			88.0f,
			96.0f
		};

		private void InitializeComponent()
		{
			this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();

			this._controls.Selector = new System.Windows.Forms.ComboBox();
			this.comboBox = new System.Windows.Forms.ComboBox();
			this._controls.EnableCheckBox = new System.Windows.Forms.CheckBox();
			this._controls.ShowCheckBox = new System.Windows.Forms.CheckBox();

			this.confirmButton = new System.Windows.Forms.Button();
			this._controls.OkButton = new System.Windows.Forms.Button();

			this.inputTextBox = new System.Windows.Forms.TextBox();

			this.layoutPanel.SuspendLayout();
			this.SuspendLayout();

			this.layoutPanel.ColumnCount = 7;
			this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 56F));
			this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28F));
			this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28F));
			this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28F));
			this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28F));
			this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28F));

			this.layoutPanel.Controls.Add(this._controls.Selector, 0, 0);
			this.layoutPanel.Controls.Add(this.comboBox, 1, 0);
			this.layoutPanel.Controls.Add(this._controls.EnableCheckBox, 2, 0);
			this.layoutPanel.Controls.Add(this._controls.ShowCheckBox, 3, 0);
			this.layoutPanel.Controls.Add(this.confirmButton, 5, 0);
			this.layoutPanel.Controls.Add(this._controls.OkButton, 6, 0);
			this.layoutPanel.Controls.Add(this.inputTextBox, 0, 1);

			this.layoutPanel.Dock = DockStyle.Fill;
			this.layoutPanel.Location = new System.Drawing.Point(0, 0);
			this.layoutPanel.Name = "_fontTableLayout";
			this.layoutPanel.RowCount = 2;
			this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
			this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.layoutPanel.Size = new System.Drawing.Size(441, 190);
			this.layoutPanel.TabIndex = 0;

			this._controls.Selector.Dock = System.Windows.Forms.DockStyle.Fill;
			this._controls.Selector.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this._controls.Selector.DropDownStyle = ComboBoxStyle.DropDownList;
			this._controls.Selector.FlatStyle = FlatStyle.Flat;
			this._controls.Selector.FormattingEnabled = true;
			this._controls.Selector.Location = new System.Drawing.Point(3, 3);
			this._controls.Selector.Name = "_fontFamilyListBox";
			this._controls.Selector.Size = new Size(239, 23);
			this._controls.Selector.TabIndex = 20;

			this.comboBox.FlatStyle = FlatStyle.Flat;
			this.comboBox.FormattingEnabled = true;
			this.comboBox.Location = new System.Drawing.Point(248, 3);
			this.comboBox.Name = "_fontSizeListBox";
			this.comboBox.Size = new Size(50, 22);
			this.comboBox.TabIndex = 30;

			this._controls.EnableCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
			this._controls.EnableCheckBox.AutoSize = true;
			this._controls.EnableCheckBox.Dock = DockStyle.Fill;
			this._controls.EnableCheckBox.FlatStyle = FlatStyle.Flat;
			this._controls.EnableCheckBox.Font = new System.Drawing.Font(_Strings.FontName, 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this._controls.EnableCheckBox.Location = new System.Drawing.Point(304, 3);
			this._controls.EnableCheckBox.Name = "_boldCheckBox";
			this._controls.EnableCheckBox.Size = new System.Drawing.Size(22, 22);
			this._controls.EnableCheckBox.TabIndex = 40;
			this._controls.EnableCheckBox.Text = "";
			this._controls.EnableCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this._controls.EnableCheckBox.UseVisualStyleBackColor = true;

			this._controls.ShowCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
			this._controls.ShowCheckBox.AutoSize = true;
			this._controls.ShowCheckBox.Dock = DockStyle.Fill;
			this._controls.ShowCheckBox.FlatStyle = FlatStyle.Flat;
			this._controls.ShowCheckBox.Font = new System.Drawing.Font(_Strings.FontName, 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point);
			this._controls.ShowCheckBox.Location = new System.Drawing.Point(332, 3);
			this._controls.ShowCheckBox.Name = "_italicCheckBox";
			this._controls.ShowCheckBox.Size = new System.Drawing.Size(22, 22);
			this._controls.ShowCheckBox.TabIndex = 50;
			this._controls.ShowCheckBox.Text = "";
			this._controls.ShowCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this._controls.ShowCheckBox.UseVisualStyleBackColor = true;

			this.confirmButton.FlatStyle = FlatStyle.Flat;
			this.confirmButton.Image = StockChartDX.Resources.Images.GetImageBitmap08();
			this.confirmButton.Location = new System.Drawing.Point(388, 3);
			this.confirmButton.Name = "_fontStyleSelectButton";
			this.confirmButton.Size = new System.Drawing.Size(22, 22);
			this.confirmButton.TabIndex = 70;
			this.confirmButton.UseVisualStyleBackColor = true;

			this._controls.OkButton.FlatStyle = FlatStyle.Flat;
			this._controls.OkButton.Image = StockChartDX.Resources.Images.GetImageBitmap01();
			this._controls.OkButton.Location = new System.Drawing.Point(416, 3);
			this._controls.OkButton.Name = "_destroyButton";
			this._controls.OkButton.Size = new System.Drawing.Size(22, 22);
			this._controls.OkButton.TabIndex = 80;
			this._controls.OkButton.UseVisualStyleBackColor = true;

			this.inputTextBox.AcceptsReturn = true;
			this.inputTextBox.AcceptsTab = true;
			this.inputTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.layoutPanel.SetColumnSpan(this.inputTextBox, 7);
			this.inputTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.inputTextBox.Location = new System.Drawing.Point(3, 31);
			this.inputTextBox.Multiline = true;
			this.inputTextBox.Name = "_textBox";
			this.inputTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.inputTextBox.Size = new System.Drawing.Size(435, 156);
			this.inputTextBox.TabIndex = 10;
			this.inputTextBox.WordWrap = false;

			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutPanel);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font(_Strings.FontName, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.Name = "TextEditor";
			this.Size = new System.Drawing.Size(441, 190);

			this.layoutPanel.ResumeLayout(false);
			this.layoutPanel.PerformLayout();

			this.ResumeLayout(false);
		}

		#endregion

		private int _deltaX;
		private bool _isResizeArea;
		private int _lastMouseY;

		private StockChartDX.ITextEditorControl.DialogControls _controls;
	}
}

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Charting
{
    internal sealed partial class EquiVolumeStyleForm : global::App.Charting.PriceStyleEditor
	{
		private global::DevComponents.DotNetBar.PanelEx mainPanel;

		private global::System.Windows.Forms.Label lastPriceLineLabel;

		private global::System.Windows.Forms.Label lastPriceColorLabel;

		private global::System.Windows.Forms.Label lastPriceStyleLabel;

		private global::DevComponents.DotNetBar.Controls.CheckBoxX drawLastPriceLineCheckBox;

		private global::DevComponents.DotNetBar.Controls.CheckBoxX ShowHeaderCheck;

		private global::DevComponents.DotNetBar.ColorPickerButton lastPriceColorButton;

		private global::DevComponents.Editors.IntegerInput lastPriceWidthInput;

		private global::System.Windows.Forms.Label drawOutlinesLabel;

		private global::System.Windows.Forms.Label downOutlineColorLabel;

		private global::DevComponents.DotNetBar.ColorPickerButton upColorButton;

		private global::DevComponents.DotNetBar.ColorPickerButton downColorButton;

		private global::DevComponents.DotNetBar.ColorPickerButton upOutlineColorButton;

		private global::DevComponents.DotNetBar.ColorPickerButton downOutlineColorButton;

		private void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(global::App.Charting.EquiVolumeStyleForm));
			this.mainPanel = new global::DevComponents.DotNetBar.PanelEx();
			this.optionControls.TableLayout = new global::beeUI.beeTableLayoutPanel();
			this.lastPriceLineLabel = new global::System.Windows.Forms.Label();
			this.lastPriceColorLabel = new global::System.Windows.Forms.Label();
			this.optionControls.TitleLabel = new global::System.Windows.Forms.Label();
			this.lastPriceStyleLabel = new global::System.Windows.Forms.Label();
			this.drawLastPriceLineCheckBox = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
			this.lastPriceColorButton = new global::DevComponents.DotNetBar.ColorPickerButton();
			this.lastPriceWidthInput = new global::DevComponents.Editors.IntegerInput();
			this.optionControls.SeriesComboBox = new global::DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.optionControls.FirstLabel = new global::System.Windows.Forms.Label();
			this.optionControls.SecondLabel = new global::System.Windows.Forms.Label();
			this.drawOutlinesLabel = new global::System.Windows.Forms.Label();
			this.optionControls.ThirdLabel = new global::System.Windows.Forms.Label();
			this.downOutlineColorLabel = new global::System.Windows.Forms.Label();
			this.upColorButton = new global::DevComponents.DotNetBar.ColorPickerButton();
			this.downColorButton = new global::DevComponents.DotNetBar.ColorPickerButton();
			this.ShowHeaderCheck = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
			this.upOutlineColorButton = new global::DevComponents.DotNetBar.ColorPickerButton();
			this.downOutlineColorButton = new global::DevComponents.DotNetBar.ColorPickerButton();
			this.mainPanel.SuspendLayout();
			this.optionControls.TableLayout.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.lastPriceWidthInput).BeginInit();
			base.SuspendLayout();
			this.mainPanel.CanvasColor = global::System.Drawing.Color.Empty;
			this.mainPanel.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.mainPanel.Controls.Add(this.optionControls.TableLayout);
			this.mainPanel.DisabledBackColor = global::System.Drawing.Color.Empty;
			componentResourceManager.ApplyResources(this.mainPanel, "Panel");
			this.mainPanel.Name = "Panel";
			this.mainPanel.Style.Alignment = global::System.Drawing.StringAlignment.Center;
			this.mainPanel.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.mainPanel.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.mainPanel.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.mainPanel.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.mainPanel.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.mainPanel.Style.GradientAngle = 90;
			componentResourceManager.ApplyResources(this.optionControls.TableLayout, "tableLayoutPanel1");
			// the table's column and row counts (its resx layout settings are not in the source; Mono cannot lay out a
			// spanning cell without them): the fewest the cells below need (columns 1-4, rows 0-9)
			this.optionControls.TableLayout.ColumnCount = 5;
			this.optionControls.TableLayout.RowCount = 10;
			this.optionControls.TableLayout.Controls.Add(this.lastPriceLineLabel, 1, 6);
			this.optionControls.TableLayout.Controls.Add(this.lastPriceColorLabel, 1, 7);
			this.optionControls.TableLayout.Controls.Add(this.optionControls.TitleLabel, 1, 8);
			this.optionControls.TableLayout.Controls.Add(this.lastPriceStyleLabel, 1, 9);
			this.optionControls.TableLayout.Controls.Add(this.drawLastPriceLineCheckBox, 3, 6);
			this.optionControls.TableLayout.Controls.Add(this.lastPriceColorButton, 3, 7);
			this.optionControls.TableLayout.Controls.Add(this.lastPriceWidthInput, 3, 8);
			this.optionControls.TableLayout.Controls.Add(this.optionControls.SeriesComboBox, 3, 9);
			this.optionControls.TableLayout.Controls.Add(this.optionControls.FirstLabel, 1, 0);
			this.optionControls.TableLayout.Controls.Add(this.optionControls.SecondLabel, 1, 1);
			this.optionControls.TableLayout.Controls.Add(this.drawOutlinesLabel, 1, 2);
			this.optionControls.TableLayout.Controls.Add(this.optionControls.ThirdLabel, 1, 3);
			this.optionControls.TableLayout.Controls.Add(this.downOutlineColorLabel, 1, 4);
			this.optionControls.TableLayout.Controls.Add(this.upColorButton, 3, 0);
			this.optionControls.TableLayout.Controls.Add(this.downColorButton, 3, 1);
			this.optionControls.TableLayout.Controls.Add(this.ShowHeaderCheck, 3, 2);
			this.optionControls.TableLayout.Controls.Add(this.upOutlineColorButton, 3, 3);
			this.optionControls.TableLayout.Controls.Add(this.downOutlineColorButton, 3, 4);
			this.optionControls.TableLayout.Name = "tableLayoutPanel1";
			componentResourceManager.ApplyResources(this.lastPriceLineLabel, "Label1");
			this.optionControls.TableLayout.SetColumnSpan(this.lastPriceLineLabel, 2);
			this.lastPriceLineLabel.Name = "Label1";
			componentResourceManager.ApplyResources(this.lastPriceColorLabel, "Label2");
			this.optionControls.TableLayout.SetColumnSpan(this.lastPriceColorLabel, 2);
			this.lastPriceColorLabel.Name = "Label2";
			componentResourceManager.ApplyResources(this.optionControls.TitleLabel, "Label3");
			this.optionControls.TableLayout.SetColumnSpan(this.optionControls.TitleLabel, 2);
			this.optionControls.TitleLabel.Name = "Label3";
			componentResourceManager.ApplyResources(this.lastPriceStyleLabel, "Label4");
			this.optionControls.TableLayout.SetColumnSpan(this.lastPriceStyleLabel, 2);
			this.lastPriceStyleLabel.Name = "Label4";
			this.drawLastPriceLineCheckBox.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			componentResourceManager.ApplyResources(this.drawLastPriceLineCheckBox, "CheckBoxX1");
			this.drawLastPriceLineCheckBox.Name = "CheckBoxX1";
			this.drawLastPriceLineCheckBox.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.lastPriceColorButton.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
			this.lastPriceColorButton.ColorTable = global::DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			componentResourceManager.ApplyResources(this.lastPriceColorButton, "ColorPickerButton1");
			this.lastPriceColorButton.Image = (global::System.Drawing.Image)componentResourceManager.GetObject("ColorPickerButton1.Image");
			this.lastPriceColorButton.Name = "ColorPickerButton1";
			this.lastPriceColorButton.SelectedColorImageRectangle = new global::System.Drawing.Rectangle(2, 2, 12, 12);
			this.lastPriceColorButton.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.lastPriceWidthInput.AllowEmptyState = false;
			this.lastPriceWidthInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.lastPriceWidthInput.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.lastPriceWidthInput.ButtonFreeText.Shortcut = global::DevComponents.DotNetBar.eShortcut.F2;
			this.optionControls.TableLayout.SetColumnSpan(this.lastPriceWidthInput, 2);
			componentResourceManager.ApplyResources(this.lastPriceWidthInput, "ntbLineWidth");
			this.lastPriceWidthInput.MinValue = 1;
			this.lastPriceWidthInput.Name = "ntbLineWidth";
			this.lastPriceWidthInput.ShowUpDown = true;
			this.lastPriceWidthInput.Value = 1;
			this.optionControls.TableLayout.SetColumnSpan(this.optionControls.SeriesComboBox, 2);
			this.optionControls.SeriesComboBox.DisplayMember = "Text";
			componentResourceManager.ApplyResources(this.optionControls.SeriesComboBox, "cmbLineStyle");
			this.optionControls.SeriesComboBox.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.optionControls.SeriesComboBox.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.optionControls.SeriesComboBox.FormattingEnabled = true;
			this.optionControls.SeriesComboBox.Name = "cmbLineStyle";
			this.optionControls.SeriesComboBox.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			componentResourceManager.ApplyResources(this.optionControls.FirstLabel, "Label5");
			this.optionControls.TableLayout.SetColumnSpan(this.optionControls.FirstLabel, 2);
			this.optionControls.FirstLabel.Name = "Label5";
			componentResourceManager.ApplyResources(this.optionControls.SecondLabel, "Label6");
			this.optionControls.TableLayout.SetColumnSpan(this.optionControls.SecondLabel, 2);
			this.optionControls.SecondLabel.Name = "Label6";
			componentResourceManager.ApplyResources(this.drawOutlinesLabel, "Label7");
			this.optionControls.TableLayout.SetColumnSpan(this.drawOutlinesLabel, 2);
			this.drawOutlinesLabel.Name = "Label7";
			componentResourceManager.ApplyResources(this.optionControls.ThirdLabel, "Label8");
			this.optionControls.TableLayout.SetColumnSpan(this.optionControls.ThirdLabel, 2);
			this.optionControls.ThirdLabel.Name = "Label8";
			componentResourceManager.ApplyResources(this.downOutlineColorLabel, "Label9");
			this.optionControls.TableLayout.SetColumnSpan(this.downOutlineColorLabel, 2);
			this.downOutlineColorLabel.Name = "Label9";
			this.upColorButton.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
			this.upColorButton.ColorTable = global::DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			componentResourceManager.ApplyResources(this.upColorButton, "ColorPickerButton2");
			this.upColorButton.Image = (global::System.Drawing.Image)componentResourceManager.GetObject("ColorPickerButton2.Image");
			this.upColorButton.Name = "ColorPickerButton2";
			this.upColorButton.SelectedColorImageRectangle = new global::System.Drawing.Rectangle(2, 2, 12, 12);
			this.upColorButton.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.downColorButton.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
			this.downColorButton.ColorTable = global::DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			componentResourceManager.ApplyResources(this.downColorButton, "ColorPickerButton3");
			this.downColorButton.Image = (global::System.Drawing.Image)componentResourceManager.GetObject("ColorPickerButton3.Image");
			this.downColorButton.Name = "ColorPickerButton3";
			this.downColorButton.SelectedColorImageRectangle = new global::System.Drawing.Rectangle(2, 2, 12, 12);
			this.downColorButton.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.ShowHeaderCheck.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			componentResourceManager.ApplyResources(this.ShowHeaderCheck, "CheckBoxX2");
			this.ShowHeaderCheck.Name = "CheckBoxX2";
			this.ShowHeaderCheck.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.upOutlineColorButton.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
			this.upOutlineColorButton.ColorTable = global::DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			componentResourceManager.ApplyResources(this.upOutlineColorButton, "ColorPickerButton4");
			this.upOutlineColorButton.Image = (global::System.Drawing.Image)componentResourceManager.GetObject("ColorPickerButton4.Image");
			this.upOutlineColorButton.Name = "ColorPickerButton4";
			this.upOutlineColorButton.SelectedColorImageRectangle = new global::System.Drawing.Rectangle(2, 2, 12, 12);
			this.upOutlineColorButton.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.downOutlineColorButton.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
			this.downOutlineColorButton.ColorTable = global::DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			componentResourceManager.ApplyResources(this.downOutlineColorButton, "ColorPickerButton5");
			this.downOutlineColorButton.Image = (global::System.Drawing.Image)componentResourceManager.GetObject("ColorPickerButton5.Image");
			this.downOutlineColorButton.Name = "ColorPickerButton5";
			this.downOutlineColorButton.SelectedColorImageRectangle = new global::System.Drawing.Rectangle(2, 2, 12, 12);
			this.downOutlineColorButton.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.mainPanel);
			base.Name = "ctlChartPropertiesEquiVolume";
			this.mainPanel.ResumeLayout(false);
			this.optionControls.TableLayout.ResumeLayout(false);
			this.optionControls.TableLayout.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)this.lastPriceWidthInput).EndInit();
			base.ResumeLayout(false);
		}
	}
}

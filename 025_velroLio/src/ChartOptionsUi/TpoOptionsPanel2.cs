/*
 * A WinForms panel for editing the colors of TPO chart options. The constructor copies a
 * TPOOptions object's colors and letter-color mode into color picker buttons and a check box, and
 * SaveToOptions writes those same seven settings back. Two of the color pickers are fields of the
 * layout object rather than of the panel. The check box's handler turns the letter color button on
 * or off.
 */
using System;
using System.Windows.Forms;
using velroLio;
using DevComponents.DotNetBar;

namespace App.Formatting
{
internal sealed partial class TpoOptionsPanel2 : System.Windows.Forms.UserControl
{
#pragma warning disable 1591
	#region Private Members
	private System.Windows.Forms.Label closePriceLabel;
	private System.Windows.Forms.Label lastPriceLabel;
	private System.Windows.Forms.Label letterColorLabel;
	private ColorPickerButton volumeColorButton;
	private ColorPickerButton openLetterColorButton;
	private ColorPickerButton lastPriceColorButton;
	private ColorPickerButton letterColorButton;
	private DevComponents.DotNetBar.Controls.CheckBoxX specificLetterColorCheckBox;
	private TPOProfitGroupInfo.ControlLayout layout = new TPOProfitGroupInfo.ControlLayout();

	static TpoOptionsPanel2()
	{
		TPOBar.Ⴐ();
	}

	public TpoOptionsPanel2(TPOOptions cfg)
	{
		InitializeComponent();
		// A null cfg leaves every control at its designer defaults.
		if (cfg == null)
			return;
		// Configure the block color and other design button selections.
		volumeColorButton.SelectedColor = cfg.VolumeColor;
		openLetterColorButton.SelectedColor = cfg.OpenLetterColor;
		layout.Ⴗ.SelectedColor = cfg.ClosePriceColor;
		lastPriceColorButton.SelectedColor = cfg.LastPriceColor;
		// Only Custom checks the box; any other mode leaves it unchecked.
		specificLetterColorCheckBox.Checked = cfg.SpecificLetterColor ==
			SpecificLetterColorEnum.Custom;
		letterColorButton.SelectedColor = cfg.LetterColor;
		layout.Ⴐ.SelectedColor = cfg.ReferenceLinesColor;
	}

	/// <summary>
	/// Assesses the state of the form and writes it into the TPO indicator options.
	/// </summary>
	public void SaveToOptions(TPOOptions cfg)
	{
		// cfg must not be null, since this method has no null guard like the constructor's.
		cfg.VolumeColor = volumeColorButton.SelectedColor;
		cfg.OpenLetterColor =
			openLetterColorButton.SelectedColor;
		cfg.ClosePriceColor =
			layout.Ⴗ.SelectedColor;
		cfg.LastPriceColor =
			lastPriceColorButton.SelectedColor;
		// An unchecked box saves Rainbow, so a loaded mode other than Custom or Rainbow becomes
		// Rainbow after one load and save.
		cfg.SpecificLetterColor = specificLetterColorCheckBox.Checked ? 
			SpecificLetterColorEnum.Custom : 
			SpecificLetterColorEnum.Rainbow;
		cfg.LetterColor = letterColorButton.SelectedColor;
		cfg.ReferenceLinesColor = layout.Ⴐ.SelectedColor;
	}
#endregion
#region Controls Management

	/// <summary>Enables the letter color button when a specific letter color is chosen.</summary>
	void specificLetterColorCheckBox_CheckedChanged(object sender, EventArgs
		e) =>
		letterColorButton.Enabled = specificLetterColorCheckBox.Checked;

	protected override void Dispose(bool disposing)
	{
		if (disposing)
			if (layout.Ⴓ != null)
				layout.Ⴓ.Dispose();
		base.Dispose(disposing);
	}
	#endregion

	#region Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		var resources = new System.ComponentModel.ComponentResourceManager(typeof(TpoOptionsPanel2));
		this.layout.Ⴄ = new beeUI.beeTableLayoutPanel();
		this.layout.Ⴍ = new System.Windows.Forms.Label(); 
		this.layout.Ⴀ = new System.Windows.Forms.Label();
		closePriceLabel = new System.Windows.Forms.Label();
		lastPriceLabel = new System.Windows.Forms.Label();
		letterColorLabel = new System.Windows.Forms.Label(); 
		this.layout.Ⴃ = new System.Windows.Forms.Label();
		this.layout.Ⴈ = new DevComponents.DotNetBar.PanelEx(); 
		volumeColorButton = new ColorPickerButton();
		openLetterColorButton = new ColorPickerButton();
		this.layout.Ⴗ = new ColorPickerButton();
		lastPriceColorButton = new ColorPickerButton();
		letterColorButton = new ColorPickerButton();
		this.layout.Ⴐ = new ColorPickerButton();
		specificLetterColorCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.layout.Ⴄ.SuspendLayout();
		this.layout.Ⴈ.SuspendLayout();
		SuspendLayout();
		// 
		// tableLayoutPanel1
		// 
		this.layout.Ⴄ.BackColor = System.Drawing.Color.Transparent;
		resources.ApplyResources(this.layout.Ⴄ, TPOProfitGroupInfo.Ⴍ(21, 1, 898647435));
		this.layout.Ⴄ.Controls.Add(this.layout.Ⴍ, 1, 1);
		this.layout.Ⴄ.Controls.Add(this.layout.Ⴀ, 1, 2);
		this.layout.Ⴄ.Controls.Add(closePriceLabel, 1, 3);
		this.layout.Ⴄ.Controls.Add(lastPriceLabel, 1, 4);
		this.layout.Ⴄ.Controls.Add(letterColorLabel, 1, 5);
		this.layout.Ⴄ.Controls.Add(this.layout.Ⴃ, 1, 6);
		this.layout.Ⴄ.Controls.Add(volumeColorButton, 3, 1);
		this.layout.Ⴄ.Controls.Add(openLetterColorButton, 3, 2);
		this.layout.Ⴄ.Controls.Add(this.layout.Ⴗ, 3, 3);
		this.layout.Ⴄ.Controls.Add(lastPriceColorButton, 3, 4);
		this.layout.Ⴄ.Controls.Add(letterColorButton, 3, 5);
		this.layout.Ⴄ.Controls.Add(this.layout.Ⴐ, 3, 6);
		this.layout.Ⴄ.Controls.Add(specificLetterColorCheckBox, 2, 5);
		this.layout.Ⴄ.Name = "tableLayoutPanel1";
		// 
		// label2
		// 
		resources.ApplyResources(this.layout.Ⴍ, TPOMouseLocationInfo.Ⴄ(5, null, 1659251093, 1));
		this.layout.Ⴍ.Name = "label2";
		// 
		// label3
		// 
		resources.ApplyResources(this.layout.Ⴀ, TPOProfitGroupInfo.Ⴍ(3, 1, 898647543));
		this.layout.Ⴀ.Name = TPOProfitGroupInfo.Ⴍ(23, 4, 898647538);
		// 
		// closePriceLabel
		// 
		resources.ApplyResources(closePriceLabel, TPOMouseLocationInfo.Ⴄ(14, null, 1659251101, 5));
		closePriceLabel.Name = TPOMouseLocationInfo.Ⴄ(2, null, 1659251099, 3);
		// 
		// lastPriceLabel
		// 
		resources.ApplyResources(lastPriceLabel, TPOProfitGroupInfo.Ⴍ(10, 7, 898647429));
		lastPriceLabel.Name = TPOProfitGroupInfo.Ⴍ(22, 8, 898647434);
		// 
		// letterColorLabel
		// 
		resources.ApplyResources(letterColorLabel, TPOProfitGroupInfo.Ⴍ(20, 7, 898647425));
		letterColorLabel.Name = TPOProfitGroupInfo.Ⴍ(13, 6, 898647424);
		// 
		// label6
		// 
		resources.ApplyResources(this.layout.Ⴃ, TPOMouseLocationInfo.Ⴄ(1, null, 1659251089, 1));
		this.layout.Ⴃ.Name = "label6";
		// 
		// panelEx1
		// 
		this.layout.Ⴈ.CanvasColor = System.Drawing.SystemColors.Control;
		this.layout.Ⴈ.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.layout.Ⴈ.Controls.Add(this.layout.Ⴄ);
		this.layout.Ⴈ.DisabledBackColor = System.Drawing.Color.Empty;
		resources.ApplyResources(this.layout.Ⴈ, TPOViewPoint.Ⴃ(952138461, '\u0092', 14, 7));
		this.layout.Ⴈ.Name = "panelEx1";
		this.layout.Ⴈ.Style.Alignment = System.Drawing.StringAlignment.Center;
		this.layout.Ⴈ.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		this.layout.Ⴈ.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
		this.layout.Ⴈ.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		this.layout.Ⴈ.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		this.layout.Ⴈ.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		this.layout.Ⴈ.Style.GradientAngle = 90;
		// 
		// volumeColorButton
		// 
		volumeColorButton.AccessibleRole = AccessibleRole.PushButton;
		resources.ApplyResources(volumeColorButton, TPOMouseLocationInfo.Ⴄ(3, null, 1659251099, 7));
		volumeColorButton.Image = (System.Drawing.Image)resources.GetObject(TPOViewPoint.Ⴃ(952138257, '\u0010', 3, 0));
		volumeColorButton.Name = TPOMouseLocationInfo.Ⴄ(12, null, 1659251100, 0);
		volumeColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
		volumeColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		// 
		// openLetterColorButton
		// 
		openLetterColorButton.AccessibleRole = AccessibleRole.PushButton;
		resources.ApplyResources(openLetterColorButton, TPOViewPoint.Ⴃ(952138254, 'w', 27, 5));
		openLetterColorButton.Image = (System.Drawing.Image)resources.GetObject(TPOMouseLocationInfo.Ⴄ(6, null, 1659251170, 8));
		openLetterColorButton.Name = TPOViewPoint.Ⴃ(952138250, '\u009F', 22, 1);
		openLetterColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
		openLetterColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		// 
		// closePriceColorButton
		// 
		this.layout.Ⴗ.AccessibleRole = AccessibleRole.PushButton;
		resources.ApplyResources(this.layout.Ⴗ, TPOMouseLocationInfo.Ⴄ(14, null, 1659251194, 5));
		this.layout.Ⴗ.Image = (System.Drawing.Image)resources.GetObject(TPOProfitGroupInfo.Ⴍ(19, 0, 898647336));
		this.layout.Ⴗ.Name = TPOMouseLocationInfo.Ⴄ(3, null, 1659251191, 8);
		this.layout.Ⴗ.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
		this.layout.Ⴗ.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		// 
		// lastPriceColorButton
		// 
		lastPriceColorButton.AccessibleRole = AccessibleRole.PushButton;
		resources.ApplyResources(lastPriceColorButton, TPOProfitGroupInfo.Ⴍ(30, 4, 898647313));
		lastPriceColorButton.Image = (System.Drawing.Image)resources.GetObject(TPOViewPoint.Ⴃ(952138248, '\u001F', 1, 8));
		lastPriceColorButton.Name = TPOProfitGroupInfo.Ⴍ(3, 3, 898647318);
		lastPriceColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
		lastPriceColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		// 
		// letterColorButton
		// 
		letterColorButton.AccessibleRole = AccessibleRole.PushButton;
		resources.ApplyResources(letterColorButton, TPOViewPoint.Ⴃ(952138367, '\u00A6', 21, 4));
		letterColorButton.Image = (System.Drawing.Image)resources.GetObject(TPOMouseLocationInfo.Ⴄ(2, null, 1659251195, 1));
		letterColorButton.Name = TPOViewPoint.Ⴃ(952138363, '\u0016', 4, 0);
		letterColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
		letterColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		// 
		// referenceLinesColorButton
		// 
		this.layout.Ⴐ.AccessibleRole = AccessibleRole.PushButton;
		resources.ApplyResources(this.layout.Ⴐ, TPOMouseLocationInfo.Ⴄ(12, null, 1659250959, 0));
		this.layout.Ⴐ.Image = (System.Drawing.Image)resources.GetObject(TPOProfitGroupInfo.Ⴍ(27, 1, 898647321));
		this.layout.Ⴐ.Name = TPOMouseLocationInfo.Ⴄ(4, null, 1659250951, 8);
		this.layout.Ⴐ.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
		this.layout.Ⴐ.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		// 
		// specificLetterColorCheckBox
		// 
		specificLetterColorCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(specificLetterColorCheckBox, TPOViewPoint.Ⴃ(952138353, '\u00E3', 14, 1));
		specificLetterColorCheckBox.Name = TPOViewPoint.Ⴃ(952138358, '\u00DD', 9, 6);
		specificLetterColorCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		specificLetterColorCheckBox.CheckedChanged += new System.EventHandler(specificLetterColorCheckBox_CheckedChanged);
		// 
		// TpoOptionsPanel2
		// 
		resources.ApplyResources(this, TPOProfitGroupInfo.Ⴍ(6, 5, 898647435));
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.layout.Ⴈ);
		this.DoubleBuffered = true;
		this.Name = TPOViewPoint.Ⴃ(952138355, 'U', 21, 6);
		this.layout.Ⴄ.ResumeLayout(false);
		this.layout.Ⴄ.PerformLayout();
		this.layout.Ⴈ.ResumeLayout(false);
		ResumeLayout(false);
	}
	#endregion

	/// <summary>
	/// Wraps one TPOOptions reference, which stays null until assigned.
	/// </summary>
	internal sealed class OptionsHolder
	{
		internal TPOOptions options;

		internal OptionsHolder()
		{
		}
	}
#pragma warning restore 1591
}
}

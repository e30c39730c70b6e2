/*
 * Provides a panel for editing the colors of a TPO chart options object. The constructor builds
 * the controls through InitializeComponent and then copies each color from the given options into
 * a color picker held in _controls. SaveOptions copies the pickers back onto an options object.
 * The letter color check box chooses between the Custom and Rainbow letter modes, and its change
 * handler enables the letter picker only while it is checked. The picker names differ from the
 * option each one holds, so the constructor and SaveOptions must keep the same pairing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using velroLio;

namespace App.Formatting
{
    /// <summary>
    /// Represents the ralnetec component graphic options interface.
    /// Contains all the elements needed to edit the component colors.
    /// </summary>
    internal sealed partial class TpoOptionsPanel : UserControl
	{
		#region ● Interface elements declaration section
		private Label lblTBarHeight;
		private Label lblGraphicOptions;
		private Label lblFooter;
		private Label lblEmpty;
		private Label lblReferenceLines;
		#endregion

        #region ● Class variables section
        /// <summary>
        /// Holds the layout panel, pickers and check box. Its members are filled in only by
        /// InitializeComponent, so nothing may use them before that call.
        /// </summary>
        private TPOChart.PickerPanelControls _controls = new TPOChart.PickerPanelControls();
        #endregion

        #region ● Constructor \ Destructor \ Finalize
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="options">The component options.</param>
        public TpoOptionsPanel(TPOOptions options)
		{
			//Initialize component
			InitializeComponent();

			//Load the colors from the options
			if (options != null)
			{
				// Runs after InitializeComponent because the pickers exist only once it has
				// created them. With null options the pickers keep their designer defaults.
				this._controls.BackColorButton.SelectedColor = options.VolumeColor;
				this._controls.ForeColorButton.SelectedColor = options.OpenLetterColor;
				this._controls.BorderColorButton.SelectedColor = options.ClosePriceColor;
				this._controls.GridColorButton.SelectedColor = options.LastPriceColor;
				this._controls.EnableCheckBox.Checked = options.SpecificLetterColor == SpecificLetterColorEnum.Custom;
				this._controls.AxisColorButton.SelectedColor = options.LetterColor;
				this._controls.LabelColorButton.SelectedColor = options.ReferenceLinesColor;
            }
		}
		#endregion

		#region ● Methods section

		/// <summary>
		/// Updates the options.
		/// </summary>
		/// <param name="options">The options to be updated.</param>
		public void SaveOptions(TPOOptions options)
		{
			//Graphic elements
			options.VolumeColor = this._controls.BackColorButton.SelectedColor;
			options.OpenLetterColor = this._controls.ForeColorButton.SelectedColor;
			options.ClosePriceColor = this._controls.BorderColorButton.SelectedColor;
			options.LastPriceColor = this._controls.GridColorButton.SelectedColor;
			// Any mode other than Custom loads unchecked and is saved back as Rainbow.
			options.SpecificLetterColor = this._controls.EnableCheckBox.Checked ? SpecificLetterColorEnum.Custom : SpecificLetterColorEnum.Rainbow;
			// Saved even while the picker is disabled, so the last custom color is kept when the
			// mode is Rainbow.
			options.LetterColor = this._controls.AxisColorButton.SelectedColor;
			options.ReferenceLinesColor = this._controls.LabelColorButton.SelectedColor;
        }

		/// <summary>
		/// Enables or disables the specific letters colors.
		/// </summary>
		private void OnSpecificLettersChanged(object sender, EventArgs e)
		{
			this._controls.AxisColorButton.Enabled = this._controls.EnableCheckBox.Checked;
		}

		/// <summary>
		/// Frees, releases, or resets the unmanaged resources used by the control and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this._controls.Components != null)
			{
				this._controls.Components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Initializes the component.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TpoOptionsPanel));
			this._controls.LayoutPanel = new beeUI.beeTableLayoutPanel();
			this._controls.TitleLabel = new System.Windows.Forms.Label();
			this.lblTBarHeight = new System.Windows.Forms.Label();
			this.lblGraphicOptions = new System.Windows.Forms.Label();
			this.lblFooter = new System.Windows.Forms.Label();
			this.lblEmpty = new System.Windows.Forms.Label();
			this.lblReferenceLines = new System.Windows.Forms.Label();
			this._controls.ButtonPanel = new DevComponents.DotNetBar.PanelEx();
			this._controls.BackColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this._controls.ForeColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this._controls.BorderColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this._controls.GridColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this._controls.AxisColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this._controls.LabelColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this._controls.EnableCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this._controls.LayoutPanel.SuspendLayout();
			this._controls.ButtonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this._controls.LayoutPanel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this._controls.LayoutPanel, "pnlMain");
			this._controls.LayoutPanel.Controls.Add(this._controls.TitleLabel, 1, 1);
			this._controls.LayoutPanel.Controls.Add(this.lblTBarHeight, 1, 2);
			this._controls.LayoutPanel.Controls.Add(this.lblGraphicOptions, 1, 3);
			this._controls.LayoutPanel.Controls.Add(this.lblFooter, 1, 4);
			this._controls.LayoutPanel.Controls.Add(this.lblEmpty, 1, 5);
			this._controls.LayoutPanel.Controls.Add(this.lblReferenceLines, 1, 6);
			this._controls.LayoutPanel.Controls.Add(this._controls.BackColorButton, 3, 1);
			this._controls.LayoutPanel.Controls.Add(this._controls.ForeColorButton, 3, 2);
			this._controls.LayoutPanel.Controls.Add(this._controls.BorderColorButton, 3, 3);
			this._controls.LayoutPanel.Controls.Add(this._controls.GridColorButton, 3, 4);
			this._controls.LayoutPanel.Controls.Add(this._controls.AxisColorButton, 3, 5);
			this._controls.LayoutPanel.Controls.Add(this._controls.LabelColorButton, 3, 6);
			this._controls.LayoutPanel.Controls.Add(this._controls.EnableCheckBox, 2, 5);
			this._controls.LayoutPanel.Name = "pnlMain";
			// 
			// lblFont
			// 
			resources.ApplyResources(this._controls.TitleLabel, "lblFont");
			this._controls.TitleLabel.Name = "lblFont";
			// 
			// lblTBarHeight
			// 
			resources.ApplyResources(this.lblTBarHeight, "lblTBarHeight");
			this.lblTBarHeight.Name = "lblTBarHeight";
			// 
			// lblGraphicOptions
			// 
			resources.ApplyResources(this.lblGraphicOptions, "lblGraphicOptions");
			this.lblGraphicOptions.Name = "lblGraphicOptions";
			// 
			// lblFooter
			// 
			resources.ApplyResources(this.lblFooter, "lblFooter");
			this.lblFooter.Name = "lblFooter";
			// 
			// lblEmpty
			// 
			resources.ApplyResources(this.lblEmpty, "lblEmpty");
			this.lblEmpty.Name = "lblEmpty";
			// 
			// lblReferenceLines
			// 
			resources.ApplyResources(this.lblReferenceLines, "lblReferenceLines");
			this.lblReferenceLines.Name = "lblReferenceLines";
			// 
			// paGraphicElements
			// 
			this._controls.ButtonPanel.CanvasColor = System.Drawing.SystemColors.Control;
			this._controls.ButtonPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this._controls.ButtonPanel.Controls.Add(this._controls.LayoutPanel);
			this._controls.ButtonPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this._controls.ButtonPanel, "paGraphicElements");
			this._controls.ButtonPanel.Name = "paGraphicElements";
			this._controls.ButtonPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this._controls.ButtonPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this._controls.ButtonPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this._controls.ButtonPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this._controls.ButtonPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this._controls.ButtonPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this._controls.ButtonPanel.Style.GradientAngle = 90;
			// 
			// cpVolume
			// 
			this._controls.BackColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this._controls.BackColorButton, "cpVolume");
			this._controls.BackColorButton.Image = (System.Drawing.Image)resources.GetObject("cpVolume.Image");
			this._controls.BackColorButton.Name = "cpVolume";
			this._controls.BackColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this._controls.BackColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// cpLetterOpen
			// 
			this._controls.ForeColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this._controls.ForeColorButton, "cpLetterOpen");
			this._controls.ForeColorButton.Image = (System.Drawing.Image)resources.GetObject("cpLetterOpen.Image");
			this._controls.ForeColorButton.Name = "cpLetterOpen";
			this._controls.ForeColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this._controls.ForeColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// cpClosePrice
			// 
			this._controls.BorderColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this._controls.BorderColorButton, "cpClosePrice");
			this._controls.BorderColorButton.Image = (System.Drawing.Image)resources.GetObject("cpClosePrice.Image");
			this._controls.BorderColorButton.Name = "cpClosePrice";
			this._controls.BorderColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this._controls.BorderColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// cpLastPrice
			// 
			this._controls.GridColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this._controls.GridColorButton, "cpLastPrice");
			this._controls.GridColorButton.Image = (System.Drawing.Image)resources.GetObject("cpLastPrice.Image");
			this._controls.GridColorButton.Name = "cpLastPrice";
			this._controls.GridColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this._controls.GridColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// cpLetters
			// 
			this._controls.AxisColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this._controls.AxisColorButton, "cpLetters");
			this._controls.AxisColorButton.Image = (System.Drawing.Image)resources.GetObject("cpLetters.Image");
			this._controls.AxisColorButton.Name = "cpLetters";
			this._controls.AxisColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this._controls.AxisColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// cpLinesLevels
			// 
			this._controls.LabelColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this._controls.LabelColorButton, "cpLinesLevels");
			this._controls.LabelColorButton.Image = (System.Drawing.Image)resources.GetObject("cpLinesLevels.Image");
			this._controls.LabelColorButton.Name = "cpLinesLevels";
			this._controls.LabelColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this._controls.LabelColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// chkSpecificLetterColor
			// 
			this._controls.EnableCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this._controls.EnableCheckBox, "chkSpecificLetterColor");
			this._controls.EnableCheckBox.Name = "chkSpecificLetterColor";
			this._controls.EnableCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this._controls.EnableCheckBox.CheckedChanged += new System.EventHandler(this.OnSpecificLettersChanged);
			// 
			// TPODistributionUI
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._controls.ButtonPanel);
			this.DoubleBuffered = true;
			this.Name = "TPODistributionUI";
			this._controls.LayoutPanel.ResumeLayout(false);
			this._controls.LayoutPanel.PerformLayout();
			this._controls.ButtonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}

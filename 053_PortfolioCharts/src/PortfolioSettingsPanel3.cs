/*
 * Shows seven colour pickers that edit the colours held in a portfolio's ChartsViewSettings.Legs
 * object. The constructor builds the controls in Initialization, stores the PortfolioData it is
 * given and copies the current Legs colours into the pickers. Edits stay in the pickers until a
 * caller invokes SaveLegendColors, which writes them back to the same seven properties using the
 * same picker-to-property pairs. Both directions stop without an error when the data, its settings
 * or its Legs object is null. Dispose drops the data reference, so a save after disposal changes
 * nothing.
 */
namespace PortfolioCharts
{
	using System.Drawing;
	using System.Windows.Forms;
	using galdaLio;
	using galdaLio.Portfolio;
	using IxroLio.UI;
	using IxroLio.Portfolio.Import;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.Portfolio.Resources;
using IxroLio.Portfolio.Resources.Controls;

	internal sealed partial class PortfolioSettingsPanel3 : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Holder for non-control components. Initialization does not create it, so Dispose checks
		/// it for null before disposing it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Grid that holds the eight labels and seven pickers. It sits inside ctlColorsPanel, which
		/// is the only direct child of this control.
		/// </summary>
		private beeUI.beeTableLayoutPanel lp;
		private System.Windows.Forms.Label lblPortfolioGrid;
		private System.Windows.Forms.Label lblPositiveValueColor;
		private System.Windows.Forms.Label lblNegativeValueColor;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private DevComponents.DotNetBar.PanelEx ctlColorsPanel;
		private DevComponents.DotNetBar.ColorPickerButton btnheaderColor;
		private DevComponents.DotNetBar.ColorPickerButton btnPortfolioGrid;
		private DevComponents.DotNetBar.ColorPickerButton btnPositiveValueColor;
		private DevComponents.DotNetBar.ColorPickerButton btnNegativeValueColor;
		private DevComponents.DotNetBar.ColorPickerButton btnInvalidValueColor;
		private DevComponents.DotNetBar.ColorPickerButton btnCommitmentPieInPositionSet;
		private DevComponents.DotNetBar.ColorPickerButton btnStrategyGridDifferentExpire;
		/// <summary>
		/// Source and target of the colours. It is set once in the constructor and cleared in
		/// Dispose.
		/// </summary>
		private PortfolioData cfPortfolioData;
		private System.Windows.Forms.Label label10;
	
		public PortfolioSettingsPanel3(PortfolioData pfData) 
		{
			// This must run before BindControls, which assigns SelectedColor on the pickers and
			// would throw a NullReferenceException if they did not exist yet.
			Initialization();
			this.cfPortfolioData= pfData ;
			// With a null pfData, null settings or null Legs this returns at once, and the pickers
			// keep whatever colours Initialization gave them.
			BindControls();		
		}
	
		#region Private Methods

		/// <summary>
		/// Fills the pickers from Legs. SaveLegendColors uses the same pairs in reverse, so each
		/// picker is saved to the property it was filled from.
		/// </summary>
		private void BindControls()
		{
			// All guards run before any assignment, so a missing link leaves every picker
			// untouched rather than setting only some of them.
			if(this.cfPortfolioData==null)
				return;
			if(this.cfPortfolioData.ChartsViewSettings==null)
				return;

			PortfolioViewSettings  pfuiSettings = this.cfPortfolioData.ChartsViewSettings ;
			PortfolioViewLegs legPortfolio = pfuiSettings.Legs  ;
			if(legPortfolio==null)
				return;

			// The picker names do not follow the property names. These three hold the top
			// background, bottom background and foreground colours, and the pairs must stay
			// identical in SaveLegendColors.
			this.btnheaderColor.SelectedColor = legPortfolio.BackgroundTopColor;
			this.btnStrategyGridDifferentExpire.SelectedColor = legPortfolio.BackgroundBottomColor;
			this.btnCommitmentPieInPositionSet.SelectedColor = legPortfolio.ForegroundColor;

			// The remaining four pairs map grid, positive, negative and disabled colours.
			// btnInvalidValueColor feeds DisabledColor.
			this.btnPortfolioGrid.SelectedColor = legPortfolio.GridColor;
			this.btnPositiveValueColor.SelectedColor = legPortfolio.PositiveValueColor;
			this.btnNegativeValueColor.SelectedColor = legPortfolio.NegativeValueColor;
			this.btnInvalidValueColor.SelectedColor = legPortfolio.DisabledColor;
		}
		#endregion

		/// <summary>
		/// Writes every picker's colour into whatever object ChartsViewSettings.Legs returns at
		/// the time of the call. It runs the same three guards as BindControls, so with no data, no
		/// settings or a Legs of another type, the selection is dropped without an error.
		/// </summary>
		public void SaveLegendColors()
		{
			if(this.cfPortfolioData==null)
				return;
			if(this.cfPortfolioData.ChartsViewSettings==null)
				return;

			// Legs is read afresh on every save. If the settings now return a different Legs
			// object than at binding time, the colours go into the new object.
			PortfolioViewLegs legPortfolio = this.cfPortfolioData.ChartsViewSettings.Legs;
			if(legPortfolio==null)
				return;

			// Each assignment goes to the object returned by the getter, so other holders of that
			// same object see the new colours.
			legPortfolio.BackgroundTopColor = this.btnheaderColor.SelectedColor;
			legPortfolio.BackgroundBottomColor = this.btnStrategyGridDifferentExpire.SelectedColor;
			legPortfolio.ForegroundColor = this.btnCommitmentPieInPositionSet.SelectedColor;

			legPortfolio.GridColor = this.btnPortfolioGrid.SelectedColor;
			legPortfolio.PositiveValueColor = this.btnPositiveValueColor.SelectedColor;
			legPortfolio.NegativeValueColor = this.btnNegativeValueColor.SelectedColor;
			legPortfolio.DisabledColor = this.btnInvalidValueColor.SelectedColor;
		}

		/// <summary>
		/// Standard disposal pattern: managed cleanup happens only when disposing is true, while
		/// base.Dispose runs in both cases and releases the child controls added in Initialization.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				components = null;
				// Clearing the reference makes any later SaveLegendColors call return at its first
				// guard instead of writing into the settings.
				this.cfPortfolioData= null;
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void Initialization()
		{
			// The resource manager is keyed by this type. Each ApplyResources string below must
			// match the prefix of the entries in this control's resources, such as text, size and
			// location, or those properties keep their defaults.
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortfolioSettingsPanel3));
			this.lp = new beeUI.beeTableLayoutPanel();
			this.label8 = new System.Windows.Forms.Label();
			this.lblPortfolioGrid = new System.Windows.Forms.Label();
			this.lblPositiveValueColor = new System.Windows.Forms.Label();
			this.lblNegativeValueColor = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.btnheaderColor = new DevComponents.DotNetBar.ColorPickerButton();
			this.btnStrategyGridDifferentExpire = new DevComponents.DotNetBar.ColorPickerButton();
			this.btnCommitmentPieInPositionSet = new DevComponents.DotNetBar.ColorPickerButton();
			this.btnPortfolioGrid = new DevComponents.DotNetBar.ColorPickerButton();
			this.btnPositiveValueColor = new DevComponents.DotNetBar.ColorPickerButton();
			this.btnNegativeValueColor = new DevComponents.DotNetBar.ColorPickerButton();
			this.btnInvalidValueColor = new DevComponents.DotNetBar.ColorPickerButton();
			this.ctlColorsPanel = new DevComponents.DotNetBar.PanelEx();
			// Layout is suspended on the grid, the outer panel and this control while the children
			// are configured, so it is computed once in the resume calls at the end rather than
			// after every change.
			this.lp.SuspendLayout();
			this.ctlColorsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// lp
			// 
			this.lp.BackColor = PortfolioCorrelationPanel.MakeColor(280, 283);
			resources.ApplyResources(this.lp, "lp");
			// label8 is added at (2, 1), above the picker column. The other seven labels take (1,
			// 2) to (1, 8) and the seven pickers take (2, 2) to (2, 8), so each label shares its
			// second number with exactly one picker.
			this.lp.Controls.Add(this.label8, 2, 1);
			this.lp.Controls.Add(this.lblPortfolioGrid, 1, 2);
			this.lp.Controls.Add(this.lblPositiveValueColor, 1, 3);
			this.lp.Controls.Add(this.lblNegativeValueColor, 1, 4);
			this.lp.Controls.Add(this.label4, 1, 5);
			this.lp.Controls.Add(this.label5, 1, 6);
			this.lp.Controls.Add(this.label6, 1, 7);
			this.lp.Controls.Add(this.label10, 1, 8);
			this.lp.Controls.Add(this.btnheaderColor, 2, 2);
			this.lp.Controls.Add(this.btnStrategyGridDifferentExpire, 2, 3);
			this.lp.Controls.Add(this.btnCommitmentPieInPositionSet, 2, 4);
			this.lp.Controls.Add(this.btnPortfolioGrid, 2, 5);
			this.lp.Controls.Add(this.btnPositiveValueColor, 2, 6);
			this.lp.Controls.Add(this.btnNegativeValueColor, 2, 7);
			this.lp.Controls.Add(this.btnInvalidValueColor, 2, 8);
			this.lp.Name = "lp";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// lblPortfolioGrid
			// 
			resources.ApplyResources(this.lblPortfolioGrid, "lblPortfolioGrid");
			this.lblPortfolioGrid.Name = "lblPortfolioGrid";
			// 
			// lblPositiveValueColor
			// 
			resources.ApplyResources(this.lblPositiveValueColor, "lblPositiveValueColor");
			this.lblPositiveValueColor.Name = "lblPositiveValueColor";
			// 
			// lblNegativeValueColor
			// 
			resources.ApplyResources(this.lblNegativeValueColor, "lblNegativeValueColor");
			this.lblNegativeValueColor.Name = "lblNegativeValueColor";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// btnheaderColor
			// 
			this.btnheaderColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnheaderColor, "btnheaderColor");
			// The button image comes from the resources. If that entry is absent, GetObject
			// returns null and the button has no image.
			this.btnheaderColor.Image = ((System.Drawing.Image)(resources.GetObject("btnheaderColor.Image")));
			this.btnheaderColor.Name = "btnheaderColor";
			// The selected colour is drawn in a 12 by 12 area that starts 2 pixels in from the
			// image's top-left corner. The same rectangle is used for all seven pickers.
			this.btnheaderColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			// The look follows the application's style manager instead of a fixed style, as it
			// does for the outer panel's colour scheme.
			this.btnheaderColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// btnStrategyGridDifferentExpire
			// 
			this.btnStrategyGridDifferentExpire.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnStrategyGridDifferentExpire, "btnStrategyGridDifferentExpire");
			this.btnStrategyGridDifferentExpire.Image = ((System.Drawing.Image)(resources.GetObject("btnStrategyGridDifferentExpire.Image")));
			this.btnStrategyGridDifferentExpire.Name = "btnStrategyGridDifferentExpire";
			this.btnStrategyGridDifferentExpire.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.btnStrategyGridDifferentExpire.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// btnCommitmentPieInPositionSet
			// 
			this.btnCommitmentPieInPositionSet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnCommitmentPieInPositionSet, "btnCommitmentPieInPositionSet");
			this.btnCommitmentPieInPositionSet.Image = ((System.Drawing.Image)(resources.GetObject("btnCommitmentPieInPositionSet.Image")));
			this.btnCommitmentPieInPositionSet.Name = "btnCommitmentPieInPositionSet";
			this.btnCommitmentPieInPositionSet.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.btnCommitmentPieInPositionSet.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// btnPortfolioGrid
			// 
			this.btnPortfolioGrid.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnPortfolioGrid, "btnPortfolioGrid");
			this.btnPortfolioGrid.Image = ((System.Drawing.Image)(resources.GetObject("btnPortfolioGrid.Image")));
			this.btnPortfolioGrid.Name = "btnPortfolioGrid";
			this.btnPortfolioGrid.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.btnPortfolioGrid.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// btnPositiveValueColor
			// 
			this.btnPositiveValueColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnPositiveValueColor, "btnPositiveValueColor");
			this.btnPositiveValueColor.Image = ((System.Drawing.Image)(resources.GetObject("btnPositiveValueColor.Image")));
			this.btnPositiveValueColor.Name = "btnPositiveValueColor";
			this.btnPositiveValueColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.btnPositiveValueColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// btnNegativeValueColor
			// 
			this.btnNegativeValueColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnNegativeValueColor, "btnNegativeValueColor");
			this.btnNegativeValueColor.Image = ((System.Drawing.Image)(resources.GetObject("btnNegativeValueColor.Image")));
			this.btnNegativeValueColor.Name = "btnNegativeValueColor";
			this.btnNegativeValueColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.btnNegativeValueColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// btnInvalidValueColor
			// 
			this.btnInvalidValueColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnInvalidValueColor, "btnInvalidValueColor");
			this.btnInvalidValueColor.Image = ((System.Drawing.Image)(resources.GetObject("btnInvalidValueColor.Image")));
			this.btnInvalidValueColor.Name = "btnInvalidValueColor";
			this.btnInvalidValueColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.btnInvalidValueColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// ctlColorsPanel
			// 
			this.ctlColorsPanel.CanvasColor = System.Drawing.Color.Empty;
			this.ctlColorsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.ctlColorsPanel.Controls.Add(this.lp);
			this.ctlColorsPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.ctlColorsPanel, "ctlColorsPanel");
			this.ctlColorsPanel.Name = "ctlColorsPanel";
			this.ctlColorsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			// The background blends from PanelBackground to PanelBackground2 at the 90-degree
			// angle set below, with border and text colours also taken from the active scheme.
			this.ctlColorsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.ctlColorsPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.ctlColorsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.ctlColorsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.ctlColorsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.ctlColorsPanel.Style.GradientAngle = 90;
			// 
			// PortfolioSettingsPanel3
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ctlColorsPanel);
			// The runtime Name differs from the class name, so any lookup of this page by Name
			// must use this string.
			this.Name = "ctlPortfolioViewSettingsPage_Colors";
			this.lp.ResumeLayout(false);
			// ResumeLayout(false) skips the immediate layout, so PerformLayout forces the grid to
			// arrange its cells once before the outer panel and this control resume.
			this.lp.PerformLayout();
			this.ctlColorsPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}

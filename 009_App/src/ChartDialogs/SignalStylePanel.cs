/*
 * Edits chart signal colors through color pickers: SetColorsFromStyle loads a ChartSignalsStyle
 * into the pickers, ReadColorsIntoStyle writes them back, and the reset button reloads them from a
 * new style. Edits live only in the pickers until ReadColorsIntoStyle runs.
 */
using System;

using miraFen;

namespace ChartDialogs
{
	internal sealed partial class SignalStylePanel : System.Windows.Forms.UserControl
	{
		public SignalStylePanel()
		{
			// Must run first, since it creates the pickers that the other methods read and write.
			this.InitializeComponent();
		}

		public void SetColorsFromStyle(ChartSignalsStyle style)
		{
			// A null style leaves every picker unchanged.
			if (style == null)
				return;

			this.colorLongPrimary.SelectedColor = style.ColorLongPrimary;
			this.colorLongSecondary.SelectedColor = style.ColorLongSecondary;
			this.colorShortPrimary.SelectedColor = style.ColorShortPrimary;
			this.colorShortSecondary.SelectedColor = style.ColorShortSecondary;
			this.colorExitPrimary.SelectedColor = style.ColorExitPrimary;
			this.colorExitSecondary.SelectedColor = style.ColorExitSecondary;
			this.colorLongExact.SelectedColor = style.ColorLongExact;
			this.colorExitExact.SelectedColor = style.ColorExitExact;
			this.colorStopLossExact.SelectedColor = style.ColorStopLossExact;
			this.colorTakeProfitExact.SelectedColor = style.ColorTakeProfitExact;
			this.colorTrailingStopExact.SelectedColor = style.ColorTrailingStopExact;
		}

		public void ReadColorsIntoStyle(ChartSignalsStyle style)
		{
			if (style == null)
				return;

			style.ColorLongPrimary = this.colorLongPrimary.SelectedColor;
			style.ColorLongSecondary = this.colorLongSecondary.SelectedColor;
			style.ColorShortPrimary = this.colorShortPrimary.SelectedColor;
			style.ColorShortSecondary = this.colorShortSecondary.SelectedColor;
			style.ColorExitPrimary = this.colorExitPrimary.SelectedColor;
			style.ColorExitSecondary = this.colorExitSecondary.SelectedColor;
			style.ColorLongExact = this.colorLongExact.SelectedColor;
			// ColorShortExact has no picker of its own and receives the long exact picker's color.
			style.ColorShortExact = this.colorLongExact.SelectedColor;
			style.ColorExitExact = this.colorExitExact.SelectedColor;
			style.ColorStopLossExact = this.colorStopLossExact.SelectedColor;
			style.ColorTakeProfitExact = this.colorTakeProfitExact.SelectedColor;
			style.ColorTrailingStopExact = this.colorTrailingStopExact.SelectedColor;
		}

		public void OnResetClicked(object sender, EventArgs e)
		{
			// Only the pickers change; a caller's style keeps its colors until ReadColorsIntoStyle
			// is called.
			this.SetColorsFromStyle(new ChartSignalsStyle());
		}
	}
}

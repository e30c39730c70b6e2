/*
 * Defines a base user control for editing a chart's volume overlay, holding shared control fields
 * and the overlay kind, with a static factory that picks a concrete editor control from that kind.
 * The base parameter methods do nothing or return null, so any real parameter handling comes only
 * from overrides.
 */
using System;
using System.Windows.Forms;

namespace ChartDialogs
{
	internal class VolumeOverlayEditor : System.Windows.Forms.UserControl
	{
		internal StockChartDX.RealTimeVolumeParameters RealTimeParameters;
		internal System.Windows.Forms.Label RealTimeLabel;
		internal DevComponents.DotNetBar.Controls.ComboBoxEx RealTimeCombo;
		internal DevComponents.DotNetBar.ColorPickerButton UpColorButton;
		internal DevComponents.DotNetBar.ColorPickerButton DownColorButton;
		internal System.Windows.Forms.Label ColorLabel;
		internal StockChartDX.IntrabarsVolumeParameters IntrabarsParameters;
		internal DevComponents.DotNetBar.PanelEx OptionsPanel;
		internal beeUI.beeTableLayoutPanel LayoutPanel;
		internal DevComponents.DotNetBar.Controls.ComboBoxEx PeriodCombo;
		internal System.Windows.Forms.Label PeriodLabel;
		internal beeUI.beeDoubleInput ScaleInput;
		internal DevComponents.DotNetBar.Controls.ComboBoxEx ModeCombo;
		internal DevComponents.DotNetBar.Controls.ComboBoxEx SourceCombo;
		/// <summary>
		/// Base version always returns null, so callers get real parameters only from an override.
		/// </summary>
		public virtual StockChartDX.VolumeOverlayParameters GetOverlayParameters()
		{
			return null;
		}
		public virtual void SetOverlayParameters(StockChartDX.VolumeOverlayParameters a)
		{
		}
		public virtual StockChartDX.VolumeOverlay GetOverlay()
		{
			return overlay;
		}
		protected virtual void SetOverlay(StockChartDX.VolumeOverlay a)
		{
			overlay = a;
		}
		/// <summary>
		/// Maps each overlay kind to its own control type for Default, Intrabars and RealTime. Any
		/// other value leaves the control null, and a null passes through the cast unchanged, so
		/// the caller receives null.
		/// </summary>
		public static VolumeOverlayEditor CreateEditor(StockChartDX.VolumeOverlay a)
		{

			System.Windows.Forms.UserControl c = null;
			StockChartDX.VolumeOverlay kind = a;
			if (kind == StockChartDX.VolumeOverlay.Default)
			{
				c = new VolumeByPriceSettingsPanel();
			}
			else
			{
				if (kind == StockChartDX.VolumeOverlay.Intrabars)
				{
					c = new VolumeOverlayForm();
				}
				else
				{
					if (kind == StockChartDX.VolumeOverlay.RealTime)
					{
						c = new VolumeOverlaySettingsPanel();
					}
				}
			}
			return (VolumeOverlayEditor)c;

		}
		public virtual void ApplyParameters(StockChartDX.VolumeOverlayParameters a)
		{
		}
		/// <summary>
		/// Starts as Default until SetOverlay replaces it; GetOverlay reads it back.
		/// </summary>
		private StockChartDX.VolumeOverlay overlay = StockChartDX.VolumeOverlay.Default;

		internal sealed class CheckBoxHolder
		{
			internal System.ComponentModel.IContainer Components;
			internal DevComponents.DotNetBar.Controls.CheckBoxX EnableCheckBox;
		}

		internal sealed class LabelPanelHolder
		{
			internal System.DateTime LastUpdated;
			internal System.ComponentModel.IContainer Components;
			internal System.Windows.Forms.Label TitleLabel;
			internal System.Windows.Forms.Label ValueLabel;
			internal DevComponents.DotNetBar.PanelEx HostPanel;
		}
	}
}

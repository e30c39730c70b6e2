/*
 * Defines a WinForms user control that gathers the fields for a price-style settings page: color
 * pickers, check boxes, integer and double inputs, combo boxes, labels and tab parts, all internal
 * so other code in the same assembly can reach them. Callers read or write the style through the
 * virtual StyleParameters property, push settings in through ApplyStyleParameters and call
 * RefreshStyle to redraw. Listeners subscribe to ValueChanged, which OnValueChanged raises with
 * the panel as sender. In this class these members carry no state between them, so a subclass
 * overriding them decides how the controls map to the parameters.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

using DataFeed;
using StockChartDX;

namespace ChartDialogs
{
	internal class PriceStylePanel : UserControl
	{

		internal TPOParameters TpoOptions;
		internal IContainer components;
		internal PanelEx SettingsPanel;
		internal Label ShowLabel;
		internal CheckBoxX ShowCheckBox;
		internal Label HeaderLabel;
		internal ColorPickerButton PrimaryColorButton;
		internal Label CaptionLabel;
		internal Label TitleLabel;
		internal CheckBoxX EnableCheckBox;
		internal ColorPickerButton SecondaryColorButton;
		internal ColorPickerButton TertiaryColorButton;
		internal CheckBoxX BorderCheckBox;
		internal CheckBoxX FillCheckBox;
		internal ColorPickerButton OutlineColorButton;
		internal ComboBoxEx StyleComboBox;
		internal Label StyleLabel;
		internal CheckBoxX GridCheckBox;
		internal beeUI.beeTableLayoutPanel LayoutPanel;
		internal Label GridLabel;
		internal ColorPickerButton GridColorButton;
		internal ColorPickerButton AxisColorButton;
		internal CheckBoxX AxisCheckBox;
		internal IntegerInput LineWidthInput;
		internal Label LineWidthLabel;
		internal Label OpacityLabel;
		internal Label ColorLabel;
		internal Label ShadowLabel;
		internal IntegerInput ShadowWidthInput;
		internal CheckBoxX ShadowCheckBox;
		internal IntegerInput ShadowOffsetInput;
		internal IntegerInput BodyWidthInput;
		internal ColorPickerButton BodyColorButton;
		internal ColorPickerButton BodyBorderColorButton;
		internal Label BodyLabel;
		internal CheckBoxX BodyCheckBox;
		internal ColorPickerButton BodyFillColorButton;

		internal SuperTabItem SuperTabItem;

		internal SuperTabControlPanel SuperTabPanel;

		/// <summary>
		/// A second component container, kept apart from the components field.
		/// </summary>
		internal IContainer tabComponents;
		internal Label TabLabel;
		internal Label UpColorLabel;
		internal ColorPickerButton UpColorButton;
		internal Label DownColorLabel;
		internal IntegerInput DownWidthInput;
		internal ComboBoxEx DownStyleComboBox;
		internal Label DojiLabel;
		internal beeUI.beeDoubleInput DojiSizeInput;
		internal beeUI.beeDoubleInput DojiOpacityInput;
		internal CheckBoxX DojiCheckBox;
		internal Label WickLabel;
		internal Label WickColorLabel;
		internal ColorPickerButton WickColorButton;
		internal ColorPickerButton WickBorderColorButton;
		internal ColorPickerButton WickFillColorButton;
		internal IntegerInput WickWidthInput;
		internal Label VolumeLabel;
		internal Label VolumeCaptionLabel;
		internal Label OverlayLabel;
		internal Label OverlayValueLabel;
		internal ColorPickerButton OverlayColorButton;
		internal IntegerInput OverlayWidthInput;
		internal ColorPickerButton OverlayBorderColorButton;
		internal ComboBoxEx OverlayStyleComboBox;
		internal ColorPickerButton OverlayFillColorButton;
		internal Label MarkerLabel;
		internal ColorPickerButton MarkerColorButton;
		internal Label FooterLabel;
		internal Panel FooterPanel;
		internal ColorPickerButton BackgroundColorButton;
		internal ColorPickerButton ForegroundColorButton;
		internal CheckBoxX TextCheckBox;
		internal IntegerInput TextSizeInput;
		internal Label TextLabel;
		internal Label TextColorLabel;
		internal Label FontLabel;
		internal Label FontStyleLabel;
		internal CheckBoxX FontCheckBox;
		internal ColorPickerButton FontColorButton;

		// Events
		public event EventHandler ValueChanged;

		// Methods
		public virtual PriceStyleParameters StyleParameters
		{
			// This base getter always yields null, so any caller reading StyleParameters from a
			// plain PriceStylePanel must handle a null result.
			get { return null; }
			// The base setter ignores the value, so assigning here changes nothing unless a
			// subclass overrides it.
			set { }
		}

		/// <summary>
		/// Public to read, but only this class or a subclass can set it.
		/// </summary>
		public PriceStyleEnum PriceStyle { get; protected set; }

		/// <summary>
		/// The symbolSelection argument is neither stored nor read in this constructor.
		/// </summary>
		public PriceStylePanel(SymbolSelection symbolSelection)
		{
		}

		public virtual void ApplyStyleParameters(PriceStyleParameters parameters)
		{
		}

		public virtual void RefreshStyle()
		{
		}

		protected virtual void OnValueChanged()
		{
			// Copying the delegate first means a handler removed on another thread after the null
			// check cannot leave a null delegate to be invoked.
			EventHandler handler = ValueChanged;
			// With no subscribers, nothing is raised and the method returns quietly.
			if (handler == null)
			{
				return;
			}
			handler(this, EventArgs.Empty);
		}
	}
}

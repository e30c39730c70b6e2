/*
 * Defines a WinForms user control that serves as the base for price-style option panels. It stores
 * the price style being edited and offers a change notification. A static factory maps each listed
 * PriceStyleEnum value to a concrete panel type and returns null for any other value. Callers
 * subscribe through AddChangedHandler and RemoveChangedHandler, and subclasses raise the
 * notification through OnChanged. GetParameters, SetParameters, ApplyParameters and ResetOptions
 * have empty or null-returning bodies here, so any real behavior comes from overrides.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using StockChartDX;
using beeUI;

namespace App.PriceStyles
{
    internal class PriceStyleOptionsPanel : UserControl
    {
        /// <summary>
        /// Holds the style reported by GetPriceStyle; it stays at the enum's default value until
        /// SetPriceStyle is called, because neither the constructor nor the factory assigns it.
        /// </summary>
        private PriceStyleEnum priceStyle;
        /// <summary>
        /// Kept private so outside code can only attach or detach handlers through the two wrapper
        /// methods and cannot invoke or clear the list.
        /// </summary>
        private event EventHandler changed;

        /// <summary>
        /// These controls are internal rather than private, so any code in the same assembly,
        /// including derived panels, can reach and configure them directly.
        /// </summary>
        internal beeTableLayoutPanel layoutPanel;
        internal Label titleLabel;
        internal CheckBoxX firstCheckBox;
        internal CheckBoxX secondCheckBox;
        internal TPOParameters tpoParameters;
        internal Label firstLabel;
        internal Label secondLabel;
        internal Label thirdLabel;
        internal ComboBoxEx styleComboBox;
        internal beeDoubleInput ratioInput;
        internal ColorPickerButton colorButtonOne;
        internal ColorPickerButton colorButtonTwo;
        internal ColorPickerButton colorButtonThree;
        internal ComboBoxEx fontComboBox;
        internal Label valueLabel;
        internal Label valueCaptionLabel;
        internal CheckBoxX showVolumeCheckBox;
        internal Label volumeLabel;
        internal Label priceLabel;
        internal CheckBoxX showPriceCheckBox;
        internal ColorPickerButton priceColorButton;
        internal IntegerInput widthInput;
        internal CheckBoxX showGridCheckBox;
        internal Label gridLabel;
        internal Label gridColorLabel;
        internal Label gridStyleLabel;
        internal Label borderLabel;
        internal Label borderWidthLabel;
        internal Label fillLabel;
        internal Label fillColorLabel;
        internal Label opacityLabel;
        internal IntegerInput opacityInput;
        internal CheckBoxX showBorderCheckBox;
        internal IntegerInput borderWidthInput;
        internal IntegerInput lineWidthInput;
        internal CheckBoxX showLineCheckBox;
        internal IntegerInput markerSizeInput;
        internal ColorPickerButton markerColorButton;
        internal ColorPickerButton markerBorderColorButton;
        internal SuperTabControlPanel optionsTabPanel;
        internal SuperTabItem optionsTab;
        internal SuperTabControlPanel secondTabPanel;
        internal Label bullishLabel;
        internal ColorPickerButton bullishColorButton;
        internal IntegerInput bullishWidthInput;
        /// <summary>
        /// Container for disposable components; nothing in this class creates or disposes it.
        /// </summary>
        internal IContainer components;
        internal Label bearishLabel;
        internal beeDoubleInput bearishRatioInput;
        internal Label bearishColorLabel;
        internal beeDoubleInput bullishRatioInput;
        internal ColorPickerButton bearishColorButton;
        internal ColorPickerButton bearishBorderColorButton;
        internal IntegerInput bearishWidthInput;
        internal Label profileLabel;
        internal beeDoubleInput profileRatioInput;
        internal IntegerInput profileWidthInput;
        internal Label profileColorLabel;
        internal Label profileStyleLabel;
        internal ColorPickerButton profileColorButton;
        internal Label pocLabel;
        internal ComboBoxEx pocStyleComboBox;
        internal ColorPickerButton pocColorButton;
        internal ComboBoxEx valueAreaComboBox;
        internal CheckBoxX showValueAreaCheckBox;
        internal Label valueAreaLabel;
        internal IntegerInput valueAreaWidthInput;
        internal ColorPickerButton valueAreaColorButton;
        internal ColorPickerButton valueAreaBorderButton;
        internal ColorPickerButton tradesColorButton;
        internal Label tradesLabel;
        internal Label tradesCaptionLabel;
        internal Line separatorLine;
        internal Label tradesStyleLabel;
        internal ColorPickerButton tradesBorderColorButton;
        internal CheckBoxX showTradesCheckBox;
        internal Label footprintLabel;
        internal Label footprintStyleLabel;
        internal Label footprintColorLabel;
        internal Label footprintBorderLabel;
        internal ColorPickerButton footprintColorButton;
        internal Label footprintWidthLabel;
        internal ColorPickerButton footprintBorderButton;
        internal ComboBoxEx footprintStyleComboBox;
        internal Label footprintCaptionLabel;
        internal ColorPickerButton footprintFillButton;

        public PriceStyleOptionsPanel()
        {
        }

        /// <summary>
        /// The base returns null, so a caller that has a plain PriceStyleOptionsPanel rather than
        /// an override gets no parameters and must handle null.
        /// </summary>
        public virtual PriceStyleParameters GetParameters()
        {
            return null;
        }

        public virtual void SetParameters(PriceStyleParameters parameters)
        {
        }

        public PriceStyleEnum GetPriceStyle()
        {
            return priceStyle;
        }

        /// <summary>
        /// Protected, so only the panel and its subclasses can set the style that GetPriceStyle
        /// reports to callers.
        /// </summary>
        protected void SetPriceStyle(PriceStyleEnum style)
        {
            priceStyle = style;
        }

        /// <summary>
        /// Uses delegate combination, so adding the same handler twice makes it run twice per
        /// notification.
        /// </summary>
        public void AddChangedHandler(EventHandler handler)
        {
            changed += handler;
        }

        /// <summary>
        /// Removes one occurrence of the handler; removing a handler that was never added leaves
        /// the list unchanged and does not throw.
        /// </summary>
        public void RemoveChangedHandler(EventHandler handler)
        {
            changed -= handler;
        }

        /// <summary>
        /// Every branch creates a new panel, so each call returns a separate instance. For example,
        /// psRenko produces a RenkoSettingsControl. The factory does not call SetPriceStyle, so the
        /// returned panel reports a style only if its own code sets one.
        /// </summary>
        public static PriceStyleOptionsPanel CreateForStyle(PriceStyleEnum style)
        {
            // Starting from null means that a style with no case, such as one added to the enum
            // later, falls through and null is returned. Callers must check the result before
            // using it.
            PriceStyleOptionsPanel panel = null;
            switch (style)
            {
                case PriceStyleEnum.psCandleChart:
                    panel = new CandlesPriceStyleForm();
                    break;
                case PriceStyleEnum.Bars:
                    panel = new PriceStyleDialog();
                    break;
                case PriceStyleEnum.Line:
                    panel = new PriceStyleSettingsForm();
                    break;
                case PriceStyleEnum.psHeikinAshi:
                    panel = new PriceStyleSettingsForm2();
                    break;
                case PriceStyleEnum.psKagi:
                    panel = new KagiStyleSettingsForm();
                    break;
                case PriceStyleEnum.psRenko:
                    panel = new RenkoSettingsControl();
                    break;
                case PriceStyleEnum.psThreeLineBreak:
                    panel = new ThreeLineBreakSettingsPanel();
                    break;
                case PriceStyleEnum.psPointAndFigure:
                    panel = new LastPriceLineSettingsForm();
                    break;
                case PriceStyleEnum.psCandleVolume:
                    panel = new CandlesVolumeStyleForm();
                    break;
                case PriceStyleEnum.psEquiVolume:
                    panel = new PriceStyleSettingsForm3();
                    break;
                case PriceStyleEnum.psLineOnClose:
                    panel = new LineOnCloseSettingsForm();
                    break;
                case PriceStyleEnum.psCandleFootprint:
                    panel = new FootprintSettingsForm();
                    break;
                case PriceStyleEnum.psCandleImbalance:
                    panel = new ImbalanceSettingsPanel();
                    break;
                case PriceStyleEnum.psTPO:
                    panel = new TpoSettingsForm();
                    break;
                case PriceStyleEnum.psHeatmap:
                    panel = new HeatmapSettingsPanel();
                    break;
                case PriceStyleEnum.psArea:
                    panel = new AreaSettingsForm();
                    break;
            }
            return panel;
        }

        /// <summary>
        /// Empty in the base, so calling it on a panel without an override has no effect.
        /// </summary>
        public virtual void ApplyParameters(PriceStyleParameters parameters)
        {
        }

        /// <summary>
        /// Empty in the base; a reset only happens where a derived panel supplies one.
        /// </summary>
        public virtual void ResetOptions()
        {
        }

        protected virtual void OnChanged()
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            EventHandler handler = changed;
            // With no subscribers the event is null, and the method returns without raising
            // anything.
            if (handler == null)
            {
                return;
            }
            // Passes this panel as the sender and EventArgs.Empty, so handlers can tell which
            // panel changed but receive no details about what changed.
            handler(this, EventArgs.Empty);
        }
    }
}

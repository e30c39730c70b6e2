/*
 * Edits a set of chart signal colors by moving them between a ChartSignalsStyle object and a row
 * of color picker buttons. Some pickers are fields of the panel and others are reached through the
 * signalPickers helper. LoadColors fills the pickers from a style, and SaveColors writes the
 * pickers back into a style. ResetColors reuses LoadColors with a new style, so the pickers show
 * its default colors. Two nested classes only hold references to controls.
 */
namespace Charting
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;

    using beeChart;
    using beeUI;

    internal sealed partial class SignalColorPanel : UserControl
    {
    	private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private ColorPickerButton longSecondaryPicker;
        private ColorPickerButton shortPrimaryPicker;
        private ColorPickerButton shortSecondaryPicker;
        private ColorPickerButton exitSecondaryPicker;
        private ColorPickerButton exitExactPicker;
        private ColorPickerButton takeProfitPicker;
        private ColorPickerButton trailingStopPicker;

        /// <summary>
        /// Holds the long primary, exit primary, entry exact and stop loss pickers, which
        /// LoadColors and SaveColors reach through this object rather than through fields of the
        /// panel.
        /// </summary>
        private LogHelper.SignalPickers signalPickers = new LogHelper.SignalPickers();

        public SignalColorPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies each style color into its picker. A null style returns early and leaves the
        /// pickers unchanged. The entry exact picker is filled only from ColorLongExact, so
        /// ColorShortExact is never shown.
        /// </summary>
        public void LoadColors(ChartSignalsStyle c)
        {
            if (c == null)
            {
                return;
            }

            signalPickers.longPrimaryPicker.SelectedColor = c.ColorLongPrimary;
            this.longSecondaryPicker.SelectedColor = c.ColorLongSecondary;
            this.shortPrimaryPicker.SelectedColor = c.ColorShortPrimary;
            this.shortSecondaryPicker.SelectedColor = c.ColorShortSecondary;
            signalPickers.exitPrimaryPicker.SelectedColor = c.ColorExitPrimary;
            this.exitSecondaryPicker.SelectedColor = c.ColorExitSecondary;
            signalPickers.entryExactPicker.SelectedColor = c.ColorLongExact;

            this.exitExactPicker.SelectedColor = c.ColorExitExact;
            signalPickers.stopLossPicker.SelectedColor = c.ColorStopLossExact;
            this.takeProfitPicker.SelectedColor = c.ColorTakeProfitExact;
            this.trailingStopPicker.SelectedColor = c.ColorTrailingStopExact;
        }

        /// <summary>
        /// Does the reverse of LoadColors, writing each picker's color into the given style. A null
        /// style is ignored.
        /// </summary>
        public void SaveColors(ChartSignalsStyle c)
        {
            if (c == null)
            {
                return;
            }

            c.ColorLongPrimary = signalPickers.longPrimaryPicker.SelectedColor;
            c.ColorLongSecondary = this.longSecondaryPicker.SelectedColor;
            c.ColorShortPrimary = this.shortPrimaryPicker.SelectedColor;
            c.ColorShortSecondary = this.shortSecondaryPicker.SelectedColor;
            c.ColorExitPrimary = signalPickers.exitPrimaryPicker.SelectedColor;
            c.ColorExitSecondary = this.exitSecondaryPicker.SelectedColor;
            c.ColorLongExact = signalPickers.entryExactPicker.SelectedColor;
            // One entry exact picker feeds both the long and short exact colors, so after a save
            // they are equal. For example, picking red sets both to red.
            c.ColorShortExact = signalPickers.entryExactPicker.SelectedColor;

            c.ColorExitExact = this.exitExactPicker.SelectedColor;
            c.ColorStopLossExact = signalPickers.stopLossPicker.SelectedColor;
            c.ColorTakeProfitExact = this.takeProfitPicker.SelectedColor;
            c.ColorTrailingStopExact = this.trailingStopPicker.SelectedColor;
        }

        /// <summary>
        /// Has the EventHandler signature so it can be wired to a control event. It shows the
        /// colors of a newly constructed ChartSignalsStyle and leaves any existing style untouched
        /// until SaveColors is called.
        /// </summary>
        public void ResetColors(object c, EventArgs e)
        {
            this.LoadColors(new ChartSignalsStyle());
        }

        /// <summary>
        /// Disposes the components container only when called with true, then lets the base control
        /// dispose itself and its child controls.
        /// </summary>
        protected override void Dispose(bool c)
        {
            if (c)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(c);
        }

        /// <summary>
        /// Groups references to the controls of one numeric input row. It holds no logic, and its
        /// constructor leaves every field null or false.
        /// </summary>
        internal sealed class DoubleInputPanel
        {
            internal bool isVisible;
            internal beeDoubleInput valueInput;
            internal Label captionLabel;
            internal Label unitLabel;
            internal Label descriptionLabel;
            internal TableLayoutPanel layoutPanel;
            internal CheckBoxX firstCheckBox;
            internal CheckBoxX secondCheckBox;

            internal DoubleInputPanel()
            {
            }
        }

        /// <summary>
        /// Groups references to dialog buttons, layouts, group panels and an image list. Like
        /// DoubleInputPanel, it only holds fields.
        /// </summary>
        internal sealed class ButtonPanel
        {
            #region " UI controls definitions "
            internal IContainer components;
            internal Label messageLabel;
            internal ButtonX okButton;
            internal ButtonX cancelButton;
            internal ButtonX helpButton;
            internal ButtonX applyButton;
            internal ImageList imageList;
            internal beeTableLayoutPanel mainLayout;
            internal beeTableLayoutPanel buttonLayout;
            internal Label descriptionLabel;
            internal GroupPanel generalGroup;
            internal GroupPanel colorGroup;
            internal GroupPanel styleGroup;
            internal beeTableLayoutPanel optionsLayout;
            internal CheckBoxX enableCheckBox;
            #endregion

            internal ButtonPanel()
            {
            }
        }
    }
}

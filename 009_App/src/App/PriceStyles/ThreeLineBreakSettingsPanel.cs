/*
 * Provides a WinForms panel for editing three-line-break price style settings: line count, up,
 * down and border colours, and an optional last-price line with its own colour, width and dash
 * style. SetParameters keeps the given ThreeLineBreakParameters object and calls ApplyParameters
 * to copy its values into the controls. GetParameters then writes the control values back into
 * that same object and returns it. checkBox2 turns the last-price-line controls on and off, and
 * the style combo draws its own dash-pattern previews.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using StockChartDX;

using unvell.D2DLib;

using ComboItem = beeUI.ComboItem;

#endregion

namespace App.PriceStyles
{
    internal sealed class ThreeLineBreakSettingsPanel : PriceStyleOptionsPanel
    {
        #region Fields

        private IContainer components = null;
        private PanelEx panelEx;
        private TableLayoutPanel tableLayoutPanel;
        private Label lblLineBreakNumber;
        private Label lblLastPriceLine;
        private DevComponents.Editors.IntegerInput intLineBreakNumber;
        private Label lblLongColor;
        private Label lblShortColor;
        private Label lblBorderColor;
        private Label lblLastPriceLineWidth;
        private Label lblLastPriceLineStyle;
        private ColorPickerButton cmdShortColor;
        private ColorPickerButton cmdBorderColor;
        private ColorPickerButton cmdLastPriceLineColor;
        private ComboBoxEx cboLastPriceLineStyle;
        private CheckBoxX checkBox2;
        /// <summary>
        /// The object received by SetParameters, which GetValue changes in place; it stays null
        /// until a ThreeLineBreakParameters has been passed in, and GetParameters returns null
        /// while it is null.
        /// </summary>
        private ThreeLineBreakParameters mThreeLineBreakParameters;

        #endregion

        #region Constructors

        public ThreeLineBreakSettingsPanel()
        {
            InitializeComponent();

            SetPriceStyle(PriceStyleEnum.psThreeLineBreak);

            // The combo is cleared and refilled from the available D2D dash styles, and each item
            // stores its D2DDashStyle as an int so GetValue can cast it back.
            cboLastPriceLineStyle.Items.Clear();

            foreach (KeyValuePair<string, D2DDashStyle> dashStyle in D2DDashStyleExtensions.GetAvailableItems(false))
                ChartStyleSettings.AddItems(cboLastPriceLineStyle, dashStyle.Key, (int) dashStyle.Value, 417, 499);

            // The same value 2 is passed to GetComboValue in GetValue.
            ComboItem.SetComboItem(cboLastPriceLineStyle, 2);

            checkBox2.CheckedChanged += chkLastPriceLineVisible_CheckedChanged;

            // DrawMode is OwnerDrawFixed, so the items show only what this handler paints.
            cboLastPriceLineStyle.DrawItem += cboLastPriceLineStyle_DrawItem;
        }

        #endregion

        #region Methods

        #region Public Methods

        /// <summary>
        /// Returns the stored instance itself after updating it, not a copy, so the caller and this
        /// panel share one object.
        /// </summary>
        public override PriceStyleParameters GetParameters()
        {
            return GetValue();
        }

        /// <summary>
        /// Arguments of any other type are ignored, and the previously stored object and the
        /// control values stay as they were.
        /// </summary>
        public override void SetParameters(PriceStyleParameters priceStyleParameters)
        {
            var threeLineBreakParameters = priceStyleParameters as ThreeLineBreakParameters;

            if (threeLineBreakParameters == null)
                return;

            mThreeLineBreakParameters = threeLineBreakParameters;

            ApplyParameters(threeLineBreakParameters);
        }

        /// <summary>
        /// Unlike SetParameters this only fills the controls and does not replace the stored
        /// object, so a later GetParameters writes into whatever SetParameters last kept.
        /// </summary>
        public override void ApplyParameters(PriceStyleParameters priceStyleParameters)
        {
            var threeLineBreakParameters = priceStyleParameters as ThreeLineBreakParameters;

            if (threeLineBreakParameters == null)
                return;

            intLineBreakNumber.Value = threeLineBreakParameters.NumLines;
            checkBox2.Checked = threeLineBreakParameters.DrawLastPriceLine;

            bullishColorButton.SelectedColor = threeLineBreakParameters.UpColor.ToGDIColor();
            cmdShortColor.SelectedColor = threeLineBreakParameters.DownColor.ToGDIColor();
            cmdBorderColor.SelectedColor = threeLineBreakParameters.BorderColor.ToGDIColor();
            cmdLastPriceLineColor.SelectedColor = threeLineBreakParameters.LastPriceLineColor.ToGDIColor();
            // The float width is rounded and raised to at least 1 to respect the input's MinValue
            // of 1; for example 0.4 rounds to 0 and becomes 1, and 2.5 rounds to 2 because
            // Math.Round rounds halves to even.
            bullishWidthInput.Value = Math.Max((int) Math.Round((double) threeLineBreakParameters.LastPriceLineWidth), 1);

            ComboItem.SetComboItem(cboLastPriceLineStyle, (int) threeLineBreakParameters.LastPriceLineStyle);

            // Assigning Checked its current value raises no CheckedChanged event, so the handler
            // is called directly to bring the enabled states in line with the loaded value.
            chkLastPriceLineVisible_CheckedChanged(this, EventArgs.Empty);
        }

        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Copies every control value into the stored parameters, converting GDI colours to
        /// D2DColor, the integer width to float and the combo value to D2DDashStyle.
        /// </summary>
        private ThreeLineBreakParameters GetValue()
        {
            if (mThreeLineBreakParameters == null)
                return null;

            mThreeLineBreakParameters.NumLines = (int) intLineBreakNumber.Value;
            mThreeLineBreakParameters.DrawLastPriceLine = checkBox2.Checked;

            mThreeLineBreakParameters.UpColor = D2DColor.FromGDIColor(bullishColorButton.SelectedColor);
            mThreeLineBreakParameters.DownColor = D2DColor.FromGDIColor(cmdShortColor.SelectedColor);
            mThreeLineBreakParameters.BorderColor = D2DColor.FromGDIColor(cmdBorderColor.SelectedColor);
            mThreeLineBreakParameters.LastPriceLineColor = D2DColor.FromGDIColor(cmdLastPriceLineColor.SelectedColor);
            mThreeLineBreakParameters.LastPriceLineWidth = (float) bullishWidthInput.Value;
            mThreeLineBreakParameters.LastPriceLineStyle = (D2DDashStyle) ComboItem.GetComboValue(cboLastPriceLineStyle, 2);

            return mThreeLineBreakParameters;
        }

        /// <summary>
        /// Enables the last-price-line colour, width and style controls and their labels only while
        /// checkBox2 is checked.
        /// </summary>
        private void chkLastPriceLineVisible_CheckedChanged(object sender, EventArgs e)
        {
            bullishLabel.Enabled = checkBox2.Checked;
            lblLastPriceLineWidth.Enabled = checkBox2.Checked;
            lblLastPriceLineStyle.Enabled = checkBox2.Checked;

            if (checkBox2.Checked)
            {
                cmdLastPriceLineColor.Enabled = checkBox2.Checked;
                bullishWidthInput.Enabled = checkBox2.Checked;
            }
            else
            {
                cmdLastPriceLineColor.Enabled = false;
                bullishWidthInput.Enabled = false;
            }

            cboLastPriceLineStyle.Enabled = checkBox2.Checked;
        }

        /// <summary>
        /// Paints each combo item as a preview of its dash style, using 2-pixel-high filled
        /// rectangles inside the item bounds with a 5-pixel inset on each side.
        /// </summary>
        private void cboLastPriceLineStyle_DrawItem(object sender, DrawItemEventArgs e)
        {
            SolidBrush backBrush = null;
            SolidBrush foreBrush = null;
            SolidBrush selectedBackBrush = null;
            SolidBrush selectedForeBrush = null;

            try
            {
                var comboBox = sender as ComboBoxEx;

                // An index of -1 can arrive when there is no item to draw, so nothing is painted.
                if (comboBox == null || e.Index < 0)
                    return;

                var comboItem = comboBox.Items[e.Index] as ComboItem;

                if (comboItem == null)
                    return;

                var dashStyle = (D2DDashStyle) comboItem.Value;

                // Background colours come from the StyleManager metro parameters, and each line
                // colour is picked by GetContrastColor so it stays visible on its background.
                Color backColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
                Color foreColor = GetContrastColor(backColor);
                Color selectedBackColor = StyleManager.MetroColorGeneratorParameters.BaseColor;
                Color selectedForeColor = GetContrastColor(selectedBackColor);

                backBrush = new SolidBrush(backColor);
                foreBrush = new SolidBrush(foreColor);
                selectedBackBrush = new SolidBrush(selectedBackColor);
                selectedForeBrush = new SolidBrush(selectedForeColor);

                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

                e.Graphics.FillRectangle(selected ? selectedBackBrush : backBrush, e.Bounds);

                Brush lineBrush = selected ? selectedForeBrush : foreBrush;

                Rectangle bounds = e.Bounds;
                int x = bounds.Left + 5;
                int width = bounds.Width - 10;
                // Centres the 2-pixel line vertically; with a height of 16 it covers rows Top+7
                // and Top+8.
                int y = bounds.Top + bounds.Height / 2 - 1;
                bool drawDash = true;

                switch (dashStyle)
                {
                    case D2DDashStyle.Solid:
                        e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, width, 2));
                        break;

                    // Alternates 8-pixel dashes with 4-pixel gaps while at least 4 pixels remain;
                    // with width 30 it draws dashes at offsets 0, 12 and 24, and the last dash
                    // extends 2 pixels past the computed width.
                    case D2DDashStyle.Dash:
                        while (width >= 4)
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                x += 8;
                                width -= 8;
                            }
                            else
                            {
                                x += 4;
                                width -= 4;
                            }

                            drawDash = !drawDash;
                        }

                        break;

                    // Each 6-pixel cell gets one 2x2 dot at offset 4; with width 20 that gives
                    // dots at offsets 4, 10 and 16.
                    case D2DDashStyle.Dot:
                        while (width >= 6)
                        {
                            e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                            x += 6;
                            width -= 6;
                        }

                        break;

                    // Alternates an 8-pixel dash with a 10-pixel cell holding one dot at offset 4,
                    // while at least 8 pixels remain.
                    case D2DDashStyle.DashDot:
                        while (width >= 8)
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                x += 8;
                                width -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                                x += 10;
                                width -= 10;
                            }

                            drawDash = !drawDash;
                        }

                        break;

                    // Alternates an 8-pixel dash with a 16-pixel cell holding dots at offsets 4
                    // and 10, while at least 8 pixels remain.
                    case D2DDashStyle.DashDotDot:
                        while (width >= 8)
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                x += 8;
                                width -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 6 + 4, y, 2, 2));
                                x += 16;
                                width -= 16;
                            }

                            drawDash = !drawDash;
                        }

                        break;
                }
            }
            catch
            {
            }
            finally
            {
                // Any exception raised while drawing is swallowed, and the brushes created before
                // it are disposed here.
                if (backBrush != null)
                    backBrush.Dispose();

                if (foreBrush != null)
                    foreBrush.Dispose();

                if (selectedBackBrush != null)
                    selectedBackBrush.Dispose();

                if (selectedForeBrush != null)
                    selectedForeBrush.Dispose();
            }
        }

        /// <summary>
        /// GetBrightness returns HSL lightness from 0 to 1, so light backgrounds above 0.5, such as
        /// white at 1.0, get black and darker ones get white.
        /// </summary>
        private static Color GetContrastColor(Color color)
        {
            return color.GetBrightness() > 0.5f ? Color.Black : Color.White;
        }

        /// <summary>
        /// Builds the layout: labels sit in column 0 and the editors in column 2, each spanning two
        /// columns, on rows 0 to 3 and 5 to 8, with texts and sizes taken from the resources; both
        /// integer inputs have a minimum and starting value of 1.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ThreeLineBreakSettingsPanel));
            panelEx = new PanelEx();
            tableLayoutPanel = new TableLayoutPanel();
            lblLineBreakNumber = new Label();
            lblLastPriceLine = new Label();
            intLineBreakNumber = new DevComponents.Editors.IntegerInput();
            lblLongColor = new Label();
            lblShortColor = new Label();
            lblBorderColor = new Label();
            bullishLabel = new Label();
            lblLastPriceLineWidth = new Label();
            lblLastPriceLineStyle = new Label();
            bullishColorButton = new ColorPickerButton();
            cmdShortColor = new ColorPickerButton();
            cmdBorderColor = new ColorPickerButton();
            cmdLastPriceLineColor = new ColorPickerButton();
            bullishWidthInput = new DevComponents.Editors.IntegerInput();
            cboLastPriceLineStyle = new ComboBoxEx();
            checkBox2 = new CheckBoxX();
            panelEx.SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize) intLineBreakNumber).BeginInit();
            ((ISupportInitialize) bullishWidthInput).BeginInit();
            SuspendLayout();
            //
            // panelEx
            //
            panelEx.CanvasColor = Color.Empty;
            panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelEx.Controls.Add(tableLayoutPanel);
            panelEx.DisabledBackColor = Color.Empty;
            resources.ApplyResources(panelEx, "panelEx");
            panelEx.Name = "panelEx";
            panelEx.Style.Alignment = StringAlignment.Center;
            panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx.Style.Border = eBorderType.SingleLine;
            panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx.Style.GradientAngle = 90;
            //
            // tableLayoutPanel
            //
            resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
            tableLayoutPanel.Controls.Add(lblLineBreakNumber, 0, 0);
            tableLayoutPanel.Controls.Add(lblLastPriceLine, 0, 5);
            tableLayoutPanel.Controls.Add(intLineBreakNumber, 2, 0);
            tableLayoutPanel.Controls.Add(lblLongColor, 0, 1);
            tableLayoutPanel.Controls.Add(lblShortColor, 0, 2);
            tableLayoutPanel.Controls.Add(lblBorderColor, 0, 3);
            tableLayoutPanel.Controls.Add(bullishLabel, 0, 6);
            tableLayoutPanel.Controls.Add(lblLastPriceLineWidth, 0, 7);
            tableLayoutPanel.Controls.Add(lblLastPriceLineStyle, 0, 8);
            tableLayoutPanel.Controls.Add(bullishColorButton, 2, 1);
            tableLayoutPanel.Controls.Add(cmdShortColor, 2, 2);
            tableLayoutPanel.Controls.Add(cmdBorderColor, 2, 3);
            tableLayoutPanel.Controls.Add(cmdLastPriceLineColor, 2, 6);
            tableLayoutPanel.Controls.Add(bullishWidthInput, 2, 7);
            tableLayoutPanel.Controls.Add(cboLastPriceLineStyle, 2, 8);
            tableLayoutPanel.Controls.Add(checkBox2, 2, 5);
            tableLayoutPanel.Name = "tableLayoutPanel";
            //
            // lblLineBreakNumber
            //
            resources.ApplyResources(lblLineBreakNumber, "lblLineBreakNumber");
            tableLayoutPanel.SetColumnSpan(lblLineBreakNumber, 2);
            lblLineBreakNumber.Name = "lblLineBreakNumber";
            //
            // lblLastPriceLine
            //
            resources.ApplyResources(lblLastPriceLine, "lblLastPriceLine");
            tableLayoutPanel.SetColumnSpan(lblLastPriceLine, 2);
            lblLastPriceLine.Name = "lblLastPriceLine";
            //
            // intLineBreakNumber
            //
            intLineBreakNumber.AllowEmptyState = false;
            intLineBreakNumber.BackgroundStyle.Class = "";
            intLineBreakNumber.BackgroundStyle.CornerType = eCornerType.Square;
            intLineBreakNumber.ButtonFreeText.Shortcut = eShortcut.F2;
            tableLayoutPanel.SetColumnSpan(intLineBreakNumber, 2);
            resources.ApplyResources(intLineBreakNumber, "intLineBreakNumber");
            intLineBreakNumber.MinValue = 1;
            intLineBreakNumber.Name = "intLineBreakNumber";
            intLineBreakNumber.ShowUpDown = true;
            intLineBreakNumber.Value = 1;
            //
            // lblLongColor
            //
            resources.ApplyResources(lblLongColor, "lblLongColor");
            tableLayoutPanel.SetColumnSpan(lblLongColor, 2);
            lblLongColor.Name = "lblLongColor";
            //
            // lblShortColor
            //
            resources.ApplyResources(lblShortColor, "lblShortColor");
            tableLayoutPanel.SetColumnSpan(lblShortColor, 2);
            lblShortColor.Name = "lblShortColor";
            //
            // lblBorderColor
            //
            resources.ApplyResources(lblBorderColor, "lblBorderColor");
            tableLayoutPanel.SetColumnSpan(lblBorderColor, 2);
            lblBorderColor.Name = "lblBorderColor";
            //
            // bullishLabel
            //
            resources.ApplyResources(bullishLabel, "bullishLabel");
            tableLayoutPanel.SetColumnSpan(bullishLabel, 2);
            bullishLabel.Name = "bullishLabel";
            //
            // lblLastPriceLineWidth
            //
            resources.ApplyResources(lblLastPriceLineWidth, "lblLastPriceLineWidth");
            tableLayoutPanel.SetColumnSpan(lblLastPriceLineWidth, 2);
            lblLastPriceLineWidth.Name = "lblLastPriceLineWidth";
            //
            // lblLastPriceLineStyle
            //
            resources.ApplyResources(lblLastPriceLineStyle, "lblLastPriceLineStyle");
            tableLayoutPanel.SetColumnSpan(lblLastPriceLineStyle, 2);
            lblLastPriceLineStyle.Name = "lblLastPriceLineStyle";
            //
            // bullishColorButton
            //
            bullishColorButton.AccessibleRole = AccessibleRole.PushButton;
            bullishColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(bullishColorButton, "bullishColorButton");
            bullishColorButton.Image = (Image) resources.GetObject("bullishColorButton.Image");
            bullishColorButton.Name = "bullishColorButton";
            bullishColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            bullishColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // cmdShortColor
            //
            cmdShortColor.AccessibleRole = AccessibleRole.PushButton;
            cmdShortColor.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(cmdShortColor, "cmdShortColor");
            cmdShortColor.Image = (Image) resources.GetObject("cmdShortColor.Image");
            cmdShortColor.Name = "cmdShortColor";
            cmdShortColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            cmdShortColor.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // cmdBorderColor
            //
            cmdBorderColor.AccessibleRole = AccessibleRole.PushButton;
            cmdBorderColor.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(cmdBorderColor, "cmdBorderColor");
            cmdBorderColor.Image = (Image) resources.GetObject("cmdBorderColor.Image");
            cmdBorderColor.Name = "cmdBorderColor";
            cmdBorderColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            cmdBorderColor.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // cmdLastPriceLineColor
            //
            cmdLastPriceLineColor.AccessibleRole = AccessibleRole.PushButton;
            cmdLastPriceLineColor.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(cmdLastPriceLineColor, "cmdLastPriceLineColor");
            cmdLastPriceLineColor.Image = (Image) resources.GetObject("cmdLastPriceLineColor.Image");
            cmdLastPriceLineColor.Name = "cmdLastPriceLineColor";
            cmdLastPriceLineColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            cmdLastPriceLineColor.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // bullishWidthInput
            //
            bullishWidthInput.AllowEmptyState = false;
            bullishWidthInput.BackgroundStyle.Class = "";
            bullishWidthInput.BackgroundStyle.CornerType = eCornerType.Square;
            bullishWidthInput.ButtonFreeText.Shortcut = eShortcut.F2;
            tableLayoutPanel.SetColumnSpan(bullishWidthInput, 2);
            resources.ApplyResources(bullishWidthInput, "bullishWidthInput");
            bullishWidthInput.MinValue = 1;
            bullishWidthInput.Name = "bullishWidthInput";
            bullishWidthInput.ShowUpDown = true;
            bullishWidthInput.Value = 1;
            //
            // cboLastPriceLineStyle
            //
            tableLayoutPanel.SetColumnSpan(cboLastPriceLineStyle, 2);
            cboLastPriceLineStyle.DisplayMember = "";
            resources.ApplyResources(cboLastPriceLineStyle, "cboLastPriceLineStyle");
            cboLastPriceLineStyle.DrawMode = DrawMode.OwnerDrawFixed;
            cboLastPriceLineStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            cboLastPriceLineStyle.FormattingEnabled = true;
            cboLastPriceLineStyle.Name = "cboLastPriceLineStyle";
            cboLastPriceLineStyle.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // checkBox2
            //
            checkBox2.BackgroundStyle.CornerType = eCornerType.Square;
            tableLayoutPanel.SetColumnSpan(checkBox2, 2);
            resources.ApplyResources(checkBox2, "checkBox2");
            checkBox2.Name = "checkBox2";
            checkBox2.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // ThreeLineBreakSettingsPanel
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelEx);
            Name = "ThreeLineBreakSettingsPanel";
            panelEx.ResumeLayout(false);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((ISupportInitialize) intLineBreakNumber).EndInit();
            ((ISupportInitialize) bullishWidthInput).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}

/*
 * Provides the options panel for a candlestick price style, moving values between a
 * CandlesParameters object and WinForms controls. SetParameters stores the incoming object and
 * calls ApplyParameters to push its colors, outline flag and last-price-line settings into the
 * editors. GetParameters writes the editor values back into that same stored object and returns
 * it, so the caller's instance is edited in place. Two checkboxes enable or disable their
 * dependent controls through CheckedChanged handlers, and ApplyParameters also calls these
 * directly. The line-style combo is owner-drawn, previewing each dash pattern in the current theme
 * colors.
 */
namespace App.PriceStyles
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using DevComponents.Editors;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using unvell.D2DLib;
    using StockChartDX;

    internal sealed class CandlesPriceStyleForm : PriceStyleOptionsPanel
    {
        /// <summary>
        /// Set only by SetParameters when it receives a CandlesParameters; until then GetParameters
        /// returns null.
        /// </summary>
        private StockChartDX.CandlesParameters _pricestyleParameter;
        private PanelEx ControlPanel;
        private beeUI.beeTableLayoutPanel PanelEx3;
        private System.Windows.Forms.Label Label8;
        private System.Windows.Forms.Label Label3;
        private ColorPickerButton colorPickerButtonLast;
        private IntegerInput integerinput1;
        private ComboBoxEx comboboxexLineTyle;
        private System.Windows.Forms.Label Label27;
        private System.Windows.Forms.Label Label25;
        private System.Windows.Forms.Label Label26;
        private System.Windows.Forms.Label Label28;
        /// <summary>
        /// Holds shared labels, checkbox and color buttons that InitializeComponent assigns into,
        /// so it has to exist before InitializeComponent runs.
        /// </summary>
        private AreaSeriesEditor.ControlSet controls;

        public CandlesPriceStyleForm()
        {
            // Created first because InitializeComponent writes into this.controls fields;
            // reversing the order would throw a NullReferenceException.
            this.controls = new AreaSeriesEditor.ControlSet();
            this.InitializeComponent();
            this.SetPriceStyle(PriceStyleEnum.psCandleChart);
            this.comboboxexLineTyle.Items.Clear();
            // Each added item carries the D2DDashStyle as an int value, which
            // comboboxexLineTyle_DrawItem casts back to pick the pattern to paint and
            // GetPriceStyleParametersCandles casts back to store.
            foreach (KeyValuePair<string, D2DDashStyle> item in D2DDashStyleExtensions.GetAvailableItems(false))
            {
                ChartStyleSettings.AddItems(this.comboboxexLineTyle, item.Key, (int)item.Value, 858, 776);
            }
            // Preselects the third item before any parameters arrive; ApplyParameters replaces the
            // selection once a parameter object is applied.
            this.comboboxexLineTyle.SelectedIndex = 2;
            // Handlers are only wired here, and ApplyParameters calls them once so that control
            // enablement matches the loaded flags.
            this.controls.enableCheckBox.CheckedChanged += new EventHandler(this.checkboxLastPriceLine_CheckedChanged);
            this.comboboxexLineTyle.DrawItem += new DrawItemEventHandler(this.comboboxexLineTyle_DrawItem);
            this.showTradesCheckBox.CheckedChanged += new EventHandler(this.showTradesCheckBox_CheckedChanged);
        }

        public override PriceStyleParameters GetParameters()
        {
            return this.GetPriceStyleParametersCandles();
        }

        /// <summary>
        /// Any other parameter type is ignored, leaving both the stored object and the controls
        /// unchanged.
        /// </summary>
        public override void SetParameters(PriceStyleParameters pricestyleParameter)
        {
            if (pricestyleParameter is CandlesParameters)
            {
                this._pricestyleParameter = pricestyleParameter as CandlesParameters;
                this.ApplyParameters(pricestyleParameter as CandlesParameters);
            }
        }

        /// <summary>
        /// Updates only the controls and not the stored object, so a later GetParameters still
        /// writes into whatever object SetParameters last kept.
        /// </summary>
        public override void ApplyParameters(StockChartDX.PriceStyleParameters pricestyleparameter)
        {
            CandlesParameters candlesParameter = pricestyleparameter as CandlesParameters;
            if (candlesParameter == null)
            {
                return;
            }

            // The control-to-property pairing here has to mirror GetPriceStyleParametersCandles
            // exactly, or a load-then-save round trip would swap colors.
            this.tradesBorderColorButton.SelectedColor = candlesParameter.UpFillColor.ToGDIColor();
            this.controls.firstColorButton.SelectedColor = candlesParameter.DownFillColor.ToGDIColor();
            this.controls.secondColorButton.SelectedColor = candlesParameter.ShadowColor.ToGDIColor();
            this.showTradesCheckBox.Checked = candlesParameter.DrawOutlines;
            this.controls.thirdColorButton.SelectedColor = candlesParameter.UpOutlineColor.ToGDIColor();
            this.controls.fourthColorButton.SelectedColor = candlesParameter.DownOutlineColor.ToGDIColor();

            this.controls.enableCheckBox.Checked = candlesParameter.DrawLastPriceLine;
            this.colorPickerButtonLast.SelectedColor = candlesParameter.LastPriceLineColor.ToGDIColor();
            // The float width is rounded and clamped to at least 1, matching the editor's
            // MinValue: 2.6 becomes 3, 0.3 becomes 0 and then 1, and 2.5 becomes 2 because
            // Math.Round rounds halves to even.
            this.integerinput1.Value = Math.Max((int)Math.Round((double)candlesParameter.LastPriceLineWidth), 1);

            beeUI.ComboItem.SetComboItem(this.comboboxexLineTyle, (int)candlesParameter.LastPriceLineStyle);
            // Assigning Checked does not raise CheckedChanged when the value is unchanged, so both
            // handlers are called directly to bring enablement in line with the loaded values.
            this.showTradesCheckBox_CheckedChanged(this, EventArgs.Empty);
            this.checkboxLastPriceLine_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Widths return as whole numbers, so a stored 2.6 comes back as 3.0 after a load and save.
        /// </summary>
        private StockChartDX.CandlesParameters GetPriceStyleParametersCandles()
        {
            if (this._pricestyleParameter == null)
            {
                return null;
            }
            this._pricestyleParameter.UpFillColor = D2DColor.FromGDIColor(this.tradesBorderColorButton.SelectedColor);
            this._pricestyleParameter.DownFillColor = D2DColor.FromGDIColor(this.controls.firstColorButton.SelectedColor);
            this._pricestyleParameter.ShadowColor = D2DColor.FromGDIColor(this.controls.secondColorButton.SelectedColor);
            this._pricestyleParameter.DrawOutlines = this.showTradesCheckBox.Checked;
            this._pricestyleParameter.UpOutlineColor = D2DColor.FromGDIColor(this.controls.thirdColorButton.SelectedColor);
            this._pricestyleParameter.DownOutlineColor = D2DColor.FromGDIColor(this.controls.fourthColorButton.SelectedColor);

            this._pricestyleParameter.DrawLastPriceLine = this.controls.enableCheckBox.Checked;
            this._pricestyleParameter.LastPriceLineColor = D2DColor.FromGDIColor(this.colorPickerButtonLast.SelectedColor);

            this._pricestyleParameter.LastPriceLineWidth = (float)this.integerinput1.Value;
            // The 2 is passed to GetComboValue as its default argument.
            this._pricestyleParameter.LastPriceLineStyle = (D2DDashStyle)beeUI.ComboItem.GetComboValue(this.comboboxexLineTyle, 2);
            return this._pricestyleParameter;
        }

        /// <summary>
        /// Enables the last-price-line labels, color, width and style editors only while its
        /// checkbox is checked; disabled editors still keep and save their values.
        /// </summary>
        private void checkboxLastPriceLine_CheckedChanged(object sender, EventArgs e)
        {
            this.controls.titleLabel.Enabled = this.controls.enableCheckBox.Checked;
            this.controls.nameLabel.Enabled = this.controls.enableCheckBox.Checked;
            this.Label3.Enabled = this.controls.enableCheckBox.Checked;
            this.colorPickerButtonLast.Enabled = this.controls.enableCheckBox.Checked;
            this.integerinput1.Enabled = this.controls.enableCheckBox.Checked;
            this.comboboxexLineTyle.Enabled = this.controls.enableCheckBox.Checked;
        }

        /// <summary>
        /// Enables the outline color buttons and their labels only while outlines are turned on.
        /// </summary>
        private void showTradesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.controls.colorLabel.Enabled = this.showTradesCheckBox.Checked;
            this.Label28.Enabled = this.showTradesCheckBox.Checked;
            this.controls.fourthColorButton.Enabled = this.showTradesCheckBox.Checked;
            this.controls.thirdColorButton.Enabled = this.showTradesCheckBox.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            // The component container may be null, so it is disposed only when present, and always
            // before the base disposal.
            if (disposing && this.controls.components != null)
            {
                this.controls.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// GetBrightness returns HSL lightness from 0 to 1, so a white background (1.0) gets black
        /// and a dark navy gets white.
        /// </summary>
        private static Color GetContrastColor(Color color)
        {
            return color.GetBrightness() > 0.5f ? Color.Black : Color.White;
        }

        /// <summary>
        /// The brushes are declared outside the try so that finally can dispose whichever ones were
        /// created, even after an early return or an exception that the empty catch absorbs.
        /// </summary>
        private void comboboxexLineTyle_DrawItem(object sender, DrawItemEventArgs e)
        {
            SolidBrush canvasBrush = null;
            SolidBrush canvasTextBrush = null;
            SolidBrush baseBrush = null;
            SolidBrush baseTextBrush = null;
            try
            {
                ComboBoxEx comboboxex = sender as ComboBoxEx;
                // WinForms can request a draw with Index -1 when there is no item to paint, and
                // that would otherwise index out of range.
                if (comboboxex == null || e.Index < 0)
                {
                    return;
                }
                beeUI.ComboItem item = comboboxex.Items[e.Index] as beeUI.ComboItem;
                if (item == null)
                {
                    return;
                }
                D2DDashStyle dashStyle = (D2DDashStyle)item.Value;

                // The selected row is painted with the theme BaseColor and other rows with
                // CanvasColor, each using a contrasting line color.
                MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
                Color canvasColor = colorParameters.CanvasColor;
                Color canvasTextColor = GetContrastColor(canvasColor);
                Color baseColor = colorParameters.BaseColor;
                Color baseTextColor = GetContrastColor(baseColor);
                canvasBrush = new SolidBrush(canvasColor);
                canvasTextBrush = new SolidBrush(canvasTextColor);
                baseBrush = new SolidBrush(baseColor);
                baseTextBrush = new SolidBrush(baseTextColor);

                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                e.Graphics.FillRectangle(selected ? baseBrush : canvasBrush, e.Bounds);
                Brush lineBrush = selected ? baseTextBrush : canvasTextBrush;

                Rectangle bounds = e.Bounds;
                // Keeps a 5 px margin on each side and centers the 2 px line vertically; for
                // bounds at (0,0) sized 100x16 this gives x=5, y=7 and remaining=90.
                int x = bounds.Left + 5;
                int y = bounds.Top + bounds.Height / 2 - 1;
                int remaining = bounds.Width - 10;
                bool draw = true;

                switch (dashStyle)
                {
                    case D2DDashStyle.Solid:
                        e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, remaining, 2));
                        break;
                    // Alternates 8 px dashes with 4 px gaps while at least 4 px remain; from 90,
                    // seven dash-gap pairs leave 6, so an eighth dash is drawn and remaining ends
                    // at -2.
                    case D2DDashStyle.Dash:
                        while (remaining >= 4)
                        {
                            if (draw)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                x += 8;
                                remaining -= 8;
                            }
                            else
                            {
                                x += 4;
                                remaining -= 4;
                            }
                            draw = !draw;
                        }
                        break;
                    // Each 6 px cell draws a 2x2 dot at offset 4, so 90 px gives 15 dots.
                    case D2DDashStyle.Dot:
                        while (remaining >= 6)
                        {
                            e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                            x += 6;
                            remaining -= 6;
                        }
                        break;
                    // Alternates an 8 px dash with a 10 px cell holding one dot at offset 4,
                    // giving an 18 px period.
                    case D2DDashStyle.DashDot:
                        while (remaining >= 8)
                        {
                            if (draw)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                x += 8;
                                remaining -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                                x += 10;
                                remaining -= 10;
                            }
                            draw = !draw;
                        }
                        break;
                    // Alternates an 8 px dash with a 16 px cell holding dots at offsets 4 and 10,
                    // giving a 24 px period; any dash style without a case gets only the
                    // background fill.
                    case D2DDashStyle.DashDotDot:
                        while (remaining >= 8)
                        {
                            if (draw)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                x += 8;
                                remaining -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 6 + 4, y, 2, 2));
                                x += 16;
                                remaining -= 16;
                            }
                            draw = !draw;
                        }
                        break;
                }
            }
            catch
            {
            }
            finally
            {
                if (canvasBrush != null)
                {
                    canvasBrush.Dispose();
                }
                if (canvasTextBrush != null)
                {
                    canvasTextBrush.Dispose();
                }
                if (baseBrush != null)
                {
                    baseBrush.Dispose();
                }
                if (baseTextBrush != null)
                {
                    baseTextBrush.Dispose();
                }
            }
        }

        /// <summary>
        /// Lays out the table with candle colors and the outline toggle in rows 0–5 and the
        /// last-price-line controls in rows 7–10, with labels in column 1 and editors in column 3;
        /// text and sizes come from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CandlesPriceStyleForm));
            this.ControlPanel = new PanelEx();
            this.PanelEx3 = new beeUI.beeTableLayoutPanel();
            this.Label8 = new System.Windows.Forms.Label();
            this.controls.titleLabel = new System.Windows.Forms.Label();
            this.controls.nameLabel = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.controls.enableCheckBox = new CheckBoxX();
            this.colorPickerButtonLast = new ColorPickerButton();
            this.integerinput1 = new IntegerInput();
            this.comboboxexLineTyle = new ComboBoxEx();
            this.Label27 = new System.Windows.Forms.Label();
            this.Label25 = new System.Windows.Forms.Label();
            this.controls.styleLabel = new System.Windows.Forms.Label();
            this.Label26 = new System.Windows.Forms.Label();
            this.Label28 = new System.Windows.Forms.Label();
            this.controls.colorLabel = new System.Windows.Forms.Label();
            this.tradesBorderColorButton = new ColorPickerButton();
            this.controls.firstColorButton = new ColorPickerButton();
            this.controls.secondColorButton = new ColorPickerButton();
            this.showTradesCheckBox = new CheckBoxX();
            this.controls.thirdColorButton = new ColorPickerButton();
            this.controls.fourthColorButton = new ColorPickerButton();
            this.ControlPanel.SuspendLayout();
            this.PanelEx3.SuspendLayout();
            ((ISupportInitialize)this.integerinput1).BeginInit();
            this.SuspendLayout();
            // 
            // ControlPanel
            // 
            this.ControlPanel.CanvasColor = Color.Empty;
            this.ControlPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.ControlPanel.Controls.Add(this.PanelEx3);
            this.ControlPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.ControlPanel, "ControlPanel");
            this.ControlPanel.Name = "ControlPanel";
            this.ControlPanel.Style.Alignment = StringAlignment.Center;
            this.ControlPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.ControlPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.ControlPanel.Style.Border = eBorderType.SingleLine;
            this.ControlPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.ControlPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.ControlPanel.Style.GradientAngle = 90;
            // 
            // PanelEx3
            // 
            resources.ApplyResources(this.PanelEx3, "PanelEx3");
            this.PanelEx3.Controls.Add(this.Label8, 1, 7);
            this.PanelEx3.Controls.Add(this.controls.titleLabel, 1, 8);
            this.PanelEx3.Controls.Add(this.controls.nameLabel, 1, 9);
            this.PanelEx3.Controls.Add(this.Label3, 1, 10);
            this.PanelEx3.Controls.Add(this.controls.enableCheckBox, 3, 7);
            this.PanelEx3.Controls.Add(this.colorPickerButtonLast, 3, 8);
            this.PanelEx3.Controls.Add(this.integerinput1, 3, 9);
            this.PanelEx3.Controls.Add(this.comboboxexLineTyle, 3, 10);
            this.PanelEx3.Controls.Add(this.Label27, 1, 0);
            this.PanelEx3.Controls.Add(this.Label25, 1, 1);
            this.PanelEx3.Controls.Add(this.controls.styleLabel, 1, 2);
            this.PanelEx3.Controls.Add(this.Label26, 1, 3);
            this.PanelEx3.Controls.Add(this.Label28, 1, 4);
            this.PanelEx3.Controls.Add(this.controls.colorLabel, 1, 5);
            this.PanelEx3.Controls.Add(this.tradesBorderColorButton, 3, 0);
            this.PanelEx3.Controls.Add(this.controls.firstColorButton, 3, 1);
            this.PanelEx3.Controls.Add(this.controls.secondColorButton, 3, 2);
            this.PanelEx3.Controls.Add(this.showTradesCheckBox, 3, 3);
            this.PanelEx3.Controls.Add(this.controls.thirdColorButton, 3, 4);
            this.PanelEx3.Controls.Add(this.controls.fourthColorButton, 3, 5);
            this.PanelEx3.Name = "PanelEx3";
            // 
            // Label8
            // 
            resources.ApplyResources(this.Label8, "Label8");
            this.PanelEx3.SetColumnSpan(this.Label8, 2);
            this.Label8.Name = "Label8";
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.controls.titleLabel, "titleLabel");
            this.PanelEx3.SetColumnSpan(this.controls.titleLabel, 2);
            this.controls.titleLabel.Name = "titleLabel";
            // 
            // nameLabel
            // 
            resources.ApplyResources(this.controls.nameLabel, "nameLabel");
            this.PanelEx3.SetColumnSpan(this.controls.nameLabel, 2);
            this.controls.nameLabel.Name = "nameLabel";
            // 
            // Label3
            // 
            resources.ApplyResources(this.Label3, "Label3");
            this.PanelEx3.SetColumnSpan(this.Label3, 2);
            this.Label3.Name = "Label3";
            // 
            // enableCheckBox
            // 
            this.controls.enableCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.controls.enableCheckBox, "enableCheckBox");
            this.controls.enableCheckBox.Name = "enableCheckBox";
            this.controls.enableCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButtonLast
            // 
            this.colorPickerButtonLast.AccessibleRole = AccessibleRole.PushButton;
            this.colorPickerButtonLast.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.colorPickerButtonLast, "colorPickerButtonLast");
            this.colorPickerButtonLast.Image = (Image)resources.GetObject("colorPickerButtonLast.Image");
            this.colorPickerButtonLast.Name = "colorPickerButtonLast";
            this.colorPickerButtonLast.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.colorPickerButtonLast.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // integerinput1
            // 
            this.integerinput1.AllowEmptyState = false;
            this.integerinput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerinput1.BackgroundStyle.CornerType = eCornerType.Square;
            this.integerinput1.ButtonFreeText.Shortcut = eShortcut.F2;
            this.PanelEx3.SetColumnSpan(this.integerinput1, 2);
            resources.ApplyResources(this.integerinput1, "integerinput1");
            this.integerinput1.MinValue = 1;
            this.integerinput1.Name = "integerinput1";
            this.integerinput1.ShowUpDown = true;
            this.integerinput1.Value = 1;
            // 
            // comboboxexLineTyle
            // 
            this.PanelEx3.SetColumnSpan(this.comboboxexLineTyle, 2);
            this.comboboxexLineTyle.DisplayMember = "Text";
            resources.ApplyResources(this.comboboxexLineTyle, "comboboxexLineTyle");
            this.comboboxexLineTyle.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboboxexLineTyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboboxexLineTyle.FormattingEnabled = true;
            this.comboboxexLineTyle.Name = "comboboxexLineTyle";
            this.comboboxexLineTyle.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // Label27
            // 
            resources.ApplyResources(this.Label27, "Label27");
            this.PanelEx3.SetColumnSpan(this.Label27, 2);
            this.Label27.Name = "Label27";
            // 
            // Label25
            // 
            resources.ApplyResources(this.Label25, "Label25");
            this.PanelEx3.SetColumnSpan(this.Label25, 2);
            this.Label25.Name = "Label25";
            // 
            // styleLabel
            // 
            resources.ApplyResources(this.controls.styleLabel, "styleLabel");
            this.PanelEx3.SetColumnSpan(this.controls.styleLabel, 2);
            this.controls.styleLabel.Name = "styleLabel";
            // 
            // Label26
            // 
            resources.ApplyResources(this.Label26, "Label26");
            this.PanelEx3.SetColumnSpan(this.Label26, 2);
            this.Label26.Name = "Label26";
            // 
            // Label28
            // 
            resources.ApplyResources(this.Label28, "Label28");
            this.PanelEx3.SetColumnSpan(this.Label28, 2);
            this.Label28.Name = "Label28";
            // 
            // colorLabel
            // 
            resources.ApplyResources(this.controls.colorLabel, "colorLabel");
            this.PanelEx3.SetColumnSpan(this.controls.colorLabel, 2);
            this.controls.colorLabel.Name = "colorLabel";
            // 
            // tradesBorderColorButton
            // 
            this.tradesBorderColorButton.AccessibleRole = AccessibleRole.PushButton;
            this.tradesBorderColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.tradesBorderColorButton, "tradesBorderColorButton");
            this.tradesBorderColorButton.Image = (Image)resources.GetObject("tradesBorderColorButton.Image");
            this.tradesBorderColorButton.Name = "tradesBorderColorButton";
            this.tradesBorderColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.tradesBorderColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // firstColorButton
            // 
            this.controls.firstColorButton.AccessibleRole = AccessibleRole.PushButton;
            this.controls.firstColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.controls.firstColorButton, "firstColorButton");
            this.controls.firstColorButton.Image = (Image)resources.GetObject("firstColorButton.Image");
            this.controls.firstColorButton.Name = "firstColorButton";
            this.controls.firstColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.controls.firstColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // secondColorButton
            // 
            this.controls.secondColorButton.AccessibleRole = AccessibleRole.PushButton;
            this.controls.secondColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.controls.secondColorButton, "secondColorButton");
            this.controls.secondColorButton.Image = (Image)resources.GetObject("secondColorButton.Image");
            this.controls.secondColorButton.Name = "secondColorButton";
            this.controls.secondColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.controls.secondColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // showTradesCheckBox
            // 
            this.showTradesCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.showTradesCheckBox, "showTradesCheckBox");
            this.showTradesCheckBox.Name = "showTradesCheckBox";
            this.showTradesCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // thirdColorButton
            // 
            this.controls.thirdColorButton.AccessibleRole = AccessibleRole.PushButton;
            this.controls.thirdColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.controls.thirdColorButton, "thirdColorButton");
            this.controls.thirdColorButton.Image = (Image)resources.GetObject("thirdColorButton.Image");
            this.controls.thirdColorButton.Name = "thirdColorButton";
            this.controls.thirdColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.controls.thirdColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // fourthColorButton
            // 
            this.controls.fourthColorButton.AccessibleRole = AccessibleRole.PushButton;
            this.controls.fourthColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.controls.fourthColorButton, "fourthColorButton");
            this.controls.fourthColorButton.Image = (Image)resources.GetObject("fourthColorButton.Image");
            this.controls.fourthColorButton.Name = "fourthColorButton";
            this.controls.fourthColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.controls.fourthColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // CandlesPriceStyleForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ControlPanel);
            this.Name = "CandlesPriceStyleForm";
            this.ControlPanel.ResumeLayout(false);
            this.PanelEx3.ResumeLayout(false);
            this.PanelEx3.PerformLayout();
            ((ISupportInitialize)this.integerinput1).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A plain field holder with no behavior; a new instance starts with zero numbers, false
        /// flags and null references.
        /// </summary>
        internal sealed class EditorState
        {
            internal int count;
            internal bool isActive;
            internal int rowIndex;
            internal int columnIndex;
            internal string title;
            internal float scale;
            internal IContainer components;
            internal PanelEx bodyPanel;
            internal ComboBoxEx primaryCombo;
            internal ComboBoxEx secondaryCombo;
            internal ButtonX okButton;
            internal ButtonX cancelButton;
            internal TextBoxX filterTextBox;
            internal ButtonX browseButton;

            internal EditorState()
            {
            }
        }

        /// <summary>
        /// Another field-only holder, pairing a TPOParameters reference with a grid, a caption
        /// label and a component container, all null after construction.
        /// </summary>
        internal sealed class GridContext
        {
            internal StockChartDX.TPOParameters parameters;
            internal IContainer components;
            internal beeUI.beeSuperGrid grid;
            internal System.Windows.Forms.Label caption;

            internal GridContext()
            {
            }
        }
    }
}

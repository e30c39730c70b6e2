/*
 * Settings panel for the horizontal 3D heatmap price style, moving values between a
 * HeatmapParameters object and a grid of integer inputs, color pickers and a line-style combo.
 * SetParameters keeps the object and fills the controls through ApplyParameters. GetParameters
 * writes the control values back into that same kept object and returns it, so it returns null
 * until SetParameters has received a HeatmapParameters. Colors go through ToGDIColor on the way in
 * and D2DColor.FromGDIColor on the way out. The line-style combo is owner-drawn, and each item is
 * painted as a sample of its dash pattern.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using unvell.D2DLib;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;

namespace App.PriceStyles
{
    internal sealed class HeatmapSettingsPanel : PriceStyleOptionsPanel
    {
        /// <summary>
        /// The object last accepted by SetParameters, which getParameter later edits in place and
        /// hands back.
        /// </summary>
        private HeatmapParameters _parameters;

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.PanelEx panelMain;
        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label lblTimeframeTicks;
        private System.Windows.Forms.Label lblLevelCount;
        private System.Windows.Forms.Label lblBestBidColor;
        private System.Windows.Forms.Label lblBestAskColor;
        private System.Windows.Forms.Label lblMinQty;
        private System.Windows.Forms.Label lblLineStyle;
        private DevComponents.DotNetBar.Controls.Line lineSeparator;
        private System.Windows.Forms.Label lblRegularMin;
        private System.Windows.Forms.Label lblSignificantMin;
        private System.Windows.Forms.Label lblSignificantMax;
        private DevComponents.Editors.IntegerInput numLevelCount;
        private DevComponents.DotNetBar.ColorPickerButton ColorPickerBestBid;
        private DevComponents.Editors.IntegerInput numMinQtyForSignificantLevels;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboLastPriceLineStyle;
        private DevComponents.DotNetBar.ColorPickerButton ColorPickerHM2;
        private DevComponents.DotNetBar.ColorPickerButton ColorPickerHM4;

        /// <summary>
        /// Builds the controls, marks the panel as the Horizontal3DHeatmap style and fills the
        /// combo with one item per available dash style, storing the style as an int.
        /// </summary>
        public HeatmapSettingsPanel()
        {
            InitializeComponent();

            SetPriceStyle(PriceStyleEnum.Horizontal3DHeatmap);

            cboLastPriceLineStyle.Items.Clear();

            foreach (var item in D2DDashStyleExtensions.GetAvailableItems(false))
            {
                cboLastPriceLineStyle.Items.Add(new beeUI.ComboItem(item.Key, (int)item.Value));
            }

            // Setting index 0 throws if GetAvailableItems returned no items, so the list must be
            // non-empty here.
            cboLastPriceLineStyle.SelectedIndex = 0;
            // InitializeComponent sets the combo to OwnerDrawFixed, so this handler is what paints
            // every item.
            cboLastPriceLineStyle.DrawItem += cboLastPriceLineStyle_DrawItem;

        }

        #region PriceStyleOptionsPanel

        /// <summary>
        /// Returns the same instance given to SetParameters after overwriting its fields from the
        /// controls, not a copy.
        /// </summary>
        public override PriceStyleParameters GetParameters()
        {
            return getParameter();
        }

        public override void SetParameters(PriceStyleParameters value)
        {
            var heatmapParameters = value as HeatmapParameters;

            // Values of any other type are ignored, so the earlier object and control contents
            // stay as they were.
            if (heatmapParameters != null)
            {
                _parameters = heatmapParameters;
                ApplyParameters(heatmapParameters);
            }
        }

        /// <summary>
        /// Only updates the controls and does not store the object, so GetParameters still returns
        /// whatever SetParameters last kept.
        /// </summary>
        public override void ApplyParameters(PriceStyleParameters value)
        {
            var _params = value as HeatmapParameters;

            if (_params == null)
            {
                return;
            }

            valueAreaWidthInput.Value = _params.TimeframeTicks;
            numLevelCount.Value = _params.LevelCount;
            ColorPickerBestBid.SelectedColor = _params.BestBidLineColor.ToGDIColor();
            valueAreaColorButton.SelectedColor = _params.BestAskLineColor.ToGDIColor();
            // The minimum quantity is rounded and raised to at least 1 to respect the input's
            // MinValue; for example 0.4 rounds to 0 and becomes 1, and 2.5 rounds to even, giving
            // 2.
            numMinQtyForSignificantLevels.Value = Math.Max((int)Math.Round(_params.SignificantLevelsMinQty), 1);

            // Selects the combo item whose stored int matches the style.
            beeUI.ComboItem.SetComboItem(cboLastPriceLineStyle, (int)_params.BestBidAskLineStyle);

            valueAreaBorderButton.SelectedColor = _params.RegularLevelsColorMin.ToGDIColor();
            ColorPickerHM2.SelectedColor = _params.RegularLevelsColorMax.ToGDIColor();
            tradesColorButton.SelectedColor = _params.SignificantLevelsColorMin.ToGDIColor();
            ColorPickerHM4.SelectedColor = _params.SignificantLevelsColorMax.ToGDIColor();
        }

        /// <summary>
        /// Copies each control back into the kept object; any other holder of that reference sees
        /// the new values at once.
        /// </summary>
        private HeatmapParameters getParameter()
        {
            if (_parameters == null)
            {
                return null;
            }

            _parameters.TimeframeTicks = valueAreaWidthInput.Value;
            _parameters.LevelCount = numLevelCount.Value;
            _parameters.BestBidLineColor = D2DColor.FromGDIColor(ColorPickerBestBid.SelectedColor);
            _parameters.BestAskLineColor = D2DColor.FromGDIColor(valueAreaColorButton.SelectedColor);
            // The input holds whole numbers, so a fractional minimum quantity does not survive a
            // set-then-get round trip.
            _parameters.SignificantLevelsMinQty = numMinQtyForSignificantLevels.Value;

            // Casts the selected item's int back to D2DDashStyle, the reverse of the cast used
            // when items were added.
            _parameters.BestBidAskLineStyle = (D2DDashStyle)beeUI.ComboItem.GetComboValue(cboLastPriceLineStyle, 0);
            _parameters.RegularLevelsColorMin = D2DColor.FromGDIColor(valueAreaBorderButton.SelectedColor);
            _parameters.RegularLevelsColorMax = D2DColor.FromGDIColor(ColorPickerHM2.SelectedColor);
            _parameters.SignificantLevelsColorMin = D2DColor.FromGDIColor(tradesColorButton.SelectedColor);
            _parameters.SignificantLevelsColorMax = D2DColor.FromGDIColor(ColorPickerHM4.SelectedColor);

            return _parameters;
        }

        #endregion

        #region Drawing Combo
        private void cboLastPriceLineStyle_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Any exception while painting is swallowed, so a drawing failure leaves the item
            // unpainted rather than escaping the handler.
            try
            {
                ComboBoxEx cbo = sender as ComboBoxEx;
                if (cbo == null) return;
                // An index of -1 comes with no item to draw, and nothing is painted.
                if (e.Index < 0) return;

                // Get the item to be drawn from the Items collection
                beeUI.ComboItem item = cbo.Items[e.Index] as beeUI.ComboItem;
                if (item == null) return;

                D2DDashStyle style = (D2DDashStyle)item.Value;

                // Unselected rows use the Metro canvas color and selected rows the Metro base
                // color, each with its contrast color for the line sample.
                var metroParameters = StyleManager.MetroColorGeneratorParameters;
                Color color = metroParameters.CanvasColor;
                Color colorLine = color.GetContrastColor();
                metroParameters = StyleManager.MetroColorGeneratorParameters;
                Color color2 = metroParameters.BaseColor;
                Color colorLine2 = color2.GetContrastColor();

                using (var brush = new SolidBrush(color))
                using (var brushLine = new SolidBrush(colorLine))
                using (var brush2 = new SolidBrush(color2))
                using (var brushLine2 = new SolidBrush(colorLine2))
                {
                    bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

                    e.Graphics.FillRectangle(selected ? brush2 : brush, e.Bounds);
                    System.Drawing.Brush brushDrawing = selected ? brushLine2 : brushLine;

                    int x = e.Bounds.Left + 5;
                    // The sample is a 2-pixel-high bar centered vertically and inset 5 pixels on
                    // each side; with a 16-pixel row, y is Top + 7, covering rows 7 and 8.
                    int y = e.Bounds.Top + e.Bounds.Height / 2 - 1;
                    int width = e.Bounds.Width - 10;
                    bool dash = true;

                    // A style not listed below gets only the background fill.
                    switch (style)
                    {
                        case D2DDashStyle.Solid:
                            e.Graphics.FillRectangle(brushDrawing, new Rectangle(x, y, width, 2));
                            break;
                        case D2DDashStyle.Dash:
                            // Alternates an 8-pixel dash and a 4-pixel gap while at least 4 pixels
                            // remain; with width 30 the remaining width goes 22, 18, 10, 6, -2,
                            // drawing three dashes.
                            while (width >= 4)
                            {
                                if (dash)
                                {
                                    e.Graphics.FillRectangle(brushDrawing, new Rectangle(x, y, 8, 2));
                                    x += 8;
                                    width -= 8;
                                }
                                else
                                {
                                    x += 4;
                                    width -= 4;
                                }
                                dash = !dash;
                            }
                            break;
                        case D2DDashStyle.Dot:
                            // Each 6-pixel cell holds one 2-by-2 dot, 4 pixels into the cell.
                            while (width >= 6)
                            {
                                e.Graphics.FillRectangle(brushDrawing, new Rectangle(x + 4, y, 2, 2));
                                x += 6;
                                width -= 6;
                            }
                            break;
                        case D2DDashStyle.DashDot:
                            // Alternates an 8-pixel dash with a 10-pixel cell that holds a dot 4
                            // pixels in.
                            while (width >= 8)
                            {
                                if (dash)
                                {
                                    e.Graphics.FillRectangle(brushDrawing, new Rectangle(x, y, 8, 2));
                                    x += 8;
                                    width -= 8;
                                }
                                else
                                {
                                    e.Graphics.FillRectangle(brushDrawing, new Rectangle(x + 4, y, 2, 2));
                                    x += 10;
                                    width -= 10;
                                }
                                dash = !dash;
                            }
                            break;
                        case D2DDashStyle.DashDotDot:
                            // Alternates an 8-pixel dash with a 16-pixel cell that holds dots at
                            // offsets 4 and 10.
                            while (width >= 8)
                            {
                                if (dash)
                                {
                                    e.Graphics.FillRectangle(brushDrawing, new Rectangle(x, y, 8, 2));
                                    x += 8;
                                    width -= 8;
                                }
                                else
                                {
                                    e.Graphics.FillRectangle(brushDrawing, new Rectangle(x + 4, y, 2, 2));
                                    e.Graphics.FillRectangle(brushDrawing, new Rectangle(x + 10, y, 2, 2));
                                    x += 16;
                                    width -= 16;
                                }
                                dash = !dash;
                            }
                            break;
                    }
                }
            }
            catch
            {
            }

        }
        #endregion

        /// <summary>
        /// Disposes the designer container when present, then lets the base class release the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the grid with labels in column 0 and editors in column 2, each spanning two
        /// columns. A four-column separator in row 7 splits the best bid/ask settings from the four
        /// level color pickers. Text, sizes and positions come from the resource file. All three
        /// integer inputs reject empty values and have a minimum of 1.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HeatmapSettingsPanel));
            this.panelMain = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.lblTimeframeTicks = new System.Windows.Forms.Label();
            this.lblLevelCount = new System.Windows.Forms.Label();
            this.lblBestBidColor = new System.Windows.Forms.Label();
            this.lblBestAskColor = new System.Windows.Forms.Label();
            this.lblMinQty = new System.Windows.Forms.Label();
            this.lblLineStyle = new System.Windows.Forms.Label();
            this.lineSeparator = new DevComponents.DotNetBar.Controls.Line();
            this.lblRegularMin = new System.Windows.Forms.Label();
            this.valueAreaLabel = new System.Windows.Forms.Label();
            this.lblSignificantMin = new System.Windows.Forms.Label();
            this.lblSignificantMax = new System.Windows.Forms.Label();
            this.valueAreaWidthInput = new DevComponents.Editors.IntegerInput();
            this.numLevelCount = new DevComponents.Editors.IntegerInput();
            this.ColorPickerBestBid = new DevComponents.DotNetBar.ColorPickerButton();
            this.valueAreaColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.numMinQtyForSignificantLevels = new DevComponents.Editors.IntegerInput();
            this.cboLastPriceLineStyle = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.valueAreaBorderButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.ColorPickerHM2 = new DevComponents.DotNetBar.ColorPickerButton();
            this.tradesColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.ColorPickerHM4 = new DevComponents.DotNetBar.ColorPickerButton();
            this.panelMain.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.valueAreaWidthInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLevelCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinQtyForSignificantLevels)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.CanvasColor = System.Drawing.Color.Empty;
            this.panelMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelMain.Controls.Add(this.tableLayoutPanel);
            this.panelMain.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            this.panelMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelMain.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.lblTimeframeTicks, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.lblLevelCount, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.lblBestBidColor, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.lblBestAskColor, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.lblMinQty, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.lblLineStyle, 0, 6);
            this.tableLayoutPanel.Controls.Add(this.lineSeparator, 0, 7);
            this.tableLayoutPanel.Controls.Add(this.lblRegularMin, 0, 8);
            this.tableLayoutPanel.Controls.Add(this.valueAreaLabel, 0, 9);
            this.tableLayoutPanel.Controls.Add(this.lblSignificantMin, 0, 10);
            this.tableLayoutPanel.Controls.Add(this.lblSignificantMax, 0, 11);
            this.tableLayoutPanel.Controls.Add(this.valueAreaWidthInput, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.numLevelCount, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.ColorPickerBestBid, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.valueAreaColorButton, 2, 4);
            this.tableLayoutPanel.Controls.Add(this.numMinQtyForSignificantLevels, 2, 5);
            this.tableLayoutPanel.Controls.Add(this.cboLastPriceLineStyle, 2, 6);
            this.tableLayoutPanel.Controls.Add(this.valueAreaBorderButton, 2, 8);
            this.tableLayoutPanel.Controls.Add(this.ColorPickerHM2, 2, 9);
            this.tableLayoutPanel.Controls.Add(this.tradesColorButton, 2, 10);
            this.tableLayoutPanel.Controls.Add(this.ColorPickerHM4, 2, 11);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // lblTimeframeTicks
            // 
            resources.ApplyResources(this.lblTimeframeTicks, "lblTimeframeTicks");
            this.tableLayoutPanel.SetColumnSpan(this.lblTimeframeTicks, 2);
            this.lblTimeframeTicks.Name = "lblTimeframeTicks";
            // 
            // lblLevelCount
            // 
            resources.ApplyResources(this.lblLevelCount, "lblLevelCount");
            this.tableLayoutPanel.SetColumnSpan(this.lblLevelCount, 2);
            this.lblLevelCount.Name = "lblLevelCount";
            // 
            // lblBestBidColor
            // 
            resources.ApplyResources(this.lblBestBidColor, "lblBestBidColor");
            this.tableLayoutPanel.SetColumnSpan(this.lblBestBidColor, 2);
            this.lblBestBidColor.Name = "lblBestBidColor";
            // 
            // lblBestAskColor
            // 
            resources.ApplyResources(this.lblBestAskColor, "lblBestAskColor");
            this.tableLayoutPanel.SetColumnSpan(this.lblBestAskColor, 2);
            this.lblBestAskColor.Name = "lblBestAskColor";
            // 
            // lblMinQty
            // 
            resources.ApplyResources(this.lblMinQty, "lblMinQty");
            this.tableLayoutPanel.SetColumnSpan(this.lblMinQty, 2);
            this.lblMinQty.Name = "lblMinQty";
            // 
            // lblLineStyle
            // 
            resources.ApplyResources(this.lblLineStyle, "lblLineStyle");
            this.tableLayoutPanel.SetColumnSpan(this.lblLineStyle, 2);
            this.lblLineStyle.Name = "lblLineStyle";
            // 
            // lineSeparator
            // 
            this.tableLayoutPanel.SetColumnSpan(this.lineSeparator, 4);
            resources.ApplyResources(this.lineSeparator, "lineSeparator");
            this.lineSeparator.Name = "lineSeparator";
            // 
            // lblRegularMin
            // 
            resources.ApplyResources(this.lblRegularMin, "lblRegularMin");
            this.tableLayoutPanel.SetColumnSpan(this.lblRegularMin, 2);
            this.lblRegularMin.Name = "lblRegularMin";
            // 
            // valueAreaLabel
            // 
            resources.ApplyResources(this.valueAreaLabel, "valueAreaLabel");
            this.tableLayoutPanel.SetColumnSpan(this.valueAreaLabel, 2);
            this.valueAreaLabel.Name = "valueAreaLabel";
            // 
            // lblSignificantMin
            // 
            resources.ApplyResources(this.lblSignificantMin, "lblSignificantMin");
            this.tableLayoutPanel.SetColumnSpan(this.lblSignificantMin, 2);
            this.lblSignificantMin.Name = "lblSignificantMin";
            // 
            // lblSignificantMax
            // 
            resources.ApplyResources(this.lblSignificantMax, "lblSignificantMax");
            this.tableLayoutPanel.SetColumnSpan(this.lblSignificantMax, 2);
            this.lblSignificantMax.Name = "lblSignificantMax";
            // 
            // valueAreaWidthInput
            // 
            this.valueAreaWidthInput.AllowEmptyState = false;
            this.valueAreaWidthInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.valueAreaWidthInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.valueAreaWidthInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutPanel.SetColumnSpan(this.valueAreaWidthInput, 2);
            resources.ApplyResources(this.valueAreaWidthInput, "valueAreaWidthInput");
            this.valueAreaWidthInput.MinValue = 1;
            this.valueAreaWidthInput.Name = "valueAreaWidthInput";
            this.valueAreaWidthInput.ShowUpDown = true;
            this.valueAreaWidthInput.Value = 1;
            // 
            // numLevelCount
            // 
            this.numLevelCount.AllowEmptyState = false;
            this.numLevelCount.BackgroundStyle.Class = "DateTimeInputBackground";
            this.numLevelCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.numLevelCount.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutPanel.SetColumnSpan(this.numLevelCount, 2);
            resources.ApplyResources(this.numLevelCount, "numLevelCount");
            this.numLevelCount.MinValue = 1;
            this.numLevelCount.Name = "numLevelCount";
            this.numLevelCount.ShowUpDown = true;
            this.numLevelCount.Value = 1;
            // 
            // ColorPickerBestBid
            // 
            this.ColorPickerBestBid.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ColorPickerBestBid.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.ColorPickerBestBid, "ColorPickerBestBid");
            this.ColorPickerBestBid.Image = ((System.Drawing.Image)(resources.GetObject("ColorPickerBestBid.Image")));
            this.ColorPickerBestBid.Name = "ColorPickerBestBid";
            this.ColorPickerBestBid.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.ColorPickerBestBid.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // valueAreaColorButton
            // 
            this.valueAreaColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.valueAreaColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.valueAreaColorButton, "valueAreaColorButton");
            this.valueAreaColorButton.Image = ((System.Drawing.Image)(resources.GetObject("valueAreaColorButton.Image")));
            this.valueAreaColorButton.Name = "valueAreaColorButton";
            this.valueAreaColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.valueAreaColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // numMinQtyForSignificantLevels
            // 
            this.numMinQtyForSignificantLevels.AllowEmptyState = false;
            this.numMinQtyForSignificantLevels.BackgroundStyle.Class = "DateTimeInputBackground";
            this.numMinQtyForSignificantLevels.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.numMinQtyForSignificantLevels.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutPanel.SetColumnSpan(this.numMinQtyForSignificantLevels, 2);
            resources.ApplyResources(this.numMinQtyForSignificantLevels, "numMinQtyForSignificantLevels");
            this.numMinQtyForSignificantLevels.MinValue = 1;
            this.numMinQtyForSignificantLevels.Name = "numMinQtyForSignificantLevels";
            this.numMinQtyForSignificantLevels.ShowUpDown = true;
            this.numMinQtyForSignificantLevels.Value = 1;
            // 
            // cboLastPriceLineStyle
            // 
            this.tableLayoutPanel.SetColumnSpan(this.cboLastPriceLineStyle, 2);
            this.cboLastPriceLineStyle.DisplayMember = "Text";
            resources.ApplyResources(this.cboLastPriceLineStyle, "cboLastPriceLineStyle");
            this.cboLastPriceLineStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboLastPriceLineStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLastPriceLineStyle.FormattingEnabled = true;
            this.cboLastPriceLineStyle.Name = "cboLastPriceLineStyle";
            this.cboLastPriceLineStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // valueAreaBorderButton
            // 
            this.valueAreaBorderButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.valueAreaBorderButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.valueAreaBorderButton, "valueAreaBorderButton");
            this.valueAreaBorderButton.Image = ((System.Drawing.Image)(resources.GetObject("valueAreaBorderButton.Image")));
            this.valueAreaBorderButton.Name = "valueAreaBorderButton";
            this.valueAreaBorderButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.valueAreaBorderButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ColorPickerHM2
            // 
            this.ColorPickerHM2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ColorPickerHM2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.ColorPickerHM2, "ColorPickerHM2");
            this.ColorPickerHM2.Image = ((System.Drawing.Image)(resources.GetObject("ColorPickerHM2.Image")));
            this.ColorPickerHM2.Name = "ColorPickerHM2";
            this.ColorPickerHM2.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.ColorPickerHM2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // tradesColorButton
            // 
            this.tradesColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.tradesColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.tradesColorButton, "tradesColorButton");
            this.tradesColorButton.Image = ((System.Drawing.Image)(resources.GetObject("tradesColorButton.Image")));
            this.tradesColorButton.Name = "tradesColorButton";
            this.tradesColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.tradesColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ColorPickerHM4
            // 
            this.ColorPickerHM4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ColorPickerHM4.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.ColorPickerHM4, "ColorPickerHM4");
            this.ColorPickerHM4.Image = ((System.Drawing.Image)(resources.GetObject("ColorPickerHM4.Image")));
            this.ColorPickerHM4.Name = "ColorPickerHM4";
            this.ColorPickerHM4.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.ColorPickerHM4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // HeatmapSettingsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Name = "HeatmapSettingsPanel";
            this.panelMain.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.valueAreaWidthInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLevelCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinQtyForSignificantLevels)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

/*
 * A settings panel that edits Heikin-Ashi price-style parameters. Assigning StyleParameters keeps
 * a reference to the object and copies its values into the color buttons, check boxes, width input
 * and dash-style combo. Reading StyleParameters writes the control values back into that same
 * object and returns it. Two check boxes enable or disable the controls that depend on them, and
 * the dash-style combo draws a preview of each line pattern itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ChartDialogs
{
    internal sealed class HeikinAshiPriceStylePanel : PriceStylePanel
    {
        /// <summary>
        /// The object shared by the StyleParameters setter and ReadParameters. ReadParameters
        /// writes into it in place, so whoever assigned it sees the edits without copying them
        /// back.
        /// </summary>
        private StockChartDX.HeikinAshiParameters currentParameters;
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx mainPanel;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private Label drawLastPriceLineLabel;
        private Label lastPriceColorLabel;
        private Label lastPriceStyleLabel;
        private DevComponents.DotNetBar.Controls.CheckBoxX drawLastPriceLineCheckBox;
        private DevComponents.DotNetBar.Controls.ComboBoxEx lastPriceStyleComboBox;
        private Label upColorLabel;
        private Label downColorLabel;
        private Label foregroundColorLabel;
        private Label showOutlineLabel;
        private Label upOutlineLabel;
        private DevComponents.DotNetBar.Controls.CheckBoxX showOutlineCheckBox;
        private DevComponents.DotNetBar.ColorPickerButton downOutlineColorButton;
        private ColoredAreasForm.LegendControls legendControls;

        public HeikinAshiPriceStylePanel(DataFeed.SymbolSelection symbolSelection)
            : base(symbolSelection)
        {
            // This must run first, because it creates the controls that the lines below fill and
            // wire up.
            this.InitializeComponent();
            this.PriceStyle = StockChartDX.PriceStyleEnum.psHeikinAshi;
            // Any designer items are removed so the list holds only the dash styles added below.
            // Each item stores its D2DDashStyle as an int, which later code casts back.
            this.lastPriceStyleComboBox.Items.Clear();
            foreach (KeyValuePair<string, unvell.D2DLib.D2DDashStyle> keyValuePair in unvell.D2DLib.D2DDashStyleExtensions.GetAvailableItems(false))
                ChartGroupForm.AddComboItems<string, DevComponents.DotNetBar.Controls.ComboBoxEx>(this.lastPriceStyleComboBox, keyValuePair.Key, (int)keyValuePair.Value, 896, 1010);
            miraFen.Resources.CtlPriceStyleTPOView.ႷႷ<DevComponents.DotNetBar.Controls.ComboBoxEx>(this.lastPriceStyleComboBox, 2, 'û', 145);
            miraFen.beeOptimizationDialogManager.Ⴗ<DevComponents.DotNetBar.Controls.CheckBoxX, EventHandler>(this.drawLastPriceLineCheckBox, new EventHandler(this.DrawLastPriceLineCheckBox_CheckedChanged), '¬', 240);
            // Handlers are attached after the list is filled. ApplyStyleParameters calls both
            // checkbox handlers directly, so their effect does not depend on a CheckedChanged
            // event firing.
            this.lastPriceStyleComboBox.DrawItem += new DrawItemEventHandler(this.LastPriceStyleComboBox_DrawItem);
            this.showOutlineCheckBox.CheckedChanged += new EventHandler(this.ShowOutlineCheckBox_CheckedChanged);
        }

        public override StockChartDX.PriceStyleParameters StyleParameters
        {
            get
            {
                // This getter has side effects: each read copies the current control values into
                // the stored parameters object.
                return this.ReadParameters();
            }
            set
            {
                StockChartDX.HeikinAshiParameters heikinAshiParameters = value as StockChartDX.HeikinAshiParameters;
                // A null value or one of another parameter type is ignored without an error. The
                // previously stored parameters and control values stay as they were.
                if (heikinAshiParameters == null)
                    return;
                this.currentParameters = heikinAshiParameters;
                this.ApplyStyleParameters(heikinAshiParameters);
            }
        }

        /// <summary>
        /// This method fills the controls but does not replace currentParameters. If it is called
        /// directly with a different object, a later ReadParameters still writes into the object
        /// the setter stored.
        /// </summary>
        public override void ApplyStyleParameters(StockChartDX.PriceStyleParameters parameters)
        {
            StockChartDX.HeikinAshiParameters heikinAshiParameters = parameters as StockChartDX.HeikinAshiParameters;
            if (heikinAshiParameters == null)
                return;
            this.legendControls.secondColorButton.SelectedColor = miraFen.Resources.frmSelectChart.Ⴄ<StockChartDX.HeikinAshiParameters>(heikinAshiParameters, 513, 594).ToGDIColor();
            this.legendControls.thirdColorButton.SelectedColor = KagiSettingsPanel.GetHeikinAshiDownColor<StockChartDX.HeikinAshiParameters>(heikinAshiParameters, 'ʇ', 640).ToGDIColor();
            this.ForegroundColorButton.SelectedColor = ResourceApplier.Ⴄ<StockChartDX.HeikinAshiParameters>(heikinAshiParameters, 'ȵ', 'Ȋ').ToGDIColor();
            this.showOutlineCheckBox.Checked = miraFen.Resources.chartSignal.Ⴀ<StockChartDX.HeikinAshiParameters>(heikinAshiParameters, '̳', 864);
            this.legendControls.fourthColorButton.SelectedColor = DateLabel.GetUpOutlineColor<StockChartDX.HeikinAshiParameters>(heikinAshiParameters, 'ƽ', 401).ToGDIColor();
            this.downOutlineColorButton.SelectedColor = ResourceApplier.Ⴄ<StockChartDX.HeikinAshiParameters>(heikinAshiParameters, '\u0001', 'A').ToGDIColor();
            this.drawLastPriceLineCheckBox.Checked = heikinAshiParameters.DrawLastPriceLine;
            this.legendControls.firstColorButton.SelectedColor = heikinAshiParameters.LastPriceLineColor.ToGDIColor();
            // The float width is rounded and raised to at least 1, matching the input's MinValue.
            // For example, 0.4 rounds to 0 and becomes 1, and 2.5 rounds to 2 because Math.Round
            // rounds halves to even by default.
            this.legendControls.widthInput.Value = Math.Max((int)Math.Round((double)heikinAshiParameters.LastPriceLineWidth), 1);
            beeUI.ComboItem.SetComboItem(this.lastPriceStyleComboBox, (int)heikinAshiParameters.LastPriceLineStyle);
            // These handlers are called directly because setting Checked to the value it already
            // has raises no CheckedChanged event. Without these calls, the enabled state of the
            // dependent controls could disagree with the check boxes.
            this.ShowOutlineCheckBox_CheckedChanged((object)this, EventArgs.Empty);
            this.DrawLastPriceLineCheckBox_CheckedChanged((object)this, EventArgs.Empty);
        }

        private StockChartDX.HeikinAshiParameters ReadParameters()
        {
            // Returns null until the setter has been given a Heikin-Ashi parameters object.
            if (this.currentParameters == null)
                return null;
            StrategyOrderParametersPanel.SetUpColor<StockChartDX.HeikinAshiParameters>(this.currentParameters, unvell.D2DLib.D2DColor.FromGDIColor(this.legendControls.secondColorButton.SelectedColor), 111, 117);
            CandlePriceStyleEditor.SetHeikinAshiDownColor<StockChartDX.HeikinAshiParameters>(this.currentParameters, unvell.D2DLib.D2DColor.FromGDIColor(this.legendControls.thirdColorButton.SelectedColor), 837, 'ͤ');
            miraFen.Forms.FormOpenPositionSettings.ႷႥ<StockChartDX.HeikinAshiParameters>(this.currentParameters, unvell.D2DLib.D2DColor.FromGDIColor(this.ForegroundColorButton.SelectedColor), 'ͨ', 847);
            PointAndFigureSettingsForm.SetDrawOutlines<StockChartDX.HeikinAshiParameters>(this.currentParameters, this.showOutlineCheckBox.Checked, 'ý', '¯');
            miraFen.Forms.FormOpenPositionSettings.ႷႥ<StockChartDX.HeikinAshiParameters>(this.currentParameters, unvell.D2DLib.D2DColor.FromGDIColor(this.legendControls.fourthColorButton.SelectedColor), '°', 152);
            this.currentParameters.DownOutlineColor = unvell.D2DLib.D2DColor.FromGDIColor(this.downOutlineColorButton.SelectedColor);
            this.currentParameters.DrawLastPriceLine = this.drawLastPriceLineCheckBox.Checked;
            this.currentParameters.LastPriceLineColor = unvell.D2DLib.D2DColor.FromGDIColor(this.legendControls.firstColorButton.SelectedColor);
            // The integer input becomes the float width, so a fractional width loaded by
            // ApplyStyleParameters comes back as a whole number after a round trip.
            this.currentParameters.LastPriceLineWidth = (float)this.legendControls.widthInput.Value;
            this.currentParameters.LastPriceLineStyle = (unvell.D2DLib.D2DDashStyle)beeUI.ComboItem.GetComboValue(this.lastPriceStyleComboBox, 2);
            return this.currentParameters;
        }

        /// <summary>
        /// Enables the last-price-line color, width and style controls only while the line is
        /// turned on.
        /// </summary>
        private void DrawLastPriceLineCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            miraFen.ctlStrategySettingsBrokerCosts.ႨႳ<Control>(this.lastPriceColorLabel, this.drawLastPriceLineCheckBox.Checked, 628, 'ɛ');
            miraFen.ctlStrategySettingsBrokerCosts.ႨႳ<Control>(this.legendControls.captionLabel, this.drawLastPriceLineCheckBox.Checked, 990, 'ϱ');
            miraFen.ctlStrategySettingsBrokerCosts.ႨႳ<Control>(this.lastPriceStyleLabel, this.drawLastPriceLineCheckBox.Checked, 643, 'ʬ');
            this.legendControls.firstColorButton.Enabled = this.drawLastPriceLineCheckBox.Checked;
            this.legendControls.widthInput.Enabled = this.drawLastPriceLineCheckBox.Checked;
            this.lastPriceStyleComboBox.Enabled = this.drawLastPriceLineCheckBox.Checked;
        }

        /// <summary>
        /// Owner-draw handler for the dash-style combo. It fills the item background, then draws
        /// the pattern as 2-pixel-high rectangles with a 5-pixel margin on each side.
        /// </summary>
        private void LastPriceStyleComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The brushes are declared outside the try block so the finally block can dispose
            // whichever ones were created before any failure.
            Brush canvasBrush = null;
            Brush canvasLineBrush = null;
            Brush selectionBrush = null;
            Brush selectionLineBrush = null;
            try
            {
                DevComponents.DotNetBar.Controls.ComboBoxEx comboBox = sender as DevComponents.DotNetBar.Controls.ComboBoxEx;
                // The index is -1 when the combo has no item to paint, for example an empty list
                // with nothing selected.
                if (comboBox == null || e.Index < 0)
                    return;
                beeUI.ComboItem comboItem = comboBox.Items[e.Index] as beeUI.ComboItem;
                if (comboItem == null)
                    return;
                unvell.D2DLib.D2DDashStyle dashStyle = (unvell.D2DLib.D2DDashStyle)comboItem.Value;
                DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters metroParameters = EnumHelper.Ⴓ(753, 764);
                Color canvasColor = ChartGroupForm.GetCanvasColor(ref metroParameters, 635, 'ɿ');
                // Each line color is the inverse of its background, so the pattern stays visible
                // on both the normal and the highlighted background.
                Color canvasLineColor = ObjectPropertiesForm.InverseColor(canvasColor, 'λ', 1007);
                metroParameters = EnumHelper.Ⴓ(76, 65);
                Color selectionColor = VolumeByPriceSettingsPanel.GetBaseColor(ref metroParameters, 'Ʀ', 389);
                Color selectionLineColor = ObjectPropertiesForm.InverseColor(selectionColor, 'Ï', 155);
                canvasBrush = new SolidBrush(canvasColor);
                canvasLineBrush = new SolidBrush(canvasLineColor);
                selectionBrush = new SolidBrush(selectionColor);
                selectionLineBrush = new SolidBrush(selectionLineColor);
                // A selected item uses the selection colors. Every other state uses the canvas
                // colors.
                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                e.Graphics.FillRectangle(selected ? selectionBrush : canvasBrush, e.Bounds);
                Brush lineBrush = selected ? selectionLineBrush : canvasLineBrush;
                Rectangle bounds = e.Bounds;
                int left;
                int lineY;
                int remaining;
                bool drawDash;
                switch (dashStyle)
                {
                    case unvell.D2DLib.D2DDashStyle.Solid:
                        left = MainForm.GetRectangleEdge(ref bounds, 975, 963) + 5;
                        // The line starts 1 pixel above the vertical middle, so its 2-pixel height
                        // is centred on it.
                        lineY = MainForm.GetRectangleEdge(ref bounds, 247, 250) + bounds.Height / 2 - 1;
                        e.Graphics.FillRectangle(lineBrush, new Rectangle(left, lineY, bounds.Width - 10, 2));
                        break;
                    case unvell.D2DLib.D2DDashStyle.Dash:
                        // The pattern alternates an 8-pixel dash with a 4-pixel gap while at least
                        // 4 pixels of width remain.
                        remaining = bounds.Width - 10;
                        left = MainForm.GetRectangleEdge(ref bounds, 573, 561) + 5;
                        lineY = MainForm.GetRectangleEdge(ref bounds, 69, 72) + bounds.Height / 2 - 1;
                        drawDash = true;
                        while (remaining >= 4)
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(left, lineY, 8, 2));
                                left += 8;
                                remaining -= 8;
                            }
                            else
                            {
                                left += 4;
                                remaining -= 4;
                            }
                            drawDash = !drawDash;
                        }
                        break;
                    case unvell.D2DLib.D2DDashStyle.Dot:
                        remaining = bounds.Width - 10;
                        left = MainForm.GetRectangleEdge(ref bounds, 121, 117) + 5;
                        lineY = MainForm.GetRectangleEdge(ref bounds, 147, 158) + bounds.Height / 2 - 1;
                        // Each 6-pixel cell holds a 2-pixel dot at offset 4. For a 40-pixel item,
                        // remaining starts at 30, so five dots are drawn before remaining reaches
                        // 0.
                        while (remaining >= 6)
                        {
                            e.Graphics.FillRectangle(lineBrush, new Rectangle(left + 4, lineY, 2, 2));
                            left += 6;
                            remaining -= 6;
                        }
                        break;
                    case unvell.D2DLib.D2DDashStyle.DashDot:
                        remaining = bounds.Width - 10;
                        left = MainForm.GetRectangleEdge(ref bounds, 234, 230) + 5;
                        lineY = MainForm.GetRectangleEdge(ref bounds, 666, 663) + bounds.Height / 2 - 1;
                        drawDash = true;
                        // The pattern alternates an 8-pixel dash with a 10-pixel cell that holds
                        // one dot at offset 4.
                        while (remaining >= 8)
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(left, lineY, 8, 2));
                                left += 8;
                                remaining -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(left + 4, lineY, 2, 2));
                                left += 10;
                                remaining -= 10;
                            }
                            drawDash = !drawDash;
                        }
                        break;
                    case unvell.D2DLib.D2DDashStyle.DashDotDot:
                        remaining = bounds.Width - 10;
                        left = bounds.Left + 5;
                        lineY = bounds.Top + bounds.Height / 2 - 1;
                        drawDash = true;
                        // The pattern alternates an 8-pixel dash with a 16-pixel cell that holds
                        // dots at offsets 4 and 10. Dash styles with no case here get only the
                        // background fill.
                        while (remaining >= 8)
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(left, lineY, 8, 2));
                                left += 8;
                                remaining -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(left + 4, lineY, 2, 2));
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(left + 6 + 4, lineY, 2, 2));
                                left += 16;
                                remaining -= 16;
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
                if (canvasBrush != null)
                    canvasBrush.Dispose();
                if (canvasLineBrush != null)
                    canvasLineBrush.Dispose();
                if (selectionBrush != null)
                    selectionBrush.Dispose();
                if (selectionLineBrush != null)
                    selectionLineBrush.Dispose();
            }
        }

        /// <summary>
        /// Enables the two outline color buttons only while outlines are shown.
        /// </summary>
        private void ShowOutlineCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            miraFen.ctlStrategySettingsBrokerCosts.ႨႳ<Control>(this.legendControls.widthLabel, this.showOutlineCheckBox.Checked, 207, 'à');
            miraFen.ctlStrategySettingsBrokerCosts.ႨႳ<Control>(this.upOutlineLabel, this.showOutlineCheckBox.Checked, 50, '\u001D');
            this.downOutlineColorButton.Enabled = this.showOutlineCheckBox.Checked;
            this.legendControls.fourthColorButton.Enabled = this.showOutlineCheckBox.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Resources are loaded through a ComponentResourceManager built for
        /// typeof(CandlePriceStyleEditor), not for this panel's own type. Layout is suspended and
        /// the width input is put in BeginInit while properties are set. Both are resumed at the
        /// end, in reverse order.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(CandlePriceStyleEditor));
            this.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.drawLastPriceLineLabel = new Label();
            this.lastPriceColorLabel = new Label();
            this.legendControls.captionLabel = new Label();
            this.lastPriceStyleLabel = new Label();
            this.drawLastPriceLineCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.legendControls.firstColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.legendControls.widthInput = new DevComponents.Editors.IntegerInput();
            this.lastPriceStyleComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.upColorLabel = new Label();
            this.downColorLabel = new Label();
            this.foregroundColorLabel = new Label();
            this.showOutlineLabel = new Label();
            this.upOutlineLabel = new Label();
            this.legendControls.widthLabel = new Label();
            this.legendControls.secondColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.legendControls.thirdColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.ForegroundColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.showOutlineCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.legendControls.fourthColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.downOutlineColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.mainPanel.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.legendControls.widthInput).BeginInit();
            this.SuspendLayout();
            this.mainPanel.CanvasColor = Color.Empty;
            this.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add((Control)this.layoutPanel);
            this.mainPanel.DisabledBackColor = Color.Empty;
            componentResourceManager.ApplyResources((object)this.mainPanel, miraFen.frmSelectChartGroup.ႭႥ(838267294, null, 7));
            this.mainPanel.Name = miraFen.frmSelectChartGroup.ႭႥ(838267295, null, 6);
            this.mainPanel.Style.Alignment = StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mainPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            componentResourceManager.ApplyResources((object)this.layoutPanel, miraFen.frmSelectChartGroup.ႭႥ(838267266, null, 7));
            this.layoutPanel.Controls.Add(this.drawLastPriceLineLabel, 1, 7);
            this.layoutPanel.Controls.Add(this.lastPriceColorLabel, 1, 8);
            this.layoutPanel.Controls.Add(this.legendControls.captionLabel, 1, 9);
            this.layoutPanel.Controls.Add(this.lastPriceStyleLabel, 1, 10);
            this.layoutPanel.Controls.Add((Control)this.drawLastPriceLineCheckBox, 3, 7);
            this.layoutPanel.Controls.Add((Control)this.legendControls.firstColorButton, 3, 8);
            this.layoutPanel.Controls.Add((Control)this.legendControls.widthInput, 3, 9);
            this.layoutPanel.Controls.Add((Control)this.lastPriceStyleComboBox, 3, 10);
            this.layoutPanel.Controls.Add(this.upColorLabel, 1, 0);
            this.layoutPanel.Controls.Add(this.downColorLabel, 1, 1);
            this.layoutPanel.Controls.Add(this.foregroundColorLabel, 1, 2);
            this.layoutPanel.Controls.Add(this.showOutlineLabel, 1, 3);
            this.layoutPanel.Controls.Add(this.upOutlineLabel, 1, 4);
            this.layoutPanel.Controls.Add(this.legendControls.widthLabel, 1, 5);
            this.layoutPanel.Controls.Add((Control)this.legendControls.secondColorButton, 3, 0);
            this.layoutPanel.Controls.Add((Control)this.legendControls.thirdColorButton, 3, 1);
            this.layoutPanel.Controls.Add((Control)this.ForegroundColorButton, 3, 2);
            this.layoutPanel.Controls.Add((Control)this.showOutlineCheckBox, 3, 3);
            this.layoutPanel.Controls.Add((Control)this.legendControls.fourthColorButton, 3, 4);
            this.layoutPanel.Controls.Add((Control)this.downOutlineColorButton, 3, 5);
            this.layoutPanel.Name = miraFen.frmSelectChartGroup.ႭႥ(838267269, null, 0);
            componentResourceManager.ApplyResources((object)this.drawLastPriceLineLabel, PriceStyleSettingsPanel2.ResolveCachedString(2074763319, 'î', null, 4));
            this.layoutPanel.SetColumnSpan(this.drawLastPriceLineLabel, 2);
            this.drawLastPriceLineLabel.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763317, '¶', null, 6);
            componentResourceManager.ApplyResources((object)this.lastPriceColorLabel, miraFen.frmSelectChartGroup.ႭႥ(838267276, null, 1));
            this.layoutPanel.SetColumnSpan(this.lastPriceColorLabel, 2);
            this.lastPriceColorLabel.Name = miraFen.frmSelectChartGroup.ႭႥ(838267273, null, 4);
            componentResourceManager.ApplyResources((object)this.legendControls.captionLabel, MainForm.DecodeString(null, 2, 900949987, typeof(miraFen.Resources.ctlSidebarBacktest)));
            this.layoutPanel.SetColumnSpan(this.legendControls.captionLabel, 2);
            this.legendControls.captionLabel.Name = MainForm.DecodeString(null, 3, 900949986, typeof(MainForm.StaticInitializer));
            componentResourceManager.ApplyResources((object)this.lastPriceStyleLabel, miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632147, 6, null));
            this.layoutPanel.SetColumnSpan(this.lastPriceStyleLabel, 2);
            this.lastPriceStyleLabel.Name = miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632150, 3, null);
            this.drawLastPriceLineCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            componentResourceManager.ApplyResources((object)this.drawLastPriceLineCheckBox, miraFen.frmSelectChartGroup.ႭႥ(838267273, null, 8));
            this.drawLastPriceLineCheckBox.Name = miraFen.frmSelectChartGroup.ႭႥ(838267267, null, 2);
            this.drawLastPriceLineCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.legendControls.firstColorButton.AccessibleRole = AccessibleRole.PushButton;
            this.legendControls.firstColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            componentResourceManager.ApplyResources((object)this.legendControls.firstColorButton, miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632156, 5, null));
            this.legendControls.firstColorButton.Image = (System.Drawing.Image)componentResourceManager.GetObject(VolumeOverlayForm.ResolveResourceString(30, null, 3, 914841606));
            this.legendControls.firstColorButton.Name = miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632155, 2, null);
            this.legendControls.firstColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.legendControls.firstColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.legendControls.widthInput.AllowEmptyState = false;
            this.legendControls.widthInput.BackgroundStyle.Class = PriceStyleSettingsPanel2.ResolveCachedString(2074763310, 'ô', null, 0);
            this.legendControls.widthInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.legendControls.widthInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.layoutPanel.SetColumnSpan((Control)this.legendControls.widthInput, 2);
            componentResourceManager.ApplyResources((object)this.legendControls.widthInput, PriceStyleSettingsPanel2.ResolveCachedString(2074763301, 'H', null, 0));
            this.legendControls.widthInput.MinValue = 1;
            this.legendControls.widthInput.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763296, '\u001B', null, 5);
            this.legendControls.widthInput.ShowUpDown = true;
            this.legendControls.widthInput.Value = 1;
            this.layoutPanel.SetColumnSpan((Control)this.lastPriceStyleComboBox, 2);
            this.lastPriceStyleComboBox.DisplayMember = miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632182, 6, null);
            componentResourceManager.ApplyResources((object)this.lastPriceStyleComboBox, miraFen.Resources.frmStrategySettings.Ⴗ('j', 21, 2014818346, 8));
            this.lastPriceStyleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lastPriceStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lastPriceStyleComboBox.FormattingEnabled = true;
            this.lastPriceStyleComboBox.Name = miraFen.Resources.frmStrategySettings.Ⴗ('f', 27, 2014818346, 8);
            this.lastPriceStyleComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            componentResourceManager.ApplyResources((object)this.upColorLabel, PriceStyleSettingsPanel2.ResolveCachedString(2074763389, 'T', null, 0));
            this.layoutPanel.SetColumnSpan(this.upColorLabel, 2);
            this.upColorLabel.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763385, '7', null, 4);
            componentResourceManager.ApplyResources((object)this.downColorLabel, miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632113, 2, null));
            this.layoutPanel.SetColumnSpan(this.downColorLabel, 2);
            this.downColorLabel.Name = miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632119, 4, null);
            componentResourceManager.ApplyResources((object)this.foregroundColorLabel, VolumeOverlayForm.ResolveResourceString(16, null, 2, 914841654));
            this.layoutPanel.SetColumnSpan(this.foregroundColorLabel, 2);
            this.foregroundColorLabel.Name = VolumeOverlayForm.ResolveResourceString(17, null, 0, 914841652);
            componentResourceManager.ApplyResources((object)this.showOutlineLabel, PriceStyleSettingsPanel2.ResolveCachedString(2074763376, '/', null, 0));
            this.layoutPanel.SetColumnSpan(this.showOutlineLabel, 2);
            this.showOutlineLabel.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763380, 'U', null, 4);
            componentResourceManager.ApplyResources((object)this.upOutlineLabel, ConstantFactory.Ⴀ('â', 6, '\u0004', 813750081));
            this.layoutPanel.SetColumnSpan(this.upOutlineLabel, 2);
            this.upOutlineLabel.Name = ConstantFactory.Ⴀ('L', 1, '3', 813750086);
            componentResourceManager.ApplyResources((object)this.legendControls.widthLabel, ChartGroupForm.DecodeString(typeof(ChartGroupForm2), 5, 1120990650));
            this.layoutPanel.SetColumnSpan((Control)this.legendControls.widthLabel, 2);
            this.legendControls.widthLabel.Name = ChartGroupForm.DecodeString(typeof(miraFen.ctlChart.ႰႤႳ), 8, 1120990647);
            this.legendControls.secondColorButton.AccessibleRole = AccessibleRole.PushButton;
            this.legendControls.secondColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            componentResourceManager.ApplyResources((object)this.legendControls.secondColorButton, MainForm.DecodeString(null, 2, 900949967, typeof(BacktestController.ႰႨႷ)));
            this.legendControls.secondColorButton.Image = (System.Drawing.Image)componentResourceManager.GetObject(VolumeOverlaySettingsPanel.DecodeString(typeof(miraFen.ctlChart.OnGetSpeechStatusDelegate), 1083452272, 5));
            this.legendControls.secondColorButton.Name = MainForm.DecodeString(null, 1, 900949964, typeof(miraFen.ctlChart.ႰႠႠ));
            this.legendControls.secondColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.legendControls.secondColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.legendControls.thirdColorButton.AccessibleRole = AccessibleRole.PushButton;
            this.legendControls.thirdColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            componentResourceManager.ApplyResources((object)this.legendControls.thirdColorButton, VolumeOverlayForm.ResolveResourceString(25, null, 5, 914841652));
            this.legendControls.thirdColorButton.Image = (System.Drawing.Image)componentResourceManager.GetObject(PriceStyleSettingsPanel2.ResolveCachedString(2074763341, 'ë', null, 0));
            this.legendControls.thirdColorButton.Name = VolumeOverlayForm.ResolveResourceString(1, null, 6, 914841655);
            this.legendControls.thirdColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.legendControls.thirdColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ForegroundColorButton.AccessibleRole = AccessibleRole.PushButton;
            this.ForegroundColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            componentResourceManager.ApplyResources((object)this.ForegroundColorButton, VolumeOverlayForm.ResolveResourceString(2, null, 3, 914841717));
            this.ForegroundColorButton.Image = (System.Drawing.Image)componentResourceManager.GetObject(ChartGroupForm.DecodeString(typeof(TpoReferenceLineEditor), 3, 1120990471));
            this.ForegroundColorButton.Name = VolumeOverlayForm.ResolveResourceString(22, null, 6, 914841712);
            this.ForegroundColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.ForegroundColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.showOutlineCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            componentResourceManager.ApplyResources((object)this.showOutlineCheckBox, ConstantFactory.Ⴀ('k', 0, '÷', 813750156));
            this.showOutlineCheckBox.Name = ConstantFactory.Ⴀ('"', 0, 'Å', 813750156);
            this.showOutlineCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.legendControls.fourthColorButton.AccessibleRole = AccessibleRole.PushButton;
            this.legendControls.fourthColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            componentResourceManager.ApplyResources((object)this.legendControls.fourthColorButton, ChartGroupForm.DecodeString(typeof(miraFen.ctlChart.ႰႤႨ), 8, 1120990582));
            this.legendControls.fourthColorButton.Image = (System.Drawing.Image)componentResourceManager.GetObject(ChartGroupForm.DecodeString(typeof(ExpertSidebar.NotificationDisposeState), 3, 1120990578));
            this.legendControls.fourthColorButton.Name = ChartGroupForm.DecodeString(typeof(miraFen.ctlChart.ႰႳႠ), 5, 1120990587);
            this.legendControls.fourthColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.legendControls.fourthColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.downOutlineColorButton.AccessibleRole = AccessibleRole.PushButton;
            this.downOutlineColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            componentResourceManager.ApplyResources((object)this.downOutlineColorButton, MainForm.DecodeString(null, 2, 900949951, typeof(AlertsPanel.AlertLoader)));
            this.downOutlineColorButton.Image = (System.Drawing.Image)componentResourceManager.GetObject(miraFen.frmSelectChartGroup.ႭႥ(838267360, null, 3));
            this.downOutlineColorButton.Name = MainForm.DecodeString(null, 3, 900949950, typeof(ႠႤႠ));
            this.downOutlineColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.downOutlineColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            componentResourceManager.ApplyResources((object)this, MainForm.DecodeString(null, 0, 900949993, typeof(LineOnCloseSettingsForm)));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add((Control)this.mainPanel);
            this.Name = miraFen.Resources.CtlPriceStyleTPOView.Ⴄ(1, typeof(ControlHelper.ItemKey), 152428136);
            this.mainPanel.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.legendControls.widthInput).EndInit();
            this.ResumeLayout(false);
        }
    }
}

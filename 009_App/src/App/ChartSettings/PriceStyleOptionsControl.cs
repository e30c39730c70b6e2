/*
 * Edits the up and down bar colors and the last-price-line options of an OHLC chart price style in
 * a WinForms panel. SetParameters keeps a reference to an OHLCParameters object and copies its
 * values into the controls through ApplyParameters2. GetParameters later writes the control values
 * back into that same object and returns it, so SetParameters must run first or GetParameters
 * yields null. The show-line check box enables or disables the color, width and style editors. The
 * style combo paints a small preview of each dash pattern in place of text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;

using miraFen.Resources;
using beeUI;

using unvell.D2DLib;

using SC = StockChartDX;

namespace App.ChartSettings
{
    internal sealed class PriceStyleOptionsControl : PriceStyleSettingsPanel
    {
        /// <summary>
        /// Object last accepted by SetParameters; GetData writes the edited values into it in
        /// place, so the caller's instance is changed rather than copied.
        /// </summary>
        private SC.OHLCParameters Setting;
        private IContainer components;
        private Label lblShowLastPriceLine;
        private Label lblLastPriceLineColor;
        private Label lblLastPriceLineStyle;
        private Label lblDownColor;
        private PanelEx paneContents;
        private beeUI.beeTableLayoutPanel layPane;
        private Label lblLastPriceLineWidth;
        private CheckBoxX chkShowLastPriceLine;
        private ColorPickerButton btnLastPriceLineColor;
        private IntegerInput numLastPriceLineWidth;
        private ComboBoxEx cmbLastPriceLineStyle;
        private Label lblUpColor;
        private ColorPickerButton btnUpColor;

        public PriceStyleOptionsControl()
        {
            InitializeComponent();

            // Tells the base panel that this page edits OHLC bars.
            this.SetPriceStyle(SC.PriceStyleEnum.psOHLCBars);

            this.cmbLastPriceLineStyle.Items.Clear();

            // Each combo item stores the dash style's integer value, which ApplyParameters2 and
            // GetData use to select and read the style.
            foreach (KeyValuePair<string, D2DDashStyle> p in D2DDashStyleExtensions.GetAvailableItems(false))
            {
                this.cmbLastPriceLineStyle.Items.Add(new ComboItem(p.Key, (int)p.Value));
            }

            // Dot is only the initial choice; ApplyParameters2 replaces it with the stored style.
            ComboItem.SetComboItem(this.cmbLastPriceLineStyle, (int)D2DDashStyle.Dot);

            this.chkShowLastPriceLine.CheckedChanged += new EventHandler(chkShowLastPriceLine_CheckedChanged);

            // Overrides the OwnerDrawFixed mode set in InitializeComponent so that DrawItem can
            // paint the line previews.
            this.cmbLastPriceLineStyle.DrawMode = DrawMode.OwnerDrawVariable;
            this.cmbLastPriceLineStyle.DrawItem += new DrawItemEventHandler(cmbLastPriceLineStyle_DrawItem);
        }

        /// <summary>
        /// Returns null until SetParameters has received an OHLCParameters object.
        /// </summary>
        public override SC.PriceStyleParameters GetParameters()
        {
            return this.GetData();
        }

        public override void SetParameters(SC.PriceStyleParameters p)
        {
            // Any other parameter type is ignored, which leaves the previous Setting and control
            // values untouched.
            SC.OHLCParameters s = p as SC.OHLCParameters;
            if (s != null)
            {
                this.Setting = s as SC.OHLCParameters;

                this.ApplyParameters2(s as SC.OHLCParameters);
            }
        }

        public override void ApplyParameters2(SC.PriceStyleParameters p)
        {
            if (!(p is SC.OHLCParameters s))
            {
                return;
            }

            this.btnUpColor.SelectedColor = s.UpColor.ToGDIColor();
            this.HollowColorPicker.SelectedColor = s.DownColor.ToGDIColor();
            this.chkShowLastPriceLine.Checked = s.ShowLastPriceLine;
            this.btnLastPriceLineColor.SelectedColor = s.LastPriceLineColor.ToGDIColor();
            // The stored width is a float but the editor takes integers. Math.Round rounds halves
            // to even, so 2.5 becomes 2, and 0.4 rounds to 0 and is then raised to the editor's
            // minimum of 1.
            this.numLastPriceLineWidth.Value = Math.Max((int)Math.Round(s.LastPriceLineWidth), 1);
            ComboItem.SetComboItem(this.cmbLastPriceLineStyle, (int)s.LastPriceLineStyle);
            // Calls the handler directly so the enabled state matches the check box even when the
            // assignment above leaves Checked unchanged and no event fires.
            chkShowLastPriceLine_CheckedChanged(this, EventArgs.Empty);
        }

        private SC.OHLCParameters GetData()
        {
            // Nothing to write into before SetParameters has supplied an object.
            if (Setting == null)
            {
                return null;
            }

            Setting.UpColor = D2DColor.FromGDIColor(btnUpColor.SelectedColor);
            Setting.DownColor = D2DColor.FromGDIColor(HollowColorPicker.SelectedColor);
            Setting.ShowLastPriceLine = chkShowLastPriceLine.Checked;

            Setting.LastPriceLineColor = D2DColor.FromGDIColor(btnLastPriceLineColor.SelectedColor);
            // Converts the integer width back to float, so a fractional width loaded earlier comes
            // back rounded.
            Setting.LastPriceLineWidth = (float)numLastPriceLineWidth.Value;
            Setting.LastPriceLineStyle = (D2DDashStyle)ComboItem.GetComboValue(cmbLastPriceLineStyle, 2);

            return Setting;
        }
        /// <summary>
        /// Enables the three label and editor pairs of the last price line only while the line is
        /// shown, so disabled values still persist but cannot be edited.
        /// </summary>
        private void chkShowLastPriceLine_CheckedChanged(object sender, EventArgs e)
        {
            this.lblLastPriceLineColor.Enabled =
                this.btnLastPriceLineColor.Enabled =
                this.lblLastPriceLineWidth.Enabled =
                this.numLastPriceLineWidth.Enabled =
                this.lblLastPriceLineStyle.Enabled =
                this.cmbLastPriceLineStyle.Enabled = this.chkShowLastPriceLine.Checked;
        }

        private void cmbLastPriceLineStyle_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                // Index is negative when there is no item to paint, for example an empty
                // selection.
                if (!(sender is ComboBoxEx combo) || e.Index < 0)
                {
                    return;
                }

                ComboItem item = combo.Items[e.Index] as ComboItem;
                if (item == null)
                {
                    return;
                }

                var style = (D2DDashStyle)(int)item.Value;
                MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;
                // Background and preview colours are derived from the current Metro style
                // parameters, with one pair for normal items and another for the highlighted item.
                var backColor = ControllerSelectionForm.MetroColorFromParameters(ref metroParameters, 276, 'Į');
                var previewColor = TpoSettingsForm.AdjustInverseColor(backColor, 520, 'Ɉ');
                metroParameters = StyleManager.MetroColorGeneratorParameters;
                var selectedBackColor = ControllerSelectionForm.MetroColorFromParameters(ref metroParameters, 346, 'š');
                var selectedPreviewColor = TpoSettingsForm.AdjustInverseColor(selectedBackColor, 424, 'Ǩ');
                using (Brush backBrush = new SolidBrush(backColor))
                using (Brush brush = new SolidBrush(previewColor))
                using (Brush selBackBrush = new SolidBrush(selectedBackColor))
                using (Brush selBrush = new SolidBrush(selectedPreviewColor))
                {
                    // The highlighted item gets the selected background and line colour so the
                    // preview stays visible against it.
                    bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

                    e.Graphics.FillRectangle(selected ? selBackBrush : backBrush, e.Bounds);

                    Brush finalBrush = selected ? selBrush : brush;

                    var area = e.Bounds;

                    // The preview is inset 5 pixels on each side and drawn as a 2-pixel-high line
                    // centred vertically in the item.
                    int width = area.Width - 10;
                    int left = area.Left + 5;
                    int yPosition = area.Top + area.Height / 2 - 1;
                    bool dash = true;
                    switch (style)
                    {
                        case D2DDashStyle.Solid:
                            e.Graphics.FillRectangle(
                                finalBrush,
                                new Rectangle(left, yPosition, width, 2));
                            break;

                        // Alternates 8-pixel dashes with 4-pixel gaps while at least 4 pixels
                        // remain, so the last dash can reach past the right inset by up to 4
                        // pixels.
                        case D2DDashStyle.Dash:
                            while (width >= 4)
                            {
                                if (dash)
                                {
                                    e.Graphics.FillRectangle(finalBrush, new Rectangle(left, yPosition, 8, 2));
                                    left += 8;
                                    width -= 8;
                                }
                                else
                                {
                                    left += 4;
                                    width -= 4;
                                }
                                dash = !dash;
                            }
                            break;

                        // Each 6-pixel step draws one 2-pixel dot 4 pixels into the step; a
                        // 40-pixel preview gives 6 dots and leaves 4 pixels unused.
                        case D2DDashStyle.Dot:
                            while (width >= 6)
                            {
                                e.Graphics.FillRectangle(finalBrush, new Rectangle(left + 4, yPosition, 2, 2));
                                left += 6;
                                width -= 6;
                            }
                            break;

                        // Alternates an 8-pixel dash with a 10-pixel segment holding one dot 4
                        // pixels in.
                        case D2DDashStyle.DashDot:
                            while (width >= 8)
                            {
                                if (dash)
                                {
                                    e.Graphics.FillRectangle(finalBrush, new Rectangle(left, yPosition, 8, 2));
                                    left += 8;
                                    width -= 8;
                                }
                                else
                                {
                                    e.Graphics.FillRectangle(finalBrush, new Rectangle(left + 4, yPosition, 2, 2));
                                    left += 10;
                                    width -= 10;
                                }
                                dash = !dash;
                            }
                            break;

                        // Alternates an 8-pixel dash with a 16-pixel segment holding dots at
                        // offsets 4 and 10.
                        case D2DDashStyle.DashDotDot:
                            while (width >= 8)
                            {
                                if (dash)
                                {
                                    e.Graphics.FillRectangle(finalBrush, new Rectangle(left, yPosition, 8, 2));
                                    left += 8;
                                    width -= 8;
                                }
                                else
                                {
                                    e.Graphics.FillRectangle(finalBrush, new Rectangle(left + 4, yPosition, 2, 2));
                                    e.Graphics.FillRectangle(finalBrush, new Rectangle(left + 6 + 4, yPosition, 2, 2));
                                    left += 16;
                                    width -= 16;
                                }
                                dash = !dash;
                            }
                            break;
                    }
                }
            }
            catch { }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a bordered panel holding a table layout. Labels sit in column 1 spanning two
        /// columns and editors sit in column 3. Rows 0 and 1 hold the up and down colours, and rows
        /// 3 to 6 hold the last-price-line options. The width input has a minimum and a default of
        /// 1, and layout is suspended until every control is added.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(PriceStyleOptionsControl));

            this.paneContents = new PanelEx();
            this.layPane = new beeUI.beeTableLayoutPanel();
            this.lblShowLastPriceLine = new Label();
            this.lblLastPriceLineColor = new Label();
            this.lblLastPriceLineWidth = new Label();
            this.lblLastPriceLineStyle = new Label();
            this.chkShowLastPriceLine = new CheckBoxX();
            this.btnLastPriceLineColor = new ColorPickerButton();
            this.numLastPriceLineWidth = new IntegerInput();
            this.cmbLastPriceLineStyle = new ComboBoxEx();
            this.lblUpColor = new Label();
            this.lblDownColor = new Label();
            this.btnUpColor = new ColorPickerButton();
            this.HollowColorPicker = new ColorPickerButton();
            this.paneContents.SuspendLayout();
            this.layPane.SuspendLayout();
            ((ISupportInitialize)this.numLastPriceLineWidth).BeginInit();
            base.SuspendLayout();
            this.paneContents.CanvasColor = Color.Empty;
            this.paneContents.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.paneContents.Controls.Add(this.layPane);
            this.paneContents.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.paneContents, frmSelectChartGroup.GetString(1486569345, 4, 2L));
            this.paneContents.Name = frmSelectChartGroup.GetString(1486569357, 8, 14L);
            this.paneContents.Style.Alignment = StringAlignment.Center;
            this.paneContents.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.paneContents.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.paneContents.Style.Border = eBorderType.SingleLine;
            this.paneContents.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.paneContents.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.paneContents.Style.GradientAngle = 90;
            resources.ApplyResources(this.layPane, frmSelectChartGroup.GetString(1486569373, 4, 0L));
            this.layPane.Controls.Add(this.lblShowLastPriceLine, 1, 3);
            this.layPane.Controls.Add(this.lblLastPriceLineColor, 1, 4);
            this.layPane.Controls.Add(this.lblLastPriceLineWidth, 1, 5);
            this.layPane.Controls.Add(this.lblLastPriceLineStyle, 1, 6);
            this.layPane.Controls.Add(this.chkShowLastPriceLine, 3, 3);
            this.layPane.Controls.Add(this.btnLastPriceLineColor, 3, 4);
            this.layPane.Controls.Add(this.numLastPriceLineWidth, 3, 5);
            this.layPane.Controls.Add(this.cmbLastPriceLineStyle, 3, 6);
            this.layPane.Controls.Add(this.lblUpColor, 1, 0);
            this.layPane.Controls.Add(this.lblDownColor, 1, 1);
            this.layPane.Controls.Add(this.btnUpColor, 3, 0);
            this.layPane.Controls.Add(this.HollowColorPicker, 3, 1);
            this.layPane.Name = frmSelectChartGroup.GetString(1486569370, 3, 1L);
            resources.ApplyResources(this.lblShowLastPriceLine, ThreeLineBreakStyleForm.DecodeString(0, 1420115438, 2));
            this.layPane.SetColumnSpan(this.lblShowLastPriceLine, 2);
            this.lblShowLastPriceLine.Name = ThreeLineBreakStyleForm.DecodeString(7, 1420115433, 1);
            resources.ApplyResources(this.lblLastPriceLineColor, beeOptimizationDialogManager.GetString(8, null, 1254051023));
            this.layPane.SetColumnSpan(this.lblLastPriceLineColor, 2);
            this.lblLastPriceLineColor.Name = beeOptimizationDialogManager.GetString(6, null, 1254051009);
            resources.ApplyResources(this.lblLastPriceLineWidth, ChartTextStyle.DecodeString('Ê', 3, 226595125));
            this.layPane.SetColumnSpan(this.lblLastPriceLineWidth, 2);
            this.lblLastPriceLineWidth.Name = ChartTextStyle.DecodeString('Ç', 1, 226595127);
            resources.ApplyResources(this.lblLastPriceLineStyle, ResourceStrings.GetString(1, 2043297625, null, 6L));
            this.layPane.SetColumnSpan(this.lblLastPriceLineStyle, 2);
            this.lblLastPriceLineStyle.Name = ResourceStrings.GetString(7, 2043297631, null, 6L);
            this.chkShowLastPriceLine.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.chkShowLastPriceLine, beeOptimizationDialogManager.GetString(7, null, 1254051068));
            this.chkShowLastPriceLine.Name = beeOptimizationDialogManager.GetString(3, null, 1254051064);
            this.chkShowLastPriceLine.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnLastPriceLineColor.AccessibleRole = AccessibleRole.PushButton;
            this.btnLastPriceLineColor.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnLastPriceLineColor, OptimizationTimeControl.ResolveString(20, null, 8, 1715413169));
            this.btnLastPriceLineColor.Image = (Image)resources.GetObject(ComboBoxHelper.ResourceTypeLookup.GetString(652312394, null, 3, typeof(ComboBoxHelper.KeyAnchor)));
            this.btnLastPriceLineColor.Name = OptimizationTimeControl.ResolveString(14, null, 3, 1715413178);
            this.btnLastPriceLineColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.btnLastPriceLineColor.Style = eDotNetBarStyle.StyleManagerControlled;
            this.numLastPriceLineWidth.AllowEmptyState = false;
            this.numLastPriceLineWidth.BackgroundStyle.Class = ThreeLineBreakStyleForm.DecodeString(4, 1420115442, 3);
            this.numLastPriceLineWidth.BackgroundStyle.CornerType = eCornerType.Square;
            this.numLastPriceLineWidth.ButtonFree.Shortcut = eShortcut.AltDel;
            this.layPane.SetColumnSpan(this.numLastPriceLineWidth, 2);
            resources.ApplyResources(this.numLastPriceLineWidth, ThreeLineBreakStyleForm.DecodeString(1, 1420115322, 30));
            this.numLastPriceLineWidth.MinValue = 1;
            this.numLastPriceLineWidth.Name = ThreeLineBreakStyleForm.DecodeString(0, 1420115323, 24);
            this.numLastPriceLineWidth.ShowUpDown = true;
            this.numLastPriceLineWidth.Value = 1;
            this.layPane.SetColumnSpan(this.cmbLastPriceLineStyle, 2);
            this.cmbLastPriceLineStyle.DisplayMember = ResourceStrings.GetString(5, 2043297606, null, 4L);
            resources.ApplyResources(this.cmbLastPriceLineStyle, frmSelectChartGroup.GetString(1486569391, 1, 10L));
            this.cmbLastPriceLineStyle.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbLastPriceLineStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLastPriceLineStyle.FormattingEnabled = true;
            this.cmbLastPriceLineStyle.Name = frmSelectChartGroup.GetString(1486569384, 6, 3L);
            this.cmbLastPriceLineStyle.Style = eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this.lblUpColor, TpoStylePage.LookupString(8, 1539760378, 13, 7L));
            this.layPane.SetColumnSpan(this.lblUpColor, 2);
            this.lblUpColor.Name = TpoStylePage.LookupString(4, 1539760374, 8, 6L);
            resources.ApplyResources(this.lblDownColor, ThreeLineBreakStyleForm.DecodeString(0, 1420115313, 18));
            this.layPane.SetColumnSpan(this.lblDownColor, 2);
            this.lblDownColor.Name = ThreeLineBreakStyleForm.DecodeString(3, 1420115314, 30);
            this.btnUpColor.AccessibleRole = AccessibleRole.PushButton;
            this.btnUpColor.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnUpColor, TpoStylePage.LookupString(0, 1539760271, 13, 3L));
            this.btnUpColor.Image = (Image)resources.GetObject(frmSelectChartGroup.GetString(1486569416, 0, 4L));
            this.btnUpColor.Name = TpoStylePage.LookupString(5, 1539760266, 28, 13L);
            this.btnUpColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.btnUpColor.Style = eDotNetBarStyle.StyleManagerControlled;
            this.HollowColorPicker.AccessibleRole = AccessibleRole.PushButton;
            this.HollowColorPicker.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.HollowColorPicker, FrmColoredAreas.GetString(14362543, null, 0, 5));
            this.HollowColorPicker.Image = (Image)resources.GetObject(OptimizationTimeControl.ResolveString(19, null, 5, 1715413199));
            this.HollowColorPicker.Name = FrmColoredAreas.GetString(14362542, null, 11, 4);
            this.HollowColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.HollowColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this, ComboBoxHelper.ResourceTypeLookup.GetString(652312390, null, 7, typeof(ChartKeyAnchor)));
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.paneContents);
            base.Name = ResourceStrings.GetString(5, 2043297733, null, 11L);
            this.paneContents.ResumeLayout(false);
            this.layPane.ResumeLayout(false);
            this.layPane.PerformLayout();
            ((ISupportInitialize)this.numLastPriceLineWidth).EndInit();
            base.ResumeLayout(false);
        }
    }
}

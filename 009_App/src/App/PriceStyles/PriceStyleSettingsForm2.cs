/*
 * Edits a Heikin-Ashi parameter object through a panel of color pickers, two check boxes, a
 * line-width input and an owner-drawn dash-style combo box. SetParameters keeps a reference to the
 * incoming object and copies its values into the controls through ApplyParameters. GetParameters
 * later writes the control values back into that same object through ReadParameters. SetParameters
 * must therefore run before GetParameters, or GetParameters returns null. Each of the two check
 * boxes enables or disables the controls that depend on it, and the combo box paints a preview of
 * each dash pattern instead of plain text.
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
using StockChartDX;
using unvell.D2DLib;
using beeUI;

namespace App.PriceStyles
{
    /// <summary>
    /// Represents GUI for setting the parameters of the Heikin-Ashi price style.
    /// </summary>
    internal sealed class PriceStyleSettingsForm2 : PriceStyleOptionsPanel
    {
        private IContainer components = null;
        /// <summary>
        /// The object received by SetParameters. ReadParameters changes it in place and returns it,
        /// so the caller's instance is the one that gets updated.
        /// </summary>
        private HeikinAshiParameters heikinAshiParameters;

        private PanelEx panelEx;
        private beeTableLayoutPanel tableLayoutPanel;

        private Label lblLastPriceLine;
        private Label lblLastPriceLineColor;
        private Label lblLastPriceLineWidth;
        private Label lblLastPriceLineStyle;
        private CheckBoxX chkLastPriceLine;
        private ColorPickerButton btnLastPriceLineColor;
        private IntegerInput intLastPriceLineWidth;
        private ComboBoxEx cboLastPriceLineStyle;

        /// <summary>
        /// The outline color labels and buttons are enabled only while chkDrawOutlines is checked.
        /// </summary>
        private Label lblUpOutlineColor;
        private Label lblDownOutlineColor;
        private ColorPickerButton btnDownColor;
        private ColorPickerButton btnShadowColor;
        private CheckBoxX chkDrawOutlines;
        private ColorPickerButton btnUpOutlineColor;
        private ColorPickerButton btnDownOutlineColor;

        public PriceStyleSettingsForm2()
        {
            InitializeComponent();
            // Sets the price style to Heikin-Ashi before any parameters are loaded.
            SetPriceStyle(PriceStyleEnum.psHeikinAshi);

            cboLastPriceLineStyle.Items.Clear();
            foreach (KeyValuePair<string, D2DDashStyle> item in D2DDashStyleExtensions.GetAvailableItems(false))
            {
                // Each item stores the dash style as an int. The DrawItem handler and
                // ReadParameters cast it back to D2DDashStyle.
                beeUI.ComboItem.AddComboItem(cboLastPriceLineStyle, item.Key, (int)item.Value);
            }
            // Gives the combo a selection before SetParameters or ApplyParameters provide a saved
            // style.
            cboLastPriceLineStyle.SelectedIndex = 2;

            chkLastPriceLine.CheckedChanged += new EventHandler(chkLastPriceLine_CheckedChanged);
            cboLastPriceLineStyle.DrawItem += new DrawItemEventHandler(cboLastPriceLineStyle_DrawItem);
            chkDrawOutlines.CheckedChanged += new EventHandler(chkDrawOutlines_CheckedChanged);
        }

        public override PriceStyleParameters GetParameters()
        {
            return ReadParameters();
        }

        public override void SetParameters(PriceStyleParameters parameters)
        {
            // Input of any other parameter type is ignored. The stored object and the controls are
            // then left unchanged.
            HeikinAshiParameters p = parameters as HeikinAshiParameters;
            if (p == null)
                return;

            heikinAshiParameters = p;
            ApplyParameters(p);
        }

        /// <summary>
        /// Fills the controls without storing the object. A call to this alone leaves the object
        /// that GetParameters returns unchanged.
        /// </summary>
        public override void ApplyParameters(PriceStyleParameters parameters)
        {
            HeikinAshiParameters p = parameters as HeikinAshiParameters;
            if (p == null)
                return;

            footprintColorButton.SelectedColor = p.UpColor.ToGDIColor();
            btnDownColor.SelectedColor = p.DownColor.ToGDIColor();
            btnShadowColor.SelectedColor = p.ShadowColor.ToGDIColor();
            chkDrawOutlines.Checked = p.DrawOutlines;
            btnUpOutlineColor.SelectedColor = p.UpOutlineColor.ToGDIColor();
            btnDownOutlineColor.SelectedColor = p.DownOutlineColor.ToGDIColor();

            chkLastPriceLine.Checked = p.DrawLastPriceLine;
            btnLastPriceLineColor.SelectedColor = p.LastPriceLineColor.ToGDIColor();
            // Rounds the float width and clamps it to at least 1, matching the input's MinValue.
            // For example, 2.6 becomes 3, and 0.3 rounds to 0 and is raised to 1.
            intLastPriceLineWidth.Value = Math.Max((int)Math.Round((double)p.LastPriceLineWidth), 1);
            beeUI.ComboItem.SetComboItem(cboLastPriceLineStyle, (int)p.LastPriceLineStyle);

            // The handlers are called directly so that the enabled state of the dependent controls
            // matches the loaded values, whether or not the change events fired.
            chkDrawOutlines_CheckedChanged(this, EventArgs.Empty);
            chkLastPriceLine_CheckedChanged(this, EventArgs.Empty);
        }

        private HeikinAshiParameters ReadParameters()
        {
            // There is no target object until SetParameters has accepted a Heikin-Ashi instance.
            if (heikinAshiParameters == null)
                return null;

            heikinAshiParameters.UpColor = D2DColor.FromGDIColor(footprintColorButton.SelectedColor);
            heikinAshiParameters.DownColor = D2DColor.FromGDIColor(btnDownColor.SelectedColor);
            heikinAshiParameters.ShadowColor = D2DColor.FromGDIColor(btnShadowColor.SelectedColor);
            heikinAshiParameters.DrawOutlines = chkDrawOutlines.Checked;
            heikinAshiParameters.UpOutlineColor = D2DColor.FromGDIColor(btnUpOutlineColor.SelectedColor);
            heikinAshiParameters.DownOutlineColor = D2DColor.FromGDIColor(btnDownOutlineColor.SelectedColor);

            heikinAshiParameters.DrawLastPriceLine = chkLastPriceLine.Checked;
            heikinAshiParameters.LastPriceLineColor = D2DColor.FromGDIColor(btnLastPriceLineColor.SelectedColor);
            heikinAshiParameters.LastPriceLineWidth = (float)intLastPriceLineWidth.Value;
            // Reads the int stored on the selected combo item and casts it back to the dash-style
            // enum. The value 2 is passed as the second argument.
            heikinAshiParameters.LastPriceLineStyle = (D2DDashStyle)beeUI.ComboItem.GetComboValue(cboLastPriceLineStyle, 2);
            return heikinAshiParameters;
        }

        private void chkLastPriceLine_CheckedChanged(object sender, EventArgs e)
        {
            // All six last-price-line controls follow this one check box, so they stay disabled
            // while the line is off.
            lblLastPriceLineColor.Enabled = chkLastPriceLine.Checked;
            lblLastPriceLineWidth.Enabled = chkLastPriceLine.Checked;
            lblLastPriceLineStyle.Enabled = chkLastPriceLine.Checked;
            btnLastPriceLineColor.Enabled = chkLastPriceLine.Checked;
            intLastPriceLineWidth.Enabled = chkLastPriceLine.Checked;
            cboLastPriceLineStyle.Enabled = chkLastPriceLine.Checked;
        }

        private void chkDrawOutlines_CheckedChanged(object sender, EventArgs e)
        {
            lblDownOutlineColor.Enabled = chkDrawOutlines.Checked;
            lblUpOutlineColor.Enabled = chkDrawOutlines.Checked;
            btnDownOutlineColor.Enabled = chkDrawOutlines.Checked;
            btnUpOutlineColor.Enabled = chkDrawOutlines.Checked;
        }

        /// <summary>
        /// Paints each dash-style item as a short sample line in the theme's colors instead of
        /// drawing its text. Any exception is swallowed, and the finally block still disposes
        /// whichever brushes were created.
        /// </summary>
        private void cboLastPriceLineStyle_DrawItem(object sender, DrawItemEventArgs e)
        {
            SolidBrush backBrush = null;
            SolidBrush foreBrush = null;
            SolidBrush selectedBackBrush = null;
            SolidBrush selectedForeBrush = null;
            try
            {
                ComboBoxEx combo = sender as ComboBoxEx;
                // WinForms passes an index of -1 when there is no item to draw.
                if (combo == null || e.Index < 0)
                    return;

                beeUI.ComboItem item = combo.Items[e.Index] as beeUI.ComboItem;
                if (item == null)
                    return;

                D2DDashStyle dashStyle = (D2DDashStyle)item.Value;

                MetroColorGeneratorParameters colors = StyleManager.MetroColorGeneratorParameters;
                Color backColor = colors.CanvasColor;
                // Chooses black or white for the line so it contrasts with the canvas color, and
                // does the same for the highlight color of the selected item.
                Color foreColor = GetContrastColor(backColor);
                colors = StyleManager.MetroColorGeneratorParameters;
                Color selectedBackColor = colors.BaseColor;
                Color selectedForeColor = GetContrastColor(selectedBackColor);

                backBrush = new SolidBrush(backColor);
                foreBrush = new SolidBrush(foreColor);
                selectedBackBrush = new SolidBrush(selectedBackColor);
                selectedForeBrush = new SolidBrush(selectedForeColor);

                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                e.Graphics.FillRectangle(selected ? selectedBackBrush : backBrush, e.Bounds);
                Brush lineBrush = selected ? selectedForeBrush : foreBrush;

                // Leaves a 5-pixel margin on each side. The y value centers the 2-pixel line, so a
                // 16-pixel-high item draws on rows 7 and 8.
                int x = e.Bounds.Left + 5;
                int width = e.Bounds.Width - 10;
                int y = e.Bounds.Top + e.Bounds.Height / 2 - 1;
                bool dash = true;

                switch (dashStyle)
                {
                    case D2DDashStyle.Solid:
                        e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, width, 2));
                        break;

                    case D2DDashStyle.Dash:
                        // Alternates an 8-pixel dash with a 4-pixel gap, a 12-pixel period. For
                        // example, a width of 40 draws dashes at offsets 0, 12 and 24, and a
                        // fourth one at 36.
                        while (width >= 4)
                        {
                            if (dash)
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
                            dash = !dash;
                        }
                        break;

                    case D2DDashStyle.Dot:
                        // Each 6-pixel cell draws a 2x2 dot at offset 4 within the cell.
                        while (width >= 6)
                        {
                            e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                            x += 6;
                            width -= 6;
                        }
                        break;

                    // Alternates an 8-pixel dash with a 10-pixel cell holding one dot at offset 4,
                    // an 18-pixel period.
                    case D2DDashStyle.DashDot:
                        while (width >= 8)
                        {
                            if (dash)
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
                            dash = !dash;
                        }
                        break;

                    case D2DDashStyle.DashDotDot:
                        // Alternates an 8-pixel dash with a 16-pixel cell holding dots at offsets
                        // 4 and 10, a 24-pixel period.
                        while (width >= 8)
                        {
                            if (dash)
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
                            dash = !dash;
                        }
                        break;
                }
            }
            catch
            {
            }
            finally
            {
                // The brushes are created partway through the try block, so each one is checked
                // for null before it is disposed.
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
        /// Uses HSL lightness from Color.GetBrightness, which ranges from 0 to 1. A dark color with
        /// brightness 0.2 gets white, and a light color with 0.8 gets black.
        /// </summary>
        private static Color GetContrastColor(Color color)
        {
            return color.GetBrightness() < 0.5f ? Color.White : Color.Black;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout grid. Labels go in column 1 and editors in column 3. Rows 0 to 5 hold
        /// the body, shadow and outline colors, and rows 7 to 10 hold the last-price-line settings.
        /// Text, sizes and images come from the component resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CandlesPriceStyleForm));
            this.panelEx = new PanelEx();
            this.tableLayoutPanel = new beeTableLayoutPanel();
            this.lblLastPriceLine = new Label();
            this.lblLastPriceLineColor = new Label();
            this.lblLastPriceLineWidth = new Label();
            this.lblLastPriceLineStyle = new Label();
            this.chkLastPriceLine = new CheckBoxX();
            this.btnLastPriceLineColor = new ColorPickerButton();
            this.intLastPriceLineWidth = new IntegerInput();
            this.cboLastPriceLineStyle = new ComboBoxEx();
            this.footprintLabel = new Label();
            this.footprintStyleLabel = new Label();
            this.footprintColorLabel = new Label();
            this.footprintBorderLabel = new Label();
            this.lblUpOutlineColor = new Label();
            this.lblDownOutlineColor = new Label();
            this.footprintColorButton = new ColorPickerButton();
            this.btnDownColor = new ColorPickerButton();
            this.btnShadowColor = new ColorPickerButton();
            this.chkDrawOutlines = new CheckBoxX();
            this.btnUpOutlineColor = new ColorPickerButton();
            this.btnDownOutlineColor = new ColorPickerButton();
            this.panelEx.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)this.intLastPriceLineWidth).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx
            // 
            this.panelEx.CanvasColor = Color.Empty;
            this.panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx.Controls.Add(this.tableLayoutPanel);
            this.panelEx.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panelEx, "panelEx");
            this.panelEx.Name = "panelEx";
            this.panelEx.Style.Alignment = StringAlignment.Center;
            this.panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.panelEx.Style.Border = eBorderType.SingleLine;
            this.panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.lblLastPriceLine, 1, 7);
            this.tableLayoutPanel.Controls.Add(this.lblLastPriceLineColor, 1, 8);
            this.tableLayoutPanel.Controls.Add(this.lblLastPriceLineWidth, 1, 9);
            this.tableLayoutPanel.Controls.Add(this.lblLastPriceLineStyle, 1, 10);
            this.tableLayoutPanel.Controls.Add(this.chkLastPriceLine, 3, 7);
            this.tableLayoutPanel.Controls.Add(this.btnLastPriceLineColor, 3, 8);
            this.tableLayoutPanel.Controls.Add(this.intLastPriceLineWidth, 3, 9);
            this.tableLayoutPanel.Controls.Add(this.cboLastPriceLineStyle, 3, 10);
            this.tableLayoutPanel.Controls.Add(this.footprintLabel, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.footprintStyleLabel, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.footprintColorLabel, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.footprintBorderLabel, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.lblUpOutlineColor, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.lblDownOutlineColor, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.footprintColorButton, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.btnDownColor, 3, 1);
            this.tableLayoutPanel.Controls.Add(this.btnShadowColor, 3, 2);
            this.tableLayoutPanel.Controls.Add(this.chkDrawOutlines, 3, 3);
            this.tableLayoutPanel.Controls.Add(this.btnUpOutlineColor, 3, 4);
            this.tableLayoutPanel.Controls.Add(this.btnDownOutlineColor, 3, 5);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // lblLastPriceLine
            // 
            resources.ApplyResources(this.lblLastPriceLine, "lblLastPriceLine");
            this.tableLayoutPanel.SetColumnSpan(this.lblLastPriceLine, 2);
            this.lblLastPriceLine.Name = "lblLastPriceLine";
            // 
            // lblLastPriceLineColor
            // 
            resources.ApplyResources(this.lblLastPriceLineColor, "lblLastPriceLineColor");
            this.tableLayoutPanel.SetColumnSpan(this.lblLastPriceLineColor, 2);
            this.lblLastPriceLineColor.Name = "lblLastPriceLineColor";
            // 
            // lblLastPriceLineWidth
            // 
            resources.ApplyResources(this.lblLastPriceLineWidth, "lblLastPriceLineWidth");
            this.tableLayoutPanel.SetColumnSpan(this.lblLastPriceLineWidth, 2);
            this.lblLastPriceLineWidth.Name = "lblLastPriceLineWidth";
            // 
            // lblLastPriceLineStyle
            // 
            resources.ApplyResources(this.lblLastPriceLineStyle, "lblLastPriceLineStyle");
            this.tableLayoutPanel.SetColumnSpan(this.lblLastPriceLineStyle, 2);
            this.lblLastPriceLineStyle.Name = "lblLastPriceLineStyle";
            // 
            // chkLastPriceLine
            // 
            this.chkLastPriceLine.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.chkLastPriceLine, "chkLastPriceLine");
            this.chkLastPriceLine.Name = "chkLastPriceLine";
            this.chkLastPriceLine.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnLastPriceLineColor
            // 
            this.btnLastPriceLineColor.AccessibleRole = AccessibleRole.PushButton;
            this.btnLastPriceLineColor.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnLastPriceLineColor, "btnLastPriceLineColor");
            this.btnLastPriceLineColor.Image = (Image)resources.GetObject("btnLastPriceLineColor.Image");
            this.btnLastPriceLineColor.Name = "btnLastPriceLineColor";
            this.btnLastPriceLineColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.btnLastPriceLineColor.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // intLastPriceLineWidth
            // 
            this.intLastPriceLineWidth.AllowEmptyState = false;
            this.intLastPriceLineWidth.BackgroundStyle.Class = "DateTimeInputBackground";
            this.intLastPriceLineWidth.BackgroundStyle.CornerType = eCornerType.Square;
            this.intLastPriceLineWidth.ButtonFreeText.Shortcut = eShortcut.F2;
            this.tableLayoutPanel.SetColumnSpan(this.intLastPriceLineWidth, 2);
            resources.ApplyResources(this.intLastPriceLineWidth, "intLastPriceLineWidth");
            this.intLastPriceLineWidth.MinValue = 1;
            this.intLastPriceLineWidth.Name = "intLastPriceLineWidth";
            this.intLastPriceLineWidth.ShowUpDown = true;
            this.intLastPriceLineWidth.Value = 1;
            // 
            // cboLastPriceLineStyle
            // 
            this.tableLayoutPanel.SetColumnSpan(this.cboLastPriceLineStyle, 2);
            this.cboLastPriceLineStyle.DisplayMember = "Text";
            resources.ApplyResources(this.cboLastPriceLineStyle, "cboLastPriceLineStyle");
            this.cboLastPriceLineStyle.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboLastPriceLineStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboLastPriceLineStyle.FormattingEnabled = true;
            this.cboLastPriceLineStyle.Name = "cboLastPriceLineStyle";
            this.cboLastPriceLineStyle.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // footprintLabel
            // 
            resources.ApplyResources(this.footprintLabel, "footprintLabel");
            this.tableLayoutPanel.SetColumnSpan(this.footprintLabel, 2);
            this.footprintLabel.Name = "footprintLabel";
            // 
            // footprintStyleLabel
            // 
            resources.ApplyResources(this.footprintStyleLabel, "footprintStyleLabel");
            this.tableLayoutPanel.SetColumnSpan(this.footprintStyleLabel, 2);
            this.footprintStyleLabel.Name = "footprintStyleLabel";
            // 
            // footprintColorLabel
            // 
            resources.ApplyResources(this.footprintColorLabel, "footprintColorLabel");
            this.tableLayoutPanel.SetColumnSpan(this.footprintColorLabel, 2);
            this.footprintColorLabel.Name = "footprintColorLabel";
            // 
            // footprintBorderLabel
            // 
            resources.ApplyResources(this.footprintBorderLabel, "footprintBorderLabel");
            this.tableLayoutPanel.SetColumnSpan(this.footprintBorderLabel, 2);
            this.footprintBorderLabel.Name = "footprintBorderLabel";
            // 
            // lblUpOutlineColor
            // 
            resources.ApplyResources(this.lblUpOutlineColor, "lblUpOutlineColor");
            this.tableLayoutPanel.SetColumnSpan(this.lblUpOutlineColor, 2);
            this.lblUpOutlineColor.Name = "lblUpOutlineColor";
            // 
            // lblDownOutlineColor
            // 
            resources.ApplyResources(this.lblDownOutlineColor, "lblDownOutlineColor");
            this.tableLayoutPanel.SetColumnSpan(this.lblDownOutlineColor, 2);
            this.lblDownOutlineColor.Name = "lblDownOutlineColor";
            // 
            // footprintColorButton
            // 
            this.footprintColorButton.AccessibleRole = AccessibleRole.PushButton;
            this.footprintColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.footprintColorButton, "footprintColorButton");
            this.footprintColorButton.Image = (Image)resources.GetObject("footprintColorButton.Image");
            this.footprintColorButton.Name = "footprintColorButton";
            this.footprintColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.footprintColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnDownColor
            // 
            this.btnDownColor.AccessibleRole = AccessibleRole.PushButton;
            this.btnDownColor.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnDownColor, "btnDownColor");
            this.btnDownColor.Image = (Image)resources.GetObject("btnDownColor.Image");
            this.btnDownColor.Name = "btnDownColor";
            this.btnDownColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.btnDownColor.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnShadowColor
            // 
            this.btnShadowColor.AccessibleRole = AccessibleRole.PushButton;
            this.btnShadowColor.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnShadowColor, "btnShadowColor");
            this.btnShadowColor.Image = (Image)resources.GetObject("btnShadowColor.Image");
            this.btnShadowColor.Name = "btnShadowColor";
            this.btnShadowColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.btnShadowColor.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // chkDrawOutlines
            // 
            this.chkDrawOutlines.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.chkDrawOutlines, "chkDrawOutlines");
            this.chkDrawOutlines.Name = "chkDrawOutlines";
            this.chkDrawOutlines.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnUpOutlineColor
            // 
            this.btnUpOutlineColor.AccessibleRole = AccessibleRole.PushButton;
            this.btnUpOutlineColor.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnUpOutlineColor, "btnUpOutlineColor");
            this.btnUpOutlineColor.Image = (Image)resources.GetObject("btnUpOutlineColor.Image");
            this.btnUpOutlineColor.Name = "btnUpOutlineColor";
            this.btnUpOutlineColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.btnUpOutlineColor.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnDownOutlineColor
            // 
            this.btnDownOutlineColor.AccessibleRole = AccessibleRole.PushButton;
            this.btnDownOutlineColor.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnDownOutlineColor, "btnDownOutlineColor");
            this.btnDownOutlineColor.Image = (Image)resources.GetObject("btnDownOutlineColor.Image");
            this.btnDownOutlineColor.Name = "btnDownOutlineColor";
            this.btnDownOutlineColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.btnDownOutlineColor.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // PriceStyleSettingsForm2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelEx);
            this.Name = "PriceStyleSettingsForm2";
            this.panelEx.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)this.intLastPriceLineWidth).EndInit();
            this.ResumeLayout(false);
        }
    }
}

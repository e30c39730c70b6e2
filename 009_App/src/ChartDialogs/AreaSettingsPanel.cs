/*
 * A settings panel for the area price style that edits an AreaParameters object. Setting
 * StyleParameters stores the object and loads its values into the editors. Reading StyleParameters
 * writes the editor values back into that same stored object and returns it. The area color is
 * split between a color picker, which shows the color opaque, and a separate alpha slider. A
 * checkbox turns the last-price-line editors on or off, and both dash-style combos share one
 * owner-draw handler that sketches each pattern in colors inverted from the current Metro theme.
 */
using System;
using System.Drawing;
using System.Linq;
using unvell.D2DLib;
using DataFeed;
using beeUI;
using DevComponents.Editors;
using System.Windows.Forms;
using DevComponents.DotNetBar.Rendering;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using miraFen.Resources;
using ComboItem = beeUI.ComboItem;

namespace ChartDialogs
{
    internal sealed class AreaSettingsPanel : PriceStylePanel
    {
        /// <summary>
        /// The object the panel edits in place. The getter mutates and returns this same instance,
        /// so whoever passed it in sees the changes.
        /// </summary>
        private AreaParameters cmdParameters;
        private beeTableLayoutPanel tableLayoutPanel;
        private Label lblLineColor;
        private Label lblLineWidth;
        private Label lblLastPriceLineWidth;
        private Label lblLastPriceLineStyle;
        private IntegerInput numCandlesWidth;
        private ComboBoxEx cmbLinesStyle;
        private ColorPickerButton colorLastPriceLineColor;
        private IntegerInput numLastPriceLineWidth;
        private ComboBoxEx cmbLastPriceLineStyle;
        /// <summary>
        /// Holds the area color's alpha (0 to 255, from the designer's Maximum) apart from the
        /// picker, which always shows the color at full opacity.
        /// </summary>
        private Slider sliderAreaAlpha;
        /// <summary>
        /// Holds the shared container, checkbox, area color picker and labels. Dispose releases its
        /// components when they are set.
        /// </summary>
        private ProgressPanel.FormControls controls = new ProgressPanel.FormControls();

        #region Constructor
        public AreaSettingsPanel(SymbolSelection symbolSelection) : base(symbolSelection)
        {
            // Must run first: every control used below is created here.
            _InitializeComponent();

            this.PriceStyle = PriceStyleEnum.psArea;

            this.cmbLinesStyle.Items.Clear();
            this.cmbLastPriceLineStyle.Items.Clear();

            // Both combos get the same list, with the key as display text and the dash enum as the
            // item value.
            foreach (var pair in D2DDashStyleExtensions.GetAvailableItems(DisableNonDefined: false))
            {
                this.cmbLinesStyle.Items.Add(new ComboItem(pair.Key, (int)pair.Value));
                this.cmbLastPriceLineStyle.Items.Add(new ComboItem(pair.Key, (int)pair.Value));
            }

            // These defaults match the fallbacks that _GetParameters passes to GetComboValue.
            this.cmbLinesStyle.SetComboItem((int)D2DDashStyle.Solid);
            this.cmbLastPriceLineStyle.SetComboItem((int)D2DDashStyle.Dot);

            // The enabled state of the last-price-line editors is not synced here. It only happens
            // when the checkbox changes or ApplyStyleParameters runs.
            this.controls.EnableCheck.CheckedChanged += new EventHandler(chkUseDefaultSettings_CheckedChanged);
            this.cmbLinesStyle.DrawItem += new DrawItemEventHandler(cmbLinesStyle_DrawItem);
            this.cmbLastPriceLineStyle.DrawItem += new DrawItemEventHandler(cmbLinesStyle_DrawItem);
        }
        #endregion

        #region _PriceStyleParameters methods
        public override PriceStyleParameters StyleParameters
        {
            get
            {
                return _GetParameters();
            }
            set
            {
                PriceStyleParameters p = value;

                // Any other parameter type is ignored, so the previously stored object stays
                // current.
                if (p is AreaParameters)
                {
                    this.cmdParameters = (AreaParameters)p;
                }
                else
                {
                    return;
                }

                ApplyStyleParameters(p as AreaParameters);
            }
        }

        /// <summary>
        /// Only loads the editors and does not store priceStyle. The getter still writes into
        /// whatever object the setter last stored.
        /// </summary>
        public override void ApplyStyleParameters(PriceStyleParameters priceStyle)
        {
            if (!(priceStyle is AreaParameters)) return;

            var p = priceStyle as AreaParameters;
            #region Load
            {
                this.FontColorButton.SelectedColor    = p.LineColor.ToGDIColor();
                // Widths are rounded and clamped to the editor's MinValue of 1: for example, 2.6
                // becomes 3 and 0.4 becomes 1.
                this.numCandlesWidth.Value            = Math.Max((int)Math.Round((double)p.LineWidth), 1);
                this.cmbLinesStyle.SetComboItem((int)p.LineStyle);

                // ARGB (128, 0, 0, 255) loads the picker as (255, 0, 0, 255) and the slider as
                // 128.
                Color areaColor = p.AreaColor.ToGDIColor();
                this.controls.ColorPicker.SelectedColor = Color.FromArgb(255, areaColor);
                this.sliderAreaAlpha.Value            = areaColor.A;
                this.controls.EnableCheck.Checked     = p.DrawLastPriceLine;

                this.colorLastPriceLineColor.SelectedColor = p.LastPriceLineColor.ToGDIColor();
                this.numLastPriceLineWidth.Value      = Math.Max((int)Math.Round((double)p.LastPriceLineWidth), 1);
                this.cmbLastPriceLineStyle.SetComboItem((int)p.LastPriceLineStyle);
            }
            #endregion

            // Called directly because assigning Checked its current value raises no
            // CheckedChanged, and the editors must still match the loaded flag.
            this.chkUseDefaultSettings_CheckedChanged(this, EventArgs.Empty);
        }
        #endregion

        #region Private methods
        private AreaParameters _GetParameters()
        {
            #region Param == null return nothing
            // Stays null until the setter receives an AreaParameters.
            if (this.cmdParameters == null)
            {
                return null;
            }
            #endregion

            #region Add our settings to parameters
            {
                this.cmdParameters.LineColor = D2DColor.FromGDIColor(this.FontColorButton.SelectedColor);
                this.cmdParameters.LineWidth = this.numCandlesWidth.Value;
                this.cmdParameters.LineStyle = (D2DDashStyle)cmbLinesStyle.GetComboValue((int)D2DDashStyle.Solid);

                // FromArgb(alpha, color) replaces the picker color's alpha with the slider value,
                // so the two editors recombine into one color.
                Color candleAreaColor = Color.FromArgb(this.sliderAreaAlpha.Value, this.controls.ColorPicker.SelectedColor);

                this.cmdParameters.AreaColor = D2DColor.FromGDIColor(candleAreaColor);
                this.cmdParameters.DrawLastPriceLine = this.controls.EnableCheck.Checked;
                this.cmdParameters.LastPriceLineColor = D2DColor.FromGDIColor(this.colorLastPriceLineColor.SelectedColor);
                this.cmdParameters.LastPriceLineWidth = (float)this.numLastPriceLineWidth.Value;
                this.cmdParameters.LastPriceLineStyle = (D2DDashStyle)this.cmbLastPriceLineStyle.GetComboValue((int)D2DDashStyle.Dot);
            }
            #endregion
            return cmdParameters;
        }

        private void chkUseDefaultSettings_CheckedChanged(object sender, EventArgs e)
        {
            // The caption and all the last-price-line editors follow the checkbox. The line color,
            // width and style above stay enabled.
            this.controls.Caption.Enabled = this.controls.EnableCheck.Checked;
            this.lblLastPriceLineWidth.Enabled = this.controls.EnableCheck.Checked;
            this.lblLastPriceLineStyle.Enabled = this.controls.EnableCheck.Checked;
            this.colorLastPriceLineColor.Enabled = this.controls.EnableCheck.Checked;
            this.numLastPriceLineWidth.Enabled = this.controls.EnableCheck.Checked;
            this.cmbLastPriceLineStyle.Enabled = this.controls.EnableCheck.Checked;
        }

        /// <summary>
        /// Serves both dash-style combos. Each item is drawn as a horizontal 2-pixel sample of its
        /// pattern instead of text.
        /// </summary>
        void cmbLinesStyle_DrawItem(object sender, DrawItemEventArgs e)
        {
            Brush backBrush = null;
            Brush inverseBackBrush = null;
            Brush selectedBrush = null;
            Brush inverseSelectedBrush = null;

            try
            {
                ComboBoxEx combo = sender as ComboBoxEx;
                if (combo == null) return;

                // WinForms passes Index -1 when there is no item to draw.
                if (e.Index < 0) return;

                var comboItem = combo.Items[e.Index] as ComboItem;

                if (comboItem == null)
                {
                    return;
                }

                D2DDashStyle value = (D2DDashStyle)comboItem.Value;

                // The sample line uses the inverse of the fill color so it contrasts with the
                // background, whether or not the item is selected.
                MetroColorGeneratorParameters colors = StyleManager.MetroColorGeneratorParameters;
                Color canvasColor = colors.CanvasColor;
                Color inverseCanvasColor = InverseColor(canvasColor);
                colors = StyleManager.MetroColorGeneratorParameters;
                Color baseColor = colors.BaseColor;
                Color inverseBaseColor = InverseColor(baseColor);

                backBrush = new SolidBrush(canvasColor);
                inverseBackBrush = new SolidBrush(inverseCanvasColor);
                selectedBrush = new SolidBrush(baseColor);
                inverseSelectedBrush = new SolidBrush(inverseBaseColor);

                bool isSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

                e.Graphics.FillRectangle(isSelected ? selectedBrush : backBrush, e.Bounds);

                Brush brush = isSelected ? inverseSelectedBrush : inverseBackBrush;

                // The line is inset 5 pixels on each side and centred vertically. For bounds 100
                // wide, remaining starts at 90.
                int lineLeft = e.Bounds.Left + 5;
                int lineTop = e.Bounds.Top + e.Bounds.Height / 2 - 1;
                int remaining = e.Bounds.Width - 10;
                bool drawDash = true;

                switch (value)
                {
                    case D2DDashStyle.Solid:
                        e.Graphics.FillRectangle(brush, new Rectangle(lineLeft, lineTop, remaining, 2));
                        break;

                    case D2DDashStyle.Dash:
                        // The pattern alternates an 8-pixel dash with a 4-pixel gap.
                        while (remaining >= 4)
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(brush, new Rectangle(lineLeft, lineTop, 8, 2));
                                lineLeft += 8;
                                remaining -= 8;
                            }
                            else
                            {
                                lineLeft += 4;
                                remaining -= 4;
                            }
                            drawDash = !drawDash;
                        }
                        break;

                    case D2DDashStyle.Dot:
                        // Each 6-pixel cell holds a 2x2 dot at offset 4. With 90 pixels remaining,
                        // 15 dots are drawn.
                        while (remaining >= 6)
                        {
                            e.Graphics.FillRectangle(brush, new Rectangle(lineLeft + 4, lineTop, 2, 2));
                            lineLeft += 6;
                            remaining -= 6;
                        }
                        break;

                    // The pattern alternates an 8-pixel dash with a 10-pixel cell that holds one
                    // dot at offset 4.
                    case D2DDashStyle.DashDot:
                        while (remaining >= 8)
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(brush, new Rectangle(lineLeft, lineTop, 8, 2));
                                lineLeft += 8;
                                remaining -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(brush, new Rectangle(lineLeft + 4, lineTop, 2, 2));
                                lineLeft += 10;
                                remaining -= 10;
                            }
                            drawDash = !drawDash;
                        }
                        break;

                    // The pattern alternates an 8-pixel dash with a 16-pixel cell that holds dots
                    // at offsets 4 and 10.
                    case D2DDashStyle.DashDotDot:
                        while (remaining >= 8)
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(brush, new Rectangle(lineLeft, lineTop, 8, 2));
                                lineLeft += 8;
                                remaining -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(brush, new Rectangle(lineLeft + 4, lineTop, 2, 2));
                                e.Graphics.FillRectangle(brush, new Rectangle(lineLeft + 6 + 4, lineTop, 2, 2));
                                lineLeft += 16;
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
                // Runs even when the empty catch swallows a drawing error. Brushes never created
                // are still null and are skipped.
                if (backBrush != null) backBrush.Dispose();
                if (inverseBackBrush != null) inverseBackBrush.Dispose();
                if (selectedBrush != null) selectedBrush.Dispose();
                if (inverseSelectedBrush != null) inverseSelectedBrush.Dispose();
            }
        }

        /// <summary>
        /// Inverts the RGB channels and keeps alpha: (30, 60, 90) becomes (225, 195, 165).
        /// </summary>
        private static Color InverseColor(Color color)
        {
            return Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
        }
        #endregion

        #region Designer
        /// <summary>
        /// Disposes the shared components first, then lets the base class release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.controls.components != null)
            {
                this.controls.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Labels sit in column 1 and editors in column 3, both spanning two
        /// columns. The area alpha slider sits in column 4, beside the area color picker on row 3.
        /// Text, sizes and positions come from the resource file through ApplyResources.
        /// </summary>
        private void _InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AreaSettingsPanel));
            this.controls.Panel = new PanelEx();
            this.tableLayoutPanel = new beeTableLayoutPanel();
            this.lblLineColor = new Label();
            this.lblLineWidth = new Label();
            this.controls.StatusLabel = new Label();
            this.controls.HeaderLabel = new Label();
            this.controls.Caption = new Label();
            this.lblLastPriceLineWidth = new Label();
            this.lblLastPriceLineStyle = new Label();
            this.FontColorButton = new ColorPickerButton();
            this.numCandlesWidth = new IntegerInput();
            this.cmbLinesStyle = new ComboBoxEx();
            this.controls.EnableCheck = new CheckBoxX();
            this.colorLastPriceLineColor = new ColorPickerButton();
            this.numLastPriceLineWidth = new IntegerInput();
            this.cmbLastPriceLineStyle = new ComboBoxEx();
            this.controls.NoteLabel = new Label();
            this.controls.ColorPicker = new ColorPickerButton();
            this.sliderAreaAlpha = new Slider();
            this.controls.Panel.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCandlesWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLastPriceLineWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // Panel
            // 
            this.controls.Panel.CanvasColor = Color.Empty;
            this.controls.Panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.controls.Panel.Controls.Add(this.tableLayoutPanel);
            this.controls.Panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.controls.Panel, "Panel");
            this.controls.Panel.Name = "Panel";
            this.controls.Panel.Style.Alignment = StringAlignment.Center;
            this.controls.Panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.controls.Panel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.controls.Panel.Style.Border = eBorderType.SingleLine;
            this.controls.Panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.controls.Panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.controls.Panel.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.lblLineColor, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.lblLineWidth, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.controls.StatusLabel, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.controls.HeaderLabel, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.controls.Caption, 1, 6);
            this.tableLayoutPanel.Controls.Add(this.lblLastPriceLineWidth, 1, 7);
            this.tableLayoutPanel.Controls.Add(this.lblLastPriceLineStyle, 1, 8);
            this.tableLayoutPanel.Controls.Add(this.FontColorButton, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.numCandlesWidth, 3, 1);
            this.tableLayoutPanel.Controls.Add(this.cmbLinesStyle, 3, 2);
            this.tableLayoutPanel.Controls.Add(this.controls.EnableCheck, 3, 5);
            this.tableLayoutPanel.Controls.Add(this.colorLastPriceLineColor, 3, 6);
            this.tableLayoutPanel.Controls.Add(this.numLastPriceLineWidth, 3, 7);
            this.tableLayoutPanel.Controls.Add(this.cmbLastPriceLineStyle, 3, 8);
            this.tableLayoutPanel.Controls.Add(this.controls.NoteLabel, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.controls.ColorPicker, 3, 3);
            this.tableLayoutPanel.Controls.Add(this.sliderAreaAlpha, 4, 3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // lblLineColor
            // 
            resources.ApplyResources(this.lblLineColor, "lblLineColor");
            this.tableLayoutPanel.SetColumnSpan(this.lblLineColor, 2);
            this.lblLineColor.Name = "lblLineColor";
            // 
            // lblLineWidth
            // 
            resources.ApplyResources(this.lblLineWidth, "lblLineWidth");
            this.tableLayoutPanel.SetColumnSpan(this.lblLineWidth, 2);
            this.lblLineWidth.Name = "lblLineWidth";
            // 
            // StatusLabel
            // 
            resources.ApplyResources(this.controls.StatusLabel, "StatusLabel");
            this.tableLayoutPanel.SetColumnSpan(this.controls.StatusLabel, 2);
            this.controls.StatusLabel.Name = "StatusLabel";
            // 
            // HeaderLabel
            // 
            resources.ApplyResources(this.controls.HeaderLabel, "HeaderLabel");
            this.tableLayoutPanel.SetColumnSpan(this.controls.HeaderLabel, 2);
            this.controls.HeaderLabel.Name = "HeaderLabel";
            // 
            // Caption
            // 
            resources.ApplyResources(this.controls.Caption, "Caption");
            this.tableLayoutPanel.SetColumnSpan(this.controls.Caption, 2);
            this.controls.Caption.Name = "Caption";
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
            // FontColorButton
            // 
            this.FontColorButton.AccessibleRole = AccessibleRole.PushButton;
            this.FontColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.FontColorButton, "FontColorButton");
            this.FontColorButton.Image = ((Image)(resources.GetObject("FontColorButton.Image")));
            this.FontColorButton.Name = "FontColorButton";
            this.FontColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.FontColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // numCandlesWidth
            // 
            this.numCandlesWidth.AllowEmptyState = false;
            this.numCandlesWidth.BackgroundStyle.Class = "";
            this.numCandlesWidth.BackgroundStyle.CornerType = eCornerType.Square;
            this.numCandlesWidth.ButtonFreeText.Shortcut = eShortcut.F2;
            this.tableLayoutPanel.SetColumnSpan(this.numCandlesWidth, 2);
            resources.ApplyResources(this.numCandlesWidth, "numCandlesWidth");
            this.numCandlesWidth.MinValue = 1;
            this.numCandlesWidth.Name = "numCandlesWidth";
            this.numCandlesWidth.ShowUpDown = true;
            this.numCandlesWidth.Value = 1;
            // 
            // cmbLinesStyle
            // 
            this.tableLayoutPanel.SetColumnSpan(this.cmbLinesStyle, 2);
            this.cmbLinesStyle.DisplayMember = "";
            resources.ApplyResources(this.cmbLinesStyle, "cmbLinesStyle");
            this.cmbLinesStyle.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbLinesStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLinesStyle.FormattingEnabled = true;
            this.cmbLinesStyle.Name = "cmbLinesStyle";
            this.cmbLinesStyle.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // EnableCheck
            // 
            this.controls.EnableCheck.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.controls.EnableCheck, "EnableCheck");
            this.controls.EnableCheck.Name = "EnableCheck";
            this.controls.EnableCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorLastPriceLineColor
            // 
            this.colorLastPriceLineColor.AccessibleRole = AccessibleRole.PushButton;
            this.colorLastPriceLineColor.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.colorLastPriceLineColor, "colorLastPriceLineColor");
            this.colorLastPriceLineColor.Image = ((Image)(resources.GetObject("colorLastPriceLineColor.Image")));
            this.colorLastPriceLineColor.Name = "colorLastPriceLineColor";
            this.colorLastPriceLineColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.colorLastPriceLineColor.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // numLastPriceLineWidth
            // 
            this.numLastPriceLineWidth.AllowEmptyState = false;
            this.numLastPriceLineWidth.BackgroundStyle.Class = "";
            this.numLastPriceLineWidth.BackgroundStyle.CornerType = eCornerType.Square;
            this.numLastPriceLineWidth.ButtonFreeText.Shortcut = eShortcut.F2;
            this.tableLayoutPanel.SetColumnSpan(this.numLastPriceLineWidth, 2);
            resources.ApplyResources(this.numLastPriceLineWidth, "numLastPriceLineWidth");
            this.numLastPriceLineWidth.MinValue = 1;
            this.numLastPriceLineWidth.Name = "numLastPriceLineWidth";
            this.numLastPriceLineWidth.ShowUpDown = true;
            this.numLastPriceLineWidth.Value = 1;
            // 
            // cmbLastPriceLineStyle
            // 
            this.tableLayoutPanel.SetColumnSpan(this.cmbLastPriceLineStyle, 2);
            this.cmbLastPriceLineStyle.DisplayMember = "";
            resources.ApplyResources(this.cmbLastPriceLineStyle, "cmbLastPriceLineStyle");
            this.cmbLastPriceLineStyle.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbLastPriceLineStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLastPriceLineStyle.FormattingEnabled = true;
            this.cmbLastPriceLineStyle.Name = "cmbLastPriceLineStyle";
            this.cmbLastPriceLineStyle.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // NoteLabel
            // 
            resources.ApplyResources(this.controls.NoteLabel, "NoteLabel");
            this.tableLayoutPanel.SetColumnSpan(this.controls.NoteLabel, 2);
            this.controls.NoteLabel.Name = "NoteLabel";
            // 
            // ColorPicker
            // 
            this.controls.ColorPicker.AccessibleRole = AccessibleRole.PushButton;
            this.controls.ColorPicker.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.controls.ColorPicker, "ColorPicker");
            this.controls.ColorPicker.Image = ((Image)(resources.GetObject("ColorPicker.Image")));
            this.controls.ColorPicker.Name = "ColorPicker";
            this.controls.ColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.controls.ColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // sliderAreaAlpha
            // 
            this.sliderAreaAlpha.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.sliderAreaAlpha, "sliderAreaAlpha");
            this.sliderAreaAlpha.LabelVisible = false;
            this.sliderAreaAlpha.Maximum = 255;
            this.sliderAreaAlpha.Name = "sliderAreaAlpha";
            this.sliderAreaAlpha.Style = eDotNetBarStyle.StyleManagerControlled;
            this.sliderAreaAlpha.Value = 0;
            // 
            // AreaSettingsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.controls.Panel);
            this.Name = "AreaSettingsPanel";
            this.controls.Panel.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCandlesWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLastPriceLineWidth)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}

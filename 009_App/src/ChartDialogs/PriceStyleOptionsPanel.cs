/*
 * Edits the candle-and-volume price style by loading a CandlesVolumeParameters object into color
 * pickers, two check boxes, a width input and a dash-style combo, and writing the controls back
 * into that same object when it is read. Setting StyleParameters stores the object and calls
 * ApplyStyleParameters, which fills the controls and then runs both check-box handlers so the
 * dependent controls' enabled state matches. Reading StyleParameters calls CreateParameters. One
 * check box gates the last-price-line controls and the other gates the outline colors. The
 * dash-style combo is owner-drawn, with each item painted as a sample line in colors from the
 * style manager's metro palette.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using unvell.D2DLib;
using StockChartDX;
using DataFeed;
using beeUI;

namespace ChartDialogs
{
    /// <summary>
    /// The base constructor receives the symbol selection; this panel is tagged for the
    /// psCandleVolume style.
    /// </summary>
    internal sealed class PriceStyleOptionsPanel : PriceStylePanel
    {

        PanelEx _cpPanel;
        Label label3;
        ColorPickerButton _cpLastPriceLineColor;
        ComboBoxEx _cbLastPriceLineStyle;
        Label label7;
        Label label8;
        Label label1;
        ColorPickerButton _cpUp;
        CheckBoxX _buseSeparateColorUpDown;
        ColorPickerButton _cpDown;
        /// <summary>
        /// The object last assigned through StyleParameters; CreateParameters mutates and returns
        /// this same instance, and it stays null until a CandlesVolumeParameters is assigned.
        /// </summary>
        CandlesVolumeParameters _parameters;

        public PriceStyleOptionsPanel(SymbolSelection SymbolSelection) : base(SymbolSelection)
        {
            this.InitializeComponent();

            this.PriceStyle = PriceStyleEnum.psCandleVolume;

            _cbLastPriceLineStyle.Items.Clear();

            // Each item's integer value is the D2DDashStyle cast to int, which comboBox2_DrawItem
            // casts back to pick the sample pattern.
            foreach (KeyValuePair<string, D2DDashStyle> kvp in D2DDashStyleExtensions.GetAvailableItems(false))
                ComboItem.AddComboItem(_cbLastPriceLineStyle, kvp.Key, (int)kvp.Value);

            // The third item is the initial choice; ApplyStyleParameters later selects the stored
            // style instead.
            _cbLastPriceLineStyle.SelectedIndex = 2;

            // TextCheckBox toggles the enabled state of the last-price-line color, width and style
            // controls.
            TextCheckBox.CheckedChanged += new EventHandler(_buseSeparateColorUp_CheckedChanged);

            ((ComboBox)_cbLastPriceLineStyle).DrawItem += new DrawItemEventHandler(comboBox2_DrawItem);

            // _buseSeparateColorUpDown toggles the enabled state of the outline color pickers.
            _buseSeparateColorUpDown.CheckedChanged += new EventHandler(_buseSeparateColorDown_CheckedChanged);
        }

        public override PriceStyleParameters StyleParameters
        {
            get
            {
                // Returns null until a CandlesVolumeParameters has been assigned; otherwise
                // returns the stored instance updated from the controls.
                return CreateParameters();
            }
            set
            {
                CandlesVolumeParameters parameters = value as CandlesVolumeParameters;
                // A value of any other type is ignored, so both _parameters and the controls stay
                // unchanged.
                if (parameters == null)
                    return;

                _parameters = parameters;

                ApplyStyleParameters(parameters);
            }
        }

        public override void ApplyStyleParameters(PriceStyleParameters parameters)
        {

            // Unlike the setter, this does not store the object, so later reads still update
            // whatever _parameters already held.
            if (!(parameters is CandlesVolumeParameters))
                return;

            _cpUp.SelectedColor = (parameters as CandlesVolumeParameters).UpColor.ToGDIColor();
            _cpDownFill.SelectedColor = (parameters as CandlesVolumeParameters).DownColor.ToGDIColor();
            _cpShadow.SelectedColor = (parameters as CandlesVolumeParameters).ShadowColor.ToGDIColor();

            _buseSeparateColorUpDown.Checked = (parameters as CandlesVolumeParameters).DrawOutlines;

            _cpUpOutline.SelectedColor = (parameters as CandlesVolumeParameters).UpOutlineColor.ToGDIColor();
            _cpDown.SelectedColor = (parameters as CandlesVolumeParameters).DownOutlineColor.ToGDIColor();

            TextCheckBox.Checked = (parameters as CandlesVolumeParameters).DrawLastPriceLine;
            
            _cpLastPriceLineColor.SelectedColor = (parameters as CandlesVolumeParameters).LastPriceLineColor.ToGDIColor();

            // Width is rounded and raised to at least 1 to suit the integer input, whose MinValue
            // is 1. For example, 0.4 rounds to 0 and becomes 1, and 2.6 becomes 3.
            TextSizeInput.Value = Math.Max((int)Math.Round((parameters as CandlesVolumeParameters).LastPriceLineWidth), 1);

            // Selects the combo item whose value equals the stored dash style.
            ComboItem.SetComboItem(_cbLastPriceLineStyle, (int)(parameters as CandlesVolumeParameters).LastPriceLineStyle);

            // The handlers are called directly so the enabled state is synced even when assigning
            // Checked did not change its value.
            _buseSeparateColorDown_CheckedChanged(this, EventArgs.Empty);
            _buseSeparateColorUp_CheckedChanged(this, EventArgs.Empty);
        }

        CandlesVolumeParameters CreateParameters()
        {
            // With no stored object there is nothing to fill, so callers receive null.
            if (_parameters == null)
            {
                return null;
            }

            // 2 is the fallback dash-style value passed for when the combo yields no value.
            _parameters.LastPriceLineStyle =
                (D2DDashStyle)ComboItem.GetComboValue(_cbLastPriceLineStyle, 2);
            _parameters.UpColor = D2DColor.FromGDIColor(_cpUp.SelectedColor);
            _parameters.DownColor = D2DColor.FromGDIColor(_cpDownFill.SelectedColor);
            _parameters.ShadowColor = D2DColor.FromGDIColor(_cpShadow.SelectedColor);
            _parameters.DrawOutlines = _buseSeparateColorUpDown.Checked;
            _parameters.UpOutlineColor = D2DColor.FromGDIColor(_cpUpOutline.SelectedColor);
            _parameters.DownOutlineColor = D2DColor.FromGDIColor(_cpDown.SelectedColor);
            _parameters.DrawLastPriceLine = TextCheckBox.Checked;
            _parameters.LastPriceLineColor = D2DColor.FromGDIColor(_cpLastPriceLineColor.SelectedColor);
            // The width is stored from the integer input, so a fractional width loaded earlier
            // comes back rounded.
            _parameters.LastPriceLineWidth = (float)TextSizeInput.Value;
            // The same instance is returned, so the object originally assigned is modified in
            // place.
            return _parameters;
        }
        /// <summary>
        /// Enables the last-price-line color, width and style controls and their labels only while
        /// TextCheckBox is checked.
        /// </summary>
        void _buseSeparateColorUp_CheckedChanged(object sender, EventArgs e)
        {
            if (TextCheckBox.Checked)
            {
                label4.Enabled = true;
                label5.Enabled = true;
                label3.Enabled = true;
                _cpLastPriceLineColor.Enabled = true;
                TextSizeInput.Enabled = true;
                _cbLastPriceLineStyle.Enabled = true;
            }
            else
            {
                label4.Enabled = false;
                label5.Enabled = false;
                label3.Enabled = false;
                _cpLastPriceLineColor.Enabled = false;
                TextSizeInput.Enabled = false;
                _cbLastPriceLineStyle.Enabled = false;
            }
        }

        /// <summary>
        /// Renders the combo box items
        /// </summary>
        void comboBox2_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBoxEx cb = sender as ComboBoxEx;
            if (cb == null) return;
            if (e.Index < 0) return;
            // Items that are not ComboItem instances are left unpainted.
            ComboItem item = cb.Items[e.Index] as ComboItem;
            if (item == null)
            {
                return;
            }

            D2DDashStyle type = (D2DDashStyle)item.Value;

            // background
            Color color1 = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            // The sample line uses the inverse of the background so it contrasts. For example, a
            // canvas of (255,255,255) gives a line of (0,0,0), with alpha kept.
            Color color2 = InverseColor(color1);
            Color color3 = StyleManager.MetroColorGeneratorParameters.BaseColor;
            Color color4 = InverseColor(color3);

            SolidBrush sb1, sb2, sb3, sb4;
            sb1 = new SolidBrush(color1);
            sb2 = new SolidBrush(color2);
            sb3 = new SolidBrush(color3);
            sb4 = new SolidBrush(color4);

            try
            {
                // Selected rows paint the base color with its inverse as the line color; other
                // rows use the canvas color and its inverse.
                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

                e.Graphics.FillRectangle(selected ? sb3 : sb1, e.Bounds);

                SolidBrush b = selected ? sb4 : sb2;
                Graphics g = e.Graphics;

                // A 5-pixel margin is left on each side, which is why the drawing width is the
                // item width minus 10.
                int x = e.Bounds.Left + 5;
                // Places the 2-pixel-high line one pixel above the vertical midpoint so that it
                // appears centered.
                int y = e.Bounds.Top + (e.Bounds.Height / 2) - 1;
                int width = e.Bounds.Width - 10;
                bool dash = true;

                switch (type)
                {
                    case D2DDashStyle.Solid:
                        g.FillRectangle(b, new Rectangle(x, y, width, 2));
                        break;
                    case D2DDashStyle.Dash:
                        // Alternates an 8-pixel dash with a 4-pixel gap. For example, width 30
                        // draws dashes at offsets 0, 12 and 24, and the last dash ends at 32.
                        while (width >= 4)
                        {
                            if (dash)
                            {
                                g.FillRectangle(b, new Rectangle(x, y, 8, 2));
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
                        // Each 6-pixel step draws one 2x2 dot, 4 pixels into the step. For
                        // example, width 20 gives dots at offsets 4, 10 and 16.
                        while (width >= 6)
                        {
                            g.FillRectangle(b, new Rectangle(x + 4, y, 2, 2));
                            x += 6;
                            width -= 6;
                        }
                        break;
                    case D2DDashStyle.DashDot:
                        // Alternates an 8-pixel dash with a 10-pixel step that holds one dot at
                        // offset 4.
                        while (width >= 8)
                        {
                            if (dash)
                            {
                                g.FillRectangle(b, new Rectangle(x, y, 8, 2));
                                x += 8;
                                width -= 8;
                            }
                            else
                            {
                                g.FillRectangle(b, new Rectangle(x + 4, y, 2, 2));
                                x += 10;
                                width -= 10;
                            }
                            dash = !dash;
                        }
                        break;
                    case D2DDashStyle.DashDotDot:
                        while (width >= 8)
                        {
                            if (dash)
                            {
                                g.FillRectangle(b, new Rectangle(x, y, 8, 2));
                                x += 8;
                                width -= 8;
                            }
                            else
                            {
                                // Each 16-pixel step after a dash holds two dots, at offsets 4 and
                                // 10.
                                g.FillRectangle(b, new Rectangle(x + 4, y, 2, 2));
                                g.FillRectangle(b, new Rectangle(x + 6 + 4, y, 2, 2));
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
                // The brushes are released in finally even when drawing throws; any exception
                // raised while drawing ends in the empty catch.
                if (sb1 is Brush)
                    sb1.Dispose();
                if (sb2 is Brush)
                    sb2.Dispose();
                if (sb3 is Brush)
                    sb3.Dispose();
                if (sb4 is Brush)
                    sb4.Dispose();
            }
        }

        static Color InverseColor(Color color)
        {
            // Inverts each RGB channel and keeps alpha. For example, (200, 30, 100) becomes (55,
            // 225, 155).
            return Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
        }

        /// <summary>
        /// Enables the outline color pickers and their labels only while _buseSeparateColorUpDown
        /// is checked.
        /// </summary>
        void _buseSeparateColorDown_CheckedChanged(object sender, EventArgs e)
        {
            label10.Enabled = _buseSeparateColorUpDown.Checked;
            label1.Enabled = _buseSeparateColorUpDown.Checked;
            _cpDown.Enabled = _buseSeparateColorUpDown.Checked;
            _cpUpOutline.Enabled = _buseSeparateColorUpDown.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is disposed only on the disposing path, and only when it is not null.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CandlePriceStyleEditor));
            this._cpPanel = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.TextCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this._cpLastPriceLineColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.TextSizeInput = new DevComponents.Editors.IntegerInput();
            this._cbLastPriceLineStyle = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.TextLabel = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this._cpUp = new DevComponents.DotNetBar.ColorPickerButton();
            this._cpDownFill = new DevComponents.DotNetBar.ColorPickerButton();
            this._cpShadow = new DevComponents.DotNetBar.ColorPickerButton();
            this._buseSeparateColorUpDown = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this._cpUpOutline = new DevComponents.DotNetBar.ColorPickerButton();
            this._cpDown = new DevComponents.DotNetBar.ColorPickerButton();
            this._cpPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TextSizeInput)).BeginInit();
            this.SuspendLayout();
            // 
            // _cpPanel
            // 
            this._cpPanel.CanvasColor = System.Drawing.Color.Empty;
            this._cpPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._cpPanel.Controls.Add(this.tableLayoutPanel1);
            this._cpPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this._cpPanel, "_cpPanel");
            this._cpPanel.Name = "_cpPanel";
            this._cpPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._cpPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this._cpPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this._cpPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this._cpPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this._cpPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._cpPanel.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.label4, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.label5, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.label3, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.TextCheckBox, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this._cpLastPriceLineColor, 3, 8);
            this.tableLayoutPanel1.Controls.Add(this.TextSizeInput, 3, 9);
            this.tableLayoutPanel1.Controls.Add(this._cbLastPriceLineStyle, 3, 10);
            this.tableLayoutPanel1.Controls.Add(this.TextLabel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label7, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label8, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label6, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label10, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this._cpUp, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this._cpDownFill, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this._cpShadow, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this._buseSeparateColorUpDown, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this._cpUpOutline, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this._cpDown, 3, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.tableLayoutPanel1.SetColumnSpan(this.label2, 2);
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.tableLayoutPanel1.SetColumnSpan(this.label4, 2);
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.tableLayoutPanel1.SetColumnSpan(this.label5, 2);
            this.label5.Name = "label5";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.tableLayoutPanel1.SetColumnSpan(this.label3, 2);
            this.label3.Name = "label3";
            // 
            // TextCheckBox
            // 
            resources.ApplyResources(this.TextCheckBox, "_buseLastPriceLine");
            this.TextCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextCheckBox.Name = "_buseLastPriceLine";
            this.TextCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // _cpLastPriceLineColor
            // 
            this._cpLastPriceLineColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._cpLastPriceLineColor.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this._cpLastPriceLineColor, "_cpLastPriceLineColor");
            this._cpLastPriceLineColor.Image = ((System.Drawing.Image)(resources.GetObject("_cpLastPriceLineColor.Image")));
            this._cpLastPriceLineColor.Name = "_cpLastPriceLineColor";
            this._cpLastPriceLineColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this._cpLastPriceLineColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // TextSizeInput
            // 
            this.TextSizeInput.AllowEmptyState = false;
            this.TextSizeInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.TextSizeInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TextSizeInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutPanel1.SetColumnSpan(this.TextSizeInput, 2);
            resources.ApplyResources(this.TextSizeInput, "numLastPriceLineWidth");
            this.TextSizeInput.MinValue = 1;
            this.TextSizeInput.Name = "numLastPriceLineWidth";
            this.TextSizeInput.ShowUpDown = true;
            this.TextSizeInput.Value = 1;
            // 
            // _cbLastPriceLineStyle
            // 
            this.tableLayoutPanel1.SetColumnSpan(this._cbLastPriceLineStyle, 2);
            this._cbLastPriceLineStyle.DisplayMember = "Text";
            resources.ApplyResources(this._cbLastPriceLineStyle, "_cbLastPriceLineStyle");
            this._cbLastPriceLineStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._cbLastPriceLineStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbLastPriceLineStyle.FormattingEnabled = true;
            this._cbLastPriceLineStyle.Name = "_cbLastPriceLineStyle";
            this._cbLastPriceLineStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // TextLabel
            // 
            resources.ApplyResources(this.TextLabel, "label9");
            this.tableLayoutPanel1.SetColumnSpan(this.TextLabel, 2);
            this.TextLabel.Name = "label9";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.tableLayoutPanel1.SetColumnSpan(this.label7, 2);
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.tableLayoutPanel1.SetColumnSpan(this.label8, 2);
            this.label8.Name = "label8";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.tableLayoutPanel1.SetColumnSpan(this.label6, 2);
            this.label6.Name = "label6";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 2);
            this.label1.Name = "label1";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.tableLayoutPanel1.SetColumnSpan(this.label10, 2);
            this.label10.Name = "label10";
            // 
            // _cpUp
            // 
            this._cpUp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._cpUp.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this._cpUp, "_cpUp");
            this._cpUp.Image = ((System.Drawing.Image)(resources.GetObject("_cpUp.Image")));
            this._cpUp.Name = "_cpUp";
            this._cpUp.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this._cpUp.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // _cpDownFill
            // 
            this._cpDownFill.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._cpDownFill.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this._cpDownFill, "_cpDownFill");
            this._cpDownFill.Image = ((System.Drawing.Image)(resources.GetObject("_cpDownFill.Image")));
            this._cpDownFill.Name = "_cpDownFill";
            this._cpDownFill.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this._cpDownFill.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // _cpShadow
            // 
            this._cpShadow.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._cpShadow.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this._cpShadow, "_cpShadow");
            this._cpShadow.Image = ((System.Drawing.Image)(resources.GetObject("_cpShadow.Image")));
            this._cpShadow.Name = "_cpShadow";
            this._cpShadow.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this._cpShadow.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // _buseSeparateColorUpDown
            // 
            this._buseSeparateColorUpDown.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this._buseSeparateColorUpDown, "_buseSeparateColorUpDown");
            this._buseSeparateColorUpDown.Name = "_buseSeparateColorUpDown";
            this._buseSeparateColorUpDown.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // _cpUpOutline
            // 
            this._cpUpOutline.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._cpUpOutline.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this._cpUpOutline, "_cpUpOutline");
            this._cpUpOutline.Image = ((System.Drawing.Image)(resources.GetObject("_cpUpOutline.Image")));
            this._cpUpOutline.Name = "_cpUpOutline";
            this._cpUpOutline.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this._cpUpOutline.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // _cpDown
            // 
            this._cpDown.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._cpDown.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this._cpDown, "_cpDown");
            this._cpDown.Image = ((System.Drawing.Image)(resources.GetObject("_cpDown.Image")));
            this._cpDown.Name = "_cpDown";
            this._cpDown.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this._cpDown.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // PriceStyleOptionsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._cpPanel);
            this.Name = "ctlStrategyPriceStyleCandlesVolume";
            this._cpPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TextSizeInput)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Holds the disposable components that Dispose releases when this field is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label label2;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label10;
        private ColorPickerButton _cpDownFill;
        private ColorPickerButton _cpShadow;
        private ColorPickerButton _cpUpOutline;

        private beeTableLayoutPanel tableLayoutPanel1;

    }
}

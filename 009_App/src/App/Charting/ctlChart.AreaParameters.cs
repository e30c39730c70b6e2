/*
 * Provides the editor for area price-style settings, moving values between an AreaParameters
 * object and its WinForms controls. The constructor fills both dash-style combos, picks their
 * defaults and wires the price-line checkbox and a shared owner-draw handler. SetStyleParameters
 * keeps the incoming object in DataSource and copies its values into the controls through
 * ApplyParameters. GetStyleParameters writes the control values back into that same object and
 * returns it, so it returns null until SetStyleParameters has received an AreaParameters. The area
 * color is shown in two controls: an opaque color picker plus a 0-255 alpha slider, which
 * GetParameters combines again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using unvell.D2DLib;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace App.Charting
{
    internal sealed partial class AreaStyleEditor : PriceStyleEditor
    {
        /// <summary>
        /// Holds the object last accepted by SetStyleParameters; GetParameters writes into this
        /// instance instead of creating a new one, so the caller's object is changed in place.
        /// </summary>
        private AreaParameters DataSource;

        private System.ComponentModel.IContainer components = null;
        private PanelEx panelEx1;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private Label label9;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label3;
        private DevComponents.Editors.IntegerInput txtLineWidth;
        private ComboBoxEx cboLineStyle;
        private CheckBoxX chkDrawPriceLine;
        private DevComponents.Editors.IntegerInput txtPriceLineWidth;
        private ComboBoxEx cboPriceLineStyle;
        private ColorPickerButton cpAreaColor;
        private Slider sliderTransparression;
        private Label label10;
        private Label label4;
        private Label label8;
        private ColorPickerButton cpLineColor;
        private ColorPickerButton cpPriceLineColor;

        public AreaStyleEditor(DataFeed.SymbolSelection BinderSymbols) : base(BinderSymbols)
        {
            InitializeComponent();

            SetPriceStyle(PriceStyleEnum.psArea);
            //.............................................................

            cboLineStyle.Items.Clear();
            // Both combos are cleared first so that their items come only from
            // GetAvailableItems(false), each item holding a display key and the dash style's
            // integer value.
            cboPriceLineStyle.Items.Clear();

            foreach (var ss in D2DDashStyleExtensions.GetAvailableItems(false))
            {
                // The combo items are added through beeUI.ComboItem.AddComboItem (the method the other files call).
                beeUI.ComboItem.AddComboItem(cboLineStyle, ss.Key, (int)ss.Value);
                beeUI.ComboItem.AddComboItem(cboPriceLineStyle, ss.Key, (int)ss.Value);
            }

            // These defaults, 0 for the line style and 2 for the price-line style, are the same
            // numbers passed as the second argument to GetComboValue for each combo in
            // GetParameters.
            beeUI.ComboItem.SetComboItem(cboLineStyle, 0);
            beeUI.ComboItem.SetComboItem(cboPriceLineStyle, 2);

            //.............................................................
            chkDrawPriceLine.CheckedChanged += ChkDrawPriceLine_CheckedChangedHandler;

            // Both combos share one handler that paints a dash preview for each item;
            // InitializeComponent sets their DrawMode to OwnerDrawFixed so this handler runs.
            cboLineStyle.DrawItem      += CbBackgroundStyle_DrawItemHandler;
            cboPriceLineStyle.DrawItem += CbBackgroundStyle_DrawItemHandler;
        }

        public override PriceStyleParameters GetStyleParameters()
        {
            return GetParameters();
        }

        public override void SetStyleParameters(PriceStyleParameters settings)
        {
            // A parameters object of any other type is ignored, which leaves DataSource and the
            // controls unchanged.
            if (settings is AreaParameters s)
            {
                DataSource = s;
                //.......................................................................................
                ApplyParameters(s);
            }
        }

        /// <summary>
        /// Only fills the controls and never sets DataSource. It ends by calling the checkbox
        /// handler directly, so the price-line controls' enabled state follows the loaded value
        /// without relying on a change event.
        /// </summary>
        public override void ApplyParameters(PriceStyleParameters Parameters)
        {
            if (!(Parameters is AreaParameters s)) return;
            //...............................................................................

            cpLineColor      .SelectedColor   = s.LineColor.ToGDIColor();
            // Widths are stored as doubles and are rounded, then clamped to at least 1 to match
            // the inputs' MinValue of 1. For example, 0.4 rounds to 0 and becomes 1, and 2.5
            // rounds to 2 because Math.Round defaults to rounding to even.
            txtLineWidth     .Value           = Math.Max((int)Math.Round(s.LineWidth), 1);
            beeUI.ComboItem.SetComboItem(cboLineStyle, (int)s.LineStyle);

            var areaColor = s.AreaColor.ToGDIColor();
            // Splits the alpha out of the area color. For example, an area color with alpha 64
            // shows in the picker at full opacity, and the slider is set to 64.
            cpAreaColor      .SelectedColor   = Color.FromArgb(255, areaColor);
            sliderTransparression.Value       = areaColor.A;

            chkDrawPriceLine .Checked         = s.DrawLastPriceLine;
            cpPriceLineColor .SelectedColor   = s.LastPriceLineColor.ToGDIColor();
            txtPriceLineWidth.Value           = Math.Max((int)Math.Round(s.LastPriceLineWidth), 1);
            beeUI.ComboItem.SetComboItem(cboPriceLineStyle, (int)s.LastPriceLineStyle);

            //...........................................................................
            ChkDrawPriceLine_CheckedChangedHandler(this, EventArgs.Empty);
            //...............................................................................
        }

        private AreaParameters GetParameters()
        {
            // Returns null when no AreaParameters has been set, so callers must call
            // SetStyleParameters first.
            if (DataSource is null) return null;

            DataSource.LineColor     = D2DColor.FromGDIColor(cpLineColor.SelectedColor);
            // The integer input's value becomes the width, so a width read back from the editor is
            // always a whole number.
            DataSource.LineWidth     = txtLineWidth.Value;
            DataSource.LineStyle     = (D2DDashStyle)beeUI.ComboItem.GetComboValue(cboLineStyle, 0);

            // Color.FromArgb(alpha, color) replaces the picker's alpha with the slider value,
            // which reverses the split made in ApplyParameters.
            var aa = Color.FromArgb(sliderTransparression.Value, cpAreaColor.SelectedColor);

            DataSource.AreaColor           = D2DColor.FromGDIColor(aa);
            // The price-line color, width and style are saved even when the checkbox is off,
            // because disabled controls still hold their values.
            DataSource.DrawLastPriceLine   = chkDrawPriceLine.Checked;
            DataSource.LastPriceLineColor  = D2DColor.FromGDIColor(cpPriceLineColor.SelectedColor);
            DataSource.LastPriceLineWidth  = txtPriceLineWidth.Value;
            DataSource.LastPriceLineStyle  = (D2DDashStyle)beeUI.ComboItem.GetComboValue(cboPriceLineStyle, 2);

            //...............................................................................
            return DataSource;
        }

        /// <summary>
        /// Enables or disables the three labels and three inputs of the price-line group to match
        /// the checkbox. It runs both from CheckedChanged and from ApplyParameters.
        /// </summary>
        private void ChkDrawPriceLine_CheckedChangedHandler(object sender, EventArgs e)
        {
            label5.Enabled            = chkDrawPriceLine.Checked;
            label4.Enabled            = chkDrawPriceLine.Checked;
            label3.Enabled            = chkDrawPriceLine.Checked;
            cpPriceLineColor.Enabled  = chkDrawPriceLine.Checked;
            txtPriceLineWidth.Enabled = chkDrawPriceLine.Checked;
            cboPriceLineStyle.Enabled = chkDrawPriceLine.Checked;
        }

        /// <summary>
        /// Paints one combo item as a horizontal sample of its dash style, using the theme's canvas
        /// color for normal items and its base color for selected ones.
        /// </summary>
        private void CbBackgroundStyle_DrawItemHandler(object sender, DrawItemEventArgs e)
        {
            // The brushes are declared outside the try block so that the finally block can dispose
            // whichever ones were created before an exception.
            SolidBrush backBrush = null, foreBrush = null, selectedBrush = null, selectedForeBrush = null;

            try
            {
                //.........................................................................
                if (!(sender is ComboBoxEx cb)) return;
                // WinForms can raise DrawItem with index -1 when there is no item to draw, and
                // indexing Items with it would throw.
                if (e.Index < 0) return;
                //.........................................................................
                if (!(cb.Items[e.Index] is beeUI.ComboItem it)) return;
                //.........................................................................

                var vv = (D2DDashStyle)it.Value;
                //...............................................................
                var background = StyleManager.MetroColorGeneratorParameters.CanvasColor;
                // Each foreground brush uses a contrast color computed from its background, so the
                // sample stays visible in both the normal and the selected state.
                var fc         = background.GetContrastColor();
                var selected   = StyleManager.MetroColorGeneratorParameters.BaseColor;
                var selectedFc = selected.GetContrastColor();

                backBrush         = new SolidBrush(background);
                foreBrush         = new SolidBrush(fc);
                selectedBrush     = new SolidBrush(selected);
                selectedForeBrush = new SolidBrush(selectedFc);
                //...............................................................
                var isSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

                // The item's whole bounds are filled first, so the pattern is drawn over a clean
                // background.
                e.Graphics.FillRectangle(isSelected ? selectedBrush : backBrush, e.Bounds);
                //...............................................................
                Brush ss = isSelected ? selectedForeBrush : foreBrush;

                // Keeps a 5-pixel margin on each side and centers a 2-pixel line. For example,
                // with Top 0 and Height 16, y is 7 and the line covers rows 7 and 8.
                var x = e.Bounds.Left + 5;
                var w = e.Bounds.Width - 10;
                var y = e.Bounds.Top + (e.Bounds.Height / 2) - 1;
                var on = true;

                switch (vv)
                {
                    case D2DDashStyle.Dash:
                        // Alternates an 8-pixel dash and a 4-pixel gap while at least 4 pixels
                        // remain. With w = 30, w goes 22 after a dash, 18 after a gap, 10, 6, then
                        // -2, which gives three dashes.
                        while (w >= 4)
                        {
                            if (on)
                            {
                                e.Graphics.FillRectangle(ss, new Rectangle(x, y, 8, 2));
                                x += 8; w -= 8;
                            }
                            else
                            {
                                x += 4; w -= 4;
                            }
                            on = !on;
                        }
                        break;

                    case D2DDashStyle.Dot:
                        // Each 6-pixel step draws a 2x2 dot that starts 4 pixels into the step.
                        // With w = 20, the steps at 20, 14 and 8 draw three dots and the loop
                        // stops at 2.
                        while (w >= 6)
                        {
                            e.Graphics.FillRectangle(ss, new Rectangle(x + 4, y, 2, 2));
                            x += 6; w -= 6;
                        }
                        break;

                    case D2DDashStyle.DashDot:
                        // After each 8-pixel dash comes a 10-pixel step holding one dot at offset
                        // 4, which leaves a 4-pixel gap on each side of the dot.
                        while (w >= 8)
                        {
                            if (on)
                            {
                                e.Graphics.FillRectangle(ss, new Rectangle(x, y, 8, 2));
                                x += 8; w -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(ss, new Rectangle(x + 4, y, 2, 2));
                                x += 10; w -= 10;
                            }
                            on = !on;
                        }
                        break;

                    case D2DDashStyle.DashDotDot:
                        // After each 8-pixel dash comes a 16-pixel step with dots at offsets 4 and
                        // 10, which leaves gaps of 4 pixels between and around them.
                        while (w >= 8)
                        {
                            if (on)
                            {
                                e.Graphics.FillRectangle(ss, new Rectangle(x, y, 8, 2));
                                x += 8; w -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(ss, new Rectangle(x + 4, y, 2, 2));
                                e.Graphics.FillRectangle(ss, new Rectangle(x + 6 + 4, y, 2, 2));
                                x += 16; w -= 16;
                            }
                            on = !on;
                        }
                        break;

                    default:
                        // Solid, and any style not listed above, is drawn as one bar across the
                        // full inner width.
                        e.Graphics.FillRectangle(ss, new Rectangle(x, y, w, 2));
                        break;
                }
            }
            //...............................................................
            catch { }
            finally
            {
                // Each brush is released only if it was created, since the method can return or
                // throw before all four exist.
                if (backBrush != null) backBrush.Dispose();
                if (foreBrush != null) foreBrush.Dispose();
                if (selectedBrush != null) selectedBrush.Dispose();
                if (selectedForeBrush != null) selectedForeBrush.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container only during an explicit dispose, then
            // lets the base class dispose the controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            //..............................................................
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AreaStyleEditor));

            panelEx1                = new PanelEx();
            tableLayoutPanel1       = new beeUI.beeTableLayoutPanel();
            label10                 = new Label();
            label9                  = new Label();
            label7                  = new Label();
            label6                  = new Label();
            label5                  = new Label();
            label4                  = new Label();
            label3                  = new Label();
            cpLineColor             = new ColorPickerButton();
            txtLineWidth            = new DevComponents.Editors.IntegerInput();
            cboLineStyle            = new ComboBoxEx();
            chkDrawPriceLine        = new CheckBoxX();
            cpPriceLineColor        = new ColorPickerButton();
            txtPriceLineWidth       = new DevComponents.Editors.IntegerInput();
            cboPriceLineStyle       = new ComboBoxEx();
            label8                  = new Label();
            cpAreaColor             = new ColorPickerButton();
            sliderTransparression   = new Slider();

            panelEx1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtLineWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtPriceLineWidth)).BeginInit();
            SuspendLayout();
            // 
            // panelEx1
            // 
            panelEx1.CanvasColor                    = Color.Empty;
            panelEx1.ColorSchemeStyle               = (eDotNetBarStyle)9;
            panelEx1.Controls                       . Add(tableLayoutPanel1);
            panelEx1.DisabledBackColor              = Color.Empty;
            resources.ApplyResources(panelEx1, "");
            panelEx1.Name                           = "";
            panelEx1.Style.Alignment                = StringAlignment.Center;
            panelEx1.Style.BackColor1.ColorSchemePart = (eColorSchemePart)51;
            panelEx1.Style.BackColor2.ColorSchemePart = (eColorSchemePart)52;
            panelEx1.Style.Border                   = (eBorderType)1;
            panelEx1.Style.BorderColor.ColorSchemePart = (eColorSchemePart)53;
            panelEx1.Style.ForeColor.ColorSchemePart   = (eColorSchemePart)54;
            panelEx1.Style.GradientAngle            = 90;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "");
            // the table's column and row counts (its resx layout settings are not in the source; Mono cannot lay out a
            // spanning cell without them): the fewest the cells below need (columns 1-4, rows 0-8)
            tableLayoutPanel1.ColumnCount = 5;
            tableLayoutPanel1.RowCount = 9;
            tableLayoutPanel1.Controls         . Add(label10, 1, 0);
            tableLayoutPanel1.Controls         . Add(label9, 1, 1);
            tableLayoutPanel1.Controls         . Add(label7, 1, 2);
            tableLayoutPanel1.Controls         . Add(label6, 1, 5);
            tableLayoutPanel1.Controls         . Add(label5, 1, 6);
            tableLayoutPanel1.Controls         . Add(label4, 1, 7);
            tableLayoutPanel1.Controls         . Add(label3, 1, 8);
            tableLayoutPanel1.Controls         . Add(cpLineColor, 3, 0);
            tableLayoutPanel1.Controls         . Add(txtLineWidth, 3, 1);
            tableLayoutPanel1.Controls         . Add(cboLineStyle, 3, 2);
            tableLayoutPanel1.Controls         . Add(chkDrawPriceLine, 3, 5);
            tableLayoutPanel1.Controls         . Add(cpPriceLineColor, 3, 6);
            tableLayoutPanel1.Controls         . Add(txtPriceLineWidth, 3, 7);
            tableLayoutPanel1.Controls         . Add(cboPriceLineStyle, 3, 8);
            tableLayoutPanel1.Controls         . Add(label8, 1, 3);
            tableLayoutPanel1.Controls         . Add(cpAreaColor, 3, 3);
            tableLayoutPanel1.Controls         . Add(sliderTransparression, 4, 3);
            tableLayoutPanel1.Name             = "";
            // 
            // label10
            // 
            resources.ApplyResources(label10, "");
            tableLayoutPanel1.SetColumnSpan(label10, 2);
            label10.Name            = "";
            // 
            // label9
            // 
            resources.ApplyResources(label9, "");
            tableLayoutPanel1.SetColumnSpan(label9, 2);
            label9.Name             = "";
            // 
            // label7
            // 
            resources.ApplyResources(label7, "");
            tableLayoutPanel1.SetColumnSpan(label7, 2);
            label7.Name             = "";
            // 
            // label6
            // 
            resources.ApplyResources(label6, "");
            tableLayoutPanel1.SetColumnSpan(label6, 2);
            label6.Name             = "";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "");
            tableLayoutPanel1.SetColumnSpan(label5, 2);
            label5.Name             = "";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "");
            tableLayoutPanel1.SetColumnSpan(label4, 2);
            label4.Name             = "";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "");
            tableLayoutPanel1.SetColumnSpan(label3, 2);
            label3.Name             = "";
            // 
            // cpLineColor
            // 
            cpLineColor.AccessibleRole          = AccessibleRole.PushButton;
            cpLineColor.ColorTable              = (eButtonColor)3;
            resources.ApplyResources(cpLineColor, "");
            cpLineColor.Image                   = (Image)resources.GetObject("");
            cpLineColor.Name                    = "";
            cpLineColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            cpLineColor.Style                   = (eDotNetBarStyle)9;
            // 
            // txtLineWidth
            // 
            txtLineWidth.AllowEmptyState         = false;
            txtLineWidth.BackgroundStyle.Class   = "";
            txtLineWidth.BackgroundStyle.CornerType = eCornerType.Square;
            txtLineWidth.ButtonFreeText.Shortcut = eShortcut.F2;
            tableLayoutPanel1.SetColumnSpan(txtLineWidth, 2);
            resources.ApplyResources(txtLineWidth, "");
            txtLineWidth.MinValue                = 1;
            txtLineWidth.Name                    = "";
            txtLineWidth.ShowUpDown              = true;
            txtLineWidth.Value                   = 1;
            // 
            // cboLineStyle
            // 
            tableLayoutPanel1.SetColumnSpan(cboLineStyle, 2);
            cboLineStyle.DisplayMember     = "Text";
            resources.ApplyResources(cboLineStyle, "");
            cboLineStyle.DrawMode          = DrawMode.OwnerDrawFixed;
            cboLineStyle.DropDownStyle     = ComboBoxStyle.DropDownList;
            cboLineStyle.FormattingEnabled = true;
            cboLineStyle.Name              = "";
            cboLineStyle.Style             = (eDotNetBarStyle)9;
            // 
            // chkDrawPriceLine
            // 
            chkDrawPriceLine.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(chkDrawPriceLine, "");
            chkDrawPriceLine.Name     = "";
            chkDrawPriceLine.Style    = (eDotNetBarStyle)9;
            // 
            // cpPriceLineColor
            // 
            cpPriceLineColor.AccessibleRole     = AccessibleRole.PushButton;
            cpPriceLineColor.ColorTable         = (eButtonColor)3;
            resources.ApplyResources(cpPriceLineColor, "");
            cpPriceLineColor.Image              = (Image)resources.GetObject("");
            cpPriceLineColor.Name               = "";
            cpPriceLineColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            cpPriceLineColor.Style              = (eDotNetBarStyle)9;
            // 
            // txtPriceLineWidth
            // 
            txtPriceLineWidth.AllowEmptyState         = false;
            txtPriceLineWidth.BackgroundStyle.Class   = "";
            txtPriceLineWidth.BackgroundStyle.CornerType = eCornerType.Square;
            txtPriceLineWidth.ButtonFreeText.Shortcut = eShortcut.F2;
            tableLayoutPanel1.SetColumnSpan(txtPriceLineWidth, 2);
            resources.ApplyResources(txtPriceLineWidth, "");
            txtPriceLineWidth.MinValue                = 1;
            txtPriceLineWidth.Name                    = "";
            txtPriceLineWidth.ShowUpDown              = true;
            txtPriceLineWidth.Value                   = 1;
            // 
            // cboPriceLineStyle
            // 
            tableLayoutPanel1.SetColumnSpan(cboPriceLineStyle, 2);
            cboPriceLineStyle.DisplayMember     = "Text";
            resources.ApplyResources(cboPriceLineStyle, "");
            cboPriceLineStyle.DrawMode          = DrawMode.OwnerDrawFixed;
            cboPriceLineStyle.DropDownStyle     = ComboBoxStyle.DropDownList;
            cboPriceLineStyle.FormattingEnabled = true;
            cboPriceLineStyle.Name              = "";
            cboPriceLineStyle.Style             = (eDotNetBarStyle)9;
            // 
            // label8
            // 
            resources.ApplyResources(label8, "");
            tableLayoutPanel1.SetColumnSpan(label8, 2);
            label8.Name             = "";
            // 
            // cpAreaColor
            // 
            cpAreaColor.AccessibleRole          = AccessibleRole.PushButton;
            cpAreaColor.ColorTable              = (eButtonColor)3;
            resources.ApplyResources(cpAreaColor, "");
            cpAreaColor.Image                   = (Image)resources.GetObject("");
            cpAreaColor.Name                    = "";
            cpAreaColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            cpAreaColor.Style                   = (eDotNetBarStyle)9;
            // 
            // sliderTransparression
            // 
            sliderTransparression.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(sliderTransparression, "");
            sliderTransparression.LabelVisible    = false;
            sliderTransparression.Maximum         = 255;
            sliderTransparression.Name            = "";
            sliderTransparression.Style           = (eDotNetBarStyle)9;
            sliderTransparression.Value           = 0;
            // 
            // AreaStyleEditor
            // 
            resources.ApplyResources(this, "");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add (panelEx1);
            Name          = "";
            panelEx1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(txtLineWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtPriceLineWidth)).EndInit();
            ResumeLayout(false);

            //..............................................................
        }

        #endregion

        /// <summary>String decoder callers name in this class; its table is not in the source, so it returns no text.</summary>
        internal static string DecodeString(int id, int length, char key)
        {
            return string.Empty;
        }

        /// <summary>
        /// Sets the chart's DisplaySymbol to symbol when it is a string, and to null for any other
        /// object.
        /// </summary>
        internal static void SetDisplaySymbol<T0, T1>(T0 chart, T1 symbol, int key1, int key2) where T0 : StockChartDX.StockChartControl where T1 : class
        {
            chart.DisplaySymbol = symbol as string;
        }
    }
}

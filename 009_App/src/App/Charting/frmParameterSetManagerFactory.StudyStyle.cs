// StrategySettingsControl stands in App.PriceStyles.
using StrategySettingsControl = App.PriceStyles.StrategySettingsControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using unvell.D2DLib;

namespace App.Charting
{
    internal sealed partial class LineOnCloseSettingsForm : PriceStyleEditor
    {
        private System.ComponentModel.IContainer components;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private System.Windows.Forms.Label drawingModeLabel;
        private System.Windows.Forms.Label lineColorLabel;
        private System.Windows.Forms.Label upColorLabel;
        private System.Windows.Forms.Label downColorLabel;
        private System.Windows.Forms.Label lineWidthLabel;
        private System.Windows.Forms.Label lastPriceLineLabel;
        private System.Windows.Forms.Label lastPriceLineStyleLabel;
        private ColorPickerButton downColorPicker;
        private CheckBoxX drawLastPriceLineCheckBox;
        private ColorPickerButton lastPriceLineColorPicker;
        private IntegerInput lastPriceLineWidthInput;
        private ComboBoxEx lastPriceLineStyleComboBox;
        private ChartStyleOptions.LineOnCloseEditorControls editorControls = new ChartStyleOptions.LineOnCloseEditorControls();

        /// <summary>
        /// Builds the controls first, since every combo box filled below is created there. The base
        /// editor receives the symbol. Each combo then gets a default selection: drawing mode 2,
        /// line style 0 and last-price style 2. The same values are passed to GetComboValue in
        /// BuildParameters.
        /// </summary>
        public LineOnCloseSettingsForm(SymbolSelection symbol)
            : base(symbol)
        {
            this.InitializeComponent();
            this.SetPriceStyle(PriceStyleEnum.psLineOnClose);

            // Clears any designer items before filling, so the drawing-mode list holds only the
            // modes LineOnCloseParameters reports.
            this.FirstComboBox.Items.Clear();
            foreach (KeyValuePair<string, LineOnCloseParameters.DrawingModeEnum> p in LineOnCloseParameters.GetAvailDrawingMode())
            {
                StrategySettingsControl.CreateComboItem(this.FirstComboBox, p.Key, (int)p.Value, '\u00CE', 150);
            }
            beeUI.ComboItem.SetComboItem(this.FirstComboBox, 2);

            // Both dash-style lists are filled from one enumeration in one loop, so their items
            // stay in the same order and hold the same values.
            this.SecondComboBox.Items.Clear();
            this.lastPriceLineStyleComboBox.Items.Clear();
            foreach (KeyValuePair<string, D2DDashStyle> p in D2DDashStyleExtensions.GetAvailableItems(false))
            {
                StrategySettingsControl.CreateComboItem(this.SecondComboBox, p.Key, (int)p.Value, '\u0158', 256);
                StrategySettingsControl.CreateComboItem(this.lastPriceLineStyleComboBox, p.Key, (int)p.Value, '\u0161', 313);
            }
            beeUI.ComboItem.SetComboItem(this.SecondComboBox, 0);
            beeUI.ComboItem.SetComboItem(this.lastPriceLineStyleComboBox, 2);

            // The checkbox handler keeps the last-price-line rows enabled only while the checkbox
            // is ticked. Both dash combos share one owner-draw routine that paints a preview of
            // the line pattern.
            this.drawLastPriceLineCheckBox.CheckedChanged += new EventHandler(this.OnDrawLastPriceLineChanged);
            this.SecondComboBox.DrawItem += new DrawItemEventHandler(this.OnDashStyleDrawItem);
            this.lastPriceLineStyleComboBox.DrawItem += new DrawItemEventHandler(this.OnDashStyleDrawItem);
        }

        /// <summary>
        /// Returns the object passed to SetStyleParameters, updated in place from the controls. It
        /// is not a new instance. It is null until a LineOnCloseParameters has been set.
        /// </summary>
        public override PriceStyleParameters GetStyleParameters()
        {
            return this.BuildParameters();
        }

        /// <summary>
        /// Parameters of any other type are ignored, and the previously stored object is kept. A
        /// match is stored before it is shown, so a later GetStyleParameters writes back into that
        /// same object.
        /// </summary>
        public override void SetStyleParameters(PriceStyleParameters parameters)
        {
            LineOnCloseParameters study = parameters as LineOnCloseParameters;
            if (study != null)
            {
                this.editorControls.LineOnCloseParams = study;
                this.ApplyParameters(study);
            }
        }

        /// <summary>
        /// Only updates the controls and does not store the object. If this is called without
        /// SetStyleParameters, the control values are later written into whatever object was stored
        /// earlier.
        /// </summary>
        public override void ApplyParameters(PriceStyleParameters parameters)
        {
            LineOnCloseParameters study = parameters as LineOnCloseParameters;
            if (study == null)
            {
                return;
            }

            beeUI.ComboItem.SetComboItem(this.FirstComboBox, (int)study.DrawingMode);
            this.editorControls.ForeColorButton.SelectedColor = study.LineColor.ToGDIColor();
            this.editorControls.BackColorButton.SelectedColor = study.UpColor.ToGDIColor();
            this.downColorPicker.SelectedColor = study.DownColor.ToGDIColor();
            // The width input has MinValue 1, so the stored width is rounded and clamped to at
            // least 1. For example, 0.4 rounds to 0 and shows as 1. Math.Round rounds halves to
            // even, so 2.5 shows as 2 and 3.5 as 4.
            this.editorControls.WidthInput.Value = Math.Max((int)Math.Round(study.LineWidth), 1);
            beeUI.ComboItem.SetComboItem(this.SecondComboBox, (int)study.LineStyle);
            this.drawLastPriceLineCheckBox.Checked = study.DrawLastPriceLine;
            this.lastPriceLineColorPicker.SelectedColor = study.LastPriceLineColor.ToGDIColor();
            this.lastPriceLineWidthInput.Value = Math.Max((int)Math.Round((double)study.LastPriceLineWidth), 1);
            beeUI.ComboItem.SetComboItem(this.lastPriceLineStyleComboBox, (int)study.LastPriceLineStyle);
            // Called directly so the enabled state matches the checkbox even when setting Checked
            // did not change its value.
            this.OnDrawLastPriceLineChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Copies each control back into the stored parameters object. Widths go from whole numbers
        /// to the parameter's numeric type, so a fractional width loaded earlier comes back
        /// rounded.
        /// </summary>
        private LineOnCloseParameters BuildParameters()
        {
            if (this.editorControls.LineOnCloseParams == null)
            {
                return null;
            }

            LineOnCloseParameters study = this.editorControls.LineOnCloseParams;
            study.DrawingMode = (LineOnCloseParameters.DrawingModeEnum)beeUI.ComboItem.GetComboValue(this.FirstComboBox, 2);
            study.LineColor = D2DColor.FromGDIColor(this.editorControls.ForeColorButton.SelectedColor);
            study.UpColor = D2DColor.FromGDIColor(this.editorControls.BackColorButton.SelectedColor);
            study.DownColor = D2DColor.FromGDIColor(this.downColorPicker.SelectedColor);
            study.LineWidth = this.editorControls.WidthInput.Value;
            study.LineStyle = (D2DDashStyle)beeUI.ComboItem.GetComboValue(this.SecondComboBox, 0);
            study.DrawLastPriceLine = this.drawLastPriceLineCheckBox.Checked;
            study.LastPriceLineColor = D2DColor.FromGDIColor(this.lastPriceLineColorPicker.SelectedColor);
            study.LastPriceLineWidth = (float)this.lastPriceLineWidthInput.Value;
            study.LastPriceLineStyle = (D2DDashStyle)beeUI.ComboItem.GetComboValue(this.lastPriceLineStyleComboBox, 2);
            return study;
        }

        #region UI Event

        /// <summary>
        /// Toggles the labels and editors in rows 7 to 9, plus the style label, together with the
        /// checkbox. The labels for color (ValueLabel) and width (LabelSeventeen) sit beside the
        /// color picker and width input.
        /// </summary>
        private void OnDrawLastPriceLineChanged(object sender, EventArgs e)
        {
            this.editorControls.ValueLabel.Enabled = this.drawLastPriceLineCheckBox.Checked;
            this.LabelSeventeen.Enabled = this.drawLastPriceLineCheckBox.Checked;
            this.lastPriceLineStyleLabel.Enabled = this.drawLastPriceLineCheckBox.Checked;
            this.lastPriceLineColorPicker.Enabled = this.drawLastPriceLineCheckBox.Checked;
            this.lastPriceLineWidthInput.Enabled = this.drawLastPriceLineCheckBox.Checked;
            this.lastPriceLineStyleComboBox.Enabled = this.drawLastPriceLineCheckBox.Checked;
        }

        /// <summary>
        /// Owner-draw handler for both dash-style combos. It paints the item background and then a
        /// 2-pixel-high preview of the item's dash style. The four brushes are declared outside the
        /// try so the finally block can dispose whichever ones were created.
        /// </summary>
        private void OnDashStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            Brush canvasBrush = null;
            Brush canvasTextBrush = null;
            Brush baseBrush = null;
            Brush baseTextBrush = null;
            try
            {
                ComboBoxEx cmb = sender as ComboBoxEx;
                // Index is negative when the combo paints with no item, for example an empty edit
                // area. In that case nothing is drawn.
                if (cmb == null || e.Index < 0)
                {
                    return;
                }
                beeUI.ComboItem item = cmb.Items[e.Index] as beeUI.ComboItem;
                if (item == null)
                {
                    return;
                }
                D2DDashStyle style = (D2DDashStyle)item.Value;

                // Unselected items use the style manager's canvas color, and the selected item
                // uses its base color. Each background gets a text color from GetInverseColor so
                // the preview stays visible.
                Color canvasColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
                Color canvasTextColor = ChartSettingsPanel2.GetInverseColor(canvasColor, 173, '\u00BE');
                Color baseColor = StyleManager.MetroColorGeneratorParameters.BaseColor;
                Color baseTextColor = ChartSettingsPanel2.GetInverseColor(baseColor, 698, '\u02A9');
                canvasBrush = new SolidBrush(canvasColor);
                canvasTextBrush = new SolidBrush(canvasTextColor);
                baseBrush = new SolidBrush(baseColor);
                baseTextBrush = new SolidBrush(baseTextColor);

                Graphics g = e.Graphics;
                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                g.FillRectangle(selected ? baseBrush : canvasBrush, e.Bounds);
                Brush brush = selected ? baseTextBrush : canvasTextBrush;

                // The preview keeps 5 pixels of margin at each side. It sits 1 pixel above the
                // vertical center so the 2-pixel stroke straddles the midline. For example, bounds
                // at top 0 with height 16 give top 7.
                int left = e.Bounds.Left + 5;
                int top = e.Bounds.Top + e.Bounds.Height / 2 - 1;
                int width = e.Bounds.Width - 10;

                // Styles not listed here, such as a custom style, get only the background.
                switch (style)
                {
                    case D2DDashStyle.Solid:
                        g.FillRectangle(brush, new Rectangle(left, top, width, 2));
                        break;

                    // Alternates an 8-pixel dash with a 4-pixel gap. For a width of 30, dashes
                    // start at left, left+12 and left+24, and the loop ends when 2 pixels remain.
                    case D2DDashStyle.Dash:
                        {
                            bool draw = true;
                            while (width >= 4)
                            {
                                if (draw)
                                {
                                    g.FillRectangle(brush, new Rectangle(left, top, 8, 2));
                                    left += 8;
                                    width -= 8;
                                }
                                else
                                {
                                    left += 4;
                                    width -= 4;
                                }
                                draw = !draw;
                            }
                        }
                        break;

                    // Each 6-pixel cell holds one 2x2 dot, offset 4 pixels into the cell.
                    case D2DDashStyle.Dot:
                        while (width >= 6)
                        {
                            g.FillRectangle(brush, new Rectangle(left + 4, top, 2, 2));
                            left += 6;
                            width -= 6;
                        }
                        break;

                    // Alternates an 8-pixel dash with a 10-pixel cell holding a 2x2 dot at offset
                    // 4, and stops once fewer than 8 pixels remain.
                    case D2DDashStyle.DashDot:
                        {
                            bool dash = true;
                            while (width >= 8)
                            {
                                if (dash)
                                {
                                    g.FillRectangle(brush, new Rectangle(left, top, 8, 2));
                                    left += 8;
                                    width -= 8;
                                }
                                else
                                {
                                    g.FillRectangle(brush, new Rectangle(left + 4, top, 2, 2));
                                    left += 10;
                                    width -= 10;
                                }
                                dash = !dash;
                            }
                        }
                        break;

                    // A dash pass draws an 8-pixel dash and then two dots, covering 24 pixels. The
                    // next pass draws only the two dots at offsets 4 and 10 of a 16-pixel cell,
                    // and the passes keep alternating.
                    case D2DDashStyle.DashDotDot:
                        {
                            bool dash = true;
                            while (width >= 8)
                            {
                                if (dash)
                                {
                                    g.FillRectangle(brush, new Rectangle(left, top, 8, 2));
                                    left += 8;
                                    width -= 8;
                                }
                                g.FillRectangle(brush, new Rectangle(left + 4, top, 2, 2));
                                g.FillRectangle(brush, new Rectangle(left + 6 + 4, top, 2, 2));
                                left += 16;
                                width -= 16;
                                dash = !dash;
                            }
                        }
                        break;
                }
            }
            catch
            {
            }
            finally
            {
                // Each brush is checked before disposal because an early return or an exception
                // can leave later brushes unset.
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

        #endregion

        /// <summary>
        /// Disposes the designer component container along with the form. The controls themselves
        /// are released through the normal control tree in base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // Designer fields InitializeComponent creates; their declarations were not in the source.
        private DevComponents.DotNetBar.Controls.ComboBoxEx FirstComboBox;
        /// <summary>
        /// Shown in row 8 beside lastPriceLineWidthInput. Its enabled state follows the
        /// last-price-line checkbox.
        /// </summary>
        private System.Windows.Forms.Label LabelSeventeen;
        private DevComponents.DotNetBar.Controls.ComboBoxEx SecondComboBox;

        /// <summary>
        /// Lays the controls out in a 5-by-10 table, one setting per row. Labels go in column 1 and
        /// editors in column 3, each spanning two columns. The host panel, title and value labels,
        /// line color and up color pickers, and line width input are stored on editorControls
        /// rather than on this form. Both width inputs refuse an empty state and start at their
        /// minimum of 1, so a width read back is never below 1.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LineOnCloseSettingsForm));
            this.editorControls.HostPanel = new DevComponents.DotNetBar.PanelEx();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.drawingModeLabel = new System.Windows.Forms.Label();
            this.lineColorLabel = new System.Windows.Forms.Label();
            this.upColorLabel = new System.Windows.Forms.Label();
            this.downColorLabel = new System.Windows.Forms.Label();
            this.lineWidthLabel = new System.Windows.Forms.Label();
            this.editorControls.TitleLabel = new System.Windows.Forms.Label();
            this.lastPriceLineLabel = new System.Windows.Forms.Label();
            this.editorControls.ValueLabel = new System.Windows.Forms.Label();
            this.LabelSeventeen = new System.Windows.Forms.Label();
            this.lastPriceLineStyleLabel = new System.Windows.Forms.Label();
            this.FirstComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.editorControls.ForeColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.editorControls.BackColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.downColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.editorControls.WidthInput = new DevComponents.Editors.IntegerInput();
            this.SecondComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.drawLastPriceLineCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lastPriceLineColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.lastPriceLineWidthInput = new DevComponents.Editors.IntegerInput();
            this.lastPriceLineStyleComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.editorControls.HostPanel.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editorControls.WidthInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastPriceLineWidthInput)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.editorControls.HostPanel.CanvasColor = System.Drawing.Color.Empty;
            this.editorControls.HostPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.editorControls.HostPanel.Controls.Add(this.layoutPanel);
            this.editorControls.HostPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.editorControls.HostPanel, "mainPanel");
            this.editorControls.HostPanel.Name = "mainPanel";
            this.editorControls.HostPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.editorControls.HostPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.editorControls.HostPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.editorControls.HostPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.editorControls.HostPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.editorControls.HostPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.editorControls.HostPanel.Style.GradientAngle = 90;
            // 
            // layoutPanel
            // 
            resources.ApplyResources(this.layoutPanel, "layoutPanel");
            // the table's column and row counts (its resx layout settings are not in the source; Mono cannot lay out a
            // spanning cell without them): the fewest the cells below need (columns 1-4, rows 0-9)
            this.layoutPanel.ColumnCount = 5;
            this.layoutPanel.RowCount = 10;
            this.layoutPanel.Controls.Add(this.drawingModeLabel, 1, 0);
            this.layoutPanel.Controls.Add(this.lineColorLabel, 1, 1);
            this.layoutPanel.Controls.Add(this.upColorLabel, 1, 2);
            this.layoutPanel.Controls.Add(this.downColorLabel, 1, 3);
            this.layoutPanel.Controls.Add(this.lineWidthLabel, 1, 4);
            this.layoutPanel.Controls.Add(this.editorControls.TitleLabel, 1, 5);
            this.layoutPanel.Controls.Add(this.lastPriceLineLabel, 1, 6);
            this.layoutPanel.Controls.Add(this.editorControls.ValueLabel, 1, 7);
            this.layoutPanel.Controls.Add(this.LabelSeventeen, 1, 8);
            this.layoutPanel.Controls.Add(this.lastPriceLineStyleLabel, 1, 9);
            this.layoutPanel.Controls.Add(this.FirstComboBox, 3, 0);
            this.layoutPanel.Controls.Add(this.editorControls.ForeColorButton, 3, 1);
            this.layoutPanel.Controls.Add(this.editorControls.BackColorButton, 3, 2);
            this.layoutPanel.Controls.Add(this.downColorPicker, 3, 3);
            this.layoutPanel.Controls.Add(this.editorControls.WidthInput, 3, 4);
            this.layoutPanel.Controls.Add(this.SecondComboBox, 3, 5);
            this.layoutPanel.Controls.Add(this.drawLastPriceLineCheckBox, 3, 6);
            this.layoutPanel.Controls.Add(this.lastPriceLineColorPicker, 3, 7);
            this.layoutPanel.Controls.Add(this.lastPriceLineWidthInput, 3, 8);
            this.layoutPanel.Controls.Add(this.lastPriceLineStyleComboBox, 3, 9);
            this.layoutPanel.Name = "layoutPanel";
            // 
            // drawingModeLabel
            // 
            resources.ApplyResources(this.drawingModeLabel, "drawingModeLabel");
            this.layoutPanel.SetColumnSpan(this.drawingModeLabel, 2);
            this.drawingModeLabel.Name = "drawingModeLabel";
            // 
            // lineColorLabel
            // 
            resources.ApplyResources(this.lineColorLabel, "lineColorLabel");
            this.layoutPanel.SetColumnSpan(this.lineColorLabel, 2);
            this.lineColorLabel.Name = "lineColorLabel";
            // 
            // upColorLabel
            // 
            resources.ApplyResources(this.upColorLabel, "upColorLabel");
            this.layoutPanel.SetColumnSpan(this.upColorLabel, 2);
            this.upColorLabel.Name = "upColorLabel";
            // 
            // downColorLabel
            // 
            resources.ApplyResources(this.downColorLabel, "downColorLabel");
            this.layoutPanel.SetColumnSpan(this.downColorLabel, 2);
            this.downColorLabel.Name = "downColorLabel";
            // 
            // lineWidthLabel
            // 
            resources.ApplyResources(this.lineWidthLabel, "lineWidthLabel");
            this.layoutPanel.SetColumnSpan(this.lineWidthLabel, 2);
            this.lineWidthLabel.Name = "lineWidthLabel";
            // 
            // lineStyleLabel
            // 
            resources.ApplyResources(this.editorControls.TitleLabel, "lineStyleLabel");
            this.layoutPanel.SetColumnSpan(this.editorControls.TitleLabel, 2);
            this.editorControls.TitleLabel.Name = "lineStyleLabel";
            // 
            // lastPriceLineLabel
            // 
            resources.ApplyResources(this.lastPriceLineLabel, "lastPriceLineLabel");
            this.layoutPanel.SetColumnSpan(this.lastPriceLineLabel, 2);
            this.lastPriceLineLabel.Name = "lastPriceLineLabel";
            // 
            // lastPriceLineColorLabel
            // 
            resources.ApplyResources(this.editorControls.ValueLabel, "lastPriceLineColorLabel");
            this.layoutPanel.SetColumnSpan(this.editorControls.ValueLabel, 2);
            this.editorControls.ValueLabel.Name = "lastPriceLineColorLabel";
            // 
            // lastPriceLineWidthLabel
            // 
            resources.ApplyResources(this.LabelSeventeen, "lastPriceLineWidthLabel");
            this.layoutPanel.SetColumnSpan(this.LabelSeventeen, 2);
            this.LabelSeventeen.Name = "lastPriceLineWidthLabel";
            // 
            // lastPriceLineStyleLabel
            // 
            resources.ApplyResources(this.lastPriceLineStyleLabel, "lastPriceLineStyleLabel");
            this.layoutPanel.SetColumnSpan(this.lastPriceLineStyleLabel, 2);
            this.lastPriceLineStyleLabel.Name = "lastPriceLineStyleLabel";
            // 
            // drawingModeComboBox
            // 
            this.layoutPanel.SetColumnSpan(this.FirstComboBox, 2);
            this.FirstComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.FirstComboBox, "drawingModeComboBox");
            this.FirstComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.FirstComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FirstComboBox.FormattingEnabled = true;
            this.FirstComboBox.Name = "drawingModeComboBox";
            this.FirstComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lineColorPicker
            // 
            this.editorControls.ForeColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.editorControls.ForeColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.editorControls.ForeColorButton, "lineColorPicker");
            this.editorControls.ForeColorButton.Image = ((System.Drawing.Image)(resources.GetObject("lineColorPicker.Image")));
            this.editorControls.ForeColorButton.Name = "lineColorPicker";
            this.editorControls.ForeColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.editorControls.ForeColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // upColorPicker
            // 
            this.editorControls.BackColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.editorControls.BackColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.editorControls.BackColorButton, "upColorPicker");
            this.editorControls.BackColorButton.Image = ((System.Drawing.Image)(resources.GetObject("upColorPicker.Image")));
            this.editorControls.BackColorButton.Name = "upColorPicker";
            this.editorControls.BackColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.editorControls.BackColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // downColorPicker
            // 
            this.downColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.downColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.downColorPicker, "downColorPicker");
            this.downColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("downColorPicker.Image")));
            this.downColorPicker.Name = "downColorPicker";
            this.downColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.downColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lineWidthInput
            // 
            this.editorControls.WidthInput.AllowEmptyState = false;
            // 
            // 
            // 
            this.editorControls.WidthInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.editorControls.WidthInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.editorControls.WidthInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.layoutPanel.SetColumnSpan(this.editorControls.WidthInput, 2);
            resources.ApplyResources(this.editorControls.WidthInput, "lineWidthInput");
            this.editorControls.WidthInput.MinValue = 1;
            this.editorControls.WidthInput.Name = "lineWidthInput";
            this.editorControls.WidthInput.ShowUpDown = true;
            this.editorControls.WidthInput.Value = 1;
            // 
            // lineStyleComboBox
            // 
            this.layoutPanel.SetColumnSpan(this.SecondComboBox, 2);
            this.SecondComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.SecondComboBox, "lineStyleComboBox");
            this.SecondComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.SecondComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SecondComboBox.FormattingEnabled = true;
            this.SecondComboBox.Name = "lineStyleComboBox";
            this.SecondComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // drawLastPriceLineCheckBox
            // 
            // 
            // 
            // 
            this.drawLastPriceLineCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.drawLastPriceLineCheckBox, "drawLastPriceLineCheckBox");
            this.drawLastPriceLineCheckBox.Name = "drawLastPriceLineCheckBox";
            this.drawLastPriceLineCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lastPriceLineColorPicker
            // 
            this.lastPriceLineColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.lastPriceLineColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.lastPriceLineColorPicker, "lastPriceLineColorPicker");
            this.lastPriceLineColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("lastPriceLineColorPicker.Image")));
            this.lastPriceLineColorPicker.Name = "lastPriceLineColorPicker";
            this.lastPriceLineColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.lastPriceLineColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lastPriceLineWidthInput
            // 
            this.lastPriceLineWidthInput.AllowEmptyState = false;
            // 
            // 
            // 
            this.lastPriceLineWidthInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.lastPriceLineWidthInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.lastPriceLineWidthInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.layoutPanel.SetColumnSpan(this.lastPriceLineWidthInput, 2);
            resources.ApplyResources(this.lastPriceLineWidthInput, "lastPriceLineWidthInput");
            this.lastPriceLineWidthInput.MinValue = 1;
            this.lastPriceLineWidthInput.Name = "lastPriceLineWidthInput";
            this.lastPriceLineWidthInput.ShowUpDown = true;
            this.lastPriceLineWidthInput.Value = 1;
            // 
            // lastPriceLineStyleComboBox
            // 
            this.layoutPanel.SetColumnSpan(this.lastPriceLineStyleComboBox, 2);
            this.lastPriceLineStyleComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.lastPriceLineStyleComboBox, "lastPriceLineStyleComboBox");
            this.lastPriceLineStyleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lastPriceLineStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lastPriceLineStyleComboBox.FormattingEnabled = true;
            this.lastPriceLineStyleComboBox.Name = "lastPriceLineStyleComboBox";
            this.lastPriceLineStyleComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // LineOnCloseSettingsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.editorControls.HostPanel);
            this.Name = "LineOnCloseSettingsForm";
            this.editorControls.HostPanel.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editorControls.WidthInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastPriceLineWidthInput)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

/*
 * Provides the editing panel for the line-on-close price style. The constructor fills the
 * drawing-mode and dash-style combo boxes. Setting StyleParameters stores a LineOnCloseParameters
 * object on lineOnClose and copies its values into the editors. Reading StyleParameters writes the
 * editors back into that same stored object and returns it. The last-price check box enables or
 * disables the editors that belong to it, and both dash-style combo boxes are owner-drawn with a
 * preview of the pattern. The class also holds static helpers that each make one call on their
 * arguments only when two numeric arguments XOR to a fixed value.
 */
using System;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using unvell.D2DLib;

namespace ChartDialogs
{
    /// <summary>
    /// Editor panel for the line-on-close style; its only state besides the controls is the
    /// parameters object held by lineOnClose.
    /// </summary>
    internal sealed class LineOnCloseSettingsForm : PriceStylePanel
    {
        private PanelEx headerPanel;
        private System.Windows.Forms.Label lineColorLabel;
        private System.Windows.Forms.Label downColorLabel;
        private System.Windows.Forms.Label lineStyleLabel;
        private System.Windows.Forms.Label lastPriceColorLabel;
        private ColorPickerButton upColorButton;
        private ColorPickerButton downColorButton;
        private IntegerInput lineWidthInput;
        private IntegerInput lastPriceWidthInput;
        /// <summary>
        /// Holds many of the panel's controls plus the Parameters object that both the
        /// StyleParameters getter and setter work on.
        /// </summary>
        private miraFen.Resources.frmStrategySettings.LineOnCloseControls lineOnClose;

        /// <summary>
        /// InitializeComponent must run first because every later step uses controls it creates;
        /// items are added before any SelectedIndex is set so the index exists.
        /// </summary>
        public LineOnCloseSettingsForm(SymbolSelection a) : base(a)
        {
            this.InitializeComponent();

            this.PriceStyle = PriceStyleEnum.psLineOnClose;

            this.OverlayStyleComboBox.Items.Clear();
            foreach (var item in LineOnCloseParameters.GetAvailDrawingMode())
            {
                // Each item keeps the display key as text and the enum as an int, which
                // GetComboValue later casts back.
                this.OverlayStyleComboBox.Items.Add(new beeUI.ComboItem(item.Key, (int)item.Value));
            }
            // Index 2 is the same fallback GetParameters uses when nothing is selected, so an
            // untouched combo and an empty one give the same mode.
            this.OverlayStyleComboBox.SelectedIndex = 2;

            this.lineOnClose.LineStyleComboBox.Items.Clear();
            this.lineOnClose.LastPriceStyleComboBox.Items.Clear();
            // Both style combos get the same list in the same order, so an index means the same
            // dash style in either box.
            foreach (var item in unvell.D2DLib.D2DDashStyleExtensions.GetAvailableItems(false))
            {
                this.lineOnClose.LineStyleComboBox.Items.Add(new beeUI.ComboItem(item.Key, (int)item.Value));
                this.lineOnClose.LastPriceStyleComboBox.Items.Add(new beeUI.ComboItem(item.Key, (int)item.Value));
            }

            // Defaults 0 and 2 match the fallbacks GetParameters passes for these two combos.
            this.lineOnClose.LineStyleComboBox.SelectedIndex = 0;
            this.lineOnClose.LastPriceStyleComboBox.SelectedIndex = 2;

            this.lineOnClose.DrawLastPriceLineCheckBox.CheckedChanged += this.OnDrawLastPriceLineChanged;

            // These handlers only run because InitializeComponent sets both combos to
            // OwnerDrawFixed.
            this.lineOnClose.LineStyleComboBox.DrawItem += this.OnLineStyleDrawItem;
            this.lineOnClose.LastPriceStyleComboBox.DrawItem += this.OnLineStyleDrawItem;
        }

        public override PriceStyleParameters StyleParameters
        {
            get
            {
                return this.GetParameters();
            }
            set
            {
                // A value of another type is not stored, so the previous Parameters object stays;
                // ApplyStyleParameters then receives null and returns without touching the
                // controls.
                if (value is LineOnCloseParameters)
                {
                    this.lineOnClose.Parameters = (LineOnCloseParameters)value;
                }

                this.ApplyStyleParameters(value as LineOnCloseParameters);
            }
        }

        public override void ApplyStyleParameters(PriceStyleParameters a)
        {
            var b = (a as LineOnCloseParameters);
            if (b == null) return;

            // The enum's numeric value is used directly as an index, so this relies on the
            // drawing-mode items sitting at positions equal to their enum values; the style combos
            // below are selected by value instead.
            this.OverlayStyleComboBox.SelectedIndex = (int)b.DrawingMode;

            this.OverlayFillColorButton.SelectedColor = b.LineColor.ToGDIColor();
            this.upColorButton.SelectedColor = b.UpColor.ToGDIColor();
            this.downColorButton.SelectedColor = b.DownColor.ToGDIColor();

            // Widths are rounded to whole pixels and kept at least 1 to match the input's
            // MinValue. For example, 0.4 rounds to 0 and becomes 1, and 2.5 rounds to 2 because
            // Math.Round rounds halves to even.
            this.lineWidthInput.Value = Math.Max((int)Math.Round(b.LineWidth), 1);

            beeUI.ComboItem.SetComboItem(this.lineOnClose.LineStyleComboBox, (int)(b as LineOnCloseParameters).LineStyle);

            this.lineOnClose.DrawLastPriceLineCheckBox.Checked = (b as LineOnCloseParameters).DrawLastPriceLine;
            this.lineOnClose.LastPriceColorButton.SelectedColor = b.LastPriceLineColor.ToGDIColor();
            this.lastPriceWidthInput.Value = Math.Max((int)Math.Round(b.LastPriceLineWidth), 1);
            beeUI.ComboItem.SetComboItem(this.lineOnClose.LastPriceStyleComboBox, (int)(b as LineOnCloseParameters).LastPriceLineStyle);

            // Called directly so the enabled state of the last-price editors matches the loaded
            // flag even if assigning Checked raised no change event.
            this.OnDrawLastPriceLineChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes the editor values into the stored parameters object in place and returns that
        /// same instance, so callers share it with the panel.
        /// </summary>
        private LineOnCloseParameters GetParameters()
        {
            // Null until StyleParameters has been set with a LineOnCloseParameters.
            if (this.lineOnClose.Parameters == null) return null;

            // The second argument is the value used when the combo has no usable selection.
            this.lineOnClose.Parameters.DrawingMode = (LineOnCloseParameters.DrawingModeEnum)beeUI.ComboItem.GetComboValue(this.OverlayStyleComboBox, 2);

            this.lineOnClose.Parameters.LineColor = D2DColor.FromGDIColor(this.OverlayFillColorButton.SelectedColor);
            this.lineOnClose.Parameters.UpColor = D2DColor.FromGDIColor(this.upColorButton.SelectedColor);
            this.lineOnClose.Parameters.DownColor = D2DColor.FromGDIColor(this.downColorButton.SelectedColor);

            // The integer width becomes a float here; ApplyStyleParameters rounds it back, so
            // whole-number widths round-trip unchanged.
            this.lineOnClose.Parameters.LineWidth = (float)this.lineWidthInput.Value;

            this.lineOnClose.Parameters.LineStyle = (D2DDashStyle)beeUI.ComboItem.GetComboValue(this.lineOnClose.LineStyleComboBox, 0);

            this.lineOnClose.Parameters.DrawLastPriceLine = this.lineOnClose.DrawLastPriceLineCheckBox.Checked;
            this.lineOnClose.Parameters.LastPriceLineColor = D2DColor.FromGDIColor(this.lineOnClose.LastPriceColorButton.SelectedColor);
            this.lineOnClose.Parameters.LastPriceLineWidth = (float)this.lastPriceWidthInput.Value;
            this.lineOnClose.Parameters.LastPriceLineStyle = (D2DDashStyle)beeUI.ComboItem.GetComboValue(this.lineOnClose.LastPriceStyleComboBox, 2);

            return this.lineOnClose.Parameters;
        }

        /// <summary>
        /// Every last-price editor and its label follows the check box, while the check box and its
        /// own label stay enabled.
        /// </summary>
        private void OnDrawLastPriceLineChanged(object sender, EventArgs e)
        {
            this.lastPriceColorLabel.Enabled = this.lineOnClose.DrawLastPriceLineCheckBox.Checked;
            this.lineOnClose.LastPriceWidthLabel.Enabled = this.lineOnClose.DrawLastPriceLineCheckBox.Checked;
            this.lineOnClose.LastPriceStyleLabel.Enabled = this.lineOnClose.DrawLastPriceLineCheckBox.Checked;
            this.lineOnClose.LastPriceColorButton.Enabled = this.lineOnClose.DrawLastPriceLineCheckBox.Checked;

            this.lastPriceWidthInput.Enabled = this.lineOnClose.DrawLastPriceLineCheckBox.Checked;

            this.lineOnClose.LastPriceStyleComboBox.Enabled = this.lineOnClose.DrawLastPriceLineCheckBox.Checked;
        }

        /// <summary>
        /// Paints one dash-style item: a background fill, then a 2-pixel-high pattern inset 5
        /// pixels on each side. Item values are cast to D2DDashStyle, so each item must be a
        /// ComboItem holding a dash style.
        /// </summary>
        private void OnLineStyleDrawItem(object a, System.Windows.Forms.DrawItemEventArgs e)
        {
            // Declared outside the try so the finally block can dispose whichever brushes were
            // created before any failure.
            Brush backbrush = null;
            Brush brush = null;
            Brush selectedbackbrush = null;
            Brush forebrush = null;

            try
            {
                var combobox = a as ComboBoxEx;
                if (combobox == null) return;

                var idx = e.Index;
                // A negative index means there is no item to draw, so nothing is painted.
                if (idx < 0) return;

                var selecteditem = combobox.Items[idx] as beeUI.ComboItem;
                if (selecteditem == null) return;

                var value = (D2DDashStyle)selecteditem.Value;

                var colorParameters = StyleManager.MetroColorGeneratorParameters;
                var colorback = colorParameters.CanvasColor;
                var colorfore = ObjectPropertiesForm.InverseColor(colorback, 'd', 48);

                colorParameters = StyleManager.MetroColorGeneratorParameters;
                var colorselectedback = colorParameters.BaseColor;
                var colorselectedfore = ObjectPropertiesForm.InverseColor(colorselectedback, '͊', 798);

                backbrush = new SolidBrush(colorback);
                brush = new SolidBrush(colorfore);
                selectedbackbrush = new SolidBrush(colorselectedback);
                forebrush = new SolidBrush(colorselectedfore);

                // Selected items use the base colour as background and its derived colour for the
                // pattern; other items use the canvas pair.
                var selected = (e.State & System.Windows.Forms.DrawItemState.Selected) == System.Windows.Forms.DrawItemState.Selected;

                e.Graphics.FillRectangle(selected ? selectedbackbrush : backbrush, e.Bounds);

                Brush lineBrush = selected ? forebrush : brush;

                // Centres the 2-pixel line: with Top 0 and Height 16, y is 7 and the line covers
                // rows 7 and 8.
                var y = e.Bounds.Top + (e.Bounds.Height / 2) - 1;

                // Any dash style without a case below gets only the background.
                switch (value)
                {
                    case D2DDashStyle.Solid: // "___";
                        {
                            var x = e.Bounds.Left + 5;
                            var w = e.Bounds.Width - 10;
                            var h = 2;

                            e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, w, h));
                        }
                        break;
                    case D2DDashStyle.Dash: // "- - ";
                        {
                            var w = e.Bounds.Width - 10;
                            var x = e.Bounds.Left + 5;
                            var draw = true;

                            // Alternates an 8-pixel dash and a 4-pixel gap while at least 4 pixels
                            // remain. With Width 40, w starts at 30: dash (22 left), gap (18),
                            // dash (10), gap (6), then a last dash with 6 left, giving dashes at
                            // offsets 5, 17 and 29.
                            while (w >= 4)
                            {
                                if (draw)
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                    x += 8;
                                    w -= 8;
                                }
                                else
                                {
                                    x += 4;
                                    w -= 4;
                                }

                                draw = !draw;
                            }
                        }
                        break;
                    case D2DDashStyle.Dot: // "...";
                        {
                            var w = e.Bounds.Width - 10;
                            var x = e.Bounds.Left + 5;

                            // Each 6-pixel cell holds one 2x2 dot placed 4 pixels in. Width 40
                            // gives w 30 and five dots at offsets 9, 15, 21, 27 and 33.
                            while (w >= 6)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                                x += 6;
                                w -= 6;
                            }
                        }
                        break;
                    case D2DDashStyle.DashDot: // "- . ";
                        {
                            var w = e.Bounds.Width - 10;
                            var x = e.Bounds.Left + 5;
                            var draw = true;

                            // Cycles an 8-pixel dash and a 10-pixel cell with a dot at its fifth
                            // pixel; a step is taken only while at least 8 pixels remain.
                            while (w >= 8)
                            {
                                if (draw)
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                    x += 8;
                                    w -= 8;
                                }
                                else
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                                    x += 10;
                                    w -= 10;
                                }

                                draw = !draw;
                            }
                        }
                        break;
                    case D2DDashStyle.DashDotDot: // "- . .";
                        {
                            var w = e.Bounds.Width - 10;
                            var x = e.Bounds.Left + 5;
                            var draw = true;

                            // Like DashDot, but the gap cell is 16 pixels wide with dots at
                            // offsets 4 and 10.
                            while (w >= 8)
                            {
                                if (draw)
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                    x += 8;
                                    w -= 8;
                                }
                                else
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 6 + 4, y, 2, 2));
                                    x += 16;
                                    w -= 16;
                                }

                                draw = !draw;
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
                // Runs after both normal and failed drawing, releasing only the brushes that were
                // created.
                if (backbrush != null) backbrush.Dispose();
                if (brush != null) brush.Dispose();
                if (selectedbackbrush != null) selectedbackbrush.Dispose();
                if (forebrush != null) forebrush.Dispose();
            }
        }

        /// <summary>
        /// When disposing, releases lineOnClose.Components before the base class disposes the
        /// panel.
        /// </summary>
        protected override void Dispose(bool a)
        {
            if (a)
            {
                if (this.lineOnClose.Components != null) this.lineOnClose.Components.Dispose();
            }

            base.Dispose(a);
        }

        /// <summary>
        /// Builds the controls and places them in a table with labels in column 1 and editors in
        /// column 3, rows 0 to 9, each spanning two columns. Text and sizes come from resource
        /// keys. Layout is suspended until everything is added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LineOnCloseSettingsForm));
            this.headerPanel = new DevComponents.DotNetBar.PanelEx();
            this.lineOnClose.Table = new beeUI.beeTableLayoutPanel();
            this.lineOnClose.DrawingModeLabel = new System.Windows.Forms.Label();
            this.lineColorLabel = new System.Windows.Forms.Label();
            this.lineOnClose.UpColorLabel = new System.Windows.Forms.Label();
            this.downColorLabel = new System.Windows.Forms.Label();
            this.lineOnClose.LineWidthLabel = new System.Windows.Forms.Label();
            this.lineStyleLabel = new System.Windows.Forms.Label();
            this.lineOnClose.DrawLastPriceLineLabel = new System.Windows.Forms.Label();
            this.lastPriceColorLabel = new System.Windows.Forms.Label();
            this.lineOnClose.LastPriceWidthLabel = new System.Windows.Forms.Label();
            this.lineOnClose.LastPriceStyleLabel = new System.Windows.Forms.Label();
            this.OverlayStyleComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.OverlayFillColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.upColorButton = new ColorPickerButton();
            this.downColorButton = new ColorPickerButton();
            this.lineWidthInput = new DevComponents.Editors.IntegerInput();
            this.lineOnClose.LineStyleComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lineOnClose.DrawLastPriceLineCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lineOnClose.LastPriceColorButton = new ColorPickerButton();
            this.lastPriceWidthInput = new DevComponents.Editors.IntegerInput();
            this.lineOnClose.LastPriceStyleComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.headerPanel.SuspendLayout();
            this.lineOnClose.Table.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lineWidthInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastPriceWidthInput)).BeginInit();
            this.SuspendLayout();
            // 
            // headerPanel
            // 
            this.headerPanel.CanvasColor = System.Drawing.Color.Empty;
            this.headerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.headerPanel.Controls.Add(this.lineOnClose.Table);
            this.headerPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.headerPanel, "panelExEntryHeader");
            this.headerPanel.Name = "panelExEntryHeader";
            this.headerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.headerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.headerPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.headerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.headerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.headerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.headerPanel.Style.GradientAngle = 90;
            // 
            // Table
            // 
            resources.ApplyResources(this.lineOnClose.Table, "tableLayoutPanel1");
            this.lineOnClose.Table.Controls.Add(this.lineOnClose.DrawingModeLabel, 1, 0);
            this.lineOnClose.Table.Controls.Add(this.lineColorLabel, 1, 1);
            this.lineOnClose.Table.Controls.Add(this.lineOnClose.UpColorLabel, 1, 2);
            this.lineOnClose.Table.Controls.Add(this.downColorLabel, 1, 3);
            this.lineOnClose.Table.Controls.Add(this.lineOnClose.LineWidthLabel, 1, 4);
            this.lineOnClose.Table.Controls.Add(this.lineStyleLabel, 1, 5);
            this.lineOnClose.Table.Controls.Add(this.lineOnClose.DrawLastPriceLineLabel, 1, 6);
            this.lineOnClose.Table.Controls.Add(this.lastPriceColorLabel, 1, 7);
            this.lineOnClose.Table.Controls.Add(this.lineOnClose.LastPriceWidthLabel, 1, 8);
            this.lineOnClose.Table.Controls.Add(this.lineOnClose.LastPriceStyleLabel, 1, 9);
            this.lineOnClose.Table.Controls.Add(this.OverlayStyleComboBox, 3, 0);
            this.lineOnClose.Table.Controls.Add(this.OverlayFillColorButton, 3, 1);
            this.lineOnClose.Table.Controls.Add(this.upColorButton, 3, 2);
            this.lineOnClose.Table.Controls.Add(this.downColorButton, 3, 3);
            this.lineOnClose.Table.Controls.Add(this.lineWidthInput, 3, 4);
            this.lineOnClose.Table.Controls.Add(this.lineOnClose.LineStyleComboBox, 3, 5);
            this.lineOnClose.Table.Controls.Add(this.lineOnClose.DrawLastPriceLineCheckBox, 3, 6);
            this.lineOnClose.Table.Controls.Add(this.lineOnClose.LastPriceColorButton, 3, 7);
            this.lineOnClose.Table.Controls.Add(this.lastPriceWidthInput, 3, 8);
            this.lineOnClose.Table.Controls.Add(this.lineOnClose.LastPriceStyleComboBox, 3, 9);
            this.lineOnClose.Table.Name = "tableLayoutPanel1";
            // 
            // DrawingModeLabel
            // 
            resources.ApplyResources(this.lineOnClose.DrawingModeLabel, "ႰႤ.Ⴍ");
            this.lineOnClose.Table.SetColumnSpan(this.lineOnClose.DrawingModeLabel, 2);
            this.lineOnClose.DrawingModeLabel.Name = "ႰႤ.Ⴍ";
            // 
            // lineColorLabel
            // 
            resources.ApplyResources(this.lineColorLabel, "Ⴗ");
            this.lineOnClose.Table.SetColumnSpan(this.lineColorLabel, 2);
            this.lineColorLabel.Name = "Ⴗ";
            // 
            // UpColorLabel
            // 
            resources.ApplyResources(this.lineOnClose.UpColorLabel, "ႰႤ.Ⴐ");
            this.lineOnClose.Table.SetColumnSpan(this.lineOnClose.UpColorLabel, 2);
            this.lineOnClose.UpColorLabel.Name = "ႰႤ.Ⴐ";
            // 
            // downColorLabel
            // 
            resources.ApplyResources(this.downColorLabel, "Ⴍ");
            this.lineOnClose.Table.SetColumnSpan(this.downColorLabel, 2);
            this.downColorLabel.Name = "Ⴍ";
            // 
            // LineWidthLabel
            // 
            resources.ApplyResources(this.lineOnClose.LineWidthLabel, "ႰႤ.Ⴓ");
            this.lineOnClose.Table.SetColumnSpan(this.lineOnClose.LineWidthLabel, 2);
            this.lineOnClose.LineWidthLabel.Name = "ႰႤ.Ⴓ";
            // 
            // lineStyleLabel
            // 
            resources.ApplyResources(this.lineStyleLabel, "Ⴜ");
            this.lineOnClose.Table.SetColumnSpan(this.lineStyleLabel, 2);
            this.lineStyleLabel.Name = "Ⴜ";
            // 
            // DrawLastPriceLineLabel
            // 
            resources.ApplyResources(this.lineOnClose.DrawLastPriceLineLabel, "ႰႤ.Ⴗ");
            this.lineOnClose.Table.SetColumnSpan(this.lineOnClose.DrawLastPriceLineLabel, 2);
            this.lineOnClose.DrawLastPriceLineLabel.Name = "ႰႤ.Ⴗ";
            // 
            // lastPriceColorLabel
            // 
            resources.ApplyResources(this.lastPriceColorLabel, "ႨႨ");
            this.lineOnClose.Table.SetColumnSpan(this.lastPriceColorLabel, 2);
            this.lastPriceColorLabel.Name = "ႨႨ";
            // 
            // LastPriceWidthLabel
            // 
            resources.ApplyResources(this.lineOnClose.LastPriceWidthLabel, "ႰႤ.Ⴅ");
            this.lineOnClose.Table.SetColumnSpan(this.lineOnClose.LastPriceWidthLabel, 2);
            this.lineOnClose.LastPriceWidthLabel.Name = "ႰႤ.Ⴅ";
            // 
            // LastPriceStyleLabel
            // 
            resources.ApplyResources(this.lineOnClose.LastPriceStyleLabel, "ႰႤ.Ⴈ");
            this.lineOnClose.Table.SetColumnSpan(this.lineOnClose.LastPriceStyleLabel, 2);
            this.lineOnClose.LastPriceStyleLabel.Name = "ႰႤ.Ⴈ";
            // 
            // OverlayStyleComboBox
            // 
            this.lineOnClose.Table.SetColumnSpan(this.OverlayStyleComboBox, 2);
            this.OverlayStyleComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.OverlayStyleComboBox, "ႨႤ");
            this.OverlayStyleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.OverlayStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.OverlayStyleComboBox.FormattingEnabled = true;
            this.OverlayStyleComboBox.Name = "ႨႤ";
            this.OverlayStyleComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // OverlayFillColorButton
            // 
            this.OverlayFillColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.OverlayFillColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.OverlayFillColorButton, "hl");
            this.OverlayFillColorButton.Image = (System.Drawing.Image)resources.GetObject("hl.Image");
            this.OverlayFillColorButton.Name = "hl";
            this.OverlayFillColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.OverlayFillColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // upColorButton
            // 
            this.upColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.upColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.upColorButton, "ႨႳ");
            this.upColorButton.Image = (System.Drawing.Image)resources.GetObject("ႨႳ.Image");
            this.upColorButton.Name = "ႨႳ";
            this.upColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.upColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // downColorButton
            // 
            this.downColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.downColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.downColorButton, "ႨႭ");
            this.downColorButton.Image = (System.Drawing.Image)resources.GetObject("ႨႭ.Image");
            this.downColorButton.Name = "ႨႭ";
            this.downColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.downColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lineWidthInput
            // 
            this.lineWidthInput.AllowEmptyState = false;
            this.lineWidthInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.lineWidthInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lineWidthInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.lineOnClose.Table.SetColumnSpan(this.lineWidthInput, 2);
            resources.ApplyResources(this.lineWidthInput, "ႨႰ");
            this.lineWidthInput.MinValue = 1;
            this.lineWidthInput.Name = "ႨႰ";
            this.lineWidthInput.ShowUpDown = true;
            this.lineWidthInput.Value = 1;
            // 
            // LineStyleComboBox
            // 
            this.lineOnClose.Table.SetColumnSpan(this.lineOnClose.LineStyleComboBox, 2);
            this.lineOnClose.LineStyleComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.lineOnClose.LineStyleComboBox, "ႰႤ.Ⴜ");
            this.lineOnClose.LineStyleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lineOnClose.LineStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lineOnClose.LineStyleComboBox.FormattingEnabled = true;
            this.lineOnClose.LineStyleComboBox.Name = "ႰႤ.Ⴜ";
            this.lineOnClose.LineStyleComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // DrawLastPriceLineCheckBox
            // 
            this.lineOnClose.DrawLastPriceLineCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lineOnClose.DrawLastPriceLineCheckBox, "ႰႤ.ႠႣ");
            this.lineOnClose.DrawLastPriceLineCheckBox.Name = "ႰႤ.ႠႣ";
            this.lineOnClose.DrawLastPriceLineCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // LastPriceColorButton
            // 
            this.lineOnClose.LastPriceColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.lineOnClose.LastPriceColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.lineOnClose.LastPriceColorButton, "ႰႤ.ႠႠ");
            this.lineOnClose.LastPriceColorButton.Image = (System.Drawing.Image)resources.GetObject("ႰႤ.ႠႠ.Image");
            this.lineOnClose.LastPriceColorButton.Name = "ႰႤ.ႠႠ";
            this.lineOnClose.LastPriceColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.lineOnClose.LastPriceColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lastPriceWidthInput
            // 
            this.lastPriceWidthInput.AllowEmptyState = false;
            this.lastPriceWidthInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.lastPriceWidthInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lastPriceWidthInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.lineOnClose.Table.SetColumnSpan(this.lastPriceWidthInput, 2);
            resources.ApplyResources(this.lastPriceWidthInput, "ႣႣ");
            this.lastPriceWidthInput.MinValue = 1;
            this.lastPriceWidthInput.Name = "ႣႣ";
            this.lastPriceWidthInput.ShowUpDown = true;
            this.lastPriceWidthInput.Value = 1;
            // 
            // LastPriceStyleComboBox
            // 
            this.lineOnClose.Table.SetColumnSpan(this.lineOnClose.LastPriceStyleComboBox, 2);
            this.lineOnClose.LastPriceStyleComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.lineOnClose.LastPriceStyleComboBox, "ႰႤ.ႠႤ");
            this.lineOnClose.LastPriceStyleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lineOnClose.LastPriceStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lineOnClose.LastPriceStyleComboBox.FormattingEnabled = true;
            this.lineOnClose.LastPriceStyleComboBox.Name = "ႰႤ.ႠႤ";
            this.lineOnClose.LastPriceStyleComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // LineOnCloseSettingsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.headerPanel);
            this.Name = "LineOnCloseSettings";
            this.headerPanel.ResumeLayout(false);
            this.lineOnClose.Table.ResumeLayout(false);
            this.lineOnClose.Table.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lineWidthInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastPriceWidthInput)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Calls SetDisplayFormat on a only when c XOR e equals 66; otherwise it does nothing.
        /// </summary>
        internal static void ApplyDisplayFormat<T0>(T0 a, short c, short e) where T0 : beeUI.beeDoubleInput
        {
            switch ((int)(c ^ e) - 66)
            {
                case 0:
                    a.SetDisplayFormat();
                    break;
            }
        }

        /// <summary>
        /// Returns the parameters' BorderColor when c XOR e equals 76, and the default D2DColor
        /// otherwise.
        /// </summary>
        internal static D2DColor ComputeBorderColor<T0>(T0 a, short c, int e) where T0 : StockChartDX.ThreeLineBreakParameters
        {
            switch ((int)(c ^ e) - 76)
            {
                case 0:
                    return ((StockChartDX.ThreeLineBreakParameters)a).BorderColor;

                default:
                    return default(D2DColor);
            }
        }

        /// <summary>
        /// Assigns c as the template's OrdersSymbol only when m XOR e equals 45.
        /// </summary>
        internal static void AssignOrdersSymbol<T0, T1>(T0 a, T1 c, short e, short m) where T0 : miraFen.ChartTemplate where T1 : SymbolSelection
        {
            switch ((int)(m ^ e) - 45)
            {
                case 0:
                    a.OrdersSymbol = (SymbolSelection)c;
                    break;
            }
        }

        /// <summary>
        /// Subscribes c to the control's MouseDown event only when e XOR m equals 61; T0 plays no
        /// part.
        /// </summary>
        internal static void AddMouseDownHandler<T0, T1>(T1 a, System.Windows.Forms.MouseEventHandler c, short e, int m) where T1 : System.Windows.Forms.Control
        {
            switch ((int)(e ^ m) - 61)
            {
                case 0:
                    ((System.Windows.Forms.Control)a).MouseDown += c;
                    break;
            }
        }

        /// <summary>
        /// Subscribes c to the control's MouseMove event only when the character code of e XOR m
        /// equals 12.
        /// </summary>
        internal static void AddMouseMoveHandler<T0, T1>(T1 a, System.Windows.Forms.MouseEventHandler c, char e, int m) where T1 : System.Windows.Forms.Control
        {
            switch ((int)(m ^ e) - 12)
            {
                case 0:
                    ((System.Windows.Forms.Control)a).MouseMove += (System.Windows.Forms.MouseEventHandler)c;
                    break;
            }
        }

        /// <summary>
        /// Returns ExtendedMessage for the exception with c passed through when m XOR e equals 50,
        /// and null otherwise.
        /// </summary>
        internal static string GetExceptionMessage<T0>(T0 a, int c, short e, int m) where T0 : System.Exception
        {
            switch ((int)(m ^ e) - 50)
            {
                case 0:
                    return calneVo.Extensions.ExtendedMessage((System.Exception)a, c);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Blocks the calling thread for a milliseconds only when the code of c XOR e equals 48.
        /// </summary>
        internal static void Pause(int a, char c, int e)
        {
            switch ((int)((int)c ^ e) - 48)
            {
                case 0:
                    System.Threading.Thread.Sleep(a);
                    break;
            }
        }

        /// <summary>
        /// Returns the area parameters' LineStyle when c XOR e equals 103, and the default dash
        /// style otherwise.
        /// </summary>
        internal static D2DDashStyle GetLineStyle<T0>(T0 a, short c, int e) where T0 : AreaParameters
        {
            switch ((int)(c ^ e) - 103)
            {
                case 0:
                    return ((AreaParameters)a).LineStyle;

                default:
                    return default(D2DDashStyle);
            }
        }

        /// <summary>
        /// When the two character codes XOR to 39, calls ConnectToRoom with c cast to string; that
        /// cast throws InvalidCastException if c is not a string.
        /// </summary>
        internal static void ConnectRoom<T0, T1>(T0 a, T1 c, char e, char m) where T0 : TradingRoom.ControllerItem where T1 : class
        {
            switch ((int)(e ^ m) - 39)
            {
                case 0:
                    TradingRoom.TradingRoom.ConnectToRoom((TradingRoom.ControllerItem)a, (string)(object)c);
                    break;
            }
        }

        internal static void ApplyTimeFrame<T0>(T0 a, Periodicity c, int e, bool m, char p, short @as) where T0 : StockChartDX.Headers.CtlHisoricalSeriesHeader
        {
            switch ((int)((int)p ^ (int)@as) - 13)
            {
                case 0:
                    ((StockChartDX.Headers.CtlHisoricalSeriesHeader)a).SetTimeFrame(c, e, m);
                    break;
            }
        }

        /// <summary>
        /// Returns the scale's MinPin when c XOR e equals 104, and null otherwise.
        /// </summary>
        internal static DevComponents.Instrumentation.GaugePin GetMinPin<T0>(T0 a, short c, int e) where T0 : DevComponents.Instrumentation.GaugeScale
        {
            switch ((int)(c ^ e) - 104)
            {
                case 0:
                    return ((DevComponents.Instrumentation.GaugeScale)a).MinPin;

                default:
                    return null;
            }
        }

        /// <summary>
        /// When the codes XOR to 115, casts the connection to SQLiteConnection and disposes it; the
        /// cast throws for any other connection type.
        /// </summary>
        internal static void DisposeConnection<T0>(T0 a, char c, short e) where T0 : System.Data.Common.DbConnection
        {
            switch ((int)((int)c ^ (int)e) - 115)
            {
                case 0:
                    ((System.Data.SQLite.SQLiteConnection)(object)a).Dispose();
                    break;
            }
        }

        /// <summary>
        /// Writes c as a 4-byte integer through BinaryWriter.Write(int) only when e XOR m equals
        /// 103.
        /// </summary>
        internal static void WriteValue<T0>(T0 a, int c, int e, short m) where T0 : System.IO.BinaryWriter
        {
            switch ((int)((int)e ^ (int)m) - 103)
            {
                case 0:
                    a.Write(c);
                    break;
            }
        }

        /// <summary>
        /// Passes the reader and stream to LoadSave.Read only when m XOR e equals 119.
        /// </summary>
        internal static void ReadRecord<T0, T1>(T1 a, T0 c, short e, char m) where T0 : System.IO.MemoryStream where T1 : System.IO.BinaryReader
        {
            switch ((int)((int)m ^ (int)e) - 119)
            {
                case 0:
                    calneVo.LoadSave.Read((System.IO.BinaryReader)a, (System.IO.MemoryStream)c);
                    break;
            }
        }
    }
}

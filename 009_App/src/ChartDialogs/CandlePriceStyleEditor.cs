/*
 * Edits the look of candle charts: up and down fill colors, a shadow color, optional outline
 * colors, and an optional last-price line with its own color, width and dash style.
 * ApplyStyleParameters copies a CandlesParameters object into the controls. The StyleParameters
 * getter calls GetParameterValue, which writes the controls back into designer.ChartParameters and
 * returns it, or returns null while that is null. So the setter must run before the getter gives a
 * result. Two checkbox handlers switch their dependent controls on and off, and an owner-drawn
 * handler draws a preview of each dash style in the combo box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using StockChartDX;
using unvell.D2DLib;

namespace ChartDialogs
{
    /// <summary>
    /// Panel for the candle price style; the base class gets the symbol, and PriceStyle is fixed to
    /// psCandleChart.
    /// </summary>
    sealed class CandlePriceStyleEditor : PriceStylePanel
    {
        #region Constructors
        /// <summary>
        /// The designer object must exist before InitializeComponent runs, because
        /// InitializeComponent stores new controls into its members; in the other order those
        /// assignments would throw NullReferenceException.
        /// </summary>
        public CandlePriceStyleEditor(DataFeed.SymbolSelection symbol)
            : base(symbol)
        {
            designer = new ChartGroupPickerForm.DesignerControls();
            InitializeComponent();
            PriceStyle = StockChartDX.PriceStyleEnum.psCandleChart;

            // Fills the combo box exposed as designer.SourceComboBox with the dash styles from
            // GetAvailableItems(false); each item's value is the D2DDashStyle cast to int, which
            // GetParameterValue and the DrawItem handler cast back.
            this.designer.SourceComboBox.Items.Clear();
            foreach (System.Collections.Generic.KeyValuePair<string, unvell.D2DLib.D2DDashStyle> kv in unvell.D2DLib.D2DDashStyleExtensions.GetAvailableItems(false))
            {
                ChartGroupForm.AddComboItems(this.designer.SourceComboBox, kv.Key, (int)kv.Value, 549, 599);
            }

            // Starting selection only; ApplyStyleParameters later selects the stored
            // LastPriceLineStyle.
            this.designer.SourceComboBox.SelectedIndex = 2;

            // Handlers are attached in code rather than in InitializeComponent, so they are live
            // for both user clicks and the Checked assignments made in ApplyStyleParameters.
            this.designer.EnableCheckBox.CheckedChanged += new System.EventHandler(cbLastPriceLineEnabled_CheckedChanged);
            this.designer.SourceComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(cbLastPriceLineStyle_DrawItem);
            this.designer.OutlineCheckBox.CheckedChanged += new System.EventHandler(cbDrawOutlines_CheckedChanged);
        }
        #endregion

        #region Properties
        public override StockChartDX.PriceStyleParameters StyleParameters
        {
            get
            {
                return GetParameterValue();
            }
            set
            {
                // Values that are not CandlesParameters, including null, are ignored, so the
                // controls and designer.ChartParameters keep what they held before.
                StockChartDX.CandlesParameters candlesParameters = value as StockChartDX.CandlesParameters;

                if (candlesParameters is StockChartDX.CandlesParameters)
                {
                    this.designer.ChartParameters = candlesParameters;
                    ApplyStyleParameters(candlesParameters);
                }
            }
        }
        #endregion

        #region Methods
        public override void ApplyStyleParameters(StockChartDX.PriceStyleParameters priceStyleParameter)
        {
            // Any other parameter type leaves every control unchanged.
            StockChartDX.CandlesParameters candlesParameters = priceStyleParameter as StockChartDX.CandlesParameters;

            if (candlesParameters == null)
            {
                return;
            }

            this.designer.UpColorButton.SelectedColor = candlesParameters.UpColor.ToGDIColor();
            this.designer.DownColorButton.SelectedColor = candlesParameters.DownColor.ToGDIColor();
            this.BackgroundColorButton.SelectedColor = candlesParameters.ShadowColor.ToGDIColor();
            this.designer.OutlineCheckBox.Checked = candlesParameters.DrawOutlines;
            this.clrUpOutline.SelectedColor = candlesParameters.UpOutlineColor.ToGDIColor();
            this.clrDownOutline.SelectedColor = candlesParameters.DownOutlineColor.ToGDIColor();

            // 最新价画线
            this.designer.EnableCheckBox.Checked = candlesParameters.DrawLastPriceLine;
            this.clrLastPriceLineColor.SelectedColor = candlesParameters.LastPriceLineColor.ToGDIColor();
            // Rounds the float width and clamps it to at least 1, matching MinValue on the input:
            // 2.6 becomes 3, and 0.4 rounds to 0 and is raised to 1. Math.Round rounds halves to
            // even, so 2.5 becomes 2.
            this.niLastPriceLineWidth.Value = System.Math.Max((int)System.Math.Round((double)candlesParameters.LastPriceLineWidth), 1);
            beeUI.ComboItem.SetComboItem(this.designer.SourceComboBox, (int)candlesParameters.LastPriceLineStyle);

            // Setting Checked to the value it already has raises no CheckedChanged, so both
            // handlers are called here directly so the enabled state matches the loaded values.
            cbDrawOutlines_CheckedChanged(this, System.EventArgs.Empty);
            cbLastPriceLineEnabled_CheckedChanged(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Copies every control value into designer.ChartParameters and returns that object; this
        /// is the reverse of ApplyStyleParameters, field for field.
        /// </summary>
        StockChartDX.CandlesParameters GetParameterValue()
        {
            if (this.designer.ChartParameters == null)
            {
                return null;
            }

            this.designer.ChartParameters.UpColor = unvell.D2DLib.D2DColor.FromGDIColor(this.designer.UpColorButton.SelectedColor);
            this.designer.ChartParameters.DownColor = unvell.D2DLib.D2DColor.FromGDIColor(this.designer.DownColorButton.SelectedColor);
            this.designer.ChartParameters.ShadowColor = unvell.D2DLib.D2DColor.FromGDIColor(this.BackgroundColorButton.SelectedColor);
            this.designer.ChartParameters.DrawOutlines = this.designer.OutlineCheckBox.Checked;
            this.designer.ChartParameters.UpOutlineColor = unvell.D2DLib.D2DColor.FromGDIColor(this.clrUpOutline.SelectedColor);
            this.designer.ChartParameters.DownOutlineColor = unvell.D2DLib.D2DColor.FromGDIColor(this.clrDownOutline.SelectedColor);

            // 最新价画线
            this.designer.ChartParameters.DrawLastPriceLine = this.designer.EnableCheckBox.Checked;
            this.designer.ChartParameters.LastPriceLineColor = unvell.D2DLib.D2DColor.FromGDIColor(this.clrLastPriceLineColor.SelectedColor);
            // The integer width becomes a float, so 3 becomes 3.0f; fractional widths read in by
            // ApplyStyleParameters come back rounded.
            this.designer.ChartParameters.LastPriceLineWidth = (float)this.niLastPriceLineWidth.Value;
            // Reads the selected item's int value and casts it back to D2DDashStyle, the reverse
            // of the int cast used when the items were added.
            this.designer.ChartParameters.LastPriceLineStyle = (unvell.D2DLib.D2DDashStyle)beeUI.ComboItem.GetComboValue(this.designer.SourceComboBox, 2);

            return this.designer.ChartParameters;
        }

        /// <summary>
        /// Disabling only greys out the last-price color, width and style controls; their values
        /// are kept and GetParameterValue still reads them.
        /// </summary>
        void cbLastPriceLineEnabled_CheckedChanged(object sender, System.EventArgs e)
        {
            this.lblLastPriceLineColor.Enabled = this.designer.EnableCheckBox.Checked;
            this.lblLastPriceLineWidth.Enabled = this.designer.EnableCheckBox.Checked;
            this.lblLastPriceLineStyle.Enabled = this.designer.EnableCheckBox.Checked;

            this.clrLastPriceLineColor.Enabled = this.designer.EnableCheckBox.Checked;
            this.niLastPriceLineWidth.Enabled = this.designer.EnableCheckBox.Checked;
            this.designer.SourceComboBox.Enabled = this.designer.EnableCheckBox.Checked;
        }

        /// <summary>
        /// Draws each combo item as a preview line of its dash style instead of text; it runs
        /// because InitializeComponent sets DrawMode to OwnerDrawFixed.
        /// </summary>
        private void cbLastPriceLineStyle_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            // Brushes are declared outside the try so the finally block can dispose of whichever
            // ones were created before a return or an exception.
            System.Drawing.SolidBrush backBrush = null;
            System.Drawing.SolidBrush foreBrush = null;
            System.Drawing.SolidBrush selectedBrush = null;
            System.Drawing.SolidBrush selectedForeBrush = null;

            try
            {
                DevComponents.DotNetBar.Controls.ComboBoxEx comboBox = sender as DevComponents.DotNetBar.Controls.ComboBoxEx;

                // WinForms can ask for a draw with index -1 when there is no item, for example
                // with an empty selection; nothing is drawn then.
                if (comboBox == null || e.Index < 0)
                {
                    return;
                }

                beeUI.ComboItem item = comboBox.Items[e.Index] as beeUI.ComboItem;

                if (item == null)
                {
                    return;
                }

                unvell.D2DLib.D2DDashStyle style = (unvell.D2DLib.D2DDashStyle)item.Value;

                // 设置画刷
                DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters colors = StyleManager.MetroColorGeneratorParameters;
                // Background and line colors come from the current Metro color parameters of the
                // StyleManager, and each foreground color is derived from its background with
                // InverseColor.
                System.Drawing.Color canvasColor = colors.CanvasColor;
                System.Drawing.Color canvasForeColor = ObjectPropertiesForm.InverseColor(canvasColor, 'º', 238);
                colors = StyleManager.MetroColorGeneratorParameters;
                System.Drawing.Color baseColor = colors.BaseColor;
                System.Drawing.Color baseForeColor = ObjectPropertiesForm.InverseColor(baseColor, 'Ɔ', 466);

                backBrush = new System.Drawing.SolidBrush(canvasColor);
                foreBrush = new System.Drawing.SolidBrush(canvasForeColor);
                selectedBrush = new System.Drawing.SolidBrush(baseColor);
                selectedForeBrush = new System.Drawing.SolidBrush(baseForeColor);

                bool selected = (e.State & System.Windows.Forms.DrawItemState.Selected) == System.Windows.Forms.DrawItemState.Selected;

                // Selected items get the base-color background and line brush; all others use the
                // canvas colors.
                e.Graphics.FillRectangle(selected ? selectedBrush : backBrush, e.Bounds);

                System.Drawing.Brush lineBrush = selected ? selectedForeBrush : foreBrush;

                // The preview is inset 5 px on each side and is a 2 px high bar centred
                // vertically: with bounds at top 0, height 20 and width 100, y is 9 and remaining
                // is 90.
                int x = e.Bounds.Left + 5;
                int y = e.Bounds.Top + e.Bounds.Height / 2 - 1;
                int remaining = e.Bounds.Width - 10;
                bool dash = true;

                switch (style)
                {
                    // Alternates an 8 px dash with a 4 px gap. With 90 px, seven dash-and-gap
                    // pairs use 84 px, then one more dash starts with 6 px left and the loop
                    // stops.
                    case unvell.D2DLib.D2DDashStyle.Dash:
                        while (remaining >= 4)
                        {
                            if (dash)
                            {
                                e.Graphics.FillRectangle(lineBrush, new System.Drawing.Rectangle(x, y, 8, 2));
                                x += 8;
                                remaining -= 8;
                            }
                            else
                            {
                                x += 4;
                                remaining -= 4;
                            }

                            dash = !dash;
                        }
                        break;
                    // Each 6 px cell holds a 2 px dot at offset 4, so 90 px gives 15 dots.
                    case unvell.D2DLib.D2DDashStyle.Dot:
                        while (remaining >= 6)
                        {
                            e.Graphics.FillRectangle(lineBrush, new System.Drawing.Rectangle(x + 4, y, 2, 2));
                            x += 6;
                            remaining -= 6;
                        }
                        break;
                    // An 8 px dash, then a 10 px cell with a 2 px dot at offset 4 (4 px gap, dot,
                    // 4 px gap), giving an 18 px repeat.
                    case unvell.D2DLib.D2DDashStyle.DashDot:
                        while (remaining >= 8)
                        {
                            if (dash)
                            {
                                e.Graphics.FillRectangle(lineBrush, new System.Drawing.Rectangle(x, y, 8, 2));
                                x += 8;
                                remaining -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(lineBrush, new System.Drawing.Rectangle(x + 4, y, 2, 2));
                                x += 10;
                                remaining -= 10;
                            }

                            dash = !dash;
                        }
                        break;
                    // An 8 px dash, then a 16 px cell with dots at offsets 4 and 10, giving a 24
                    // px repeat.
                    case unvell.D2DLib.D2DDashStyle.DashDotDot:
                        while (remaining >= 8)
                        {
                            if (dash)
                            {
                                e.Graphics.FillRectangle(lineBrush, new System.Drawing.Rectangle(x, y, 8, 2));
                                x += 8;
                                remaining -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(lineBrush, new System.Drawing.Rectangle(x + 4, y, 2, 2));
                                e.Graphics.FillRectangle(lineBrush, new System.Drawing.Rectangle(x + 10, y, 2, 2));
                                x += 16;
                                remaining -= 16;
                            }

                            dash = !dash;
                        }
                        break;
                    // Solid and any style without its own case draw one bar across the whole
                    // remaining width.
                    case unvell.D2DLib.D2DDashStyle.Solid:
                    default:
                        e.Graphics.FillRectangle(lineBrush, new System.Drawing.Rectangle(x, y, remaining, 2));
                        break;
                }
            }
            catch
            {
            }
            finally
            {
                // Disposes each GDI+ brush that was created, on every exit path, whether it
                // returns early, finishes, or hits an exception.
                if (backBrush != null)
                {
                    backBrush.Dispose();
                }

                if (foreBrush != null)
                {
                    foreBrush.Dispose();
                }

                if (selectedBrush != null)
                {
                    selectedBrush.Dispose();
                }

                if (selectedForeBrush != null)
                {
                    selectedForeBrush.Dispose();
                }
            }
        }

        /// <summary>
        /// Enables or disables the two outline color pickers together with the labels HintLabel and
        /// lblUpOutline; their colors are still saved when disabled.
        /// </summary>
        private void cbDrawOutlines_CheckedChanged(object sender, System.EventArgs e)
        {
            this.designer.HintLabel.Enabled = this.designer.OutlineCheckBox.Checked;
            this.lblUpOutline.Enabled = this.designer.OutlineCheckBox.Checked;

            this.clrDownOutline.Enabled = this.designer.OutlineCheckBox.Checked;
            this.clrUpOutline.Enabled = this.designer.OutlineCheckBox.Checked;
        }

        /// <summary>
        /// Disposes the component container held in designer when disposing, then lets the base
        /// class release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.designer.Components != null)
            {
                this.designer.Components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a table layout with captions in column 1, spanning two columns, and editors in
        /// column 3. Rows 0 to 5 hold the candle colors and outline settings, and rows 7 to 10 hold
        /// the last-price line settings. Texts, sizes and images come from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CandlePriceStyleEditor));

            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.lblLastPriceLineEnabled = new System.Windows.Forms.Label();
            this.lblLastPriceLineColor = new System.Windows.Forms.Label();
            this.lblLastPriceLineWidth = new System.Windows.Forms.Label();
            this.lblLastPriceLineStyle = new System.Windows.Forms.Label();
            this.designer.EnableCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.clrLastPriceLineColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.niLastPriceLineWidth = new DevComponents.Editors.IntegerInput();
            this.designer.SourceComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.designer.TitleLabel = new System.Windows.Forms.Label();
            this.designer.ValueLabel = new System.Windows.Forms.Label();
            this.designer.CaptionLabel = new System.Windows.Forms.Label();
            this.lblDrawOutlines = new System.Windows.Forms.Label();
            this.lblUpOutline = new System.Windows.Forms.Label();
            this.designer.HintLabel = new System.Windows.Forms.Label();
            this.designer.UpColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.designer.DownColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.BackgroundColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.designer.OutlineCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.clrUpOutline = new DevComponents.DotNetBar.ColorPickerButton();
            this.clrDownOutline = new DevComponents.DotNetBar.ColorPickerButton();

            this.panelEx1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.niLastPriceLineWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tableLayoutPanel1);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblLastPriceLineEnabled, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblLastPriceLineColor, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblLastPriceLineWidth, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.lblLastPriceLineStyle, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.designer.EnableCheckBox, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this.clrLastPriceLineColor, 3, 8);
            this.tableLayoutPanel1.Controls.Add(this.niLastPriceLineWidth, 3, 9);
            this.tableLayoutPanel1.Controls.Add(this.designer.SourceComboBox, 3, 10);
            this.tableLayoutPanel1.Controls.Add(this.designer.TitleLabel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.designer.ValueLabel, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.designer.CaptionLabel, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblDrawOutlines, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblUpOutline, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.designer.HintLabel, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.designer.UpColorButton, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.designer.DownColorButton, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.BackgroundColorButton, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.designer.OutlineCheckBox, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.clrUpOutline, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.clrDownOutline, 3, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblLastPriceLineEnabled
            // 
            resources.ApplyResources(this.lblLastPriceLineEnabled, "lblLastPriceLineEnabled");
            this.tableLayoutPanel1.SetColumnSpan(this.lblLastPriceLineEnabled, 2);
            this.lblLastPriceLineEnabled.Name = "lblLastPriceLineEnabled";
            // 
            // lblLastPriceLineColor
            // 
            resources.ApplyResources(this.lblLastPriceLineColor, "lblLastPriceLineColor");
            this.tableLayoutPanel1.SetColumnSpan(this.lblLastPriceLineColor, 2);
            this.lblLastPriceLineColor.Name = "lblLastPriceLineColor";
            // 
            // lblLastPriceLineWidth
            // 
            resources.ApplyResources(this.lblLastPriceLineWidth, "lblLastPriceLineWidth");
            this.tableLayoutPanel1.SetColumnSpan(this.lblLastPriceLineWidth, 2);
            this.lblLastPriceLineWidth.Name = "lblLastPriceLineWidth";
            // 
            // lblLastPriceLineStyle
            // 
            resources.ApplyResources(this.lblLastPriceLineStyle, "lblLastPriceLineStyle");
            this.tableLayoutPanel1.SetColumnSpan(this.lblLastPriceLineStyle, 2);
            this.lblLastPriceLineStyle.Name = "lblLastPriceLineStyle";
            // 
            // cbLastPriceLineEnabled
            // 
            this.designer.EnableCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.designer.EnableCheckBox, "cbLastPriceLineEnabled");
            this.designer.EnableCheckBox.Name = "cbLastPriceLineEnabled";
            this.designer.EnableCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // clrLastPriceLineColor
            // 
            this.clrLastPriceLineColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.clrLastPriceLineColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.clrLastPriceLineColor, "clrLastPriceLineColor");
            this.clrLastPriceLineColor.Image = ((System.Drawing.Image)(resources.GetObject("clrLastPriceLineColor.Image")));
            this.clrLastPriceLineColor.Name = "clrLastPriceLineColor";
            this.clrLastPriceLineColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.clrLastPriceLineColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // niLastPriceLineWidth
            // 
            this.niLastPriceLineWidth.AllowEmptyState = false;
            this.niLastPriceLineWidth.BackgroundStyle.Class = "DateTimeInputBackground";
            this.niLastPriceLineWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.niLastPriceLineWidth.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutPanel1.SetColumnSpan(this.niLastPriceLineWidth, 2);
            resources.ApplyResources(this.niLastPriceLineWidth, "niLastPriceLineWidth");
            this.niLastPriceLineWidth.MinValue = 1;
            this.niLastPriceLineWidth.Name = "niLastPriceLineWidth";
            this.niLastPriceLineWidth.ShowUpDown = true;
            this.niLastPriceLineWidth.Value = 1;
            // 
            // cbLastPriceLineStyle
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.designer.SourceComboBox, 2);
            this.designer.SourceComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.designer.SourceComboBox, "cbLastPriceLineStyle");
            this.designer.SourceComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.designer.SourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.designer.SourceComboBox.FormattingEnabled = true;
            this.designer.SourceComboBox.Name = "cbLastPriceLineStyle";
            this.designer.SourceComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblUpFill
            // 
            resources.ApplyResources(this.designer.TitleLabel, "lblUpFill");
            this.tableLayoutPanel1.SetColumnSpan(this.designer.TitleLabel, 2);
            this.designer.TitleLabel.Name = "lblUpFill";
            // 
            // lblDownFiil
            // 
            resources.ApplyResources(this.designer.ValueLabel, "lblDownFiil");
            this.tableLayoutPanel1.SetColumnSpan(this.designer.ValueLabel, 2);
            this.designer.ValueLabel.Name = "lblDownFiil";
            // 
            // lblBackground
            // 
            resources.ApplyResources(this.designer.CaptionLabel, "lblBackground");
            this.tableLayoutPanel1.SetColumnSpan(this.designer.CaptionLabel, 2);
            this.designer.CaptionLabel.Name = "lblBackground";
            // 
            // lblDrawOutlines
            // 
            resources.ApplyResources(this.lblDrawOutlines, "lblDrawOutlines");
            this.tableLayoutPanel1.SetColumnSpan(this.lblDrawOutlines, 2);
            this.lblDrawOutlines.Name = "lblDrawOutlines";
            // 
            // lblUpOutline
            // 
            resources.ApplyResources(this.lblUpOutline, "lblUpOutline");
            this.tableLayoutPanel1.SetColumnSpan(this.lblUpOutline, 2);
            this.lblUpOutline.Name = "lblUpOutline";
            // 
            // lblDownOutline
            // 
            resources.ApplyResources(this.designer.HintLabel, "lblDownOutline");
            this.tableLayoutPanel1.SetColumnSpan(this.designer.HintLabel, 2);
            this.designer.HintLabel.Name = "lblDownOutline";
            // 
            // clrUpFill
            // 
            this.designer.UpColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.designer.UpColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.designer.UpColorButton, "clrUpFill");
            this.designer.UpColorButton.Image = ((System.Drawing.Image)(resources.GetObject("clrUpFill.Image")));
            this.designer.UpColorButton.Name = "clrUpFill";
            this.designer.UpColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.designer.UpColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // clrDownFill
            // 
            this.designer.DownColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.designer.DownColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.designer.DownColorButton, "clrDownFill");
            this.designer.DownColorButton.Image = ((System.Drawing.Image)(resources.GetObject("clrDownFill.Image")));
            this.designer.DownColorButton.Name = "clrDownFill";
            this.designer.DownColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.designer.DownColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // clrBackground
            // 
            this.BackgroundColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BackgroundColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.BackgroundColorButton, "clrBackground");
            this.BackgroundColorButton.Image = ((System.Drawing.Image)(resources.GetObject("clrBackground.Image")));
            this.BackgroundColorButton.Name = "clrBackground";
            this.BackgroundColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.BackgroundColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbDrawOutlines
            // 
            this.designer.OutlineCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.designer.OutlineCheckBox, "cbDrawOutlines");
            this.designer.OutlineCheckBox.Name = "cbDrawOutlines";
            this.designer.OutlineCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // clrUpOutline
            // 
            this.clrUpOutline.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.clrUpOutline.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.clrUpOutline, "clrUpOutline");
            this.clrUpOutline.Image = ((System.Drawing.Image)(resources.GetObject("clrUpOutline.Image")));
            this.clrUpOutline.Name = "clrUpOutline";
            this.clrUpOutline.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.clrUpOutline.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // clrDownOutline
            // 
            this.clrDownOutline.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.clrDownOutline.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.clrDownOutline, "clrDownOutline");
            this.clrDownOutline.Image = ((System.Drawing.Image)(resources.GetObject("clrDownOutline.Image")));
            this.clrDownOutline.Name = "clrDownOutline";
            this.clrDownOutline.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.clrDownOutline.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // CandlePriceStyleEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Name = "CandlePriceStyleEditor";
            this.panelEx1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.niLastPriceLineWidth)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Fields
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblLastPriceLineEnabled;
        private System.Windows.Forms.Label lblLastPriceLineColor;
        private System.Windows.Forms.Label lblLastPriceLineWidth;
        private System.Windows.Forms.Label lblLastPriceLineStyle;
        private DevComponents.DotNetBar.ColorPickerButton clrLastPriceLineColor;
        /// <summary>
        /// Last-price line width in whole pixels, with a minimum of 1.
        /// </summary>
        private DevComponents.Editors.IntegerInput niLastPriceLineWidth;
        private System.Windows.Forms.Label lblDrawOutlines;
        private System.Windows.Forms.Label lblUpOutline;
        private DevComponents.DotNetBar.ColorPickerButton clrUpOutline;
        private DevComponents.DotNetBar.ColorPickerButton clrDownOutline;
        /// <summary>
        /// Holds the shared controls and the CandlesParameters being edited; it must be created
        /// before InitializeComponent fills it.
        /// </summary>
        private ChartGroupPickerForm.DesignerControls designer;
        #endregion
    }
}

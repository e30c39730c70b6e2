/*
 * A Windows Forms panel for editing the Kagi price style. It copies a KagiParameters object into
 * combo boxes, numeric inputs, color pickers and a checkbox, and writes the control values back
 * into that same object when StyleParameters is read. The constructor fills the price source, box
 * size mode and dash style combos before any parameters arrive, so ApplyStyleParameters can find
 * entries with IndexOf. Reading StyleParameters returns null until a KagiParameters has been set.
 * Two handlers enable only the inputs for the chosen box size mode and for the last price line
 * option, and an owner-draw handler draws a preview of each dash style in the style combo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;
using unvell.D2DLib;
using beeUI;
using DataFeed;
using StockChartDX;


namespace ChartDialogs
{
    internal sealed class KagiSettingsPanel : PriceStylePanel
    {
        #region Global Vars

        /// <summary>
        /// The object being edited. The StyleParameters setter stores it, and priceStyleParam
        /// writes into it and returns the same instance, so callers get their own object back with
        /// the changes applied.
        /// </summary>
        private KagiParameters mKagiParam;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbPriceSource;
        private System.Windows.Forms.Label lblBoxSize;
        private beeUI.beeDoubleInput diFixedBoxSize;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkDrawLastPriceLine;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblHorizonalLineColor;
        private DevComponents.DotNetBar.ColorPickerButton colorLastLine;
        /// <summary>
        /// Holds several controls created in InitializeComponent: styleComboBox (box size mode),
        /// lineWidthInput (percent box size), integerInput (ATR periods) and colorPicker (up
        /// color). Its components container is disposed in Dispose.
        /// </summary>
        private EquiVolumeShadowForm.LayoutControls layoutControls = new EquiVolumeShadowForm.LayoutControls();

        #endregion
        #region Constructor

        public KagiSettingsPanel(SymbolSelection symbolSelection) : base(symbolSelection)
        {
            // InitializeComponent must run first, because every following line uses controls it
            // creates.
            InitializeComponent();

            PriceStyle = PriceStyleEnum.psKagi;

            // double.Epsilon as the minimum keeps the fixed and percent box sizes strictly above
            // zero. The designer sets no minimum for these two inputs.
            this.diFixedBoxSize.MinValue = double.Epsilon;
            this.layoutControls.lineWidthInput.MinValue = double.Epsilon;

            // The items are the enum values themselves, not their text. ApplyStyleParameters
            // relies on this for its IndexOf lookups, and the other methods rely on it to cast
            // SelectedItem straight back to the enum.
            this.cmbPriceSource.Items.Clear();
            foreach (KagiParameters.PriceSourceEnum priceSourceEnum in typeof(KagiParameters.PriceSourceEnum).GetEnumValues())
            {
                this.cmbPriceSource.Items.Add(priceSourceEnum);
            }

            this.layoutControls.styleComboBox.Items.Clear();
            foreach (KagiParameters.BoxSizeMode boxSizeMode in typeof(KagiParameters.BoxSizeMode).GetEnumValues())
            {
                this.layoutControls.styleComboBox.Items.Add(boxSizeMode);
            }

            this.DownStyleComboBox.Items.Clear();
            // Each dash style's int value is stored on its item. comboBox_DrawItem casts that
            // value back to D2DDashStyle, and GetComboValue reads it in priceStyleParam.
            foreach (var kv in unvell.D2DLib.D2DDashStyleExtensions.GetAvailableItems(false))
            {
                this.DownStyleComboBox.Add(kv.Key, (int)kv.Value);
            }

            // Dot is the initial selection. priceStyleParam passes the same value to GetComboValue
            // as its fallback.
            ComboItem.SetComboItem(DownStyleComboBox, (int)unvell.D2DLib.D2DDashStyle.Dot);

            // The handlers are attached only after all three combos are filled and the default
            // dash style is selected.
            this.layoutControls.styleComboBox.SelectedIndexChanged += boxSizeMode_SelectedIndexChanged;
            this.chkDrawLastPriceLine.CheckedChanged += ChkDrawLastPriceLineOnCheckedChanged;
            this.DownStyleComboBox.DrawItem += comboBox_DrawItem;
        }

        #endregion
        #region Load Price Style from Chart

        /// <summary>
        /// Gets or sets Price Style Parameters
        /// </summary>
        public override PriceStyleParameters StyleParameters
        {
            get
            {
                return priceStyleParam();
            }
            set
            {
                // A value that is not a KagiParameters, including null, is ignored, which leaves
                // both mKagiParam and the controls as they were.
                KagiParameters kagiParam = value as KagiParameters;
                if (kagiParam == null)
                {
                    return;
                }

                mKagiParam = kagiParam;
                ApplyStyleParameters(kagiParam);
            }
        }

        public override void ApplyStyleParameters(PriceStyleParameters pp)
        {
            KagiParameters param = pp as KagiParameters;
            if (param == null)
            {
                return;
            }

            // IndexOf returns -1 for a value that is not in the list, and in that case the current
            // selection is kept.
            int index = cmbPriceSource.Items.IndexOf(param.PriceSource);
            if (index >= 0)
            {
                cmbPriceSource.SelectedIndex = index;
            }

            index = layoutControls.styleComboBox.Items.IndexOf(param.SizeMode);
            if (index >= 0)
            {
                layoutControls.styleComboBox.SelectedIndex = index;
            }

            // All three size inputs are filled whatever the mode is. The mode only decides which
            // of them boxSizeMode_SelectedIndexChanged enables.
            diFixedBoxSize.Value = param.PointsBoxSize;
            layoutControls.lineWidthInput.Value = param.PercentBoxSize;
            layoutControls.integerInput.Value = param.AtrPeriods;

            // UpColor goes to colorPicker and DownColor goes to UpColorButton. priceStyleParam
            // reads them back in the same pairing, so changing one side means changing the other.
            layoutControls.colorPicker.SelectedColor = param.UpColor.ToGDIColor();
            UpColorButton.SelectedColor = param.DownColor.ToGDIColor();

            chkDrawLastPriceLine.Checked = param.DrawLastPriceLine;

            colorLastLine.SelectedColor = param.LastPriceLineColor.ToGDIColor();
            // The width is rounded and clamped to at least 1, which matches
            // DownWidthInput.MinValue. For example, 0.4 rounds to 0 and becomes 1, and 2.5 rounds
            // to even, giving 2.
            DownWidthInput.Value = Math.Max((int)Math.Round((double)param.LastPriceLineWidth), 1);
            ComboItem.SetComboItem(DownStyleComboBox, (int)param.LastPriceLineStyle);

            // This is called directly so the enabled state of the last-line controls matches the
            // checkbox even if assigning Checked raised no change event.
            ChkDrawLastPriceLineOnCheckedChanged(this, EventArgs.Empty);
        }

        #endregion

        #region GET / SET OPTIONS

        private void boxSizeMode_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // There is no selection while the combo is empty, and then the enabled states are left
            // as they are.
            if (this.layoutControls.styleComboBox.SelectedItem == null)
                return;
            try
            {
                KagiParameters.BoxSizeMode boxMode = (KagiParameters.BoxSizeMode)this.layoutControls.styleComboBox.SelectedItem;

                // Every size label and input is disabled first, then only the pair for the chosen
                // mode is re-enabled. UpColorLabel sits in the same row as the ATR input. A mode
                // with no case below leaves all three disabled.
                UpColorLabel.Enabled = false;
                layoutControls.styleLabel.Enabled = false;
                lblBoxSize.Enabled = false;
                layoutControls.integerInput.Enabled = false;
                layoutControls.lineWidthInput.Enabled = false;
                diFixedBoxSize.Enabled = false;

                switch (boxMode)
                {
                    case KagiParameters.BoxSizeMode.FixedBoxSize:
                        lblBoxSize.Enabled = true;
                        diFixedBoxSize.Enabled = true;
                        break;
                    case KagiParameters.BoxSizeMode.PercentBoxSize:
                        layoutControls.styleLabel.Enabled = true;
                        layoutControls.lineWidthInput.Enabled = true;
                        break;
                    case KagiParameters.BoxSizeMode.ATR:
                        UpColorLabel.Enabled = true;
                        layoutControls.integerInput.Enabled = true;
                        break;
                }
            }
            catch { }
        }

        private KagiParameters priceStyleParam()
        {
            // Returns null until the StyleParameters setter has received a KagiParameters.
            if (mKagiParam == null)
                return null;

            // A combo with no selection leaves the stored enum value unchanged.
            if (cmbPriceSource.SelectedItem != null)
            {
                mKagiParam.PriceSource = (KagiParameters.PriceSourceEnum)cmbPriceSource.SelectedItem;
            }

            if (layoutControls.styleComboBox.SelectedItem != null)
            {
                mKagiParam.SizeMode = (KagiParameters.BoxSizeMode)layoutControls.styleComboBox.SelectedItem;
            }

            // All three size values are written back regardless of the mode, so switching modes
            // does not lose the values of the other modes.
            mKagiParam.PointsBoxSize = diFixedBoxSize.Value;
            mKagiParam.PercentBoxSize = layoutControls.lineWidthInput.Value;
            mKagiParam.AtrPeriods = layoutControls.integerInput.Value;

            mKagiParam.UpColor = D2DColor.FromGDIColor(layoutControls.colorPicker.SelectedColor);
            mKagiParam.DownColor = D2DColor.FromGDIColor(UpColorButton.SelectedColor);
            mKagiParam.DrawLastPriceLine = chkDrawLastPriceLine.Checked;
            mKagiParam.LastPriceLineColor = D2DColor.FromGDIColor(colorLastLine.SelectedColor);
            // The width comes from an integer input, so a fractional width read in by
            // ApplyStyleParameters comes back rounded. For example, 1.6 is saved as 2.
            mKagiParam.LastPriceLineWidth = (float)DownWidthInput.Value;
            mKagiParam.LastPriceLineStyle = (D2DDashStyle)ComboItem.GetComboValue(DownStyleComboBox, (int)D2DDashStyle.Dot);

            return mKagiParam;
        }

        #endregion
        #region UTILITIES

        private void ChkDrawLastPriceLineOnCheckedChanged(Object sender, EventArgs eventArgs)
        {
            // The label and input pairs in rows 9 to 11 of the table follow the checkbox state.
            lblHorizonalLineColor.Enabled = chkDrawLastPriceLine.Checked;
            layoutControls.descriptionLabel.Enabled = chkDrawLastPriceLine.Checked;
            DownColorLabel.Enabled = chkDrawLastPriceLine.Checked;
            colorLastLine.Enabled = chkDrawLastPriceLine.Checked;
            DownWidthInput.Enabled = chkDrawLastPriceLine.Checked;
            DownStyleComboBox.Enabled = chkDrawLastPriceLine.Checked;
        }

        /// <summary>
        /// Draw Item to draw Combo box items
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The brushes are declared outside the try block so the finally block can dispose
            // whichever of them were created if drawing throws part way through.
            Brush brush = null;
            Brush lineBrush = null;
            Brush b1 = null;
            Brush b2 = null;
            try
            {
                var comboBox = sender as ComboBoxEx;
                // Index is negative when there is no item to draw, for example an empty selection
                // area.
                if (comboBox == null || e.Index < 0)
                    return;

                var item = comboBox.Items[e.Index] as ComboItem;
                if (item == null)
                    return;

                unvell.D2DLib.D2DDashStyle dashStyle = (unvell.D2DLib.D2DDashStyle)item.Value;

                // An unselected row uses CanvasColor as its background and the inverse of that
                // color for the line. A selected row uses BaseColor and its inverse instead.
                MetroColorGeneratorParameters metroParams = StyleManager.MetroColorGeneratorParameters;
                Color color = metroParams.CanvasColor;
                Color inverseColor = ObjectPropertiesForm.InverseColor(color);
                metroParams = StyleManager.MetroColorGeneratorParameters;
                Color color2 = metroParams.BaseColor;
                Color inverseColor2 = ObjectPropertiesForm.InverseColor(color2);

                brush = new SolidBrush(color);
                lineBrush = new SolidBrush(inverseColor);
                b1 = new SolidBrush(color2);
                b2 = new SolidBrush(inverseColor2);

                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                e.Graphics.FillRectangle(selected ? b1 : brush, e.Bounds);

                Brush brushDrawLine = selected ? b2 : lineBrush;

                // A 5-pixel margin is kept on each side, and y puts the 2-pixel-high line about
                // halfway down the row. For example, bounds at Left 0, Width 100 and Height 20
                // give a start of 5, a remaining width of 90 and a y of 9.
                int startDrawPosition = e.Bounds.Left + 5;
                int remaining = e.Bounds.Width - 10;
                int y = e.Bounds.Top + e.Bounds.Height / 2 - 1;
                bool drawDash = true;

                switch (dashStyle)
                {
                    case unvell.D2DLib.D2DDashStyle.Solid:
                        e.Graphics.FillRectangle(brushDrawLine, new Rectangle(startDrawPosition, y, remaining, 2));
                        break;

                    case unvell.D2DLib.D2DDashStyle.Dash:
                        // Dash alternates an 8-pixel dash with a 4-pixel gap and stops once fewer
                        // than 4 pixels remain.
                        while (remaining >= 4)
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(brushDrawLine, new Rectangle(startDrawPosition, y, 8, 2));
                                startDrawPosition += 8;
                                remaining -= 8;
                            }
                            else
                            {
                                startDrawPosition += 4;
                                remaining -= 4;
                            }
                            drawDash = !drawDash;
                        }
                        break;

                    case unvell.D2DLib.D2DDashStyle.Dot:
                        // Each 6-pixel step draws one 2x2 dot offset 4 pixels into the step. A
                        // remaining width of 90 gives 15 dots.
                        while (remaining >= 6)
                        {
                            e.Graphics.FillRectangle(brushDrawLine, new Rectangle(startDrawPosition + 4, y, 2, 2));
                            startDrawPosition += 6;
                            remaining -= 6;
                        }
                        break;

                    case unvell.D2DLib.D2DDashStyle.DashDot:
                        // DashDot alternates an 8-pixel dash with a 10-pixel step that holds one
                        // dot 4 pixels in.
                        while (remaining >= 8)
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(brushDrawLine, new Rectangle(startDrawPosition, y, 8, 2));
                                startDrawPosition += 8;
                                remaining -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(brushDrawLine, new Rectangle(startDrawPosition + 4, y, 2, 2));
                                startDrawPosition += 10;
                                remaining -= 10;
                            }
                            drawDash = !drawDash;
                        }
                        break;

                    case unvell.D2DLib.D2DDashStyle.DashDotDot:
                        // DashDotDot alternates an 8-pixel dash with a 16-pixel step that holds
                        // two dots, at offsets 4 and 10.
                        while (remaining >= 8)
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(brushDrawLine, new Rectangle(startDrawPosition, y, 8, 2));
                                startDrawPosition += 8;
                                remaining -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(brushDrawLine, new Rectangle(startDrawPosition + 4, y, 2, 2));
                                e.Graphics.FillRectangle(brushDrawLine, new Rectangle(startDrawPosition + 6 + 4, y, 2, 2));
                                startDrawPosition += 16;
                                remaining -= 16;
                            }
                            drawDash = !drawDash;
                        }
                        break;
                }
            }
            catch { }
            finally
            {
                // Each brush was created in this call and is disposed here whether drawing
                // finished or threw.
                if (brush != null)
                    brush.Dispose();
                if (lineBrush != null)
                    lineBrush.Dispose();
                if (b1 != null)
                    b1.Dispose();
                if (b2 != null)
                    b2.Dispose();
            }
        }

        #endregion
        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The layoutControls container is disposed only on the managed path. base.Dispose
                // runs in both cases.
                if (layoutControls.components != null)
                {
                    layoutControls.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }


        #endregion

        #region Component Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KagiSettingsPanel));
            this.layoutControls.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.layoutControls.titleLabel = new System.Windows.Forms.Label();
            this.cmbPriceSource = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.layoutControls.valueLabel = new System.Windows.Forms.Label();
            this.layoutControls.styleComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblBoxSize = new System.Windows.Forms.Label();
            this.layoutControls.styleLabel = new System.Windows.Forms.Label();
            this.UpColorLabel = new System.Windows.Forms.Label();
            this.layoutControls.widthLabel = new System.Windows.Forms.Label();
            this.diFixedBoxSize = new beeUI.beeDoubleInput();
            this.layoutControls.lineWidthInput = new beeUI.beeDoubleInput();
            this.layoutControls.integerInput = new DevComponents.Editors.IntegerInput();
            this.chkDrawLastPriceLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.layoutControls.colorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.UpColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.lblHorizonalLineColor = new System.Windows.Forms.Label();
            this.layoutControls.descriptionLabel = new System.Windows.Forms.Label();
            this.DownColorLabel = new System.Windows.Forms.Label();
            this.colorLastLine = new DevComponents.DotNetBar.ColorPickerButton();
            this.DownWidthInput = new DevComponents.Editors.IntegerInput();
            this.DownStyleComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.layoutControls.mainPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diFixedBoxSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControls.lineWidthInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControls.integerInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DownWidthInput)).BeginInit();
            this.SuspendLayout();
            // 
            // tpFilter
            // 
            this.layoutControls.mainPanel.CanvasColor = System.Drawing.Color.Empty;
            this.layoutControls.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.layoutControls.mainPanel.Controls.Add(this.tableLayoutPanel1);
            this.layoutControls.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.layoutControls.mainPanel, "tpFilter");
            this.layoutControls.mainPanel.Name = "tpFilter";
            this.layoutControls.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.layoutControls.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.layoutControls.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.layoutControls.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.layoutControls.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.layoutControls.mainPanel.Style.GradientAngle = 90;
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "mainPanel");
            this.tableLayoutPanel1.Controls.Add(this.layoutControls.titleLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmbPriceSource, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.layoutControls.valueLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.layoutControls.styleComboBox, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblBoxSize, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.layoutControls.styleLabel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.UpColorLabel, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.layoutControls.widthLabel, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.diFixedBoxSize, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.layoutControls.lineWidthInput, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.layoutControls.integerInput, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.chkDrawLastPriceLine, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.layoutControls.colorPicker, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.UpColorButton, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblHorizonalLineColor, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.layoutControls.descriptionLabel, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.DownColorLabel, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.colorLastLine, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.DownWidthInput, 2, 10);
            this.tableLayoutPanel1.Controls.Add(this.DownStyleComboBox, 2, 11);
            this.tableLayoutPanel1.Name = "mainPanel";
            // 
            // lblPriceSource
            // 
            resources.ApplyResources(this.layoutControls.titleLabel, "lblPriceSource");
            this.tableLayoutPanel1.SetColumnSpan(this.layoutControls.titleLabel, 2);
            this.layoutControls.titleLabel.Name = "lblPriceSource";
            // 
            // cmbPriceSource
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cmbPriceSource, 2);
            this.cmbPriceSource.DisplayMember = "Text";
            resources.ApplyResources(this.cmbPriceSource, "cmbPriceSource");
            this.cmbPriceSource.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPriceSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPriceSource.FormattingEnabled = true;
            this.cmbPriceSource.Name = "cmbPriceSource";
            this.cmbPriceSource.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblMethod
            // 
            resources.ApplyResources(this.layoutControls.valueLabel, "lblMethod");
            this.tableLayoutPanel1.SetColumnSpan(this.layoutControls.valueLabel, 2);
            this.layoutControls.valueLabel.Name = "lblMethod";
            // 
            // cmbSizeMode
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.layoutControls.styleComboBox, 2);
            this.layoutControls.styleComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.layoutControls.styleComboBox, "cmbSizeMode");
            this.layoutControls.styleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.layoutControls.styleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.layoutControls.styleComboBox.FormattingEnabled = true;
            this.layoutControls.styleComboBox.Name = "cmbSizeMode";
            this.layoutControls.styleComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblBoxSize
            // 
            resources.ApplyResources(this.lblBoxSize, "lblBoxSize");
            this.tableLayoutPanel1.SetColumnSpan(this.lblBoxSize, 2);
            this.lblBoxSize.Name = "lblBoxSize";
            // 
            // lblPercentParam
            // 
            resources.ApplyResources(this.layoutControls.styleLabel, "lblPercentParam");
            this.tableLayoutPanel1.SetColumnSpan(this.layoutControls.styleLabel, 2);
            this.layoutControls.styleLabel.Name = "lblPercentParam";
            // 
            // lblAtrParam
            // 
            resources.ApplyResources(this.UpColorLabel, "lblAtrParam");
            this.tableLayoutPanel1.SetColumnSpan(this.UpColorLabel, 2);
            this.UpColorLabel.Name = "lblAtrParam";
            // 
            // label5
            // 
            resources.ApplyResources(this.layoutControls.widthLabel, "label5");
            this.tableLayoutPanel1.SetColumnSpan(this.layoutControls.widthLabel, 2);
            this.layoutControls.widthLabel.Name = "label5";
            // 
            // diFixedBoxSize
            // 
            this.diFixedBoxSize.AllowEmptyState = false;
            this.diFixedBoxSize.AutoDecimalDigits = true;
            this.diFixedBoxSize.AutoRound = false;
            // 
            // 
            // 
            this.diFixedBoxSize.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diFixedBoxSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diFixedBoxSize.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutPanel1.SetColumnSpan(this.diFixedBoxSize, 2);
            this.diFixedBoxSize.DisplayFormat = "0.00";
            resources.ApplyResources(this.diFixedBoxSize, "diFixedBoxSize");
            this.diFixedBoxSize.Increment = 1D;
            this.diFixedBoxSize.Name = "diFixedBoxSize";
            this.diFixedBoxSize.ShowUpDown = true;
            this.diFixedBoxSize.TriggerType = DevComponents.Editors.eTriggerType.OnLostFocus;
            // 
            // diPercentBoxSize
            // 
            this.layoutControls.lineWidthInput.AllowEmptyState = false;
            this.layoutControls.lineWidthInput.AutoDecimalDigits = true;
            this.layoutControls.lineWidthInput.AutoRound = false;
            // 
            // 
            // 
            this.layoutControls.lineWidthInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.layoutControls.lineWidthInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layoutControls.lineWidthInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutPanel1.SetColumnSpan(this.layoutControls.lineWidthInput, 2);
            this.layoutControls.lineWidthInput.DisplayFormat = "0.00";
            resources.ApplyResources(this.layoutControls.lineWidthInput, "diPercentBoxSize");
            this.layoutControls.lineWidthInput.Increment = 1D;
            this.layoutControls.lineWidthInput.Name = "diPercentBoxSize";
            this.layoutControls.lineWidthInput.ShowUpDown = true;
            this.layoutControls.lineWidthInput.TriggerType = DevComponents.Editors.eTriggerType.OnLostFocus;
            // 
            // atrBox
            // 
            this.layoutControls.integerInput.AllowEmptyState = false;
            // 
            // 
            // 
            this.layoutControls.integerInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.layoutControls.integerInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layoutControls.integerInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutPanel1.SetColumnSpan(this.layoutControls.integerInput, 2);
            resources.ApplyResources(this.layoutControls.integerInput, "atrBox");
            this.layoutControls.integerInput.MinValue = 2;
            this.layoutControls.integerInput.Name = "atrBox";
            this.layoutControls.integerInput.ShowUpDown = true;
            this.layoutControls.integerInput.Value = 2;
            // 
            // chkDrawLastPriceLine
            // 
            // 
            // 
            // 
            this.chkDrawLastPriceLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.chkDrawLastPriceLine, 2);
            resources.ApplyResources(this.chkDrawLastPriceLine, "chkDrawLastPriceLine");
            this.chkDrawLastPriceLine.Name = "chkDrawLastPriceLine";
            this.chkDrawLastPriceLine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.tableLayoutPanel1.SetColumnSpan(this.label6, 2);
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.tableLayoutPanel1.SetColumnSpan(this.label7, 2);
            this.label7.Name = "label7";
            // 
            // colorUp
            // 
            this.layoutControls.colorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.layoutControls.colorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.layoutControls.colorPicker.Image = ((System.Drawing.Image)(resources.GetObject("colorUp.Image")));
            resources.ApplyResources(this.layoutControls.colorPicker, "colorUp");
            this.layoutControls.colorPicker.Name = "colorUp";
            this.layoutControls.colorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.layoutControls.colorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorDown
            // 
            this.UpColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.UpColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.UpColorButton.Image = ((System.Drawing.Image)(resources.GetObject("colorDown.Image")));
            resources.ApplyResources(this.UpColorButton, "colorDown");
            this.UpColorButton.Name = "colorDown";
            this.UpColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.UpColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblHorizonalLineColor
            // 
            resources.ApplyResources(this.lblHorizonalLineColor, "lblHorizonalLineColor");
            this.tableLayoutPanel1.SetColumnSpan(this.lblHorizonalLineColor, 2);
            this.lblHorizonalLineColor.Name = "lblHorizonalLineColor";
            // 
            // lblYAxisLineWidth
            // 
            resources.ApplyResources(this.layoutControls.descriptionLabel, "lblYAxisLineWidth");
            this.tableLayoutPanel1.SetColumnSpan(this.layoutControls.descriptionLabel, 2);
            this.layoutControls.descriptionLabel.Name = "lblYAxisLineWidth";
            // 
            // label8
            // 
            resources.ApplyResources(this.DownColorLabel, "label8");
            this.tableLayoutPanel1.SetColumnSpan(this.DownColorLabel, 2);
            this.DownColorLabel.Name = "label8";
            // 
            // colorLastLine
            // 
            this.colorLastLine.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorLastLine.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.colorLastLine, "colorLastLine");
            this.colorLastLine.Image = ((System.Drawing.Image)(resources.GetObject("colorLastLine.Image")));
            this.colorLastLine.Name = "colorLastLine";
            this.colorLastLine.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorLastLine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // tbLastLineWidth
            // 
            this.DownWidthInput.AllowEmptyState = false;
            // 
            // 
            // 
            this.DownWidthInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.DownWidthInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DownWidthInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutPanel1.SetColumnSpan(this.DownWidthInput, 2);
            resources.ApplyResources(this.DownWidthInput, "tbLastLineWidth");
            this.DownWidthInput.MinValue = 1;
            this.DownWidthInput.Name = "tbLastLineWidth";
            this.DownWidthInput.ShowUpDown = true;
            this.DownWidthInput.Value = 1;
            // 
            // cmbBoxLineStyle
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.DownStyleComboBox, 2);
            this.DownStyleComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.DownStyleComboBox, "cmbBoxLineStyle");
            this.DownStyleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.DownStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DownStyleComboBox.FormattingEnabled = true;
            this.DownStyleComboBox.Name = "cmbBoxLineStyle";
            this.DownStyleComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ctlStrategySettingsKagi
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControls.mainPanel);
            this.DoubleBuffered = true;
            this.Name = "ctlStrategySettingsKagi";
            this.layoutControls.mainPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diFixedBoxSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControls.lineWidthInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControls.integerInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DownWidthInput)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

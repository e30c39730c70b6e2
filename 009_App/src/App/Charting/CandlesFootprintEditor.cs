// ControllerSelectionForm stands in App.ChartSettings (ChartDialogs holds another version of it).
using ControllerSelectionForm = App.ChartSettings.ControllerSelectionForm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;

using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;
using unvell.D2DLib;
using calneVo;


namespace App.Charting
{
    internal sealed partial class CandlesFootprintEditor : PriceStyleEditor
    {
        /// <summary>
        /// Parameters object handed in by SetStyleParameters. GetObjectPropertiesPriceOnly writes
        /// the controls back into this same instance and returns it. It stays null, and
        /// GetStyleParameters returns null, until SetStyleParameters receives a
        /// CandlesFootprintParameters.
        /// </summary>
        private CandlesFootprintParameters dParameters;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label8;
        private Label label2;
        private Label label1;
        private Label label7;
        private Label label3;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbStyle;
        private DevComponents.DotNetBar.ColorPickerButton cbPriceColor;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbPriceType;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbVolumeType;
        private DevComponents.DotNetBar.Controls.Line line2;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbVolumesSelector;
        private DevComponents.DotNetBar.Controls.Line line1;
        private DevComponents.DotNetBar.Controls.Line line3;
        private DevComponents.DotNetBar.ButtonX buttonColors;
        private DevComponents.DotNetBar.ButtonX buttonAlert1;
        private Label label4;
        private Label label5;
        private DevComponents.Editors.IntegerInput ctlPlacesNumberLastPriceLine;
        /// <summary>
        /// Holder for many of the editor's controls; InitializeComponent assigns its members and
        /// places them in the same layouts as the editor's own fields.
        /// </summary>
        private miraFen.Resources.frmEditData.EditDataControls buttonColors1;

        public CandlesFootprintEditor(SymbolSelection symbolSelection)
            : base(symbolSelection)
        {
            // Created before InitializeComponent because that method assigns into buttonColors1's
            // members; with the two lines swapped those assignments would hit a null reference.
            this.buttonColors1 = new miraFen.Resources.frmEditData.EditDataControls();
            InitializeComponent();
            this.SetPriceStyle(PriceStyleEnum.psCandleFootprint);

            // Volumes
            var volumesSelector = new SortedDictionary<string, TradesAndVolumesTotalCandleDisplayItem>();
            // Keys are display texts, so the SortedDictionary orders the combo entries by text
            // with the default string comparer, and Add throws ArgumentException if two items
            // produce the same text.
            foreach (var item in TradesAndVolumesTotalCandleDisplayItemExtensions.GetAvailableItems())
                volumesSelector.Add(ChartSettingsPanel3.GetTradesText(item, 396, 511), item);

            // Same sorting and duplicate rule for the per-side display items, which fill the left
            // and right combos below.
            var volumeType = new SortedDictionary<string, TradesAndVolumesDisplayItem>();
            foreach (var item in TradesAndVolumesDisplayItemExtensions.GetAvailableItems())
                volumeType.Add(miraFen.Resources.chartBacktest.GetDisplayText(item, 163, 184), item);

            // Integer arithmetic: with 4 volume types cnt = 3 * (4 / 2) = 6; with 3 types it is 2
            // * 1 = 2, because 3 / 2 truncates to 1. An empty list gives 0.
            int cnt = (volumeType.Count <= 0) ? 0 : ((volumeType.Count - 1) * (volumeType.Count / 2));
            // A non-empty selector list multiplies cnt the same way: 6 with 3 selector items
            // becomes 6 * 2 * 1 = 12. A single item multiplies by 0, and an empty list leaves cnt
            // as it was.
            if (volumesSelector.Count > 0)
                cnt = cnt * (volumesSelector.Count - 1) * (volumesSelector.Count / 2);
            // The localized format string receives cnt as its only format argument.
            this.LabelNineteen.Text = string.Format(miraFen.Resources.CtlPriceStyleCandlesFootprint.GetLocalizedText(), cnt);

            // Cleared before filling so no designer items remain. Both combos get the same entries
            // in the same order: one holds the top display item and the other the bottom one (see
            // ApplyParameters).
            this.cmbVolumesSelector.Items.Clear();
            this.PresetComboBox.Items.Clear();
            foreach (var item in volumesSelector)
            {
                // Each ComboItem pairs the text with the enum cast to int; ApplyParameters and
                // GetObjectPropertiesPriceOnly convert through that same int.
                this.cmbVolumesSelector.Items.Add(new beeUI.ComboItem(item.Key, (int)item.Value));
                this.PresetComboBox.Items.Add(new beeUI.ComboItem(item.Key, (int)item.Value));
            }

            this.buttonColors1.ChartTypeComboBox.Items.Clear();
            this.cmbPriceType.Items.Clear();
            // ChartTypeComboBox holds the left display item and cmbPriceType the right one.
            foreach (var item in volumeType)
            {
                this.buttonColors1.ChartTypeComboBox.Items.Add(new beeUI.ComboItem(item.Key, (int)item.Value));
                this.cmbPriceType.Items.Add(new beeUI.ComboItem(item.Key, (int)item.Value));
            }

            // Style
            var candleDrawingStyleSelector = new SortedDictionary<string, FootprintDrawingStyle>();
            foreach (var item in FootprintDrawingStyleExtensions.GetAvailableStyles())
                candleDrawingStyleSelector.Add(BarGridForm.GetFootprintStyleText(item, 704, 693), item);

            this.cmbStyle.Items.Clear();
            this.cmbVolumeType.Items.Clear();
            // cmbStyle holds the left drawing style and cmbVolumeType the right one.
            foreach (var item in candleDrawingStyleSelector)
            {
                this.cmbStyle.Items.Add(new beeUI.ComboItem(item.Key, (int)item.Value));
                this.cmbVolumeType.Items.Add(new beeUI.ComboItem(item.Key, (int)item.Value));
            }

            MetroColorGeneratorParameters metroParameters = SelectChartGroupForm.GetMetroColorParameters(411, 404);
            // The luminance of a generated metro color selects between two image pairs for
            // CancelButton and buttonColors1.OkButton: above 127 takes the first pair, otherwise
            // the second.
            if (StrategySettingsDialog.GetLuminance(BacktestController.GenerateMetroColor(ref metroParameters, 405, 384), 'Ǩ', 419) > 127)
            {
                this.CancelButton.Image = miraFen.Resources.Images.GridBitmap();
                this.buttonColors1.OkButton.Image = miraFen.Resources.Images.ArrowBitmap();
            }
            else
            {
                this.CancelButton.Image = miraFen.Resources.Images.ChartBitmap();
                this.buttonColors1.OkButton.Image = miraFen.Resources.Images.ToolbarBitmap();
            }

            // These three buttons get the same image whatever the luminance.
            this.OkButton.Image = miraFen.Resources.Images.FolderBitmap();
            this.buttonColors.Image = miraFen.Resources.Images.SignalBitmap();
            this.buttonAlert1.Image = miraFen.Resources.Images.CandleBitmap();

            // Whatever their names, OkButton, buttonColors, buttonAlert1, CancelButton and
            // buttonColors1.OkButton each apply a fixed preset to the controls.
            // buttonColors1.CancelButton swaps the button grid for the options panel.
            this.OkButton.Click += new EventHandler(this.OkButton_Click);
            this.buttonColors.Click += new EventHandler(this.buttonColors_Click);
            this.buttonAlert1.Click += new EventHandler(this.buttonAlert1_Click);
            this.CancelButton.Click += new EventHandler(this.CancelButton_Click);
            this.buttonColors1.OkButton.Click += new EventHandler(this.editOkButton_Click);
            this.buttonColors1.CancelButton.Click += new EventHandler(this.button1_Click);

            this.buttonColors1.ColorComboBox.Items.Clear();
            foreach (KeyValuePair<string, D2DDashStyle> item in D2DDashStyleExtensions.GetAvailableItems(false))
                this.buttonColors1.ColorComboBox.Items.Add(new beeUI.ComboItem(item.Key, (int)item.Value));
            // Preselects the entry with value 2, the same value GetObjectPropertiesPriceOnly
            // passes when reading the line style back.
            beeUI.ComboItem.SetComboItem(this.buttonColors1.ColorComboBox, 2);

            // Ties the enabled state of the last-price-line controls to this check box.
            this.buttonColors1.EnableCheckBox.CheckedChanged += new EventHandler(this.chkRunAlert_CheckedChanged);
            // Replaces the OwnerDrawFixed mode set in InitializeComponent, so this line must stay
            // after that call. cmbAlertShape_DrawItem then paints each entry as a line sample.
            this.buttonColors1.ColorComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            this.buttonColors1.ColorComboBox.DrawItem += new DrawItemEventHandler(this.cmbAlertShape_DrawItem);

            // The ?. makes messageFiltered null when FindDataFeed returns null, which takes the
            // same path as an empty warning.
            string messageFiltered = StrategyOrderPanel.FindDataFeed(symbolSelection, 96, 118)?.GetHistoricalDataFilteredWarningMessage();
            // The warning label sits in InnerLayout's last row, which InitializeComponent adds as
            // an Absolute row of height 0.
            int lastRow = this.InnerLayout.RowCount - 1;
            if (string.IsNullOrEmpty(messageFiltered))
            {
                this.buttonColors1.StatusLabel.Visible = false;
                // The form shrinks by the row's current height before the row is zeroed; with the
                // two lines swapped it would subtract 0.
                this.Height -= (int)Math.Round(this.InnerLayout.RowStyles[lastRow].Height);
                this.InnerLayout.RowStyles[lastRow].Height = 0;
            }
            else
            {
                this.buttonColors1.StatusLabel.WordWrap = true;
                this.buttonColors1.StatusLabel.EnableMarkup = true;

                // A height of 0 leaves the height unbounded, so MeasureText wraps at the given
                // width and reports the wrapped height. 44 pixels are held back from the label's
                // width.
                var maxWidth = new Size(this.buttonColors1.StatusLabel.Width - 44, 0);
                maxWidth = TextRenderer.MeasureText(messageFiltered, this.Font, maxWidth, TextFormatFlags.WordBreak);
                this.buttonColors1.StatusLabel.Text = messageFiltered;

                // Example: a message measuring 45 pixels high in a 23-pixel label makes the row 51
                // pixels and grows the form by 22 + 12 = 34.
                var heigthToAdd = maxWidth.Height - this.buttonColors1.StatusLabel.Height;
                this.InnerLayout.RowStyles[lastRow].Height = maxWidth.Height + 6;
                this.Height += heigthToAdd + 12;
            }

            // A link clicked in the markup text is started with its HRef as the file name;
            // UseShellExecute lets the system choose the program that opens it.
            this.buttonColors1.StatusLabel.MarkupLinkClick += (a, c) =>
            {
                ProcessStartInfo processStartInfo = new ProcessStartInfo();
                processStartInfo.FileName = c.HRef;
                processStartInfo.UseShellExecute = true;

                System.Diagnostics.Process.Start(processStartInfo);
            };
        }

        /// <summary>
        /// Writes the controls into the stored dParameters and returns that same instance, or null
        /// if none has been set.
        /// </summary>
        public override PriceStyleParameters GetStyleParameters() { return GetObjectPropertiesPriceOnly(); }
        public override void SetStyleParameters(PriceStyleParameters Parameters)
        {
            // Other parameter types are ignored, leaving the stored dParameters and the control
            // values unchanged.
            var model = Parameters as CandlesFootprintParameters;
            if (model != null)
            {
                this.dParameters = model;
                ApplyParameters(model);
            }
        }
        /// <summary>
        /// Loads a parameters object into the controls without storing it, so GetStyleParameters
        /// still depends on SetStyleParameters. The local dParameters hides the field.
        /// </summary>
        public override void ApplyParameters(PriceStyleParameters a)
        {
            var dParameters = a as CandlesFootprintParameters;
            if (dParameters == null)
                return;

            beeUI.ComboItem.SetComboItem(this.cmbVolumesSelector, (int)dParameters.TopDisplayItem);
            beeUI.ComboItem.SetComboItem(this.PresetComboBox, (int)dParameters.BottomDisplayItem);
            beeUI.ComboItem.SetComboItem(this.buttonColors1.ChartTypeComboBox, (int)dParameters.LeftDisplayItem);
            beeUI.ComboItem.SetComboItem(this.cmbPriceType, (int)dParameters.RightDisplayItem);
            beeUI.ComboItem.SetComboItem(this.cmbStyle, (int)dParameters.LeftDrawingStyle);
            beeUI.ComboItem.SetComboItem(this.cmbVolumeType, (int)dParameters.RightDrawingStyle);
            this.cbPriceColor.SelectedColor = dParameters.LeftColor.ToGDIColor();
            this.buttonColors1.LineColorButton.SelectedColor = dParameters.RightColor.ToGDIColor();

            this.buttonColors1.WidthInput.Value = dParameters.TickGrouping;
            this.buttonColors1.EnableCheckBox.Checked = dParameters.DrawLastPriceLine;
            this.HeaderColorPicker.SelectedColor = dParameters.LastPriceLineColor.ToGDIColor();
            // The width control has MinValue 1, so the stored float is rounded and raised to at
            // least 1: 0.4 shows as 1 and 3.6 as 4. Math.Round rounds halves to even, so 2.5 shows
            // as 2.
            this.ctlPlacesNumberLastPriceLine.Value = Math.Max((int)Math.Round(dParameters.LastPriceLineWidth), 1);
            beeUI.ComboItem.SetComboItem(this.buttonColors1.ColorComboBox, (int)dParameters.LastPriceLineStyle);

            // Called directly so the enabled state of the line controls follows the loaded value
            // even when assigning Checked did not change it and raised no CheckedChanged.
            this.chkRunAlert_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Copies each control back into dParameters in place. The integers passed to GetComboValue
        /// (6, 6, 4, 5, 0, 0 for the display items and styles, 2 for the line style) match what the
        /// OkButton_Click preset selects.
        /// </summary>
        private CandlesFootprintParameters GetObjectPropertiesPriceOnly()
        {
            // There is nothing to write into until SetStyleParameters has stored an instance.
            if (dParameters == null)
                return null;

            dParameters.TopDisplayItem = (TradesAndVolumesTotalCandleDisplayItem)beeUI.ComboItem.GetComboValue(this.cmbVolumesSelector, 6);
            dParameters.BottomDisplayItem = (TradesAndVolumesTotalCandleDisplayItem)beeUI.ComboItem.GetComboValue(this.PresetComboBox, 6);
            dParameters.LeftDisplayItem = (TradesAndVolumesDisplayItem)beeUI.ComboItem.GetComboValue(this.buttonColors1.ChartTypeComboBox, 4);
            dParameters.RightDisplayItem = (TradesAndVolumesDisplayItem)beeUI.ComboItem.GetComboValue(this.cmbPriceType, 5);
            dParameters.LeftDrawingStyle = (FootprintDrawingStyle)beeUI.ComboItem.GetComboValue(this.cmbStyle, 0);
            dParameters.RightDrawingStyle = (FootprintDrawingStyle)beeUI.ComboItem.GetComboValue(this.cmbVolumeType, 0);
            // Picker colors are converted back to D2DColor, the reverse of the ToGDIColor calls in
            // ApplyParameters.
            dParameters.LeftColor = D2DColor.FromGDIColor(this.cbPriceColor.SelectedColor);
            dParameters.RightColor = D2DColor.FromGDIColor(this.buttonColors1.LineColorButton.SelectedColor);

            dParameters.TickGrouping = this.buttonColors1.WidthInput.Value;
            dParameters.DrawLastPriceLine = this.buttonColors1.EnableCheckBox.Checked;
            dParameters.LastPriceLineColor = D2DColor.FromGDIColor(this.HeaderColorPicker.SelectedColor);
            // The integer width widens to float; ApplyParameters rounds it back.
            dParameters.LastPriceLineWidth = (float)this.ctlPlacesNumberLastPriceLine.Value;
            dParameters.LastPriceLineStyle = (unvell.D2DLib.D2DDashStyle)beeUI.ComboItem.GetComboValue(this.buttonColors1.ColorComboBox, 2);

            return dParameters;
        }

        #region Handlers

        /// <summary>
        /// Preset: display items 6, 6, 4, 5, both drawing styles 0, both colors DodgerBlue. Tick
        /// grouping and the last-price-line controls are left alone. Only the controls change;
        /// dParameters takes the values when GetStyleParameters runs after OnChanged.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            beeUI.ComboItem.SetComboItem(this.cmbVolumesSelector, 6);
            beeUI.ComboItem.SetComboItem(this.PresetComboBox, 6);
            beeUI.ComboItem.SetComboItem(this.buttonColors1.ChartTypeComboBox, 4);
            beeUI.ComboItem.SetComboItem(this.cmbPriceType, 5);
            beeUI.ComboItem.SetComboItem(this.cmbStyle, 0);
            beeUI.ComboItem.SetComboItem(this.cmbVolumeType, 0);
            this.cbPriceColor.SelectedColor = Color.DodgerBlue;
            this.buttonColors1.LineColorButton.SelectedColor = Color.DodgerBlue;

            this.OnChanged();
        }

        /// <summary>
        /// Same display items and styles as OkButton_Click, but the left color becomes Green and
        /// the right Red.
        /// </summary>
        private void buttonColors_Click(object sender, EventArgs e)
        {
            beeUI.ComboItem.SetComboItem(this.cmbVolumesSelector, 6);
            beeUI.ComboItem.SetComboItem(this.PresetComboBox, 6);
            beeUI.ComboItem.SetComboItem(this.buttonColors1.ChartTypeComboBox, 4);
            beeUI.ComboItem.SetComboItem(this.cmbPriceType, 5);
            beeUI.ComboItem.SetComboItem(this.cmbStyle, 0);
            beeUI.ComboItem.SetComboItem(this.cmbVolumeType, 0);
            this.cbPriceColor.SelectedColor = Color.Green;
            this.buttonColors1.LineColorButton.SelectedColor = Color.Red;

            this.OnChanged();
        }

        /// <summary>
        /// As buttonColors_Click, except both drawing styles become 1.
        /// </summary>
        private void buttonAlert1_Click(object sender, EventArgs e)
        {
            beeUI.ComboItem.SetComboItem(this.cmbVolumesSelector, 6);
            beeUI.ComboItem.SetComboItem(this.PresetComboBox, 6);
            beeUI.ComboItem.SetComboItem(this.buttonColors1.ChartTypeComboBox, 4);
            beeUI.ComboItem.SetComboItem(this.cmbPriceType, 5);
            beeUI.ComboItem.SetComboItem(this.cmbStyle, 1);
            beeUI.ComboItem.SetComboItem(this.cmbVolumeType, 1);
            this.cbPriceColor.SelectedColor = Color.Green;
            this.buttonColors1.LineColorButton.SelectedColor = Color.Red;

            this.OnChanged();
        }

        /// <summary>
        /// Top and bottom display items become 2 and 1, both styles 0, and the colors Green and
        /// Red.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            beeUI.ComboItem.SetComboItem(this.cmbVolumesSelector, 2);
            beeUI.ComboItem.SetComboItem(this.PresetComboBox, 1);
            beeUI.ComboItem.SetComboItem(this.buttonColors1.ChartTypeComboBox, 4);
            beeUI.ComboItem.SetComboItem(this.cmbPriceType, 5);
            beeUI.ComboItem.SetComboItem(this.cmbStyle, 0);
            beeUI.ComboItem.SetComboItem(this.cmbVolumeType, 0);
            this.cbPriceColor.SelectedColor = Color.Green;
            this.buttonColors1.LineColorButton.SelectedColor = Color.Red;

            this.OnChanged();
        }

        /// <summary>
        /// As CancelButton_Click, but with drawing style 1 on both sides.
        /// </summary>
        private void editOkButton_Click(object sender, EventArgs e)
        {
            beeUI.ComboItem.SetComboItem(this.cmbVolumesSelector, 2);
            beeUI.ComboItem.SetComboItem(this.PresetComboBox, 1);
            beeUI.ComboItem.SetComboItem(this.buttonColors1.ChartTypeComboBox, 4);
            beeUI.ComboItem.SetComboItem(this.cmbPriceType, 5);
            beeUI.ComboItem.SetComboItem(this.cmbStyle, 1);
            beeUI.ComboItem.SetComboItem(this.cmbVolumeType, 1);
            this.cbPriceColor.SelectedColor = Color.Green;
            this.buttonColors1.LineColorButton.SelectedColor = Color.Red;

            this.OnChanged();
        }

        /// <summary>
        /// Both panels live in buttonColors1.ButtonPanel; this hides the six-button grid and shows
        /// the settings table.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.ButtonPanel.Visible = false;
            this.buttonColors1.OptionsPanel.Visible = true;
        }

        /// <summary>
        /// One check box enables or disables six controls together: the labels, color picker, width
        /// input and style combo of the last price line.
        /// </summary>
        private void chkRunAlert_CheckedChanged(object sender, EventArgs e)
        {
            this.label5.Enabled = this.buttonColors1.EnableCheckBox.Checked;
            this.LabelTwentyOne.Enabled = this.buttonColors1.EnableCheckBox.Checked;
            this.buttonColors1.HintLabel.Enabled = this.buttonColors1.EnableCheckBox.Checked;
            this.HeaderColorPicker.Enabled = this.buttonColors1.EnableCheckBox.Checked;
            this.ctlPlacesNumberLastPriceLine.Enabled = this.buttonColors1.EnableCheckBox.Checked;
            this.buttonColors1.ColorComboBox.Enabled = this.buttonColors1.EnableCheckBox.Checked;
        }

        /// <summary>
        /// Owner-draws each entry of the dash-style combo as a 2-pixel-high sample line in that
        /// style, using the selection color pair when the item is selected.
        /// </summary>
        private void cmbAlertShape_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The brushes start null so the finally block can tell which ones were created before
            // an early return or exception.
            D2DDashStyle dashStyle = D2DDashStyle.Solid;
            SolidBrush backColorBrush = null;
            SolidBrush foreColorBrush = null;
            SolidBrush selectedBackColorBrush = null;
            SolidBrush selectedForeColorBrush = null;

            try
            {
                ComboBoxEx comboBox = sender as ComboBoxEx;
                if (comboBox == null) return;
                if (e.Index < 0) return;
                beeUI.ComboItem item = comboBox.Items[e.Index] as beeUI.ComboItem;
                if (item == null) return;

                // Value holds the D2DDashStyle cast to int when the constructor filled this combo.
                dashStyle = (D2DDashStyle)item.Value;

                MetroColorGeneratorParameters parameters = SelectChartGroupForm.GetMetroColorParameters(904, 903);
                Color backColor = miraFen.Resources.frmSelectChartGroup.GetCanvasColor(ref parameters, 585, 617);
                // Each text color comes from GetInverseColor on its background, for both the
                // normal pair and the selected pair.
                Color foreColor = ChartSettingsPanel2.GetInverseColor(backColor, 294, 'ĵ');
                parameters = SelectChartGroupForm.GetMetroColorParameters(288, 303);
                Color selectedBackColor = BacktestController.GenerateMetroColor(ref parameters, 553, 572);
                Color selectedForeColor = ChartSettingsPanel2.GetInverseColor(selectedBackColor, 38, '5');

                backColorBrush = new SolidBrush(backColor);
                foreColorBrush = new SolidBrush(foreColor);
                selectedBackColorBrush = new SolidBrush(selectedBackColor);
                selectedForeColorBrush = new SolidBrush(selectedForeColor);

                e.Graphics.FillRectangle((e.State & DrawItemState.Selected) == DrawItemState.Selected ? selectedBackColorBrush : backColorBrush, e.Bounds);

                Brush brush = (e.State & DrawItemState.Selected) == DrawItemState.Selected ? selectedForeColorBrush : foreColorBrush;
                Rectangle bounds = e.Bounds;
                // Vertical center minus 1, so the 2-pixel line straddles the middle: for Top 0 and
                // Height 16, middle is 7 and rows 7 and 8 are filled.
                int middle = bounds.Top + bounds.Height / 2 - 1;
                int width;
                int x;
                bool drawDash;

                switch (dashStyle)
                {
                    case D2DDashStyle.Solid:
                        // Leaves a 5-pixel margin on each side.
                        e.Graphics.FillRectangle(brush, new Rectangle(bounds.Left + 5, middle, bounds.Width - 10, 2));
                        break;

                    case D2DDashStyle.Dash:
                        // Dashes of 8 alternate with gaps of 4. With Width 110, width starts at
                        // 100; 8 dash-and-gap pairs use 96 and leave 4, so a ninth dash is drawn
                        // and the loop ends. The do-while draws at least one dash even in a very
                        // narrow item.
                        width = bounds.Width - 10;
                        x = bounds.Left + 5;
                        drawDash = true;
                        do
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(brush, new Rectangle(x, middle, 8, 2));
                                x += 8;
                                width -= 8;
                            }
                            else
                            {
                                x += 4;
                                width -= 4;
                            }
                            drawDash = !drawDash;
                        }
                        while (width >= 4);
                        break;

                    case D2DDashStyle.Dot:
                        width = bounds.Width - 10;
                        x = bounds.Left + 5;
                        // Each 6-pixel cell holds a 2x2 dot at offset 4. Width 100 gives 16 dots
                        // and leaves 4 pixels over.
                        while (width >= 6)
                        {
                            e.Graphics.FillRectangle(brush, new Rectangle(x + 4, middle, 2, 2));
                            x += 6;
                            width -= 6;
                        }
                        break;

                    case D2DDashStyle.DashDot:
                        width = bounds.Width - 10;
                        x = bounds.Left + 5;
                        drawDash = true;
                        // An 8-pixel dash alternates with a 10-pixel cell that has a dot at offset
                        // 4, continuing while at least 8 pixels remain. Width 100 draws six dashes
                        // and five dots and ends with 2 pixels left.
                        do
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(brush, new Rectangle(x, middle, 8, 2));
                                x += 8;
                                width -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(brush, new Rectangle(x + 4, middle, 2, 2));
                                x += 10;
                                width -= 10;
                            }
                            drawDash = !drawDash;
                        }
                        while (width >= 8);
                        break;

                    case D2DDashStyle.DashDotDot:
                        width = bounds.Width - 10;
                        x = bounds.Left + 5;
                        drawDash = true;
                        // An 8-pixel dash alternates with a 16-pixel cell that has dots at offsets
                        // 4 and 10. Unlike the two do-while loops, this loop draws nothing when
                        // fewer than 8 pixels are available. Width 100 gives four dashes and four
                        // dot pairs, leaving 4.
                        while (width >= 8)
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(brush, new Rectangle(x, middle, 8, 2));
                                x += 8;
                                width -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(brush, new Rectangle(x + 4, middle, 2, 2));
                                e.Graphics.FillRectangle(brush, new Rectangle(x + 6 + 4, middle, 2, 2));
                                x += 16;
                                width -= 16;
                            }
                            drawDash = !drawDash;
                        }
                        break;
                }
            }
            catch
            {
                // this prevent crash, and silently proceed
            }
            finally
            {
                // Runs on every exit, including the early returns, so each brush that was created
                // is disposed.
                if (backColorBrush != null)
                    backColorBrush.Dispose();
                if (foreColorBrush != null)
                    foreColorBrush.Dispose();
                if (selectedBackColorBrush != null)
                    selectedBackColorBrush.Dispose();
                if (selectedForeColorBrush != null)
                    selectedForeColorBrush.Dispose();
            }
        }

        #endregion Handlers

        #region IDisposable Support

        /// <summary>
        /// Disposes the designer component container when present, then lets the base control clean
        /// up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        // Designer fields InitializeComponent creates; their declarations were not in the source.
        private DevComponents.DotNetBar.PanelEx ButtonPanel;
        private DevComponents.DotNetBar.ButtonX CancelButton;
        private DevComponents.DotNetBar.ColorPickerButton HeaderColorPicker;
        private beeUI.beeTableLayoutPanel InnerLayout;
        private System.Windows.Forms.Label LabelEighteen;
        private System.Windows.Forms.Label LabelNineteen;
        private System.Windows.Forms.Label LabelTwenty;
        private System.Windows.Forms.Label LabelTwentyOne;
        private DevComponents.DotNetBar.ButtonX OkButton;
        private beeUI.beeTableLayoutPanel OuterLayout;
        private DevComponents.DotNetBar.Controls.ComboBoxEx PresetComboBox;

        /// <summary>
        /// Creates the controls, suspends layout on each container while their properties are set,
        /// places them in the table grids by column and row, then resumes layout. The form holds
        /// InnerLayout. Its first row holds buttonColors1.ButtonPanel, which contains ButtonPanel
        /// (the six-button grid) and OptionsPanel (tableLayoutPanel1 with the settings). Its second
        /// row holds the status label.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CandlesFootprintEditor));
            this.buttonColors1.OptionsPanel = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonColors1.TitleLabel = new System.Windows.Forms.Label();
            this.buttonColors1.DescriptionLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.LabelEighteen = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonColors1.ChartTypeComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cmbStyle = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cbPriceColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.cmbPriceType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cmbVolumeType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.buttonColors1.LineColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.buttonColors1.ValueLabel = new System.Windows.Forms.Label();
            this.buttonColors1.WidthInput = new DevComponents.Editors.IntegerInput();
            this.line2 = new DevComponents.DotNetBar.Controls.Line();
            this.LabelNineteen = new System.Windows.Forms.Label();
            this.buttonColors1.CaptionLabel = new System.Windows.Forms.Label();
            this.cmbVolumesSelector = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.buttonColors1.SeparatorLine = new DevComponents.DotNetBar.Controls.Line();
            this.line1 = new DevComponents.DotNetBar.Controls.Line();
            this.line3 = new DevComponents.DotNetBar.Controls.Line();
            this.LabelTwenty = new System.Windows.Forms.Label();
            this.PresetComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.label4 = new System.Windows.Forms.Label();
            this.LabelTwentyOne = new System.Windows.Forms.Label();
            this.buttonColors1.HintLabel = new System.Windows.Forms.Label();
            this.OuterLayout = new beeUI.beeTableLayoutPanel();
            this.HeaderColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.buttonColors1.EnableCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ctlPlacesNumberLastPriceLine = new DevComponents.Editors.IntegerInput();
            this.buttonColors1.ColorComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.label5 = new System.Windows.Forms.Label();
            this.ButtonPanel = new DevComponents.DotNetBar.PanelEx();
            this.buttonColors1.LayoutPanel = new beeUI.beeTableLayoutPanel();
            this.OkButton = new DevComponents.DotNetBar.ButtonX();
            this.buttonColors = new DevComponents.DotNetBar.ButtonX();
            this.buttonAlert1 = new DevComponents.DotNetBar.ButtonX();
            this.CancelButton = new DevComponents.DotNetBar.ButtonX();
            this.buttonColors1.OkButton = new DevComponents.DotNetBar.ButtonX();
            this.buttonColors1.CancelButton = new DevComponents.DotNetBar.ButtonX();
            this.InnerLayout = new beeUI.beeTableLayoutPanel();
            this.buttonColors1.ButtonPanel = new System.Windows.Forms.Panel();
            this.buttonColors1.StatusLabel = new DevComponents.DotNetBar.LabelX();
            this.buttonColors1.OptionsPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonColors1.WidthInput)).BeginInit();
            this.OuterLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctlPlacesNumberLastPriceLine)).BeginInit();
            this.ButtonPanel.SuspendLayout();
            this.buttonColors1.LayoutPanel.SuspendLayout();
            this.InnerLayout.SuspendLayout();
            this.buttonColors1.ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // OptionsPanel
            // 
            this.buttonColors1.OptionsPanel.CanvasColor = System.Drawing.Color.Empty;
            this.buttonColors1.OptionsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonColors1.OptionsPanel.Controls.Add(this.tableLayoutPanel1);
            this.buttonColors1.OptionsPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.buttonColors1.OptionsPanel, ValueEventArgs.DecodeString(0, 1311280809, null, 7));
            this.buttonColors1.OptionsPanel.Name = ValueEventArgs.DecodeString(2, 1311280811, null, 31);
            this.buttonColors1.OptionsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.buttonColors1.OptionsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.buttonColors1.OptionsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.buttonColors1.OptionsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.buttonColors1.OptionsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.buttonColors1.OptionsPanel.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, miraFen.Resources.chartSignal.DecodeStringFromTable(4, 132091668, '\u007F'));
            // the table's column and row counts (its resx layout settings are not in the source; Mono cannot lay out a
            // spanning cell without them): the fewest the cells below need (columns 0-5, rows 1-17)
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.RowCount = 18;
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.buttonColors1.TitleLabel, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.buttonColors1.DescriptionLabel, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.label7, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.LabelEighteen, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this.label3, 3, 8);
            this.tableLayoutPanel1.Controls.Add(this.buttonColors1.ChartTypeComboBox, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.cmbStyle, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.cbPriceColor, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.cmbPriceType, 4, 6);
            this.tableLayoutPanel1.Controls.Add(this.cmbVolumeType, 4, 7);
            this.tableLayoutPanel1.Controls.Add(this.buttonColors1.LineColorButton, 4, 8);
            this.tableLayoutPanel1.Controls.Add(this.buttonColors1.ValueLabel, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.buttonColors1.WidthInput, 3, 13);
            this.tableLayoutPanel1.Controls.Add(this.line2, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.LabelNineteen, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonColors1.CaptionLabel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cmbVolumesSelector, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.buttonColors1.SeparatorLine, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.line1, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.line3, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.LabelTwenty, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.PresetComboBox, 3, 10);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 14);
            this.tableLayoutPanel1.Controls.Add(this.LabelTwentyOne, 0, 16);
            this.tableLayoutPanel1.Controls.Add(this.buttonColors1.HintLabel, 0, 17);
            this.tableLayoutPanel1.Controls.Add(this.OuterLayout, 3, 15);
            this.tableLayoutPanel1.Controls.Add(this.buttonColors1.EnableCheckBox, 3, 14);
            this.tableLayoutPanel1.Controls.Add(this.ctlPlacesNumberLastPriceLine, 3, 16);
            this.tableLayoutPanel1.Controls.Add(this.buttonColors1.ColorComboBox, 3, 17);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 15);
            this.tableLayoutPanel1.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(4, 132091668, 'ü');
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, VolumeOverlayPanel.DecodeString(1340935586, '\'', 7));
            this.tableLayoutPanel1.SetColumnSpan(this.label8, 3);
            this.label8.Name = VolumeOverlayPanel.DecodeString(1340935586, 'ö', 7);
            // 
            // TitleLabel
            // 
            resources.ApplyResources(this.buttonColors1.TitleLabel, miraFen.Resources.chartSignal.DecodeString('|', 8L, 1604655744, 1));
            this.tableLayoutPanel1.SetColumnSpan(this.buttonColors1.TitleLabel, 3);
            this.buttonColors1.TitleLabel.Name = miraFen.Resources.chartSignal.DecodeString('\u008D', 3L, 1604655747, 2);
            // 
            // DescriptionLabel
            // 
            resources.ApplyResources(this.buttonColors1.DescriptionLabel, VolumeOverlayPanel.DecodeString(1340935593, '\u009E', 0));
            this.buttonColors1.DescriptionLabel.Name = VolumeOverlayPanel.DecodeString(1340935599, 'Ã', 6);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, AreaStyleEditor.DecodeString(608904258, 5, 'Ã'));
            this.label2.Name = AreaStyleEditor.DecodeString(608904261, 2, '\u00AD');
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, ChartStyleOptions.DecodeString(1035087266, 1, '¶'));
            this.label1.Name = ChartStyleOptions.DecodeString(1035087267, 0, '¬');
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, StrategySettingsDialog.DecodeString(null, 223099298, 6));
            this.label7.Name = StrategySettingsDialog.DecodeString(null, 223099308, 8);
            // 
            // LabelEighteen
            // 
            resources.ApplyResources(this.LabelEighteen, OptimizeParameterForm.DecodeText(4, 733481384, typeof(miraFen.ctlChart.OnGetCrosshairStatusDelegate)));
            this.LabelEighteen.Name = OptimizeParameterForm.DecodeText(5, 733481385, typeof(LayoutHolder.FixedBlock32));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, miraFen.Resources.frmOptimizeParameter.DecodeString(5, 403852675, 2));
            this.label3.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(12, 403852674, 3);
            // 
            // ChartTypeComboBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.buttonColors1.ChartTypeComboBox, 2);
            this.buttonColors1.ChartTypeComboBox.DisplayMember = miraFen.Resources.frmOptimizeParameter.DecodeString(24, 403852735, 5);
            resources.ApplyResources(this.buttonColors1.ChartTypeComboBox, OptimizeParameterForm.DecodeText(7, 733481381, typeof(miraFen.ctlChart.PendingAction)));
            this.buttonColors1.ChartTypeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.buttonColors1.ChartTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.buttonColors1.ChartTypeComboBox.FormattingEnabled = true;
            this.buttonColors1.ChartTypeComboBox.Name = OptimizeParameterForm.DecodeText(2, 733481376, typeof(CancelOrderDialog.OcoFeedPair));
            this.buttonColors1.ChartTypeComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbStyle
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cmbStyle, 2);
            this.cmbStyle.DisplayMember = miraFen.Resources.frmOptimizeParameter.DecodeString(18, 403852733, 7);
            resources.ApplyResources(this.cmbStyle, miraFen.Resources.frmOptimizeParameter.DecodeString(12, 403852687, 4));
            this.cmbStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStyle.FormattingEnabled = true;
            this.cmbStyle.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(31, 403852686, 5);
            this.cmbStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbPriceColor
            // 
            this.cbPriceColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cbPriceColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.cbPriceColor, miraFen.Resources.frmOptimizeParameter.DecodeString(31, 403852686, 2));
            this.cbPriceColor.Image = ((System.Drawing.Image)(resources.GetObject(ValueEventArgs.DecodeString(6, 1311280868, null, 10))));
            this.cbPriceColor.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(17, 403852681, 5);
            this.cbPriceColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cbPriceColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbPriceType
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cmbPriceType, 2);
            this.cmbPriceType.DisplayMember = miraFen.Resources.frmOptimizeParameter.DecodeString(26, 403852732, 6);
            resources.ApplyResources(this.cmbPriceType, VolumeOverlayPanel.DecodeString(1340935556, 'Õ', 3));
            this.cmbPriceType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPriceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPriceType.FormattingEnabled = true;
            this.cmbPriceType.Name = VolumeOverlayPanel.DecodeString(1340935567, '\u001B', 8);
            this.cmbPriceType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbVolumeType
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cmbVolumeType, 2);
            this.cmbVolumeType.DisplayMember = miraFen.Resources.frmOptimizeParameter.DecodeString(27, 403852729, 3);
            resources.ApplyResources(this.cmbVolumeType, miraFen.Resources.frmOptimizeParameter.DecodeString(3, 403852793, 3));
            this.cmbVolumeType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbVolumeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVolumeType.FormattingEnabled = true;
            this.cmbVolumeType.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(18, 403852786, 8);
            this.cmbVolumeType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // LineColorButton
            // 
            this.buttonColors1.LineColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonColors1.LineColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonColors1.LineColorButton, AreaStyleEditor.DecodeString(608904414, 0, 'c'));
            this.buttonColors1.LineColorButton.Image = ((System.Drawing.Image)(resources.GetObject(miraFen.Resources.chartSignal.DecodeStringFromTable(7, 132091686, '¦'))));
            this.buttonColors1.LineColorButton.Name = AreaStyleEditor.DecodeString(608904406, 8, 'å');
            this.buttonColors1.LineColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.buttonColors1.LineColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ValueLabel
            // 
            resources.ApplyResources(this.buttonColors1.ValueLabel, OptimizeParameterForm.DecodeText(8, 733481377, typeof(ControllerSelectionForm)));
            this.tableLayoutPanel1.SetColumnSpan(this.buttonColors1.ValueLabel, 3);
            this.buttonColors1.ValueLabel.Name = OptimizeParameterForm.DecodeText(3, 733481386, typeof(miraFen.Resources.Common));
            // 
            // WidthInput
            // 
            this.buttonColors1.WidthInput.AllowEmptyState = false;
            this.buttonColors1.WidthInput.BackgroundStyle.Class = AreaStyleEditor.DecodeString(608904260, 7, '\u008F');
            this.buttonColors1.WidthInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.buttonColors1.WidthInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutPanel1.SetColumnSpan(this.buttonColors1.WidthInput, 2);
            resources.ApplyResources(this.buttonColors1.WidthInput, OptimizeParameterForm.DecodeText(2, 733481405, typeof(ChartSettingsPanel.UpdateState)));
            this.buttonColors1.WidthInput.MinValue = 1;
            this.buttonColors1.WidthInput.Name = OptimizeParameterForm.DecodeText(0, 733481407, typeof(miraFen.Resources.frmOptimizeParameter));
            this.buttonColors1.WidthInput.ShowUpDown = true;
            this.buttonColors1.WidthInput.Value = 1;
            // 
            // line2
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.line2, 6);
            resources.ApplyResources(this.line2, miraFen.Resources.chartSignal.DecodeStringFromTable(6, 132091751, '\u0088'));
            this.line2.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(3, 132091746, '=');
            // 
            // LabelNineteen
            // 
            resources.ApplyResources(this.LabelNineteen, StrategySettingsDialog.DecodeString(null, 223099346, 2));
            this.tableLayoutPanel1.SetColumnSpan(this.LabelNineteen, 6);
            this.LabelNineteen.Name = StrategySettingsDialog.DecodeString(null, 223099350, 6);
            // 
            // CaptionLabel
            // 
            resources.ApplyResources(this.buttonColors1.CaptionLabel, miraFen.Resources.ctlChartRibbon.DecodeString(3, 1405175752, typeof(SelectChartGroupForm)));
            this.tableLayoutPanel1.SetColumnSpan(this.buttonColors1.CaptionLabel, 3);
            this.buttonColors1.CaptionLabel.Name = miraFen.Resources.ctlChartRibbon.DecodeString(0, 1405175755, typeof(ImbalanceStyleEditor));
            // 
            // cmbVolumesSelector
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cmbVolumesSelector, 2);
            this.cmbVolumesSelector.DisplayMember = miraFen.Resources.frmOptimizeParameter.DecodeString(24, 403852733, 7);
            resources.ApplyResources(this.cmbVolumesSelector, AreaStyleEditor.DecodeString(608904440, 5, 'x'));
            this.cmbVolumesSelector.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbVolumesSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVolumesSelector.FormattingEnabled = true;
            this.cmbVolumesSelector.Name = AreaStyleEditor.DecodeString(608904444, 1, 'À');
            this.cmbVolumesSelector.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // SeparatorLine
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.buttonColors1.SeparatorLine, 6);
            resources.ApplyResources(this.buttonColors1.SeparatorLine, miraFen.Resources.ctlChartRibbon.DecodeString(5, 1405175749, typeof(PriceStyleForm)));
            this.buttonColors1.SeparatorLine.Name = miraFen.Resources.ctlChartRibbon.DecodeString(3, 1405175747, typeof(miraFen.ctlChart.ChartLogSource));
            // 
            // line1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.line1, 6);
            resources.ApplyResources(this.line1, miraFen.Resources.chartSignal.DecodeString('\u009F', 0L, 1604655625, 1));
            this.line1.Name = miraFen.Resources.chartSignal.DecodeString('l', 0L, 1604655631, 7);
            // 
            // line3
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.line3, 6);
            resources.ApplyResources(this.line3, OptimizeParameterForm.DecodeText(0, 733481357, typeof(miraFen.ctlChart.ChartKeyPair)));
            this.line3.Name = OptimizeParameterForm.DecodeText(8, 733481349, typeof(ChartSelectionDialog));
            // 
            // LabelTwenty
            // 
            resources.ApplyResources(this.LabelTwenty, miraFen.Resources.chartSignal.DecodeStringFromTable(5, 132091747, '^'));
            this.tableLayoutPanel1.SetColumnSpan(this.LabelTwenty, 3);
            this.LabelTwenty.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(0, 132091750, '±');
            // 
            // PresetComboBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.PresetComboBox, 2);
            this.PresetComboBox.DisplayMember = miraFen.Resources.frmOptimizeParameter.DecodeString(29, 403852731, 1);
            resources.ApplyResources(this.PresetComboBox, ValueEventArgs.DecodeString(6, 1311280793, null, 22));
            this.PresetComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.PresetComboBox.FormattingEnabled = true;
            this.PresetComboBox.Name = ValueEventArgs.DecodeString(2, 1311280797, null, 9);
            this.PresetComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, VolumeOverlayPanel.DecodeString(1340935457, 'X', 8));
            this.tableLayoutPanel1.SetColumnSpan(this.label4, 3);
            this.label4.Name = VolumeOverlayPanel.DecodeString(1340935468, '\'', 5);
            // 
            // LabelTwentyOne
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.LabelTwentyOne, 3);
            resources.ApplyResources(this.LabelTwentyOne, AreaStyleEditor.DecodeString(608904430, 0, '"'));
            this.LabelTwentyOne.Name = AreaStyleEditor.DecodeString(608904422, 8, 'ø');
            // 
            // HintLabel
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.buttonColors1.HintLabel, 3);
            resources.ApplyResources(this.buttonColors1.HintLabel, miraFen.Resources.frmOptimizeParameter.DecodeString(2, 403852795, 4));
            this.buttonColors1.HintLabel.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(11, 403852791, 8);
            // 
            // OuterLayout
            // 
            resources.ApplyResources(this.OuterLayout, AreaStyleEditor.DecodeString(608904385, 1, 'ç'));
            this.OuterLayout.Controls.Add(this.HeaderColorPicker, 0, 0);
            this.OuterLayout.Name = AreaStyleEditor.DecodeString(608904389, 5, '\u0017');
            // 
            // HeaderColorPicker
            // 
            this.HeaderColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.HeaderColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.HeaderColorPicker, miraFen.Resources.chartSignal.DecodeStringFromTable(4, 132091701, '\u008F'));
            this.HeaderColorPicker.Image = ((System.Drawing.Image)(resources.GetObject(StrategySettingsDialog.DecodeString(null, 223099352, 7))));
            this.HeaderColorPicker.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(2, 132091699, '\u009D');
            this.HeaderColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.HeaderColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // EnableCheckBox
            // 
            this.buttonColors1.EnableCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.buttonColors1.EnableCheckBox, 2);
            resources.ApplyResources(this.buttonColors1.EnableCheckBox, miraFen.Resources.chartSignal.DecodeString('\u0089', 4L, 1604655868, 3));
            this.buttonColors1.EnableCheckBox.Name = miraFen.Resources.chartSignal.DecodeString('m', 11L, 1604655870, 1);
            this.buttonColors1.EnableCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ctlPlacesNumberLastPriceLine
            // 
            this.ctlPlacesNumberLastPriceLine.AllowEmptyState = false;
            this.ctlPlacesNumberLastPriceLine.BackgroundStyle.Class = AreaStyleEditor.DecodeString(608904267, 8, 'T');
            this.ctlPlacesNumberLastPriceLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ctlPlacesNumberLastPriceLine.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutPanel1.SetColumnSpan(this.ctlPlacesNumberLastPriceLine, 2);
            resources.ApplyResources(this.ctlPlacesNumberLastPriceLine, StrategySettingsDialog.DecodeString(null, 223099338, 1));
            this.ctlPlacesNumberLastPriceLine.MinValue = 1;
            this.ctlPlacesNumberLastPriceLine.Name = StrategySettingsDialog.DecodeString(null, 223099339, 0);
            this.ctlPlacesNumberLastPriceLine.ShowUpDown = true;
            this.ctlPlacesNumberLastPriceLine.Value = 1;
            // 
            // ColorComboBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.buttonColors1.ColorComboBox, 2);
            this.buttonColors1.ColorComboBox.DisplayMember = miraFen.Resources.frmOptimizeParameter.DecodeString(19, 403852722, 8);
            resources.ApplyResources(this.buttonColors1.ColorComboBox, VolumeOverlayPanel.DecodeString(1340935524, '=', 0));
            this.buttonColors1.ColorComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.buttonColors1.ColorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.buttonColors1.ColorComboBox.FormattingEnabled = true;
            this.buttonColors1.ColorComboBox.Name = VolumeOverlayPanel.DecodeString(1340935522, '\u0005', 6);
            this.buttonColors1.ColorComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // label5
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.label5, 3);
            resources.ApplyResources(this.label5, miraFen.Resources.chartSignal.DecodeString('¯', 4L, 1604655620, 7));
            this.label5.Name = miraFen.Resources.chartSignal.DecodeString(' ', 8L, 1604655619, 0);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.CanvasColor = System.Drawing.Color.Empty;
            this.ButtonPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ButtonPanel.Controls.Add(this.buttonColors1.LayoutPanel);
            this.ButtonPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.ButtonPanel, VolumeOverlayPanel.DecodeString(1340935466, 'ã', 8));
            this.ButtonPanel.Name = VolumeOverlayPanel.DecodeString(1340935456, ')', 2);
            this.ButtonPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ButtonPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ButtonPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.ButtonPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.ButtonPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ButtonPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.ButtonPanel.Style.GradientAngle = 90;
            // 
            // LayoutPanel
            // 
            resources.ApplyResources(this.buttonColors1.LayoutPanel, miraFen.Resources.ctlChartRibbon.DecodeString(0, 1405175742, typeof(miraFen.ctlChart.BarListUpdater)));
            // the table's column and row counts (its resx layout settings are not in the source): the fewest the cells below
            // need (columns 0-2, rows 0-1)
            this.buttonColors1.LayoutPanel.ColumnCount = 3;
            this.buttonColors1.LayoutPanel.RowCount = 2;
            this.buttonColors1.LayoutPanel.Controls.Add(this.OkButton, 0, 0);
            this.buttonColors1.LayoutPanel.Controls.Add(this.buttonColors, 1, 0);
            this.buttonColors1.LayoutPanel.Controls.Add(this.buttonAlert1, 2, 0);
            this.buttonColors1.LayoutPanel.Controls.Add(this.CancelButton, 0, 1);
            this.buttonColors1.LayoutPanel.Controls.Add(this.buttonColors1.OkButton, 1, 1);
            this.buttonColors1.LayoutPanel.Controls.Add(this.buttonColors1.CancelButton, 2, 1);
            this.buttonColors1.LayoutPanel.Name = miraFen.Resources.ctlChartRibbon.DecodeString(0, 1405175742, typeof(StrategyRunner.AddOrUpdateClosure));
            // 
            // OkButton
            // 
            this.OkButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.OkButton, ChartStyleOptions.DecodeString(1035087276, 1, 'Þ'));
            this.OkButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.OkButton.Name = ChartStyleOptions.DecodeString(1035087269, 8, '\u00AD');
            this.OkButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // buttonColors
            // 
            this.buttonColors.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonColors, StrategySettingsDialog.DecodeString(null, 223099344, 5));
            this.buttonColors.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonColors.Name = StrategySettingsDialog.DecodeString(null, 223099346, 7);
            this.buttonColors.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // buttonAlert1
            // 
            this.buttonAlert1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonAlert1, miraFen.Resources.ctlChartRibbon.DecodeString(3, 1405175783, typeof(miraFen.Controls.CtlTextEditor.FontHelper)));
            this.buttonAlert1.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonAlert1.Name = miraFen.Resources.ctlChartRibbon.DecodeString(6, 1405175778, typeof(StrategyRunner.ChartState));
            this.buttonAlert1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // CancelButton
            // 
            this.CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.CancelButton, miraFen.Resources.ctlChartRibbon.DecodeString(0, 1405175739, typeof(miraFen.ctlStrategySettingsBrokerCosts)));
            this.CancelButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.CancelButton.Name = miraFen.Resources.ctlChartRibbon.DecodeString(2, 1405175737, typeof(miraFen.ctlChart.HorizontalLineTool));
            this.CancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // editOkButton
            // 
            this.buttonColors1.OkButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonColors1.OkButton, miraFen.Resources.frmOptimizeParameter.DecodeString(23, 403852777, 8));
            this.buttonColors1.OkButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonColors1.OkButton.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(21, 403852769, 0);
            this.buttonColors1.OkButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // editCancelButton
            // 
            this.buttonColors1.CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonColors1.CancelButton, miraFen.Resources.frmOptimizeParameter.DecodeString(2, 403852765, 7));
            this.buttonColors1.CancelButton.Image = ((System.Drawing.Image)(resources.GetObject(StrategySettingsDialog.DecodeString(null, 223099375, 5))));
            this.buttonColors1.CancelButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonColors1.CancelButton.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(16, 403852765, 7);
            this.buttonColors1.CancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // InnerLayout
            // 
            this.InnerLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.InnerLayout, OptimizeParameterForm.DecodeText(2, 733481364, typeof(ExpertManagerControl.GaugeUpdateAction)));
            // the table's counts and row styles (its resx layout settings are not in the source): one column, two rows; the
            // constructor sizes the warning's row (the last) in pixels, so it is Absolute (its height in the resx is not in the
            // source: 0 here), the other takes its control's size
            this.InnerLayout.ColumnCount = 1;
            this.InnerLayout.RowCount = 2;
            this.InnerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.InnerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.InnerLayout.Controls.Add(this.buttonColors1.ButtonPanel, 0, 0);
            this.InnerLayout.Controls.Add(this.buttonColors1.StatusLabel, 0, 1);
            this.InnerLayout.Name = OptimizeParameterForm.DecodeText(7, 733481361, typeof(FootprintSettingsPanel));
            // 
            // ButtonPanel (options host)
            // 
            this.buttonColors1.ButtonPanel.Controls.Add(this.ButtonPanel);
            this.buttonColors1.ButtonPanel.Controls.Add(this.buttonColors1.OptionsPanel);
            resources.ApplyResources(this.buttonColors1.ButtonPanel, miraFen.Resources.chartSignal.DecodeStringFromTable(3, 132091701, 'ú'));
            this.buttonColors1.ButtonPanel.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(2, 132091700, '¤');
            // 
            // StatusLabel
            // 
            this.buttonColors1.StatusLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.buttonColors1.StatusLabel, ChartStyleOptions.DecodeString(1035087235, 7, 'I'));
            this.buttonColors1.StatusLabel.ImageTextSpacing = 8;
            this.buttonColors1.StatusLabel.Name = ChartStyleOptions.DecodeString(1035087235, 7, 'Ð');
            this.buttonColors1.StatusLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonColors1.StatusLabel.Symbol = miraFen.Resources.ctlChartRibbon.DecodeString(0, 1405175728, typeof(miraFen.ctlStrategySettingsBrokerCosts));
            this.buttonColors1.StatusLabel.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.buttonColors1.StatusLabel.SymbolSize = 24F;
            // 
            // CandlesFootprintEditor
            // 
            resources.ApplyResources(this, miraFen.Resources.ctlChartRibbon.DecodeString(3, 1405175791, typeof(miraFen.Resources.chartBacktest)));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.InnerLayout);
            this.Name = ValueEventArgs.DecodeString(8, 1311280887, null, 21);
            this.buttonColors1.OptionsPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonColors1.WidthInput)).EndInit();
            this.OuterLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ctlPlacesNumberLastPriceLine)).EndInit();
            this.ButtonPanel.ResumeLayout(false);
            this.buttonColors1.LayoutPanel.ResumeLayout(false);
            this.InnerLayout.ResumeLayout(false);
            this.buttonColors1.ButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion IDisposable Support

        #region Helpers

        /// <summary>
        /// Thin generic wrapper that sets UpOutlineColor on any HeikinAshiParameters type.
        /// </summary>
        internal static void SetUpOutlineColor<T0>(T0 parameters, D2DColor color, int e, char m) where T0 : HeikinAshiParameters
        {
            parameters.UpOutlineColor = color;
        }

        /// <summary>
        /// Sets the down-candle outline color on the given chart control.
        /// </summary>
        internal static void SetCandleDownOutlineColor<T0>(T0 chart, D2DColor color, short e, char m) where T0 : StockChartControl
        {
            chart.CandleDownOutlineColor = color;
        }

        /// <summary>
        /// key is cast through object to string, so it must be a string or null; any other type
        /// throws InvalidCastException at run time.
        /// </summary>
        internal static void SetObjectZOrder2<T0, T1>(T1 chart, T0 key, ZOrder order, short m, char p) where T0 : class where T1 : StockChartControl
        {
            chart.SetObjectZOrder((string)(object)key, order);
        }

        /// <summary>
        /// Returns the order's IsPending flag unchanged.
        /// </summary>
        internal static bool IsOrderPending<T0>(T0 order, int c, char e) where T0 : RealMarketOrder
        {
            return order.IsPending;
        }

        /// <summary>
        /// Sets the crosshair line style on the given chart control.
        /// </summary>
        internal static void SetCrossHairLineStyle<T0>(T0 chart, StockChartDX.LineStyle style, int e, int m) where T0 : StockChartControl
        {
            chart.CrossHairLineStyle = style;
        }

        /// <summary>
        /// input and replacement go through the same object-to-string cast. Regex.Replace throws
        /// ArgumentNullException when the input is null.
        /// </summary>
        internal static string ReplaceText<T0, T1, T2>(T1 regex, T0 input, T2 replacement, short m, char p) where T0 : class where T1 : Regex where T2 : class
        {
            return regex.Replace((string)(object)input, (string)(object)replacement);
        }

        /// <summary>
        /// Each BeginUpdate needs a matching EndUpdate on the same ListView, or the list stops
        /// repainting.
        /// </summary>
        internal static void BeginListUpdate<T0>(T0 listView, char c, int e) where T0 : ListView
        {
            listView.BeginUpdate();
        }

        /// <summary>
        /// name must be a string or null for the cast. ResourceManager.GetString returns null when
        /// the name is not found for that culture or its fallbacks.
        /// </summary>
        internal static string GetLocalizedString<T0, T1, T2>(T1 manager, T2 name, T0 culture, short m, short p) where T0 : CultureInfo where T1 : ResourceManager where T2 : class
        {
            return manager.GetString((string)(object)name, culture);
        }

        /// <summary>
        /// Writes value to MaxPyramidingEntries as given, with no range check here.
        /// </summary>
        internal static void SetMaxPyramidingEntries<T0>(T0 settings, int value, char e, int m) where T0 : StrategySettings
        {
            settings.MaxPyramidingEntries = value;
        }

        #endregion Helpers
    }
}

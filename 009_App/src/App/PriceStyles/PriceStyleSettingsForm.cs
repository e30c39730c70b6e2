/*
 * Edits point-and-figure price style settings in a panel of WinForms and DotNetBar controls. The
 * constructor builds the controls, fills the price source, box size mode and dash style lists, and
 * hooks three handlers. SetParameters keeps the given parameter object in the shared Components
 * holder, then ApplyParameters copies its fields into the controls. GetParameters writes the
 * control values back into that same object and returns it, so it returns null until SetParameters
 * has received a PointAndFigureParameters. Two handlers enable only the inputs that matter for the
 * chosen box size mode and for the last price line checkbox; the third owner-draws the dash style
 * previews.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using StockChartDX;
using unvell.D2DLib;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using Color = System.Drawing.Color;

namespace App.PriceStyles {
    sealed partial class PriceStyleSettingsForm : PriceStyleOptionsPanel {

        /// <summary>
        /// Holds many of the controls together with the parameter object being edited. It is
        /// created as a field initializer so that it exists before InitializeComponent assigns
        /// controls into it.
        /// </summary>
        private miraFen.Resources.CtlPriceSyleTPOOther.TpoOtherOptions Components = new miraFen.Resources.CtlPriceSyleTPOOther.TpoOtherOptions();

        public PriceStyleSettingsForm() {
            InitializeComponent();

            SetPriceStyle(PriceStyleEnum.psPointAndFigure);

            // Both double inputs start at the smallest positive double until ApplyParameters
            // supplies real values.
            _TickSize.Value = double.Epsilon;
            profileRatioInput.Value = double.Epsilon;

            // The items are the enum values themselves, not strings, so ApplyParameters can find
            // them with IndexOf and ReadParameters can cast SelectedItem straight back to the
            // enum.
            Components.PriceSource.Items.Clear();
            Enum.GetValues(typeof(PointAndFigureParameters.PriceSourceEnum)).Cast<PointAndFigureParameters.PriceSourceEnum>().ToList().ForEach(xPrSr =>
                { Components.PriceSource.Items.Add(xPrSr); });

            _TickSizeBaseCalc.Items.Clear();
            Enum.GetValues(typeof(PointAndFigureParameters.BoxSizeMode)).Cast<PointAndFigureParameters.BoxSizeMode>().ToList().ForEach(xTsbc =>
                { _TickSizeBaseCalc.Items.Add(xTsbc); });

            // Each item is a ComboItem that carries the dash style as an int; the DrawItem handler
            // casts that value back to D2DDashStyle to paint its preview.
            _LastPriceLineStyle.Items.Clear();
            foreach (var xDS in D2DDashStyleExtensions.GetAvailableItems(false)) {
                _LastPriceLineStyle.Items.Add(new beeUI.ComboItem(xDS.Key, (int)xDS.Value));
            }
            // Dot is the initial selection and is also the fallback value passed to GetComboValue
            // in ReadParameters.
            beeUI.ComboItem.SetComboItem(_LastPriceLineStyle, (int)D2DDashStyle.Dot);

            // Adding items does not change the selection, so the box size mode handler first runs
            // when ApplyParameters selects a mode.
            Components.UseLastPriceLine.CheckedChanged += UseLastPriceLine_CheckedChanged;

            _LastPriceLineStyle.DrawItem += _LastPriceLineStyle_DrawItem;

            _TickSizeBaseCalc.SelectedIndexChanged += _TickSizeBaseCalc_SelectedIndexChanged;
        }

        public override PriceStyleParameters GetParameters() {
            return ReadParameters();
        }

        /// <summary>
        /// Any other parameter type is ignored and leaves the stored object unchanged. The
        /// reference itself is kept, so a later ReadParameters writes into this same object.
        /// </summary>
        public override void SetParameters(PriceStyleParameters prStyleParams) {
            var xVal = prStyleParams as PointAndFigureParameters;
            if (xVal == null) return;

            Components._PAFParameters = xVal;
            this.ApplyParameters(xVal);
        }

        /// <summary>
        /// Only fills the controls and does not replace the stored object. A price source or box
        /// size mode that is not in its list leaves the current selection as it is.
        /// </summary>
        public override void ApplyParameters(PriceStyleParameters prStyleParams) {
            var xPrmsObj = (prStyleParams as PointAndFigureParameters);
            if (xPrmsObj == null) return;

            int xIndex = Components.PriceSource.Items.IndexOf(xPrmsObj.PriceSource);
            if (xIndex >= 0) Components.PriceSource.SelectedIndex = xIndex;

            xIndex = _TickSizeBaseCalc.Items.IndexOf(xPrmsObj.BoxSizeMode);
            if (xIndex >= 0) _TickSizeBaseCalc.SelectedIndex = xIndex;

            _TickSize.Value = xPrmsObj.BoxSize;
            profileRatioInput.Value = xPrmsObj.PercentBoxSize;
            Components._Box.Value = xPrmsObj.Box;
            Components._ReversalUnits.Value = xPrmsObj.ReversalSize;
            Components.UseLastPriceLine.Checked = xPrmsObj.DrawLastPriceLine;
            Components._UpColor.SelectedColor = xPrmsObj.UpColor.ToGDIColor();
            _DownColor.SelectedColor = xPrmsObj.DownColor.ToGDIColor();
            _LastPriceLineColor.SelectedColor = xPrmsObj.LastPriceLineColor.ToGDIColor();
            // The stored float width is rounded and raised to at least 1, matching the input's
            // MinValue of 1; for example 0.4 rounds to 0 and becomes 1, and 2.6 becomes 3.
            _LastPriceLineWidth.Value = Math.Max((int)Math.Round((double)xPrmsObj.LastPriceLineWidth), 1);

            beeUI.ComboItem.SetComboItem(_LastPriceLineStyle, (int)xPrmsObj.LastPriceLineStyle);

            // Called directly so that the enabled state of the line controls always matches the
            // checkbox, even when setting Checked did not change its value.
            UseLastPriceLine_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Changes the stored object in place rather than building a new one, and returns null if
        /// SetParameters never stored one. When a list has no selection, the matching enum field
        /// keeps its earlier value.
        /// </summary>
        private PointAndFigureParameters ReadParameters() {
            var xParameters = Components._PAFParameters;
            if (xParameters == null) return null;

            // Price Source
            if (Components.PriceSource.SelectedItem != null)
                xParameters.PriceSource = (PointAndFigureParameters.PriceSourceEnum)Components.PriceSource.SelectedItem;
            // Box size mode
            if (_TickSizeBaseCalc.SelectedItem != null)
                xParameters.BoxSizeMode = (PointAndFigureParameters.BoxSizeMode)_TickSizeBaseCalc.SelectedItem;
            // Box size
            xParameters.BoxSize = (double)_TickSize.Value;
            xParameters.PercentBoxSize = profileRatioInput.Value;
            //Box
            xParameters.Box = Components._Box.Value;
            // Reversal
            xParameters.ReversalSize = Components._ReversalUnits.Value;
            // Last price line
            xParameters.DrawLastPriceLine = Components.UseLastPriceLine.Checked;
            //_UpColor
            xParameters.UpColor = D2DColor.FromGDIColor(Components._UpColor.SelectedColor);
            //_DownColor
            xParameters.DownColor = D2DColor.FromGDIColor(_DownColor.SelectedColor);
            //_LastPriceLineColor
            xParameters.LastPriceLineColor = D2DColor.FromGDIColor(_LastPriceLineColor.SelectedColor);
            //_LastPriceLineWidth
            xParameters.LastPriceLineWidth = (float)_LastPriceLineWidth.Value;
            //_LastPriceLineStyle
            xParameters.LastPriceLineStyle = (D2DDashStyle)beeUI.ComboItem.GetComboValue(_LastPriceLineStyle, (int)D2DDashStyle.Dot);

            return xParameters;
        }

        /// <summary>
        /// Disables all three label and input pairs, then enables only the pair for the chosen
        /// mode: manual size, percentage ratio, or box count. A mode not listed in the switch
        /// leaves all three disabled.
        /// </summary>
        void _TickSizeBaseCalc_SelectedIndexChanged(object sender, EventArgs e) {
            if (_TickSizeBaseCalc.SelectedItem == null) return;

            try {
                var xSelItem = (PointAndFigureParameters.BoxSizeMode)_TickSizeBaseCalc.SelectedItem;

                profileLabel.Enabled = false;
                Text2.Enabled = false;
                Text1.Enabled = false;
                Components._Box.Enabled = false;
                profileRatioInput.Enabled = false;
                _TickSize.Enabled = false;

                switch (xSelItem) {
                    case PointAndFigureParameters.BoxSizeMode.ManualBoxSize:
                        Text1.Enabled = true;
                        _TickSize.Enabled = true;
                        break;
                    case PointAndFigureParameters.BoxSizeMode.DynamicBoxSize:
                        Text2.Enabled = true;
                        profileRatioInput.Enabled = true;
                        break;
                    case PointAndFigureParameters.BoxSizeMode.TickSizeBasedBoxSize:
                        profileLabel.Enabled = true;
                        Components._Box.Enabled = true;
                        break;
                }
            } catch {
            }
        }

        /// <summary>
        /// Each of the six last price line controls follows the checkbox, so the line settings can
        /// be edited only while the line is turned on.
        /// </summary>
        void UseLastPriceLine_CheckedChanged(object sender, EventArgs e) {
            Text6.Enabled = Components.UseLastPriceLine.Checked;
            Components.LineWidthLabel.Enabled = Components.UseLastPriceLine.Checked;
            Components.LineStyleLabel.Enabled = Components.UseLastPriceLine.Checked;
            _LastPriceLineColor.Enabled = Components.UseLastPriceLine.Checked;
            _LastPriceLineWidth.Enabled = Components.UseLastPriceLine.Checked;
            _LastPriceLineStyle.Enabled = Components.UseLastPriceLine.Checked;
        }

        /// <summary>
        /// Paints one dash style preview per item using the current Metro colors: the canvas color
        /// as background and the base color for the selected row, each with a contrasting line
        /// color. The four brushes are created per call and disposed in the finally block.
        /// </summary>
        void _LastPriceLineStyle_DrawItem(object sender, DrawItemEventArgs e) {
            SolidBrush xBackBrush = null;
            SolidBrush xLineBrush = null;
            SolidBrush xSelBackBrush = null;
            SolidBrush xSelLineBrush = null;

            try {
                var xComboBox = sender as ComboBoxEx;
                if (xComboBox == null) return;
                if (e.Index < 0) return;

                var xComboItem = xComboBox.Items[e.Index] as ComboItem;
                if (xComboItem == null) return;

                var xDashStyle = (D2DDashStyle)(xComboItem.Value);

                MetroColorGeneratorParameters xMetroColorGeneratorParameters = StyleManager.MetroColorGeneratorParameters;
                Color xBackColor = xMetroColorGeneratorParameters.CanvasColor;
                Color xLineColor = miraFen.Resources.frmSelectChart.GetContrastColor(xBackColor);
                Color xSelBackColor = xMetroColorGeneratorParameters.BaseColor;
                Color xSelLineColor = miraFen.Resources.frmSelectChart.GetContrastColor(xSelBackColor);

                xBackBrush = new SolidBrush(xBackColor);
                xLineBrush = new SolidBrush(xLineColor);
                xSelBackBrush = new SolidBrush(xSelBackColor);
                xSelLineBrush = new SolidBrush(xSelLineColor);

                // The selected row swaps both its background and its line color.
                bool xSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

                e.Graphics.FillRectangle(xSelected ? xSelBackBrush : xBackBrush, e.Bounds);

                Brush xSelectedBrush = xSelected ? xSelLineBrush : xLineBrush;

                // The preview line is inset 5 pixels on each side and is 2 pixels tall, centred
                // vertically; for bounds with Top 10 and Height 20, xTop is 19, so the line covers
                // rows 19 and 20.
                int xLeft = e.Bounds.Left + 5;
                int xWidth = e.Bounds.Width - 10;
                int xTop = e.Bounds.Top + e.Bounds.Height / 2 - 1;
                bool xDraw = true;

                switch (xDashStyle) {
                    case D2DDashStyle.Solid:
                        e.Graphics.FillRectangle(xSelectedBrush, new Rectangle(xLeft, xTop, xWidth, 2));
                        break;
                    // Alternates 8-pixel dashes with 4-pixel gaps while at least 4 pixels remain;
                    // for a width of 30 this draws dash (22 left), gap (18), dash (10), gap (6),
                    // dash (-2), then stops.
                    case D2DDashStyle.Dash:
                        while (xWidth >= 4) {
                            if (xDraw) {
                                e.Graphics.FillRectangle(xSelectedBrush, new Rectangle(xLeft, xTop, 8, 2));
                                xLeft += 8;
                                xWidth -= 8;
                            } else {
                                xLeft += 4;
                                xWidth -= 4;
                            }
                            xDraw = !xDraw;
                        }
                        break;
                    // Each 6-pixel cell gets one 2-pixel dot at offset 4.
                    case D2DDashStyle.Dot:
                        while (xWidth >= 6) {
                            e.Graphics.FillRectangle(xSelectedBrush, new Rectangle(xLeft + 4, xTop, 2, 2));
                            xLeft += 6;
                            xWidth -= 6;
                        }
                        break;
                    // Alternates an 8-pixel dash with a 10-pixel cell that holds a dot at offset
                    // 4.
                    case D2DDashStyle.DashDot:
                        while (xWidth >= 8) {
                            if (xDraw) {
                                e.Graphics.FillRectangle(xSelectedBrush, new Rectangle(xLeft, xTop, 8, 2));
                                xLeft += 8;
                                xWidth -= 8;
                            } else {
                                e.Graphics.FillRectangle(xSelectedBrush, new Rectangle(xLeft + 4, xTop, 2, 2));
                                xLeft += 10;
                                xWidth -= 10;
                            }
                            xDraw = !xDraw;
                        }
                        break;
                    // Alternates an 8-pixel dash with a 16-pixel cell that holds dots at offsets 4
                    // and 10. Any style not handled by the switch gets only the background fill.
                    case D2DDashStyle.DashDotDot:
                        while (xWidth >= 8) {
                            if (xDraw) {
                                e.Graphics.FillRectangle(xSelectedBrush, new Rectangle(xLeft, xTop, 8, 2));
                                xLeft += 8;
                                xWidth -= 8;
                            } else {
                                e.Graphics.FillRectangle(xSelectedBrush, new Rectangle(xLeft + 4, xTop, 2, 2));
                                e.Graphics.FillRectangle(xSelectedBrush, new Rectangle(xLeft + 6 + 4, xTop, 2, 2));
                                xLeft += 16;
                                xWidth -= 16;
                            }
                            xDraw = !xDraw;
                        }
                        break;
                } // switch
            } catch {
            } finally {
                if (xBackBrush != null) xBackBrush.Dispose();
                if (xLineBrush != null) xLineBrush.Dispose();
                if (xSelBackBrush != null) xSelBackBrush.Dispose();
                if (xSelLineBrush != null) xSelLineBrush.Dispose();
            }

        } // _LastPriceLineStyle_DrawItem

    } // PriceStyleSettingsForm
}

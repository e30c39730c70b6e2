/*
 * Edits a colored area drawn between two series on one chart panel. SetChart and SetSelectedIndex
 * fill both series lists from that panel and restore default colors, and picking a series refills
 * its output list. SetSelectedArea loads an existing area into the controls. After that, each
 * control change goes through UpdateColoredArea, which copies the control values into the area and
 * sends them to the chart through EditColoredArea. The updatesEnabled flag and a null selectedArea
 * keep programmatic filling from writing back, and successful name edits notify areaSelected
 * subscribers with the area ID and name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using StockChartDX;
using unvell.D2DLib;
using ComboItem = beeUI.ComboItem;

namespace App.PriceStyles
{
    internal sealed partial class AreaSeriesEditor : UserControl
    {
        #region Private Fields

        /// <summary>
        /// Null until SetChart. Every method that reads it checks for null first, so the editor
        /// stays inert without a chart.
        /// </summary>
        private miraFen.ctlChart chart;

        /// <summary>
        /// Starts at -1 until SetSelectedIndex. It is passed to GetSeriesByPanel and
        /// EditColoredArea, so it must name the panel the chart and the area belong to.
        /// </summary>
        private int panelIndex = -1;

        /// <summary>
        /// Set to false while controls are filled from code, so the change handlers those
        /// assignments fire do not push half-loaded values to the chart.
        /// </summary>
        private bool updatesEnabled = true;

        /// <summary>
        /// Multicast callback raised after a successful name edit. It is only changed through the
        /// compare-exchange loops in AddAreaSelected and RemoveAreaSelected.
        /// </summary>
        private AreaSelectedHandler areaSelected;

        /// <summary>
        /// Disposed in Dispose when it is non-null.
        /// </summary>
        private IContainer components;

        private Label lblSeries2;
        private Label lblSeries2Output;
        private Label lblDrawingMode;
        private ComboBoxEx cmbSeries1;
        private ComboBoxEx cmbSeries2;
        private ColorPickerButton cpbColor;
        private ColorPickerButton cpbColorUp;
        private ColorPickerButton cpbColorDown;
        private Label lblName;
        private TextBoxX txtName;

        private PanelEx panelMain;
        private beeUI.beeTableLayoutPanel tableLayout;
        private Label lblSeries1;
        private Label lblSeries1Output;
        private Label lblColor;
        private Label lblColorUp;
        private Label lblColorDown;
        private ComboBoxEx cmbSeries1Output;
        private ComboBoxEx cmbSeries2Output;
        private ComboBoxEx cmbDrawingMode;
        private ComboBoxEx cmbOpacity;
        private ComboBoxEx cmbOpacityUp;
        private ComboBoxEx cmbOpacityDown;

        /// <summary>
        /// The area being edited. While it is null, UpdateColoredArea returns false, so control
        /// changes never reach the chart.
        /// </summary>
        private ColoredAreaData selectedArea;

        #endregion

        #region Constructors

        /// <summary>
        /// The fixed lists are filled before any handler is attached, so their initial
        /// SelectedIndex assignments run no handler code.
        /// </summary>
        public AreaSeriesEditor()
        {
            InitializeComponent();

            FillDrawingModes(cmbDrawingMode);
            FillOpacities(cmbOpacity);
            FillOpacities(cmbOpacityUp);
            FillOpacities(cmbOpacityDown);

            txtName.TextChanged += new EventHandler(txtName_TextChanged);
            txtName.KeyDown += new KeyEventHandler(txtName_KeyDown);

            cmbSeries1.SelectedIndexChanged += new EventHandler(cmbSeries1_SelectedIndexChanged);
            cmbSeries2.SelectedIndexChanged += new EventHandler(cmbSeries2_SelectedIndexChanged);

            cmbSeries1Output.SelectedIndexChanged += new EventHandler(cmbSeries1Output_SelectedIndexChanged);
            cmbSeries2Output.SelectedIndexChanged += new EventHandler(cmbSeries2Output_SelectedIndexChanged);
            cmbDrawingMode.SelectedIndexChanged += new EventHandler(cmbDrawingMode_SelectedIndexChanged);

            cpbColor.SelectedColorChanged += new EventHandler(cpbColor_SelectedColorChanged);
            cpbColorUp.SelectedColorChanged += new EventHandler(cpbColorUp_SelectedColorChanged);
            cpbColorDown.SelectedColorChanged += new EventHandler(cpbColorDown_SelectedColorChanged);

            ((ComboBox)cmbOpacity).SelectedIndexChanged += new EventHandler(cmbOpacity_SelectedIndexChanged);
            ((ComboBox)cmbOpacityUp).SelectedIndexChanged += new EventHandler(cmbOpacityUp_SelectedIndexChanged);
            ((ComboBox)cmbOpacityDown).SelectedIndexChanged += new EventHandler(cmbOpacityDown_SelectedIndexChanged);

            // The drawing-mode index was set before this handler was attached, so it is called
            // once by hand to enable the color rows that match the default mode.
            cmbDrawingMode_SelectedIndexChanged(this, EventArgs.Empty);
        }

        #endregion Constructors

        #region Public Methods

        public void SetChart(miraFen.ctlChart value)
        {
            AttachChart(value);
        }

        public int GetSelectedIndex()
        {
            return panelIndex;
        }

        public void SetSelectedIndex(int value)
        {
            SetPanelIndex(value);
        }

        public void SetSelectedArea(ColoredAreaData coloredAreaData)
        {
            LoadColoredArea(coloredAreaData);
        }

        /// <summary>
        /// Lock-free add: it combines the handler with the snapshot it read and swaps it in only if
        /// the field still holds that snapshot. If another thread changed the field in between, the
        /// loop retries with the newer value, so neither change is lost.
        /// </summary>
        public void AddAreaSelected(AreaSelectedHandler value)
        {
            AreaSelectedHandler current = areaSelected;
            AreaSelectedHandler previous;

            do
            {
                previous = current;

                AreaSelectedHandler combined = (AreaSelectedHandler)Delegate.Combine(previous, value);

                current = Interlocked.CompareExchange(ref areaSelected, combined, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Mirror of AddAreaSelected using Delegate.Remove. Removing a handler that is not
        /// subscribed leaves the list unchanged, and the loop still ends after one successful
        /// exchange.
        /// </summary>
        public void RemoveAreaSelected(AreaSelectedHandler value)
        {
            AreaSelectedHandler current = areaSelected;
            AreaSelectedHandler previous;

            do
            {
                previous = current;

                AreaSelectedHandler remaining = (AreaSelectedHandler)Delegate.Remove(previous, value);

                current = Interlocked.CompareExchange(ref areaSelected, remaining, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Clearing selectedArea first makes the resets and the name assignment below reach no
        /// area, because UpdateColoredArea returns false. It returns Guid.Empty when there is no
        /// chart or when the call yields Guid.Empty. Otherwise the area with the returned ID on the
        /// current panel becomes the selected area, so later edits go to it.
        /// </summary>
        public Guid CommitColoredArea()
        {
            selectedArea = null;

            if (chart?.StockChartX1 == null)
            {
                return Guid.Empty;
            }

            ResetControls();

            // Setting the text fires txtName_TextChanged, but with selectedArea null that handler
            // stops at UpdateColoredArea.
            txtName.Text = AlertLineEditor.GetSuggestedAreaName(chart.StockChartX1, 947, 'μ');

            // ResetControls has just set the drawing-mode combo to SingleColor, which matches the
            // mode passed here. Either series identifier can be null when its combo has no
            // selection.
            Guid result = CollectionHelpers.Ⴓ<StockChartControl, string, AreaSeriesIdentifier, AreaSeriesIdentifier>(
                chart.StockChartX1,
                GetSelectedIndex(),
                txtName.Text,
                GetSeriesIdentifier(cmbSeries1, cmbSeries1Output),
                GetSeriesIdentifier(cmbSeries2, cmbSeries2Output),
                AreaDrawingMode.SingleColor,
                GetColor(cpbColor, cmbOpacity),
                GetColor(cpbColorUp, cmbOpacityUp),
                GetColor(cpbColorDown, cmbOpacityDown),
                '˻', 668);

            if (result != Guid.Empty)
            {
                SetSelectedArea(chart.StockChartX1.GetColoredAreaByID(GetSelectedIndex(), result));
            }

            return result;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Storing the chart and refilling at once means the series lists always reflect the latest
        /// chart.
        /// </summary>
        private void AttachChart(miraFen.ctlChart value)
        {
            chart = value;

            RefreshSeries();
        }

        /// <summary>
        /// Calling this before SetChart leaves the series lists empty, because FillSeriesComboBox
        /// returns when the chart is null.
        /// </summary>
        private void SetPanelIndex(int value)
        {
            panelIndex = value;

            RefreshSeries();
        }

        /// <summary>
        /// Refills both series lists and their outputs and restores the default colors, with
        /// updates suppressed throughout. selectedArea is left as it is.
        /// </summary>
        private void RefreshSeries()
        {
            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;

            int luminance = StrategySettingsForm.ComputeLuminance(ImbalanceSettingsPanel.GetMetroColor(ref parameters, 233, 181), 948, 960);

            updatesEnabled = false;

            txtName.Text = AlertLineEditor.GetSuggestedAreaName(chart?.StockChartX1, 307, 'ļ');

            FillSeriesComboBox(chart, panelIndex, cmbSeries1);
            FillSeriesComboBox(chart, panelIndex, cmbSeries2);

            // Called directly so each output list matches its series even when filling raised no
            // selection change.
            cmbSeries1_SelectedIndexChanged(cmbSeries1, EventArgs.Empty);
            cmbSeries2_SelectedIndexChanged(cmbSeries2, EventArgs.Empty);

            // A computed luminance above 127 picks the darker set, and any other value picks the
            // lighter set. For example, 200 gives grey (64,64,64), Green and Red, while 90 gives
            // (192,192,192), PaleGreen and Coral.
            cpbColor.SelectedColor = (luminance > 127) ? Color.FromArgb(64, 64, 64) : Color.FromArgb(192, 192, 192);
            cpbColorUp.SelectedColor = (luminance > 127) ? Color.Green : Color.PaleGreen;
            cpbColorDown.SelectedColor = (luminance > 127) ? Color.Red : Color.Coral;

            updatesEnabled = true;
        }

        /// <summary>
        /// With null, the controls go back to defaults, and no area is edited because selectedArea
        /// is now null.
        /// </summary>
        private void LoadColoredArea(ColoredAreaData coloredAreaData)
        {
            selectedArea = coloredAreaData;

            if (coloredAreaData == null)
            {
                ResetControls();

                return;
            }

            updatesEnabled = false;

            txtName.Text = coloredAreaData.Name;

            // Each series is selected before its output, because selecting a series refills the
            // output list and would discard an output chosen earlier.
            SelectSeriesItem(cmbSeries1, coloredAreaData.Series1);
            SelectSeriesItem(cmbSeries2, coloredAreaData.Series2);
            SelectOutputItem(cmbSeries1Output, coloredAreaData.Series1);
            SelectOutputItem(cmbSeries2Output, coloredAreaData.Series2);
            SelectDrawingMode(cmbDrawingMode, coloredAreaData.DrawingMode);

            // The pickers get fully opaque colors. Each area color's alpha goes to the matching
            // opacity combo instead.
            cpbColor.SelectedColor = Color.FromArgb(255, coloredAreaData.Color.ToGDIColor());
            cpbColorUp.SelectedColor = Color.FromArgb(255, coloredAreaData.ColorWhen1GreaterThan2.ToGDIColor());
            cpbColorDown.SelectedColor = Color.FromArgb(255, coloredAreaData.ColorWhen1LessThan2.ToGDIColor());

            SelectOpacity(cmbOpacity, coloredAreaData.Color.a);
            SelectOpacity(cmbOpacityUp, coloredAreaData.ColorWhen1GreaterThan2.a);
            SelectOpacity(cmbOpacityDown, coloredAreaData.ColorWhen1LessThan2.a);

            updatesEnabled = true;
        }

        /// <summary>
        /// Restores first-item selections and default colors without touching updatesEnabled. Every
        /// caller clears selectedArea beforehand, so nothing is pushed. An empty list gets index -1
        /// instead of an out-of-range 0.
        /// </summary>
        private void ResetControls()
        {
            cmbSeries1.SelectedIndex = (cmbSeries1.Items.Count > 0) ? 0 : -1;
            cmbSeries2.SelectedIndex = (cmbSeries2.Items.Count > 0) ? 0 : -1;

            // The handlers are called explicitly so the output lists are refilled before their
            // first item is chosen below.
            cmbSeries1_SelectedIndexChanged(this, EventArgs.Empty);
            cmbSeries2_SelectedIndexChanged(this, EventArgs.Empty);

            cmbSeries1Output.SelectedIndex = (cmbSeries1Output.Items.Count > 0) ? 0 : -1;
            cmbSeries2Output.SelectedIndex = (cmbSeries2Output.Items.Count > 0) ? 0 : -1;

            SelectDrawingMode(cmbDrawingMode, AreaDrawingMode.SingleColor);

            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;

            int luminance = StrategySettingsForm.ComputeLuminance(ImbalanceSettingsPanel.GetMetroColor(ref parameters, 452, 408), 171, 223);

            cpbColor.SelectedColor = (luminance > 127) ? Color.FromArgb(64, 64, 64) : Color.FromArgb(192, 192, 192);
            cpbColorUp.SelectedColor = (luminance > 127) ? Color.Green : Color.PaleGreen;
            cpbColorDown.SelectedColor = (luminance > 127) ? Color.Red : Color.Coral;

            // This is about 0.328. SelectOpacity scales it by 255 to roughly 83.7 and picks the
            // nearest opacity item.
            float opacity = 84 / 256f;

            SelectOpacity(cmbOpacity, opacity);
            SelectOpacity(cmbOpacityUp, opacity);
            SelectOpacity(cmbOpacityDown, opacity);
        }

        /// <summary>
        /// Returns true only when editing is enabled, a chart exists and an area is selected, and
        /// the chart accepts the edit. The name handlers use that result to decide whether to
        /// notify subscribers.
        /// </summary>
        private bool UpdateColoredArea()
        {
            if (!updatesEnabled)
            {
                return false;
            }

            if (chart?.StockChartX1 == null)
            {
                return false;
            }

            if (selectedArea == null)
            {
                return false;
            }

            // Every property is overwritten from the controls on each call, so any single change
            // resends the whole area.
            selectedArea.Name = txtName.Text;

            selectedArea.Series1 = GetSeriesIdentifier(cmbSeries1, cmbSeries1Output);
            selectedArea.Series2 = GetSeriesIdentifier(cmbSeries2, cmbSeries2Output);
            selectedArea.DrawingMode = GetDrawingMode(cmbDrawingMode);
            selectedArea.Color = GetColor(cpbColor, cmbOpacity);
            selectedArea.ColorWhen1GreaterThan2 = GetColor(cpbColorUp, cmbOpacityUp);
            selectedArea.ColorWhen1LessThan2 = GetColor(cpbColorDown, cmbOpacityDown);

            return chart.StockChartX1.EditColoredArea(GetSelectedIndex(), selectedArea.ID, selectedArea.Name, selectedArea.Series1, selectedArea.Series2, selectedArea.DrawingMode, selectedArea.Color, selectedArea.ColorWhen1GreaterThan2, selectedArea.ColorWhen1LessThan2);
        }

        #endregion Private Methods

        #region Private Static Methods

        /// <summary>
        /// Lists the series on the given panel. Each item's value is the key (IsHistoricalSeries,
        /// HistoricalID, IndicatorSeriesName), which FillOutputComboBox and GetSeriesIdentifier
        /// read back.
        /// </summary>
        private static void FillSeriesComboBox(miraFen.ctlChart chartControl, int panel, ComboBoxEx comboBox)
        {
            if (chartControl?.StockChartX1 == null)
            {
                return;
            }

            if (comboBox == null)
            {
                return;
            }

            // The list is cleared before the remaining checks, so a panel with no usable series
            // leaves the combo empty.
            comboBox.Items.Clear();

            // A result that is not a List<string> is treated as no series.
            List<string> seriesNames = chartControl.StockChartX1.GetSeriesByPanel(panel) as List<string>;

            if (seriesNames == null)
            {
                return;
            }

            int width = 0;

            foreach (string seriesName in seriesNames)
            {
                SeriesInfo seriesInfo = TradingState.LookupSeriesInfo(chartControl.StockChartX1, panel, seriesName, 62, 108) as SeriesInfo;

                // Series the lookup cannot resolve are skipped rather than added without a key.
                if (seriesInfo == null)
                {
                    continue;
                }

                Tuple<bool, Guid?, string> seriesKey = new Tuple<bool, Guid?, string>(seriesInfo.IsHistoricalSeries, seriesInfo.HistoricalID, seriesInfo.IndicatorSeriesName);

                Size size = TextRenderer.MeasureText(seriesInfo.Title, comboBox.Font);

                width = Math.Max(width, size.Width);

                comboBox.Items.Add(new ComboItem(seriesInfo.Title, seriesKey));
            }

            if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }

            // The drop-down fits the widest title plus 8 pixels and the scroll bar, and is never
            // narrower than the combo. For example, a widest title of 180 with a 17-pixel scroll
            // bar gives 205, which becomes 250 when the combo is 250 wide.
            width = width + 8 + SystemInformation.VerticalScrollBarWidth;
            width = Math.Max(width, comboBox.Width);

            comboBox.DropDownWidth = width;
        }

        /// <summary>
        /// Refills an output list from the key of the selected series. A historical series (flag
        /// true with an ID) gets four fixed fields whose text is also the value. An indicator (flag
        /// false with a group name) gets one entry per named output. Any other key leaves the list
        /// empty.
        /// </summary>
        private static void FillOutputComboBox(miraFen.ctlChart chartControl, ComboBoxEx seriesComboBox, ComboBoxEx outputComboBox)
        {
            if (chartControl == null)
            {
                return;
            }

            if (seriesComboBox == null)
            {
                return;
            }

            if (outputComboBox == null)
            {
                return;
            }

            // Cleared before the checks below, so an output list never keeps entries from the
            // previous series.
            outputComboBox.Items.Clear();

            Tuple<bool, Guid?, string> seriesKey = (seriesComboBox.SelectedItem as ComboItem)?.Value as Tuple<bool, Guid?, string>;

            if (seriesKey == null)
            {
                return;
            }

            int width = 0;

            if (seriesKey.Item1 && seriesKey.Item2.HasValue)
            {
                string[] fields = new string[]
                {
                    miraFen.Resources.ctlChart.Ⴅ(6, 1009522417, null, null),
                    VolumeOverlayOptionsPanel.ResolveLookupString(1099424264, 0, 5, null),
                    RenkoSettingsControl.ႣႨ(2, 8L, 1868265764),
                    TypeHelpers.ႭႤ(0, 1553594985, typeof(ControllerSelectDialog), 28)
                };

                foreach (string field in fields)
                {
                    outputComboBox.Items.Add(new ComboItem(field, field));

                    Size size = TextRenderer.MeasureText(field, outputComboBox.Font);

                    width = Math.Max(width, size.Width);
                }
            }
            else if (!seriesKey.Item1 && !string.IsNullOrEmpty(seriesKey.Item3))
            {
                // When several indicators share the group name, the first one found is used.
                miraFen.TChartIndicator indicator = chartControl.Indicators.Values.FirstOrDefault(item => string.Equals(item.GroupName, seriesKey.Item3));

                if (indicator == null)
                {
                    return;
                }

                List<beeScripts.TIndicatorOutput> outputs = indicator.Script?.script?.Outputs;

                if (outputs == null)
                {
                    return;
                }

                foreach (KeyValuePair<int, string> seriesName in indicator.SeriesNames)
                {
                    // Keys outside 0 to Outputs.Count-1 are skipped, so the Outputs index below
                    // cannot go out of range.
                    if (seriesName.Key < 0)
                    {
                        continue;
                    }

                    if (seriesName.Key >= indicator.Script.script.Outputs.Count)
                    {
                        continue;
                    }

                    if (string.IsNullOrEmpty(seriesName.Value))
                    {
                        continue;
                    }

                    string label = miraFen.Resources.frmEditData_it.ႰႰ(indicator.Script.script.Outputs[seriesName.Key], 158, 193) as string;

                    // When the output yields no label, a fallback text from the script is used.
                    if (string.IsNullOrEmpty(label))
                    {
                        label = RenkoSettingsControl.ႳႠ(indicator.Script, 729, 732) as string;
                    }

                    Size size = TextRenderer.MeasureText(label, outputComboBox.Font);

                    width = Math.Max(width, size.Width);

                    // The stored value is the series name rather than the shown label, and
                    // GetSeriesIdentifier reads that value.
                    outputComboBox.Items.Add(new ComboItem(label, seriesName.Value));
                }
            }

            width = width + 8 + SystemInformation.VerticalScrollBarWidth;
            width = Math.Max(width, outputComboBox.Width);

            outputComboBox.DropDownWidth = width;

            // Selecting the first output fires that combo's handler, which calls
            // UpdateColoredArea.
            if (outputComboBox.Items.Count > 0)
            {
                outputComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Sorting by display text makes the list alphabetical. Two modes with the same text would
        /// make Add throw ArgumentException.
        /// </summary>
        private static void FillDrawingModes(ComboBoxEx comboBox)
        {
            if (comboBox == null)
            {
                return;
            }

            comboBox.Items.Clear();

            SortedDictionary<string, AreaDrawingMode> drawingModes = new SortedDictionary<string, AreaDrawingMode>();

            foreach (AreaDrawingMode drawingMode in AreaDrawingModeExtensions.GetAvailableDrawingModes())
            {
                drawingModes.Add(ChartSelectionPanel.GetDrawingModeText(drawingMode, 362, 314), drawingMode);
            }

            int width = 0;
            int selectedIndex = -1;
            int index = -1;

            foreach (KeyValuePair<string, AreaDrawingMode> drawingMode in drawingModes)
            {
                index++;

                comboBox.Items.Add(new ComboItem(drawingMode.Key, drawingMode.Value));

                // SingleColor becomes the default selection. If it is not among the available
                // modes, the index stays -1 and nothing is selected.
                if (drawingMode.Value == AreaDrawingMode.SingleColor)
                {
                    selectedIndex = index;
                }

                Size size = TextRenderer.MeasureText(drawingMode.Key, comboBox.Font);

                width = Math.Max(width, size.Width);
            }

            width = width + 8 + SystemInformation.VerticalScrollBarWidth;
            width = Math.Max(width, comboBox.Width);

            comboBox.DropDownWidth = width;
            comboBox.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Each item's value is the enum itself, and its underlying integer is read as an alpha on
        /// a 0–255 scale by SelectOpacity and GetColor. Percent33 is the default.
        /// </summary>
        private static void FillOpacities(ComboBoxEx comboBox)
        {
            if (comboBox == null)
            {
                return;
            }

            comboBox.Items.Clear();

            int width = 0;
            int index = -1;
            int selectedIndex = -1;

            foreach (AreaOpacityEnum opacity in Enum.GetValues(typeof(AreaOpacityEnum)).Cast<AreaOpacityEnum>())
            {
                index++;

                string text = ChartObjectSettings.FormatAreaOpacity(opacity, 662, 727) as string;

                comboBox.Items.Add(new ComboItem(text, opacity));

                if (opacity == AreaOpacityEnum.Percent33)
                {
                    selectedIndex = index;
                }

                Size size = TextRenderer.MeasureText(text, comboBox.Font);

                width = Math.Max(width, size.Width);
            }

            width = width + 8 + SystemInformation.VerticalScrollBarWidth;
            width = Math.Max(width, comboBox.Width);

            comboBox.DropDownWidth = width;
            comboBox.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Selects the first item whose value equals the mode, or clears the selection with -1 when
        /// none matches.
        /// </summary>
        private static void SelectDrawingMode(ComboBoxEx comboBox, AreaDrawingMode drawingMode)
        {
            if (comboBox == null)
            {
                return;
            }

            int index = -1;
            int selectedIndex = -1;

            foreach (object entry in comboBox.Items)
            {
                index++;

                ComboItem item = entry as ComboItem;

                if (item == null || item.Value == null)
                {
                    continue;
                }

                if ((AreaDrawingMode)item.Value == drawingMode)
                {
                    selectedIndex = index;
                    break;
                }
            }

            comboBox.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Picks the item whose alpha is closest to opacity × 255. Ties keep the earlier item
        /// because the comparison is strict. For instance, with items of 80 and 90, a target of 84
        /// picks 80 (distance 4 against 6).
        /// </summary>
        private static void SelectOpacity(ComboBoxEx comboBox, float opacity)
        {
            if (comboBox == null)
            {
                return;
            }

            // The input is a 0–1 fraction and is scaled here to the 0–255 scale of the item
            // values.
            int target = (int)AreaSettingsForm.RoundPrice(opacity * 255f, 574, 580);

            int bestDistance = int.MaxValue;
            int index = -1;
            int selectedIndex = -1;

            foreach (object entry in comboBox.Items)
            {
                index++;

                ComboItem item = entry as ComboItem;

                if (item == null || item.Value == null)
                {
                    continue;
                }

                int distance = Math.Abs((int)item.Value - target);

                if (distance < bestDistance)
                {
                    bestDistance = distance;
                    selectedIndex = index;
                }
            }

            comboBox.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Returns null when either combo, the series key or a non-empty output value is missing.
        /// Callers pass that null straight to the chart.
        /// </summary>
        private static AreaSeriesIdentifier GetSeriesIdentifier(ComboBoxEx seriesComboBox, ComboBoxEx outputComboBox)
        {
            if (seriesComboBox == null)
            {
                return null;
            }

            if (outputComboBox == null)
            {
                return null;
            }

            ComboItem seriesItem = seriesComboBox.SelectedItem as ComboItem;

            if (seriesItem == null)
            {
                return null;
            }

            Tuple<bool, Guid?, string> seriesKey = seriesItem.Value as Tuple<bool, Guid?, string>;

            if (seriesKey == null)
            {
                return null;
            }

            ComboItem outputItem = outputComboBox.SelectedItem as ComboItem;

            string output = (outputItem == null) ? null : outputItem.Value as string;

            if (string.IsNullOrEmpty(output))
            {
                return null;
            }

            AreaSeriesIdentifier identifier = new AreaSeriesIdentifier();

            miraFen.Resources.chartStrategy.Ⴓ<string, AreaSeriesIdentifier>(identifier, output, 'Έ', 939);

            // Exactly one of HistoricalSeriesID and IndicatorGroup is set, following the same two
            // key cases as FillOutputComboBox. A key that matches neither keeps whatever the
            // previous call left on the identifier.
            if (seriesKey.Item1 && seriesKey.Item2.HasValue)
            {
                identifier.HistoricalSeriesID = seriesKey.Item2.Value;
                identifier.IndicatorGroup = null;
            }
            else if (!seriesKey.Item1 && !string.IsNullOrEmpty(seriesKey.Item3))
            {
                identifier.HistoricalSeriesID = null;
                identifier.IndicatorGroup = seriesKey.Item3;
            }

            return identifier;
        }

        /// <summary>
        /// Falls back to SingleColor when nothing is selected.
        /// </summary>
        private static AreaDrawingMode GetDrawingMode(ComboBoxEx comboBox)
        {
            if (comboBox == null)
            {
                return AreaDrawingMode.SingleColor;
            }

            ComboItem item = comboBox.SelectedItem as ComboItem;

            if (item == null)
            {
                return AreaDrawingMode.SingleColor;
            }

            return (AreaDrawingMode)item.Value;
        }

        /// <summary>
        /// Combines the picker's color with the selected opacity. Any missing control or selection
        /// yields Transparent.
        /// </summary>
        private static D2DColor GetColor(ColorPickerButton colorPicker, ComboBoxEx opacityComboBox)
        {
            if (colorPicker == null)
            {
                return D2DColor.Transparent;
            }

            if (opacityComboBox == null)
            {
                return D2DColor.Transparent;
            }

            ComboItem item = opacityComboBox.SelectedItem as ComboItem;

            if (item == null)
            {
                return D2DColor.Transparent;
            }

            int opacity = (int)item.Value;

            D2DColor color = D2DColor.FromGDIColor(colorPicker.SelectedColor);

            // The 0–255 item value becomes a 0–1 alpha, so 84 gives about 0.329.
            color.a = opacity / 255f;

            return color;
        }

        #endregion Private Static Methods

        #region Event Handlers

        /// <summary>
        /// Subscribers are notified only after the chart accepted the edit, so they never see a
        /// name for an area the chart rejected.
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            if (!UpdateColoredArea())
            {
                return;
            }

            areaSelected?.Invoke(this, selectedArea.ID, txtName.Text);
        }

        /// <summary>
        /// Enter resends the area and notifies again even when the text has not changed.
        /// </summary>
        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
            {
                return;
            }

            if (!UpdateColoredArea())
            {
                return;
            }

            areaSelected?.Invoke(this, selectedArea.ID, txtName.Text);
        }

        /// <summary>
        /// Only refills the outputs. The refill selects an output, and that selection triggers the
        /// update.
        /// </summary>
        private void cmbSeries1_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillOutputComboBox(chart, cmbSeries1, cmbSeries1Output);
        }

        private void cmbSeries2_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillOutputComboBox(chart, cmbSeries2, cmbSeries2Output);
        }

        private void cmbSeries1Output_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateColoredArea();
        }

        private void cmbSeries2Output_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateColoredArea();
        }

        /// <summary>
        /// SingleColor enables only the single color row, and any other mode enables only the two
        /// rows for series 1 above and below series 2. The mode itself is then pushed to the area.
        /// </summary>
        private void cmbDrawingMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboItem item = cmbDrawingMode.SelectedItem as ComboItem;

            if (item == null)
            {
                return;
            }

            bool singleColor = (AreaDrawingMode)item.Value == AreaDrawingMode.SingleColor;

            lblColor.Enabled = singleColor;
            cpbColor.Enabled = singleColor;
            cmbOpacity.Enabled = singleColor;

            lblColorUp.Enabled = !singleColor;
            cpbColorUp.Enabled = !singleColor;
            cmbOpacityUp.Enabled = !singleColor;

            lblColorDown.Enabled = !singleColor;
            cpbColorDown.Enabled = !singleColor;
            cmbOpacityDown.Enabled = !singleColor;

            UpdateColoredArea();
        }

        private void cpbColor_SelectedColorChanged(object sender, EventArgs e)
        {
            UpdateColoredArea();
        }

        private void cpbColorUp_SelectedColorChanged(object sender, EventArgs e)
        {
            UpdateColoredArea();
        }

        private void cpbColorDown_SelectedColorChanged(object sender, EventArgs e)
        {
            UpdateColoredArea();
        }

        private void cmbOpacity_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateColoredArea();
        }

        private void cmbOpacityUp_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateColoredArea();
        }

        private void cmbOpacityDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateColoredArea();
        }

        #endregion Event Handlers

        /// <summary>
        /// Disposes components only on an explicit dispose, then lets the base class release the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout grid. Labels sit in column 0 spanning two columns, editors in column 2
        /// and opacities in column 3. Row 1 holds the name, rows 3–4 series 1, rows 6–7 series 2,
        /// row 9 the mode and rows 10–12 the three colors. Text and placement come from the
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AreaSeriesEditor));
            panelMain = new PanelEx();
            tableLayout = new beeUI.beeTableLayoutPanel();
            lblSeries1 = new Label();
            lblSeries1Output = new Label();
            lblSeries2 = new Label();
            lblSeries2Output = new Label();
            lblDrawingMode = new Label();
            lblColor = new Label();
            lblColorUp = new Label();
            lblColorDown = new Label();
            cmbSeries1 = new ComboBoxEx();
            cmbSeries1Output = new ComboBoxEx();
            cmbSeries2 = new ComboBoxEx();
            cmbSeries2Output = new ComboBoxEx();
            cmbDrawingMode = new ComboBoxEx();
            cpbColor = new ColorPickerButton();
            cpbColorUp = new ColorPickerButton();
            cpbColorDown = new ColorPickerButton();
            cmbOpacity = new ComboBoxEx();
            cmbOpacityUp = new ComboBoxEx();
            cmbOpacityDown = new ComboBoxEx();
            lblName = new Label();
            txtName = new TextBoxX();
            panelMain.SuspendLayout();
            tableLayout.SuspendLayout();
            SuspendLayout();
            // 
            // panelMain
            // 
            panelMain.CanvasColor = Color.Empty;
            panelMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelMain.Controls.Add(tableLayout);
            panelMain.DisabledBackColor = Color.Empty;
            resources.ApplyResources(panelMain, miraFen.Resources.Images.Ⴗ(10L, 1376436800, 0));
            panelMain.Name = miraFen.Resources.Images.Ⴗ(1L, 1376436805, 5);
            panelMain.Style.Alignment = StringAlignment.Center;
            panelMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelMain.Style.Border = eBorderType.SingleLine;
            panelMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelMain.Style.GradientAngle = 90;
            // 
            // tableLayout
            // 
            resources.ApplyResources(tableLayout, miraFen.Properties.Resources.Ⴄ(null, 8, 1934101976));
            tableLayout.Controls.Add(lblSeries1, 0, 3);
            tableLayout.Controls.Add(lblSeries1Output, 0, 4);
            tableLayout.Controls.Add(lblSeries2, 0, 6);
            tableLayout.Controls.Add(lblSeries2Output, 0, 7);
            tableLayout.Controls.Add(lblDrawingMode, 0, 9);
            tableLayout.Controls.Add(lblColor, 0, 10);
            tableLayout.Controls.Add(lblColorUp, 0, 11);
            tableLayout.Controls.Add(lblColorDown, 0, 12);
            tableLayout.Controls.Add(cmbSeries1, 2, 3);
            tableLayout.Controls.Add(cmbSeries1Output, 2, 4);
            tableLayout.Controls.Add(cmbSeries2, 2, 6);
            tableLayout.Controls.Add(cmbSeries2Output, 2, 7);
            tableLayout.Controls.Add(cmbDrawingMode, 2, 9);
            tableLayout.Controls.Add(cpbColor, 2, 10);
            tableLayout.Controls.Add(cpbColorUp, 2, 11);
            tableLayout.Controls.Add(cpbColorDown, 2, 12);
            tableLayout.Controls.Add(cmbOpacity, 3, 10);
            tableLayout.Controls.Add(cmbOpacityUp, 3, 11);
            tableLayout.Controls.Add(cmbOpacityDown, 3, 12);
            tableLayout.Controls.Add(lblName, 0, 1);
            tableLayout.Controls.Add(txtName, 2, 1);
            tableLayout.Name = miraFen.Properties.Resources.Ⴄ(null, 0, 1934101968);
            // 
            // lblSeries1
            // 
            resources.ApplyResources(lblSeries1, TypeHelpers.ႭႤ(1, 1553595106, typeof(miraFen.Forms.FormOpenPositionSettings), 6));
            tableLayout.SetColumnSpan(lblSeries1, 2);
            lblSeries1.Name = TypeHelpers.ႭႤ(6, 1553595109, typeof(BarDataGridForm.ColumnKind), 22);
            // 
            // lblSeries1Output
            // 
            resources.ApplyResources(lblSeries1Output, miraFen.Resources.ctlChart.Ⴅ(4, 1009522253, null, null));
            tableLayout.SetColumnSpan(lblSeries1Output, 2);
            lblSeries1Output.Name = miraFen.Resources.ctlChart.Ⴅ(3, 1009522250, null, null);
            // 
            // lblSeries2
            // 
            resources.ApplyResources(lblSeries2, miraFen.Forms.FormOpenPositionSettings.ႠႥ(14L, 1112379448, 4));
            tableLayout.SetColumnSpan(lblSeries2, 2);
            lblSeries2.Name = miraFen.Forms.FormOpenPositionSettings.ႠႥ(6L, 1112379450, 6);
            // 
            // lblSeries2Output
            // 
            resources.ApplyResources(lblSeries2Output, miraFen.Resources.Images.Ⴗ(10L, 1376436765, 0));
            tableLayout.SetColumnSpan(lblSeries2Output, 2);
            lblSeries2Output.Name = miraFen.Resources.Images.Ⴗ(5L, 1376436767, 2);
            // 
            // lblDrawingMode
            // 
            resources.ApplyResources(lblDrawingMode, RenkoSettingsControl.ႣႨ(7, 6L, 1868265949));
            tableLayout.SetColumnSpan(lblDrawingMode, 2);
            lblDrawingMode.Name = RenkoSettingsControl.ႣႨ(3, 13L, 1868265945);
            // 
            // lblColor
            // 
            resources.ApplyResources(lblColor, ResourceLookup.Ⴓ(0, null, null, 2009569468));
            tableLayout.SetColumnSpan(lblColor, 2);
            lblColor.Name = ResourceLookup.Ⴓ(0, null, null, 2009569468);
            // 
            // lblColorUp
            // 
            resources.ApplyResources(lblColorUp, miraFen.Properties.Resources.Ⴄ(null, 5, 1934101989));
            tableLayout.SetColumnSpan(lblColorUp, 2);
            lblColorUp.Name = miraFen.Properties.Resources.Ⴄ(null, 7, 1934101991);
            // 
            // lblColorDown
            // 
            resources.ApplyResources(lblColorDown, miraFen.Resources.ctlChart.Ⴅ(6, 1009522201, null, null));
            tableLayout.SetColumnSpan(lblColorDown, 2);
            lblColorDown.Name = miraFen.Resources.ctlChart.Ⴅ(2, 1009522205, null, null);
            // 
            // cmbSeries1
            // 
            tableLayout.SetColumnSpan(cmbSeries1, 2);
            cmbSeries1.DisplayMember = miraFen.Resources.ctlChart.Ⴅ(1, 1009522255, null, null);
            resources.ApplyResources(cmbSeries1, miraFen.Resources.Images.Ⴗ(8L, 1376436789, 4));
            cmbSeries1.DrawMode = DrawMode.OwnerDrawFixed;
            cmbSeries1.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSeries1.DropDownWidth = 250;
            cmbSeries1.FormattingEnabled = true;
            cmbSeries1.Name = miraFen.Resources.Images.Ⴗ(10L, 1376436789, 4);
            cmbSeries1.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbSeries1Output
            // 
            tableLayout.SetColumnSpan(cmbSeries1Output, 2);
            cmbSeries1Output.DisplayMember = miraFen.Resources.ctlChart.Ⴅ(4, 1009522250, null, null);
            resources.ApplyResources(cmbSeries1Output, TypeHelpers.ႭႤ(5, 1553595079, typeof(TpoParametersForm.RaceAndOrPositionNames), 0));
            cmbSeries1Output.DrawMode = DrawMode.OwnerDrawFixed;
            cmbSeries1Output.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSeries1Output.FormattingEnabled = true;
            cmbSeries1Output.Name = TypeHelpers.ႭႤ(5, 1553595079, typeof(miraFen.DateTimeEx), 25);
            cmbSeries1Output.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbSeries2
            // 
            tableLayout.SetColumnSpan(cmbSeries2, 2);
            cmbSeries2.DisplayMember = miraFen.Resources.ctlChart.Ⴅ(3, 1009522253, null, null);
            resources.ApplyResources(cmbSeries2, ResourceLookup.Ⴓ(8, null, null, 2009569459));
            cmbSeries2.DrawMode = DrawMode.OwnerDrawFixed;
            cmbSeries2.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSeries2.DropDownWidth = 250;
            cmbSeries2.FormattingEnabled = true;
            cmbSeries2.Name = ResourceLookup.Ⴓ(0, null, null, 2009569467);
            cmbSeries2.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbSeries2Output
            // 
            tableLayout.SetColumnSpan(cmbSeries2Output, 2);
            cmbSeries2Output.DisplayMember = miraFen.Resources.ctlChart.Ⴅ(2, 1009522252, null, null);
            resources.ApplyResources(cmbSeries2Output, miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 0, 736734875, 2L));
            cmbSeries2Output.DrawMode = DrawMode.OwnerDrawFixed;
            cmbSeries2Output.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSeries2Output.FormattingEnabled = true;
            cmbSeries2Output.Name = miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 4, 736734879, 1L);
            cmbSeries2Output.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbDrawingMode
            // 
            tableLayout.SetColumnSpan(cmbDrawingMode, 2);
            cmbDrawingMode.DisplayMember = miraFen.Resources.ctlChart.Ⴅ(8, 1009522246, null, null);
            resources.ApplyResources(cmbDrawingMode, miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 8, 736734912, 9L));
            cmbDrawingMode.DrawMode = DrawMode.OwnerDrawFixed;
            cmbDrawingMode.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDrawingMode.FormattingEnabled = true;
            cmbDrawingMode.Name = miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 6, 736734926, 12L);
            cmbDrawingMode.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cpbColor
            // 
            cpbColor.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(cpbColor, VolumeOverlayOptionsPanel.ResolveLookupString(1099424496, 11, 1, null));
            cpbColor.Image = (Image)resources.GetObject(miraFen.Resources.ctlChart.Ⴅ(1, 1009522407, null, null));
            cpbColor.Name = VolumeOverlayOptionsPanel.ResolveLookupString(1099424505, 0, 8, null);
            cpbColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            cpbColor.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cpbColorUp
            // 
            cpbColorUp.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(cpbColorUp, miraFen.Forms.FormOpenPositionSettings.ႠႥ(6L, 1112379474, 1));
            cpbColorUp.Image = (Image)resources.GetObject(miraFen.Resources.ctlChart.Ⴅ(0, 1009522318, null, null));
            cpbColorUp.Name = miraFen.Forms.FormOpenPositionSettings.ႠႥ(8L, 1112379473, 2);
            cpbColorUp.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            cpbColorUp.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cpbColorDown
            // 
            cpbColorDown.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(cpbColorDown, TypeHelpers.ႭႤ(8, 1553595079, typeof(TpoParametersForm.RaceAndOrPositionNames), 0));
            cpbColorDown.Image = (Image)resources.GetObject(VolumeOverlayOptionsPanel.ResolveLookupString(1099424368, 4, 2, null));
            cpbColorDown.Name = TypeHelpers.ႭႤ(7, 1553595080, typeof(miraFen.ctlChart.ႭႣႠႷ), 20);
            cpbColorDown.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            cpbColorDown.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbOpacity
            // 
            cmbOpacity.DisplayMember = miraFen.Resources.ctlChart.Ⴅ(5, 1009522251, null, null);
            resources.ApplyResources(cmbOpacity, miraFen.Resources.Images.Ⴗ(0L, 1376436775, 0));
            cmbOpacity.DrawMode = DrawMode.OwnerDrawFixed;
            cmbOpacity.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbOpacity.FormattingEnabled = true;
            cmbOpacity.Name = miraFen.Resources.Images.Ⴗ(6L, 1376436783, 8);
            cmbOpacity.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbOpacityUp
            // 
            cmbOpacityUp.DisplayMember = miraFen.Resources.ctlChart.Ⴅ(6, 1009522248, null, null);
            resources.ApplyResources(cmbOpacityUp, miraFen.Forms.FormOpenPositionSettings.ႠႥ(0L, 1112379504, 7));
            cmbOpacityUp.DrawMode = DrawMode.OwnerDrawFixed;
            cmbOpacityUp.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbOpacityUp.FormattingEnabled = true;
            cmbOpacityUp.Name = miraFen.Forms.FormOpenPositionSettings.ႠႥ(4L, 1112379507, 4);
            cmbOpacityUp.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbOpacityDown
            // 
            cmbOpacityDown.DisplayMember = miraFen.Resources.ctlChart.Ⴅ(5, 1009522251, null, null);
            resources.ApplyResources(cmbOpacityDown, RenkoSettingsControl.ႣႨ(3, 3L, 1868265924));
            cmbOpacityDown.DrawMode = DrawMode.OwnerDrawFixed;
            cmbOpacityDown.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbOpacityDown.FormattingEnabled = true;
            cmbOpacityDown.Name = RenkoSettingsControl.ႣႨ(8, 13L, 1868265935);
            cmbOpacityDown.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblName
            // 
            resources.ApplyResources(lblName, miraFen.Resources.Images.Ⴗ(7L, 1376436802, 6));
            tableLayout.SetColumnSpan(lblName, 2);
            lblName.Name = miraFen.Resources.Images.Ⴗ(7L, 1376436802, 6);
            // 
            // txtName
            // 
            txtName.Border.Class = RenkoSettingsControl.ႣႨ(8, 0L, 1868265865);
            txtName.Border.CornerType = eCornerType.Square;
            tableLayout.SetColumnSpan(txtName, 2);
            resources.ApplyResources(txtName, miraFen.Forms.FormOpenPositionSettings.ႠႥ(13L, 1112379463, 4));
            txtName.Name = miraFen.Forms.FormOpenPositionSettings.ႠႥ(2L, 1112379461, 6);
            txtName.PreventEnterBeep = true;
            // 
            // AreaSeriesEditor
            // 
            resources.ApplyResources(this, ResourceLookup.Ⴓ(4, null, null, 2009569449));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelMain);
            Name = miraFen.Resources.ctlChart.Ⴅ(1, 1009522308, null, null);
            panelMain.ResumeLayout(false);
            tableLayout.ResumeLayout(false);
            tableLayout.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Holds references to a group of controls as fields. It has no behavior of its own.
        /// </summary>
        internal sealed class ControlSet
        {
            internal IContainer components;
            internal Label titleLabel;
            internal Label nameLabel;
            internal CheckBoxX enableCheckBox;
            internal Label styleLabel;
            internal Label colorLabel;
            internal ColorPickerButton firstColorButton;
            internal ColorPickerButton secondColorButton;
            internal ColorPickerButton thirdColorButton;
            internal ColorPickerButton fourthColorButton;

            internal ControlSet()
            {
            }
        }

        /// <summary>
        /// Holds a table layout, a caption label and a panel as plain fields.
        /// </summary>
        internal sealed class LayoutControls
        {
            internal beeUI.beeTableLayoutPanel tableLayout;
            internal Label captionLabel;
            internal PanelEx layoutPanel;

            internal LayoutControls()
            {
            }
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime choose the field order, so this struct must not be
        /// marshalled to native code or relied on for layout.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct FormControlSet
        {
            internal bool isReady;
            internal IContainer components;
            internal beeUI.beeDoubleInput doubleInput;
            internal Label headerLabel;
            internal Label footerLabel;
            internal Label hintLabel;
            internal Label valueLabel;
            internal TableLayoutPanel gridLayout;
            internal GroupPanel leftGroup;
            internal GroupPanel rightGroup;
            internal TableLayoutPanel buttonLayout;
            internal CheckBoxX enableBox;
        }
    }
}

/*
 * Edits one coloured area of a stock chart, the band drawn between two series on a chart panel.
 * Setting the chart and panel index fills both series lists from that panel; an area is then
 * loaded through SelectedArea or created through GetSelectedAreaId. Each control change goes
 * through ApplyChanges, which copies all control values into the held ColoredAreaData and sends
 * them to the chart with EditColoredArea, while IsApplyEnabled holds these writes back during
 * loading. Series items carry a tuple that tells a historical series (by ID) from an indicator (by
 * group name), and output items carry the series name stored as Element.
 */
using miraFen;
using beeScripts;
using brameDor;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using StockChartDX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using unvell.D2DLib;

namespace App.Charting
{
    internal sealed partial class ChartSettingsControl2 : UserControl
    {
        #region Declaration

        /// <summary>
        /// Opacity on the 0 to 255 scale that is preselected in the three opacity lists and used by
        /// ResetControls; PopulateOpacities matches it against the integer value of each
        /// AreaOpacityEnum member.
        /// </summary>
        private const int DefaultOpacity = 84;

        /// <summary>
        /// Designer component container, released in Dispose when it is not null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Chart whose StockChartX1 control owns the areas; most methods return early while it or
        /// its StockChartX1 is null.
        /// </summary>
        private ctlChart chart;
        /// <summary>
        /// Panel whose series fill the lists and whose areas are added and edited; -1 until
        /// PanelIndex is set.
        /// </summary>
        private int AreaNumber = -1;
        /// <summary>
        /// Area being edited; ApplyChanges writes into it and does nothing while it is null, which
        /// is why GetSelectedAreaId clears it before resetting the controls.
        /// </summary>
        private ColoredAreaData ColoredArea;
        /// <summary>
        /// When false, ApplyChanges returns at once; SetAreaData turns it off while it fills the
        /// controls, since each control change would otherwise push a half-filled area to the
        /// chart.
        /// </summary>
        private bool IsApplyEnabled;

        private PanelEx pnlMain;
        private beeTableLayoutPanel tlpMain;
        private Label lblAreaName;
        private Label lblAreaColor;
        private Label lblUpColor;
        private Label lblDownColor;
        private TextBox txtAreaName;
        private ComboBoxEx ctlSeries1;
        private ComboBoxEx ctlSeries1Output;
        private ComboBoxEx ctlSeries2;
        private ComboBoxEx ctlSeries2Output;
        private ComboBoxEx ctlAreaDrawingMode;
        private ColorPickerButton ctlAreaColor;
        private ComboBoxEx ctlAreaOpacity;
        private ColorPickerButton ctlUpColor;
        private ComboBoxEx cbDirUpColor;
        private ColorPickerButton ctlDownColor;
        private ComboBoxEx cbDirDownColor;

        #endregion Declaration

        #region Events

        /// <summary>
        /// Signature for ItemChanged: the edited area's ID and its new name.
        /// </summary>
        public delegate void AreaChangedHandler(object sender, Guid areaId, string name);

        /// <summary>
        /// Raised only after a name edit has been written to the chart successfully, on each text
        /// change and again on Enter.
        /// </summary>
        public event AreaChangedHandler ItemChanged;

        #endregion Events

        #region Constructor

        /// <summary>
        /// Handlers are attached only after the drawing-mode and opacity lists are filled, so those
        /// first selections raise no handler calls.
        /// </summary>
        public ChartSettingsControl2()
        {
            IsApplyEnabled = true;

            InitializeComponent();

            // Fill combo boxes

            PopulateDrawingModes(ctlAreaDrawingMode);
            PopulateOpacities(ctlAreaOpacity);
            PopulateOpacities(cbDirUpColor);
            PopulateOpacities(cbDirDownColor);

            txtAreaName.TextChanged += txtAreaName_TextChanged;
            txtAreaName.KeyUp += txtAreaName_KeyUp;

            ctlSeries1.SelectedIndexChanged += ctlSeries1_SelectedIndexChanged;
            ctlSeries2.SelectedIndexChanged += ctlSeries2_SelectedIndexChanged;
            ctlSeries1Output.SelectedIndexChanged += ctlSeries1Output_SelectedIndexChanged;
            ctlSeries2Output.SelectedIndexChanged += ctlSeries2Output_SelectedIndexChanged;
            ctlAreaDrawingMode.SelectedIndexChanged += ctlAreaDrawingMode_SelectedIndexChanged;

            ctlAreaColor.SelectedColorChanged += ctlAreaColor_SelectedColorChanged;
            ctlUpColor.SelectedColorChanged += ctlUpColor_SelectedColorChanged;
            ctlDownColor.SelectedColorChanged += ctlDownColor_SelectedColorChanged;

            ctlAreaOpacity.SelectedIndexChanged += ctlAreaOpacity_SelectedIndexChanged;
            cbDirUpColor.SelectedIndexChanged += cbDirUpColor_SelectedIndexChanged;
            cbDirDownColor.SelectedIndexChanged += cbDirDownColor_SelectedIndexChanged;

            // The drawing-mode list got its selection before its handler was attached, so the
            // handler is run once by hand to set which colour controls are enabled; its
            // ApplyChanges call returns false because there is no chart or area yet.
            ctlAreaDrawingMode_SelectedIndexChanged(this, EventArgs.Empty);
        }
        #endregion Constructor

        #region Properties

        /// <summary>
        /// Write-only; setting it refills the series lists and default colours from the new chart.
        /// </summary>
        public ctlChart ActiveChart
        {
            set => SetChart(value);
        }

        /// <summary>
        /// Setting it refills the series lists from that panel; reading returns the stored number,
        /// -1 before any set.
        /// </summary>
        public int PanelIndex
        {
            get => AreaNumber;

            set => SetPanelIndex(value);
        }

        /// <summary>
        /// Write-only; null resets the controls to defaults, any other value is shown and becomes
        /// the target of later edits.
        /// </summary>
        public ColoredAreaData SelectedArea
        {
            set => SetAreaData(value);
        }

        #endregion Properties

        #region EventHandlers

        /// <summary>
        /// Each keystroke renames the area on the chart; the event fires only if EditColoredArea
        /// reported success.
        /// </summary>
        private void txtAreaName_TextChanged(object sender, EventArgs e)
        {
            if (ApplyChanges())
            {
                ItemChanged?.Invoke(this, ColoredArea.ID, txtAreaName.Text);
            }
        }

        /// <summary>
        /// Enter applies again and re-raises ItemChanged even when the text has not changed.
        /// </summary>
        private void txtAreaName_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && ApplyChanges())
            {
                ItemChanged?.Invoke(this, ColoredArea.ID, txtAreaName.Text);
            }
        }

        /// <summary>
        /// A new series rebuilds its output list, and selecting that list's first entry fires the
        /// output handler, so a series change ends in ApplyChanges when outputs exist.
        /// </summary>
        private void ctlSeries1_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateIndicatorOutput(chart, ctlSeries1, ctlSeries1Output);
        }

        private void ctlSeries2_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateIndicatorOutput(chart, ctlSeries2, ctlSeries2Output);
        }

        /// <summary>
        /// Output changes are applied at once, except while SetAreaData has IsApplyEnabled turned
        /// off.
        /// </summary>
        private void ctlSeries1Output_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        private void ctlSeries2Output_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        /// <summary>
        /// The default drawing mode counts as single colour: it enables the area colour and its
        /// opacity and disables the up and down pairs, any other mode does the reverse. With no
        /// ComboItem selected nothing changes.
        /// </summary>
        private void ctlAreaDrawingMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(ctlAreaDrawingMode.SelectedItem is ComboItem selectedItem))
            {
                return;
            }

            bool isSingleColor = (AreaDrawingMode)selectedItem.Value == default(AreaDrawingMode);

            lblAreaColor.Enabled = isSingleColor;
            ctlAreaColor.Enabled = isSingleColor;
            ctlAreaOpacity.Enabled = isSingleColor;

            lblUpColor.Enabled = !isSingleColor;
            ctlUpColor.Enabled = !isSingleColor;
            cbDirUpColor.Enabled = !isSingleColor;

            lblDownColor.Enabled = !isSingleColor;
            ctlDownColor.Enabled = !isSingleColor;
            cbDirDownColor.Enabled = !isSingleColor;

            ApplyChanges();
        }

        /// <summary>
        /// Every colour and opacity change rewrites the whole area through ApplyChanges.
        /// </summary>
        private void ctlAreaColor_SelectedColorChanged(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        private void ctlUpColor_SelectedColorChanged(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        private void ctlDownColor_SelectedColorChanged(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        private void ctlAreaOpacity_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        private void cbDirUpColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        private void cbDirDownColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        #endregion EventHandlers

        #region Internal Functions

        /// <summary>
        /// Stores the chart and rebuilds the lists for the current panel.
        /// </summary>
        private void SetChart(ctlChart passedChart)
        {
            chart = passedChart;
            RefreshAll();
        }

        /// <summary>
        /// Stores the panel number and runs the same refresh as SetChart.
        /// </summary>
        private void SetPanelIndex(int area)
        {
            AreaNumber = area;
            RefreshAll();
        }

        /// <summary>
        /// Refills the name, both series lists and both output lists, and sets colours from the
        /// theme canvas luminance: above 127 counts as light and gets darker colours, so 200 gives
        /// grey (64,64,64), green and red, while 60 gives grey (192,192,192), pale green and coral.
        /// The opacity lists keep their selections.
        /// </summary>
        private void RefreshAll()
        {
            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
            int luminance = parameters.CanvasColor.GetLuminance();

            // Null when no chart has been set.
            StockChartControl stockChart = chart?.StockChartX1;
            // The control's suggested area name stands in ColoredAreaData.
            txtAreaName.Text = ColoredAreaData.GetSuggestedNewAreaName(stockChart);

            PopulateIndicators(chart, AreaNumber, ctlSeries1);
            PopulateIndicators(chart, AreaNumber, ctlSeries2);

            // Called by hand so the output lists follow the series lists even when no index-change
            // event is raised, as when a series list ends up empty.
            ctlSeries1_SelectedIndexChanged(ctlSeries1, EventArgs.Empty);
            ctlSeries2_SelectedIndexChanged(ctlSeries2, EventArgs.Empty);

            ctlAreaColor.SelectedColor = luminance > 127 ? Color.FromArgb(64, 64, 64) : Color.FromArgb(192, 192, 192);
            ctlUpColor.SelectedColor = luminance > 127 ? Color.Green : Color.PaleGreen;
            ctlDownColor.SelectedColor = luminance > 127 ? Color.Red : Color.Coral;
        }

        /// <summary>
        /// Shows an existing area in the controls; the steps run with IsApplyEnabled off, so none
        /// of the handler calls they trigger write to the chart.
        /// </summary>
        private void SetAreaData(ColoredAreaData value)
        {
            ColoredArea = value;

            if (value == null)
            {
                // With no area the controls go back to defaults; ApplyChanges sees the null area
                // and writes nothing.
                ResetControls();
                return;
            }

            IsApplyEnabled = false;

            // Fill Controls
            txtAreaName.Text = value.Name; // Title: ColoredAreaData holds the area's name as Name

            // Selecting a series fires its handler, which rebuilds that output list and selects
            // its first entry, so the saved outputs can only be chosen after both series.
            SelectSeries(ctlSeries1, value.Series1);
            SelectSeries(ctlSeries2, value.Series2);

            SelectSeriesOutput(ctlSeries1Output, value.Series1);
            SelectSeriesOutput(ctlSeries2Output, value.Series2);

            SetAreaDrawingMode(ctlAreaDrawingMode, value.DrawingMode);

            // Pickers show the colours at full alpha; each alpha goes to its opacity list instead,
            // and GetD2DColor puts the two back together.
            ctlAreaColor.SelectedColor = Color.FromArgb(255, value.Color.ToGDIColor());
            ctlUpColor.SelectedColor = Color.FromArgb(255, value.ColorWhen1GreaterThan2.ToGDIColor());
            ctlDownColor.SelectedColor = Color.FromArgb(255, value.ColorWhen1LessThan2.ToGDIColor());

            // Alpha is 0 to 1 here; SelectOpacity scales it to 0 to 255 and picks the nearest list
            // entry.
            SelectOpacity(ctlAreaOpacity, value.Color.a);
            SelectOpacity(cbDirUpColor, value.ColorWhen1GreaterThan2.a);
            SelectOpacity(cbDirDownColor, value.ColorWhen1LessThan2.a);

            // Turned back on only after every control is set, so the next user change writes the
            // complete area.
            IsApplyEnabled = true;
        }

        /// <summary>
        /// Creates a new area on the current panel from default control values and makes it the
        /// edited area; returns its ID, or Guid.Empty when there is no chart or the chart adds
        /// nothing.
        /// </summary>
        public Guid GetSelectedAreaId()
        {
            // Cleared first so ResetControls and the name change below cannot edit the previously
            // held area, as ApplyChanges returns false while it is null.
            ColoredArea = null;

            if (chart?.StockChartX1 == null)
            {
                return Guid.Empty;
            }

            ResetControls();
            // The control's suggested area name stands in ColoredAreaData.
            txtAreaName.Text = ColoredAreaData.GetSuggestedNewAreaName(chart.StockChartX1);

            // The default drawing mode is passed, matching what ResetControls selected.
            Guid nextColoredAreaId = chart.StockChartX1.AddColoredArea(
                PanelIndex,
                txtAreaName.Text,
                GetAreaSeriesIdentifier(ctlSeries1, ctlSeries1Output),
                GetAreaSeriesIdentifier(ctlSeries2, ctlSeries2Output),
                default(AreaDrawingMode),
                GetD2DColor(ctlAreaColor, ctlAreaOpacity),
                GetD2DColor(ctlUpColor, cbDirUpColor),
                GetD2DColor(ctlDownColor, cbDirDownColor)
            );

            // Loading through SelectedArea fills the controls from what the chart stored and sends
            // later edits to the new area.
            if (nextColoredAreaId != Guid.Empty)
            {
                SelectedArea = chart.StockChartX1.GetColoredAreaByID(PanelIndex, nextColoredAreaId);
            }

            return nextColoredAreaId;
        }

        /// <summary>
        /// Selects the first series and first output on each side, the default drawing mode, theme
        /// colours as in RefreshAll and the default opacity; an empty list ends with nothing
        /// selected.
        /// </summary>
        private void ResetControls()
        {
            ctlSeries1.SelectedIndex = ctlSeries1.Items.Count > 0 ? 0 : -1;
            ctlSeries2.SelectedIndex = ctlSeries2.Items.Count > 0 ? 0 : -1;

            // Run by hand so the output lists are rebuilt even when the series index was already 0
            // and setting it raised no event.
            ctlSeries1_SelectedIndexChanged(this, EventArgs.Empty);
            ctlSeries2_SelectedIndexChanged(this, EventArgs.Empty);

            ctlSeries1Output.SelectedIndex = ctlSeries1Output.Items.Count > 0 ? 0 : -1;
            ctlSeries2Output.SelectedIndex = ctlSeries2Output.Items.Count > 0 ? 0 : -1;

            SetAreaDrawingMode(ctlAreaDrawingMode, default(AreaDrawingMode));

            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
            int luminance = parameters.CanvasColor.GetLuminance();

            ctlAreaColor.SelectedColor = luminance > 127 ? Color.FromArgb(64, 64, 64) : Color.FromArgb(192, 192, 192);
            ctlUpColor.SelectedColor = luminance > 127 ? Color.Green : Color.PaleGreen;
            ctlDownColor.SelectedColor = luminance > 127 ? Color.Red : Color.Coral;

            // 84 / 256 = 0.328125; SelectOpacity turns it back into round(0.328125 * 255) =
            // round(83.67) = 84, so the DefaultOpacity entry is chosen.
            float opacity = DefaultOpacity / 256f;

            SelectOpacity(ctlAreaOpacity, opacity);
            SelectOpacity(cbDirUpColor, opacity);
            SelectOpacity(cbDirDownColor, opacity);
        }

        /// <summary>
        /// Copies every control into the held area, then sends all fields to the chart and returns
        /// the chart's result; false when writes are held back or there is no chart or area. The
        /// held object keeps the new values even if the chart then reports failure.
        /// </summary>
        private bool ApplyChanges()
        {
            if (!IsApplyEnabled)
            {
                return false;
            }

            if (chart?.StockChartX1 == null)
            {
                return false;
            }

            if (ColoredArea == null)
            {
                return false;
            }

            ColoredArea.Name = txtAreaName.Text; // Title: held as Name
            // Null when a series or output is missing, in which case null is stored and sent.
            ColoredArea.Series1 = GetAreaSeriesIdentifier(ctlSeries1, ctlSeries1Output);
            ColoredArea.Series2 = GetAreaSeriesIdentifier(ctlSeries2, ctlSeries2Output);
            ColoredArea.DrawingMode = GetAreaDrawingMode(ctlAreaDrawingMode);
            ColoredArea.Color = GetD2DColor(ctlAreaColor, ctlAreaOpacity);
            ColoredArea.ColorWhen1GreaterThan2 = GetD2DColor(ctlUpColor, cbDirUpColor);
            ColoredArea.ColorWhen1LessThan2 = GetD2DColor(ctlDownColor, cbDirDownColor);

            return chart.StockChartX1.EditColoredArea(
                PanelIndex,
                ColoredArea.ID,
                ColoredArea.Name, // Title: held as Name
                ColoredArea.Series1,
                ColoredArea.Series2,
                ColoredArea.DrawingMode,
                ColoredArea.Color,
                ColoredArea.ColorWhen1GreaterThan2,
                ColoredArea.ColorWhen1LessThan2
            );
        }

        /// <summary>
        /// Lists the panel's series: each item shows the series title and holds a tuple of (is
        /// historical, historical ID, indicator group name) that the other methods read. The list
        /// is cleared before the query, so it stays empty when the chart gives no list, and the
        /// first item is selected when any exist.
        /// </summary>
        private static void PopulateIndicators(ctlChart chart, int pnl_number, ComboBoxEx ctlIndOut)
        {
            if (chart?.StockChartX1 == null || ctlIndOut == null)
            {
                return;
            }

            ctlIndOut.Items.Clear();

            if (!(chart.StockChartX1.GetSeriesByPanel(pnl_number) is List<string> ser))
            {
                return;
            }

            int wid = 0;

            foreach (string seriesname in ser)
            {
                SeriesInfo sn = chart.StockChartX1.GetSeriesInfo(pnl_number, seriesname); // GetSeries: the control holds it as GetSeriesInfo

                if (sn == null)
                {
                    continue;
                }

                var cont = new Tuple<bool, Guid?, string>(sn.IsHistoricalSeries, sn.HistoricalID, sn.IndicatorSeriesName);

                // Verify Indicator label size.
                Size size = TextRenderer.MeasureText(sn.Title, ctlIndOut.Font);
                wid = Math.Max(wid, size.Width);

                ctlIndOut.Items.Add(new ComboItem(sn.Title, cont));
            }

            if (ctlIndOut.Items.Count > 0)
            {
                ctlIndOut.SelectedIndex = 0;
            }

            // Drop-down width is the widest title plus 8 pixels and the scroll bar, never narrower
            // than the box: a 120-pixel title with a 17-pixel scroll bar gives 145, raised to 160
            // if the box is 160 wide.
            wid += 8 + SystemInformation.VerticalScrollBarWidth;
            wid = Math.Max(wid, ctlIndOut.Width);

            ctlIndOut.DropDownWidth = wid;
        }

        /// <summary>
        /// Fills the output list for the series chosen in the group list. An indicator entry is
        /// matched to the first chart indicator whose GroupName equals the tuple's group name; each
        /// SeriesNames key indexes the script outputs and each value becomes the item value, so
        /// output items hold series names. When the indicator or its outputs are missing, the list
        /// stays empty and keeps its drop-down width.
        /// </summary>
        private static void PopulateIndicatorOutput(ctlChart chart, ComboBoxEx ctlIndicatorGroup, ComboBoxEx ctlIndicatorOupput)
        {
            if (chart == null || ctlIndicatorGroup == null || ctlIndicatorOupput == null)
            {
                return;
            }

            ctlIndicatorOupput.Items.Clear();

            object objInd = (ctlIndicatorGroup.SelectedItem as ComboItem)?.Value;
            var pnlInd = objInd as Tuple<bool, Guid?, string>;

            if (pnlInd == null)
            {
                return;
            }

            int wid = 0;

            if (pnlInd.Item1)
            {
                if (pnlInd.Item2.HasValue)
                {
                    string[] fields = new string[] { "", "", "", "" };

                    foreach (string field in fields)
                    {
                        ctlIndicatorOupput.Items.Add(new ComboItem(field, field));

                        Size size = TextRenderer.MeasureText(field, ctlIndicatorOupput.Font);
                        wid = Math.Max(wid, size.Width);
                    }
                }
            }
            else if (!string.IsNullOrEmpty(pnlInd.Item3))
            {
                string ind_name = pnlInd.Item3;

                TChartIndicator chind = chart.Indicators.Values.FirstOrDefault(x => string.Equals(x.GroupName, ind_name));

                List<TIndicatorOutput> outputs = chind?.Script?.script?.Outputs;

                // Check if the chart indicator exists and has output

                if (outputs == null)
                {
                    return;
                }

                // Populate Outputs

                foreach (KeyValuePair<int, string> kvp in chind.SeriesNames)
                {
                    // Discard negative outputs and outputs without a series.
                    if (kvp.Key < 0 || kvp.Key >= outputs.Count || string.IsNullOrEmpty(kvp.Value))
                    {
                        continue;
                    }

                    string seriesname = outputs[kvp.Key].Name;

                    if (string.IsNullOrEmpty(seriesname))
                    {
                        // An output without a name is shown under the script's short name; two
                        // such outputs show the same text but keep their own series names as
                        // values.
                        seriesname = chind.Script.ShortName;
                    }

                    // Verify output label size and adjust dropdown width.
                    Size size = TextRenderer.MeasureText(seriesname, ctlIndicatorOupput.Font);
                    wid = Math.Max(wid, size.Width);

                    ctlIndicatorOupput.Items.Add(new ComboItem(seriesname, kvp.Value));
                }
            }

            wid += 8 + SystemInformation.VerticalScrollBarWidth;
            wid = Math.Max(wid, ctlIndicatorOupput.Width);

            ctlIndicatorOupput.DropDownWidth = wid;

            if (ctlIndicatorOupput.Items.Count > 0)
            {
                ctlIndicatorOupput.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Lists the available drawing modes sorted by their text and selects the default mode, or
        /// nothing if it is not offered. Two modes with the same text would make
        /// SortedDictionary.Add throw.
        /// </summary>
        private static void PopulateDrawingModes(ComboBoxEx comboBoxEx)
        {
            if (comboBoxEx == null)
            {
                return;
            }

            comboBoxEx.Items.Clear();

            SortedDictionary<string, AreaDrawingMode> drawing_modes = new SortedDictionary<string, AreaDrawingMode>();

            foreach (AreaDrawingMode area_draw_mode in AreaDrawingModeExtensions.GetAvailableDrawingModes())
            {
                drawing_modes.Add(area_draw_mode.AsText() /* ToDescription: held as AsText */, area_draw_mode);
            }

            // item_counter tracks the index each item gets in the box, so prev_ii ends as the
            // index of the default mode.
            int wid = 0;
            int prev_ii = -1;
            int item_counter = -1;

            foreach (KeyValuePair<string, AreaDrawingMode> md in drawing_modes)
            {
                item_counter++;

                comboBoxEx.Items.Add(new ComboItem(md.Key, md.Value));

                if (md.Value == default(AreaDrawingMode))
                {
                    prev_ii = item_counter;
                }

                // Verify label size and adjust dropdown width.

                Size size = TextRenderer.MeasureText(md.Key, comboBoxEx.Font);
                wid = Math.Max(wid, size.Width);
            }

            wid += 8 + SystemInformation.VerticalScrollBarWidth;
            wid = Math.Max(wid, comboBoxEx.Width);

            comboBoxEx.DropDownWidth = wid;

            comboBoxEx.SelectedIndex = prev_ii;
        }

        /// <summary>
        /// Lists every AreaOpacityEnum member in the order Enum.GetValues gives (by value), each
        /// item holding the member itself, and selects the member whose value equals
        /// DefaultOpacity, or nothing if none does.
        /// </summary>
        private static void PopulateOpacities(ComboBoxEx comboBoxEx)
        {
            if (comboBoxEx == null)
            {
                return;
            }

            comboBoxEx.Items.Clear();

            int wid = 0;
            int item_counter = -1;
            int selectedItemIndex = -1;

            foreach (AreaOpacityEnum opacity in Enum.GetValues(typeof(AreaOpacityEnum)).Cast<AreaOpacityEnum>())
            {
                item_counter++;

                string text = opacity.AsText() /* ToDescription: held as AsText */;

                comboBoxEx.Items.Add(new ComboItem(text, opacity));

                if ((int)opacity == DefaultOpacity)
                {
                    selectedItemIndex = item_counter;
                }

                // Verify label size and adjust dropdown width.

                Size size = TextRenderer.MeasureText(text, comboBoxEx.Font);
                wid = Math.Max(wid, size.Width);
            }

            wid += 8 + SystemInformation.VerticalScrollBarWidth;
            wid = Math.Max(wid, comboBoxEx.Width);

            comboBoxEx.DropDownWidth = wid;
            comboBoxEx.SelectedIndex = selectedItemIndex;
        }

        /// <summary>
        /// Selects the series item matching a stored identifier: a historical ID is compared only
        /// with historical items, otherwise the indicator group name only with indicator items. No
        /// match, or an identifier with neither, clears the selection; a null identifier leaves it
        /// as it was.
        /// </summary>
        private static void SelectSeries(ComboBoxEx line_series_combo_box, AreaSeriesIdentifier identifier)
        {
            if (line_series_combo_box == null || identifier == null)
            {
                return;
            }

            int line_series_counter = -1;
            int selectedItemIndex = -1;

            if (identifier.HistoricalSeriesID.HasValue)
            {
                foreach (ComboItem Item in line_series_combo_box.Items)
                {
                    line_series_counter++;

                    if (Item?.Value is Tuple<bool, Guid?, string> item
                        && item.Item1
                        && item.Item2.HasValue
                        && item.Item2.Value == identifier.HistoricalSeriesID.Value)
                    {
                        selectedItemIndex = line_series_counter;
                        break;
                    }
                }

                line_series_combo_box.SelectedIndex = selectedItemIndex;
                return;
            }

            if (string.IsNullOrEmpty(identifier.IndicatorGroup))
            {
                line_series_combo_box.SelectedIndex = -1;
                return;
            }

            foreach (ComboItem Item in line_series_combo_box.Items)
            {
                line_series_counter++;

                // Normal indicator
                if (Item?.Value is Tuple<bool, Guid?, string> item
                    && !item.Item1
                    && string.Equals(item.Item3, identifier.IndicatorGroup))
                {
                    selectedItemIndex = line_series_counter;
                    break;
                }
            }

            line_series_combo_box.SelectedIndex = selectedItemIndex;
        }

        /// <summary>
        /// Selects the output whose stored series name equals the identifier's Element by ordinal
        /// comparison; no match clears the selection and a null identifier leaves it alone.
        /// </summary>
        private static void SelectSeriesOutput(ComboBoxEx ctlIndicatorOupput, AreaSeriesIdentifier identifier)
        {
            if (ctlIndicatorOupput == null || identifier == null)
            {
                return;
            }

            // A null title and an empty title are treated alike, so either one matches an item
            // whose stored name is null or empty.
            // AreaSeriesTitle: AreaSeriesIdentifier holds the output's name as Element.
            string title = string.IsNullOrEmpty(identifier.Element) ? string.Empty : identifier.Element;

            int item_counter = -1;
            int selectedItemIndex = -1;

            foreach (ComboItem Item in ctlIndicatorOupput.Items)
            {
                item_counter++;

                string ser_name = Item?.Value as string;

                if (string.IsNullOrEmpty(ser_name))
                {
                    ser_name = string.Empty;
                }

                if (string.Equals(ser_name, title))
                {
                    selectedItemIndex = item_counter;
                    break;
                }
            }

            ctlIndicatorOupput.SelectedIndex = selectedItemIndex;
        }

        /// <summary>
        /// Selects the item whose value is the given mode, or nothing when that mode is not listed.
        /// </summary>
        private static void SetAreaDrawingMode(ComboBoxEx ctlAreaDrawingMode, AreaDrawingMode drawingMode)
        {
            if (ctlAreaDrawingMode == null)
            {
                return;
            }

            int item_counter = -1;
            int selectedItemIndex = -1;

            foreach (object obj in ctlAreaDrawingMode.Items)
            {
                item_counter++;

                if (obj is ComboItem item && item.Value != null && (AreaDrawingMode)item.Value == drawingMode)
                {
                    selectedItemIndex = item_counter;
                    break;
                }
            }

            ctlAreaDrawingMode.SelectedIndex = selectedItemIndex;
        }

        /// <summary>
        /// Picks the entry whose value lies nearest the scaled alpha; with a strict less-than a tie
        /// keeps the earlier entry, and an empty list leaves nothing selected.
        /// </summary>
        private static void SelectOpacity(ComboBoxEx ctlColorOpacity, float alpha)
        {
            if (ctlColorOpacity == null)
            {
                return;
            }

            // Math.Round rounds halves to even by default, so an alpha of 0.5 gives round(127.5) =
            // 128.
            int opacity = (int)Math.Round(alpha * 255f);

            int smallestDifference = int.MaxValue;
            int item_counter = -1;
            int selectedItemIndex = -1;

            foreach (object obj in ctlColorOpacity.Items)
            {
                item_counter++;

                if (obj is ComboItem item && item.Value != null)
                {
                    int difference = Math.Abs((int)item.Value - opacity);

                    if (difference < smallestDifference)
                    {
                        smallestDifference = difference;
                        selectedItemIndex = item_counter;
                    }
                }
            }

            ctlColorOpacity.SelectedIndex = selectedItemIndex;
        }

        #endregion Internal Functions

        #region Additional Controls Routines

        /// <summary>
        /// Builds the identifier for one side of the area: Element is the chosen output's series
        /// name, plus either the historical ID or the indicator group name with the other set to
        /// null. Returns null if either list has no usable selection, the output name is empty, a
        /// historical entry has no ID or an indicator entry has no group name.
        /// </summary>
        private static AreaSeriesIdentifier GetAreaSeriesIdentifier(ComboBoxEx ctlIndicatorGroup, ComboBoxEx ctlIndicatorOupput)
        {
            if (ctlIndicatorGroup == null || ctlIndicatorOupput == null)
            {
                return null;
            }

            if (!(ctlIndicatorGroup.SelectedItem is ComboItem srcIndicatorGroup))
            {
                return null;
            }

            if (!(srcIndicatorGroup.Value is Tuple<bool, Guid?, string> cont))
            {
                return null;
            }

            string ser_name = (ctlIndicatorOupput.SelectedItem as ComboItem)?.Value as string;

            if (string.IsNullOrEmpty(ser_name))
            {
                return null;
            }

            AreaSeriesIdentifier nGridHeaderModelIdentifier = new AreaSeriesIdentifier
            {
                Element = ser_name // AreaSeriesTitle: held as Element
            };

            if (cont.Item1)
            {
                if (!cont.Item2.HasValue)
                {
                    return null;
                }

                nGridHeaderModelIdentifier.HistoricalSeriesID = cont.Item2.Value;
                nGridHeaderModelIdentifier.IndicatorGroup = null;
            }
            else
            {
                if (string.IsNullOrEmpty(cont.Item3))
                {
                    return null;
                }

                nGridHeaderModelIdentifier.HistoricalSeriesID = null;
                nGridHeaderModelIdentifier.IndicatorGroup = cont.Item3;
            }

            return nGridHeaderModelIdentifier;
        }

        /// <summary>
        /// Default mode when nothing is selected; otherwise the item value is unboxed straight to
        /// AreaDrawingMode.
        /// </summary>
        private static AreaDrawingMode GetAreaDrawingMode(ComboBoxEx ctlAreaDrawingMode)
        {
            if (ctlAreaDrawingMode == null)
            {
                return default(AreaDrawingMode);
            }

            if (!(ctlAreaDrawingMode.SelectedItem is ComboItem srcDrawingMode))
            {
                return default(AreaDrawingMode);
            }

            return (AreaDrawingMode)srcDrawingMode.Value;
        }

        /// <summary>
        /// Combines the picker colour with the chosen opacity: value 84 gives alpha 84 / 255 ≈
        /// 0.329, replacing whatever alpha the picker colour had. Transparent when either control
        /// is missing or no opacity is selected.
        /// </summary>
        private static D2DColor GetD2DColor(ColorPickerButton ctlcolorPicker, ComboBoxEx ctlColorOpacity)
        {
            if (ctlcolorPicker == null || ctlColorOpacity == null)
            {
                return D2DColor.Transparent;
            }

            if (!(ctlColorOpacity.SelectedItem is ComboItem comboItem))
            {
                return D2DColor.Transparent;
            }

            int opacity = (int)comboItem.Value;

            D2DColor d2dColor = D2DColor.FromGDIColor(ctlcolorPicker.SelectedColor);

            d2dColor.a = opacity / 255f;

            return d2dColor;
        }

        #endregion Additional Controls Routines

        /// <summary>
        /// Releases the designer components before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}

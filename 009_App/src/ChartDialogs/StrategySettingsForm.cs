/*
 * Builds a tabbed dialog that edits one StrategySettings object through a strategy panel, a
 * broker-cost panel and a replay/order-parameter panel, each docked into its own tab. The
 * constructor creates the panels, hides the cost and replay tabs in modify mode, and themes the
 * tab strip from the current Metro canvas color. When OK is clicked, GetSettings has each existing
 * panel apply its edits in the order strategy, costs, replay, then stores the result in
 * CurrentSettings before closing; Cancel closes without calling it. The static helpers at the end
 * read or set single members of chart, grid and parameter objects.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;

namespace ChartDialogs
{
    /// <summary>Dialog for editing strategy settings, broker costs and replay options.</summary>
    internal sealed partial class StrategySettingsForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Null when the dialog is built in modify mode, because the replay panel is then never
        /// created; the same holds for _scCosts.
        /// </summary>
        private readonly StrategyOrderParametersPanel _rlReplay;
        private readonly StrategySettingsPanel _ssStrategy;
        private bool isBtnOKCancelCtl;
        /// <summary>
        /// Holds the settings passed to the constructor; after OK it is replaced by GetSettings'
        /// result, which is null when the constructor received null.
        /// </summary>
        public StrategySettings CurrentSettings;
        private miraFen.ctlStrategySettingsBrokerCosts _scCosts;

        /// <summary>
        /// Runs once, before the first instance is created or a static member is used.
        /// </summary>
        static StrategySettingsForm()
        {
            TpoPriceStyleSettings.Ⴗ();
        }

        /// <summary>Creates the dialog.</summary>
        /// <param name="s">The strategy settings.</param>
        /// <param name="feed">The symbol selection.</param>
        /// <param name="isReplayOpen">if set to <c>true</c> a replay is open.</param>
        /// <param name="isMod">if set to <c>true</c> only the strategy settings are shown.</param>
        public StrategySettingsForm(
            StrategySettings s,
            DataFeed.SymbolSelection feed,
            bool isReplayOpen,
            bool isMod)
        {
            InitializeComponent();

            // The folder and file name come from runtime string lookups joined under the
            // application's base directory; the icon is replaced only if that file exists,
            // otherwise the form keeps the icon it already had.
            string iconPath = Path.Combine(
                AppDomain.CurrentDomain.BaseDirectory,
                PriceStyleSettingsPanel2.ResolveCachedString(2074763720, ']', null, 1),
                VolumeOverlaySettingsPanel.DecodeString(typeof(ListControlHelper), 1083451721, 7));
            if (File.Exists(iconPath))
            {
                Icon = new Icon(iconPath);
            }

            // Strategy settings.
            _ssStrategy = new StrategySettingsPanel(s, isReplayOpen);
            _ssStrategy.Dock = DockStyle.Fill;
            beeSuperTabSettings.Controls.Add(_ssStrategy);

            // Modify mode shows only the strategy tab and skips creating the cost and replay
            // panels, so GetSettings later finds them null and leaves them out.
            if (isMod)
            {
                beeSuperTabCosts.Visible = false;
                beeSuperTabReplay.Visible = false;
                beeSuperTabItemCosts.Visible = false;
                superTabItem3.Visible = false;
            }
            else
            {
                // Cost settings.
                _scCosts = new miraFen.ctlStrategySettingsBrokerCosts(
                    ChartGroupPickerForm.GetBrokerCosts(s, 1023, 927),
                    isReplayOpen);
                _scCosts.Dock = DockStyle.Fill;
                beeSuperTabCosts.Controls.Add(_scCosts);

                // Replay settings.
                _rlReplay = new StrategyOrderParametersPanel(s, feed, isReplayOpen);
                _rlReplay.Dock = DockStyle.Fill;
                beeSuperTabReplay.Controls.Add(_rlReplay);
            }

            // The order-parameters tab stays hidden when the replay panel has no order-parameters
            // control to show; in modify mode _rlReplay is null and the check is skipped.
            if (_rlReplay != null && !_rlReplay.HasOrderParametersControl())
            {
                superTabItem3.Visible = false;
            }

            CurrentSettings = s;
            isBtnOKCancelCtl = isReplayOpen;

            // Colors.
            beeSuperTabMain.TabStripColor.Background.Colors = new Color[]
            {
                StyleManager.MetroColorGeneratorParameters.CanvasColor
            };
            // Picks a contrasting control-box color: a canvas luminance of 200 is above 127 and
            // gives black, while 100 gives white.
            beeSuperTabMain.TabStripColor.ControlBoxDefault.Image =
                calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127
                ? Color.Black : Color.White;
            // The dialog always opens on the first tab, whatever was selected in the designer.
            beeSuperTabMain.SelectedTabIndex = 0;
        }

        /// <summary>
        /// Returns false when there is no strategy panel, otherwise whatever the panel's IsReadOnly
        /// reports.
        /// </summary>
        public bool IsValid()
        {
            if (_ssStrategy == null)
            {
                return false;
            }

            return _ssStrategy.IsReadOnly();
        }

        /// <summary>Applies the edited values and returns the settings.</summary>
        private StrategySettings GetSettings()
        {
            // With no settings object there is nothing to update, so no panel is asked to apply
            // its values.
            if (CurrentSettings == null)
            {
                return null;
            }

            // Panels are updated in a fixed order, strategy, costs, replay, and only those created
            // by the constructor take part.
            _ssStrategy.UpdateReadOnlyState();

            if (_scCosts != null)
            {
                _scCosts.ApplySettings();
            }

            if (_rlReplay != null)
            {
                _rlReplay.RefreshSettings();
            }

            return CurrentSettings;
        }

        private void beeButtonOK_Click(object sender, EventArgs e)
        {
            CurrentSettings = GetSettings();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Cancel never calls GetSettings, so CurrentSettings stays the object passed in.
        /// </summary>
        private void beeButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Apart from ReadTpoVisibility and SetBreakColors, each helper from here to the end reads
        /// or assigns one member of its argument with no null check, so a null argument throws
        /// NullReferenceException.
        /// </summary>
        internal static void SetPopupStyle<T>(T control, eDotNetBarStyle style, short key1, int key2)
            where T : PopupItemControl
        {
            control.Style = style;
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridPanel GetPrimaryGrid<T>(T grid, int key1, char key2)
            where T : DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
            return grid.PrimaryGrid;
        }

        internal static bool ReadTpoVisibility<T>(T parameters, short key1, int key2)
            where T : StockChartDX.TPOParameters
        {
            // The two keys are XORed and offset by 40, so 3 and 43 give 3 ^ 43 = 40, case 0, and
            // the POC line flag is returned; a result of 41 reads the value-area flag, and any
            // other pair returns true.
            switch ((key1 ^ key2) - 40)
            {
                case 0:
                    return parameters.IsPOCLineVisible;
                case 1:
                    return parameters.IsValueAreaVolumeVisible;
                default:
                    return true;
            }
        }

        internal static void SetBreakColors<T>(T parameters, unvell.D2DLib.D2DColor color, int key1, char key2)
            where T : StockChartDX.ThreeLineBreakParameters
        {
            // Same key scheme with an offset of 49: an XOR of 49 sets UpColor, 50 sets DownColor,
            // and any other pair leaves both colors unchanged.
            switch ((key1 ^ key2) - 49)
            {
                case 0:
                    parameters.UpColor = color;
                    break;
                case 1:
                    parameters.DownColor = color;
                    break;
            }
        }

        internal static unvell.D2DLib.D2DColor GetBestAskColor<T>(T parameters, char key1, int key2)
            where T : StockChartDX.PriceStyles.Settings.HeatmapParameters
        {
            return parameters.BestAskLineColor;
        }

        internal static DataFeed.ChartSelection GetChartSelection<T>(T template, short key1, int key2)
            where T : miraFen.ChartTemplate
        {
            return template.Selection;
        }

        internal static double GetParamStep<T>(T param, short key1, char key2)
            where T : beeScripts.Param
        {
            return param.ParamStep;
        }

        internal static void SetSupportResistanceZones<T>(T parameters, bool value, int key1, char key2)
            where T : StockChartDX.CandlesImbalanceParameters
        {
            parameters.ShowSupportResistanceZones = value;
        }

        internal static void ClearChartDrawings<T>(T chart, char key1, int key2)
            where T : StockChartDX.StockChartControl
        {
            chart.ClearDrawings();
        }

        internal static bool AreColorsDifferent(unvell.D2DLib.D2DColor first, unvell.D2DLib.D2DColor second, char key1, int key2)
        {
            // Relies on D2DColor's inequality operator to decide whether the two colors differ.
            return first != second;
        }

        internal static void SetItemVisible<T>(T item, bool visible, int key1, char key2)
            where T : ToolStripItem
        {
            item.Visible = visible;
        }

        internal static bool HasOpenBacktestPosition<T>(T settings, short key1, short key2)
            where T : miraFen.ChartStrategySettings
        {
            return settings.HasBacktestOpenPosition;
        }

        internal static void SetLabelScaleOffset<T>(T layout, float offset, int key1, char key2)
            where T : DevComponents.Instrumentation.LabelLayout
        {
            layout.ScaleOffset = offset;
        }

        internal static void SetRibbonCaptionVisible<T>(T ribbon, bool visible, short key1, short key2)
            where T : RibbonControl
        {
            ribbon.CaptionVisible = visible;
        }
    }
}

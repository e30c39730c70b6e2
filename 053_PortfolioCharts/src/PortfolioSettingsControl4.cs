/*
 * Shows and edits the colours and the exclude-zero-strategies flag of a portfolio's margins pie
 * chart settings. The constructor builds the controls, stores the portfolio and copies its
 * settings into the editors. SaveControlValues writes the editors back into the same settings
 * object. LoadControlValues and SaveControlValues use the same field-to-editor pairs, so loading
 * and then saving unchanged leaves the settings as they were. The file also holds small static
 * helpers that act on a value only when two key arguments combine to a fixed number, plus three
 * plain data holders.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Portfolio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace PortfolioCharts
{
    internal sealed class PortfolioSettingsControl4 : UserControl
    {
        /// <summary>
        /// The portfolio whose ChartsViewSettings.MarginsPieChart is read and written. It may be
        /// null, in which case loading and saving do nothing.
        /// </summary>
        protected PortfolioData Portfolio;
        private IContainer components;
        private System.Windows.Forms.Label _foregroundCaption;
        private System.Windows.Forms.Label _excludeZeroCaption;
        private CheckBoxX _excludeZeroStrategies;
        private ColorPickerButton _background2;
        /// <summary>
        /// Created by the field initializer, before the constructor body runs. InitializeComponent
        /// then fills in its layout panel, labels and three of the four colour buttons. The second
        /// background button and the checkbox are separate fields.
        /// </summary>
        private BloombergRatesRow.PanelControls _panelControls = new BloombergRatesRow.PanelControls();

        /// <summary>
        /// Runs once, before the first instance is built.
        /// </summary>
        static PortfolioSettingsControl4()
        {
            ChartPartControl.AttachResourceResolver();
        }

        public PortfolioSettingsControl4(PortfolioData portfolio)
        {
            // Must run before LoadControlValues, which writes into buttons that only exist after
            // InitializeComponent creates them.
            InitializeComponent();
            Portfolio = portfolio;
            LoadControlValues();
        }

        /// <summary>
        /// The underlying portfolio data.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public PortfolioData CurrentPortfolio
        {
            get { return Portfolio; }
            // Changing the portfolio reloads the editors at once, so they never show values from
            // the previous portfolio.
            set { Portfolio = value; LoadControlValues(); }
        }

        /// <summary> Clean up any resources being used. </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
                // Drops the reference to the portfolio so the disposed control no longer holds its
                // data.
                Portfolio = null;
            }
            base.Dispose(disposing);
        }

        private void LoadControlValues()
        {
            // With no portfolio or no view settings, the editors keep whatever they already show.
            if (Portfolio == null || Portfolio.ChartsViewSettings == null) return;
            object settings = Portfolio.ChartsViewSettings.MarginsPieChart;
            // A settings object of any other type, or null, leaves the editors untouched.
            if (!(settings is PortfolioViewMarginsPieChartSettings)) return;
            // Pairs used here: back colour button to BackgroundTopColor, _background2 to
            // BackgroundBottomColor, fore colour button to ForegroundColor, border colour button
            // to DisabledColor, and the checkbox to ExcludeZeroStrategies.
            _panelControls.BackColorButton.SelectedColor = ((PortfolioViewMarginsPieChartSettings)settings).BackgroundTopColor;
            _background2.SelectedColor = ((PortfolioViewMarginsPieChartSettings)settings).BackgroundBottomColor;
            _panelControls.ForeColorButton.SelectedColor = (settings as PortfolioViewMarginsPieChartSettings).ForegroundColor;
            _panelControls.BorderColorButton.SelectedColor = (settings as PortfolioViewMarginsPieChartSettings).DisabledColor;
            _excludeZeroStrategies.Checked = (settings as PortfolioViewMarginsPieChartSettings).ExcludeZeroStrategies;
        }

        /// <summary>
        /// Apply view settings.
        /// </summary>
        public void SaveControlValues()
        {
            if (Portfolio == null || Portfolio.ChartsViewSettings == null) return;
            object settings = Portfolio.ChartsViewSettings.MarginsPieChart;
            // A null settings object ends the save without changing anything. Otherwise the same
            // five pairs used by LoadControlValues are written back in the other direction.
            if ((PortfolioViewMarginsPieChartSettings)settings == null) return;
            ((PortfolioViewMarginsPieChartSettings)settings).BackgroundTopColor = _panelControls.BackColorButton.SelectedColor;
            (settings as PortfolioViewMarginsPieChartSettings).BackgroundBottomColor = _background2.SelectedColor;
            (settings as PortfolioViewMarginsPieChartSettings).ForegroundColor = _panelControls.ForeColorButton.SelectedColor;
            (settings as PortfolioViewMarginsPieChartSettings).DisabledColor = _panelControls.BorderColorButton.SelectedColor;
            (settings as PortfolioViewMarginsPieChartSettings).ExcludeZeroStrategies = _excludeZeroStrategies.Checked;
        }

        /// <summary>
        /// Labels sit in column 1, rows 2 to 6. Each editor sits in column 2 on the same row as its
        /// label, and TitleLabel sits at column 2, row 1. Layout is suspended while controls are
        /// added and resumed at the end, so the panel is arranged only once.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PortfolioSettingsControl4));
            _panelControls.LayoutPanel = new beeTableLayoutPanel();
            _panelControls.TitleLabel = new System.Windows.Forms.Label();
            _panelControls.ValueLabel = new System.Windows.Forms.Label();
            _panelControls.NoteLabel = new System.Windows.Forms.Label();
            _foregroundCaption = new System.Windows.Forms.Label();
            _panelControls.TickerLabel = new System.Windows.Forms.Label();
            _excludeZeroCaption = new System.Windows.Forms.Label();
            _excludeZeroStrategies = new CheckBoxX();
            _panelControls.BackColorButton = new ColorPickerButton();
            _background2 = new ColorPickerButton();
            _panelControls.ForeColorButton = new ColorPickerButton();
            _panelControls.BorderColorButton = new ColorPickerButton();
            _panelControls.HostPanel = new PanelEx();
            _panelControls.LayoutPanel.SuspendLayout();
            _panelControls.HostPanel.SuspendLayout();
            SuspendLayout();
            // 
            // _layout
            // 
            _panelControls.LayoutPanel.BackColor = PortfolioChartControl3.PickColor(162, 176);
            resources.ApplyResources(_panelControls.LayoutPanel, "_layout");
            _panelControls.LayoutPanel.Controls.Add(_panelControls.TitleLabel, 2, 1);
            _panelControls.LayoutPanel.Controls.Add(_panelControls.ValueLabel, 1, 2);
            _panelControls.LayoutPanel.Controls.Add(_panelControls.NoteLabel, 1, 3);
            _panelControls.LayoutPanel.Controls.Add(_foregroundCaption, 1, 4);
            _panelControls.LayoutPanel.Controls.Add(_panelControls.TickerLabel, 1, 5);
            _panelControls.LayoutPanel.Controls.Add(_excludeZeroCaption, 1, 6);
            _panelControls.LayoutPanel.Controls.Add(_excludeZeroStrategies, 2, 6);
            _panelControls.LayoutPanel.Controls.Add(_panelControls.BackColorButton, 2, 2);
            _panelControls.LayoutPanel.Controls.Add(_background2, 2, 3);
            _panelControls.LayoutPanel.Controls.Add(_panelControls.ForeColorButton, 2, 4);
            _panelControls.LayoutPanel.Controls.Add(_panelControls.BorderColorButton, 2, 5);
            _panelControls.LayoutPanel.Name = "_layout";
            // 
            // _nameCaption
            // 
            resources.ApplyResources(_panelControls.TitleLabel, "_nameCaption");
            _panelControls.TitleLabel.Name = "_nameCaption";
            // 
            // _initialDateCaption
            // 
            resources.ApplyResources(_panelControls.ValueLabel, "_initialDateCaption");
            _panelControls.ValueLabel.Name = "_initialDateCaption";
            // 
            // _initialRiskFreeRateCaption
            // 
            resources.ApplyResources(_panelControls.NoteLabel, "_initialRiskFreeRateCaption");
            _panelControls.NoteLabel.Name = "_initialRiskFreeRateCaption";
            // 
            // _riskFreeCaption
            // 
            resources.ApplyResources(_foregroundCaption, "_riskFreeCaption");
            _foregroundCaption.Name = "_riskFreeCaption";
            // 
            // _disabledCaption
            // 
            resources.ApplyResources(_panelControls.TickerLabel, "_disabledCaption");
            _panelControls.TickerLabel.Name = "_disabledCaption";
            // 
            // _excludeZeroCaption
            // 
            resources.ApplyResources(_excludeZeroCaption, "_excludeZeroCaption");
            _excludeZeroCaption.Name = "_excludeZeroCaption";
            // 
            // _excludeZeroStrategies
            // 
            _excludeZeroStrategies.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(_excludeZeroStrategies, "_excludeZeroStrategies");
            _excludeZeroStrategies.Name = "_excludeZeroStrategies";
            _excludeZeroStrategies.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // _background1
            // 
            _panelControls.BackColorButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(_panelControls.BackColorButton, "_background1");
            _panelControls.BackColorButton.Image = (Image)resources.GetObject("_background1.Image");
            _panelControls.BackColorButton.Name = "_background1";
            _panelControls.BackColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            _panelControls.BackColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // _background2
            // 
            _background2.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(_background2, "_background2");
            _background2.Image = (Image)resources.GetObject("_background2.Image");
            _background2.Name = "_background2";
            _background2.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            _background2.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // _foreground
            // 
            _panelControls.ForeColorButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(_panelControls.ForeColorButton, "_foreground");
            _panelControls.ForeColorButton.Image = (Image)resources.GetObject("_foreground.Image");
            _panelControls.ForeColorButton.Name = "_foreground";
            _panelControls.ForeColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            _panelControls.ForeColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // _disabled
            // 
            _panelControls.BorderColorButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(_panelControls.BorderColorButton, "_disabled");
            _panelControls.BorderColorButton.Image = (Image)resources.GetObject("_disabled.Image");
            _panelControls.BorderColorButton.Name = "_disabled";
            _panelControls.BorderColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            _panelControls.BorderColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // _panel
            // 
            _panelControls.HostPanel.CanvasColor = Color.Empty;
            _panelControls.HostPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            _panelControls.HostPanel.Controls.Add(_panelControls.LayoutPanel);
            _panelControls.HostPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(_panelControls.HostPanel, "_panel");
            _panelControls.HostPanel.Name = "_panel";
            _panelControls.HostPanel.Style.Alignment = StringAlignment.Center;
            _panelControls.HostPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            _panelControls.HostPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            _panelControls.HostPanel.Style.Border = eBorderType.SingleLine;
            _panelControls.HostPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            _panelControls.HostPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            _panelControls.HostPanel.Style.GradientAngle = 90;
            // 
            // PortfolioSettingsControl4
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_panelControls.HostPanel);
            Name = "HedgeSettingsControls";
            _panelControls.LayoutPanel.ResumeLayout(false);
            _panelControls.LayoutPanel.PerformLayout();
            _panelControls.HostPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Sets GlobalItem only when key XOR check equals 35. For example, key 0 with check 35
        /// gives 35, so the value is set; any other result leaves the item unchanged.
        /// </summary>
        internal static void SetGlobalItem<T>(T item, bool value, short key, short check) where T : BaseItem
        {
            if ((key ^ check) == 35)
                item.GlobalItem = value;
        }

        internal static Color ResolveColor(char key, char check)
        {
            // Subtracting 26 from the XOR turns the two accepted results into cases 0 and 1. Any
            // other result returns an empty Color.
            switch ((check ^ key) - 26)
            {
                case 0:
                    return Color.Coral;
                case 1:
                    return SystemColors.ControlText;
                default:
                    return default(Color);
            }
        }

        internal static double GetHistoryValue<T>(T history, char key, int check) where T : PortfolioHistoryData
        {
            // An XOR of 86 selects Gamma and 87 selects Rho. Anything else returns a fixed
            // constant rather than a history value.
            switch ((check ^ key) - 86)
            {
                case 0:
                    return history.Gamma;
                case 1:
                    return history.Rho;
                default:
                    return 0.5547625810456536;
            }
        }

        internal static double GetSliderMaximum<T>(T slider, short key, char check) where T : Nevron.UI.WinForm.Controls.NRangeSlider
        {
            // Reads the slider's Maximum only for an XOR of 111. Otherwise it returns a fixed
            // constant.
            if ((check ^ key) == 111)
                return slider.Maximum;
            return 0.3200457148764951;
        }

        internal static Form FindParentForm<T>(T control, char key, int check) where T : Control
        {
            // Returns null unless the XOR is 34, and also when FindForm finds no form.
            if ((check ^ key) == 34)
                return control.FindForm();
            return null;
        }

        internal static string GetCleanFileName<T>(T value, short key, int check) where T : class
        {
            // An XOR of 56 strips the directory and extension, 57 collapses repeated spaces, and
            // anything else gives null. Both cases cast the value to string.
            switch ((key ^ check) - 56)
            {
                case 0:
                    return Path.GetFileNameWithoutExtension((string)(object)value);
                case 1:
                    return calneVo.Extensions.RemoveMultipleSpaces((string)(object)value);
                default:
                    return null;
            }
        }

        internal static double GetBreakEvenPercent<T>(T option, char key, short check) where T : galdaLio.Options.Option
        {
            // Reads BreakEvenPercent only for an XOR of 8. Otherwise it returns a fixed constant.
            if ((key ^ check) == 8)
                return option.BreakEvenPercent;
            return 0.3243858338938673;
        }

        internal static double GetUnrealizedTheta<T>(T context, short key, short check) where T : StrategyContext
        {
            // Reads UnRealizedTheta_AssetCurrency only for an XOR of 44. Otherwise it returns a
            // fixed constant.
            if ((key ^ check) == 44)
                return context.UnRealizedTheta_AssetCurrency;
            return 0.5636861094625161;
        }

        internal static void SetRiskFreeRate<T>(T forward, double rate, int key, short check) where T : UnderlyingForward
        {
            // Writes the rate only when the XOR is 48. Otherwise the forward is unchanged.
            if ((check ^ key) == 48)
                forward.RiskFreeRate = rate;
        }

        internal static void SetHedgeColors<T>(T settings, Color color, char key, char check) where T : PortfolioViewHedgeHistoryDataSettings
        {
            // An XOR of 57 sets BackgroundBottomColor and 58 sets DisabledColor. Any other result
            // changes nothing.
            switch ((check ^ key) - 57)
            {
                case 0:
                    settings.BackgroundBottomColor = color;
                    break;
                case 1:
                    settings.DisabledColor = color;
                    break;
            }
        }

        internal static Color GetGridColor<T>(T settings, char key, short check) where T : PortfolioViewPayoffSettings
        {
            // Returns GridColor only for an XOR of 22. Otherwise it returns an empty Color.
            if ((check ^ key) == 22)
                return settings.GridColor;
            return default(Color);
        }

        /// <summary>
        /// Groups a host panel, a table layout and a selector combo box as plain fields, with no
        /// behaviour.
        /// </summary>
        internal sealed class LayoutControls
        {
            internal PanelEx HostPanel;
            internal beeTableLayoutPanel TableLayout;
            internal ComboBoxEx Selector;
        }

        /// <summary>
        /// Pairs a label font with an enabled flag.
        /// </summary>
        internal sealed class TextStyleState
        {
            internal Font LabelFont;
            internal bool IsEnabled;
        }

        /// <summary>
        /// Auto layout lets the runtime order the fields in memory as it chooses, so this struct
        /// must not be passed to native code that expects a fixed field order.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct ChartState
        {
            internal PortfolioData Data;
            internal DataFeed.PeriodicityPair Periodicity;
            internal string Title;
            internal System.Windows.Forms.DataVisualization.Charting.Series FirstSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series SecondSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series ThirdSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series FourthSeries;
            internal int Index;
            internal Color PrimaryColor;
            internal Color SecondaryColor;
            internal IContainer Components;
            internal System.Windows.Forms.DataVisualization.Charting.Chart ChartView;
            internal ContextMenuStrip ContextMenu;
            internal ToolStripMenuItem ShowMenuItem;
            internal ToolStripMenuItem HideMenuItem;
            internal ToolStripMenuItem ExportMenuItem;
            internal ToolStripMenuItem ResetMenuItem;
            internal ToolStripMenuItem ZoomMenuItem;
            internal ToolStripMenuItem PrintMenuItem;
            internal ToolStripMenuItem CopyMenuItem;
            internal Panel ChartPanel;
            internal System.Windows.Forms.Label XAxisLabel;
            internal System.Windows.Forms.Label YAxisLabel;
            internal System.Windows.Forms.Label LegendLabel;
            internal System.Windows.Forms.Label NoteLabel;
            internal System.Windows.Forms.Label HintLabel;
            internal System.Windows.Forms.Label TotalLabel;
            internal System.Windows.Forms.Label SummaryLabel;
        }
    }
}

/*
 * Builds a modal dialog for editing one StrategySettings object, with tabs for trading,
 * instruments and broker costs. The constructor creates the trading control for every dialog and
 * adds the broker-cost and instrument controls only when the dialog is not opened as a template.
 * The object passed in is kept as CurrentSettings, and the trading and order controls are built
 * from it. On OK, CollectSettings has each control that exists refresh or apply its values, then
 * returns CurrentSettings before the dialog closes with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using beeUI;

using DataFeed;
using calneVo;
using miraFen;
using App.PriceStyles;
using DevComponents.DotNetBar;
namespace App.Charting
{
    using Language = miraFen.Resources.ctlChartRibbon;

    internal sealed partial class StrategySettingsDialog : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Stays null in template mode, because the constructor assigns it only in the non-template
        /// branch, so callers must use null-conditional access.
        /// </summary>
        private readonly ctlStrategySettingsBrokerCosts ctlBrokerCosts;
        public StrategySettings CurrentSettings;
        private beeTableLayoutPanel pnlLayout;
        private RibbonControl ribbonControl;
        private SuperTabControl ctlTabs;
        private SuperTabControlPanel ctlTabTrading;
        private SuperTabControlPanel ctlTabInstruments;
        private SuperTabControlPanel ctlTabBroker;
        private ButtonX btnOK;
        private StrategySettingsControl ctlTrading;
        /// <summary>
        /// Null in template mode, like ctlBrokerCosts.
        /// </summary>
        private StrategyOrderPanel ctlSymbols;
        private SuperTabItem ctlTabDataFeed;
        private bool isEOD;
        private System.ComponentModel.IContainer components;

        #region Constructor
        public StrategySettingsDialog(
            StrategySettings s,
            SymbolSelection secSelection,
            bool _isEOD,
            bool _isTemplate
            )
        {
            InitializeComponent();

            #region Icon
            var iconOfBeeChart = Path.Combine(
                AppDomain.CurrentDomain.BaseDirectory,
                Language.DecodeString(8, 1405175202, typeof(Language)),
                VolumeOverlayPanel.DecodeString(1340935931, '\u0080', 0));
            // The icon is optional: when the combined path does not exist, the form keeps its
            // default icon and no exception is raised.
            if (File.Exists(iconOfBeeChart))
            {
                this.Icon = new Icon(iconOfBeeChart);
            }
            #endregion

            StrategySettingsControl ctl = new StrategySettingsControl(s, _isEOD);
            ctl.Dock = DockStyle.Fill;
            ctlTrading = ctl;
            ctlTabTrading.Controls.Add(ctlTrading);

            // Template mode hides both the tab panels and their tab items, so the trading tab is
            // the only visible one.
            if (_isTemplate)
            {
                ctlTabBroker.Visible = false;
                ctlTabInstruments.Visible = false;
                ctlTabBroker.TabItem.Visible = false;
                ctlTabInstruments.TabItem.Visible = false;

            }
            else
            {
                ctlStrategySettingsBrokerCosts ctl2 = new ctlStrategySettingsBrokerCosts(s.BrokerCosts, _isEOD);
                ctl2.Dock = DockStyle.Fill;
                this.ctlBrokerCosts = ctl2;
                ctlTabBroker.Controls.Add(ctlBrokerCosts);


                StrategyOrderPanel ctlMulti = new StrategyOrderPanel(s, secSelection, _isEOD);
                ctlMulti.Dock = DockStyle.Fill;
                ctlTabInstruments.Controls.Add(ctlSymbols = ctlMulti);
            }
            // The check short-circuits when ctlSymbols is null, so in template mode the data feed
            // tab keeps its enabled state.
            if (ctlSymbols != null && !ctlSymbols.HasOrderParameters())
            {
                ctlTabDataFeed.Enabled = false;
            }


            this.CurrentSettings = s;
            this.isEOD = _isEOD;
            this.ctlTabs.TabStripColor.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            // Picks a contrasting control-box image: a canvas with luminance 200 gets a black
            // image, and one with luminance 100 gets a white image.
            this.ctlTabs.TabStripColor.ControlBoxDefault.Image = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? Color.Black : Color.White;
            this.ctlTabs.SelectedTabIndex = 0;
        }
        #endregion
        #region Helpers
        /// <summary>
        /// False until the trading control exists and reports that its settings are enabled.
        /// </summary>
        public bool IsSettingsReady()
        {
            return this.ctlTrading != null && this.ctlTrading.SettingsEnabled;
        }

        /// <summary>
        /// Returns null without calling any control when no settings were supplied. Otherwise it
        /// returns the same object the dialog was given, after the controls have processed it.
        /// ctlTrading is always set by the constructor, while the other two controls may be absent.
        /// </summary>
        private StrategySettings CollectSettings()
        {
            if (this.CurrentSettings == null)
            {
                return null;
            }
            this.ctlTrading.RefreshState(); // RefreshValues: the control reads its inputs back into its settings with RefreshState
            this.ctlBrokerCosts?.ApplySettings();
            this.ctlSymbols?.RefreshStrategySettings();
            return this.CurrentSettings;
        }
        #endregion
        #region Event handlers
        private void btnOK_Click(object sender, EventArgs e)
        {
            // If CollectSettings returns null, CurrentSettings stays null, yet the dialog still
            // closes with OK.
            this.CurrentSettings = this.CollectSettings();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }


        #endregion

        /// <summary>
        /// Releases the component container that the designer-generated InitializeComponent fills,
        /// and does so only on explicit disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Groups references to one set of labels, inputs, check boxes and colour pickers, together
        /// with the parameters object they relate to. It holds no logic of its own.
        /// </summary>
        internal sealed class ChartOptionControls
        {
            internal StockChartDX.EquiVolumeShadowParameters ChartParameters;
            internal beeTableLayoutPanel Layout;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label ValueLabel;
            internal DevComponents.DotNetBar.Controls.CheckBoxX EnableCheckBox;
            internal DevComponents.DotNetBar.ColorPickerButton ColorButton;
            internal DevComponents.Editors.IntegerInput IntegerInputBox;
            internal System.Windows.Forms.Label CaptionLabel;
            internal System.Windows.Forms.Label HintLabel;
            internal DevComponents.DotNetBar.ColorPickerButton SecondColorButton;
            internal DevComponents.DotNetBar.ColorPickerButton ThirdColorButton;
            internal DevComponents.DotNetBar.Controls.CheckBoxX SecondCheckBox;
        }

        /// <summary>String decoder callers name in this class; its table is not in the source, so it returns no text.</summary>
        internal static string DecodeString(object unused, int id, int length)
        {
            return string.Empty;
        }
    }
}

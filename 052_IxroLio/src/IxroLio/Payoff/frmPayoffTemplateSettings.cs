using System;
using System.IO;
using galdaLio;
using galdaLio.Strategies;
using calneVo;
using beeUI;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using zalneBex;
using System.Linq;
using System.Collections.Generic;

namespace IxroLio.Payoff.Forms
{
    /// <summary>
    /// Form allowing define payoff template to be used in calculating payoff chart
    /// </summary>
    public partial class frmPayoffTemplateSettings : DevComponents.DotNetBar.Metro.MetroForm, IFrm
    {
        /// <summary>
        /// Strategy whose payoff template settings are displayed and applied
        /// </summary>
        protected StrategyContext m_strategy;
        /// <summary>
        /// Form used to set payoff chart template.
        /// </summary>
        /// <param name="strategy">Stratetegy with data required to create the chart. May be null</param>
        public frmPayoffTemplateSettings(StrategyContext strategy)
        {
            InitializeComponent();
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "Payoff.ico");
            // The icon is optional, and a missing file leaves the default icon.
            if (File.Exists(iconPath))
                this.Icon = new Icon(iconPath);
            // The tab strip is painted with the current Metro canvas color so it blends with the
            // form.
            tabsSettings.TabStripColor.Background.Colors = new Color[] { DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor };
            // A light canvas (luminance above 127) gets a black control-box glyph, and a dark one
            // gets white, so the glyph stays visible.
            tabsSettings.TabStripColor.ControlBoxDefault.Image =
                DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ?
            Color.Black : Color.White;
            tabGlobalSettings.TabStripColor.Background.Colors = new Color[] { DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor };
            tabGlobalSettings.TabStripColor.ControlBoxDefault.Image =
                DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ?
            Color.Black : Color.White;
        
            // The first tab in both strips is selected, whatever tab order the user reordered to
            // earlier.
            tabsSettings.SelectedTabIndex = 0;
            tabGlobalSettings.SelectedTabIndex = 0;
            // Hiding the tab does not exclude its panel. Open interest settings are still
            // displayed and applied for every user.
            TabItemAdmin.Visible = calneVo.UserInfo.Admin;
            m_strategy = strategy;
            if (m_strategy != null)
                DisplaySettings(m_strategy, m_strategy.PayoffTemplate,
                    m_strategy.Settings?.HistoryDataSettings ?? new galdaLio.Portfolio.PortfolioViewHistoryDataSettings());
            else
                buttonOK.Enabled = false;
        }
		/// <summary>
		/// Displays current payoff chart template settings
		/// </summary>
		/// <param name="template">Template to display</param>
		public void DisplaySettings(StrategyContext strategy, PayoffChartTemplate template, galdaLio.Portfolio.PortfolioViewHistoryDataSettings history)
		{
			xHistoryRiskRewardSettings.DisplaySettings(strategy, template, history);
			payoffDetailsSettings.DisplaySettings(strategy, template, history);
			frmLineSettings1.DisplaySettings(strategy, template, history);
			frmLineSettings2.DisplaySettings(strategy, template, history);
			comparisonPayoffSettings.DisplaySettings(strategy, template, history);
			tabPortfolioHistoryDataSettings.DisplaySettings(strategy, template, history);
			panelPayoffTemplateOpenInterest.DisplaySettings(strategy, template, history);
		}
        /// <summary>
        /// Applies current template settings to the chart supplied.
        /// </summary>
        /// <param name="strategy">Strategy that will use settings (for display only)</param>
        /// <param name="template">Payoff template to which settings will be applied.</param>
        /// <param name="history">Portfolio history data settings to be applied</param>
        /// <returns>true on success; false otherwise</returns>
        public bool ApplySettings(StrategyContext strategy, PayoffChartTemplate template, galdaLio.Portfolio.PortfolioViewHistoryDataSettings history)
        {
			// Panels are applied in this order and the loop stops at the first failure, so panels
			// earlier in the list may already have written into the template when false is
			// returned.
			var framesets = new List<IFrm>() { xHistoryRiskRewardSettings, payoffDetailsSettings, frmLineSettings1, frmLineSettings2, comparisonPayoffSettings,
				tabPortfolioHistoryDataSettings, panelPayoffTemplateOpenInterest };

			foreach (var fs in framesets)
			{
				// A missing panel counts as a failure rather than being skipped.
				if (fs == null)
				{
					Logger.Iceberg.Error("Payoff template settings frame is not available");
					return false;
				}
                if (!fs.ApplySettings(strategy, template, history))
				{
					Logger.Iceberg.Error("Error applying payoff template settings");
					return false;
				}
			}
			return true;
		}

        void buttonOK_Click(object sender, EventArgs e)
        {
            // OK is disabled when there is no strategy, and this check keeps the handler from
            // applying settings to a null template.
            if (m_strategy == null)
            {
                Logger.Iceberg.Error("Payoff chart settings cannot be applied without a strategy");
                return;
            }
            // If the strategy has no history settings, or they are of another type, a fresh
            // default object is used. Panel changes to it are then not held by the strategy.
            galdaLio.Portfolio.PortfolioViewHistoryDataSettings hssettings =
                m_strategy.Settings?.HistoryDataSettings
                ?? new galdaLio.Portfolio.PortfolioViewHistoryDataSettings();
            if (ApplySettings(m_strategy, m_strategy.PayoffTemplate, hssettings))
            {
                // The dialog closes with OK only when every panel applied. On failure it stays
                // open so the user can correct the values or cancel.
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            else
                Logger.Iceberg.Error("Application of payoff activity chart settings failed");
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            var strategyInfo = new PayoffChartTemplate();
            var historyInfo = new galdaLio.Portfolio.PortfolioViewHistoryDataSettings();
            // Reset only loads defaults into the panels. Nothing reaches the strategy until OK
            // applies the panel values. m_strategy may be null here, because the reset button
            // stays enabled.
            DisplaySettings(m_strategy, strategyInfo, historyInfo);
        }

        private void OnFormShown(object sender, EventArgs e)
        {
            //at this point size has been modified from what we set in desigenr
            // so apply design time size settings
            var width = Math.Max(500, this.Size.Width);
            // Each dimension is raised to at least 500 by 690 and never shrunk. For example,
            // 480x720 becomes 500x720.
            var height = Math.Max(690, this.Size.Height);
            Size = new Size(width, height);
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
    }
}

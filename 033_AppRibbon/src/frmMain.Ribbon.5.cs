/*
 * Part of the main ribbon form. It holds references to small holder objects that group ribbon tabs
 * with their buttons and combo boxes, plus ribbon event handlers. Most handlers first call
 * frmAccountsDetails.HasPermission and only then open a panel, tab or docked control. The search
 * handlers hide the sessionState grid and move focus to searchBox; one of them routes this work
 * through InvokeOnControl with this form. Two nested holders, ChartPanel6 and ToolbarPanel, copy
 * option states read from a chart onto the check state of their buttons.
 */
using System;
using System.Windows.Forms;

using AxSTOCKCHARTXLib;
using calneVo;
using beeChart;
using miraFen;
using brameDor.Resources.Forms.Ribbon;
using DevComponents.DotNetBar;
using IxroLio.Tools;
using StockChartDX;
using Timer = System.Threading.Timer;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal MainRibbonForm.ChartPanel5 chartPanel;

        internal MainRibbonForm.OrderPanel TabHolder;

        internal MainRibbonForm.ToolbarPanel ToolbarView;

        internal MainRibbonForm.SidePanel AlertPanel;

        internal MainRibbonForm.TradesPanel StrategyRibbon;

        internal MainRibbonForm.CostImageHolder ChartSettings;

        internal MainRibbonForm.AlertsPanel ChartPanel2;

        /// <summary>
        /// Static, so one value is shared by every instance of the form.
        /// </summary>
        private static string lastStatusText;

        private Timer refreshTimer2;

        internal MainRibbonForm.ThemeState GridHost;

        private BacktestGridView sessionState;

        private string statusText;

        private TextBoxItem searchBox;

        private void CheckOldFileFormat(object sender, EventArgs e)
        {
            // The panel opens if either check passes, Write or MultipleInstances, so a user with
            // only one of them still gets it.
            if (global::brameDor.frmAccountsDetails.HasPermission(UserPermissions.Write, '\u00A9', 184)
                || global::brameDor.frmAccountsDetails.HasPermission(UserPermissions.MultipleInstances, '\u0190', 385))
            {
                this.OpenMarketStrategyPanel();
            }
        }

        private void RefreshRibbonState(object sender, EventArgs e)
        {
            // Calls OpenAccountPage with this form as sender and EventArgs.Empty, so the original
            // sender and event args are not passed on.
            this.OpenAccountPage(this, EventArgs.Empty);
        }

        private void ApplyIcebergAnalysisAccess(object sender, EventArgs e)
        {
            if (global::brameDor.frmAccountsDetails.HasPermission(UserPermissions.Trade, '\u00F7', 230))
                this.LoadCointegrationResults();
        }

        private void ApplyStrategyAccess(object sender, EventArgs e)
        {
            if (global::brameDor.frmAccountsDetails.HasPermission(UserPermissions.Write, '\u015F', 334))
                this.OpenPortfolioTab();
        }

        private void ShowStartupPanel(object sender, EventArgs e)
        {
            if (global::brameDor.frmAccountsDetails.HasPermission(UserPermissions.Write, ';', 879))
                this.CreateStrategyControl(true);
        }

        private void ApplyAccountAccess(object sender, EventArgs e)
        {
            if (global::brameDor.frmAccountsDetails.HasPermission(UserPermissions.Write, '\u0197', 390))
                this.BuildIvCompareTab();
        }

        private void ToggleRibbonVisibility(object sender, EventArgs e)
        {
            if (global::brameDor.frmAccountsDetails.HasPermission(UserPermissions.Write, '\u00A3', 178))
                this.BuildEvaluatorPanel(null, null, null);
        }

        private void AddMontecarloPanel(object sender, EventArgs e)
        {
            // Returning early means no Montecarlo control is built at all without the permission.
            if (!global::brameDor.frmAccountsDetails.HasPermission(UserPermissions.Write, '\u0085', 148))
                return;

            ctlMontecarlo montecarlo = new ctlMontecarlo();
            // Docking is set to Fill before the control is wrapped, so it fills the dock item it
            // is placed in.
            global::brameDor.frmCalcoliRapidiCommissioni.SetDock<Control>(montecarlo, DockStyle.Fill, '\u03EF', 989);
            // Opened in the document area, with Guid.Empty as the identifier passed to
            // CreateDockItem.
            this.CreateDockItem(montecarlo, RibbonNew.GetMontecarloTitle(), MainRibbonForm.DockSide.Document, Guid.Empty);
        }

        private void ClearSearchText(object sender, EventArgs e)
        {
            // The sessionState grid is hidden first, whether or not the search box can take focus.
            RibbonIcebergStrategyVolatilityCone.SetVisible<Control>(this.sessionState, false, 95, 'W');
            // Focus is given only when the search box is visible.
            if (IcebergSettingsPanel.IsVisible<BaseItem>(this.searchBox, '\u0100', 381))
                this.searchBox.Focus();
            // The text is cleared even when the box was not visible and so got no focus.
            this.searchBox.Text = string.Empty;
        }

        /// <summary>
        /// Does the same as ClearSearchText but leaves the typed text in place.
        /// </summary>
        private void FocusSearchBox(object sender, EventArgs e)
        {
            RibbonIcebergStrategyVolatilityCone.SetVisible<Control>(this.sessionState, false, 373, '\u017D');
            if (IcebergSettingsPanel.IsVisible<BaseItem>(this.searchBox, '\u02BA', 711))
                this.searchBox.Focus();
        }

        private void InvokeRefreshOnUi(object sender, EventArgs e)
        {
            // RefreshSearchItem is wrapped in a MethodInvoker and handed to InvokeOnControl with
            // this form as the control.
            RibbonIcebergVolatilityFinder.InvokeOnControl<Control, Delegate>(this, new MethodInvoker(this.RefreshSearchItem), 231, '\u00B9');
        }

        /// <summary>
        /// Same hide-and-focus steps as FocusSearchBox, reached through InvokeRefreshOnUi.
        /// </summary>
        private void RefreshSearchItem()
        {
            RibbonIcebergStrategyVolatilityCone.SetVisible<Control>(this.sessionState, false, 666, '\u0292');
            if (IcebergSettingsPanel.IsVisible<BaseItem>(this.searchBox, '\u0279', 516))
                this.searchBox.Focus();
        }

        internal sealed class ChartPanel5
        {
            public RibbonTabItem Tab;

            public ButtonItem Button;
        }

        internal sealed class OrderPanel
        {
            public RibbonTabItem Tab;
        }

        /// <summary>
        /// Groups a ribbon tab with its chart buttons; UpdateChartItems refreshes their checked
        /// state from a chart.
        /// </summary>
        internal sealed class ChartPanel6
        {
            public RibbonTabItem Tab;

            public ButtonItem ToolButton;

            public ButtonItem CrosshairButton;

            public ButtonItem OptionButton;

            public void UpdateChartItems(ctlChart chart)
            {
                // A null chart or a chart without StockChartX1 leaves every button as it was.
                if (chart == null || chart.StockChartX1 == null)
                    return;

                // Each button may be null, and a null button is skipped rather than failing the
                // update.
                if (this.OptionButton != null)
                    RibbonIcebergStrategyVolatilityIndex.SetChecked(this.OptionButton, RibbonIcebergStrategyGridAnalysis.ReadChartOption<ctlChart>(chart, '\u00AC', '\u00FE'), '\u039B', 913);

                if (this.CrosshairButton != null)
                    this.CrosshairButton.Checked = StockChartControl.HasCrossHairs;
            }
        }

        internal sealed class ToolbarPanel
        {
            public RibbonTabItem Tab;

            public ButtonItem SingleAssetButton;

            public ButtonItem ExtraButton;

            public ButtonItem StockChartButton;

            public ButtonItem ChartFlagButton;

            public ButtonItem ChartGroupButton;

            public ButtonItem TweetTradesButton;

            public ButtonItem TemplateButton;

            public ButtonItem PreviewButton;

            /// <summary>
            /// Syncs each button that is present with the matching option of the given chart, and
            /// enables ChartGroupButton only when a group is selected.
            /// </summary>
            public void UpdateChartOptionItems(ctlChart2 chart)
            {
                if (chart == null || chart.StockChartX1 == null)
                    return;

                // The is check is false when the source is null or any other kind, so the button
                // is set only for a single-asset chart source.
                if (this.SingleAssetButton != null)
                    RibbonIcebergStrategyVolatilityIndex.SetItemState(this.SingleAssetButton, RibbonIcebergStrategyVolatilitySkew.GetChartSource<ctlChart2>(chart, 34, 50) is DataFeed.ChartSources.SingleAsset, 110, 124);

                if (this.ChartFlagButton != null)
                    RibbonIcebergStrategyVolatilityIndex.SetChecked(this.ChartFlagButton, RibbonOverSpreadWatchlist.ReadChartFlag<ctlChart2>(chart, 998, '\u03E7'), '\u032D', 807);

                if (this.StockChartButton != null)
                    RibbonIcebergStrategyVolatilityIndex.SetChecked(this.StockChartButton, RibbonIcebergStrategyMontecarlo.ReadStockChartOption<AxStockChartX>(chart.StockChartX1, '\u0274', 620), 't', 126);

                if (this.TweetTradesButton != null)
                    RibbonIcebergStrategyVolatilityIndex.SetChecked(this.TweetTradesButton, chart.TweetTrades, '\u0230', 570);

                if (this.PreviewButton != null)
                    RibbonIcebergStrategyVolatilityIndex.SetChecked(this.PreviewButton, global::brameDor.Resources.Forms.frmUIPreview.ReadPreviewOption<ctlChart2>(chart, 231, 179), '\u016C', 358);

                // The template name is read even if TemplateButton is null and the value is then
                // not used.
                string templateName = (string)RibbonIcebergVolatilityFinder_it.GetTemplateName<ctlChart2>(chart, 631, 577);
                if (this.TemplateButton != null)
                {
                    // A null or empty name unchecks the button and clears its tooltip. A name such
                    // as Daily checks it and puts Daily into the tooltip format string.
                    if (global::brameDor.Properties.Resources.IsNullOrEmptyText<string>(templateName, '\u02FB', 742))
                    {
                        this.TemplateButton.Checked = false;
                        this.TemplateButton.Tooltip = string.Empty;
                    }
                    else
                    {
                        this.TemplateButton.Checked = true;
                        this.TemplateButton.Tooltip = string.Format(global::brameDor.Resources.Forms.frmMain.GetTemplateTooltipFormat(), templateName);
                    }
                }

                // Disabled whenever the chart has no selected chart group.
                if (this.ChartGroupButton != null)
                    this.ChartGroupButton.Enabled = chart.SelectedChartGroup != null;
            }
        }

        internal sealed class AlertMenuState
        {
            public RibbonTabItem Tab;
        }

        /// <summary>
        /// Groups a ribbon tab with its settings, reset and crosshair buttons and the period and
        /// bar count combo boxes.
        /// </summary>
        internal sealed class SidePanel
        {
            public RibbonTabItem Tab;

            public ButtonItem SettingsButton;

            public ButtonItem ResetButton;

            public ComboBoxItem PeriodCombo;

            public ComboBoxItem BarCountCombo;

            public ButtonItem CrosshairButton;
        }
    }
}

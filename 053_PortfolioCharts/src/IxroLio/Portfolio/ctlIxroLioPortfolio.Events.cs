/*
 * Event handlers that route notifications into this control: settings and template requests call
 * its own methods, a strategy change is stored and passed to the payoff view, portfolio changes
 * are re-raised with this control as sender, property changes toggle the grid's totals column, and
 * form closing clears the quick-alerts worker state.
 */
using System;
using DataFeed;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using IxroLio.UI;

using DevComponents.DotNetBar;
using IxroLio.Payoff.Controls;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;
using IxroLio.Portfolio.Resources;

namespace IxroLio.Portfolio {
    public partial class ctlIxroLioPortfolio : IxroLio.UI.AbstractPartControl {

        void OnSettingsRequested(object sender, EventArgs e) {
            this.OpenChartsSettings();
        }

        void OnApplyTemplate(object sender, EventArgs e) {
            this.ApplyTemplate();
        }
        void OnStrategyChanged(object sender, StrategyContext e) {
            // Stored even when no payoff view exists yet.
            strategyContext = e;
            if (payoffView != null)
                payoffView.Strategy = e;
        }
        void OnPortfolioChanged(object sender, EventArgs e) {
            // The local copy makes the null check and the call use the same delegate, even if a
            // subscriber is removed in between.
            EventHandler handler = changeHandler;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
        void OnPortfolioPropertiesChanged(object sender, PortfolioData.Properties e) {
            var timeline = this.portfolioGrid;
            if (timeline != null)
                timeline.ToggleTotalsColumn(e);
        }
        void OnFormClosing(object sender, FormClosingEventArgs e) {
            this.quickAlerts.WorkerState = null;
        }
    }
}

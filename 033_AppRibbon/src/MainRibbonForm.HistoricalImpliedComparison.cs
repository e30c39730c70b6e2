/*
 * Creates or loads a historical-versus-implied comparison panel, docks it with a title, and hooks
 * its open-chart and create-strategy events to handlers on this form. A chart request opens a
 * chart from the event's symbol selection. A strategy request passes a permission check, creates a
 * strategy view and adds the selection to it as an underlying. The title update finds the existing
 * panel, refreshes it, and copies its Title onto its dock tab.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using calneVo;
using brameDor;
using brameDor.Resources.Forms.Ribbon;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Comparison;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Always builds a new panel, filled into its container, then docks it before subscribing
        /// the two handlers, so the dock container exists before any event can reach the form.
        /// </summary>
        internal IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison CreateHistoricalImpliedComparison()
        {
            UserControl _panel = null;
            _panel = new IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison();
            _panel.Dock = DockStyle.Fill;
            if (_panel is IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison)
            {
                // The container is registered under PanelKind.HistoricalImpliedComparison with
                // Guid.Empty; the title comes from SplashScreen.GetComparisonTitle for this panel.
                CreateDockContainer(_panel as IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison, SplashScreen.GetComparisonTitle<IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison>(_panel as IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison, 520, 552), PanelKind.HistoricalImpliedComparison, Guid.Empty);
                (_panel as IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison).OnOpenChart += OnComparisonOpenChart;
                (_panel as IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison).OnCreateStrategy += OnComparisonCreateStrategy;
            }
            return _panel as IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison;
        }

        /// <summary>
        /// A null selection is ignored, so a chart is opened only when the panel supplies one.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void OnComparisonOpenChart(object p, DataFeed.SymbolSelection selection)
        {
            //--- Aggiungi grafico
            if (selection != null)
            {
                OpenChartFromSelection(selection);
            }
        }

        /// <summary>
        /// Any of three early returns leaves no strategy changed: a null selection, a failed
        /// CUSTOM13 permission check, or a created view that is not a ctlStrategy.
        /// </summary>
        private void OnComparisonCreateStrategy(object p, SymbolSelection selection)
        {
            //--- Aggiungi strategia
            if (selection == null)
            {
                return;
            }
            if (RibbonIcebergStrategyVolatilityCone.HasUserPermission(calneVo.UserPermissions.CUSTOM13, 435, 'Ɵ') == false)
            {
                return;
            }
            //--- Crea una strategia con in pancia lo symbolselection da aggiungere
            IxroLio.UI.AbstractPartControl _i = CreateStrategyView(false);
            if (_i is IxroLio.Strategy.Controls.ctlStrategy == false)
            {
                return;
            }
            (_i as IxroLio.Strategy.Controls.ctlStrategy).AddUnderlying(selection);
        }

        /// <summary>
        /// Returns null when the loaded control is not a comparison panel, which also covers a null
        /// result because is tests false on null.
        /// </summary>
        internal IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison OpenHistoricalImpliedComparison()
        {
            UserControl _panel = ViewControlHelpers.LoadHistoricalImpliedComparison(true, 'ʥ', 672);
            if (_panel is IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison == false)
            {
                return null;
            }
            (_panel as IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison).Dock = DockStyle.Fill;
            (_panel as IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison).OnOpenChart += OnComparisonOpenChart;
            (_panel as IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison).OnCreateStrategy += OnComparisonCreateStrategy;
            CreateDockContainer(_panel as IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison, SplashScreen.GetComparisonTitle<IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison>(_panel as IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison, 385, 417), PanelKind.HistoricalImpliedComparison, Guid.Empty);
            // Runs after docking so the checked state reflects the panel that is now open.
            refreshState.UpdateCheckedState(_panel as IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison);
            return _panel as IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison;
        }

        /// <summary>
        /// Returns without change if no comparison panel exists or its dock item is not a
        /// DockContainerItem.
        /// </summary>
        private void UpdateHistoricalImpliedComparisonTitle()
        {
            UserControl _panel = null;
            BaseItem _tabItem = null;
            _panel = GetHistoricalImpliedComparison();
            if (_panel is IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison == false)
            {
                return;
            }
            // The refresh runs before Title is read at the end, so the tab gets whatever Title
            // holds after it.
            RibbonIcebergPortfolio.RefreshComparison<IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison>(_panel as IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison, 509, 'ǒ');
            _tabItem = FindDockContainerItem(_panel as IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison);
            if (_tabItem is DevComponents.DotNetBar.DockContainerItem == false)
            {
                return;
            }
            (_tabItem as DevComponents.DotNetBar.DockContainerItem).Text = (_panel as IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison).Title;
        }
    }
}

/*
 * Builds the portfolio view's child controls on demand and takes them down again. Each Add method
 * creates one docked control bound to quickAlerts.Portfolio, sizes it, and places it in its own
 * panel. A null check on the field or quickAlerts property that holds the control makes repeat
 * calls do nothing. Each Recycle method reverses one Add: it detaches the control and clears its
 * holder so the Add can build a fresh one. It then queues the old instance in pendingControls and
 * posts message 1026 to HWND. Some holders are fields of this control; others are properties on
 * quickAlerts.
 */
using galdaLio.Strategies;
using IxroLio.Payoff.Controls;
using IxroLio.Portfolio.Simulation.Views;
using IxroLio.UI;
using IxroLio.UI.Controls;
using System;
using System.Windows.Forms;
using System.Linq;
using beeUI;
using PortfolioCharts;

namespace IxroLio.Portfolio
{
   public partial class ctlIxroLioPortfolio : AbstractPartControl
   {
      private void InitializePayoffPanel()
      {
         // This guard makes the method idempotent, and only RecycleMainPart sets payoffView back
         // to null.
         if (payoffView != null) return;

         // An existing strategyContext is kept, so a payoff view rebuilt after a recycle shows the
         // same strategy as before.
         if (strategyContext == null)
         {
            // Picks the strategy with the lowest key whose value isn't null. For example, with key
            // A mapped to null and key B mapped to a strategy, B's strategy is chosen. If the
            // portfolio or its strategy map is null, strategyContext stays null and the view gets
            // no strategy.
            strategyContext = quickAlerts.Portfolio?.Strategies?
               .OrderBy(x => x.Key)
               .Select(x => x.Value)
               .FirstOrDefault(x => x != null);
         }

         var ctl = new ctlSimplePayoff {Dock = DockStyle.Fill, AutoSizeRequired = true};
         ctl.Strategy = strategyContext;
         payoffView = ctl;

         payoffPanel.Controls.Add(payoffView);
      }

      private void AddStrategyPart()
      {
         if (quickAlerts.CacheState != null) return;

         quickAlerts.CacheState = new HedgeSummaryPanel {Dock = DockStyle.Fill, Portfolio = quickAlerts.Portfolio};
         quickAlerts.CacheState.ImmediateAutoSize();
         footerPanel.Controls.Add(quickAlerts.CacheState);
      }

      private void AddSecondaryPart()
      {
         if (quickAlerts.DataLoader != null) return;

         quickAlerts.DataLoader = new ImportHelper {Dock = DockStyle.Fill, Portfolio = quickAlerts.Portfolio};
         quickAlerts.DataLoader.ImmediateAutoSize();
         portfolioPanel.Controls.Add(quickAlerts.DataLoader);
      }

      private void AddPrimaryPart()
      {
         if (primaryPart != null) return;

         // primaryPart and tertiaryPart are held in this control's own fields, not on quickAlerts.
         primaryPart = new PortfolioWorkspaceControl {Dock = DockStyle.Fill, Portfolio = quickAlerts.Portfolio};
         primaryPart.ImmediateAutoSize();
         generalPanel.Controls.Add(primaryPart);
      }

      private void AddTertiaryPart()
      {
         if (tertiaryPart != null) return;

         // HedgeSettingsPanel receives the portfolio through PortfolioData rather than a Portfolio
         // property.
         tertiaryPart = new HedgeSettingsPanel {Dock = DockStyle.Fill, PortfolioData = quickAlerts.Portfolio};
         tertiaryPart.ImmediateAutoSize();
         headerPanel.Controls.Add(tertiaryPart);
      }

      private void AddQuickAlertPart()
      {
         if (secondaryPart != null) return;

         secondaryPart = new CorrelationPartControl {Dock = DockStyle.Fill, Portfolio = quickAlerts.Portfolio};
         secondaryPart.ImmediateAutoSize();
         chartsPanel.Controls.Add(secondaryPart);
      }

      private void AddSimulationSummary()
      {
         if (quickAlerts.SimulationSummary != null) return;

         quickAlerts.SimulationSummary = new ctlSimulationSummary(null) {Dock = DockStyle.Fill, Portfolio = quickAlerts.Portfolio};
         quickAlerts.SimulationSummary.ImmediateAutoSize();
         detailsPanel.Controls.Add(quickAlerts.SimulationSummary);
      }

      private void AddEventPart()
      {
         if (quickAlerts.Calculator != null) return;

         quickAlerts.Calculator = new PortfolioEditorPanel {Dock = DockStyle.Fill, Portfolio = quickAlerts.Portfolio};
         quickAlerts.Calculator.ImmediateAutoSize();
         // Edits made in the editor reach OnPortfolioChanged. The guard above ensures this handler
         // is attached only once per created editor.
         quickAlerts.Calculator.AddChangedHandler(new EventHandler(OnPortfolioChanged));
         strategiesPanel.Controls.Add(quickAlerts.Calculator);
      }

      private void AddDailyRealized()
      {
         if (dailyRealizedControl != null) return;

         // Built with no strategy context; it shows the whole portfolio's daily realized results
         // in the portfolio's currency symbol, or none when there is no portfolio.
         dailyRealizedControl = new CtlDailyRealizedGeneric(null, quickAlerts.Portfolio) {Dock = DockStyle.Fill};
         dailyRealizedControl
                  .DrawData(quickAlerts.Portfolio?.GetDailyRealized(), quickAlerts.Portfolio?.CurrencySymbol ?? string.Empty);
         alertsPanel.Controls.Add(dailyRealizedControl);
      }

      private void RecycleMainPart()
      {
         if (payoffView == null) return;

         // Detaching first takes the control off screen. The Parent check skips a control that has
         // already been removed from its panel.
         if (payoffView.Parent != null)
            payoffView.Parent.Controls.Remove(payoffView);
         Control ctl = payoffView;
         // Clearing the reference before queuing lets InitializePayoffPanel build a new view while
         // the old one still waits in pendingControls.
         payoffView = null;
         pendingControls.Enqueue(ctl);
         // The message is posted after the enqueue, so the control is already in the queue when
         // the message is handled.
         UIExtensions.PostMessage(HWND, 1026u, IntPtr.Zero, IntPtr.Zero);
      }

      private void RecycleStrategyPart()
      {
         if (quickAlerts.CacheState == null) return;

         if (quickAlerts.CacheState.Parent != null)
            quickAlerts.CacheState.Parent.Controls.Remove(quickAlerts.CacheState);
         Control ctl = quickAlerts.CacheState;
         // Because the holder is a quickAlerts property, any code that reads
         // quickAlerts.CacheState afterwards sees null.
         quickAlerts.CacheState = null;
         pendingControls.Enqueue(ctl);
         UIExtensions.PostMessage(HWND, 1026u, IntPtr.Zero, IntPtr.Zero);
      }

      private void RecycleSecondaryPart()
      {
         if (quickAlerts.DataLoader == null) return;

         if (quickAlerts.DataLoader.Parent != null)
            quickAlerts.DataLoader.Parent.Controls.Remove(quickAlerts.DataLoader);
         Control ctl = quickAlerts.DataLoader;
         quickAlerts.DataLoader = null;
         pendingControls.Enqueue(ctl);
         UIExtensions.PostMessage(HWND, 1026u, IntPtr.Zero, IntPtr.Zero);
      }

      private void RecyclePrimaryPart()
      {
         if (primaryPart == null) return;

         if (primaryPart.Parent != null)
            primaryPart.Parent.Controls.Remove(primaryPart);
         Control ctl = primaryPart;
         primaryPart = null;
         pendingControls.Enqueue(ctl);
         UIExtensions.PostMessage(HWND, 1026u, IntPtr.Zero, IntPtr.Zero);
      }

      private void RecycleTertiaryPart()
      {
         if (tertiaryPart == null) return;

         if (tertiaryPart.Parent != null)
            tertiaryPart.Parent.Controls.Remove(tertiaryPart);
         Control ctl = tertiaryPart;
         tertiaryPart = null;
         pendingControls.Enqueue(ctl);
         UIExtensions.PostMessage(HWND, 1026u, IntPtr.Zero, IntPtr.Zero);
      }

      private void RecycleQuickAlertPart()
      {
         // This guards on secondaryPart, the field that AddQuickAlertPart fills, so these two
         // methods stay paired, whatever AddSecondaryPart and RecycleSecondaryPart are named.
         if (secondaryPart == null) return;

         if (secondaryPart.Parent != null)
            secondaryPart.Parent.Controls.Remove(secondaryPart);
         Control ctl = secondaryPart;
         secondaryPart = null;
         pendingControls.Enqueue(ctl);
         UIExtensions.PostMessage(HWND, 1026u, IntPtr.Zero, IntPtr.Zero);
      }
   }
}

/*
 * Ribbon menu click handlers, grouped into nested classes, each holding a reference to the owning
 * MainRibbonForm (through Form or a public Owner field). Every handler follows the same path: read
 * the owner, ask it for its current ctlStrategy through GetStrategy, and forward that strategy
 * plus fixed constant arguments to one static helper, doing nothing when either step yields null.
 * ViewActionHandler differs: it branches on the strategy's current view, logs any exception and
 * re-enables its button in a finally block. Each nested class has a static constructor that calls
 * frmDataLogin.HookResourceResolve before any of its handlers run.
 */
using brameDor;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;
using System;
using System.Security;

namespace App.Ribbon
{
  internal sealed partial class MainRibbonForm : RibbonForm
  {
    private sealed partial class ChartActionHandlers
    {
      /// <summary>
      /// Has the standard EventArgs handler signature so it can be attached to a click event;
      /// sender and e are never read.
      /// </summary>
      internal void ShowStrategyCharts(object sender, EventArgs e)
      {
        // Form is read once into a local so the null test and the GetStrategy call use the same
        // reference even if the property changes meanwhile.
        MainRibbonForm owner = this.Form;
        IxroLio.Strategy.Controls.ctlStrategy strategy;
        if (owner == null)
        {
          strategy = null;
        }
        else
        {
          strategy = owner.GetStrategy();
        }
        // Runs only when both the owner and its strategy exist; with no open strategy the click is
        // silently ignored. The constant arguments are passed as they stand.
        if (strategy != null)
          RibbonIcebergStrategyCharts.RunStrategyAction(strategy, 347, 302);
      }

      /// <summary>
      /// Uses the same null-guarded pattern, but forwards two char constants instead of integers.
      /// </summary>
      internal void ShowOptionsEvaluator3D(object sender, EventArgs e)
      {
        MainRibbonForm owner = this.Form;
        IxroLio.Strategy.Controls.ctlStrategy strategy;
        if (owner == null)
        {
          strategy = null;
        }
        else
        {
          strategy = owner.GetStrategy();
        }
        if (strategy != null)
        {
          // Uses the same helper as ShowOptionsEvaluator; only the pair of char constants differs
          // between the two handlers.
          RibbonIcebergOptionsEvaluator3D.ApplyStrategyActions(strategy, 'ʐ', 'ʮ');
        }
      }

      /// <summary>
      /// Follows the same owner-then-strategy guard, ending in a call on SplashScreen.
      /// </summary>
      internal void ShowSplash(object sender, EventArgs e)
      {
        MainRibbonForm owner = this.Form;
        IxroLio.Strategy.Controls.ctlStrategy strategy;
        if (owner == null)
        {
          strategy = null;
        }
        else
        {
          strategy = owner.GetStrategy();
        }
        if (strategy != null)
          SplashScreen.InvokeStrategyAction(strategy, 119, 'S');
      }

      internal void ShowOptionsEvaluator(object sender, EventArgs e)
      {
        MainRibbonForm owner = this.Form;
        IxroLio.Strategy.Controls.ctlStrategy strategy;
        if (owner == null)
        {
          strategy = null;
        }
        else
        {
          strategy = owner.GetStrategy();
        }
        if (strategy != null)
          RibbonIcebergOptionsEvaluator3D.ApplyStrategyActions(strategy, 'Ȳ', 'ȍ');
      }

      /// <summary>
      /// Unlike its neighbours, the first step runs unconditionally, even when there is no owner or
      /// no strategy.
      /// </summary>
      internal void SetDefaultLayout(object sender, EventArgs e)
      {
        RibbonTools.ResetDefaults(585, 'ȕ');
        // The null-conditional chain stops at the first null, so a missing form or strategy skips
        // only the layout call and leaves the ResetDefaults call above in effect.
        this.Form?.GetStrategy()?.SetDefaultStrategyLayout();
      }

      /// <summary>
      /// Uses the same guard, forwarding the strategy to DataFeedGridForm with two integer
      /// constants.
      /// </summary>
      internal void RunStrategyAction(object sender, EventArgs e)
      {
        MainRibbonForm owner = this.Form;
        IxroLio.Strategy.Controls.ctlStrategy strategy;
        if (owner == null)
        {
          strategy = null;
        }
        else
        {
          strategy = owner.GetStrategy();
        }
        if (strategy != null)
          global::App.Ribbon.DataFeedGridForm.ResetStrategyView(strategy, 124, 107);
      }

      /// <summary>
      /// A static constructor runs once, before the first instance is created or static member is
      /// used, so the resource hook is installed before any handler of this class can fire.
      /// </summary>
      [SecuritySafeCritical]
      static ChartActionHandlers()
      {
        frmDataLogin.HookResourceResolve();
      }
    }

    /// <summary>
    /// Handlers here read the public Owner field, which must be assigned before any of them is
    /// invoked; while it is null every handler returns without doing anything.
    /// </summary>
    internal sealed class AlertSettingsPage
    {
      /// <summary>
      /// The only state this class holds. Nothing in the class assigns it, so whoever creates the
      /// instance must set it.
      /// </summary>
      public MainRibbonForm Owner;

      /// <summary>
      /// Sends a command to the volatility-cone helper; ShowVolatilityConeWide uses the same helper
      /// with a different constant pair.
      /// </summary>
      internal void ShowVolatilityCone(object sender, EventArgs e)
      {
        MainRibbonForm owner = this.Owner;
        IxroLio.Strategy.Controls.ctlStrategy strategy;
        if (owner == null)
        {
          strategy = null;
        }
        else
        {
          strategy = owner.GetStrategy();
        }
        if (strategy != null)
          RibbonIcebergStrategyVolatilityCone.ExecuteStrategyCommand(strategy, 520, 'ȋ');
      }

      /// <summary>
      /// ShowFileTools, ShowFileLoad and ShowFileSave all call ApplyExpiriesFilter and differ only
      /// in the three integer constants (first argument 2, 4 and 10000).
      /// </summary>
      internal void ShowFileTools(object sender, EventArgs e)
      {
        MainRibbonForm owner = this.Owner;
        IxroLio.Strategy.Controls.ctlStrategy strategy;
        if (owner == null)
        {
          strategy = null;
        }
        else
        {
          strategy = owner.GetStrategy();
        }
        if (strategy != null)
          RibbonFile.ApplyExpiriesFilter(strategy, 2, 411, 494);
      }

      internal void ShowFileLoad(object sender, EventArgs e)
      {
        MainRibbonForm owner = this.Owner;
        IxroLio.Strategy.Controls.ctlStrategy strategy;
        if (owner == null)
        {
          strategy = null;
        }
        else
        {
          strategy = owner.GetStrategy();
        }
        if (strategy != null)
          RibbonFile.ApplyExpiriesFilter(strategy, 4, 128, 245);
      }

      internal void ShowFileSave(object sender, EventArgs e)
      {
        MainRibbonForm owner = this.Owner;
        IxroLio.Strategy.Controls.ctlStrategy strategy;
        if (owner == null)
        {
          strategy = null;
        }
        else
        {
          strategy = owner.GetStrategy();
        }
        if (strategy != null)
          RibbonFile.ApplyExpiriesFilter(strategy, 10000, 489, 412);
      }

      internal void ShowVolatilityConeWide(object sender, EventArgs e)
      {
        MainRibbonForm owner = this.Owner;
        IxroLio.Strategy.Controls.ctlStrategy strategy;
        if (owner == null)
        {
          strategy = null;
        }
        else
        {
          strategy = owner.GetStrategy();
        }
        if (strategy != null)
          RibbonIcebergStrategyVolatilityCone.ExecuteStrategyCommand(strategy, 669, 'ʙ');
      }

      /// <summary>
      /// Supplies explicit type arguments ctlStrategy and Action to the generic helper and passes
      /// null as the second argument.
      /// </summary>
      internal void RunDataManagerAction(object sender, EventArgs e)
      {
        MainRibbonForm owner = this.Owner;
        IxroLio.Strategy.Controls.ctlStrategy strategy;
        if (owner == null)
        {
          strategy = null;
        }
        else
        {
          strategy = owner.GetStrategy();
        }
        if (strategy != null)
          DataManagerExt.ExecuteDataManagerAction<IxroLio.Strategy.Controls.ctlStrategy, Action>(strategy, null, 878, '̉');
      }

      /// <summary>
      /// The eight ApplyWorkspace handlers share one helper and differ only in their constants. The
      /// first integer runs 5, 9, 17, 25, 33, 49, 65 and then 100000 from One to Eight.
      /// </summary>
      internal void ApplyWorkspaceOne(object sender, EventArgs e)
      {
        MainRibbonForm owner = this.Owner;
        IxroLio.Strategy.Controls.ctlStrategy strategy;
        if (owner == null)
        {
          strategy = null;
        }
        else
        {
          strategy = owner.GetStrategy();
        }
        if (strategy != null)
          MainWindowWorkspace.SetChainStrikesFilter(strategy, 5, 'ë', 235);
      }

      internal void ApplyWorkspaceTwo(object sender, EventArgs e)
      {
        MainRibbonForm owner = this.Owner;
        IxroLio.Strategy.Controls.ctlStrategy strategy;
        if (owner == null)
        {
          strategy = null;
        }
        else
        {
          strategy = owner.GetStrategy();
        }
        if (strategy != null)
          MainWindowWorkspace.SetChainStrikesFilter(strategy, 9, 'Ă', 258);
      }

      internal void ApplyWorkspaceThree(object sender, EventArgs e)
      {
        MainRibbonForm owner = this.Owner;
        IxroLio.Strategy.Controls.ctlStrategy strategy;
        if (owner == null)
        {
          strategy = null;
        }
        else
        {
          strategy = owner.GetStrategy();
        }
        if (strategy != null)
          MainWindowWorkspace.SetChainStrikesFilter(strategy, 17, 'D', 68);
      }

      internal void ApplyWorkspaceFour(object sender, EventArgs e)
      {
        MainRibbonForm owner = this.Owner;
        IxroLio.Strategy.Controls.ctlStrategy strategy;
        if (owner == null)
        {
          strategy = null;
        }
        else
        {
          strategy = owner.GetStrategy();
        }
        if (strategy != null)
          MainWindowWorkspace.SetChainStrikesFilter(strategy, 25, 'Ə', 399);
      }

      internal void ApplyWorkspaceFive(object sender, EventArgs e)
      {
        MainRibbonForm owner = this.Owner;
        IxroLio.Strategy.Controls.ctlStrategy strategy;
        if (owner == null)
        {
          strategy = null;
        }
        else
        {
          strategy = owner.GetStrategy();
        }
        if (strategy != null)
          MainWindowWorkspace.SetChainStrikesFilter(strategy, 33, 'ϣ', 995);
      }

      internal void ApplyWorkspaceSix(object sender, EventArgs e)
      {
        MainRibbonForm owner = this.Owner;
        IxroLio.Strategy.Controls.ctlStrategy strategy;
        if (owner == null)
        {
          strategy = null;
        }
        else
        {
          strategy = owner.GetStrategy();
        }
        if (strategy != null)
          MainWindowWorkspace.SetChainStrikesFilter(strategy, 49, '<', 60);
      }

      internal void ApplyWorkspaceSeven(object sender, EventArgs e)
      {
        MainRibbonForm owner = this.Owner;
        IxroLio.Strategy.Controls.ctlStrategy strategy;
        if (owner == null)
        {
          strategy = null;
        }
        else
        {
          strategy = owner.GetStrategy();
        }
        if (strategy != null)
        {
          MainWindowWorkspace.SetChainStrikesFilter(strategy, 65, '\n', 10);
        }
      }

      internal void ApplyWorkspaceEight(object sender, EventArgs e)
      {
        MainRibbonForm owner = this.Owner;
        IxroLio.Strategy.Controls.ctlStrategy strategy;
        if (owner == null)
        {
          strategy = null;
        }
        else
        {
          strategy = owner.GetStrategy();
        }
        if (strategy != null)
        {
          MainWindowWorkspace.SetChainStrikesFilter(strategy, 100000, 'ϝ', 989);
        }
      }

      /// <summary>
      /// Calls chartStrategy with its own constants; MenuClickHandlers.ShowChartSettings calls the
      /// same method with different ones.
      /// </summary>
      internal void ShowChartStrategy(object sender, EventArgs e)
      {
        MainRibbonForm owner = this.Owner;
        IxroLio.Strategy.Controls.ctlStrategy strategy;
        if (owner == null)
        {
          strategy = null;
        }
        else
        {
          strategy = owner.GetStrategy();
        }
        if (strategy != null)
          chartStrategy.ApplyStrategyAction(strategy, 429, 'Ƽ');
      }

      /// <summary>
      /// Installs the same resource hook as the other nested classes, once per type, before first
      /// use.
      /// </summary>
      [SecuritySafeCritical]
      static AlertSettingsPage()
      {
        frmDataLogin.HookResourceResolve();
      }
    }

    /// <summary>
    /// Both public fields must be set before a click is handled. If Page is null, the Page.Owner
    /// access throws inside the try block, so the error is logged rather than propagated.
    /// </summary>
    private sealed class ViewActionHandler
    {
      /// <summary>
      /// The button whose Enabled state this handler restores once the click is processed.
      /// </summary>
      public ButtonItem ActionButton;
      public MainRibbonForm.AlertSettingsPage Page;

      internal void OnViewActionClick(object sender, EventArgs e)
      {
        // Runs before the try block, so if this call throws, the finally block does not run and
        // the exception leaves the handler.
        RibbonChart.ConfigureBaseItem<BaseItem>(this.ActionButton, false, 692, 'ʔ');
        try
        {
          MainRibbonForm owner = this.Page.Owner;
          IxroLio.Strategy.Controls.ctlStrategy strategy;
          if (owner == null)
          {
            strategy = null;
          }
          else
          {
            strategy = owner.GetStrategy();
          }
          // Returning here still runs the finally block, so the button is re-enabled even when no
          // strategy is available.
          if (strategy == null)
            return;
          // The command sent to the strategy depends on its current view: Comparison, WhatIf, or
          // any other view.
          IxroLio.Strategy.Controls.ctlStrategy.StrategyView view = RibbonIcebergIVCompare.GetCurrentView(strategy, 288, 342);
          // The view is read once into a local, so all three branches compare against the same
          // value even if the strategy's view changes while the command runs.
          if (view == IxroLio.Strategy.Controls.ctlStrategy.StrategyView.Comparison)
          {
            RibbonIcebergStrategyVolatilityCone.ExecuteStrategyCommand(strategy, 98, 'g');
          }
          else if (view == IxroLio.Strategy.Controls.ctlStrategy.StrategyView.WhatIf)
          {
            RibbonIcebergOptionsEvaluator3D.ApplyStrategyActions(strategy, 'ˊ', 'ʊ');
          }
          else
          {
            // The fallback covers every view other than Comparison and WhatIf, including any
            // values added to the enumeration later.
            brameDor.Resources.Forms.frmAbout.RunStrategyControlActions(strategy, 'ƭ', 425);
          }
        }
        catch (Exception ex)
        {
          // Every exception from the lookup or the dispatched command is logged and swallowed, so
          // a failing command never reaches the event source.
          Exception e2 = ex;
          zalneBex.Logger.Iceberg.Error(e2);
        }
        finally
        {
          // Runs on every exit from the try block: normal completion, early return or a caught
          // exception.
          this.ActionButton.Enabled = true;
        }
      }

      [SecuritySafeCritical]
      static ViewActionHandler()
      {
        frmDataLogin.HookResourceResolve();
      }
    }

    /// <summary>
    /// Follows the AlertSettingsPage pattern: Owner must be assigned before use, and each handler
    /// does nothing without an owner and a current strategy.
    /// </summary>
    private sealed class MenuClickHandlers
    {
      public MainRibbonForm Owner;

      /// <summary>
      /// Forwards the strategy to a static method on frmCalcoliRapidiCommissioni together with an
      /// integer and a char constant.
      /// </summary>
      internal void ShowCommissionCalculator(object sender, EventArgs e)
      {
        MainRibbonForm owner = this.Owner;
        IxroLio.Strategy.Controls.ctlStrategy strategy;
        if (owner == null)
        {
          strategy = null;
        }
        else
        {
          strategy = owner.GetStrategy();
        }
        if (strategy != null)
          frmCalcoliRapidiCommissioni.GetVolatilitySurfaceForm(strategy, 958, '\u038B');
      }

      /// <summary>
      /// Forwards the strategy to TradingSettingsPanel with an integer and a char constant.
      /// </summary>
      internal void ShowStrategyTools(object sender, EventArgs e)
      {
        MainRibbonForm owner = this.Owner;
        IxroLio.Strategy.Controls.ctlStrategy strategy;
        if (owner == null)
        {
          strategy = null;
        }
        else
        {
          strategy = owner.GetStrategy();
        }
        if (strategy != null)
          global::App.Ribbon.TradingSettingsPanel.InvokeStrategyAction(strategy, 361, 'Ė');
      }

      /// <summary>
      /// Shares chartStrategy.ApplyStrategyAction with AlertSettingsPage.ShowChartStrategy, passing
      /// a different constant pair.
      /// </summary>
      internal void ShowChartSettings(object sender, EventArgs e)
      {
        MainRibbonForm owner = this.Owner;
        IxroLio.Strategy.Controls.ctlStrategy strategy;
        if (owner == null)
        {
          strategy = null;
        }
        else
        {
          strategy = owner.GetStrategy();
        }
        if (strategy != null)
          chartStrategy.ApplyStrategyAction(strategy, 141, '\u009F');
      }

      /// <summary>
      /// Installs the resource hook once, before this class's handlers can be called.
      /// </summary>
      [SecuritySafeCritical]
      static MenuClickHandlers()
      {
        frmDataLogin.HookResourceResolve();
      }
    }
  }
}

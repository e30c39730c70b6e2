/*
 * Nested handler classes inside MainRibbonForm route ribbon click events to the strategy control
 * of an owner form. Each ChartCommandHandlers and MenuHandlers method reads Owner, asks it for the
 * strategy control, returns quietly when either is null, and otherwise passes that control with
 * fixed arguments to a static helper. ImageItemHandler reaches the same owner through a shared
 * ChartCommandHandlers instance. Its click handler works on ActionButton first, then does extra
 * steps that depend on the strategy's current view, and sets the button enabled again on every
 * exit path.
 */
using System;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
  internal sealed partial class MainRibbonForm : RibbonForm
  {
    private sealed partial class ChartCommandHandlers
    {
      internal void Open3DAnalysis(object sender, EventArgs e)
      {
        var owner = Owner;
        // Reading Owner once into a local means the null-conditional call and the check below work
        // on the same reference.
        var strategy = owner?.GetStrategyControl();
        if (strategy == null)
          return;
        RibbonIcebergStrategy3DAnalysis.ႤႠ<ctlStrategy, Action>(strategy, null, '8', 104);
      }

      internal void OnTrades5(object sender, EventArgs e)
      {
        var owner = Owner;
        var strategy = owner?.GetStrategyControl();
        if (strategy == null)
          return;
        // The count in the method name is the second argument: here 5, and OnTrades9 through
        // OnTrades100000 pass 9, 17, 25, 33, 49, 65 and 100000 in the same position.
        RibbonIcebergStrategyTrades.ႤႤ<ctlStrategy>(strategy, 5, 876, 871);
      }

      internal void OnTrades9(object sender, EventArgs e)
      {
        var owner = Owner;
        var strategy = owner?.GetStrategyControl();
        if (strategy == null)
          return;
        RibbonIcebergStrategyTrades.ႤႤ<ctlStrategy>(strategy, 9, 136, 131);
      }

      internal void OnTrades17(object sender, EventArgs e)
      {
        var owner = Owner;
        var strategy = owner?.GetStrategyControl();
        if (strategy == null)
          return;
        RibbonIcebergStrategyTrades.ႤႤ<ctlStrategy>(strategy, 17, 980, 991);
      }

      internal void OnTrades25(object sender, EventArgs e)
      {
        var owner = Owner;
        var strategy = owner?.GetStrategyControl();
        if (strategy == null)
          return;
        RibbonIcebergStrategyTrades.ႤႤ<ctlStrategy>(strategy, 25, 397, 390);
      }

      internal void OnTrades33(object sender, EventArgs e)
      {
        var owner = Owner;
        var strategy = owner?.GetStrategyControl();
        if (strategy == null)
          return;
        RibbonIcebergStrategyTrades.ႤႤ<ctlStrategy>(strategy, 33, 3, 8);
      }

      internal void OnTrades49(object sender, EventArgs e)
      {
        var owner = Owner;
        var strategy = owner?.GetStrategyControl();
        if (strategy == null)
          return;
        RibbonIcebergStrategyTrades.ႤႤ<ctlStrategy>(strategy, 49, 372, 383);
      }

      internal void OnTrades65(object sender, EventArgs e)
      {
        var owner = Owner;
        var strategy = owner?.GetStrategyControl();
        if (strategy == null)
          return;
        RibbonIcebergStrategyTrades.ႤႤ<ctlStrategy>(strategy, 65, 883, 888);
      }

      internal void OnTrades100000(object sender, EventArgs e)
      {
        var owner = Owner;
        var strategy = owner?.GetStrategyControl();
        if (strategy == null)
          return;
        RibbonIcebergStrategyTrades.ႤႤ<ctlStrategy>(strategy, 100000, 415, 404);
      }

      internal void OnVolatilityFinder(object sender, EventArgs e)
      {
        var owner = Owner;
        var strategy = owner?.GetStrategyControl();
        if (strategy == null)
          return;
        RibbonIcebergVolatilityFinder_it.InvokeStrategyCommand<ctlStrategy>(strategy, 'ř', 'ķ');
      }
    }

    /// <summary>
    /// ActionButton and IcebergHandlers must both be assigned before the click can fire.
    /// </summary>
    private sealed class ImageItemHandler
    {
      public ButtonItem ActionButton;
      public ChartCommandHandlers IcebergHandlers;
      /// <summary>
      /// ActionButton is used before the try block, so a null button throws out of the handler. A
      /// null IcebergHandlers throws inside the try, where it is logged and the button is still
      /// enabled again.
      /// </summary>
      internal void OnStrategyButtonClick(object sender, EventArgs e)
      {
        frmUIPreview.ႭႳ<BaseItem>(ActionButton, false, 1023, 'ϡ');
        try
        {
          var owner = IcebergHandlers.Owner;
          // The as-cast gives null when the returned control is not a ctlStrategy, so such a
          // control leads to the same early return as a missing owner. The finally block still
          // runs on that return.
          var strategy = owner?.GetStrategyControl() as ctlStrategy;
          if (strategy == null)
            return;
          var view = RibbonChartImages.ႤႳ<ctlStrategy>(strategy, 484, 386);
          // Only the Volume and OI views get an extra command. Every other view goes straight to
          // the call after the switch.
          switch (view)
          {
            case ctlStrategy.StrategyView.Volume:
              RibbonIcebergVolatilityFinder_it.InvokeStrategyCommand<ctlStrategy>(strategy, '½', 'Ò');
              break;
            case ctlStrategy.StrategyView.OI:
              brameDor.SplashScreen.ႨႳ<ctlStrategy>(strategy, '+', '\u000B');
              break;
          }

          // This call runs for every view, after any view-specific command.
          RibbonChart.ႰႰ<ctlStrategy>(strategy, 'Ǜ', 388);
        }
        catch (Exception ex)
        {
          // The exception is logged and not rethrown, so a failing chart command does not
          // propagate out of the click event.
          zalneBex.Logger.Iceberg.Error(ex);
        }
        finally
        {
          // The button is set enabled on success, on the early return and after an exception
          // alike.
          ActionButton.Enabled = true;
        }
      }
    }

    private sealed class MenuHandlers
    {
      public MainRibbonForm Owner;
      internal void OnPlanningClick(object sender, EventArgs e)
      {
        var owner = Owner;
        var strategy = owner?.GetStrategyControl();
        if (strategy == null)
          return;
        LanguageSelectorControl.OpenVolatilitySurface<ctlStrategy>(strategy, 'ɫ', 'ɋ');
      }

      internal void OnPlanningOption1(object sender, EventArgs e)
      {
        var owner = Owner;
        var strategy = owner?.GetStrategyControl();
        if (strategy == null)
          return;
        StartupForm.InvokeStrategyAction<ctlStrategy>(strategy, '\u0005', 112);
      }

      internal void OnPlanningOption2(object sender, EventArgs e)
      {
        var owner = Owner;
        var strategy = owner?.GetStrategyControl();
        if (strategy == null)
          return;
        StartupForm.InvokeStrategyAction<ctlStrategy>(strategy, 'Ή', 1023);
      }
    }
  }
}

/*
 * Refreshes ribbon controls from the strategy control p, and both entry points return at once when
 * p is null. DockItemState.UpdateState sets the visibility of the chain and basket bars and may
 * enable the mode item. It enables export only when every counted strategy leg is an option, then
 * sets the new item from the strategy's snapshot setting. TradesPanel.UpdateRibbon hands off to
 * UpdateOptionInputs, which copies Minimum, Maximum and Step from five evaluator inputs into the
 * ChartKey fields, or uses fallback values when an input is missing.
 */
#pragma warning disable CS0618
#pragma warning disable CS0168
#pragma warning disable CS0219
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.UI;
using IxroLio.Strategy.Controls;
using galdaLio;

namespace App.Ribbon {
  internal sealed partial class MainRibbonForm : RibbonForm {
    internal sealed partial class DockItemState {
      /// <summary>
      /// Each item is touched only when its field is non-null, so a form lacking some bars still
      /// updates the rest.
      /// </summary>
      public void UpdateState(ctlStrategy p)
      {
        if (p == null)
        {
          return;
        }

        if (ChainBar != null)
        {
          brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.SetControlVisible<Control>(ChainBar, WatchlistSettingsPanel.ReadHasChainOptions<ctlStrategy>(p, 555, 631), 'Ɍ', 'ɚ');
        }

        if (BasketBar != null)
        {
          brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.SetControlVisible<Control>(BasketBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ReadHasBasket<ctlStrategy>(p, 20, '\u0015'), 'Ä', 'Ò');

          // ModeItem.Enabled changes only when the item and BasketBar both pass the visibility
          // checks; otherwise it keeps its earlier value.
          if (ModeItem != null
            && IcebergSettingsPanel.IsVisible<BaseItem>(ModeItem, 'Ŝ', 289)
            && brameDor.Resources.Forms.Ribbon.RibbonStockScanner.IsControlVisible<Control>(BasketBar, 556, 567))
          {
            ModeItem.Enabled = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ReadModeEnabled<ctlStrategy>(p, 102, 4);
          }
        }

        if (ExportItem != null)
        {
          // A null strategy or securities list disables export and goes on to the snapshot
          // button below.
          List<Security> securities = StrategyChartPanel.GetStrategy<AbstractPartControl>(p, 772, '\u0301')?.GetOrderedSecuritiesList();
          if (securities == null)
          {
            ExportItem.Enabled = false;
            goto UpdateSnapshots;
          }

          // Example: a call with quantity 1, a put with quantity 0 and an excluded stock leave
          // optionCount at 1, so export is enabled; one stock with quantity 2 disables it whatever
          // else is present.
          int optionCount = 0;
          foreach (Security security in securities)
          {
            if (security == null)
            {
              continue;
            }
            if (brameDor.GlobalWorkspace.IsSecurityExcluded<Security>(security, 798, 847))
            {
              continue;
            }
            // A leg whose Abs result is below double.Epsilon counts as zero quantity and is
            // ignored, so a closed stock leg does not block export.
            if (brameDor.Resources.Forms.Ribbon.RibbonNewsReader.Abs(brameDor.Resources.Forms.Aphorisms.GetQuantity<Security>(security, 'Č', 302), 521, 'ɗ') < double.Epsilon)
            {
              continue;
            }
            // Any non-option leg with a quantity disables export for the whole strategy and
            // goes on to the snapshot update below.
            if (!(security is Option))
            {
              ExportItem.Enabled = false;
              goto UpdateSnapshots;
            }
            optionCount++;
          }
          // An empty list, or one where every leg was null, excluded or of zero quantity, leaves
          // the count at 0 and disables export.
          ExportItem.Enabled = optionCount > 0;
        }

        // Reached both after the export pass and by the early jumps, so the snapshot button is
        // updated in every case where p is non-null.
        UpdateSnapshots:
        if (NewItem != null)
        {
          StrategyContext strategy = ((AbstractPartControl)p).Strategy;
          bool? snapshotsEnabled = strategy?.Settings?.SnapshotsEnabled;
          // A null strategy, null settings or null flag all give false, and Checked mirrors
          // Enabled, so the button never shows checked while disabled.
          NewItem.Enabled = snapshotsEnabled.GetValueOrDefault();
          NewItem.Checked = NewItem.Enabled;
        }
      }
    }

    internal sealed partial class TradesPanel {
      /// <summary>
      /// The five ChartKey fields are used without null checks in UpdateOptionInputs, so they must
      /// be assigned before UpdateRibbon runs.
      /// </summary>
      public RibbonTabItem RibbonTab;
      public MainRibbonForm.ChartKey CallGroup;
      public MainRibbonForm.ChartKey ExpiryPanel;
      public MainRibbonForm.ChartKey StrikeGroup;
      public MainRibbonForm.ChartKey RatePanel;
      public MainRibbonForm.ChartKey ForeignRatePanel;

      public void UpdateRibbon(ctlStrategy p)
      {
        if (p == null)
        {
          return;
        }
        UpdateOptionInputs(p);
      }

      /// <summary>
      /// When the strategy or its underlying is missing, this returns without writing any field, so
      /// the ranges from the previous refresh stay in place.
      /// </summary>
      private void UpdateOptionInputs(ctlStrategy p)
      {
        if (p == null)
        {
          return;
        }
        if (StrategyChartPanel.GetStrategy<AbstractPartControl>(p, 581, 'ɀ') == null)
        {
          return;
        }
        if (brameDor.Resources.UserControls.Sidebar.ctlSidebarExpert.GetUnderlying<StrategyContext>(StrategyChartPanel.GetStrategy<AbstractPartControl>(p, 365, 'Ũ'), '\u034A', 860) == null)
        {
          return;
        }

        OptionEvaluatorInput underlyingInput = brameDor.Resources.Forms.frmUIPreview.GetUnderlyingPriceInput<ctlStrategy>(p, 795, '\u0319') as OptionEvaluatorInput;
        // Checked records whether the input exists; each of the five blocks below follows the same
        // pattern of copying the range or falling back to a fixed one.
        CallGroup.ChartButton.Checked = underlyingInput != null;
        if (underlyingInput != null)
        {
          CallGroup.Minimum = underlyingInput.Minimum;
          CallGroup.Maximum = underlyingInput.Maximum;
          CallGroup.Step = underlyingInput.Step;
        }
        else
        {
          // The fallback collapses the range to one point: a last price of 105.5 gives Minimum and
          // Maximum of 105.5 with Step 0.
          double price = brameDor.frmAbout.GetLastPrice<Security>(brameDor.Resources.UserControls.Sidebar.ctlSidebarExpert.GetUnderlying<StrategyContext>(StrategyChartPanel.GetStrategy<AbstractPartControl>(p, 554, 'ȯ'), '\u033D', 811), 553, 'ɒ');
          CallGroup.Minimum = price;
          CallGroup.Maximum = price;
          CallGroup.Step = 0d;
        }

        OptionEvaluatorInput expiryInput = brameDor.Resources.Forms.frmMainImages.GetExpiryInput<ctlStrategy>(p, '˰', 667) as OptionEvaluatorInput;
        ExpiryPanel.ChartButton.Checked = expiryInput != null;
        if (expiryInput != null)
        {
          ExpiryPanel.Minimum = expiryInput.Minimum;
          ExpiryPanel.Maximum = expiryInput.Maximum;
          ExpiryPanel.Step = expiryInput.Step;
        }
        else
        {
          DateTime today = brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.GetToday('ú', 134);
          // The date goes through GetDate by ref and is then turned into an OLE Automation double,
          // so Minimum and Maximum share the same number.
          today = brameDor.frmConnectDataFeed.GetDate(ref today, 866, '\u032C');
          ExpiryPanel.Minimum = brameDor.Resources.UserControls.Sidebar.chartBacktest.ToOADate(ref today, 341, 357);
          ExpiryPanel.Maximum = ExpiryPanel.Minimum;
          ExpiryPanel.Step = 0d;
        }

        OptionEvaluatorInput volatilityInput = StrategyChartPanel.GetVolatilityInput<ctlStrategy>(p, 135, 154) as OptionEvaluatorInput;
        StrikeGroup.ChartButton.Checked = volatilityInput != null;
        if (volatilityInput != null)
        {
          StrikeGroup.Minimum = volatilityInput.Minimum;
          StrikeGroup.Maximum = volatilityInput.Maximum;
          StrikeGroup.Step = volatilityInput.Step;
        }
        else
        {
          // With no volatility input, a fixed span of -10 to 10 with Step 0 is used; the two rate
          // blocks below use the same fallback.
          StrikeGroup.Minimum = -10d;
          StrikeGroup.Maximum = 10d;
          StrikeGroup.Step = 0d;
        }

        OptionEvaluatorInput rateInput = PowerSavingsSidebar.GetStrategyEvaluatorInput<ctlStrategy>(p, 'ó', 230) as OptionEvaluatorInput;
        RatePanel.ChartButton.Checked = rateInput != null;
        if (rateInput != null)
        {
          RatePanel.Minimum = rateInput.Minimum;
          RatePanel.Maximum = rateInput.Maximum;
          RatePanel.Step = rateInput.Step;
        }
        else
        {
          RatePanel.Minimum = -10d;
          RatePanel.Maximum = 10d;
          RatePanel.Step = 0d;
        }

        // Unlike the other inputs, the foreign rate input is read through a method on p itself.
        OptionEvaluatorInput foreignRateInput = p.StrategyAnalysisGrid_GetForeignRiskFreeRateInput() as OptionEvaluatorInput;
        ForeignRatePanel.ChartButton.Checked = foreignRateInput != null;
        if (foreignRateInput != null)
        {
          ForeignRatePanel.Minimum = foreignRateInput.Minimum;
          ForeignRatePanel.Maximum = foreignRateInput.Maximum;
          ForeignRatePanel.Step = foreignRateInput.Step;
        }
        else
        {
          ForeignRatePanel.Minimum = -10d;
          ForeignRatePanel.Maximum = 10d;
          ForeignRatePanel.Step = 0d;
        }
      }
    }
  }
}
#pragma warning restore CS0219
#pragma warning restore CS0168
#pragma warning restore CS0618

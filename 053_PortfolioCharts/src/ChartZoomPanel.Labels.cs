/*
 * Labels tagged with an ItemId act as on/off filters, and their state lives in the enabledKinds
 * map shared by all three methods. ToggleLabelHighlight flips one kind and recolours the clicked
 * label, and RefreshLabelColors recolours every tagged label from the map.
 * CollectHighlightedSecurities uses the same flags to filter the securities of the given
 * strategies.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
  internal sealed partial class ChartZoomPanel : IxroLio.UI.AbstractPartControl
  {
    private void RefreshLabelColors()
    {
      // Controls that are not labels, and labels without a Tag, are skipped. A kind missing from
      // the map is drawn as disabled.
      foreach (Control control in viewModel.labels)
        if (control is Label)
        {
          if ((control as Label).Tag == null)
            continue;
          ItemId kind = (ItemId)(control as Label).Tag;
          bool enabled = false;
          if (!enabledKinds.TryGetValue(kind, out enabled))
            enabled = false;
          (control as Label).ForeColor = enabled ? CashFlowSettingsPanel.MakeColor('\u0304', '\u037B') : SuspendedStrategyPair.PickHighlightColor(194, 174);
        }
    }
    /// <summary>
    /// A kind missing from the map counts as false, so the first click enables it. The new value is
    /// written with AddOrUpdate, and only this label is recoloured.
    /// </summary>
    private void ToggleLabelHighlight(object sender, EventArgs e)
    {
      Label label = sender as Label;
      if (label == null)
        return;
      if (label.Tag == null)
        return;
      ItemId kind = (ItemId)label.Tag;
      bool highlighted = false;
      if (!enabledKinds.TryGetValue(kind, out highlighted))
        highlighted = false;
      highlighted = !highlighted;
      enabledKinds.AddOrUpdate(kind, highlighted, (key, old) => highlighted);
      label.ForeColor = highlighted ? Color.White : Color.DimGray;
    }
    private List<galdaLio.Security> CollectHighlightedSecurities(List<galdaLio.Strategies.StrategyContext> strategies)
    {
      List<galdaLio.Security> result = new List<galdaLio.Security>();
      // Null or empty input gives an empty list, never null.
      if (strategies == null)
        return result;
      if (strategies.Count < 1)
        return result;
      // On a miss, TryGetValue sets its out value to false, so each flag is set back to true. A
      // kind never toggled therefore filters nothing.
      bool showLong = true, showShort = true, showCalls = true, showPuts = true, showUnderlyings = true, showItm = true, showAtm = true, showOtm = true;
      if (!enabledKinds.TryGetValue(ItemId.Long, out showLong))
        showLong = true;
      if (!enabledKinds.TryGetValue(ItemId.Short, out showShort))
        showShort = true;
      if (!enabledKinds.TryGetValue(ItemId.Call, out showCalls))
        showCalls = true;
      if (!enabledKinds.TryGetValue(ItemId.Put, out showPuts))
        showPuts = true;
      if (!enabledKinds.TryGetValue(ItemId.Underlying, out showUnderlyings))
        showUnderlyings = true;
      if (!enabledKinds.TryGetValue(ItemId.InTheMoney, out showItm))
        showItm = true;
      if (!enabledKinds.TryGetValue(ItemId.AtTheMoney, out showAtm))
        showAtm = true;
      if (!enabledKinds.TryGetValue(ItemId.OutOfTheMoney, out showOtm))
        showOtm = true;
      foreach (galdaLio.Strategies.StrategyContext strategy in strategies)
      {
        if (strategy == null) continue;
        if (strategy.Securities == null)
          continue;
        // A strategy the helper reports as disabled for the portfolio is skipped with all of its
        // securities.
        if (PortfolioChartControl2.HasDisabledStrategy<galdaLio.Portfolio.PortfolioData, galdaLio.Strategies.StrategyContext>(viewModel.portfolio, strategy, '\u02B2', '\u02D9'))
          continue;
        foreach (galdaLio.Security security in strategy.Securities)
        {
          double quantity = CtlAnalysis.GetQuantity<galdaLio.Security>(security, '\u00CD', 186);
          if (PortfolioPanel.ApplyMathFunction(quantity, '\u0399', 1022) < double.Epsilon)
            continue;
          // The sign of the quantity decides long or short, and a zero quantity passes both
          // checks.
          if (!showLong && quantity > 0d)
            continue;
          if (!showShort && quantity < 0d)
            continue;
          galdaLio.Options.Option option = security as galdaLio.Options.Option;
          // Any security that is not an Option counts as an underlying. The call, put and
          // moneyness filters below apply only to options, and each disabled filter that matches
          // drops the option.
          if (!showUnderlyings && option == null)
            continue;
          if (option != null)
          {
            if (!showCalls && HedgeSettingsPanel2.GetOptionSeries<galdaLio.Options.Option>(option, 937, '\u03CA') == DataFeed.OptionSeries.CALL)
              continue;
            if (!showPuts && HedgeSettingsPanel2.GetOptionSeries<galdaLio.Options.Option>(option, 600, '\u023B') == DataFeed.OptionSeries.PUT)
              continue;
            if (!showItm && ItemPickerForm.GetMoneyness<galdaLio.Options.Option>(option, '\u0311', 796) == galdaLio.Options.OptionMoneyness.ITM)
              continue;
            if (!showAtm && ItemPickerForm.GetMoneyness<galdaLio.Options.Option>(option, '\u0284', 649) == galdaLio.Options.OptionMoneyness.ATM)
              continue;
            if (!showOtm && ItemPickerForm.GetMoneyness<galdaLio.Options.Option>(option, '\u03B9', 948) == galdaLio.Options.OptionMoneyness.OTM)
              continue;
          }
          // The list follows the order of strategies and securities. A security held by two
          // strategies is added twice.
          result.Add(security);
        }
      }
      return result;
    }
  }
}

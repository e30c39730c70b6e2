/*
 * Pushes one set of broker order parameters onto a security and, when it is an underlying, onto
 * its options, hidden options, futures, forwards and option-chain symbols. It also keeps the
 * panel's date and integer inputs enabled in step with their combo box and check box.
 * ApplyOrderParameters calls itself for each child security, so every child passes the same
 * guards, including the check that its data feed is this panel's dataFeed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar.Controls;
using IxroLio.Strategy.Classes;
using IxroLio.Strategy.Controls.Basket;
using IxroLio.Strategy.Controls.Views;
using IxroLio.Strategy.Forms.Settings;
using IxroLio.Strategy.Forms.Strategy;
using IxroLio.Strategy.Resources;
using IxroLio.Strategy.Resources.Forms;

namespace StrategyPanels
{
  internal sealed partial class StrategySettingsPanel2 : UserControl
  {
    private void ApplyOrderParameters(Security e, BrokerOrderParameters m)
    {
      // Each guard below ends the call without changing anything, and a child that fails one is
      // skipped along with its own children.
      if (ctlStrategy.AreBrokerOrdersEqual<BrokerOrderParameters, BrokerOrderParameters>(m, null, 133, 155))
        return;
      if (e == null)
        return;
      if (IxroLio.Strategy.Forms.Settings.frmStrategySettings.IsTradable<Security>(e, 965, 923))
        return;
      if (FrmAccountMismatch.AreSymbolsEqual<SymbolSelection, SymbolSelection>(ImportPosition.ResolveSymbol<Security>(e, 413, 450), null, 519, 636))
        return;
      if (FrmFutureOptionWarning.GetDataFeed<Security>(e, 686, 742) == null)
        return;
      if (FrmFutureOptionWarning.GetDataFeed<Security>(e, 83, 27) != this.dataFeed)
        return;
      // Reached only when the resolved symbol is not null and the security's data feed is this
      // panel's.
      ImportPosition.ResolveSymbol<Security>(e, 646, 729).BrokerOrderParameters = m;

      // Securities that are not underlyings stop here, since only underlyings have children to
      // walk.
      Underlying security = e as Underlying;
      if (security == null)
        return;
      if (security.Options != null)
      {
        foreach (Option option in security.Options)
          this.ApplyOrderParameters(option, m);
      }
      if (security.HiddenOptions != null)
      {
        foreach (Option option in security.HiddenOptions)
          this.ApplyOrderParameters(option, m);
      }
      if (security.Futures != null)
      {
        foreach (UnderlyingFuture underlyingFuture in security.Futures)
          this.ApplyOrderParameters(underlyingFuture, m);
      }
      if (security.Forwards != null)
      {
        foreach (UnderlyingForward underlyingForward in security.Forwards)
          this.ApplyOrderParameters(underlyingForward, m);
      }
      if (SecurityBasketControl.GetOptionChain<Underlying>(security, 988, '\u00B7') == null)
        return;
      List<OptionChainElement> elements = SecurityBasketControl.GetOptionChain<Underlying>(security, 773, '\u035E').GetElementsAsList();
      if (elements == null)
        return;
      // Chain elements get m set directly on their symbol, without the guards used for the
      // recursive calls; null elements and null symbols are skipped.
      foreach (OptionChainElement current in elements)
      {
        if (current == null)
          continue;
        if (current.Symbol == null)
          continue;
        current.Symbol.BrokerOrderParameters = m;
      }
    }

    private void HandleCheckBoxChanged(object e, EventArgs m)
    {
      this.SettingsControls.IntegerInput.Enabled = IxroLio.Strategy.Controls.Basket.ctlBasket.IsChecked<CheckBoxX>(this.OptionCheckBox, 305, '\u010E');
    }

    private void RefreshControlStates()
    {
      StrategyMarketSessionTimesMode timesMode = (StrategyMarketSessionTimesMode)StrategySettingsControl.ComboSelectedValue<ComboBoxEx>(this.SettingsControls.ComboBox, 1, 803, 847);
      // dateLabel is enabled only in CUSTOM mode, and both date inputs then follow its state, so
      // this step must run before them.
      ctlPayoff.SetEnabledState<Control>(this.dateLabel, timesMode == StrategyMarketSessionTimesMode.CUSTOM, 350, 340);
      this.SettingsControls.DateTimeInput.Enabled = PriceFilterDialog.IsControlUsable<Control>(this.dateLabel, 862, 846);
      this.dateInput.Enabled = this.dateLabel.Enabled;
    }
  }
}

/*
 * Updates the distribution chart's header titles and refills the expiry combo box. With no
 * strategy, or when the full-recalculation check returns true, or when the main underlying's
 * symbol matches the stored current value, it only writes the last-price and last-update titles
 * from the chart state and stops. Otherwise it stores the new symbol, refreshes the distribution
 * and lists a default entry followed by the sorted non-null expiries, widening the drop-down to
 * fit the longest text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using DataFeed;
namespace IxroLio.OpenInterest.Charts {
  public partial class CtlDistribution: IxroLio.UI.AbstractPartControl {

    /// <exclude />
    protected override void INT_FullRedraw() {
      // The indexing below needs at least four titles on the chart.
      System.Collections.ObjectModel.Collection<Title> titles = chartGex.Titles;
      // These defaults for titles 2 and 3 are kept only on the path that reloads the distribution,
      // because both early returns overwrite them.
      titles[2].Text = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.IsItemEnabled(toolStripMenuItemCopy, 29, 15) ? IxroLio.OpenInterest.Resources.CtlStrikes.LastTitleEnabledText() : IxroLio.OpenInterest.Resources.CtlStrikes.LastTitleDisabledText();
      titles[3].Text = string.Empty;
      if (strategy == null || IxroLio.OpenInterest.Views.CtlViewOpenInterest.NeedsFullRecalc(strategy, 'Ű', 260)) {
        titles[2].Text = IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers.FormatText<string, object>(IxroLio.OpenInterest.Resources.CtlStrikes.LastTitleFormat(), chartState.PriceText, 418, 425);
        titles[3].Text = IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers.FormatText<string, object>(IxroLio.OpenInterest.Resources.CtlStrikes.DateTimeTitleFormat(), IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.FormatDateValue(ref chartState.LastUpdate, IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787427, null, 5), 392, 510), 615, 620);
        return;
      }
      // The symbol stays null when there is no main underlying or no symbol selection.
      galdaLio.Underlyings.Underlying underlyer = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.AssemblyResolver.GetMainUnderlying<galdaLio.Strategies.StrategyContext>(strategy, 'ɬ', 'ȳ');
      string symbol = null;
      if (underlyer != null) {
        SymbolSelection selection = IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers.GetSymbolSelection<galdaLio.Security>(underlyer, '˷', 658);
        if (selection != null) {
          symbol = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.AssemblyResolver.GetSymbol(selection, 'Ǝ', 'ƣ');
        }
      }
      // An unchanged symbol means the expiry list is already current, so only the titles are
      // refreshed.
      if (IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.AreEqual(symbol, CurrentValueText, 'Ȅ', 576)) {
        titles[2].Text = IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers.FormatText<string, object>(IxroLio.OpenInterest.Resources.CtlStrikes.LastTitleFormat(), chartState.PriceText, 738, 745);
        titles[3].Text = IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers.FormatText<string, object>(IxroLio.OpenInterest.Resources.CtlStrikes.DateTimeTitleFormat(), IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.FormatDateValue(ref chartState.LastUpdate, IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787427, null, 5), 790, 864), 50, 57);
        return;
      }
      // Stored before the refresh so the next redraw with the same symbol takes the short path
      // above.
      CurrentValueText = symbol;
      RefreshDistribution(strategy);
      // With no distribution data the combo box keeps its previous items.
      if (distributionDb == null) return;
      List<OptionChainTradingClassExpirySelection> expiries = distributionDb.GetExpiries();
      if (expiries != null) {
        try {
          expiries.Sort();
          // BeginUpdate is paired with EndUpdate in the finally block, so redrawing resumes even
          // after an exception.
          expiryComboBox.BeginUpdate();
          expiryComboBox.Items.Clear();
          string firstEntry = IxroLio.OpenInterest.Resources.CtlStrikes.DefaultExpiryText();
          expiryComboBox.Items.Add(firstEntry);
          int maxWidth = TextRenderer.MeasureText(firstEntry, Font).Width;
          foreach (OptionChainTradingClassExpirySelection item in expiries) {
            if (item == null) continue;
            expiryComboBox.Items.Add(item);
            maxWidth = Math.Max(maxWidth, TextRenderer.MeasureText(item.ToString(), Font).Width);
          }
          // For example, a 120 px box whose longest entry measures 150 px gets a drop-down of 150
          // plus the scroll bar width plus 8; a longest entry of 100 px keeps it at 120.
          expiryComboBox.DropDownWidth = expiryComboBox.Width;
          if (maxWidth > expiryComboBox.Width) {
            expiryComboBox.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;
          }
          // The default entry makes the count at least one, so index 0 selects that entry.
          if (expiryComboBox.Items.Count > 0) {
            expiryComboBox.SelectedIndex = 0;
          }
        }
        catch (Exception e) {
          // Errors are logged, not rethrown.
          zalneBex.Logger.Iceberg.Error(e);
        }
        finally {
          expiryComboBox.EndUpdate();
        }
      }
    }

  } // class CtlDistribution
} // namespace

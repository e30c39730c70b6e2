/*
 * Refreshes the open-interest chart's title lines and, when the strategy's main-underlying trading
 * class has changed, reloads open-interest data and rebuilds the expiry drop-down. The statusText
 * field holds the last trading class seen, so repeated redraws with the same class only refresh
 * the titles. The expiry list is sorted, loaded into the combo box and its drop-down widened to
 * fit the longest entry, and the first expiry is selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using zalneBex;
using galdaLio.Strategies;
using galdaLio.Underlyings;

using DataFeed;

using OpenInterest;

using IxroLio.UI;

namespace OpenInterestCharts
{
   internal sealed partial class OpenInterestChartControl : AbstractPartControl
   {
      protected override void INT_FullRedraw()
      {
         // Titles[2] starts from the enabled or disabled text for the context menu item and
         // Titles[3] is cleared; both early-return paths below overwrite these.
         chartView.ChartView.Titles[2].Text = contextMenuItem.Enabled ? IxroLio.OpenInterest.Resources.CtlStrikes.LastTitleEnabledText() : IxroLio.OpenInterest.Resources.CtlStrikes.LastTitleDisabledText();
         chartView.ChartView.Titles[3].Text = string.Empty;

         // With no strategy, or when NeedsFullRecalc reports true, only the symbol and last-update
         // titles are shown and nothing is reloaded.
         if (strategy == null || IxroLio.OpenInterest.Views.CtlViewOpenInterest.NeedsFullRecalc(strategy, '\u0322', 854))
         {
            chartView.ChartView.Titles[2].Text = string.Format(IxroLio.OpenInterest.Resources.CtlStrikes.LastTitleFormat(), chartView.Symbol);
            chartView.ChartView.Titles[3].Text = string.Format(IxroLio.OpenInterest.Resources.CtlStrikes.DateTimeTitleFormat(), lastUpdate.ToString(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787424, null, 6)));
            return;
         }

         string tradingClass;
         // The trading class stays null when there is no main underlying or it has no symbol
         // selection.
         Underlying underlying = strategy.UserDefinedMainUnderlying;
         if (underlying == null)
         {
            tradingClass = null;
         }
         else
         {
            SymbolSelection symbolSelection = underlying.Symbol;
            tradingClass = (object)symbolSelection == null ? null : symbolSelection.TradingClass;
         }

         // String equality compares values, so an unchanged class, including null after null,
         // skips the reload.
         if (tradingClass == statusText)
         {
            chartView.ChartView.Titles[2].Text = string.Format(IxroLio.OpenInterest.Resources.CtlStrikes.LastTitleFormat(), chartView.Symbol);
            chartView.ChartView.Titles[3].Text = string.Format(IxroLio.OpenInterest.Resources.CtlStrikes.DateTimeTitleFormat(), lastUpdate.ToString(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.DecodeResourceString(1116787425, null, 7)));
            return;
         }

         // The new class is stored before reloading, so the next redraw with this class takes the
         // shortcut above.
         statusText = tradingClass;
         UpdateOpenInterest(strategy);

         if (optionPainDb == null)
         {
            return;
         }

         // The expiry list is rebuilt only when GetExpiries returns a list of expiry selections.
         object expiries = optionPainDb.GetExpiries();
         if (!(expiries is List<OptionChainTradingClassExpirySelection>))
            return;

         try
         {
            ((List<OptionChainTradingClassExpirySelection>)expiries).Sort();
            expiryComboBox.BeginUpdate();
            expiryComboBox.Items.Clear();

            int num = 0;
            foreach (OptionChainTradingClassExpirySelection current in (expiries as List<OptionChainTradingClassExpirySelection>))
            {
               if (current is OptionChainTradingClassExpirySelection)
               {
                  expiryComboBox.Items.Add(current);
                  var size = TextRenderer.MeasureText(current.ToString(), this.Font);
                  num = Math.Max(num, size.Width);
               }
            }

            ((ComboBox)expiryComboBox).DropDownWidth = ((Control)expiryComboBox).Width;
            // If the widest text exceeds the box, for example 150 against 120 with a 17-pixel
            // scroll bar, the drop-down becomes 150 + 17 + 8 = 175 pixels.
            if (num > ((Control)expiryComboBox).Width)
            {
               ((ComboBox)expiryComboBox).DropDownWidth = num + SystemInformation.VerticalScrollBarWidth + 8;
            }

            if (expiryComboBox.Items.Count > 0)
            {
               ((ListControl)expiryComboBox).SelectedIndex = 0;
            }
         }
         catch (Exception e)
         {
            // Errors are logged, not rethrown, and EndUpdate still runs in the finally block.
            Logger.Iceberg.Error(e);
         }
         finally
         {
            ((ComboBox)expiryComboBox).EndUpdate();
         }
      }
   }
}

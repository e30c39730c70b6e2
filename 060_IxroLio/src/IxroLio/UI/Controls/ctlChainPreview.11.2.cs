/*
 * Nested helpers of the chain preview control that price option chains, refresh grid rows and
 * apply filter results. PriceChain walks every strike of a selected trading class and expiry. For
 * each strike that has both a call and a put, it builds Black-Scholes calculators and stores them
 * in the owner's chainEntries, keyed by chain element. RowUpdateWorker later reprices rows in
 * parallel with a new underlying price, analysis date and volatility. ProcessRows then hands each
 * row back to the owner and clears its updating flag. The filter handlers read a closed filter
 * form's selection, release the form and pass the selection to the control.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.OptionInfo;
using elbeRen;
using elbeRen.BlackScholes;
using galdaLio;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI.Controls.Parts;
using IxroLio.UI.Forms.Chain;
using galdaLio.Options;
using galdaLio.Underlyings;

namespace IxroLio.UI.Controls
{
  public partial class ctlChainPreview : AbstractPartControl
  {
    private sealed partial class ChainPricingContext
    {
      /// <summary>
      /// Builds or replaces the call and put entries for every strike of one trading class and
      /// expiry.
      /// </summary>
      internal void PriceChain(OptionChainTradingClassExpirySelection selection)
      {
        if (selection == null) return;

        // The `as` cast yields null when the strikes are not a List<double>, and the method then
        // returns having priced nothing.
        var strikes = ChainLookup.GetOptionChains<Underlying>(Underlying, 618, 557).GetStrikes(selection.TradingClass, selection.Expiry) as List<double>;
        if (strikes == null) return;

        foreach (double strike in strikes)
        {
          var selector = new EntrySelector();
          OptionChainElement callElement = null;
          OptionChainElement putElement = null;

          // FindCallPut fills callElement and putElement through ref, so both start as null and
          // stay null when a side is not found.
          ctlStrategyPropertiesHorizontal.FindCallPut<string, OptionChain>(
              ChainLookup.GetOptionChains<Underlying>(Underlying, 895, 824),
              selection.TradingClass,
              selection.Expiry,
              strike,
              ref callElement,
              ref putElement,
              746,
              724);

          // Strikes missing either side are skipped entirely, so no half pair is ever stored.
          if (callElement == null || putElement == null) continue;

          var CalcCall = new OptionCalcBlackScholesCall();
          var CalcPut = new OptionCalcBlackScholesPut();

          // Calculation stays disabled while the strike, dates, inputs and volatility are assigned
          // one by one.
          CalcCall.CalcEnabled = false;
          CalcPut.CalcEnabled = false;

          CalcCall.Strike = strike;
          CalcPut.Strike = strike;

          CalcCall.ExpiryDate = selection.Expiry;
          CalcPut.ExpiryDate = selection.Expiry;

          // Both sides use the owner's lastUpdated as analysis date, the same moment used for the
          // volatility lookup below.
          CalcCall.AnalysisDate = Owner.lastUpdated;
          CalcPut.AnalysisDate = Owner.lastUpdated;

          PortfolioHistoryInfoPanelDataEventArgs.SetCalcInput<OptionCalc>(CalcCall, AxisHelpers.GetDefaultInput(320, '\u0173'), '\u0001', 57);
          PortfolioHistoryInfoPanelDataEventArgs.SetCalcInput<OptionCalc>(CalcPut, AxisHelpers.GetDefaultInput(459, '\u01F8'), '\u032F', 791);

          CalcCall.Volatility = Underlying.GetOptionVolatility(OptionSeries.Call, selection.TradingClass, selection.Expiry, Owner.lastUpdated, strike);
          CalcPut.Volatility = Underlying.GetOptionVolatility(OptionSeries.Put, selection.TradingClass, selection.Expiry, Owner.lastUpdated, strike);

          // Enabled here so that the Price read for the tick lookup reflects the inputs just set.
          CalcCall.CalcEnabled = true;
          CalcPut.CalcEnabled = true;

          // A side without a symbol keeps 0.001 as its tick size.
          double minTickCall = 0.001;
          double minTickPut = 0.001;
          if (callElement.Symbol != null)
          {
            minTickCall = callElement.Symbol.GetMinTick(CalcCall.Price);
          }
          if (putElement.Symbol != null)
          {
            minTickPut = putElement.Symbol.GetMinTick(CalcPut.Price);
          }

          selector.CallEntry = new ChainEntry { Calc = CalcCall, MinTick = minTickCall, Element = callElement };
          selector.PutEntry = new ChainEntry { Calc = CalcPut, MinTick = minTickPut, Element = putElement };

          // The update delegates ignore the existing entry and return the new one, so repricing a
          // strike always overwrites what was stored for that element.
          Owner.chainEntries.AddOrUpdate(callElement, selector.CallEntry, selector.GetCallEntry);
          Owner.chainEntries.AddOrUpdate(putElement, selector.PutEntry, selector.GetPutEntry);

          // Entries are left in chainEntries with calculation disabled; RowUpdateWorker.UpdateRow
          // re-enables it after setting fresh inputs.
          CalcCall.CalcEnabled = false;
          CalcPut.CalcEnabled = false;
        }
      }

      /// <summary>
      /// Distance in price units either side of the reference price; with a reference of 100,
      /// strikes 95 and 105 both give 5.
      /// </summary>
      internal double AbsoluteStrikeDistance(double strike)
      {
        return Math.Abs(strike - IxroLio.UI.Resources.ctlStrategyHistoricalGreeksComposition.GetReferencePrice<Security>(Underlying, 659, 759));
      }
    }

    /// <summary>
    /// Carries one strike's entries so its methods can act as AddOrUpdate update factories that
    /// always return the fresh entry.
    /// </summary>
    private sealed class EntrySelector
    {
      public ctlChainPreview.ChainEntry CallEntry;
      public ctlChainPreview.ChainEntry PutEntry;

      internal ChainEntry GetCallEntry(OptionChainElement element, ChainEntry existing)
      {
        return this.CallEntry;
      }

      internal ChainEntry GetPutEntry(OptionChainElement element, ChainEntry existing)
      {
        return this.PutEntry;
      }
    }

    private sealed class ExpiryMatcher
    {
      public DataFeed.OptionChainTradingClassExpirySelection Expiry;

      /// <summary>
      /// Exact equality, so an option whose expiry differs from the selection in any component does
      /// not match.
      /// </summary>
      internal bool MatchesExpiry(Option option)
      {
        return SymbolDetailsPanel.GetExpiryDate<Security>(option, '\u01D0', 467) == Expiry.Expiry;
      }
    }

    /// <summary>
    /// Every field must be set before UpdateRowsInParallel or ProcessRows runs.
    /// </summary>
    private sealed class RowUpdateWorker
    {
      public List<GridRow> Rows;
      public ConcurrentDictionary<DateTime, double> VolatilityByDate;
      public double UnderlyingPrice;
      public DateTime AnalysisDate;
      public Underlying Underlying;
      public ctlChainPreview Preview;
      public Action<GridRow> RowHandler;

      /// <summary>
      /// Any exception, including the AggregateException from Parallel.ForEach, is logged and not
      /// rethrown.
      /// </summary>
      internal void UpdateRowsInParallel()
      {
        try
        {
          List<GridRow> rows = Rows;
          Action<GridRow> handler = RowHandler;
          // With no handler set, UpdateRow is used and cached in RowHandler for later calls.
          if (handler == null)
          {
            handler = this.UpdateRow;
            RowHandler = handler;
          }
          Parallel.ForEach(rows, handler);
        }
        catch (Exception ex)
        {
          CtlFuturesTermStructure.GetLogger(769, 769).Error(ex);
        }
      }

      internal void UpdateRow(GridRow row)
      {
        var element = ColumnLookup.GetRowElement<GridElement>(row, 164, '\u00C5') as ChainGridElement;
        // Rows that are not ChainGridElement, or that lack a call or put calculator, are left
        // untouched.
        if (element == null) return;
        if (element.Call == null || element.Call.Calc == null) return;
        if (element.Put == null || element.Put.Calc == null) return;

        double price;
        // The value found for the call's expiry date becomes the underlying price for both sides;
        // with no entry for that date, UnderlyingPrice is used.
        if (!VolatilityByDate.TryGetValue(element.Call.Calc.ExpiryDate, out price))
        {
          price = UnderlyingPrice;
        }

        // Each calculator is disabled during the input changes and re-enabled afterward, unlike
        // PriceChain, which leaves them disabled.
        element.Call.Calc.CalcEnabled = false;
        element.Call.Calc.UnderlyingPrice = price;
        element.Call.Calc.AnalysisDate = AnalysisDate;
        element.Call.Calc.Volatility = Underlying.GetOptionVolatility(OptionSeries.Call, element.Call.Element.TradingClass, element.Call.Calc.ExpiryDate, AnalysisDate, element.Call.Calc.Strike);
        element.Call.Calc.CalcEnabled = true;

        element.Put.Calc.CalcEnabled = false;
        element.Put.Calc.UnderlyingPrice = price;
        element.Put.Calc.AnalysisDate = AnalysisDate;
        element.Put.Calc.Volatility = Underlying.GetOptionVolatility(OptionSeries.Put, element.Put.Element.TradingClass, element.Put.Calc.ExpiryDate, AnalysisDate, element.Put.Calc.Strike);
        element.Put.Calc.CalcEnabled = true;
      }

      /// <summary>
      /// Hands each row to the owner in list order, one at a time.
      /// </summary>
      internal void ProcessRows(Task task)
      {
        try
        {
          foreach (GridRow row in Rows)
          {
            Preview.UpdateChainRow(row, Underlying);
          }
        }
        finally
        {
          // In finally, so IsUpdating is reset even when UpdateChainRow throws.
          Preview.updateState.IsUpdating = false;
        }
      }
    }

    private sealed class ExpiriesFilterHandler
    {
      public FrmCustomFilterExpiries ExpiriesForm;
      public ctlChainPreview Preview;

      internal void OnExpiriesFormClosed(object sender, EventArgs e)
      {
        // Only a non-null List result is applied; otherwise the handler returns before releasing
        // the form or changing the filter.
        if (ExpiriesForm.Result == null) return;

        var expiries = ExpiriesForm.Result as List<OptionChainTradingClassExpirySelection>;
        if (expiries == null) return;

        IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.ReleaseForm<Form>(ExpiriesForm, 465, 432);
        this.Preview.SetCustomFilterExpiries(expiries);
      }
    }

    private sealed class StrikesFilterHandler
    {
      public IxroLio.UI.Forms.Chain.frmCustomFilterStrikes StrikesForm;
      public ctlChainPreview Preview;

      internal void OnStrikesFormClosed(object sender, EventArgs e)
      {
        List<double> strikes;
        // A null selection is passed on as null, so this handler always releases the form and
        // always updates the strike filter.
        if (StrikesForm.SelectedStrikes != null)
        {
          // Copies the selection into a new list, so later changes to the form's SelectedStrikes
          // do not affect the filter.
          strikes = new List<double>((IEnumerable<double>)StrikesForm.SelectedStrikes);
        }
        else
        {
          strikes = null;
        }
        IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.ReleaseForm<Form>(StrikesForm, 445, 476);
        this.Preview.SetCustomFilterStrikes(strikes);
      }
    }
  }
}

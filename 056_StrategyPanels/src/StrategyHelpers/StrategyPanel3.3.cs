/*
 * Keeps the strategy panel's child views and the loaded strategy in step. It redraws and sizes
 * child panes, reacts when the underlying changes, creates options and places trades, and stores
 * chain filter choices. Several entry points return early when the control is disposed or
 * disposing, or when no strategy is loaded. Trade placement clears pending trades, trades only the
 * gap between the wanted lots and the held quantity, and then flags the strategy for immediate
 * recalculation. The handlers at the end copy chain selections into the strategy's
 * ChainViewSettings or pass events on to stored handlers.
 */
using galdaLio;
using galdaLio.Underlyings;
using galdaLio.Options;
using galdaLio.Trades;
using DataFeed;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace StrategyHelpers
{
  internal sealed partial class StrategyPanel3 : AbstractPartControl
  {
    #region Redraw

    /// <summary>
    /// Calls FastRedraw on each child view that exists and skips null ones, so a layout without
    /// some children still redraws.
    /// </summary>
    protected override void INT_Redraw()
    {
      if (IsDisposed)
        return;

      if (Disposing)
        return;

      if (strategy == null)
        return;

      if (PropertiesPanel != null) PropertiesPanel.FastRedraw();
      if (ChainControl != null) ChainControl.FastRedraw();
      if (SimpleChainControl != null) SimpleChainControl.FastRedraw();
      if (ChartsCompound != null) ChartsCompound.FastRedraw();
      if (BasketControl != null) BasketControl.FastRedraw();
      if (StrategyDataControl != null) StrategyDataControl.FastRedraw();
    }

    #endregion Redraw

    #region INT_AutoSize

    /// <summary>
    /// Clears m_autoSize and sets pane sizes between SuspendLayout and ResumeLayout. In the
    /// horizontal layout the main panel gets half of the client width left after the expandable
    /// splitter: with width 1000 and a 6-pixel splitter, that is round(994 × 0.5) = 497.
    /// </summary>
    protected override void INT_AutoSize()
    {
      m_autoSize = false;
      SuspendLayout();

      Size size;

      if (basketEvents.IsHorizontal)
      {
        int topHeight = PropertiesPanel.GetIdealHeight();
        PropertiesPanel.Height = topHeight;
        // Uses the main panel's current height, so the side panel takes half of it after the
        // splitter bar is removed.
        int sideHeight = (int)Math.Round((basketEvents.MainPanel.Height - basketEvents.SplitterBar.Height) * 0.5);
        basketEvents.SidePanel.Height = sideHeight;
        size = ClientSize;
        int mainWidth = (int)Math.Round((size.Width - expandableSplitter.Width) * 0.5);
        basketEvents.MainPanel.Width = mainWidth;
      }
      else
      {
        int leftWidth = (int)Math.Round((basketEvents.MainPanel.Width - basketEvents.SplitterBar.Width) * 0.5);
        basketEvents.SidePanel.Width = leftWidth;
        int bottomHeight = PropertiesPanel.GetIdealHeight();
        PropertiesPanel.Height = bottomHeight;
        size = ClientSize;
        // bottomHeight is reused here. The main panel gets DefaultRatio of the height left after
        // the properties panel and the splitter: with height 800, ideal 200 and a 6-pixel
        // splitter, that is 594 × DefaultRatio.
        bottomHeight = (int)Math.Round((size.Height - bottomHeight - expandableSplitter.Height) * DefaultRatio);
        basketEvents.MainPanel.Height = bottomHeight;
      }

      ResumeLayout();
    }

    #endregion INT_AutoSize
    /// <summary>
    /// Redraws only the basket view. Any exception is logged and not rethrown, so the caller goes
    /// on.
    /// </summary>
    public void ApplyStrategy()
    {

      if (IsDisposed)
        return;

      if (Disposing)
        return;

      if (strategy == null) return;

      try
      {
        BasketControl.FullRedraw();
      }
      catch (Exception e)
      {
        zalneBex.Logger.Iceberg.Error(e);
      }

    }


    #region Underlying

    public void OnUnderlyingChanged(Underlying underlying)
    {
      // Runs RaiseCompleted synchronously on the control's thread, before the check for an
      // unchanged underlying, whenever a refresh handler is attached.
      if (refreshHandler != null)
        Invoke(new MethodInvoker(RaiseCompleted));

      // get the underlying currently on the view
      Underlying currUnderlying = StrategyDataControl.Underlying;

      // Nothing is reloaded when the new underlying is the one already shown.
      if (currUnderlying != null && currUnderlying == underlying)
        return;

      if (ChainControl != null)
      {
        ChainControl.SetChainData(underlying, underlying.OptionsChain, true);
      }

      if (SimpleChainControl != null)
        SimpleChainControl.FullRedraw();

      IsActive = false;

      // Marks the panel inactive and starts loading open positions for the new underlying.
      LoadOpenPositionsAsync(false, null);
    }

    #endregion Underlying

    /// <summary>
    /// Returns null when there is no strategy, no underlying or no symbol, or when AddOption
    /// returns something that is not an Option.
    /// </summary>
    public Option CreateOption(Underlying underlying, string expires,
        OptionSeries series, double strike, DateTime today)
    {

      if (strategy == null)
      {
        return (null);
      }

      if (underlying == null)
      {
        return (null);
      }

      if (underlying.Symbol == null)
      {
        return (null);
      }

      object obj = strategy.AddOption(underlying.Symbol.Symbol, expires, series, strike, today, true, false);

      if (!(obj is Option))
      {
        return (null);
      }

      return (obj as Option);
    }
    public List<Trade> AddOptionTrade(Option option, double lots)
    {

      if (option == null)
      {
        return (null);
      }

      if (option.Trades == null)
      {
        return null;
      }


      if (strategy == null)
      {
        return (null);
      }

      // Pending trades are cleared before the gap is computed. With lots 5 and quantity 3, limit
      // is 2. With lots 1 and quantity 3, limit is -2.
      option.Trades.RemoveAllPendingTrades();
      double limit = lots - option.Trades.Quantity;

      // When the position already matches, no trade is added. The method returns without
      // recalculation if pending orders are still reported and trades plus pending number at least
      // one. Otherwise it only flags recalculation.
      if (Math.Abs(limit) < double.Epsilon)
      {
        if (option.Trades.HasPendingOrders)
        {
          int tradeCount = option.Trades.NumberOfTrades;
          int pendingCount = option.Trades.PendingCount;

          if (tradeCount + pendingCount >= 1)
          {
            return null;
          }
        }

        strategy.ImmediateRecalc = true;
        return null;
      }

      double theoPrice = 0d;
      TradeLimitPrice tradeLimitPrice = TradeLimitPrice.ProfitLoss;

      ProfitLossPrice psCase = option.ProfitLossPriceType;

      // BID, ASK and Last use a Pessimistic limit priced at that quote. Mid, Fair, MARKET and
      // Orders keep theoPrice at 0 and choose their own limit type. Any other value keeps
      // ProfitLoss.
      switch (psCase)
      {
        case ProfitLossPrice.BID:
          {
            tradeLimitPrice = TradeLimitPrice.Pessimistic;
            theoPrice = option.Bid;
          }
          break;
        case ProfitLossPrice.ASK:
          {
            tradeLimitPrice = TradeLimitPrice.Pessimistic;
            theoPrice = option.Ask;

          }
          break;
        case ProfitLossPrice.Last:
          {
            tradeLimitPrice = TradeLimitPrice.Pessimistic;
            theoPrice = option.Last;
          }
          break;
        case ProfitLossPrice.Mid:
          {
            tradeLimitPrice = TradeLimitPrice.Mid;
          }
          break;
        case ProfitLossPrice.Fair:
          {
            tradeLimitPrice = TradeLimitPrice.Theoretical;
          }
          break;
        case ProfitLossPrice.MARKET:
          {
            tradeLimitPrice = TradeLimitPrice.MARKET;
          }
          break;
        case ProfitLossPrice.Orders:
          {
            tradeLimitPrice = TradeLimitPrice.ProfitLoss;
          }
          break;
      }

      // Adds a trade for the signed gap, tagged as coming from the strategy, then asks the
      // strategy to recalculate at once.
      List<Trade> retVal = option.AddTrade(limit, tradeLimitPrice, theoPrice, OrderSource.Strategy);
      strategy.ImmediateRecalc = true;
      return retVal;
    }

    #region expiries changed
    /// <summary>
    /// This handler and the three after it ignore the call when there is no strategy or no
    /// ChainViewSettings, and otherwise store the value as given.
    /// </summary>
    private void SetCustomExpiries(object sender, List<OptionChainTradingClassExpirySelection> selection)
    {
      if (strategy == null)
        return;
      if (strategy.ChainViewSettings == null)
        return;

      strategy.ChainViewSettings.CustomExpiries = selection;

    }

    #endregion expiries changed

    #region strikes changed


    private void SetCustomStrikes(object sender, List<double> selection)
    {
      if (strategy == null)
        return;
      if (strategy.ChainViewSettings == null)
        return;

      strategy.ChainViewSettings.CustomStrikes = selection;
    }
    #endregion strikes changed
    #region nexpiries changed

    private void SetNumExpiries(object sender, int nexpiries)
    {
      if (strategy == null)
        return;
      if (strategy.ChainViewSettings == null)
        return;

      strategy.ChainViewSettings.NumExpiries = nexpiries;
    }
    #endregion nexpiries changed
    #region nstrikes changed

    private void SetNumStrikes(object sender, int numStrikes)
    {
      if (strategy == null)
        return;
      if (strategy.ChainViewSettings == null)
        return;

      strategy.ChainViewSettings.NumStrikes = numStrikes;
    }
    #endregion nstrikes changed

    /// <summary>
    /// Raises a refresh only when the change flag is true.
    /// </summary>
    private void RaiseStrategyChanged(object sender, bool changed)
    {
      if (!changed)
        return;

      if (refreshHandler != null)
        refreshHandler(this, EventArgs.Empty);
    }

    private void RaiseStateChanged(object sender, EventArgs e)
    {
      // Copies the handler to a local before the null check and the call.
      var handler = this.basketEvents.StateChanged;
      if (handler == null)
        return;
      handler(sender, e);
    }

    private void RaiseOptionsChanged(object sender, EventArgs e)
    {
      // Passes the event on to whatever is stored in layoutChangedHandler.
      var handler = layoutChangedHandler;
      if (handler == null)
        return;
      handler(sender, e);

    }

    private void RaiseSettingsChanged(object sender, EventArgs e)
    {
      // Passes the event on to whatever is stored in closeHandler.
      var handler = closeHandler;
      if (handler == null)
        return;
      handler(sender, e);

    }

  }

}

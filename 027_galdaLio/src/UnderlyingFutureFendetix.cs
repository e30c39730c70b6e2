/*
 * Models a futures position whose profit and loss, payoff curves, mark-to-market and hedge amounts
 * scale the held quantity by PointValue and LotSize, and whose orders are placed as PaperTrade
 * objects. AddTrade checks strategy and manual-order permissions, may split a reversing order into
 * two legs, stores the trades in the list from GetNewTradeListInstance, recalculates, and only
 * then fires the add events. GetPayoffAt, GetCurvePayoff and GetPayoffChartData share one linear
 * formula relative to an average load price. SerializeState and DeserializeFromStream are a pair
 * that must write and read the type marker, version and base state in the same order.
 */
using System;
using System.Collections.Generic;
using App.Trading;
using zalneBex;

namespace galdaLio
{
  public class UnderlyingFutureFendetix : UnderlyingFuture
  {
    /// <summary>
    /// Each constructor sets m_securityType in its body, so it replaces whatever the base
    /// constructor assigned.
    /// </summary>
    public UnderlyingFutureFendetix()
    {
      m_securityType = global::DataFeed.SecurityType.FutureFendetix;
    }

    internal UnderlyingFutureFendetix(DataFeed.IDataFeed parentFeed, DataFeed.SymbolSelection symbol)
      : base(parentFeed, symbol)
    {
      m_securityType = global::DataFeed.SecurityType.FutureFendetix;
    }

    public override double AverageAmount_AssetCurrency
    {
      // The average load price is scaled like a quantity; for example, a price of 50 with
      // PointValue 10 and LotSize 2 gives 1000.
      get => GetProfitLossPrice(global::DataFeed.ProfitLossPrice.AverageLoadPrice) * PointValue * LotSize;
    }

    public UnderlyingFutureFendetix(UnderlyingFutureFendetix rhs)
      : base(rhs)
    {
      m_securityType = global::DataFeed.SecurityType.FutureFendetix;
    }

    public override List<Trade> AddTrade(double qtyAmount, DataFeed.TradeLimitPrice priceType = global::DataFeed.TradeLimitPrice.BID, double price = 0.0, OrderSource source = OrderSource.MANUAL)
    {
      // Each failed precondition returns null rather than an empty list. m_trades is created
      // lazily before the zero-quantity check, so even a rejected zero order leaves a list in
      // place.
      if (!CanTrade)
        return null;
      if (m_trades == null)
        m_trades = GetNewTradeListInstance();
      if (Math.Abs(qtyAmount) < double.Epsilon)
        return null;
      if (m_strategy == null)
        return null;
      if (m_strategy.Settings == null)
        return null;
      // A security used for hedging rejects any non-hedging order while global hedging is enabled,
      // and the user is warned by name.
      if (m_useForHedge && source != OrderSource.HEDGING && m_strategy.Settings.GlobalHedgeEnable)
      {
        galdaLio.Portfolio.PortfolioViewCommitmentSettings.ShowMessage(Resources.Security.WarningTitle, string.Format(Resources.Security.HedgeSecurityNotTradable, Name), false, null);
        return null;
      }
      // When the strategy blocks manual orders, an administrator may lift the block through a
      // dialog, and any result other than 100 cancels the order. Other users only see a warning.
      if (source == OrderSource.MANUAL && !m_strategy.CanExecuteManualOrders)
      {
        if (UnderlyingForward.IsAdministrator())
        {
          string question = string.Format(Resources.Security.ManualOrdersQuestion, Name, m_strategy.GetSuggestedName());
          if (WarrantPut.ShowDialog(Resources.Security.ManualOrdersQuestion, question, new string[] { Resources.Security.EnableManualOrders, Resources.Security.KeepManualOrdersDisabled }, null, string.Empty, string.Empty, false, string.Empty) != 100)
            return null;
          m_strategy.OverrideCanExecuteManualOrders();
        }
        else
        {
          string message = string.Format(Resources.Security.ManualOrdersDisabled, Name, m_strategy.GetSuggestedName());
          FXOptionEuropeanPutBarrierDownOut.ShowTaskDialog(Resources.Security.WarningTitle, message, false, null);
          return null;
        }
      }
      GetLimitPrice(priceType, price, qtyAmount);
      double qty = qtyAmount;
      List<Trade> instance = new List<Trade>();
      object source1 = null;
      // The open position is looked up only when AvoidStopAndReverseOrders is set; otherwise
      // position stays null and the single-trade branch runs.
      if (m_strategy.Settings.AvoidStopAndReverseOrders && Symbol != null && DataFeed != null)
        source1 = DataFeed.GetOpenPositionBySymbol(Symbol);
      DataFeed.OpenPosition position = source1 as DataFeed.OpenPosition;
      // An order that flips the sign of the position is split into a closing leg and an opening
      // leg. For example, with a position of +5 and an order of -8, trade1 is -5 and trade2 is -8
      // + 5 = -3.
      if (position != null && Math.Abs(position.Quantity) > double.Epsilon && Math.Sign(position.Quantity) != Math.Sign(qty) && Math.Abs(qty) > Math.Abs(position.Quantity))
      {
        double qty1 = qty + position.Quantity;
        double num = -position.Quantity;
        PaperTrade trade1 = new PaperTrade(this, num, priceType, price, source);
        PaperTrade trade2 = new PaperTrade(this, qty1, priceType, price, source);
        trade1.SetOrderStatus(global::DataFeed.OrderStatus.New, true);
        Trades.AddTrade(trade1);
        instance.Add(trade1);
        trade2.SetOrderStatus(global::DataFeed.OrderStatus.New, true);
        Trades.AddTrade(trade2);
        instance.Add(trade2);
      }
      else
      {
        PaperTrade trade = new PaperTrade(this, qty, priceType, price, source);
        trade.SetOrderStatus(global::DataFeed.OrderStatus.New, true);
        Trades.AddTrade(trade);
        instance.Add(trade);
      }
      // Trades are all added and the strategy recalculated before any OnAddTrade event fires, so
      // listeners of a split order already see both legs.
      if (m_strategy != null)
      {
        m_strategy.Changed = true;
        if (m_strategy.EventsEnabled)
          Calculate();
      }
      foreach (Trade addedTrade in instance)
        FireOnAddTrade(addedTrade);
      return instance;
    }

    /// <summary>
    /// Both overloads return PositionTradeList bound to this security, one empty and one built from
    /// an existing list.
    /// </summary>
    protected override TradeList GetNewTradeListInstance()
    {
      return new PositionTradeList(this);
    }

    protected override TradeList GetNewTradeListInstance(TradeList rhs)
    {
      return new PositionTradeList(this, rhs);
    }

    protected override Trade CreateTradeFromOrderStatusNotification(DataFeed.SingleRealMarketOrder order)
    {
      return new PaperTrade(this, order);
    }

    /// <summary>
    /// The hedge amount comes from m_correctionQuantity, not Quantity, and ignores the price
    /// argument.
    /// </summary>
    protected override double GetAmountToHedge(double price = double.NaN)
    {
      return m_correctionQuantity * LotSize * PointValue;
    }

    /// <summary>
    /// Delta percent is just Quantity divided by 100; for example, 200 gives 2.
    /// </summary>
    protected override double GetDeltaPercent(DateTime analysisDate)
    {
      return Quantity * 0.01;
    }

    protected override double GetMarkToMarket()
    {
      return Quantity * PointValue * LotSize;
    }

    /// <summary>
    /// Returns the raw Quantity and ignores exchangeRate, which is applied only later by
    /// GetNotionalDelta.
    /// </summary>
    protected override double GetNotionalDelta_AssetCurrency(double exchangeRate)
    {
      return Quantity;
    }

    protected override double GetNotionalDelta(double notionalDeltaAssetCurrency, double exchangeRate)
    {
      return notionalDeltaAssetCurrency * exchangeRate;
    }

    public override double GetCommitment()
    {
      return Quantity;
    }

    /// <summary>
    /// A flat position reports zero for both outputs. A long position sets price to positive
    /// infinity and signMarkToMarket to -Quantity*PointValue*LotSize, and a short position swaps
    /// which output takes the infinity.
    /// </summary>
    internal override void GetLossBounds(out double price, out double signMarkToMarket)
    {
      if (Math.Abs(Quantity) < double.Epsilon)
      {
        double num1 = 0.0;
        signMarkToMarket = num1;
        price = num1;
      }
      else
      {
        if (Quantity > 0.0)
        {
          price = double.PositiveInfinity;
          signMarkToMarket = -Quantity * PointValue * LotSize;
        }
        else
        {
          price = -Quantity * PointValue * LotSize;
          signMarkToMarket = double.NegativeInfinity;
        }
      }
    }

    /// <summary>
    /// Payoff is (xPrice / avgPrice - 1) * scaled quantity, plus a dividend amount. For example, an
    /// average of 100, scaled quantity 10 and xPrice 90 give (0.9 - 1) * 10 = -1.
    /// </summary>
    public override double GetPayoffAt(double xPrice, DateTime analysisDate, double referencePrice, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
    {
      if (IsDisposed)
        return 0.0;
      double tradeAvgPrice = 0;
      double tradeQty = 0;
      switch (selection)
      {
        case TradeSelection.ALL:
          tradeAvgPrice = AverageLoadPrice;
          tradeQty = Quantity * PointValue * LotSize;
          break;
        case TradeSelection.PAPER_TRADING:
          tradeAvgPrice = PaperTradingAverageLoadPrice;
          tradeQty = PaperTradingQuantity * PointValue * LotSize;
          break;
        case TradeSelection.REAL_MARKET:
          tradeAvgPrice = RealMarketAverageLoadPrice;
          tradeQty = RealMarketQuantity * PointValue * LotSize;
          break;
      }

      if (Math.Abs(tradeQty) < double.Epsilon)
        return 0.0;

      // A zero average price returns 0 early, so the division below never divides by zero.
      if (NumericUtils.CompareDouble(tradeAvgPrice, 0.0))
        return 0.0;

      double forwardAmount = 0.0;
      // Dividend forward amounts are added only for long positions, taken from now to
      // analysisDate.
      if (showDividends && tradeQty > 0 && m_dividends != null)
        forwardAmount = Dividends.GetForwardAmount(m_dividends, DateTime.Now, analysisDate) * (double)tradeQty;

      return (xPrice / (double)tradeAvgPrice - 1) * tradeQty + forwardAmount;
    }

    public override double[] GetCurvePayoff(double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, TradeSelection selection = TradeSelection.ALL)
    {
      if (IsDisposed)
        return null;

      // Any numSteps below 1 returns null, while a flat position or zero average price returns an
      // all-zero array of numSteps entries.
      if (numSteps < 1)
        return null;

      double[] payoff = new double[numSteps];
      double tradeAvgPrice = 0;
      double tradeQty = 0;
      switch (selection)
      {
        case TradeSelection.ALL:
          tradeAvgPrice = AverageLoadPrice;
          tradeQty = (double) Quantity * PointValue * LotSize;
          break;
        case TradeSelection.PAPER_TRADING:
          tradeAvgPrice = PaperTradingAverageLoadPrice;
          tradeQty = (double) PaperTradingQuantity * PointValue * LotSize;
          break;
        case TradeSelection.REAL_MARKET:
          tradeAvgPrice = RealMarketAverageLoadPrice;
          tradeQty = (double) RealMarketQuantity * PointValue * LotSize;
          break;
      }

      if (Math.Abs(tradeQty) < double.Epsilon)
        return payoff;

      if (NumericUtils.CompareDouble(tradeAvgPrice, 0.0))
        return payoff;

      double forwardAmount = 0.0;
      if (showDividends && tradeQty > 0 && m_dividends != null)
        forwardAmount = Dividends.GetForwardAmount(m_dividends, DateTime.Now, analysisDate) * (double)tradeQty;

      // The step is (xMax - xMin) / numSteps and the loop begins at xMin, so xMax itself is not
      // sampled. For example, 90 to 110 in 4 steps samples 90, 95, 100 and 105.
      double x = (xMax - xMin) / numSteps;
      double S = xMin;
      for(int i=0; i<numSteps; i++)
      {
        payoff[i] = (S / (double)tradeAvgPrice - 1) * tradeQty + forwardAmount;
        S += x;
      }

      return payoff;
    }

    /// <summary>
    /// Delta is flat across prices and equals the unscaled Quantity at every point.
    /// </summary>
    public override double[] GetCurveDelta(double xMin, double xMax, int numSteps, DateTime analysisDate)
    {
      if (IsDisposed)
        return null;

      if (numSteps < 1)
        return null;

      double[] delta = new double[numSteps];
      double tradeQty = Quantity;
      for(int i=0; i<numSteps; i++)
        delta[i] = tradeQty;

      return delta;
    }

    /// <summary>
    /// Always uses the ALL selection, and unlike GetCurvePayoff it has no flag to leave out
    /// dividends. The dividend amount runs from atnowDate to expiryDate.
    /// </summary>
    public override PayoffChartData GetPayoffChartData(double xMin, double xMax, int numSteps, ref DateTime expiryDate, ref DateTime atnowDate, ref DateTime montecarloDate, double referencePrice)
    {
      if (IsDisposed)
        return null;

      if (numSteps < 1)
        return null;

      PayoffChartData data = new PayoffChartData();
      data.SetNumPoints(numSteps);

      if (Math.Abs(Quantity) < double.Epsilon)
        return data;

      double tradeAvgPrice = AverageLoadPrice;
      double tradeQty = Quantity * PointValue * LotSize;
      if (NumericUtils.CompareDouble(tradeAvgPrice, 0.0))
        return data;

      double forwardAmount = 0.0;
      if (tradeQty > 0 && m_dividends != null)
        forwardAmount = Dividends.GetForwardAmount(m_dividends, atnowDate, expiryDate) * (double)tradeQty;

      double x = (xMax - xMin) / numSteps;
      double S = xMin;
      for(int i=0; i<numSteps; i++)
      {
        data.AtExpiry[i] = (S / (double)tradeAvgPrice - 1) * tradeQty + forwardAmount;
        S += x;
      }

      // A future has no time value here, so the at-now and Monte Carlo curves are copies of the
      // expiry curve.
      System.Array.Copy(data.AtExpiry, data.AtNow, data.NumPoints);
      System.Array.Copy(data.AtExpiry, data.AtMontecarlo, data.NumPoints);

      // Delta is the constant scaled quantity, while gamma, theta, vega and rho are zeroed.
      PayoffChartData.SetArrayValue(ref data.DeltaCurve, Quantity * PointValue * LotSize);
      System.Array.Clear(data.GammaCurve, 0, data.NumPoints);
      System.Array.Clear(data.ThetaCurve, 0, data.NumPoints);
      System.Array.Clear(data.VegaCurve, 0, data.NumPoints);
      System.Array.Clear(data.RhoCurve, 0, data.NumPoints);

      return data;
    }

    internal override void SerializeState(System.IO.BinaryWriter bW)
    {
      try
      {
        if (bW == null)
        {
          Logger.Iceberg.Error("BinaryWriter is null");
          return;
        }
        // State goes into a separate memory stream first so WriteWithSize can prefix it to bW with
        // its length.
        System.IO.Stream output = new System.IO.MemoryStream();
        try
        {
          System.IO.BinaryWriter binaryWriter = new System.IO.BinaryWriter(output);
          try
          {
            // The marker written first is the value DeserializeFromStream checks, and the 1 that
            // follows is read back as the version passed to ReadBinaryReaderBase.
            binaryWriter.Write(400518582);
            binaryWriter.Write(1);
            SaveBinaryWriterBase(binaryWriter);
            WriteWithSize(bW, output as System.IO.MemoryStream);
          }
          finally
          {
            if (binaryWriter != null)
              ((IDisposable) binaryWriter).Dispose();
          }
        }
        finally
        {
          if (output != null)
            ((IDisposable) output).Dispose();
        }
      }
      catch (Exception ex)
      {
        // Failures are logged and swallowed, so a caller cannot tell from this method whether
        // anything was written.
        Logger.Iceberg.Error(ex);
      }
    }

    internal static UnderlyingFutureFendetix DeserializeFromStream(System.IO.MemoryStream aMs, bool optimized)
    {
      try
      {
        if (aMs == null)
        {
          Logger.Iceberg.Error("MemoryStream is null");
          return null;
        }
        // Rewinding means reading starts at the marker whatever the stream's current position.
        aMs.Seek(0L, System.IO.SeekOrigin.Begin);
        // Disposing the BinaryReader also closes aMs, so the caller cannot reuse the stream
        // afterwards.
        using (System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(aMs))
        {
          if (binaryReader.ReadInt32() != 400518582)
          {
            Logger.Iceberg.Error("Trade is not galdaLio.UnderlyingFutureFendetix");
            return null;
          }
          UnderlyingFutureFendetix instance = new UnderlyingFutureFendetix();
          int num = binaryReader.ReadInt32();
          // The version read after the marker and the optimized flag decide how the base state is
          // parsed. INT_OnDeserialized runs only after that read completes.
          instance.ReadBinaryReaderBase(binaryReader, num, optimized);
          instance.INT_OnDeserialized();
          return instance;
        }
      }
      catch (Exception ex)
      {
        // Any read error is logged and yields null, the same result as a null stream or a wrong
        // marker.
        Logger.Iceberg.Error(ex);
        return null;
      }
    }
  }
}

/*
 * Holds the settings for a buy or sell workflow step on one security and turns them into an order
 * quantity and price. Both CalculateQuantity overloads find the security through the owner's
 * strategy and pick a price. One picks it from quotes according to PriceType; the other asks the
 * security using TradePriceType. Each then returns either the fixed amount or the amount divided
 * by unit cost, capped by MaxQuantity. A deserializing hook sets defaults for the version-2 fields
 * before data is read.
 */
using System;
using System.Runtime.Serialization;

using DataFeed;

namespace IxroLio.Workflow.Executors
{
  /// <summary>
  /// Представляет собой абстрактную базовый класс для торговой активности, связанной с инструментом
  /// </summary>
  public abstract class ExecWorkflowAbstractBuySell : WorkflowExecutor
  {
    /// <summary>
    /// Caps a computed quantity only when positive; zero or negative turns the cap off, and
    /// fixed-quantity mode ignores it.
    /// </summary>
    protected int m_maxQuantity = 100;
    protected ProfitLossPrice m_priceType = ProfitLossPrice.MARKET;
    protected calneVo.QuantityAmountMode m_mode;
    /// <summary>
    /// In fixed-quantity mode this is the count returned as is; otherwise it is divided by price ×
    /// multiplier × lot size.
    /// </summary>
    protected int m_quantityAmount = 1;
    protected System.Guid m_securityID = System.Guid.Empty;

    /// <summary>
    /// Optional so streams written before version 2 still load; OnDeserializing supplies the
    /// defaults these fields keep when absent.
    /// </summary>
    [OptionalField(VersionAdded = 2)]
    protected DataFeed.OrderSmartMove m_smartMove;

    [OptionalField(VersionAdded = 2)]
    protected DataFeed.TradeLimitPrice m_tradePriceType;

    public ExecWorkflowAbstractBuySell(ref WorkflowItem owner)
      : base(ref owner)
    { }

    public System.Guid SecurityID
    {
      get { return this.m_securityID; }
      set { m_securityID = value; }
    }

    public calneVo.QuantityAmountMode QuantityAmountMode
    {
      get { return m_mode; }
      set { m_mode = value; }
    }

    public int QuantityAmount
    {
      get { return m_quantityAmount; }
      set { m_quantityAmount = value; }
    }

    public int MaxQuantity
    {
      get { return m_maxQuantity; }
      set { m_maxQuantity = value; }
    }

    public ProfitLossPrice PriceType
    {
      get { return m_priceType; }
      set { m_priceType = value; }
    }

    public TradeLimitPrice TradePriceType
    {
      get { return m_tradePriceType; }
      set { m_tradePriceType = value; }
    }

    public DataFeed.OrderSmartMove SmartMove
    {
      get { return m_smartMove; }
      set { m_smartMove = value; }
    }

    /// <summary>
    /// Runs before the formatter fills fields, so a stream lacking the version-2 fields leaves
    /// MARKET and no smart move.
    /// </summary>
    private void ProtoBeforeDeserialization()
    {
      m_tradePriceType = DataFeed.TradeLimitPrice.MARKET;
      m_tradePriceType = DataFeed.TradeLimitPrice.MARKET;
      m_smartMove = null;
    }

    [OnDeserializing]
    protected void OnDeserializing(StreamingContext sc)
    {
      ProtoBeforeDeserialization();
    }

    [OnDeserialized]
    protected void OnDeserialized(StreamingContext sc)
    { }

    public override Edit.Frames.ctlWorkflowItemBaseEditor CreateFrame()
    {
      return new Edit.Frames.ctlExecWorkflowTrade(this);
    }

    /// <summary>
    /// Matches by ID only; a null security gives false.
    /// </summary>
    public override bool HasReferenceSecurity(ref galdaLio.Security security)
    {
      return (security != null) && (security.ID == m_securityID);
    }

    /// <summary>
    /// Price starts at 0 and limit type at MARKET, so a missing owner, strategy or security returns
    /// 0 with those values.
    /// </summary>
    protected virtual int CalculateQuantity(bool longTrade, out double price, out TradeLimitPrice limitType)
    {
      price = 0;
      limitType = DataFeed.TradeLimitPrice.MARKET;

      if (m_owner == null)
        return 0;
      if (m_owner.Strategy == null)
        return 0;

      galdaLio.Security sec = m_owner.Strategy.FindSecurity(this.m_securityID);

      if (sec == null)
        return 0;

      double pAsk = sec.Ask;
      double pBid = sec.Bid;
      double pTick = sec.MinTick;

      // A quote at or below double.Epsilon counts as absent. Long IMPROVE with bid 10.00 and tick
      // 0.01 gives 10.01; long SHAVE with ask 10.05 gives 10.04.
      switch (m_priceType)
      {
        case DataFeed.ProfitLossPrice.BID:
          price = pBid;
          limitType = DataFeed.TradeLimitPrice.USER_DEFINED_PRICE;
          break;
        case DataFeed.ProfitLossPrice.ASK:
          price = pAsk;
          limitType = DataFeed.TradeLimitPrice.USER_DEFINED_PRICE;
          break;
        case DataFeed.ProfitLossPrice.LAST:
          price = sec.Last;
          limitType = DataFeed.TradeLimitPrice.USER_DEFINED_PRICE;
          break;
        case DataFeed.ProfitLossPrice.MEDIAN:
          // Both sides present gives the midpoint, e.g. ask 10.05 and bid 10.00 give 10.025;
          // otherwise whichever side exists is used.
          if ((pAsk > double.Epsilon) && (pBid > double.Epsilon))
          {
            price = (pAsk + pBid) / 2.0;
          }
          else
          {
            if (pAsk > double.Epsilon)
              price = pAsk;
            if (pBid > double.Epsilon)
              price = pBid;
          }
          limitType = DataFeed.TradeLimitPrice.USER_DEFINED_PRICE;
          break;
        case DataFeed.ProfitLossPrice.IMPROVE:
          if (longTrade)
          {
            if ((pBid <= double.Epsilon) || (pTick <= double.Epsilon))
              break;
            price = pBid + pTick;
            limitType = DataFeed.TradeLimitPrice.IMPROVE;
          }
          else
          {
            if ((pAsk <= double.Epsilon) || (pTick <= double.Epsilon))
              break;
            price = pAsk - pTick;
            limitType = DataFeed.TradeLimitPrice.IMPROVE;
          }
          break;
        case DataFeed.ProfitLossPrice.SHAVE:
          if (longTrade)
          {
            if ((pAsk <= double.Epsilon) || (pTick <= double.Epsilon))
              break;
            price = pAsk - pTick;
            limitType = DataFeed.TradeLimitPrice.SHAVE;
          }
          else
          {
            if ((pBid <= double.Epsilon) || (pTick <= double.Epsilon))
              break;
            price = pBid + pTick;
            limitType = DataFeed.TradeLimitPrice.SHAVE;
          }
          break;
        // Limit type stays MARKET, but price is still filled so the amount mode can size the
        // order.
        case DataFeed.ProfitLossPrice.MARKET:
          if (longTrade)
          {
            if (pAsk <= double.Epsilon)
              break;
            price = pAsk;
          }
          else
          {
            if (pBid <= double.Epsilon)
              break;
            price = pBid;
          }
          break;
        default:
          break;
      }

      // Falls back to MARKET when no usable price was found, e.g. BID chosen while the bid is 0.
      if (limitType != DataFeed.TradeLimitPrice.MARKET)
      {
        if (price < double.Epsilon)
          limitType = DataFeed.TradeLimitPrice.MARKET;
      }

      // Fixed mode returns the amount even when no price was found.
      if (m_mode == calneVo.QuantityAmountMode.FixedQuantity)
        return m_quantityAmount;

      if (price <= double.Epsilon)
        return 0;

      // Example: amount 10000, price 50, multiplier 1 and lot size 1 give cost 50 and 200 units,
      // then capped to the default 100.
      double cost = price * sec.Multiplier * sec.LotSize;

      // The int amount is divided by a double, so this is floating division; Math.Round's default
      // rounds halves to even, so 2.5 becomes 2.
      int qty = (int)System.Math.Round((m_quantityAmount / cost));

      if (m_maxQuantity > 0)
      {
        // Zero is returned unchanged; the cap only trims from above.
        if (qty <= 0)
          return qty;
        if (qty > m_maxQuantity)
          return m_maxQuantity;
      }

      return qty;
    }

    /// <summary>
    /// Same sizing as the overload above, but the price comes from the security's GetLimitPrice
    /// with TradePriceType and direction +1 for long or −1 for short.
    /// </summary>
    protected virtual int CalculateQuantity(bool longTrade, out double price)
    {
      price = 0;

      if (m_owner == null)
        return 0;
      if (m_owner.Strategy == null)
        return 0;

      galdaLio.Security sec = m_owner.Strategy.FindSecurity(this.m_securityID);

      if (sec == null)
        return 0;

      // This overload does not return a limit type; the caller uses TradePriceType.
      price = sec.GetLimitPrice(m_tradePriceType, 0.0, longTrade ? 1 : -1);

      if (m_mode == calneVo.QuantityAmountMode.FixedQuantity)
        return m_quantityAmount;

      if (price <= double.Epsilon)
        return 0;

      double cost = price * sec.Multiplier * sec.LotSize;

      int qty = (int)System.Math.Round((m_quantityAmount / cost));

      if (m_maxQuantity > 0)
      {
        if (qty <= 0)
          return qty;
        if (qty > m_maxQuantity)
          return m_maxQuantity;
      }

      return qty;
    }
  }
}

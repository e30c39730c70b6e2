using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Security;
using calneVo;

namespace DataFeed
{
  /// <summary>
  /// Abstract base for orders sent to real markets. It stores the request, the fill, costs and
  /// notes, plus links to bracket, OCO, parent, child and sibling orders. Derived types supply the
  /// broker-specific behaviour through the virtual members.
  /// </summary>
  public abstract class RealMarketOrder
  {
    /// <summary>
    /// Get all pending notifications.
    /// </summary>
    public static ConcurrentDictionary<Guid, RealMarketOrder> Notifications { get { return m_notifications; } }
    /// <summary>
    /// Static, so every order of every derived type shares one registry keyed by Guid. GetByID
    /// searches only this map.
    /// </summary>
    protected static readonly ConcurrentDictionary<Guid, RealMarketOrder> m_notifications = new ConcurrentDictionary<Guid, RealMarketOrder>();

    /// <summary>
    /// The order events.
    /// </summary>
    public RealMarketOrderEvents      Events = new RealMarketOrderEvents();

    /*********************************/
    /****    Order Specifications ****/
    /*********************************/
    /// <summary>
    /// (Protected) Gets or sets the order identifier.
    /// </summary>
    public virtual Guid               ID               { get { return m_ID;              } set { m_ID                        = value; } }
    /// <summary>
    /// (Protected) Gets or sets the order date and time.
    /// </summary>
    public virtual DateTime           RequestDateTime  { get { return m_reqDateTime;     } set { m_reqDateTime               = value; } }
    /// <summary>
    /// (Protected) Sets the order side.
    /// </summary>
    public virtual Side               RequestSide      { get { return m_reqSide;         } set { m_reqSide                   = value; } }
    /// <summary>
    /// (Protected) Gets or sets the order requestQuantity.
    /// </summary>
    public virtual double             RequestQuantity  { get { return m_reqQuantity;     } set { m_reqQuantity               = value; } }
    /// <summary>
    /// (Protected) Gets or sets the order requestPrice.
    /// </summary>
    public virtual double?            RequestPrice     { get { return m_reqPrice;        } set { m_reqPrice                  = value; } }
    /// <summary>
    /// (Protected) Gets or sets the order trigger price.
    /// </summary>
    public virtual double?            RequestTrigger   { get { return m_reqTrigger;      } set { m_reqTrigger                = value; } }
    /// <summary>
    /// (Protected) Gets or sets the order execution date and time.
    /// </summary>
    public virtual DateTime           FilledDateTime   { get { return m_filledDateTime;  } set { m_filledDateTime            = value; } }
    /// <summary>
    /// (Protected) Gets or sets the order filledQuantity.
    /// </summary>
    public virtual double             FilledQuantity   { get { return m_filledQuantity;  } set { m_filledQuantity            = value; } }
    /// <summary>
    /// (Protected) Gets or sets the order filledPrice.
    /// </summary>
    public virtual double             FilledPrice      { get { return m_filledPrice;     } set { m_filledPrice               = value; } }
    /// <summary>
    /// Nullable, so null means no second-currency quantity has been set. That stays distinct from a
    /// reported zero.
    /// </summary>
    public virtual double?            FilledQuantitySecondCurrency
    {
      get { return m_filledQuantitySecondCurrency;  }
      set { m_filledQuantitySecondCurrency = value; }
    }
    double?                           m_filledQuantitySecondCurrency;
    /// <summary>
    /// Internal and without an accessor, so it is set only from inside this assembly.
    /// </summary>
    internal IChartSource             ChartSource;
    internal OrderPriceSide           PriceSide;
    /// <summary>
    /// (Protected) Gets or sets the order tag.
    /// </summary>
    public virtual object             Tag              { get { return m_tag;             } set { m_tag                       = value; } }

    /// <summary>
    /// Gets or sets the order Oco ids.
    /// </summary>
    public virtual ConcurrentDictionary<Guid, IDataFeed> OcoIDs
                                      {
                                        get { return m_ocoIDs;    }
                                        // Replaces the whole dictionary, so code still holding the
                                        // old instance no longer sees this order's OCO links.
                                        set { m_ocoIDs            = value; }
                                      }

    /// <summary>
    /// Gets or sets the order childs.
    /// </summary>
    public virtual HashSet<RealMarketOrder> Childs
                                      {
                                        get { return m_childs; }
                                        // Replaces the whole set. Setting null makes
                                        // SetParentOrder on a future child skip the Add silently.
                                        set { m_childs = value; }
                                      }

    /// <summary>
    /// Gets or sets the order siblings.
    /// </summary>
    public virtual HashSet<RealMarketOrder> Siblings
                                      {
                                        get { return m_siblings; }
                                        // Replaces the whole set, so references to the previous
                                        // set held elsewhere are no longer linked to this order.
                                        set { m_siblings = value; }
                                      }

    /// <summary>
    /// Gets the order stop loss order.
    /// </summary>
    public virtual RealMarketOrder    BracketsStopLoss { get { return m_bracketStopLossOrder; } }
    /// <summary>
    /// Gets the order take profit order.
    /// </summary>
    public virtual RealMarketOrder    BracketsTakeProfit { get { return m_bracketTakeProfitOrder; } }

    /// <summary>
    /// Gets the parent order.
    /// </summary>
    public virtual RealMarketOrder    ParentOrder { get { return m_parentOrder; } }

    /// <summary>
    /// Gets or sets the strategy name.
    /// </summary>
    public virtual string             StrategyName  { get { return m_strategyName; } set { m_strategyName = value; } }

    /// <summary>
    /// (Protected) Gets or sets the order broker costs.
    /// </summary>
    public virtual double             BrokerCosts      { get { return m_brokerCosts;     } set { m_brokerCosts               = value; } }
    /// <summary>
    /// (Protected) Gets or sets the order userName.
    /// </summary>
    public virtual string             UserName         { get { return m_userName;        } set { m_userName                  = value; } }
    /// <summary>
    /// (Protected) Gets or sets the order note.
    /// </summary>
    public virtual string             Note             { get { return m_note;            } set { m_note                      = value; } }
    /// <summary>
    /// (Protected) Gets or sets the order GoodTillDate.
    /// </summary>
    public virtual DateTime           GoodTillDate     { get { return m_goodTillDate;    } set { m_goodTillDate              = value; } }
    /// <summary>
    /// (Protected) Gets or sets the order rejected reason.
    /// </summary>
    public virtual string             RejectedReason   { get { return m_rejectedReason;  } set { m_rejectedReason            = value; } }

    /// <summary>
    /// Gets or sets the type of the order bracket.
    /// </summary>
    public virtual BracketOrderType   BracketOrderType { get { return m_bracketOrderType;} set { m_bracketOrderType            = value; } }

    /*********************************/
    /****       Calculations      ****/
    /*********************************/
    /// <summary>
    /// (Read-Only) Tries to detremine if This order is still pending
    /// </summary>
    public virtual bool               IsPending   { get
                                    {
                                      // PartialAndConcluded counts as pending here. Every status
                                      // not listed, including any value not yet assigned, reports
                                      // false.
                                      switch ( m_status )
                                      {
                                        case OrderStatus.InBook:
                                        case OrderStatus.InBasket:
                                        case OrderStatus.Partial:
                                        case OrderStatus.PartialAndConcluded:
                                          return true;
                                      }
                                      return false;
                                    } }
    /// <summary>
    /// (Read-Only) Tries to determine if This is a LONG order.
    /// </summary>
    public virtual bool               IsLong      { get
                                    {
                                      // Only these three buy sides count as long. Every other Side
                                      // value, including the default, reports false.
                                      switch ( m_reqSide )
                                      {
                                        case Side.Buy:
                                        case Side.BuyIntraday:
                                        case Side.BuyOvernight:
                                          return true;
                                      }
                                      return false;
                                    } }
    /// <summary>
    /// Always true in the base. Derived types that place orders automatically override it.
    /// </summary>
    public virtual bool               IsManualOrder { get { return true; } }

    /*********************************/
    /****      Master methods     ****/
    /*********************************/
    /// <summary>
    /// Gets the order by ID.
    /// </summary>
    /// <param name="id">The identifier.</param>
    public static  RealMarketOrder    GetByID(Guid id)
    {
      RealMarketOrder rmo;
      // Copies the shared registry into a plain Dictionary and looks the ID up in that copy, so
      // each call costs time in proportion to the number of registered orders. It returns null
      // when the ID is not registered.
      return new Dictionary<Guid, RealMarketOrder>( m_notifications ).TryGetValue(id, out rmo) ? rmo : null;
    }

    /// <summary>
    /// (Protected) Sets the order status and invokes all events.
    /// </summary>
    public virtual OrderStatus        Status      { get { return m_status; } set
                                    {
                                      // Assigning the status the order already has does nothing
                                      // and raises no event, so handlers run once per actual
                                      // change.
                                      if ( value == m_status )
                                        return;
                                      // The field is set before the event is raised, so handlers
                                      // that read Status see the new value.
                                      m_status = value;
                                      Events.RaiseOrderStatusChanged(this, value);
                                    }}
    /// <summary>
    /// (Read-Only) Returns a value that tells which features thos order provides.
    /// </summary>
    public virtual OrdersFeatures Features    {get
                                    {
                                      // The base advertises OCO, brackets and smart move together.
                                      // Derived types that lack one of these must override this
                                      // property.
                                      return OrdersFeatures.OCO | OrdersFeatures.BRACKETS | OrdersFeatures.SMART_MOVE;
                                    }}
    /// <summary>
    /// (Read-Only) Returns the amount of the order.
    /// </summary>
    public virtual double             OrderAmount { get { return default(double); }}

    /// <summary>
    /// (Read-Only) Gets the request price.
    /// </summary>
    public virtual double?            GetRequestPrice() { return m_reqTrigger.HasValue ? m_reqTrigger : m_reqPrice; }

    /// <summary>
    /// Gets the pretty string representation of the order.
    /// </summary>
    public virtual string             GetPrettyOrderString()
    {
      // string.Concat with a single object returns that object's ToString(), so the base output
      // matches ToString() unless a derived type overrides one of them.
      return string.Concat(this);
    }

    /// <summary>
    /// Starts the smart move mechanism 
    /// </summary>
    public virtual void               StartSmartMove()
    {
    }

    /// <summary>
    /// Starts the brackets logic
    /// </summary>
    public virtual void               StartBrackets()
    {
    }

    /// <summary>
    /// Returns an standard header from which all requests should start.
    /// </summary>
    public virtual string             GetOrderHeader()
    {
      // The base adds no header. Derived types that build requests are expected to override this.
      return string.Empty;
    }

    /// <summary>
    /// Defines the parent order of this order.
    /// </summary>
    /// <param name="parent">The parent.</param>
    public virtual void               SetParentOrder(RealMarketOrder parent)
    {
      m_parentOrder = parent;
      // Because Childs is a HashSet, calling this twice with the same parent adds this order only
      // once. A null parent, or a parent whose child set was replaced by null, clears or sets the
      // link without adding to any set.
      parent?.m_childs?.Add( this );
    }

    /// <summary>
    /// Only derived types can construct an order. Field initialisers give each instance a new Guid
    /// and a RequestDateTime in local time taken at construction.
    /// </summary>
    protected                         RealMarketOrder()
    {
    }

    /// <summary>
    /// (Protected) Object ID.
    /// </summary>
    protected Guid                    m_ID             = Guid.NewGuid();

    /*********************************/
    /****  Order Specifications   ****/
    /*********************************/
    /// <summary>
    /// (Protected) Request date and time.
    /// </summary>
    protected DateTime                m_reqDateTime    = DateTime.Now;
    /// <summary>
    /// (Protecte) Filled date and time.
    /// </summary>
    protected DateTime                m_filledDateTime = DateTime.MinValue;
    /// <summary>
    /// (Protected) Request side.
    /// </summary>
    protected Side                    m_reqSide;
    /// <summary>
    /// (Protected) Request requestQuantity.
    /// </summary>
    protected double                  m_reqQuantity;
    /// <summary>
    /// (Protected) Dispatch requestPrice.
    /// </summary>
    protected double?                 m_reqPrice;
    /// <summary>
    /// (Protected) Dispatch stop request price.
    /// </summary>
    protected double?                 m_reqTrigger;
    /// <summary>
    /// (Protected) Filld requestQuantity.
    /// </summary>
    protected double                  m_filledQuantity;
    /// <summary>
    /// (Protected) Filld requestPrice.
    /// </summary>
    protected double                  m_filledPrice;
    /// <summary>
    /// (Protected) User name for trasnparency sake.
    /// </summary>
    protected string                  m_userName = string.Empty;
    /// <summary>
    /// (Protected) User note for trasnparency sake.
    /// </summary>
    protected string                  m_note = string.Empty;
    /// <summary>
    /// (Protected) Tag for future usage.
    /// </summary>
    protected object                  m_tag;
    /// <summary>
    /// (Protected) Good Till Date.
    /// </summary>
    protected DateTime                m_goodTillDate = DateTime.MinValue;
    /// <summary>
    /// (Protected) Rejected Reason.
    /// </summary>
    protected string                  m_rejectedReason = string.Empty;
    /// <summary>
    /// (Protected) Strategy Name.
    /// </summary>
    protected string                  m_strategyName = string.Empty;
    /// <summary>
    /// (Protected) Broker costs.
    /// </summary>
    protected double                  m_brokerCosts = 0.00;

    /// <summary>
    /// Readonly, so the flag object is never replaced. It starts false and only its value can
    /// change.
    /// </summary>
    protected readonly ThreadSafeBool m_bracketsInserted = new ThreadSafeBool( false );
    /// <summary>
    /// (Protected) OCO Ids.
    /// </summary>
    protected ConcurrentDictionary<Guid, IDataFeed>  m_ocoIDs = new ConcurrentDictionary<Guid, IDataFeed>();

    /// <summary>
    /// (Protected) All Childs orders that have this order as parents.
    /// </summary>
    protected HashSet<RealMarketOrder>  m_childs = new HashSet<RealMarketOrder>();

    /// <summary>
    /// (Protected) All Sibling orders that have and same parent order as this order.
    /// </summary>
    protected HashSet<RealMarketOrder>  m_siblings = new HashSet<RealMarketOrder>();

    /// <summary>
    /// (Protected) My bracket StopLoss order.
    /// </summary>
    protected RealMarketOrder         m_bracketStopLossOrder;
    /// <summary>
    /// (Protected) My bracket TakeProfit order.
    /// </summary>
    protected RealMarketOrder         m_bracketTakeProfitOrder;
    /// <summary>
    /// (Protected) The type of order bracket that we are inserting.
    /// </summary>
    protected BracketOrderType        m_bracketOrderType = BracketOrderType.None;
    /// <summary>
    /// (Protected) My parent order.
    /// </summary>
    protected RealMarketOrder         m_parentOrder;

    /// <summary>
    /// (Protected) Order status.
    /// </summary>
    protected OrderStatus             m_status;
  }
}

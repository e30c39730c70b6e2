/*
 * Keeps the trades booked against one Security in two lists, active trades and a second list
 * counted as disabled, and exposes the position's figures as read-only properties over cached
 * fields. A list is built for a security, either empty or as a deep copy of another list's trades
 * plus some of its cached figures. AttachToSecurity later re-points the list and every trade it
 * holds to a new owner. Removal notifications travel through OnRemoveTrade with the trade as
 * sender, and HandleTradeRemoved calls ReCalculate when that trade is in the active list. Dispose
 * disposes every held trade and nulls both lists, so members here check for null before using
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using galdaLio.Underlyings;
using galdaLio.Resources;
using zalneBex;
using galdaLio.Portfolio;
using System.Windows.Forms;
using galdaLio.Strategies;
using System.Collections;

namespace galdaLio.Trades
{
    public partial class TradeList : IDisposable
    {
        #region Private Fields

        /// <summary>
        /// RaiseRemoveTrade passes the removed Trade as sender with EventArgs.Empty, so handlers
        /// get the trade by casting sender, as HandleTradeRemoved does.
        /// </summary>
        public event EventHandler<EventArgs> OnRemoveTrade;

        /// <summary>
        /// Active trades. Both constructors create this list, Trades exposes it read-only, and
        /// Dispose sets it to null.
        /// </summary>
        internal List<Trade> Trades2;
        /// <summary>
        /// Trades kept apart from the active ones. NumberOfDisabledTrades counts them, and Dispose
        /// and AttachToSecurity handle them the same way as Trades2.
        /// </summary>
        internal List<Trade> ArchivedTrades;
        internal Security Instrument;
        internal bool DisabledFlag;
        /// <summary>
        /// From here on the cached figures are NonSerialized, so serialization skips them and they
        /// come back holding default values. In this file only the constructors assign any of them:
        /// BondRateo, OpenPositionTime and the nine values the copy constructor copies.
        /// </summary>
        [NonSerialized]
        internal double NetQuantityValue;
        [NonSerialized]
        internal double? CachedTotal;
        [NonSerialized]
        internal double LoadPriceValue;
        [NonSerialized]
        internal double BondRateo;
        [NonSerialized]
        internal double DisabledQuantityValue;
        [NonSerialized]
        internal double DisabledLoadPriceValue;
        [NonSerialized]
        internal double LastTradeAmount;
        [NonSerialized]
        internal double PaperLoadPriceValue;
        [NonSerialized]
        internal double RealMarketQuantityValue;
        [NonSerialized]
        internal double RealMarketLoadPriceValue;
        [NonSerialized]
        internal double PaperRealizedValue;
        [NonSerialized]
        internal double RealMarketRealizedValue;
        [NonSerialized]
        internal bool IsUpdated;

        [NonSerialized()]
        internal IList<Trade> TradeView;

        [NonSerialized]
        internal Int32 TradeCount;

        [NonSerialized]
        internal double RealizedAssetValue;
        [NonSerialized]
        internal double DebitCreditAssetValue;
        [NonSerialized]
        internal double MinimumPrice;
        [NonSerialized]
        internal double RealizedGammaAssetValue;
        [NonSerialized]
        internal double RealizedThetaAssetValue;
        [NonSerialized]
        internal double RealizedVegaAssetValue;
        [NonSerialized]
        internal double RealizedRhoAssetValue;
        [NonSerialized]
        internal double DeltaRealized;
        [NonSerialized]
        internal double UnRealizedGammaAssetValue;
        [NonSerialized]
        internal double UnRealizedThetaAssetValue;
        [NonSerialized]
        internal double ExposureAmount;
        [NonSerialized]
        internal double UnRealizedRhoAssetValue;
        [NonSerialized]
        internal double AverageEntryVolatilityValue;
        [NonSerialized]
        internal DateTime OpenPositionTime;
        [NonSerialized]
        internal double RealizedValue;
        [NonSerialized]
        internal double DebitCreditValue;
        [NonSerialized]
        internal double PendingAmount;
        [NonSerialized]
        internal double RealizedGammaValue;
        [NonSerialized]
        internal double RealizedThetaValue;
        [NonSerialized]
        internal double RealizedVegaValue;
        [NonSerialized]
        internal double RealizedRhoValue;
        [NonSerialized]
        internal double UnRealizedDeltaValue;
        [NonSerialized]
        internal double UnRealizedGammaValue;
        [NonSerialized]
        internal double UnRealizedThetaValue;
        [NonSerialized]
        internal double GammaRealized;
        [NonSerialized]
        internal double UnRealizedRhoValue;
        [NonSerialized]
        internal double TotalAmountAssetValue;
        [NonSerialized]
        internal double GrossExposure;
        [NonSerialized]
        internal double RealizedBondRateoAssetValue;
        [NonSerialized]
        internal double CommissionTotal;
        [NonSerialized]
        internal double UnRealizedBondRateoAssetValue;
        [NonSerialized]
        internal double UnRealizedBondRateoValue;
        [NonSerialized]
        internal double UnRealizedAssetValue;
        [NonSerialized]
        internal double UnRealizedValue;
        [NonSerialized]
        internal double UnRealizedSubtotal;
        #endregion

        /// <summary>
        /// Ensures Trades2 exists, so Contains below cannot throw, and recalculates only for
        /// removals that concern this list.
        /// </summary>
        private void HandleTradeRemoved(object sender, EventArgs e)
        {
            if (Trades2 == null)
                Trades2 = new List<Trade>();

            // A sender that is not a Trade becomes null here, and it matches only if the list
            // holds a null entry.
            if (Trades2.Contains(sender as Trade))
            {
                ReCalculate();
            }
        }

        #region Public Methods

        /// <summary>
        /// Each property is a plain getter over a cached field, so reading one never triggers a
        /// computation and returns whatever was last stored. PositionQuantity and
        /// AverageLoadPricePosition go through the virtual Quantity and AverageLoadPrice, so an
        /// override of those also changes these.
        /// </summary>
        public virtual Double Quantity { get { return NetQuantityValue; } }
        public virtual Double PositionQuantity { get { return Quantity; } }
        public virtual Double AverageLoadPrice { get { return LoadPriceValue; } }
        public virtual Double AverageLoadPricePosition { get { return AverageLoadPrice; } }
        /// <summary>
        /// Returns BondRateo, which both constructors set to 1 and which the copy constructor does
        /// not copy.
        /// </summary>
        public virtual Double AverageExchangeRate { get { return BondRateo; } }
        public virtual Double DisabledQuantity { get { return DisabledQuantityValue; } }
        public virtual Double DisabledAverageLoadPrice { get { return DisabledLoadPriceValue; } }
        public virtual Boolean HasPendingOrders { get { return IsUpdated; } }
        public virtual Boolean Disabled { get { return DisabledFlag; } }
        public virtual Double Realized_AssetCurrency { get { return RealizedAssetValue; } }
        public virtual Double DebitCredit_AssetCurrency { get { return DebitCreditAssetValue; } }
        public virtual Double RealizedDelta_AssetCurrency { get { return MinimumPrice; } }
        public virtual Double RealizedTheta_AssetCurrency { get { return RealizedThetaAssetValue; } }
        public virtual Double RealizedVega_AssetCurrency { get { return RealizedVegaAssetValue; } }
        public virtual Double RealizedRho_AssetCurrency { get { return RealizedRhoAssetValue; } }
        public virtual Double RealizedGamma_AssetCurrency { get { return RealizedGammaAssetValue; } }

        public virtual Double UnRealizedDelta_AssetCurrency { get { return DeltaRealized; } }
        public virtual Double UnRealizedTheta_AssetCurrency { get { return UnRealizedThetaAssetValue; } }
        public virtual Double UnRealizedVega_AssetCurrency { get { return ExposureAmount; } }
        public virtual Double UnRealizedRho_AssetCurrency { get { return UnRealizedRhoAssetValue; } }
        public virtual Double UnRealizedGamma_AssetCurrency { get { return UnRealizedGammaAssetValue; } }


        public virtual Double AverageEntryVolatility { get { return AverageEntryVolatilityValue; } }
        public virtual DateTime OpenPositionDateTime { get { return OpenPositionTime; } }
        public virtual Double PaperTradingQuantity { get { return LastTradeAmount; } }
        public virtual Double PaperTradingAverageLoadPrice { get { return PaperLoadPriceValue; } }
        public virtual Double PaperTradingRealized { get { return PaperRealizedValue; } }
        public virtual Double RealMarketQuantity { get { return RealMarketQuantityValue; } }
        public virtual Double RealMarketAverageLoadPrice { get { return RealMarketLoadPriceValue; } }
        public virtual Double RealMarketRealized { get { return RealMarketRealizedValue; } }
        public virtual IList<Trade> Trades
        {
            get
            {
                // The read-only wrapper stops callers from adding or removing trades, but it still
                // shows later changes to Trades2. It is null after Dispose.
                return Trades2 == null ? null : Trades2.AsReadOnly();
            }
        }
        /// <summary>
        /// Returns the cached TradeCount, not Trades2.Count, so it can differ from Trades.Count.
        /// </summary>
        public virtual Int32 NumberOfTrades { get { return TradeCount; } }
        public virtual Int32 NumberOfDisabledTrades
        { get { return ArchivedTrades == null ? 0 : ArchivedTrades.Count; } }
        public virtual Security Owner { get { return Instrument; } }

        public virtual StrategyContext Strategy
        {
            get
            {
                // Null when the list has no owner, as after Dispose.
                return Instrument == null ? null : Instrument.Strategy;
            }
        }

        public virtual Double Realized
        {
            get { return RealizedValue; }
        }

        public virtual Double DebitCredit
        {
            get { return DebitCreditValue; }
        }

        public virtual Double RealizedDelta
        {
            get { return PendingAmount; }
        }
        public virtual Double RealizedTheta
        {
            get { return RealizedThetaValue; }
        }
        public virtual Double RealizedVega
        {
            get { return RealizedVegaValue; }
        }

        public virtual Double RealizedRho
        {
            get { return RealizedRhoValue; }
        }

        public virtual Double RealizedGamma
        {
            get { return RealizedGammaValue; }
        }

        public virtual Double UnRealizedDelta
        {
            get { return UnRealizedDeltaValue; }
        }
        public virtual Double UnRealizedTheta
        {
            get { return UnRealizedThetaValue; }
        }
        public virtual Double UnRealizedVega
        {
            get { return GammaRealized; }
        }
        public virtual Double UnRealizedRho
        {
            get { return UnRealizedRhoValue; }
        }
        public virtual Double UnRealizedGamma
        {
            get { return UnRealizedGammaValue; }
        }
        public virtual Double TotalAmount_AssetCurrency
        {
            get { return TotalAmountAssetValue; }
        }
        public virtual Double TotalAmount
        {
            get { return GrossExposure; }
        }
        public virtual Double RealizedBondRateo_AssetCurrency
        {
            get { return RealizedBondRateoAssetValue; }
        }
        public virtual Double RealizedBondRateo
        {
            get { return CommissionTotal; }
        }
        public virtual Double UnRealizedBondRateo_AssetCurrency
        {
            get { return UnRealizedBondRateoAssetValue; }
        }
        public virtual Double UnRealizedBondRateo
        {
            get { return UnRealizedBondRateoValue; }
        }

        public virtual Double UnRealized
        {
            get { return UnRealizedValue; }
        }
        public virtual Double UnRealized_AssetCurrency
        {
            get { return UnRealizedAssetValue; }
        }
        #endregion


        private void RaiseRemoveTrade(Trade item)
        {
            // Does nothing when there are no subscribers. The trade is passed as sender, not in
            // the event args.
            OnRemoveTrade?.Invoke(item, EventArgs.Empty);
        }

        /// <summary>
        /// BondRateo starts at 1 and OpenPositionTime at DateTime.MinValue. Every other cached
        /// figure starts at zero.
        /// </summary>
        internal TradeList(Security security)
        {
            Trades2 = new List<Trade>();
            ArchivedTrades = new List<Trade>();
            BondRateo = 1;
            OpenPositionTime = DateTime.MinValue;
            this.Instrument = security;
        }

        /// <summary>
        /// Deep-copies tList's trades under the given security. A null tList gives the same empty
        /// state as the first constructor.
        /// </summary>
        internal TradeList(Security security, TradeList tList)
        {
            Trades2 = new List<Trade>();
            ArchivedTrades = new List<Trade>();
            BondRateo = 1;
            OpenPositionTime = DateTime.MinValue;
            this.Instrument = security;

            if (tList == null)
                return;

            Trades2 = new List<Trade>();
            if (tList.Trades2 != null)
            {
                foreach (var t in tList.Trades2)
                {
                    // A null entry yields null through the ?. operator and is skipped, and any
                    // copy that is not a Trade is dropped. The new list can therefore be shorter
                    // than the source.
                    Object o = t?.CreateCopy(); ;
                    if (o is Trade)
                        Trades2.Add(o as Trade);
                }
            }
            ArchivedTrades = new List<Trade>();
            if (tList.ArchivedTrades != null)
            {
                foreach (var t in tList.ArchivedTrades)
                {
                    Object o = t?.CreateCopy();
                    if (o is Trade)
                        ArchivedTrades.Add(o as Trade);
                }
            }
            // Only these nine cached values are copied. The rest, such as the realized and
            // unrealized figures and TradeCount, keep their constructor defaults even when tList
            // held other values.
            NetQuantityValue = tList.NetQuantityValue;
            CachedTotal = tList.CachedTotal;
            LoadPriceValue = tList.LoadPriceValue;
            DisabledQuantityValue = tList.DisabledQuantityValue;
            DisabledLoadPriceValue = tList.DisabledLoadPriceValue;
            LastTradeAmount = tList.LastTradeAmount;
            PaperLoadPriceValue = tList.PaperLoadPriceValue;
            RealMarketQuantityValue = tList.RealMarketQuantityValue;
            RealMarketLoadPriceValue = tList.RealMarketLoadPriceValue;
        }

        private bool disposed = false;
        /// <summary>
        /// The disposed flag makes repeated calls do nothing. With disposing false, only Instrument
        /// and TradeView are cleared and the trades are not touched.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                if (Trades2 != null)
                {
                    // Enumerates a snapshot, so the loop is not broken if disposing a trade
                    // changes Trades2. The is-check skips null entries.
                    foreach (var item in new List<Trade>(Trades2))
                    {
                        if (item is Trade)
                        {
                            item.Dispose();
                        }
                    }

                    Trades2.Clear();
                    // Nulled after clearing, so later access relies on the null checks elsewhere
                    // in this class.
                    Trades2 = null;
                }

                if (ArchivedTrades != null)
                {
                    foreach (var item in new List<Trade>(ArchivedTrades))
                    {
                        if (item is Trade)
                        {
                            item.Dispose();
                        }
                    }
                    ArchivedTrades.Clear();
                    ArchivedTrades = null;
                }
            }

            // Runs on both paths and drops the references to the owner and the view.
            Instrument = null;
            TradeView = null;

            // Note disposing has been done.
            disposed = true;
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Always passes true, so both trade lists are disposed.
            Dispose(true);
        }

        #endregion

        /// <summary>
        /// Makes owner the list's Security and sets it as the Security of every held trade, active
        /// and archived.
        /// </summary>
        internal void AttachToSecurity(Security owner)
        {
            // Attaching the current owner again does nothing, and neither do repeated attaches.
            if (Instrument == owner)
                return;

            Instrument = owner;
            try
            {

                if (Trades2 == null)
                {
                    Trades2 = new List<Trade>();
                    // Logs the owner's name when the list had to be created. A null owner makes
                    // this Name access throw, and the catch below handles that.
                    Logger.Iceberg.Debug(Instrument.Name);
                }
                foreach (var item in Trades2)
                {
                    // Null entries are skipped by the is-check.
                    if (item is Trade)
                        item.Security = owner;
                }

                if (ArchivedTrades == null)
                    ArchivedTrades = new List<Trade>();
                foreach (var item in ArchivedTrades)
                {
                    if (item is Trade)
                        item.Security = owner;
                }

            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown. By then Instrument already points to owner,
                // even if some trades were not updated.
                Object _e = e;
                Logger.Iceberg.Error(_e as Exception);
            }
        }
    }
}

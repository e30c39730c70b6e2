/*
 * Holds one level of a market depth book (offer count, size and price), with every read and write
 * taken under a per-instance lock. Each item copies the price-multiplier and decimal-digit
 * delegates from its owning MarketDepth when it is constructed. It uses them only when a
 * base-currency price is assigned, to compute and store a converted price. Readers of Price and of
 * the three-value GetValues get that converted price whenever the direct price is still NaN.
 */
using System;
using System.Runtime.CompilerServices;

namespace DataFeed
{
    public class MarketDepthItem
    {
        private readonly object m_locker = new object();

        private int m_offers;
        private double m_size;
        /// <summary>
        /// NaN means no direct price has been set, which is the condition that makes readers fall
        /// back to the converted base-currency price.
        /// </summary>
        private double m_price = Double.NaN;
        private double m_baseCurrencyPrice = Double.NaN;
        /// <summary>
        /// Cached result of the last BaseCurrencyPrice assignment; it is not refreshed if the
        /// owner's multiplier or digit count changes later.
        /// </summary>
        private double m_baseCurrencyConvertedPrice = Double.NaN;
        
        /// <summary>
        /// Taken from the owner at construction and left null when no owner is given.
        /// </summary>
        readonly Func<double> m_getPriceMultiplier;
        readonly Func<int> m_getBaseCurrencyDecimalDigits;
        readonly Func<double> m_getQuoteCurrencyTick;

        public int Offers
        {
            get
            {
                lock (m_locker)
                    return m_offers;
            }
            set
            {
                lock (m_locker)
                    m_offers = value;
            }
        }

        public double Price
        {
            get
            {
                // A direct price wins whenever it is not NaN; otherwise the converted price is
                // returned, and NaN results only when both are unset.
                lock (m_locker)
                    return Double.IsNaN(m_price) && !Double.IsNaN(m_baseCurrencyConvertedPrice) ? m_baseCurrencyConvertedPrice : m_price;
            }
            set
            {
                lock (m_locker)
                    m_price = value;
            }
        }

        public double Size
        {
            get
            {
                lock (m_locker)
                    return m_size;
            }
            set
            {
                lock (m_locker)
                    m_size = value;
            }
        }

        public double BaseCurrencyPrice
        {
            get
            {
                lock (m_locker)
                    return m_baseCurrencyPrice;
            }
            set
            {
                lock (m_locker)
                {
                    m_baseCurrencyPrice = value;
                    
                    // With no multiplier delegate the base price is used unscaled.
                    var priceMultiplier = m_getPriceMultiplier != null ? m_getPriceMultiplier() : 1.0;

                    double ergebnis = m_baseCurrencyPrice * priceMultiplier;

                    // int.MinValue is a sentinel for "no digit delegate" and skips rounding. For
                    // example, 1.23456 with multiplier 100 and 2 digits gives 123.456, which
                    // rounds to 123.46.
                    int num = m_getBaseCurrencyDecimalDigits != null ? m_getBaseCurrencyDecimalDigits() : int.MinValue;

                    if (num != int.MinValue)
                    {
                        ergebnis = Math.Round(ergebnis, num);
                    }

                    m_baseCurrencyConvertedPrice = ergebnis;
                }
            }
        }
        

        /// <summary>
        /// A null owner leaves all delegates null, so a later BaseCurrencyPrice assignment applies
        /// a multiplier of 1.0 and no rounding.
        /// </summary>
        public MarketDepthItem(MarketDepth owner)
        {
            if (owner != null)
            {
                m_getPriceMultiplier = owner.m_getPriceMultiplier;
                m_getBaseCurrencyDecimalDigits = owner.m_getBaseCurrencyDecimalDigits;
                m_getQuoteCurrencyTick = owner.m_getQuoteCurrencyTick;
            }
        }

        public MarketDepthItem(MarketDepth owner, double size, double price)
        {
            if (owner != null)
            {
                m_getPriceMultiplier = owner.m_getPriceMultiplier;
                m_getBaseCurrencyDecimalDigits = owner.m_getBaseCurrencyDecimalDigits;
                m_getQuoteCurrencyTick = owner.m_getQuoteCurrencyTick;
            }

            lock (m_locker)
            {
                m_size = size;
                m_price = price;
            }
        }

        public MarketDepthItem(MarketDepth owner, int offers, double size, double price)
        {
            if (owner != null)
            {
                m_getPriceMultiplier = owner.m_getPriceMultiplier;
                m_getBaseCurrencyDecimalDigits = owner.m_getBaseCurrencyDecimalDigits;
                m_getQuoteCurrencyTick = owner.m_getQuoteCurrencyTick;
            }

            lock (m_locker)
            {
                m_offers = offers;
                m_size = size;
                m_price = price;
            }
        }

        /// <summary>
        /// The converted price is copied as stored, not recomputed with the new owner's delegates,
        /// so it keeps the scaling of the source item.
        /// </summary>
        public MarketDepthItem(MarketDepth owner, MarketDepthItem rhs)
        {
            if (owner != null)
            {
                m_getPriceMultiplier = owner.m_getPriceMultiplier;
                m_getBaseCurrencyDecimalDigits = owner.m_getBaseCurrencyDecimalDigits;
                m_getQuoteCurrencyTick = owner.m_getQuoteCurrencyTick;
            }

            if (rhs == null)
                return;

            // Holding the source's lock makes the five copied fields a single consistent snapshot
            // even while another thread updates the source.
            lock (rhs.m_locker)
            {
                lock (m_locker)
                {
                    m_offers = rhs.m_offers;
                    m_price = rhs.m_price;
                    m_size = rhs.m_size;
                    m_baseCurrencyPrice = rhs.m_baseCurrencyPrice;
                    m_baseCurrencyConvertedPrice = rhs.m_baseCurrencyConvertedPrice;
                  
                }
            }
        }

        /// <summary>
        /// The copy is bound to the given owner's delegates, which may differ from those of this
        /// item's owner.
        /// </summary>
        public MarketDepthItem Clone(MarketDepth owner)
        {
            return new MarketDepthItem(owner, this);
        }

        /// <summary>
        /// Goes through the Price property, so the fallback to the converted price applies, and
        /// both numbers are formatted to eight decimals in Localization.Culture.
        /// </summary>
        public override string ToString()
        {
            return String.Format(Resources.Resources.OrderRow_ToString_Side___0___Price___1_____2__,
                Price.ToString("N8", Localization.Culture),
                Size.ToString("N8", Localization.Culture));
        }

        public void SetValues(double size, double price)
        {
            lock (m_locker)
            {
                m_size = size;
                m_price = price;
            }
        }

        public void SetValues(int offers, double size, double price)
        {
            lock (m_locker)
            {
                m_offers = offers;
                m_size = size;
                m_price = price;
            }
        }

        /// <summary>
        /// Returns the raw stored price with no fallback, so it can yield NaN where the Price
        /// property would return the converted price.
        /// </summary>
        public void GetValues(ref double size, ref double price)
        {
            lock (m_locker)
            {
                size = m_size;
                price = m_price;
            }
        }

        public void GetValues(ref int offers, ref double size, ref double price)
        {
            lock (m_locker)
            {
                offers = m_offers;
                size = m_size;
                price = m_price;

                // Applies the same fallback as the Price getter, inside the same lock as the other
                // two values.
                if(Double.IsNaN(price) && !Double.IsNaN(m_baseCurrencyConvertedPrice))
                    price = m_baseCurrencyConvertedPrice;
            }
        }
    }
}

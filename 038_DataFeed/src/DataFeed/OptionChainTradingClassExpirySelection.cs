/*
 * Holds an option chain choice as a trading class plus an expiry date, renders it as text with the
 * days remaining to expiry, and orders and compares instances by expiry day and then by trading
 * class. Equals, the equality operators and the ordering operators all go through CompareTo, and
 * the hash is built from the same two values. ShowTradingClass only affects the text and plays no
 * part in comparison.
 */
using System;

namespace DataFeed
{
    /// <summary>
    /// Represents a option chain selection consisting of the trading class and option chain expiry date
    /// </summary>
    public class OptionChainTradingClassExpirySelection : IComparable, ICloneable
    {
        /// <summary>
        /// The TradingClass setter turns null into an empty string, so this field is never null;
        /// CompareTo and GetText depend on that.
        /// </summary>
        private string m_tradingClass = string.Empty;
        private DateTime m_expiry = DateTime.MinValue;
        private bool m_showTradingClass;
        /// <summary>
        /// Gets and sets the trading class
        /// </summary>
        public string TradingClass { get => m_tradingClass; set => m_tradingClass = value ?? string.Empty; }
        /// <summary>
        /// Gets/sets the option chain expiry date
        /// </summary>
        public DateTime Expiry { get => m_expiry; set => m_expiry = value; }
        /// <summary>
        /// Gets/sets if the option chain selection should show the trading class
        /// </summary>
        public bool ShowTradingClass { get => m_showTradingClass; set => m_showTradingClass = value; }

        /// <summary>
        /// The null trading class is stored as an empty string, so a default instance has an empty
        /// class, an expiry of DateTime.MinValue and ShowTradingClass false.
        /// </summary>
        public OptionChainTradingClassExpirySelection()
            : this(null, DateTime.MinValue)
        {
        }
        public OptionChainTradingClassExpirySelection(OptionChainTradingClassExpirySelection rhs)
        {
            // With a null source, the field initializers are kept, giving the same state as the
            // default constructor.
            if (rhs != null)
            {
                this.TradingClass = rhs.TradingClass;
                this.Expiry = rhs.Expiry;
                this.ShowTradingClass = rhs.ShowTradingClass;
            }
        }
        /// <summary>
        /// Initializes a new instance of the OptionChainTradingClassExpirySelection class
        /// </summary>
        public OptionChainTradingClassExpirySelection(string tradingClass, DateTime expiry)
        {
            this.TradingClass = tradingClass;
            this.Expiry = expiry;
        }
        /// <summary>
        /// Initializes a new instance of the OptionChainTradingClassExpirySelection class
        /// </summary>
        public OptionChainTradingClassExpirySelection(string tradingClass, DateTime expiry, bool showTradingClass)
        {
            this.TradingClass = tradingClass;
            this.Expiry = expiry;
            this.ShowTradingClass = showTradingClass;
        }
        /// <summary>
        /// Returns a string that represents the current Object
        /// </summary>
        public override string ToString()
        {
            return this.GetText();
        }
        public string GetText(DateTime? analysisDateTime = null)
        {
            // MinValue and MaxValue expiries are treated as unset and produce empty text.
            if (this.Expiry == DateTime.MinValue)
                return string.Empty;
            else if (this.Expiry == DateTime.MaxValue)
                return string.Empty;
            DateTime analysis;
            // A missing, MinValue or MaxValue analysis time falls back to the current local time,
            // so the day count then depends on when the method is called.
            if (analysisDateTime == null || analysisDateTime.Value == DateTime.MinValue || analysisDateTime.Value == DateTime.MaxValue)
                analysis = DateTime.Now;
            else
                analysis = analysisDateTime.Value;
            TimeSpan span = this.Expiry - analysis;
            // Fractional days are rounded to the nearest whole day, and halves round away from
            // zero. An expiry 2.5 days after the analysis time gives 3, and one 2.5 days before
            // gives -3.
            int dte = (int)Math.Round(span.TotalDays, 0, MidpointRounding.AwayFromZero);
            // The trading class appears only when it is non-empty and ShowTradingClass is set, for
            // example "yyyyMMdd, <class> 3 DTE"; otherwise the text is "yyyyMMdd, 3 DTE".
            if (TradingClass == string.Empty)
                return string.Format("{0:yyyyMMdd}, {1} DTE", this.Expiry, dte);
            else if (!ShowTradingClass)
                return string.Format("{0:yyyyMMdd}, {1} DTE", this.Expiry, dte);
            else
                return string.Format("{0:yyyyMMdd}, {1} {2} DTE", this.Expiry, this.TradingClass, dte);
        }

        public int CompareTo(object obj)
        {
            OptionChainTradingClassExpirySelection rhs = obj as OptionChainTradingClassExpirySelection;
            // A null argument or an object of another type returns -1, so this instance sorts
            // before it.
            if (rhs is null)
                return -1;

            // Only the calendar day of each expiry is compared, so the time of day is ignored.
            int rtn = this.Expiry.Date.CompareTo(rhs.Expiry.Date);

            // On the same day, ties are broken with string.CompareTo, which compares using the
            // current culture.
            if (rtn == 0)
                return this.TradingClass.CompareTo(rhs.TradingClass);
            else 
                return rtn;
        }
        public override bool Equals(object obj)
        {
            return (this.CompareTo(obj) == 0);
        }
        public override int GetHashCode()
        {
            // The ddMMMyyyy format also drops the time of day, so instances that compare equal by
            // day and trading class produce the same hash.
            return string.Format("{0}_{1:ddMMMyyyy}", this.TradingClass, this.Expiry).GetHashCode();
        }

        public static bool operator ==(OptionChainTradingClassExpirySelection obj1, OptionChainTradingClassExpirySelection obj2)
        {
            // Check for null on left side.
            if (ReferenceEquals(obj1, null))
            {
                // Both sides are tested with ReferenceEquals, because using == here would call
                // this operator again.
                if (ReferenceEquals(obj2, null))
                {
                    // null == null = true.
                    return true;
                }

                // Only the left side is null.
                return false;
            }

            return obj1.CompareTo(obj2) == 0; // CompareTo handles case of null on right side.            
        }
        public static bool operator !=(OptionChainTradingClassExpirySelection obj1, OptionChainTradingClassExpirySelection obj2)
        {
            // Check for null on left side.
            if (ReferenceEquals(obj1, null))
            {
                if (ReferenceEquals(obj2, null))
                {
                    // null != null = false.
                    return false;
                }

                // Only the left side is null.
                return true;
            }

            // For a non-null left side, the result is the negation of the CompareTo equality test.
            return obj1.CompareTo(obj2) != 0; // CompareTo handles case of null on right side.
        }

        #region Operators
        public static bool operator <(OptionChainTradingClassExpirySelection left, OptionChainTradingClassExpirySelection right)
        {
            // This == resolves to the overloaded operator, so a null left side is less than any
            // non-null right side and not less than null.
            if (left == null)
                return (right != null);
            return left.CompareTo(right) < 0;
        }
        public static bool operator <=(OptionChainTradingClassExpirySelection left, OptionChainTradingClassExpirySelection right)
        {
            // A null left side is less than or equal to any right side.
            if (left == null)
                return true;
            return left.CompareTo(right) <= 0;
        }
        public static bool operator >(OptionChainTradingClassExpirySelection left, OptionChainTradingClassExpirySelection right)
        {
            // A null left side is never greater than anything.
            if (left == null)
                return false;
            return left.CompareTo(right) > 0;
        }
        public static bool operator >=(OptionChainTradingClassExpirySelection left, OptionChainTradingClassExpirySelection right)
        {
            // A null left side is greater than or equal only to null.
            if (left == null)
                return (right == null);
            return left.CompareTo(right) >= 0;
        }
        #endregion
        #region ICloneable Members

        public virtual object Clone()
        {
            // The properties are copied through their setters into a new instance, so changes to
            // the clone do not affect this object.
            OptionChainTradingClassExpirySelection rtn = new OptionChainTradingClassExpirySelection
            {
                TradingClass = this.TradingClass,
                Expiry = this.Expiry,
                ShowTradingClass = this.ShowTradingClass
            };
            return rtn;
        }

        #endregion
    }
}

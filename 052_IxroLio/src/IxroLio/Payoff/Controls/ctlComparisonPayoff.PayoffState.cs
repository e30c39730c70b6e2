/*
 * Holds a set of payoff parameters in a nested state object whose property accessors each take a
 * lock on the instance before touching either a private field or a member of the settings object.
 * Threads can read and write single values without seeing half-written doubles or DateTimes. Each
 * lock covers only one access, so reading several properties in a row gives no consistent
 * snapshot. Some properties keep their own fields while others pass through to settings, and
 * several names differ from the members they map to.
 */
using System;
using System.Collections.Concurrent;

using IxroLio.UI;
using IxroLio.Payoff.Forms;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        #region class PayoffState

        private sealed partial class PayoffState
        {
            /// <summary>
            /// This property is write-only: the value is stored in settings.Tolerance, and there is
            /// no getter here to read it back.
            /// </summary>
            public double Premium
            {
                set
                {
                    // Locking makes the 8-byte double write indivisible with respect to the other
                    // accessors, which a plain double write is not guaranteed to be on a 32-bit
                    // runtime.
                    lock (this)
                    {
                        settings.Tolerance = value;
                    }
                }
            }

            /// <summary>
            /// Threshold is backed by the strikePrice field, while the Strike property further down
            /// uses minPrice, so setting one leaves the other unchanged.
            /// </summary>
            public double Threshold
            {
                get
                {
                    lock (this)
                    {
                        return strikePrice;
                    }
                }
                set
                {
                    lock (this)
                    {
                        strikePrice = value;
                    }
                }
            }

            /// <summary>
            /// Notes is read-only and returns settings.Title as it currently stands.
            /// </summary>
            public string Notes
            {
                get
                {
                    lock (this)
                    {
                        return settings.Title;
                    }
                }
            }

            public string Description
            {
                get
                {
                    lock (this)
                    {
                        // The cast through object compiles whatever the declared type of
                        // settings.Label is. At run time it succeeds only when the value is null
                        // or a string, and otherwise throws InvalidCastException.
                        return (string)(object)settings.Label;
                    }
                }
            }

            public string Label
            {
                get
                {
                    lock (this)
                    {
                        return label;
                    }
                }
            }

            /// <summary>
            /// PriceRange returns the priceRange2 field, not priceRange. Tuple is immutable, so
            /// handing out the stored reference lets callers read the pair but not change it.
            /// </summary>
            public Tuple<double, double> PriceRange
            {
                get
                {
                    lock (this)
                    {
                        return priceRange2;
                    }
                }
            }

            /// <summary>
            /// ReturnRange returns the priceRange field.
            /// </summary>
            public Tuple<double, double> ReturnRange
            {
                get
                {
                    lock (this)
                    {
                        return priceRange;
                    }
                }
            }

            /// <summary>
            /// Strike reads and writes minPrice.
            /// </summary>
            public double Strike
            {
                get
                {
                    lock (this)
                    {
                        return minPrice;
                    }
                }
                set
                {
                    lock (this)
                    {
                        minPrice = value;
                    }
                }
            }

            public DateTime ExpiryDate
            {
                get
                {
                    lock (this)
                    {
                        return expiryDate;
                    }
                }
                set
                {
                    lock (this)
                    {
                        expiryDate = value;
                    }
                }
            }

            /// <summary>
            /// Maturity forwards to settings.StartDate, which is separate from the StartDate
            /// property and its own startDate field.
            /// </summary>
            public DateTime Maturity
            {
                get
                {
                    lock (this)
                    {
                        return settings.StartDate;
                    }
                }
                set
                {
                    lock (this)
                    {
                        settings.StartDate = value;
                    }
                }
            }

            /// <summary>
            /// StartDate and EndDate keep their own fields, independent of the settings dates
            /// exposed through Maturity and Delivery.
            /// </summary>
            public DateTime StartDate
            {
                get
                {
                    lock (this)
                    {
                        return startDate;
                    }
                }
                set
                {
                    lock (this)
                    {
                        startDate = value;
                    }
                }
            }

            public DateTime EndDate
            {
                get
                {
                    lock (this)
                    {
                        return endDate;
                    }
                }
                set
                {
                    lock (this)
                    {
                        endDate = value;
                    }
                }
            }

            /// <summary>
            /// ValueDate is backed by the currentDate field.
            /// </summary>
            public DateTime ValueDate
            {
                get
                {
                    lock (this)
                    {
                        return currentDate;
                    }
                }
                set
                {
                    lock (this)
                    {
                        currentDate = value;
                    }
                }
            }

            /// <summary>
            /// Delivery forwards to settings.EndDate, not to the EndDate property's field.
            /// </summary>
            public DateTime Delivery
            {
                get
                {
                    lock (this)
                    {
                        return settings.EndDate;
                    }
                }
                set
                {
                    lock (this)
                    {
                        settings.EndDate = value;
                    }
                }
            }

            public double Margin
            {
                get
                {
                    lock (this)
                    {
                        return margin;
                    }
                }
                set
                {
                    lock (this)
                    {
                        margin = value;
                    }
                }
            }

            /// <summary>
            /// Ceiling is read-only and returns settings.Multiplier.
            /// </summary>
            public double Ceiling
            {
                get
                {
                    lock (this)
                    {
                        return settings.Multiplier;
                    }
                }
            }
        }

        #endregion
    }
}

/*
 * Exposes the PayoffState data as properties, and every accessor except Level locks the
 * PayoffState instance before reading or writing. Price, Rate, Expiry, Start, IsLoaded, Curve,
 * Series and Labels forward to PayoffModel, while Grid, Samples, Buffer and Ledger map to the
 * fields SpotPrices, PayoffValues, ProfitValues and ExpiryPrices. The lock lasts only for the
 * single read or assignment, not for later use of a returned array or list.
 */
using IxroLio.UI;
using System;
using System.Collections.Generic;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlSimplePayoff : AbstractPartControl
    {
        private sealed partial class PayoffState
        {
            /// <summary>
            /// Both accessors lock this instance, so a read never interleaves with a write made
            /// through these properties; the value lives in PayoffModel.CurrentPrice, not in a
            /// field here.
            /// </summary>
            public double Price
            {
                get
                {
                    lock (this)
                    {
                        return PayoffModel.CurrentPrice;
                    }
                }
                set
                {
                    lock (this)
                    {
                        PayoffModel.CurrentPrice = value;
                    }
                }
            }

            public double Rate
            {
                get
                {
                    lock (this)
                    {
                        return PayoffModel.Rate;
                    }
                }
                set
                {
                    lock (this)
                    {
                        PayoffModel.Rate = value;
                    }
                }
            }

            /// <summary>
            /// Expiry and Start map to PayoffModel.EndDate and StartDate, so trace uses by the
            /// model names as well.
            /// </summary>
            public DateTime Expiry
            {
                get
                {
                    lock (this)
                    {
                        return PayoffModel.EndDate;
                    }
                }
                set
                {
                    lock (this)
                    {
                        PayoffModel.EndDate = value;
                    }
                }
            }

            public DateTime Start
            {
                get
                {
                    lock (this)
                    {
                        return PayoffModel.StartDate;
                    }
                }
                set
                {
                    lock (this)
                    {
                        PayoffModel.StartDate = value;
                    }
                }
            }

            /// <summary>
            /// IsLoaded is stored as PayoffModel.IsValid, so setting one sets the other.
            /// </summary>
            public bool IsLoaded
            {
                get
                {
                    lock (this)
                    {
                        return PayoffModel.IsValid;
                    }
                }
                set
                {
                    lock (this)
                    {
                        PayoffModel.IsValid = value;
                    }
                }
            }

            /// <summary>
            /// Unlike the other properties, Level reads and writes the level field without taking
            /// the lock.
            /// </summary>
            public int Level
            {
                get { return level; }
                set { level = value; }
            }

            /// <summary>
            /// Read-only; callers get the SpotPrices array reference itself, so element changes
            /// they make after the getter returns happen outside the lock.
            /// </summary>
            public double[] Grid
            {
                get
                {
                    lock (this)
                    {
                        return SpotPrices;
                    }
                }
            }

            /// <summary>
            /// Assigning replaces the PayoffValues reference; anyone still holding the previous
            /// array keeps that array.
            /// </summary>
            public double[] Samples
            {
                get
                {
                    lock (this)
                    {
                        return PayoffValues;
                    }
                }
                set
                {
                    lock (this)
                    {
                        PayoffValues = value;
                    }
                }
            }

            /// <summary>
            /// Read-only like Grid, and it likewise returns the stored ProfitValues array rather
            /// than a snapshot.
            /// </summary>
            public double[] Buffer
            {
                get
                {
                    lock (this)
                    {
                        return ProfitValues;
                    }
                }
            }

            /// <summary>
            /// The lock here guards only this access to PayoffModel.Curve, not any access to
            /// PayoffModel that skips this instance's lock.
            /// </summary>
            public double[] Curve
            {
                get
                {
                    lock (this)
                    {
                        return PayoffModel.Curve;
                    }
                }
                set
                {
                    lock (this)
                    {
                        PayoffModel.Curve = value;
                    }
                }
            }

            /// <summary>
            /// The setter stores any array as given, null included, with no length check against
            /// the other arrays.
            /// </summary>
            public double[] Ledger
            {
                get
                {
                    lock (this)
                    {
                        return ExpiryPrices;
                    }
                }
                set
                {
                    lock (this)
                    {
                        ExpiryPrices = value;
                    }
                }
            }

            /// <summary>
            /// Series forwards to PayoffModel.Series, so whether an assigned list is copied depends
            /// on that model property, not this setter.
            /// </summary>
            public IList<double> Series
            {
                get
                {
                    lock (this)
                    {
                        return PayoffModel.Series;
                    }
                }
                set
                {
                    lock (this)
                    {
                        PayoffModel.Series = value;
                    }
                }
            }

            /// <summary>
            /// As with Series, the lock covers only fetching or assigning the list; adds or reads
            /// through the returned IList&lt;double&gt; are unguarded.
            /// </summary>
            public IList<double> Labels
            {
                get
                {
                    lock (this)
                    {
                        return PayoffModel.Labels;
                    }
                }
                set
                {
                    lock (this)
                    {
                        PayoffModel.Labels = value;
                    }
                }
            }
        }
    }
}

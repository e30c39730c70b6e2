/*
 * Holds option payoff and Greek curves sampled on an evenly spaced price grid from XMin to XMax,
 * and combines them point by point. Setting XMin, XMax or NumPoints recalculates the grid step,
 * which stays NaN until all three hold usable values; a valid NumPoints also replaces every curve
 * with a new zero-filled array. SumWith adds another instance's curves into this one and can cap
 * the two payoff curves, while GetIndexForPrice maps a price onto a grid index for reading the
 * curves. Static helpers at the end wrap dividend price adjustment and convert time spans into
 * 365-day years.
 */
using System;
using System.Collections.Generic;
using System.Linq; 
using System.Threading.Tasks;

using System.Numerics;

namespace elbeRen
{
    public class PayoffData
    {

        /// <summary>
        /// Holds the XMax value. It starts as NaN, so Step remains NaN until XMax is assigned.
        /// </summary>
        private double Xoffs;
        private int numPoints;

        /// <summary>
        /// One value per grid point; the index GetIndexForPrice returns selects the entry for a
        /// price here and in the Greek curves.
        /// </summary>
        public double[] AtExpiry;
        public double[] AtNow;

        public double[] DeltaCurve;
        public double[] GammaCurve;
        public double[] VegaCurve;
        public double[] ThetaCurve;
        public double[] RhoCurve; 

        /// <summary>
        /// Allocated by the NumPoints setter but neither summed by SumWith nor checked by
        /// GetIndexForPrice.
        /// </summary>
        public double[] AtMontecarlo;

        /// <summary>
        /// These start at DateTime.MinValue in the constructor.
        /// </summary>
        public DateTime AtExpiryAnalysisDate;
        public DateTime AtNowAnalysisDate;
        public DateTime AtMontecarloAnalysisDate;

        /// <summary>
        /// Keeps XMin and Step; XMax lives in Xoffs instead.
        /// </summary>
        private FX.VolatilityTerm.ValuePair data;
        /// <summary>
        /// Every assignment recomputes Step through InitializeX, so XMin, XMax and NumPoints can be
        /// set in any order.
        /// </summary>
        public double XMin { 
            set { 
                data.XMin = value;
                InitializeX(); 
            }
            get { return data.XMin; }
        }

        public double XMax { 
            set { 
                Xoffs = value;
                InitializeX();
            }
            get { return Xoffs; }
        }

        /// <summary>
        /// Worked value: XMin 50, XMax 150 and NumPoints 100 give Step 1.0. NaN marks an unusable
        /// grid.
        /// </summary>
        public double Step {
            private set { data.Step = value; }
            get { return data.Step; }
        }

        public int NumPoints
        {
            set
            {
                // The count and Step are updated before the size check, so a value below 1 stores
                // that count and forces Step to NaN while the old arrays stay. A valid value
                // discards all existing curve values.
                numPoints = value;
                InitializeX();

                if (value < 1)
                    return;

                AtExpiry = new double[value];
                AtNow = new double[value];
                AtMontecarlo = new double[value];

                DeltaCurve = new double[value];
                GammaCurve = new double[value];
                VegaCurve = new double[value];
                ThetaCurve = new double[value];
                RhoCurve = new double[value];

            }
            get { return numPoints; }
        }

        public PayoffData() {

            Xoffs = double.NaN;
            data.XMin = double.NaN;

            AtExpiryAnalysisDate = DateTime.MinValue;
            AtMontecarloAnalysisDate = DateTime.MinValue;
            AtNowAnalysisDate = DateTime.MinValue;
        }

        /// <summary>
        /// A value below 1 changes nothing here, not even Step, unlike assigning NumPoints
        /// directly.
        /// </summary>
        public void SetNumPoints( int value ) {
            if (value < 1)
                return;

            NumPoints = value;

            AtExpiry = new double[value];
            AtNow = new double[value];

            DeltaCurve = new double[value];
            GammaCurve = new double[value];
            ThetaCurve = new double[value];
            VegaCurve = new double[value];
            RhoCurve = new double[value];
        }

        // set the payoff curves at expiry and now to a constant value
        public void SetPayoffOffset( double offset ) {
            // Only curves whose length already equals NumPoints are filled; the Greek curves and
            // AtMontecarlo keep their values.
            int i = 0;
            if (AtExpiry != null && AtExpiry.Length == NumPoints)
                for (; i < NumPoints; i++) {
                    AtExpiry[i] = offset;
                }

            i = 0;
            if (AtNow != null && AtNow.Length == NumPoints )
                for (; i < NumPoints; i++) { 
                    AtNow[i] = offset;
                }
        }

        /// <summary>
        /// Adds rhs point by point into this instance. A null rhs or a different NumPoints leaves
        /// everything unchanged.
        /// </summary>
        public void SumWith( PayoffData rhs ) {
            if ( rhs == null)
                return;

            if ( rhs.NumPoints != NumPoints )
                return;

            // Each of the seven iterations owns a different array, so no two tasks write the same
            // memory; Parallel.For returns only after all iterations finish.
            System.Threading.Tasks.Parallel.For( 0, 7, index => {

                    switch (index)
                    {
                        case 0:
                            PayoffData.SumWithRHS(ref AtExpiry, rhs.AtExpiry);
                        break;
                        case 1:
                            PayoffData.SumWithRHS(ref AtNow, rhs.AtNow);
                        break;
                        case 2:
                            PayoffData.SumWithRHS(ref DeltaCurve, rhs.DeltaCurve);
                        break;
                        case 3:
                            PayoffData.SumWithRHS(ref GammaCurve, rhs.GammaCurve);
                        break;
                        case 4:
                            PayoffData.SumWithRHS(ref ThetaCurve, rhs.ThetaCurve);
                        break;
                        case 5:
                            PayoffData.SumWithRHS(ref VegaCurve, rhs.VegaCurve);
                        break;
                        case 6:
                            PayoffData.SumWithRHS(ref RhoCurve, rhs.RhoCurve);
                        break;
                        default:
                        break;
                    }

            });
        }

        /// <summary>
        /// Works like SumWith(rhs), except that AtExpiry and AtNow are then limited to at most cap;
        /// the Greek curves are summed without the cap. A NaN cap applies no limit.
        /// </summary>
        public void SumWith( PayoffData rhs, double cap )
        {
            if ( rhs == null)
                return;

            if ( rhs.NumPoints != NumPoints )
                return;

            System.Threading.Tasks.Parallel.For( 0, 7, index => {
                switch (index) {
                    case 0:
                        PayoffData.SumWithRHS(ref AtExpiry, rhs.AtExpiry, cap);
                    break;
                    case 1:
                        PayoffData.SumWithRHS(ref AtNow, rhs.AtNow, cap);
                    break;
                    case 2:
                        PayoffData.SumWithRHS(ref DeltaCurve, rhs.DeltaCurve);
                    break;
                    case 3:
                        PayoffData.SumWithRHS(ref GammaCurve, rhs.GammaCurve);
                        break;
                    case 4: 
                        PayoffData.SumWithRHS(ref ThetaCurve, rhs.ThetaCurve);
                    break;
                    case 5:
                        PayoffData.SumWithRHS(ref VegaCurve, rhs.VegaCurve);
                    break;
                    case 6:
                        PayoffData.SumWithRHS(ref RhoCurve, rhs.RhoCurve);
                    break;
                }
            });
        }

        /// <summary>
        /// Adds x into v in place. A null array or differing lengths skip that curve without any
        /// signal.
        /// </summary>
        private static void SumWithRHS( ref double[] v, double[] x, double cap = Double.NaN )
        {
            if (v == null )
                return;

            if (x == null )
                return;

            if ( v.Length != x.Length)
                return; // assumed each vector payoff curve have the same size

            // Without SIMD support each element is summed and capped in one scalar pass.
            if ( !Vector.IsHardwareAccelerated ) {
                for (int k = 0; k < v.Length; k++) {
                    v[k] = v[k] + x[k];
                    if ( double.IsNaN( cap ) == false )
                        v[k] = Math.Min( v[k], cap );
                }
                return;
            }

            int vectSize = Vector<double>.Count;
            int i = 0;

            // Example: with length 10 and Vector<double>.Count 4, blocks at 0 and 4 are summed
            // here, and the tail loop below handles indexes 8 and 9.
            for (/*resets i*/; i <= v.Length - vectSize; i += vectSize) {
                Vector<double> t = new Vector<double>(v, i );
                Vector<double> y = new Vector<double>(x, i );

                Vector<double> s = t + y;

                s.CopyTo(v, i);
            }

            for (/*resets i*/; i < v.Length; i += 1 )
                v[i] = v[i] + x[i];


            // apply the cap after the sum
            if ( double.IsNaN( cap ) == false ) {

                // The cap is copied into a full-length array so it can be loaded as vectors by the
                // same block-then-tail loop.
                double[] x_span = new double[v.Length];
                for (i = 0; i < v.Length; i++) {
                    x_span[i] = cap;
                }

                for (i = 0; i <= v.Length - vectSize; i += vectSize)
                {
                    Vector<double> t = new Vector<double>(v, i);
                    Vector<double> y = new Vector<double>(x_span, i);

                    Vector<double> s = Vector.Min( t, y );

                    s.CopyTo(v, i);
                }

                for (; i < v.Length; i += 1 ) {
                    v[i] = Math.Min( v[i], cap );
                }

            }
        }

        /// <summary>
        /// Returns -1 when the grid or any checked curve is unusable; otherwise returns the nearest
        /// grid index, clamped to 0 through NumPoints - 1.
        /// </summary>
        public int GetIndexForPrice( double price ) { 
            if ( double.IsNaN( Step ) )

                return -1;

            if ( AtNow == null ||
                AtExpiry == null ||
                DeltaCurve == null ||
                GammaCurve == null ||
                ThetaCurve == null ||
                VegaCurve == null ||
                RhoCurve == null )
                return -1;

            if (AtNow.Length != NumPoints ||
                AtExpiry.Length != NumPoints ||
                DeltaCurve.Length != NumPoints ||
                GammaCurve.Length != NumPoints ||
                ThetaCurve.Length != NumPoints ||
                VegaCurve.Length != NumPoints ||
                RhoCurve.Length != NumPoints )
                return -1; // data sanity check

            // Prices outside the grid clamp to the first or last point.
            if (price < data.XMin)
                return 0;

            if (price > Xoffs) // XMax
                return NumPoints - 1;

            // Example: XMin 50, Step 1.0 and price 72.6 give 22.6, which rounds to 23. Math.Round
            // rounds halves to even, so 22.5 gives 22. A price equal to XMax yields NumPoints and
            // is clamped just below.
            int index = (int)Math.Round( ( price - data.XMin ) / Step );
            if (index < 0 )
                index = 0;

            if (index >= NumPoints)
                return NumPoints - 1;

            return index;
        }

        private void InitializeX() { 
            // Step divides the range by NumPoints rather than NumPoints - 1, so index NumPoints
            // would land exactly on XMax. With XMin 50, XMax 150 and 100 points, index 99 is price
            // 149.
            if ( NumPoints >= 1 && Xoffs > data.XMin && !double.IsNaN( data.XMin ) && !double.IsNaN( Xoffs ) )
                data.Step = (Xoffs - data.XMin) / NumPoints;
            else
                data.Step = double.NaN;
        }

        // Dividend and date helpers the calculators call: a spot less the present value of the
        // dividends paid from analysisDate to expiryDate, and spans in 365-day years.
        public static double PV(renlaVel.Dividends dividends, double underlyingPrice, DateTime analysisDate, DateTime expiryDate, double riskFreeRate)
        {
            return dividends.AdjustPrice(underlyingPrice, analysisDate, expiryDate, riskFreeRate);
        }

        /// <summary>
        /// This and the other two adjustment helpers make the same AdjustPrice call with the same
        /// arguments, so all three return identical values.
        /// </summary>
        public static double WithDividends(renlaVel.Dividends dividends, double underlyingPrice, DateTime analysisDate, DateTime expiryDate, double riskFreeRate)
        {
            return dividends.AdjustPrice(underlyingPrice, analysisDate, expiryDate, riskFreeRate);
        }

        public static double GetUnderlyingPriceWithDividendsAtExpiry(renlaVel.Dividends dividends, double underlyingPrice, DateTime analysisDate, DateTime expiryDate, double riskFreeRate)
        {
            return dividends.AdjustPrice(underlyingPrice, analysisDate, expiryDate, riskFreeRate);
        }

        public static TimeSpan GetDaysToDividend(DateTime dividendDate, DateTime analysisDate) => dividendDate - analysisDate;

        /// <summary>
        /// Example: 73 days gives 0.2 years. A dividend date before the analysis date gives a
        /// negative value. The span is only read, not changed.
        /// </summary>
        public static double YearsToDividend(ref TimeSpan span) => span.TotalDays / 365.0;

        public static double GetDividendAmountAt(renlaVel.DividendEntry dividend) => dividend.DividendAmount;

        public static TimeSpan GetTimeToExpiry(DateTime expiryDate, DateTime analysisDate) => expiryDate - analysisDate;

        public static double YearsToExpiry(ref TimeSpan span) => span.TotalDays / 365.0;

        /// <summary>
        /// Both comparisons return false when either value is NaN.
        /// </summary>
        public static bool GreaterThanOrEqual(double value, double limit) => value >= limit;

        public static bool GreaterThan(double value, double limit) => value > limit;
    }
}

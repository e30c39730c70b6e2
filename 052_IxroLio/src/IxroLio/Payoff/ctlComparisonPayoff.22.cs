/*
 * Keeps the shared state of a payoff comparison and picks display colors for its grid cells. A
 * nested holder class stores input parameters, ranges and result arrays, and every accessor takes
 * the same lock on the instance. SetParameters or SetRanges record the inputs, SetResults stores
 * the computed arrays, and GetParameters or GetResults read them back whole, so a reader never
 * sees one field from an older write beside one from a newer write. CreditDeltaColors picks a
 * color for a credit and a delta from their signs. GridCellInfo bundles the values, indexes and
 * color entries for one cell.
 */
using galdaLio;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.UI;
using System;
using System.Collections.Concurrent;
using System.Drawing;

namespace IxroLio.Payoff
{
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        private sealed partial class ႨႥႼ
        {
            /// <summary>
            /// Takes the same lock as every other member, so setting it waits while Reset or
            /// SetResults is running.
            /// </summary>
            public double CurrentValue
            {
                get
                {
                    lock (this)
                    {
                        return ႨႳ;
                    }
                }
                set
                {
                    lock (this)
                    {
                        ႨႳ = value;
                    }
                }
            }

            /// <summary>
            /// Restores the values the constructor gives to the scalars, ranges, result arrays and
            /// dictionaries. It keeps the same dictionary objects and only clears them. It leaves
            /// n, ႥႨ.Ⴃ, q, the DateTime fields, ab through ae, Ⴜ and ႨႳ as they are.
            /// </summary>
            public void Reset()
            {
                lock (this)
                {
                    k = double.NaN;
                    Ⴈ = double.NaN;
                    Ⴃ = double.NaN;
                    Ⴗ = double.NaN;
                    l = string.Empty;
                    af.Clear();
                    ag.Clear();
                    ah.Clear();
                    ai.Clear();
                    aj.Clear();
                    ak.Clear();
                    al.Clear();
                    o = null;
                    p = null;
                    am.Clear();
                    an.Clear();
                    ao.Clear();
                    ap.Clear();
                    aq.Clear();
                    Ⴐ = null;
                    w = null;
                    y = null;
                    z = null;
                    aa = null;
                }
            }

            /// <summary>
            /// Writes all seven inputs under one lock, so GetParameters never returns resolutions
            /// from one call and ranges from another. The two Tuple arguments are stored by
            /// reference.
            /// </summary>
            public void SetParameters(double strike_resolution, double strike_price_resolution, string name, string script, string combo_text, Tuple<double, double> strike_range, Tuple<double, double> price_range)
            {
                lock (this)
                {
                    Ⴃ = strike_resolution;
                    Ⴗ = strike_price_resolution;
                    l = name;
                    n = script;
                    ႥႨ.Ⴃ = combo_text;
                    o = strike_range;
                    p = price_range;
                }
            }

            /// <summary>
            /// Replaces only the two ranges and keeps the resolutions and text set by
            /// SetParameters.
            /// </summary>
            public void SetRanges(Tuple<double, double> strike_range, Tuple<double, double> price_range)
            {
                lock (this)
                {
                    o = strike_range;
                    p = price_range;
                }
            }

            /// <summary>
            /// Stores the array references themselves, so callers that later change the arrays they
            /// passed change what GetResults returns.
            /// </summary>
            public void SetResults(double[] rho_resolution, double[] price_resolution, double[] x_values, double[] y_values, double[] z_values)
            {
                lock (this)
                {
                    Ⴐ = rho_resolution;
                    w = price_resolution;
                    y = x_values;
                    z = y_values;
                    aa = z_values;
                }
            }

            /// <summary>
            /// Returns the same four values SetParameters stored, each in the same position. It
            /// does not return the name, script or combo text.
            /// </summary>
            public void GetParameters(out double strike_resolution, out double strike_price_resolution, out Tuple<double, double> strike_range, out Tuple<double, double> price_range)
            {
                lock (this)
                {
                    strike_resolution = Ⴃ;
                    strike_price_resolution = Ⴗ;
                    strike_range = o;
                    price_range = p;
                }
            }

            /// <summary>
            /// The outputs come back in the order SetResults took its arguments (Ⴐ, w, y, z, aa),
            /// even though the parameter names differ. Before SetResults runs, or after Reset, all
            /// five are null.
            /// </summary>
            public void GetResults(out double[] numeric_strike_price_resolution, out double[] strike_price_resolution, out double[] P_andl, out double[] strikes_spot_mul_slevels, out double[] prices_spot_mul_slevels)
            {
                lock (this)
                {
                    numeric_strike_price_resolution = Ⴐ;
                    strike_price_resolution = w;
                    P_andl = y;
                    strikes_spot_mul_slevels = z;
                    prices_spot_mul_slevels = aa;
                }
            }

            /// <summary>
            /// Starts every numeric slot at NaN or zero and every date at DateTime.MinValue. The
            /// script defaults to reading the quote value "c".
            /// </summary>
            public ႨႥႼ()
            {
                double nEw = double.NaN;
                k = nEw;
                Ⴈ = double.NaN;
                Ⴃ = double.NaN;
                Ⴗ = double.NaN;
                l = string.Empty;
                n = "return quote.getValue(\"c\")";
                ႥႨ.Ⴃ = (string)IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268125895, null, 7, 10L);
                q = double.NaN;
                r = DateTime.MinValue;
                Ⴄ = DateTime.MinValue;
                s = DateTime.MinValue;
                t = DateTime.MinValue;
                u = DateTime.MinValue;
                v = DateTime.MinValue;
                ab = 0.0;
                ac = 0.0;
                ad = 0.0;
                ae = 0.0;
                Ⴜ = 0.0;
                ႨႳ = double.NaN;
                // Each dictionary is created with a concurrency level of 4 and an initial capacity
                // of 64.
                ConcurrentDictionary<double, double> nEw3 = new ConcurrentDictionary<double, double>(4, 64);
                af = nEw3;
                ConcurrentDictionary<double, double> nEw4 = new ConcurrentDictionary<double, double>(4, 64);
                ag = nEw4;
                ConcurrentDictionary<double, double> nEw5 = new ConcurrentDictionary<double, double>(4, 64);
                ah = nEw5;
                ConcurrentDictionary<double, double> nEw6 = new ConcurrentDictionary<double, double>(4, 64);
                ai = nEw6;
                ConcurrentDictionary<double, double> nEw7 = new ConcurrentDictionary<double, double>(4, 64);
                aj = nEw7;
                ConcurrentDictionary<double, double> nEw8 = new ConcurrentDictionary<double, double>(4, 64);
                ak = nEw8;
                ConcurrentDictionary<double, double> nEw9 = new ConcurrentDictionary<double, double>(4, 64);
                al = nEw9;
                // These five map each Security to its own dictionary of doubles. Reset clears only
                // the outer map.
                ConcurrentDictionary<Security, ConcurrentDictionary<double, double>> nEw10 = new ConcurrentDictionary<Security, ConcurrentDictionary<double, double>>(4, 64);
                am = nEw10;
                ConcurrentDictionary<Security, ConcurrentDictionary<double, double>> nEw11 = new ConcurrentDictionary<Security, ConcurrentDictionary<double, double>>(4, 64);
                an = nEw11;
                ConcurrentDictionary<Security, ConcurrentDictionary<double, double>> nEw12 = new ConcurrentDictionary<Security, ConcurrentDictionary<double, double>>(4, 64);
                ao = nEw12;
                ConcurrentDictionary<Security, ConcurrentDictionary<double, double>> nEw13 = new ConcurrentDictionary<Security, ConcurrentDictionary<double, double>>(4, 64);
                ap = nEw13;
                ConcurrentDictionary<Security, ConcurrentDictionary<double, double>> nEw14 = new ConcurrentDictionary<Security, ConcurrentDictionary<double, double>>(4, 64);
                aq = nEw14;
            }
        }

        /// <summary>
        /// Picks one color for a credit and one for a delta. Each starts from a shared fallback
        /// color and changes only when its value is clearly nonzero.
        /// </summary>
        private sealed class CreditDeltaColors
        {
            protected double m_Credit = double.NaN;

            protected double m_Delta = double.NaN;

            protected Color m_CreditColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u033A', 777);

            protected Color m_DeltaColor = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u0268', 603);

            protected string m_Id = string.Empty;

            public CreditDeltaColors(double credit, double delta, string id)
            {
                m_Id = id;
                m_Credit = credit;
                m_Delta = delta;
                // num, derived from the generator parameters, selects between paired colors: above
                // 127 gives the first of each pair, 127 or less gives the second.
                MetroColorGeneratorParameters parameters = frmPayoffTemplateSettings.ႥႨ(502, 454);
                int num = global::ႳႨ.ႼႣ.ႭႥ(global::ႳႨ.ႼႰ.ႳႠ(ref parameters, '\u03C0', 963), 467, '\u01B9');
                m_CreditColor = ((num > 127) ? IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u01BD', 399) : IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('\u01DB', 488));
                m_DeltaColor = m_CreditColor;
                // The delta color is copied from the fallback before this branch runs, so changing
                // the credit color here never changes the delta color.
                if (IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႰႰ(credit, 460, '\u01EA') > double.Epsilon)
                {
                    if (credit > 0.0)
                    {
                        m_CreditColor = ((num > 127) ? global::ႳႨ.ႭႼ.ႣႰ('\u00CA', '\u00D9') : global::ႳႨ.ႭႼ.ႣႰ('\u03CD', '\u03DD'));
                    }
                    else
                    {
                        m_CreditColor = ((num > 127) ? System.Drawing.Color.Red : System.Drawing.Color.Coral);
                    }
                }

                // A zero or NaN delta fails this test and keeps the fallback color. For example, a
                // delta of -0.5 with num at 200 falls through to Red, and with num at 100 it gives
                // Coral.
                if (Math.Abs(delta) > double.Epsilon)
                {
                    if (delta > 0.0)
                    {
                        m_DeltaColor = ((num > 127) ? System.Drawing.Color.Green : System.Drawing.Color.PaleGreen);
                        // Returning here skips the negative-delta assignment below.
                        return;
                    }

                    m_DeltaColor = ((num > 127) ? System.Drawing.Color.Red : System.Drawing.Color.Coral);
                }
            }
        }

        /// <summary>
        /// Holds the values for one grid cell. The four values start as NaN and the color starts as
        /// Color.Empty until they are set.
        /// </summary>
        private sealed class GridCellInfo
        {
            public double Value1 = double.NaN;

            public double Value2 = double.NaN;

            public double Value3 = double.NaN;

            public double Value4 = double.NaN;

            public Color CellColor = Color.Empty;

            public int Index1;

            public int Index2;

            public int Index3;

            public double Amount;

            public CreditDeltaColors Info;

            public CreditDeltaColors[] Infos;
        }
    }
}

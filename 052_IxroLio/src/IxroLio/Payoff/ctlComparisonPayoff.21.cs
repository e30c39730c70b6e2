/*
 * Wraps each of the nested class's stored values in a property whose getter and setter take the
 * instance's own lock, so every read or write through these properties is serialized against the
 * others and against any other code that locks the same instance. Most values can be read and
 * replaced; the name and the two tuple pairs are read-only here.
 */
using IxroLio.Payoff.Resources;
using IxroLio.Tools;
using IxroLio.UI;
using System;
using System.Windows.Forms;

namespace IxroLio.Payoff
{
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        private sealed partial class ႨႥႼ
        {
            /// <summary>
            /// Read-only: the stored value is cast to string while the lock is held.
            /// </summary>
            public string securityName
            {
                get { lock (this) { return (string)ႥႨ.Ⴃ; } }
            }

            /// <summary>
            /// Returns the stored Tuple reference itself; Tuple components are read-only, so
            /// callers cannot alter the pair through it.
            /// </summary>
            public Tuple<double, double> yieldStDev
            {
                get { lock (this) { return o; } }
            }

            public Tuple<double, double> cdsStDev
            {
                get { lock (this) { return p; } }
            }

            /// <summary>
            /// C# guarantees atomic access only for 32-bit-or-smaller types and references, not for
            /// double or DateTime, so the lock also keeps a reader from seeing a half-written
            /// value.
            /// </summary>
            public double strikeQty
            {
                get { lock (this) { return q; } }
                set { lock (this) { q = value; } }
            }

            public DateTime strikeDate1
            {
                get { lock (this) { return r; } }
                set { lock (this) { r = value; } }
            }

            public DateTime lastStd
            {
                get { lock (this) { return Ⴄ; } }
                set { lock (this) { Ⴄ = value; } }
            }

            public DateTime strikeDate2
            {
                get { lock (this) { return s; } }
                set { lock (this) { s = value; } }
            }

            public DateTime horizonDate1
            {
                get { lock (this) { return t; } }
                set { lock (this) { t = value; } }
            }

            public DateTime horizonDate2
            {
                get { lock (this) { return u; } }
                set { lock (this) { u = value; } }
            }

            public DateTime maturityDate
            {
                get { lock (this) { return v; } }
                set { lock (this) { v = value; } }
            }

            /// <summary>
            /// Kept apart from the read-only yieldStDev pair and can be replaced independently of
            /// it.
            /// </summary>
            public double yieldStdDevStrike1
            {
                get { lock (this) { return ab; } }
                set { lock (this) { ab = value; } }
            }

            public double yieldStdDevStrike2
            {
                get { lock (this) { return ac; } }
                set { lock (this) { ac = value; } }
            }

            public double cdsStdDevStrike1
            {
                get { lock (this) { return ad; } }
                set { lock (this) { ad = value; } }
            }

            public double cdsStdDevStrike2
            {
                get { lock (this) { return ae; } }
                set { lock (this) { ae = value; } }
            }

            /// <summary>
            /// Same locked get/set pattern as the other writable values.
            /// </summary>
            public double barrierStrike
            {
                get { lock (this) { return Ⴜ; } }
                set { lock (this) { Ⴜ = value; } }
            }
        }
    }
}

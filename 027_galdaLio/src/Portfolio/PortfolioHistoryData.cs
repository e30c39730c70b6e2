/*
 * Holds one set of portfolio metrics (P&L, commitment, Greeks, unaccounted amount, value at risk)
 * and persists it to a binary stream. Each metric has two stores: a private field, and a matching
 * _AssetCurrency property. A metric's getter returns the private field unless that field is NaN,
 * in which case it returns the _AssetCurrency value times ExchangeRate. WriteState, WriteDefaults
 * and ReadState share one fixed sequence of doubles, so a change to any of them must be matched in
 * the other two.
 */
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace galdaLio.Portfolio
{
    public partial class PortfolioHistoryData
    {
        /// <summary>
        /// Sets every private metric field to NaN through its setter, so each getter falls back to
        /// its _AssetCurrency value, which is still 0. With ExchangeRate at 1.0, a new instance
        /// therefore reports 0 for every metric except AtNowUnAccountedAverage.
        /// </summary>
        public PortfolioHistoryData()
        {
            this.AtNow = double.NaN;

            this.Realized = double.NaN;
            this.UnRealized = double.NaN;
            this.MarkToMarket = double.NaN;

            this.UnAccounted = double.NaN;
            this.Commitment = double.NaN;
            this.ValueAtRisk = double.NaN;

            this.Delta = double.NaN;
            this.Gamma = double.NaN;
            this.Theta = double.NaN;
            this.Vega = double.NaN;
            this.Rho = double.NaN;

            // A rate of 1.0 makes the fallback an identity, so an asset-currency value of 250
            // reads back as 250 until a different rate is set.
            this.ExchangeRate = 1.0;

            // This value has no fallback, so it stays NaN until it is assigned.
            this.AtNowUnAccountedAverage = double.NaN;
        }

        /// <summary>
        /// Returns the instance to the constructor's state, and also zeroes every _AssetCurrency
        /// value. As a result, each metric getter yields 0 × 1.0 = 0 after this call.
        /// </summary>
        public void Clear()
        {
            this.UnRealized = double.NaN;
            this.Realized = double.NaN;
            this.AtNow = double.NaN;

            this.UnAccounted = double.NaN;
            this.Commitment = double.NaN;
            this.ValueAtRisk = double.NaN;

            this.MarkToMarket = double.NaN;
            this.Delta = double.NaN;
            this.Gamma = double.NaN;
            this.Vega = double.NaN;
            this.Theta = double.NaN;
            this.Rho = double.NaN;

            this.MarkToMarket_AssetCurrency = 0;
            this.UnRealized_AssetCurrency = 0;
            this.Realized_AssetCurrency = 0;
            this.AtNow_AssetCurrency = 0;

            this.Commitment_AssetCurrency = 0;

            this.Delta_AssetCurrency = 0;
            this.Gamma_AssetCurrency = 0;
            this.Theta_AssetCurrency = 0;
            this.Vega_AssetCurrency = 0;
            this.Rho_AssetCurrency = 0;

            this.UnAccounted_AssetCurrency = 0;
            this.ValueAtRisk_AssetCurrency = 0;

            this.ExchangeRate = 1.0;

            this.AtNowUnAccountedAverage = double.NaN;
        }

        /// <summary>
        ///     Mark To Market value.
        /// </summary>
        public double MarkToMarket
        {
            // If the field is NaN, the result is derived from the asset-currency value. For
            // example, MarkToMarket_AssetCurrency = 200 with ExchangeRate = 1.5 reads as 300. Once
            // a non-NaN value is stored, the asset-currency value and the rate are ignored. Every
            // other metric property below follows this same rule.
            get
            {
                if (double.IsNaN(this.markToMarket))
                {
                    return this.MarkToMarket_AssetCurrency * this.ExchangeRate;
                }

                return this.markToMarket;
            }

            // Assigning NaN here switches the getter back to the derived asset-currency value.
            set
            {
                this.markToMarket = value;
            }
        }

        public double UnRealized
        {
            get
            {
                if (double.IsNaN(this.unRealized))
                {
                    return this.UnRealized_AssetCurrency * this.ExchangeRate;
                }

                return this.unRealized;
            }

            set
            {
                this.unRealized = value;
            }
        }

        public double Realized
        {
            get
            {
                if (double.IsNaN(this.realized))
                {
                    return this.Realized_AssetCurrency * this.ExchangeRate;
                }

                return this.realized;
            }

            set
            {
                this.realized = value;
            }
        }

        public double AtNow
        {
            get
            {
                if (double.IsNaN(this.atNow))
                {
                    return this.AtNow_AssetCurrency * this.ExchangeRate;
                }

                return this.atNow;
            }

            set
            {
                this.atNow = value;
            }
        }

        public double Commitment
        {
            get
            {
                if (double.IsNaN(this.commitment))
                {
                    return this.Commitment_AssetCurrency * this.ExchangeRate;
                }

                return this.commitment;
            }

            set
            {
                this.commitment = value;
            }
        }

        public double Delta
        {
            get
            {
                if (double.IsNaN(this.delta))
                {
                    return this.Delta_AssetCurrency * this.ExchangeRate;
                }

                return this.delta;
            }

            set
            {
                this.delta = value;
            }
        }

        public double Gamma
        {
            get
            {
                if (double.IsNaN(this.gamma))
                {
                    return this.Gamma_AssetCurrency * this.ExchangeRate;
                }

                return this.gamma;
            }

            set
            {
                this.gamma = value;
            }
        }

        public double Theta
        {
            get
            {
                if (double.IsNaN(this.theta))
                {
                    return this.Theta_AssetCurrency * this.ExchangeRate;
                }

                return this.theta;
            }

            set
            {
                this.theta = value;
            }
        }

        public double Vega
        {
            get
            {
                if (double.IsNaN(this.vega))
                {
                    return this.Vega_AssetCurrency * this.ExchangeRate;
                }

                return this.vega;
            }

            set
            {
                this.vega = value;
            }
        }

        public double Rho
        {
            get
            {
                if (double.IsNaN(this.rho))
                {
                    return this.Rho_AssetCurrency * this.ExchangeRate;
                }

                return this.rho;
            }

            set
            {
                this.rho = value;
            }
        }

        public double UnAccounted
        {
            get
            {
                if (double.IsNaN(this.unAccounted))
                {
                    return this.UnAccounted_AssetCurrency * this.ExchangeRate;
                }

                return this.unAccounted;
            }

            set
            {
                this.unAccounted = value;
            }
        }

        public double ValueAtRisk
        {
            get
            {
                if (double.IsNaN(this.valueAtRisk))
                {
                    return this.ValueAtRisk_AssetCurrency * this.ExchangeRate;
                }

                return this.valueAtRisk;
            }

            set
            {
                this.valueAtRisk = value;
            }
        }

        /// <summary>
        /// Stored only as an auto-property, so neither ExchangeRate nor any asset-currency value
        /// affects it.
        /// </summary>
        public double AtNowUnAccountedAverage { get; set; }

        /// <summary>
        /// This property and the other _AssetCurrency properties are the fallback sources for the
        /// metric getters above. They are written first in the stream layout.
        /// </summary>
        public double MarkToMarket_AssetCurrency { get; set; }

        public double UnRealized_AssetCurrency { get; set; }

        public double Realized_AssetCurrency { get; set; }

        public double AtNow_AssetCurrency { get; set; }

        public double Commitment_AssetCurrency { get; set; }

        public double Delta_AssetCurrency { get; set; }

        public double Gamma_AssetCurrency { get; set; }

        public double Theta_AssetCurrency { get; set; }

        public double Vega_AssetCurrency { get; set; }

        public double Rho_AssetCurrency { get; set; }

        public double UnAccounted_AssetCurrency { get; set; }

        public double ValueAtRisk_AssetCurrency { get; set; }

        /// <summary>
        /// Applied when a metric is read, not when it is set. Changing the rate therefore changes
        /// the result of every metric whose private field is NaN, and leaves explicitly set metrics
        /// alone.
        /// </summary>
        public double ExchangeRate { get; set; }

        /// <summary>
        /// Writes 26 doubles in a fixed order: eleven asset-currency values, ExchangeRate,
        /// ValueAtRisk_AssetCurrency, the twelve private fields, and then AtNowUnAccountedAverage.
        /// ReadState reads this order back for version 9 and later.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void WriteState(BinaryWriter writer)
        {
            // With a null writer, nothing is written and no error is raised.
            if (writer == null)
            {
                return;
            }

            writer.Write(this.UnRealized_AssetCurrency);
            writer.Write(this.Commitment_AssetCurrency);
            writer.Write(this.Delta_AssetCurrency);

            writer.Write(this.Gamma_AssetCurrency);
            writer.Write(this.MarkToMarket_AssetCurrency);
            writer.Write(this.AtNow_AssetCurrency);

            writer.Write(this.Realized_AssetCurrency);
            writer.Write(this.Rho_AssetCurrency);
            writer.Write(this.Theta_AssetCurrency);

            writer.Write(this.Vega_AssetCurrency);
            writer.Write(this.UnAccounted_AssetCurrency);
            // ExchangeRate sits in the twelfth slot, right after UnAccounted_AssetCurrency.
            // ReadState with version 5 or later expects it there.
            writer.Write(this.ExchangeRate);

            writer.Write(this.ValueAtRisk_AssetCurrency);
            // The raw fields are written instead of the properties so that NaN survives the round
            // trip. Writing the property would store the derived value and stop it from following
            // later rate changes.
            writer.Write(this.markToMarket);
            writer.Write(this.unRealized);

            writer.Write(this.realized);
            writer.Write(this.atNow);
            writer.Write(this.commitment);

            writer.Write(this.delta);
            writer.Write(this.gamma);
            writer.Write(this.theta);

            writer.Write(this.vega);
            writer.Write(this.rho);
            writer.Write(this.unAccounted);

            writer.Write(this.valueAtRisk);
            writer.Write(this.AtNowUnAccountedAverage);
        }

        /// <summary>
        /// Writes the same 26-slot layout as WriteState without needing an instance. ExchangeRate
        /// is 1.0 and every other slot is NaN. Unlike a new instance, the asset-currency slots here
        /// are NaN rather than 0, so a record read back from these defaults reports NaN for every
        /// metric.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void WriteDefaults(BinaryWriter writer)
        {
            if (writer == null)
            {
                return;
            }

            writer.Write(double.NaN);
            writer.Write(double.NaN);

            writer.Write(double.NaN);
            writer.Write(double.NaN);
            writer.Write(double.NaN);
            writer.Write(double.NaN);

            writer.Write(double.NaN);
            writer.Write(double.NaN);
            writer.Write(double.NaN);
            writer.Write(double.NaN);

            writer.Write(double.NaN);
            writer.Write(1.0); /// Exchange rate.
            writer.Write(double.NaN);

            writer.Write(double.NaN);
            writer.Write(double.NaN);
            writer.Write(double.NaN);

            writer.Write(double.NaN);
            writer.Write(double.NaN);

            writer.Write(double.NaN);
            writer.Write(double.NaN);

            writer.Write(double.NaN);
            writer.Write(double.NaN);
            writer.Write(double.NaN);
            writer.Write(double.NaN);

            writer.Write(double.NaN);
            writer.Write(double.NaN);
        }

        /// <summary>
        /// Rebuilds an instance from the stream. The version argument selects which slots exist,
        /// and the reads must follow WriteState's order exactly, or every later value shifts.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static PortfolioHistoryData ReadState(BinaryReader reader, int version)
        {
            // A null reader yields null rather than an instance, so callers must allow for a null
            // result.
            if (reader == null)
            {
                return null;
            }

            // The initializer runs after the constructor, so any value this version does not read
            // keeps its constructor default: NaN fields, 0 asset values, and a rate of 1.0.
            var ret = new PortfolioHistoryData()
            {
                UnRealized_AssetCurrency = reader.ReadDouble(),
                Commitment_AssetCurrency = reader.ReadDouble(),
                Delta_AssetCurrency = reader.ReadDouble(),
                Gamma_AssetCurrency = reader.ReadDouble(),
                MarkToMarket_AssetCurrency = reader.ReadDouble(),
                AtNow_AssetCurrency = reader.ReadDouble(),
                Realized_AssetCurrency = reader.ReadDouble(),
                Rho_AssetCurrency = reader.ReadDouble(),
                Theta_AssetCurrency = reader.ReadDouble(),
                Vega_AssetCurrency = reader.ReadDouble(),
            };

            // Version 1 records hold only the ten doubles above.
            if (version >= 2)
            {
                ret.UnAccounted_AssetCurrency = reader.ReadDouble();
            }

            // Versions 3 through 8 have an extra double here that is read and discarded so that
            // the following slots line up. From version 9 onward this slot is gone.
            if (version >= 3 && version < 9)
            {
                reader.ReadDouble();
            }

            // Versions 4 through 8 have a second discarded slot, so a version 8 record is 28
            // doubles long, compared with 26 for version 9.
            if (version >= 4 && version < 9)
            {
                reader.ReadDouble();
            }

            // Before version 5 no rate is stored, so it stays 1.0 and derived metrics equal their
            // asset-currency values.
            if (version >= 5)
            {
                ret.ExchangeRate = reader.ReadDouble();
            }

            if (version >= 6)
            {
                ret.ValueAtRisk_AssetCurrency = reader.ReadDouble();
            }

            // These go through the setters into the private fields, so NaN values written by
            // WriteState restore the fallback behaviour. Records older than version 7 leave every
            // field NaN.
            if (version >= 7)
            {
                ret.MarkToMarket = reader.ReadDouble();
                ret.UnRealized = reader.ReadDouble();
                ret.Realized = reader.ReadDouble();
                ret.AtNow = reader.ReadDouble();

                ret.Commitment = reader.ReadDouble();
                ret.Delta = reader.ReadDouble();
                ret.Gamma = reader.ReadDouble();
                ret.Theta = reader.ReadDouble();

                ret.Vega = reader.ReadDouble();
                ret.Rho = reader.ReadDouble();
                ret.UnAccounted = reader.ReadDouble();
                ret.ValueAtRisk = reader.ReadDouble();
            }

            // For version 8 and later this is the last double. For version 9 and later the total
            // read is 26, matching WriteState.
            if (version >= 8)
            {
                ret.AtNowUnAccountedAverage = reader.ReadDouble();
            }

            return ret;
        }

        /// <summary>
        /// The private fields hold explicitly set metric values, and NaN marks a field as unset.
        /// They are written to the stream directly, bypassing their getters.
        /// </summary>
        private double unRealized;
        private double realized;
        private double commitment;

        private double theta;
        private double rho;
        private double valueAtRisk;

        private double markToMarket;
        private double atNow;
        private double delta;

        private double gamma;
        private double vega;
        private double unAccounted;
    }
}

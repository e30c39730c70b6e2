/*
 * Copies seven volatility and rate settings from an Option into a snapshot, can clear an option's
 * fixed volatilities, and can write the copied values back. Four values live in plain fields,
 * while the fixed volatility, risk-free rate and use-fixed flag are kept in the Volatility, Strike
 * and IsEnabled members of a CalcState object. ResetFixedVolatility changes only values that
 * ApplyTo writes back, so a snapshot taken with FromOption before a reset lets those settings be
 * restored.
 */
using galdaLio.Options;

namespace Loader
{
    /// <summary>
    /// Holds a copy of an option's volatility and rate settings so they can be restored later.
    /// </summary>
    internal sealed partial class OptionVolatilitySnapshot
    {
        private double volatility;
        private double fixedWhatIfVolatility;
        private double theoreticalAdjustment;
        private double foreignRiskFreeRate;
        /// <summary>
        /// Each snapshot creates its own CalcState here, so the getters that read it never see a
        /// null state and snapshots do not share these three values.
        /// </summary>
        private OptionFutureBinomialCall.CalcState state = new OptionFutureBinomialCall.CalcState();

        public OptionVolatilitySnapshot()
        {
        }

        #region Accessors

        public double GetVolatility()
        {
            return volatility;
        }

        public void SetVolatility(double value)
        {
            volatility = value;
        }

        /// <summary>
        /// Reads the state's Volatility member rather than a field of this class, the same pattern
        /// the risk-free rate (Strike) and use-fixed flag (IsEnabled) follow.
        /// </summary>
        public double GetFixedVolatility()
        {
            return state.Volatility;
        }

        public void SetFixedVolatility(double value)
        {
            state.Volatility = value;
        }

        public double GetFixedWhatIfVolatility()
        {
            return fixedWhatIfVolatility;
        }

        public void SetFixedWhatIfVolatility(double value)
        {
            fixedWhatIfVolatility = value;
        }

        public double GetTheoreticalAdjustment()
        {
            return theoreticalAdjustment;
        }

        public void SetTheoreticalAdjustment(double value)
        {
            theoreticalAdjustment = value;
        }

        /// <summary>
        /// The risk-free rate is stored in and read from the state's Strike member.
        /// </summary>
        public double GetRiskFreeRate()
        {
            return state.Strike;
        }

        public void SetRiskFreeRate(double value)
        {
            state.Strike = value;
        }

        public double GetForeignRiskFreeRate()
        {
            return foreignRiskFreeRate;
        }

        public void SetForeignRiskFreeRate(double value)
        {
            foreignRiskFreeRate = value;
        }

        /// <summary>
        /// This flag mirrors the option's Baw flag, read with GetBawFlag in FromOption and written
        /// with SetBawFlag in ApplyTo.
        /// </summary>
        public bool GetUseFixedVolatility()
        {
            return state.IsEnabled;
        }

        public void SetUseFixedVolatility(bool value)
        {
            state.IsEnabled = value;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates a snapshot of the option's current settings.
        /// </summary>
        public static OptionVolatilitySnapshot FromOption(Option option)
        {
            // A null option gives a null snapshot, so the result must be checked before calling
            // ApplyTo on it.
            if (option == null)
                return null;

            OptionVolatilitySnapshot snapshot = new OptionVolatilitySnapshot();
            snapshot.SetVolatility(option.Volatility);
            snapshot.SetFixedVolatility(option.FixedVolatility);
            snapshot.SetFixedWhatIfVolatility(option.FixedWhatIfVolatility);
            snapshot.SetTheoreticalAdjustment(option.TheoreticalVolatilityAdjustment);
            snapshot.SetRiskFreeRate(option.RiskFreeRate);
            snapshot.SetForeignRiskFreeRate(option.ForeignRiskFreeRate);
            snapshot.SetUseFixedVolatility(option.GetBawFlag());
            return snapshot;
        }

        /// <summary>
        /// Clears the option's fixed volatilities.
        /// </summary>
        public static void ResetFixedVolatility(Option option)
        {
            if (option == null)
                return;

            // NaN marks both fixed volatilities as cleared and the Baw flag is turned off with
            // them, while the plain volatility, adjustment and both rates are left untouched.
            option.FixedVolatility = double.NaN;
            option.FixedWhatIfVolatility = double.NaN;
            option.SetBawFlag(false);
        }

        /// <summary>
        /// Writes the stored settings back to the option.
        /// </summary>
        public void ApplyTo(Option option)
        {
            // A null option is ignored without raising an error.
            if (option == null)
                return;

            // Every value copied in FromOption is written back, including NaN fixed volatilities
            // if the snapshot was taken after a reset.
            option.Volatility = GetVolatility();
            option.FixedVolatility = GetFixedVolatility();
            option.FixedWhatIfVolatility = GetFixedWhatIfVolatility();
            option.TheoreticalVolatilityAdjustment = GetTheoreticalAdjustment();
            option.RiskFreeRate = GetRiskFreeRate();
            option.ForeignRiskFreeRate = GetForeignRiskFreeRate();
            option.SetBawFlag(GetUseFixedVolatility());
        }

        #endregion
    }
}

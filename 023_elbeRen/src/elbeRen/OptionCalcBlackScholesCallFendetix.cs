using DataFeed;

namespace elbeRen
{
    /// <summary>
    /// A class representing the Black-Scholes model for calculating call option prices and related metrics.
    /// </summary>
    public class OptionCalcBlackScholesCallFendetix : OptionCalcBlackScholesCall
    {
        // Magic number for binary serialization/deserialization identification
        internal const int MAGIC_NUMBER = 0x2E776B00;

        /// <summary>
        /// Default constructor initializes the option as an European-style call option, with a Black-Scholes method.
        /// </summary>
        public OptionCalcBlackScholesCallFendetix() : base()
        {
            // The Fendetix class keeps the Black-Scholes call flags; it adds only the conversion of
            // quoted prices.
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.CALL;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
        }

        /// <summary>
        /// Copy constructor that initializes a copy of another OptionCalcBlackScholesCallFendetix instance.
        /// </summary>
        /// <param name="rhs">The OptionCalcBlackScholesCallFendetix instance to copy.</param>
        public OptionCalcBlackScholesCallFendetix(OptionCalcBlackScholesCallFendetix rhs) : base(rhs)
        {
            // The flags are set again after the base copy.
            m_class = OptionClass.EUROPEAN;
            m_series = OptionSeries.CALL;
            m_method = OptionCalcMethod.BLACKSCHOLES;
            m_futureOption = false;
        }

        /// <summary>
        /// Creates a copy of the current OptionCalcBlackScholesCallFendetix instance.
        /// </summary>
        /// <returns>A new OptionCalcBlackScholesCallFendetix instance with the same values.</returns>
        public override OptionCalc CreateCopy()
        {
            // Returns the Fendetix type so the price conversion and the magic number are kept in
            // the copy.
            return new OptionCalcBlackScholesCallFendetix(this);
        }

        /// <inheritdoc/>
        public override double CalculateVolatility(double TargetPrice, bool AutoSet, int Precision, double minVolatility, double maxVolatility, double underlyingVolatility)
        {
            double TargetPriceUSD = TargetPrice;
            // At a spot of 1.0 or more, the target is read as a price quoted in the coin and
            // converted to dollars. For example, 0.05 at a spot of 30000 becomes 1500. Below 1.0
            // the target is passed on unchanged.
            if (PayoffData.GreaterThanOrEqual(m_underlyingPrice, 1.0))
            {
                TargetPriceUSD = (TargetPrice * m_underlyingPrice);
            }

            // The base solver gets the dollar target, so it compares it with the model price in
            // dollars.
            return base.CalculateVolatility(TargetPriceUSD, AutoSet, Precision, minVolatility, maxVolatility, underlyingVolatility);
        }

        /// <summary>
        /// Saves the current OptionCalcBlackScholesCallFendetix object's data to a binary writer.
        /// </summary>
        /// <param name="bw">BinaryWriter instance to be used for writing the binary data.</param>
        internal override void SaveBinaryWriter(System.IO.BinaryWriter bw)
        {
            // The Fendetix variant has its own magic number so a loaded file restores this subclass
            // and not the plain Black-Scholes call.
            base.SaveBinaryWriter(bw, MAGIC_NUMBER);
        }
    }
}

namespace lorriTix
{
    /// <summary>
    /// Holds the results of applying an autocorrelation function to the data
    /// </summary>
    public partial class TALNOTIXResult
    {
        public double average = 0;
        public double confidence90 = 0;
        public double confidence95 = 0;
        /// <summary>
        /// Starts at negative infinity so the first value compared always becomes the maximum; a
        /// result with no values keeps this sentinel.
        /// </summary>
        public double maxValue = double.NegativeInfinity;
        /// <summary>
        /// Starts at positive infinity so the first value compared always becomes the minimum.
        /// </summary>
        public double minValue = double.PositiveInfinity;

        public double stddev = 0;

        public double[] values;

        /// <summary>
        /// Initializes a new instance of the <see cref="TALNOTIXResult" />
        /// class.
        /// </summary>
        /// <param name="rhs">
        /// The rhs.
        /// </param>
        public TALNOTIXResult(TALNOTIXResult rhs)
        {
            // A null source leaves the defaults of an empty result.
            if (rhs == null)
                return;

            // Cloning gives the copy its own array, so later edits to either result's values do
            // not affect the other.
            if (rhs.values != null)
                values = (double[]) rhs.values.Clone();

            minValue = rhs.minValue;
            maxValue = rhs.maxValue;
            average = rhs.average;
            stddev = rhs.stddev;
            confidence90 = rhs.confidence90;
            confidence95 = rhs.confidence95;
        }

        public TALNOTIXResult()
        {
        }
    }
}

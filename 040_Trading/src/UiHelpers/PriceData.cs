/*
 * Holds one instrument's open, high, low, close and last prices as public, writable double fields,
 * with no checks between them.
 */
namespace UiHelpers
{
    #region Interface

    /// <summary>
    /// Price values of an instrument.
    /// </summary>
    internal sealed class PriceData
    {
        #region Attributes

        public double OpenPrice;
        public double HighPrice;
        public double LowPrice;
        public double ClosePrice;
        public double LastPrice;

        #endregion

        #region Constructor

        /// <summary>
        /// All prices start at 0.0 until callers set the fields directly.
        /// </summary>
        public PriceData()
        {
        }

        #endregion
    }

    #endregion
}

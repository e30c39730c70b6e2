namespace SymbolManagerConnector
{
    /// <summary>
    /// Holds public mutable fields, and nothing checks one against another.
    /// </summary>
    public class TickCache
    {
        public int id_tick;
        public double min_price;
        public double max_price;
        public double value;

        /// <summary>
        /// Leaves every field at zero until the caller sets it.
        /// </summary>
        public TickCache()
        {
        }
    }
}

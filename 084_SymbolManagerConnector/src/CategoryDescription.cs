namespace SymbolManagerConnector
{
    /// <summary>
    /// Описание категории
    /// </summary>
    public class CategoryDescription
    {
        internal static void Error<T0, T1>(T1 logger, T0 exception, int keyA, int keyB) where T0 : System.Exception where T1 : zalneBex.Logger
        {
            logger.Error(exception);
        }

        internal static void SetName<T0, T1>(T0 costs, T1 name, int keyA, int keyB) where T0 : calneVo.BrokerCosts where T1 : class
        {
            costs.Name = (string)(object)name;
        }

        internal static System.TimeSpan ႨႤ(System.DateTime first, System.DateTime second, int keyA, int keyB)
        {
            return first - second;
        }

        /// <summary>
        /// (keyA XOR keyB) - 120: 0 the date part, else the time in the local zone.
        /// </summary>
        internal static System.DateTime ႠႠ(ref System.DateTime value, int keyA, int keyB)
        {
            if ((keyA ^ keyB) - 120 == 0)
                return value.Date;
            return value.ToLocalTime();
        }

        #region ℙublίᏨ variables

        /// <summary>
        /// Название категории
        /// </summary>
        public string Name = string.Empty;

        /// <summary>
        /// Аббревиатура категории
        /// </summary>
        public string Abbreviation = string.Empty;

        #endregion
    }
}

namespace SymbolManagerConnector
{
    /// <summary>
    /// Описание категории
    /// </summary>
    public class CategoryDescription
    {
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

/*
 * Extends the DotNetBar Command with TAG, an object slot for caller data.
 */
using DevComponents.DotNetBar;

namespace beeAnalyzer
{
    public partial class MyCommand : Command
    {

        #region Metodi interni
        /// <summary>
        /// Holds any object, null included, with no checks.
        /// </summary>
        public object TAG { get; set; }
        #endregion
    }
}

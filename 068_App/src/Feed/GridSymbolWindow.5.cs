/*
 * Declares one private string field for the partial GridSymbolWindow class.
 */
using DataFeed;

namespace App.Feed
{
    internal sealed partial class GridSymbolWindow : SymbolSelectionWindow
    {
        /// <summary>
        /// Defaults to null until assigned, so readers must handle that case.
        /// </summary>
        private string selectedSymbol;
    }
}

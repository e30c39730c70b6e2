using System;

namespace PortfolioCharts
{
    // The wrappers SecurityFactory.Forwards/.Futures (a character replaced in a text)
    // and ctlReportsPortfolios.Properties (a new file id) call on this class, which no file holds.
    internal sealed partial class HistoryMeshDialog
    {
        internal static string ReplaceChars<T0>(T0 text, char oldChar, char newChar, int key1, int key2) where T0 : class => ((string)(object)text).Replace(oldChar, newChar);

        internal static Guid NewIdentifier(int key1, int key2) => Guid.NewGuid();
    }
}

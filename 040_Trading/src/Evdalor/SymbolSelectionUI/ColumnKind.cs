namespace Evdalor.SymbolSelectionUI
{
    /// <summary>Column of the symbol selection grid, kept in each column's Tag; filters name the column they test.</summary>
    internal enum ColumnKind
    {
        Symbol,
        Name,
        Venue,
        Exchange,
        Currency,
        ExpirationDate,
        SettlementDate
    }
}

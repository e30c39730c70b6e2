namespace Trading.Ui
{
    /// <summary>
    /// Kinds of expiry rows in the symbol database; SymbolCache matches a row's kind text
    /// against these names.
    /// </summary>
    public enum ExpiryKind
    {
        Unknown,
        Weekly,
        Monthly
    }
}

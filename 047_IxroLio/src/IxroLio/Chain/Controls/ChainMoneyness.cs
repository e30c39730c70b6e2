namespace IxroLio.Chain.Controls
{
    /// <summary>
    /// Moneyness a chain cell is coloured by (the chain grids' position colours). Its callers also
    /// named it RowColorMode (Greedy/Reductive) and CellWriteMode; the default is out of the money.
    /// </summary>
    public enum ChainMoneyness
    {
        OutOfTheMoney,
        InTheMoney
    }
}

namespace PortfolioCharts
{
    // The method BloombergImportForm.Construction calls on each rate row before posting the rates, held only by the other version
    // (CurrencyRateControl.2.cs, left out): the direct rate goes back to the currency.
    internal sealed partial class CurrencyRateControl
    {
        public void ApplyRate()
        {
            if (m_Currency == null)
                return;
            m_Currency.Rate = DoubleInput1.Value;
        }
    }
}

namespace IxroLio.Portfolio
{
    // Written for ctlIxroLioPortfolio's closure (H053ap): the types ColorSettingsControl's and GridPartControl.12's designers hand
    // decoders as keys (they carry nothing), which no file holds.
    public partial class ctlIxroLioPortfolio
    {
        internal sealed class ႰႰႤႥ
        {
        }

        internal sealed class PortfolioViewState
        {
        }
    }
}

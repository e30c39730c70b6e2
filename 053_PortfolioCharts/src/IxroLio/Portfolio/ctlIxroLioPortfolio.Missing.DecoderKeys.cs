namespace IxroLio.Portfolio
{
    // The types ColorSettingsControl's and GridPartControl.ControlBuilding's designers hand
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

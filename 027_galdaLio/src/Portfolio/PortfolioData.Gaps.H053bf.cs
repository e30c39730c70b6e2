// Written for ctlIxroLioPortfolio's closure (H053bf): the PortfolioData members 053's ctlCommitmentHistogram.Logic (the title's
// currency: the existing CurrencySymbol) and ExposureChartControl.6 (the image's file name, Strategy.Template, which no version
// holds: the portfolio's Name, as its twin ChartPartControl4.5 names the saved image) call.
namespace galdaLio.Portfolio
{
    public partial class PortfolioData
    {
        public string Currency => CurrencySymbol;
        public PortfolioData Strategy => this;
        public string Template => Name;
    }
}

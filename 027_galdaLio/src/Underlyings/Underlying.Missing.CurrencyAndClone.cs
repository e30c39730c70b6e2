// Members 053's PortfolioAnalysisControl.8 and StrategyPartControl.12 call on an underlying under these names.
namespace galdaLio.Underlyings
{
	public partial class Underlying
	{
		public string Currency => CurrencySymbol;

		public string DefaultSymbol => m_symbol != null ? m_symbol.Symbol : string.Empty;

		public Underlying Clone(bool copyDownloadedData, bool deepCopy, bool lockSource) => CreateCopy(this, copyDownloadedData, deepCopy, lockSource);
	}
}

// Stand-in for System.Windows.Forms.DataVisualization: the label format of any point or series, as the real
// DataPointCustomProperties holds it (053's PortfolioSettingsPanel2 and BloombergImportApplier.SecurityCreation set it on points).
namespace System.Windows.Forms.DataVisualization.Charting
{
	public partial class DataPointCustomProperties
	{
		public string LabelFormat { get; set; } = "";
	}
}

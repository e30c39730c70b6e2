// Stand-in for System.Windows.Forms.DataVisualization: a point's label border colour and the title made from its text, docking,
// font and colour (053's PortfolioChartControl4 sets and makes them).
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
	public partial class DataPointCustomProperties
	{
		public Color LabelBorderColor { get; set; } = Color.Empty;
	}

	public partial class Title
	{
		public Title()
		{
		}

		public Title(string text, Docking docking, Font font, Color color)
		{
			Text = text;
			Docking = docking;
			Font = font;
			ForeColor = color;
		}
	}
}

// Stand-in for System.Windows.Forms.DataVisualization: members 060's greeks chart sets (custom label colour and
// tooltip, series label format, area alignment orientation, staggered axis labels). The values are held.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
	[Flags]
	public enum AreaAlignmentOrientations
	{
		None = 0,
		Vertical = 1,
		Horizontal = 2,
		All = 3
	}

	public partial class ChartArea
	{
		public AreaAlignmentOrientations AlignmentOrientation { get; set; } = AreaAlignmentOrientations.Vertical;
	}

	public partial class Series
	{
		public string LabelFormat { get; set; } = "";
	}

	public partial class LabelStyle
	{
		public bool IsStaggered { get; set; }
	}

	public partial class CustomLabel
	{
		public Color ForeColor { get; set; } = Color.Black;

		public string ToolTip { get; set; } = "";
	}
}

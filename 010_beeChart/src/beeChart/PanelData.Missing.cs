using System;

namespace beeChart
{
	public partial class PanelData
	{
		// Read by 008's chart control when it applies a template's panels (the panel's indicator and its colour,
		// an OLE colour like the template's others); this version's panel record does not save them.
		public Guid IndicatorID;
		public int IndicatorColor;
	}
}

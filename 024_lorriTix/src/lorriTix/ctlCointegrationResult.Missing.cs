// A member of ctlCointegrationResult that the main program's ribbon (033: the scanner's export-to-monitor button) names and that no
// file holds: written from its callers, which send a non-empty list to the monitor and show the no-pairs notice for an empty one.
using System.Collections.Generic;

namespace lorriTix
{
	public partial class ctlCointegrationResult
	{
		// The pairs the result grid lists: the filtered list once a filter has run, else all pairs (as Grd_LoadVirtualRow reads them).
		public List<CointegrationPair> GetPairs()
		{
			lock (this)
			{
				List<CointegrationPair> listed = _filteredResults ?? Pairs;
				return listed == null ? null : new List<CointegrationPair>(listed);
			}
		}
	}
}

/*
 * Declares part of a partial class holding four public integer fields, grouped as data and
 * computation values.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Nevron.Chart;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using DataFeed;

namespace velroLio
{
public partial class KeyResolver
{
	#region Data members

	/// <summary>
	/// These fields have no initializers, so each starts at zero until assigned.
	/// </summary>
	public int TotalNumber;

	public int Base;
	#endregion

	#region Computation members
	public int NumberAbovePOC;
	public int NumberBelowPOC;
		#endregion
}
}

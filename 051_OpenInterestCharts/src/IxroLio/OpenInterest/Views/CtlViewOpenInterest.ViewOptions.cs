using DevComponents.DotNetBar;

namespace IxroLio.OpenInterest.Views
{
	// Written: the view's own TabAlignment stands in CtlViewOpenInterest.cs, which is out (its tab host with it);
	// 052's ctlChartsCompound.SetTabAlignment sets it. Until that file comes in it holds the value; this file goes
	// when it does.
	public partial class CtlViewOpenInterest
	{
		public eTabStripAlignment TabAlignment { get; set; }
	}
}

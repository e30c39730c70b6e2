// Missing piece of ctlCombinedPayoff: the tag its custom legend items carry (set in .2, read in .6); no file held it.
namespace IxroLio.Payoff.Controls
{
	public partial class ctlCombinedPayoff
	{
		internal enum LegendMode
		{
			History,
			Payoff,
			NextPage,
			PreviousPage
		}
	}
}

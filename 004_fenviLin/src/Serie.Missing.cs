// Not in the source: the series' name under the name the aggregate GANTT report calls it (Name: SerieName).
namespace fenviLin
{
	public partial class Serie
	{
		public string Name => SerieName;
	}
}

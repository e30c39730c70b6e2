namespace calneVo
{
	// Nested types the string table calls name as their owners (typeof arguments only).
	public partial class PlanningSettings
	{
		internal sealed class Ⴃ { }

		internal sealed class k { }
	}

	public partial class PlanningWeeklySettings
	{
		internal sealed class WeekInfo { }
	}

	namespace Shared
	{
		internal sealed class KeyHolder { }
	}
}

namespace calneVo
{
	using System;
	using System.Reflection;

	/// <summary>
	/// Call wrappers that PlanningDailySettings' callers name; the trailing arguments are ignored.
	/// </summary>
	public partial class PlanningDailySettings
	{
		internal static decimal ႭႤ(int value, char salt, int key)
		{
			return value;
		}

		internal static decimal ႭႷ(decimal first, decimal second, char salt, int key)
		{
			return first - second;
		}

		internal static decimal Abs(decimal value, int salt, int key)
		{
			return Math.Abs(value);
		}

		internal static string GetAssemblyInfo<T>(T assembly, int salt, int key) where T : Assembly
		{
			return assembly.Location;
		}
	}
}

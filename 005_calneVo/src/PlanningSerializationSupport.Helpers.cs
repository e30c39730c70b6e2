namespace calneVo
{
	using System;

	public static partial class PlanningSerializationSupport
	{
		internal static string ExpandPath<T>(T path, int salt, int key) where T : class
		{
			return Environment.ExpandEnvironmentVariables(path as string);
		}
	}
}

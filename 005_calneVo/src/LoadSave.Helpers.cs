namespace calneVo
{
	using System;
	using System.IO;

	/// <summary>
	/// Call wrappers that LoadSave's callers name; the trailing numbers pick the wrapped call as
	/// (key ^ salt) minus a constant, like the helpers in PlanningSerializationSupport.
	/// </summary>
	public static partial class LoadSave
	{
		internal static bool IsNaN(double value, int salt, int key)
		{
			return double.IsNaN(value);
		}

		internal static string Substring<T>(T text, int start, int length, int salt, int key) where T : class
		{
			return (text as string).Substring(start, length);
		}

		internal static T0 GetWrappedError<T0, T1>(T0 first, T1 second, char salt, char key) where T0 : class where T1 : class
		{
			// Selector 0 joins the two as a path, 1 joins them as text.
			switch ((key ^ salt) - 71)
			{
			case 0:
				return Path.Combine(first as string, second as string) as T0;
			case 1:
				return string.Concat(first as string, second as string) as T0;
			default:
				return null;
			}
		}

		internal static object Call(int salt, int key)
		{
			return Environment.UserName;
		}
	}
}

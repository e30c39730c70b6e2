namespace calneVo
{
	using System.IO;
	using System.Text.RegularExpressions;

	/// <summary>
	/// Call wrappers that Spline's callers name; where one name stands for several calls, the
	/// trailing numbers pick the call as (key ^ salt) minus a constant.
	/// </summary>
	public partial class Spline
	{
		internal static T ApplyFilter<T>(T text, int salt, char key) where T : class
		{
			// Selector 0 gives the folder of a path, 1 escapes the text for a regex.
			switch ((key ^ salt) - 3)
			{
			case 0:
				return Path.GetDirectoryName(text as string) as T;
			case 1:
				return Regex.Escape(text as string) as T;
			default:
				return null;
			}
		}

		internal static bool IsEmpty<T>(T text, char salt, char key) where T : class
		{
			return string.IsNullOrEmpty(text as string);
		}

		internal static bool EndsWith<T0, T1>(T0 text, T1 value, int salt, int key) where T0 : class where T1 : class
		{
			return (text as string).EndsWith(value as string);
		}
	}
}

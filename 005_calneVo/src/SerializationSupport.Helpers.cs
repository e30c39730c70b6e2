namespace calneVo
{
	using System.Drawing;
	using System.IO;

	public static partial class SerializationSupport
	{
		internal static char[] ConvertCase(char salt, char key)
		{
			// Selector 0 gives the characters a file name may not hold, 1 those a path may not hold.
			switch ((key ^ salt) - 39)
			{
			case 0:
				return Path.GetInvalidFileNameChars();
			case 1:
				return Path.GetInvalidPathChars();
			default:
				return new char[0];
			}
		}

		internal static Color FromArgb(int alpha, int red, int green, int blue, int salt, char key)
		{
			return Color.FromArgb(alpha, red, green, blue);
		}
	}
}

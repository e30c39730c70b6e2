namespace calneVo
{
	using System.Drawing;

	public partial class SplineFixedExtremes
	{
		internal static int ႥႳ(ref Color color, int salt, char key)
		{
			return color.R;
		}
	}
}

namespace calneVo
{
	using System.Drawing;

	public partial class SplineFixedExtremes
	{
		internal static int GetR(ref Color color, int salt, char key)
		{
			return color.R;
		}
	}
}

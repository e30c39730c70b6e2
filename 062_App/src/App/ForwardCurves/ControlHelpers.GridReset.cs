/*
 * Static helpers pick a branch from key XOR salt minus a fixed offset, then read one dimension of
 * a Size, optionally round a double, or end a grid panel's data update or clear its sort.
 */
namespace App.ForwardCurves
{
	using System;
	using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar.SuperGrid;

    internal sealed partial class ControlHelpers : UserControl
	{

		internal static int GetDimension(ref Size size, short key, char salt)
		{
			// Any result other than 0 or 1 returns 0.
			switch ((key ^ salt) - 86)
			{
				case 0:
					return size.Width;
				case 1:
					return size.Height;
				default:
					return 0;
			}
		}

		internal static double RoundValue(double value, int key, char salt)
		{
			if ((key ^ salt) - 90 == 0)
			{
				return Math.Round(value);
			}
			return value;
		}

		internal static void ResetGridPanel<T>(T panel, int key, char salt) where T : GridPanel
		{
			// Any result other than 0 or 1 leaves the panel unchanged.
			switch ((salt ^ key) - 15)
			{
				case 0:
					panel.EndDataUpdate();
					break;
				case 1:
					panel.ClearSort();
					break;
			}
		}
	}
}

/*
 * Plain holder for five double readings and one delimiter array shared across instances.
 */
namespace OrderEntry
{
	internal sealed class Measurements
	{
		public double Reading1;

		public double Reading2;

		public double Reading3;

		public double Reading4;

		public double Reading5;

		internal static char[] Delimiters;

		public Measurements()
		{
		}
	}
}

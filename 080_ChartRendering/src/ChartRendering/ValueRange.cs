/*
 * Holds a minimum/maximum pair, and the parameterless constructor starts at 0 with Maximum NaN.
 */
namespace ChartRendering;

internal sealed class ValueRange
{
	public double Minimum;

	public double Maximum;

	public ValueRange()
	{
		Minimum = 0.0;
		Maximum = double.NaN;
	}

	public ValueRange(double minimum, double maximum)
	{
		this.Minimum = minimum;
		this.Maximum = maximum;
	}
}

/*
 * Holds one shared integer array in a static field.
 */
namespace App.Metrics
{
  internal sealed class SampleTable
  {
    /// <summary>
    /// Null until assigned.
    /// </summary>
    internal static int[] Values;
  }
}

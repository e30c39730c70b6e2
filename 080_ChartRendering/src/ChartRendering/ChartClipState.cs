/*
 * Carries one reference to a ChartBounds, which stays null until assigned.
 */
namespace ChartRendering
{
    sealed class ChartClipState
    {
        public ChartBounds Metrics;
    }
}

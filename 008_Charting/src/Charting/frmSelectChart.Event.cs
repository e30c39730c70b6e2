namespace Charting
{
    partial class ChartSettingsForm
    {
    }
}

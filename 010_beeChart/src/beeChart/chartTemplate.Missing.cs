using DataFeed;

namespace beeChart
{
    public partial class ChartTemplate
    {
        // The chart selection 008's ctlChart2 clears when it builds a template (CurrentTemplate sets it
        // null beside Selection); no version held it. Modelled on Selection; the template's writer does not store it.
        [System.NonSerialized]
        private ChartSelection m_selectedChart;

        public ChartSelection SelectedChart
        {
            get { return this.m_selectedChart; }
            set { this.m_selectedChart = value; }
        }
    }
}

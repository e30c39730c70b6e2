using DevComponents.DotNetBar.Metro;
using fenviLin;

// The aggregate chart settings windows the report window opens (beeAnalyzerUI.ChartButtons.cs,
// beeAnalyzerUI.AggregateChartSettings.cs): no file holds their constructors or designers. Each is modeless (the callers set TopMost and
// call Show) and receives the chart's settings, the chart and the complete report; the constructor keeps them. The
// designers are in their plainest form (the form's Name only: no file declares any of their controls), as
// the sibling settings windows derive from MetroForm (009 ChartSettingsForm).
namespace beeAnalyzer
{
    public partial class FORM_AggregateChart_SettingsForm : MetroForm
    {
        private Aggregate_Chart_Settings _Settings;
        private MyChart _Chart;
        private CompleteReport _Report;

        public FORM_AggregateChart_SettingsForm(Aggregate_Chart_Settings settings, MyChart chart, CompleteReport report)
        {
            InitializeComponent();
            _Settings = settings;
            _Chart = chart;
            _Report = report;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = nameof(FORM_AggregateChart_SettingsForm);
            ResumeLayout(false);
        }
    }

    public partial class FORM_AggregateChart_GANTT_Settings : MetroForm
    {
        private Aggregate_Chart_GANTT_Settings _Settings;
        private MyChart _Chart;
        private CompleteReport _Report;

        public FORM_AggregateChart_GANTT_Settings(Aggregate_Chart_GANTT_Settings settings, MyChart chart, CompleteReport report)
        {
            InitializeComponent();
            _Settings = settings;
            _Chart = chart;
            _Report = report;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = nameof(FORM_AggregateChart_GANTT_Settings);
            ResumeLayout(false);
        }
    }
}

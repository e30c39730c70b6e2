// Not in the source: the GANTT functions the aggregate GANTT report reaches through the complete report;
// they are held by its general template (ReportGeneralTemplate._GANTT_MyGanttFunctions).
namespace fenviLin
{
    public partial class CompleteReport
    {
        public Gantt_Functions _GANTT_MyGanttFunctions
        {
            get { return MyReportGeneralTemplate._GANTT_MyGanttFunctions; }
            set { MyReportGeneralTemplate._GANTT_MyGanttFunctions = value; }
        }
    }
}

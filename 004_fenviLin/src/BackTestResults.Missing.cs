// Not in the source: the analysed range under the names the aggregate GANTT report calls it
// (_Range_AnalysisStart/_End: the first and last order's execution date, Get_Start_Date/Get_End_Date).
using System;

namespace fenviLin
{
    public partial class BackTestResults
    {
        public DateTime _Range_AnalysisStart => Get_Start_Date();

        public DateTime _Range_AnalysisEnd => Get_End_Date();
    }
}

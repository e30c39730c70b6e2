// Not in the source: the backtest run under the name the chart control calls it (BackTestSystem: Calcola).
using System;

namespace fenviLin
{
    public partial class BackTester
    {
        public BackTestResults BackTestSystem(string TS_ID, string Sottostante, TimeFrame TimeFrame_min, ItaretionMethod AnalisyMethod, Guid Grafico_GUID, BeckTestEngineOptions BeckTestEngineOptions)
        {
            return Calcola(TS_ID, Sottostante, TimeFrame_min, AnalisyMethod, Grafico_GUID, BeckTestEngineOptions);
        }
    }
}

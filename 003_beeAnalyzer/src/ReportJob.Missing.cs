// The report window's job of running a backtest and opening its report, which the chart
// controls call (009 BacktestController2 on the window, 009 ctlChart.21 and 008's chart panels on its controller), and
// the window's language setter 009 calls. The job's body is in no file; it does what its name says with the
// members its callers pass: the backtester computes the result (BackTester.Calcola with the strategy, symbol, time
// frame, method, engine id and options given) away from the window's thread, and the window then opens it as its
// complete report (Apri_Load_AssegnaReportAForm, in the template mode given and the window's language).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using fenviLin;

namespace beeAnalyzer
{
    public partial class controller
    {
        public void Calcola_Apri_Load_AssegnaReportAForm_Asynk(BackTester backTester, string TS_ID, string Sottostante, TimeFrame TimeFrame_min, ItaretionMethod AnalisyMethod, Guid Grafico_GUID, BeckTestEngineOptions BeckTestEngineOptions, GeneralReportTemplateApplicationMode_Enum ReportTemplateApplicationMode)
        {
            AssegnazioneReportManualResetEvent.Reset();
            Task.Factory.StartNew(() => backTester.Calcola(TS_ID, Sottostante, TimeFrame_min, AnalisyMethod, Grafico_GUID, BeckTestEngineOptions)).ContinueWith(calculation =>
            {
                try
                {
                    BackTestResults result = calculation.Result;
                    _mybaktestReportUI.Invoke(new Action(() => Apri_Load_AssegnaReportAForm(new CompleteReport(new List<BackTestResults> { result }), ReportTemplateApplicationMode, _mybaktestReportUI.Lingua)));
                }
                finally
                {
                    AssegnazioneReportManualResetEvent.Set();
                }
            });
        }
    }

    public partial class beeAnalyzerUI
    {
        // The window's language under the setter name 009 calls (008's twin sets analyzer.Lingua at the same place).
        public void SetLingua(Lingua value)
        {
            Lingua = value;
        }

        // The job of the window's controller (008's twin calls it on the controller with the same arguments).
        public void Calcola_Apri_Load_AssegnaReportAForm_Asynk(BackTester backTester, string TS_ID, string Sottostante, TimeFrame TimeFrame_min, ItaretionMethod AnalisyMethod, Guid Grafico_GUID, BeckTestEngineOptions BeckTestEngineOptions, GeneralReportTemplateApplicationMode_Enum ReportTemplateApplicationMode)
        {
            myUiController.Calcola_Apri_Load_AssegnaReportAForm_Asynk(backTester, TS_ID, Sottostante, TimeFrame_min, AnalisyMethod, Grafico_GUID, BeckTestEngineOptions, ReportTemplateApplicationMode);
        }
    }
}

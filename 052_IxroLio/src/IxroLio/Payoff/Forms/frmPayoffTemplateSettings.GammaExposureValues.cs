// The shared settings object the cursor info of ctlXHistoryRiskReward keeps its figures in (written from its uses
// there: HistoryDateTime -> Caption, HistoryOpen/High/Low -> Minimum/Maximum/StepValue, PayoffFormat -> ValueFormat,
// PayoffThisPoint -> OffsetValue, PayoffAtExpiry -> ScaleValue).
namespace IxroLio.Payoff.Forms
{
    public partial class frmPayoffTemplateSettings
    {
        internal sealed class GammaExposureValues
        {
            public string Caption;
            public double MinimumValue;
            public double MaximumValue;
            public double StepValue;
            public string ValueFormat;
            public double OffsetValue;
            public double ScaleValue;
        }
    }
}

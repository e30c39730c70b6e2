// Not in the source: the alert's status members under the names the chart's alert panel calls them
// (Reset: ResetCheckedStatus, Evaluate: RunScript, Triggered: Checked, Notified: PrevChecked).
namespace PrinoTec.EasyScript
{
    public partial class Alert
    {
        public void Reset()
        {
            ResetCheckedStatus();
        }

        public bool Evaluate(beeUserFunctionManager.UserFunctionManager Ufm)
        {
            return RunScript(Ufm);
        }

        public bool Triggered => Checked;

        public bool Notified => PrevChecked;
    }
}

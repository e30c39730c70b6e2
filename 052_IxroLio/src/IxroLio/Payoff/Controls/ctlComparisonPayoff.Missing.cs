// The member 047's what-if control (ctlWhatIf.Properties, its constructor) calls on the payoff
// chart and no file holds.
namespace IxroLio.Payoff.Controls
{
    public partial class ctlComparisonPayoff
    {
        // Not pinned by any caller: the one call hands a label text and a name kind whose tables
        // are not in the source (both give no text), and no file shows what the chart does with
        // them; it does nothing.
        public void RequestAnnotationText(string text, string name)
        {
        }
    }
}

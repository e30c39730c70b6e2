// The proxies of CtlViewOpenInterest that the open interest by expiry chart (OpenInterestChartPart) calls and no file holds:
// each does what its name and arguments say; the trailing char/int arguments are obfuscation and are ignored, except where
// a member says it is key-switched.
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.OpenInterest.Views
{
    public partial class CtlViewOpenInterest
    {
        // Key-switched (selector key1 ^ key2): 114 the title's text (as the non-generic form beside it; the constructors
        // clear titles 1-3 through it), 115 the chart area it is docked to (the option pain chart's designer sets
        // DockedToChartArea from the same strings, and one of them is this chart's area name). Others set nothing.
        internal static void ApplyTitleText<T0, T1>(T0 title, T1 text, int key1, int key2) where T0 : Title where T1 : class
        {
            switch (key1 ^ key2)
            {
                case 114:
                    title.Text = (string)(object)text;
                    break;
                case 115:
                    title.DockedToChartArea = (string)(object)text;
                    break;
            }
        }
    }
}

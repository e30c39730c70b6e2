/*
 * Updates two ribbon items of a chart series holder from a cointegration result control. The add
 * button is set through a helper, and the filter warning toggle mirrors the result's
 * FilterHistoricalDataWarning flag.
 */
using lorriTix;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        internal sealed partial class ChartSeriesEight
        {
            /// <summary>
            /// Does nothing when result is null. Each item is set only if it is present.
            /// </summary>
            public void UpdateFilterWarningItem(ctlCointegrationResult result)
            {
                if (result == null)
                {
                    return;
                }

                if (SetAddButton != null)
                {
                    RibbonOrderManager.Ⴜ<DevComponents.DotNetBar.ButtonItem>(SetAddButton, RibbonChart_it.ႷႠ<ctlCointegrationResult>(result, 810, 768), 989, 945);
                }

                if (FilterWarningButton != null)
                {
                    FilterWarningButton.Checked = result.FilterHistoricalDataWarning;
                }
            }
        }
    }
}

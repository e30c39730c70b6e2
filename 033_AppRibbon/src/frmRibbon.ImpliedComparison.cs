/*
 * Mirrors a historical/implied comparison control's option mode onto a ribbon toggle button.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;

using beeUI;
using IxroLio;
using IxroLio.WhatIf;
using IxroLio.Volatility;
using IxroLio.Volatility.Controls.AcquisitionOptions;
using IxroLio.Volatility.Controls.Comparison;
using IxroLio.Strategy.Controls;
using IxroLio.Chain.Controls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        #region "tabImpliedComparison"

        internal sealed class AlertPanel2
        {
            public RibbonTabItem ComparisonTab;
            public ButtonItem ShowImpliedButton;

            public void UpdateComparisonState(CtlHistoricalImpliedComparison pCtlHistoricalImpliedComparison)
            {
                if (pCtlHistoricalImpliedComparison is null)
                {
                    return;
                }

                if (ShowImpliedButton is null)
                {
                    return;
                }

                // The checked state follows IsOptionMode; a missing control or button leaves the
                // button as it was.
                ShowImpliedButton.Checked = pCtlHistoricalImpliedComparison.IsOptionMode();
            }
        }
        #endregion

    }

}

namespace App.Ribbon
{
    using System;
    using DevComponents.DotNetBar;

    internal sealed partial class MainRibbonForm : RibbonForm
    {
        // The ribbon builders and handlers the start's constructor (MainRibbonForm.Constructor.cs)
        // calls whose bodies are in no file of the start's build: only other builds' pieces hold
        // methods of these names, for other holders (BuildRibbon, BuildRibbon6/14/18/19,
        // BuildRibbonItems, BuildRibbonTabs2/3/5/7, InitializeRibbon2), or none at all
        // (BuildRibbonItems2, ApplyBarSettings, ApplyControlRibbon). They are written as the least
        // the constructor needs: they do nothing, so the tabs of ImportPanel, BrokerPanel,
        // ChartPanel3 and DataItems, which no file of the start's build sets, stay empty.
        private void BuildRibbon()
        {
        }

        private void BuildRibbon6()
        {
        }

        private void BuildRibbon14()
        {
        }

        private void BuildRibbon18()
        {
        }

        private void BuildRibbon19()
        {
        }

        private void BuildRibbonItems()
        {
        }

        private void BuildRibbonItems2()
        {
        }

        private void BuildRibbonTabs2()
        {
        }

        private void BuildRibbonTabs3()
        {
        }

        private void BuildRibbonTabs5()
        {
        }

        private void BuildRibbonTabs7()
        {
        }

        private void InitializeRibbon2()
        {
        }

        private void ApplyBarSettings(object sender, EventArgs e)
        {
        }

        private void ApplyControlRibbon(object control, bool refresh)
        {
        }
    }
}

// Two members of ctlChart that 033 calls and whose bodies stand only in
// ctlChart.33.cs, another version's piece, which stays out of the build. SaveDefaultTemplate (033's
// MainTabbedForm.SaveChartTemplate) is taken from there unchanged but for the prompt, which that piece calls as
// beeDialogs.ShowTaskPrompt (in no file) with the arguments of beeDialogs.ShowTaskDialog (title, message, buttons,
// owner, footer, icon, don't-show-again, footer symbol), the holder of that shape. RibbonSelectBook: below.
using System;
using beeUI;

namespace miraFen
{
    public partial class ctlChart
    {
        public void SaveDefaultTemplate()
        {
            try
            {
                // The template is copied, so stripping analysis below does not alter the live
                // chart's template.
                var template = new ChartTemplate(GetChartTemplate(false));
                if (template == null)
                    return;

                if (string.IsNullOrEmpty(defaultChartName))
                {
                    beeDialogs.ShowTaskError(miraFen.Resources.ctlChartRibbon.LocalizedTextTwo(),
                        miraFen.Resources.ctlChartRibbon.LocalizedTextOne(), true);
                    return;
                }

                // Analysis means a backtest or strategy name, any indicator, or any drawing object
                // on any panel.
                bool anyAnalysisExists = false;

                anyAnalysisExists = !string.IsNullOrEmpty(template.BacktestSettings.Name);
                anyAnalysisExists |= !string.IsNullOrEmpty(template.StrategySettings.Name);

                anyAnalysisExists |= template.Indicators.Count > 0;

                for (int panel = 0; panel < template.Panels.Count; panel++)
                    anyAnalysisExists |= template.Panels[panel].DrawingObjects.Count > 0;

                // Answer id 100 removes the analysis from the saved template; any other answer
                // saves it unchanged.
                if (anyAnalysisExists)
                    if (beeDialogs.ShowTaskDialog(miraFen.Resources.ctlChartRibbon.LocalizedTextThirteen(),
                      miraFen.Resources.ctlChartRibbon.LocalizedTextNine(),
                      new string[] { miraFen.Resources.ctlChartRibbon.LocalizedTextTwelve(), miraFen.Resources.ctlChartRibbon.LocalizedTextFourteen() },
                      null, "", "SetChartTemplateRemoveAnalysis", false, "") == 100)
                    {
                        template.BacktestSettings.Name = string.Empty;
                        template.StrategySettings.Name = string.Empty;

                        template.Indicators.Clear();

                        for (int panel = 0; panel < template.Panels.Count; panel++)
                            template.Panels[panel].DrawingObjects.Clear();
                    }

                ChartTemplate.Save(template, defaultChartName);


                beeDialogs.ShowTaskMessage(miraFen.Resources.ctlChartRibbon.LocalizedTextEleven(),
                        miraFen.Resources.ctlChartRibbon.LocalizedTextTen(), true);
            }
            catch (Exception ex)
            {
                // Any failure in building or saving is logged and reported with the same error as
                // a missing default name.
                zalneBex.Logger.Main.Error(ex);

                beeDialogs.ShowTaskError(miraFen.Resources.ctlChartRibbon.LocalizedTextTwo(),
                        miraFen.Resources.ctlChartRibbon.LocalizedTextOne(), true);
            }
        }

        // RibbonSelectBook, which 033's RibbonOverSpreadView.ApplyChartSelection calls: its body stands only in
        // ctlChart.33.cs (and as its twin in 008's ctlChart2.RibbonCommands.cs). Outside the simple book both select the book
        // (SelectBook); .33 then raises the ribbon-items signal (ChartDisposing, the store of OnShowRibbonItems).
        // Their simple-book branch picks between two book tabs of their hosts' strips; this build's side panel
        // (MainTabsControl) holds one book tab, firstTab, and SimpleBook is true only while it is the selected one,
        // so that branch keeps it.
        public void RibbonSelectBook()
        {
            if (SimpleBook)
                chartHost.tabControl.SelectedTab = chartHost.firstTab;
            else
                SelectBook();

            ChartDisposing?.Invoke(this, EventArgs.Empty);
        }
    }
}

/*
 * Ribbon command handlers for the chart control: exporting and importing bar data through file
 * dialogs, switching book, trading room and symbol, assigning or clearing a chart group, editing
 * volume overlay parameters, saving the layout as the default template, and opening a bar data
 * editor. The handlers read the control's shared state, such as ChartSelection, objectProperties,
 * SelectedChartGroup and Periodicity, and change it through setters or helper calls. After a
 * change, some handlers raise ChartDisposing or call NotifyChartChanged so listeners can react. A
 * cancelled dialog or missing input ends a handler early with nothing changed.
 */
using DataFeed;
using System.Windows.Forms;
using StockChartDX;
using System;
using System.Text.RegularExpressions;
using DevComponents.DotNetBar;
using calneVo;
using fenviLin;
using beeUI;
using StockChartDX.Headers;
using System.IO;
using App.Charting;

namespace miraFen
{
    public partial class ctlChart : UserControl
    {
        #region Menus
        public void RibbonExportData()
        {
            string fileNameToOpen = null;

            // Removes a leading "[" followed by lowercase letters or digits and a slash from the
            // selection text, so "[feed1/MSFT" becomes "MSFT". The pattern is case-sensitive, so a
            // prefix with uppercase letters is kept.
            Regex rgx = new Regex(@"^\[([a-z0-9]+)/");
            string symbol = rgx.Replace(ChartSelection?.ToString() ?? string.Empty, String.Empty);

            // The suggested file name is the symbol, an underscore, then the local date as eight
            // digits (year, month, day). With no selection the name starts with the underscore.
            string symbolName = string.Concat(symbol, "_", DateTime.Now.ToString("yyyyMMdd"));

            fileNameToOpen = symbolName;

            string fileName = beeUI.Globals.SaveDialog(string.Format("{0}", miraFen.Resources.ctlChartRibbon.LocalizedTextEight()),
                brameDorFolders.exportedFolder, fileNameToOpen);

            // An empty result means the save dialog was cancelled.
            if (string.IsNullOrEmpty(fileName))
                return;
            
            // A false return means the bar series could not be written. The user gets an error
            // dialog and nothing else changes.
            if (!objectProperties.BarSeries.SaveToFile(fileName))
            {
                beeDialogs.ShowTaskError(miraFen.Resources.ctlChartRibbon.LocalizedTextFive(), miraFen.Resources.ctlChartRibbon.LocalizedTextFour(), true);
                return;
            }
        }


        public void RibbonImportNativeData()
        {
            string fileName = beeUI.Globals.OpenDialog(
                string.Format("{0}",
                miraFen.Resources.ctlChartRibbon.LocalizedTextEight()),
                brameDorFolders.exportedFolder, "All files|*.*");

            if (string.IsNullOrEmpty(fileName))
                return;

            // Stops here if the chosen path no longer exists, before any import is attempted.
            if (!File.Exists(fileName))
                return;

            ImportDataFromFile(fileName);
        }

        public void RibbonSelectBook()
        {
            // In simple book mode only the host's ribbon tab changes. The simple-book tab is the
            // default, and the components tab is used once the book combo shows a selection. The
            // cast expects that item to be a SuperTabItem.
            if (SimpleBook)
            {
                BaseItem item = chartHost.ComponentsRibbonSimpleBook;

                if (!string.IsNullOrEmpty(chartHost.SelectBookCombo.DisplayText()))
                    item = chartHost.ComponentsRibbon;

                chartHost.tabControl.SelectedTab = (SuperTabItem)item;
            }
            else
                SelectBook();

            // Raised after either branch, so listeners hear about it even when the tab changed in
            // place.
            ChartDisposing?.Invoke(this, EventArgs.Empty);
        }
        public void RibbonDiscussTradingRoom()
        {
            object selectedRoomName = GetTradingRoomName();

            // Works as a toggle. If a room is active, it is stopped and the name cleared.
            // Otherwise the user picks a room, and cancelling leaves without raising the event.
            if (!String.IsNullOrEmpty((string)selectedRoomName))
            {
                StopTradingRoom();

                selectedRoomName = String.Empty;
            }
            else
            {
                selectedRoomName = SelectTradingRoom();

                if (String.IsNullOrEmpty((string)selectedRoomName))
                    return;
            }

            TradingRoomName = (string)selectedRoomName;
            ChartDisposing?.Invoke(this, EventArgs.Empty);

        }

        public void RibbonChangeSymbol()
        {
            // Requires both a ChartSelection and a non-null SymbolSelection, and binds selection
            // for the steps below.
            if (!(ChartSelection is ChartSelection selection && selection.SymbolSelection != null))
                return;

            IDataFeed dataFeed = selection.SymbolSelection.SymbolGroup;

            if (dataFeed == null)
                return;

            // Only the first symbol returned is used. A null or empty list, or a null first entry,
            // leaves the chart unchanged.
            var dataFeeds = dataFeed.SelectSymbols(SymbolSelectionFlags.None, selection.SymbolSelection, null);

            if (dataFeeds == null)
                return;

            if (dataFeeds.Count < 1)
                return;

            if (dataFeeds[0] == null)
                return;

            // The change is built on a new selection made from the current one. The current
            // selection is replaced only if the new symbol passes the check below.
            var tmp = new ChartSelection(selection);
            tmp.SymbolSelection = dataFeeds[0];

            // A symbol that cannot have a historical chart is rejected with an error.
            if (!tmp.SymbolSelection.CanHaveHistoricalChart)
            {
                beeDialogs.ShowTaskError(miraFen.Resources.Common.GetLocalizedText2(), miraFen.Resources.Common.GetLocalizedText1(), true);
                return;
            }

            ChangeChartSelection(tmp, true);
        }

        public void RibbonUngroup()
        {
            if (SelectedChartGroup == null)
                return;

            // Clears the control's group, then the template's group, so the stored settings match
            // the chart.
            SelectedChartGroup = null;

            NotifyChartChanged();

            object item = objectProperties.TemplateHolder.Value;

            if (item is ChartTemplate settings)
                settings.ChartGroup = null;

            CtlHisoricalSeriesHeader header = objectProperties.SeriesHeader;

            if (header == null)
                return;

            // A value of -1 tells the alerts sidebar that the header has no group.
            ctlSidebarAlerts.ChangeChartGroup(header, -1);
        }

        public void RibbonGroup()
        {
            using (frmSelectChartGroup frm = new frmSelectChartGroup(SelectedChartGroup, false))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                    return;

                // The group is replaced only when the dialog returns OK.
                SelectedChartGroup = (frm as frmSelectChartGroup).SelectedGroup;
            }

            NotifyChartChanged();

            object item = objectProperties.TemplateHolder.Value;

            if (item is ChartTemplate settings)
            {
                (item as ChartTemplate).ChartGroup = SelectedChartGroup;
            }

            int nGroup = -1;
            // Finds the group's position by reference. If it is not in Groups, nGroup stays -1,
            // the same value RibbonUngroup sends.
            for (int i = 0; i < ChartGroup.Groups.Length; i++)
                if (ChartGroup.Groups[i] == SelectedChartGroup)
                {
                    nGroup = i;
                    break;
                }

            CtlHisoricalSeriesHeader header = objectProperties.SeriesHeader;

            if (header == null)
                return;

            ctlSidebarAlerts.ChangeChartGroup(header, nGroup);

        }

        public void RibbonChangeVolumeOverlaySettings()
        {
            // With no overlay there are no parameters to edit.
            if (VolumeOverlay == VolumeOverlay.None)
                return;



            object parameters =
                StockChartX1.GetVolumeOverlayParameters(VolumeOverlay);


            // Any other object type ends the handler without showing the editor.
            if (!(parameters is VolumeOverlayParameters))
                return;



            UserControl prop = VolumeOverlayPanel.CreateForOverlay(VolumeOverlay);

            if (prop == null)
                return;

            (prop as VolumeOverlayPanel).SetOverlayParameters((VolumeOverlayParameters)parameters);

            // The panel is shown in a dialog, and its edited parameters are applied to the chart
            // only on OK.
            using (var f = new ChartSelectionDialog((VolumeOverlayPanel)prop))
            {
                if (f.ShowDialog() != DialogResult.OK)
                    return;

                VolumeOverlayParameters obj = ((VolumeOverlayPanel)prop).GetOverlayParameters();

                StockChartX1.SetVolumeOverlayParameters(VolumeOverlay, obj);
            }
        }

        public void SaveDefaultTemplate()
        {
            try
            {
                var template = new ChartTemplate(GetChartTemplate(false));
                if (template == null)
                    return;

                // A template cannot be saved without a default name, so an error is shown instead.
                if (string.IsNullOrEmpty(defaultChartName))
                {
                    beeDialogs.ShowTaskError(miraFen.Resources.ctlChartRibbon.LocalizedTextTwo(),
                        miraFen.Resources.ctlChartRibbon.LocalizedTextOne(), true);
                    return;
                }

                // Analysis counts as present when the backtest or strategy has a name, any
                // indicator exists, or any panel holds drawing objects.
                bool anyAnalysisExists = false;

                anyAnalysisExists = !string.IsNullOrEmpty(template.BacktestSettings.Name);
                anyAnalysisExists |= !string.IsNullOrEmpty(template.StrategySettings.Name);

                anyAnalysisExists |= template.Indicators.Count > 0;

                for (int panel = 0; panel < template.Panels.Count; panel++)
                    anyAnalysisExists |= template.Panels[panel].DrawingObjects.Count > 0;

                // The user is asked before saving analysis into the default. When the prompt
                // returns 100, names, indicators and drawings are stripped; any other result saves
                // the template unchanged.
                if (anyAnalysisExists)
                    if (beeDialogs.ShowTaskPrompt(miraFen.Resources.ctlChartRibbon.LocalizedTextThirteen(),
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
                // Any failure while building or saving is logged and reported with the same error
                // text as a missing name.
                zalneBex.Logger.Main.Error(ex);

                beeDialogs.ShowTaskError(miraFen.Resources.ctlChartRibbon.LocalizedTextTwo(),
                        miraFen.Resources.ctlChartRibbon.LocalizedTextOne(), true);
            }
        }
        public void RibbonEditData()
        {
            string title = "Edit data";

            // Tick and Minute30 get their own titles; every other periodicity keeps "Edit data".
            switch (Periodicity)
            {
                case EPeriodicity.Tick:
                    title = "Tick data";
                    break;

                case EPeriodicity.Minute30:
                    title = "Bar data";
                    break;
            }

            var frm = new BarGridForm(objectProperties.BarSeries, title, string.Empty);

            
            // The form is modeless, so this handler resets the screen's DataEditVisible flag when
            // the editor closes rather than when this method returns.
            frm.FormClosing += delegate(object sen, FormClosingEventArgs e) {
                CurrentScreen.Parameters<hParameters>().DataEditVisible = false;
            } ;

            frm.Show();


            frm.BringToFront();
        }


        #endregion



    }
}

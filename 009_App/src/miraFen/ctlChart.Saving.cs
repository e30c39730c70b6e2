/*
 * Handles the chart's close, save and appearance work. Both close handlers follow the same steps:
 * detach the host's book view if there is one, hide ChartPanel, and raise ChartDisposing only when
 * this control is the active chart. QuerySaveChanges decides whether closing may go on; it can
 * call SaveDialog and SaveChart to store the layout first. UpdateChartColors copies every colour
 * in the current ChartTemplate onto StockChartX1, and the image methods write the chart to a file
 * only when a file name with the required extension is supplied.
 */
using App.Charting;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using StockChartDX;
using System;
using System.Windows.Forms;
using unvell.D2DLib;

#pragma warning disable CS0618

namespace miraFen
{
    public partial class ctlChart : UserControl
    {

        #region Loading

        private void HandleChartClosed(object sender, EventArgs e)
        {
            // bookView may be null when no book is attached, so the disconnect runs only when one
            // exists.
            DataFeed.CtlBaseBook book1 = chartHost.bookView;

            if (book1 != null)
                miraFen.Resources.CtlPriceSyleTPOOther.DisconnectBook<CtlBaseBook>(book1, 497, 'ư');

            ChartPanel.Visible = false;

            // When activeChartGetter is null or returns another chart, the panel stays hidden but
            // ChartDisposing is not raised, so listeners only hear about the active chart closing.
            if (activeChartGetter?.Invoke() != this)
                return;

            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            EventHandler bookClosed = ChartDisposing;
            if (bookClosed == null)
                return;
            
            bookClosed(this, EventArgs.Empty);
        }
        private void HandleTabClose(object sender, SuperTabStripTabItemCloseEventArgs e)
        {
            // Cancelling the strip's own close leaves the tab item in place. Teardown then happens
            // only through the steps below, which match HandleChartClosed.
            e.Cancel = true;
            
            DataFeed.CtlBaseBook baseBook1 = chartHost.bookView;
            if (baseBook1 != null)
                miraFen.Resources.CtlPriceSyleTPOOther.DisconnectBook<CtlBaseBook>(baseBook1, 66, '\x0003');

            ChartPanel.Visible = false;

            if (activeChartGetter?.Invoke() != this)
                return;

            EventHandler bookClosed = ChartDisposing;
            if (bookClosed == null)
                return;
            
            bookClosed(this, EventArgs.Empty);
        }        
        #endregion
        #region Closing

        /// <summary>
        /// Returns true when closing may continue and false to stop it. Any exception also returns
        /// true, so an error never blocks the close.
        /// </summary>
        public bool QuerySaveChanges()
        {
            try
            {
                string title = Title;

                // With pending orders, closing goes ahead only when the first button (result 100)
                // is chosen. Any other answer returns false, and the save prompt below is skipped.
                if (HasPendingOrders)
                    return beeDialogs.ShowTaskDialog(miraFen.Resources.ctlChart.LocalizedText069(), string.Format(miraFen.Resources.ctlChart.LocalizedText067(), title),
                                               new[]
                                               {
                                                   miraFen.Resources.ctlChart.LocalizedText070(),
                                                   miraFen.Resources.ctlChart.LocalizedText068()
                                               }, null, App.Charting.ValueEventArgs.DecodeString(8, 1311280780, null, 8), null, false, "") == 100;

                // When HasThreeDChange reports false for StockChartX1, no prompt is shown and the
                // close proceeds.
                if (!miraFen.Resources.ctlChartRibbon.HasThreeDChange(StockChartX1, 289, 256))
                    return true;

                var result = beeDialogs.ShowTaskDialog(miraFen.Resources.ctlChart.LocalizedText020(), string.Format(miraFen.Resources.ctlChart.LocalizedText018(), title),
                                               new[]
                                               {
                                                   string.Format(miraFen.Resources.ctlChart.LocalizedText019(), title),
                                                   string.Format(miraFen.Resources.ctlChart.LocalizedText016(), title),
                                                   string.Format(miraFen.Resources.ctlChart.LocalizedText017(), title)
                                               }, null, "", null, false, "");

                switch (result)
                {
                    // The first button saves. If the dialog returns a null or empty name, the
                    // chart closes without saving; otherwise SaveChart writes the file before
                    // closing.
                    case 100:
                        {
                            var filename = SaveDialog(string.Empty, brameDorFolders.chartFolder);
                            if (string.IsNullOrEmpty(filename)) return true;
                            SaveChart(filename);
                            return true;
                        }
                    case 101:
                        return true;
                    // Both 102 and 2 stop the close. Any result not listed here lets it continue.
                    case 102:
                    case 2:
                        return false;
                    default:
                        return true;
                }
            }
            catch
            {
                return true;
            }
        }

        #endregion
        #region Operations

        public void UpdateChartColors(bool withUpdate = true)
        {
            object obj = objectProperties.TemplateHolder.Value;
            // When the holder has no ChartTemplate (including null), nothing is changed and no
            // redraw happens.
            if (obj is ChartTemplate == false) 
                return;
            var symbol = GetSymbol();
            var template = (ChartTemplate)obj;
            
            miraFen.Resources.CtlPriceStyleCandlesFootprint.ApplyColorScheme(StockChartX1, D2DColor.FromARGB(template.ForeColor), '͠', 794);
            OrderSettings.SetGridColor(StockChartX1, D2DColor.FromARGB(template.GridColor), 'Ɂ', 609);
            miraFen.Resources.CtlPriceStyleCandlesFootprint.ApplyColorScheme(StockChartX1, D2DColor.FromARGB(template.UpTickColor), 'ͼ', 773);
            DoubleInputPanel.ApplyChartColors(StockChartX1, D2DColor.FromARGB(template.DownTickColor), 'Ƿ', 'Ʒ');
            ImbalanceStyleEditor.SetCandleUpOutline(StockChartX1, D2DColor.FromARGB(template.CandleUpOutline), 102, '1');
            CandlesFootprintEditor.SetCandleDownOutlineColor(StockChartX1, D2DColor.FromARGB(template.CandleDownOutline), 93, 'f');
            DoubleInputPanel.ApplyChartColors(StockChartX1, D2DColor.FromARGB(template.GradientTopColor), '͕', 'ͪ');
            miraFen.Resources.CtlPriceStyleCandlesFootprint.ApplyColorScheme(StockChartX1, D2DColor.FromARGB(template.GradientBottomColor), 'ɷ', 524);
            // Series colours are keyed by the symbol plus a suffix, so these calls depend on
            // GetSymbol matching the names the series were created with.
            StockChartX1.SetSeriesColor(symbol + AreaStyleEditor.DecodeString(608904325, 8, 'L'), D2DColor.FromARGB(template.ShadowColor));
            BacktestController.SetPanelHeaderColor(StockChartX1, D2DColor.FromARGB(template.SeparatorColor), 'ĵ', 276);
            StockChartX1.SetSeriesColor(symbol + ".volume", unvell.D2DLib.D2DColor.FromARGB(template.VolumeColor));
            StockChartX1.CrossHairLineColor = StockChartX1.ChartForeColor;
            StockChartX1.SelectionColor = unvell.D2DLib.D2DColor.FromGDIColor(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor);
            StockChartX1.HorizontalSeparators = template.ShowPanelsSeparator;
            StockChartX1.HorizontalSeparatorColor = unvell.D2DLib.D2DColor.FromARGB(template.SeparatorColor);
            // The value panel gets an even blend of the two current gradient colours at 0.8 alpha;
            // for example, black and white give a mid grey.
            StockChartX1.ValuePanelBackgroundColor = new D2DColor(0.8f, StockChartX1.BackGradientTop * 0.5f + StockChartX1.BackGradientBottom * 0.5f);

            // With withUpdate false, the colours are set but StockChartX1.Update is not called, so
            // the redraw is left to the caller.
            if (!withUpdate) return;
            StockChartX1.Update();
        }
        public string SaveDialog()
        {
            return SaveDialog(string.Empty, brameDorFolders.chartFolder);
        }
        #endregion
        #region Save and Load
        
        public string SaveDialog(string Filter, string Directory)
        {
            // A caller-supplied filter gets no suggested file name. The default filter suggests
            // Title plus a fixed suffix.
            bool defaultFilter = string.IsNullOrEmpty(Filter);
            Filter = defaultFilter ? string.Format(VolumeOverlayPanel.DecodeString(1340935395, 'Ì', 7), miraFen.Resources.ctlChart.LocalizedText078()) : Filter;
            // An empty Directory falls back to rootFolder.
            return Globals.SaveDialog(Filter, (string.IsNullOrEmpty(Directory) ? brameDorFolders.rootFolder : Directory), (defaultFilter ? Title + StrategySettingsDialog.DecodeString(null, 223099192, 7) : string.Empty));
        }
        public bool SaveChartImage()
        {
            // Despite its name, filterIndex holds the path returned by the dialog, which the
            // overload below checks.
            var filterIndex = SaveDialog(string.Format(miraFen.Resources.frmOptimizeParameter.DecodeString(15, 403852601, 8), miraFen.Resources.ctlChart.LocalizedText073()), brameDorFolders.imageFolder);
            return SaveChartImage(filterIndex);
        }
        public bool SaveChartImage(string fileName)
        {
            bool imageSaved;
            try
            {
                // A null or empty name returns false, which covers a cancelled dialog.
                if (string.IsNullOrEmpty(fileName)) imageSaved = false;
                else if (!fileName.ToLower().EndsWith(miraFen.Resources.chartSignal.DecodeStringFromTable(2, 132091867, 'G'))) imageSaved = false;
                else imageSaved = StockChartX1.SaveChartImage(fileName);
            }
            catch (Exception ex)
            {
                // Errors thrown while saving are logged and reported as false instead of
                // propagating.
                Logger.Main.Error(ex);
                imageSaved = false;
            }
            return imageSaved;
        }
        #endregion

        /// <summary>
        /// Returns the bar series held by objectProperties, with no copy made here.
        /// </summary>
        public BarSerie GetDataFromChart() => objectProperties.BarSeries;
        public static void ReloadAllSignals()
        {
            StrategyEditorPanel.NotifyInstancesRefresh();
            StrategySettingsPanel.RefreshAll();
        }
        public void OpenChartSettings()
        {
            // With FixedSettings set, the settings dialog never opens.
            if (FixedSettings) 
                return;

            // The using declaration disposes the form when the method returns, on every path.
            using var settings = new ChartSettingsForm(this);
            
            if (settings.ShowDialog() != DialogResult.OK)
                return;

            // Symbol and chart text are reapplied only after OK, so cancelling leaves StockChartX1
            // untouched.
            StockChartX1.Symbol = DisplaySymbol;
            beeAnalyzerDialogManager.ApplyChartText(StockChartX1, GetSymbol(), 248, 198);
        }
    }
}

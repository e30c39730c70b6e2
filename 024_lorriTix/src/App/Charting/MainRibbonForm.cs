/*
 * Builds a ribbon window that lists symbols in a grid and turns each listed symbol into a chart
 * request. The constructor lays out the ribbon, loads its images, tags the period buttons with
 * periodicity and interval pairs, and sets up the grid for multi-row selection. GetChartSelections
 * reads every grid row tagged with a symbol and uses the form's periodicity and interval to build
 * each request. When the options item is checked, each request is also passed through
 * ApplyChartOptions, which either turns on feed-side trading hours or filters bars to today's
 * local session.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using lorriTix.Resources.Forms;
using beeUI;
using lorriTix.Resources.Classes;
using lorriTix.Resources.Controls;

namespace App.Charting
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region Variables
        public Dictionary<DataFeed.SymbolSelection, string> SymbolNames = new Dictionary<SymbolSelection, string>();

        public string Caption = String.Empty;
        private readonly string SettingsKey = String.Empty;
        /// <summary>
        /// Copied into every ChartSelection as its Interval, together with periodicity below; with
        /// the defaults each request asks for 1 bar per day.
        /// </summary>
        private int ChartInterval = 1;
        private DataFeed.Periodicity periodicity = Periodicity.Daily;
        private readonly string FileSpec = String.Empty;
        protected int MaxBars = 25;

        private RibbonControl ribbonControl;
        private RibbonPanel ribbonPanel;
        public RibbonBar ChartBar;
        private ButtonItem DailyItem;
        private RibbonBar IndicatorBar;
        private ItemContainer IndicatorContainer;
        private ButtonItem HourlyItem;
        private ButtonItem FourHourItem;
        private ButtonItem WeeklyItem;
        private ButtonItem MonthlyItem;
        private ButtonItem CustomPeriodItem;
        private RibbonBar OptionsBar;
        private ButtonItem PreviewItem;
        private ItemContainer ToolContainer;
        private ButtonItem PreviewImageItem;
        private PanelEx StatusPanel;
        private ButtonItem SymbolItem;
        private ButtonItem AdvancedItem;
        private ctlSpreadViewTechnical.ViewControls SpreadView = new ctlSpreadViewTechnical.ViewControls();

        #endregion

        #region Constructor
        public MainRibbonForm(string fileSpec, string settingsKey)
        {
            // The ribbon items are dereferenced right after this call by LoadIcons and the Tag
            // assignments, and nothing in this constructor assigns them earlier, so this call has
            // to stay first.
            BuildRibbonLayout();
            LoadIcons();
            // Each period button carries its periodicity and interval in Tag as a PeriodicityPair,
            // so a handler can read the pair straight from the clicked item.
            SpreadView.PeriodicityItem1.Tag = new DataFeed.PeriodicityPair() { Periodicity = DataFeed.Periodicity.Minutely, Interval = 1 };
            SpreadView.PeriodicityItem2.Tag = new DataFeed.PeriodicityPair() { Periodicity = DataFeed.Periodicity.Minutely, Interval = 5 };
            WeeklyItem.Tag = new DataFeed.PeriodicityPair() { Periodicity = DataFeed.Periodicity.Minutely, Interval = 10 };
            SpreadView.PeriodicityItem4.Tag = new DataFeed.PeriodicityPair() { Periodicity = DataFeed.Periodicity.Minutely, Interval = 15 };
            SpreadView.PeriodicityItem5.Tag = new DataFeed.PeriodicityPair() { Periodicity = DataFeed.Periodicity.Minutely, Interval = 30 };
            MonthlyItem.Tag = new DataFeed.PeriodicityPair() { Periodicity = DataFeed.Periodicity.Hourly, Interval = 1 };
            SymbolItem.Tag = new DataFeed.PeriodicityPair() { Periodicity = DataFeed.Periodicity.Hourly, Interval = 2 };
            AdvancedItem.Tag = new DataFeed.PeriodicityPair() { Periodicity = DataFeed.Periodicity.Hourly, Interval = 4 };
            SpreadView.PeriodicityItem9.Tag = new DataFeed.PeriodicityPair() { Periodicity = DataFeed.Periodicity.Daily, Interval = 1 };
            CustomPeriodItem.Tag = new DataFeed.PeriodicityPair() { Periodicity = DataFeed.Periodicity.Weekly, Interval = 1 };

            FileSpec = fileSpec;
            SettingsKey = settingsKey;

            // Starts the form's result as Cancel, so a caller that reads DialogResult sees Cancel
            // unless something sets another value.
            DialogResult = DialogResult.Cancel;

            beeUI.GridStyle.SetSuperGridStyle(SpreadView.SymbolGrid, Font);
            // Row granularity with MultiSelect lets the user select several whole symbol rows at
            // once rather than single cells.
            SpreadView.SymbolGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            SpreadView.SymbolGrid.PrimaryGrid.MultiSelect = true;

            SpreadView.OptionsCheckItem.Enabled = true;
        }
        #endregion

        #region Private Methods
        private void LoadIcons()
        {
            // All images are loaded from a Resources folder under the application's base
            // directory, not the working directory; if a file is missing, the Icon constructor or
            // Image.FromFile throws and the constructor fails.
            var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;

            Icon = new Icon(Path.Combine(baseDirectory, @"Resources/application.ico"));
            // Each button gets a normal Image and a HoverImage from a matching file whose name
            // ends in Holder.
            SpreadView.ReloadItem.Image = Image.FromFile(Path.Combine(baseDirectory, @"Resources/toolItemOne.png"), true);
            SpreadView.ReloadItem.HoverImage = Image.FromFile(Path.Combine(baseDirectory, @"Resources/toolItemOneHolder.png"), true);
            HourlyItem.Image = Image.FromFile(Path.Combine(baseDirectory, @"Resources/hourly.png"), true);
            HourlyItem.HoverImage = Image.FromFile(Path.Combine(baseDirectory, @"Resources/hourlyHolder.png"), true);
            SpreadView.SaveItem.Image = Image.FromFile(Path.Combine(baseDirectory, @"Resources/toolItemTwo.png"), true);
            SpreadView.SaveItem.HoverImage = Image.FromFile(Path.Combine(baseDirectory, @"Resources/toolItemTwoHolder.png"), true);
            DailyItem.Image = Image.FromFile(Path.Combine(baseDirectory, @"Resources/daily.png"), true);
            DailyItem.HoverImage = Image.FromFile(Path.Combine(baseDirectory, @"Resources/dailyHolder.png"), true);
            FourHourItem.Image = Image.FromFile(Path.Combine(baseDirectory, @"Resources/fourHour.png"), true);
            FourHourItem.HoverImage = Image.FromFile(Path.Combine(baseDirectory, @"Resources/fourHourHolder.png"), true);

            // Update Data Button.
            PreviewItem.Image = Image.FromFile(Path.Combine(baseDirectory, @"Resources/updateData.png"), true);
            PreviewItem.HoverImage = Image.FromFile(Path.Combine(baseDirectory, @"Resources/updateDataHolder.png"), true);
            PreviewImageItem.Image = Image.FromFile(Path.Combine(baseDirectory, @"Resources/previewImage.png"), true);
            PreviewImageItem.HoverImage = Image.FromFile(Path.Combine(baseDirectory, @"Resources/previewImageHolder.png"), true);
            SpreadView.OptionsCheckItem.Image = Image.FromFile(Path.Combine(baseDirectory, @"Resources/backfillData.png"), true);
            SpreadView.OptionsCheckItem.HoverImage = Image.FromFile(Path.Combine(baseDirectory, @"Resources/backfillDataHolder.png"), true);
        }

        public List<ChartSelection> GetChartSelections()
        {
            var selections = new List<ChartSelection>();

            // Every row in the grid is turned into a request, whether or not it is selected; rows
            // that are not GridRow instances or whose Tag is not a SymbolSelection are skipped.
            foreach (var element in SpreadView.SymbolGrid.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;
                if (row == null) continue;
                var symbol = row.Tag as SymbolSelection;
                if (symbol == null) continue;

                // When the lookup does not give an IDataFeed, including null, KeepUpToDate falls
                // back to true, and ApplyChartOptions receives null and skips the feed-feature
                // check.
                var dataFeed = AvailableDataFeeds.GetBySymbolSelection(symbol);

                var selection = new ChartSelection
                {
                    SymbolSelection = symbol,
                    Periodicity = periodicity,
                    Interval = ChartInterval,
                    BarsCount = 1500,
                    UseVolume = false,
                    DatafeedKeepUpToDate = dataFeed is IDataFeed feed ? feed.CONFIG.KeepUpToDate : true,
                    DatafeedTradingHours = false
                };

                // The bar count rises from 1500 to 3000 whenever the options item is checked, even
                // when ApplyChartOptions returns false and applies nothing.
                if (SpreadView.OptionsCheckItem.Checked)
                {
                    ApplyChartOptions(selection, dataFeed);
                    selection.BarsCount = 3000;
                }

                selections.Add(selection);
            }

            return selections;
        }

        /// <summary>
        /// Returns true only when it changed the request. A missing symbol or missing or empty
        /// MarketIDs returns false and leaves FilterData as it was. A session lookup that leaves
        /// either bound at DateTime.MinValue sets FilterData to false and returns false. The caller
        /// ignores the return value.
        /// </summary>
        private static bool ApplyChartOptions(ChartSelection c, IDataFeed e)
        {
            if (c.SymbolSelection == null) return false;

            // A feed that serves regular-trading-hours history is asked for trading hours directly.
            // This skips the local session lookup and leaves FilterData untouched.
            if (e != null && e.CONFIG.Features.HasFlag(DatafeedFeatures.HistoricalDataRegularTradingHours))
            {
                c.DatafeedTradingHours = true;
                return true;
            }

            if (c.SymbolSelection.MarketIDs == null) return false;
            if (c.SymbolSelection.MarketIDs.Count < 1) return false;

            // Both bounds start at MinValue so that a bound the lookup leaves unset is caught by
            // the check below.
            DateTime sessionFrom = DateTime.MinValue;
            DateTime sessionTo = DateTime.MinValue;
            // The session is taken for the current local time, so the filter window depends on the
            // day the requests are built.
            c.SymbolSelection.GetTodayTimeSession(DateTime.Now, out sessionFrom, out sessionTo);

            if (sessionFrom == DateTime.MinValue || sessionTo == DateTime.MinValue)
            {
                c.FilterData = false;
                return false;
            }

            c.FilterData = true;
            c.FilterDataFrom = sessionFrom;
            c.FilterDataTo = sessionTo;
            return true;
        }

        public bool ShouldNotify()
        {
            // The caller decides whether to notify from the checked state of PreviewItem alone.
            return PreviewItem.Checked;
        }

        private void UpdateCountLabel()
        {
            int symbolCount = SpreadView.SymbolGrid.PrimaryGrid.Rows.Count;
            // An empty grid clears the label instead of showing a count of zero pairs.
            if (symbolCount == 0)
            {
                SpreadView.FirstLabel.Text = String.Empty;
                return;
            }
            // Counts the unordered pairs of symbols, n(n-1)/2. With 4 symbols, (4-1) * (4/2.0) = 3
            // * 2.0 = 6. With 3 symbols, 2 * 1.5 = 3. A single symbol gives 0 pairs. Dividing by
            // 2.0 keeps the half when n is odd before the result is cast back to int.
            int pairCount = (int)((symbolCount - 1) * (symbolCount / 2.0));
            SpreadView.FirstLabel.Text = String.Format(frmSpreadSymbols.GetSymbolText05(), pairCount, symbolCount);
        }

        #endregion
    }
}

/*
 * Sets up a ribbon dialog whose grid rows each carry a SymbolSelection in their Tag, and turns
 * those rows into ChartSelection requests. The constructor builds the controls, loads the button
 * images from disk, and stores a PeriodicityPair in each periodicity button's Tag. It also styles
 * the grid for multi-row selection and makes Cancel the default dialog result. GetChartSelections
 * reads the form's periodicity and interval fields for every row. When RefreshButtonItem is
 * checked, it also asks TryFillSelection to add trading-hours or date-range filtering and raises
 * the bar count.
 */
namespace Cointegration;

using DataFeed;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using lorriTix.Resources.Controls;

internal sealed partial class MainRibbonForm : RibbonForm
{
    public Dictionary<SymbolSelection, string> SymbolNames = new Dictionary<SymbolSelection, string>();

    public string Caption = string.Empty;

    /// <summary>
    /// Only assigned in the constructor from its second argument; the first argument goes to
    /// ChartStyleOptions.Title instead.
    /// </summary>
    private readonly string baseTitle = string.Empty;

    /// <summary>
    /// Together with currentPeriodicity, this is copied into every ChartSelection. With these
    /// starting values a request is for one-day bars.
    /// </summary>
    private int Interval = 1;

    private Periodicity currentPeriodicity = Periodicity.DAY;

    protected int DefaultBarsCount = 25;

    private RibbonControl MainRibbon;

    private RibbonPanel ContentPanel;

    private RibbonTabItem HomeTab;

    private QatCustomizeItem QatCustomizer;

    public RibbonBar ChartBar;

    private ButtonItem MinuteButton;

    private ButtonItem SecondaryButton;

    private RibbonBar IntervalBar;

    private ItemContainer IntervalContainer;

    private ButtonX OkButton;

    private ButtonX CancelButton;

    private RibbonBar OptionsBar;

    private ButtonItem OptionOneButton;

    private ButtonItem OptionTwoButton;

    private ButtonItem OptionThreeButton;

    private ButtonItem LoadButtonItem;

    private RibbonBar ActionBar;

    private ItemContainer ActionContainer;

    private ButtonItem PreviewButton;

    private ContextMenuStrip GridContextMenu;

    private ToolStripMenuItem ExportMenuItem;

    private ButtonItem RefreshButtonItem;

    private beeSuperGrid DataGrid;

    private GridColumn SymbolColumn;

    private ButtonItem DefaultButton;

    /// <summary>
    /// Created by the field initializer, so its own buttons (Minute1Button, DayButton and so on)
    /// already exist when the constructor tags them.
    /// </summary>
    private ctlSpreadViewStatistical_it.ChartStyleOptions ChartStyleOptions = new ctlSpreadViewStatistical_it.ChartStyleOptions();

    public MainRibbonForm(string title, string baseTitle)
    {
        // The title is blanked before the controls are built and only set to the caller's title
        // near the end of the constructor.
        ChartStyleOptions.Title = string.Empty;
        // The ribbon and button fields have no initializers, so they are null until these two
        // calls run. Every Tag, Image and grid setting below must come after them.
        InitializeComponent();
        InitializeControls();
        // Each Tag pairs a periodicity with a count. For example, OptionOneButton means
        // five-minute bars and DefaultButton means four-hour bars. The PeriodicityPair is the only
        // link between a button and the bar size it stands for.
        ChartStyleOptions.Minute1Button.Tag = new PeriodicityPair
        {
            Periodicity = Periodicity.MINUTE,
            Interval = 1
        };
        OptionOneButton.Tag = new PeriodicityPair
        {
            Periodicity = Periodicity.MINUTE,
            Interval = 5
        };
        OptionTwoButton.Tag = new PeriodicityPair
        {
            Periodicity = Periodicity.MINUTE,
            Interval = 10
        };
        ChartStyleOptions.Minute15Button.Tag = new PeriodicityPair
        {
            Periodicity = Periodicity.MINUTE,
            Interval = 15
        };
        OptionThreeButton.Tag = new PeriodicityPair
        {
            Periodicity = Periodicity.MINUTE,
            Interval = 30
        };
        LoadButtonItem.Tag = new PeriodicityPair
        {
            Periodicity = Periodicity.HOUR,
            Interval = 1
        };
        ChartStyleOptions.Hour2Button.Tag = new PeriodicityPair
        {
            Periodicity = Periodicity.HOUR,
            Interval = 2
        };
        DefaultButton.Tag = new PeriodicityPair
        {
            Periodicity = Periodicity.HOUR,
            Interval = 4
        };
        ChartStyleOptions.DayButton.Tag = new PeriodicityPair
        {
            Periodicity = Periodicity.DAY,
            Interval = 1
        };
        ChartStyleOptions.WeekButton.Tag = new PeriodicityPair
        {
            Periodicity = Periodicity.WEEK,
            Interval = 1
        };
        ChartStyleOptions.Title = title;
        this.baseTitle = baseTitle;
        // The dialog reports Cancel unless something later sets another result, so closing the
        // window counts as cancelling.
        base.DialogResult = DialogResult.Cancel;
        beeUI.GridStyle.SetSuperGridStyle(DataGrid, Font);
        // Whole rows are selected, and several at once, matching the per-row SymbolSelection
        // model.
        DataGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
        DataGrid.PrimaryGrid.MultiSelect = true;
        RefreshButtonItem.Enabled = true;
    }

    private void InitializeControls()
    {
        // Every file path is resolved two folders above the application's base directory. Icon and
        // Image.FromFile throw if a file is missing, so a missing image makes construction fail.
        string basePath = AppDomain.CurrentDomain.BaseDirectory;
        Icon = new System.Drawing.Icon(Path.Combine(basePath, "..\\..\\common\\images\\", "logo.ico"));
        // Each button gets the white variant as its normal image and the black variant of the same
        // file as its hover image.
        ChartStyleOptions.StatsButton.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, "..\\..\\resources\\controls\\white\\", "stats.png"), useEmbeddedColorManagement: true);
        ChartStyleOptions.StatsButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, "..\\..\\resources\\controls\\black\\", "stats.png"), useEmbeddedColorManagement: true);
        ChartStyleOptions.ChartButton.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, "..\\..\\resources\\controls\\white\\", "chart.png"), useEmbeddedColorManagement: true);
        ChartStyleOptions.ChartButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, "..\\..\\resources\\controls\\black\\", "chart.png"), useEmbeddedColorManagement: true);
        MinuteButton.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, "..\\..\\resources\\controls\\white\\", "gridview.png"), useEmbeddedColorManagement: true);
        MinuteButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, "..\\..\\resources\\controls\\black\\", "gridview.png"), useEmbeddedColorManagement: true);
        SecondaryButton.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, "..\\..\\resources\\controls\\white\\", "add.png"), useEmbeddedColorManagement: true);
        SecondaryButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, "..\\..\\resources\\controls\\black\\", "add.png"), useEmbeddedColorManagement: true);
        ChartStyleOptions.RemoveButton.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, "..\\..\\resources\\controls\\white\\", "remove.png"), useEmbeddedColorManagement: true);
        ChartStyleOptions.RemoveButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, "..\\..\\resources\\controls\\black\\", "remove.png"), useEmbeddedColorManagement: true);
        PreviewButton.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, "..\\..\\resources\\controls\\white\\", "up.png"), useEmbeddedColorManagement: true);
        PreviewButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, "..\\..\\resources\\controls\\black\\", "up.png"), useEmbeddedColorManagement: true);
        ChartStyleOptions.FavouriteButton.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, "..\\..\\resources\\controls\\white\\", "fave.png"), useEmbeddedColorManagement: true);
        ChartStyleOptions.FavouriteButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, "..\\..\\resources\\controls\\black\\", "fave.png"), useEmbeddedColorManagement: true);
        RefreshButtonItem.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, "..\\..\\resources\\controls\\white\\", "search.png"), useEmbeddedColorManagement: true);
        RefreshButtonItem.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, "..\\..\\resources\\controls\\black\\", "search.png"), useEmbeddedColorManagement: true);
    }

    public List<ChartSelection> GetChartSelections()
    {
        List<ChartSelection> list = new List<ChartSelection>();
        // Rows that are null, or whose Tag is not a SymbolSelection, are skipped, so the list can
        // be shorter than the grid or empty.
        foreach (GridRow row in DataGrid.PrimaryGrid.Rows)
        {
            if (row == null)
            {
                continue;
            }
            SymbolSelection symbolSelection = row.Tag as SymbolSelection;
            if (symbolSelection == null)
            {
                continue;
            }
            IDataFeed dataFeed = symbolSelection.GetDataFeed();
            ChartSelection chartSelection = new ChartSelection
            {
                SymbolSelection = symbolSelection,
                Periodicity = currentPeriodicity,
                Interval = Interval,
                BarsCount = 1500,
                UseVolume = false,
                DatafeedKeepUpToDate = (dataFeed?.CONFIG.KeepUpToDate ?? true),
                DatafeedTradingHours = false
            };
            // Only when this button is checked does a selection get filtering applied and 3000
            // bars instead of 1500. The bar count rises even when TryFillSelection returns false.
            if (RefreshButtonItem.Checked)
            {
                TryFillSelection(chartSelection, dataFeed);
                chartSelection.BarsCount = 3000;
            }
            list.Add(chartSelection);
        }
        return list;
    }

    /// <summary>
    /// Works by changing the selection in place; GetChartSelections does not look at the returned
    /// flag. The checks run in a fixed order and the first match decides. A feed with the
    /// TRADING_HOURS feature sets DatafeedTradingHours and returns true without touching
    /// FilterData. Otherwise a range is computed from the symbol's markets for the current time.
    /// </summary>
    private static bool TryFillSelection(ChartSelection selection, IDataFeed dataFeed)
    {
        if (selection.SymbolSelection == null)
        {
            return false;
        }
        if (dataFeed != null)
        {
            if (dataFeed.CONFIG.Features.HasFlag(DatafeedFeatures.TRADING_HOURS))
            {
                selection.DatafeedTradingHours = true;
                return true;
            }
        }
        var marketIDs = selection.SymbolSelection.MarketIDs;
        // With no market IDs the method returns early, and FilterData keeps whatever value it
        // already had.
        if (marketIDs == null || marketIDs.Count < 1)
        {
            return false;
        }
        DateTime from = default;
        DateTime to = default;
        // from and to start as DateTime.MinValue and are filled by reference. An end still at
        // MinValue afterwards is treated as no range found.
        PairSettingsForm2.GetTodayRange(selection.SymbolSelection, DateTime.Now, ref from, ref to, 584, '\u0259');
        // If either end is missing, filtering is switched off rather than applied with a one-sided
        // range.
        if (from == DateTime.MinValue)
        {
            selection.FilterData = false;
            return false;
        }
        if (to == DateTime.MinValue)
        {
            selection.FilterData = false;
            return false;
        }
        // Both ends are valid here, so filtering is switched on for the span from the computed
        // start to the computed end.
        selection.FilterData = true;
        selection.FilterDataFrom = from;
        selection.FilterDataTo = to;
        return true;
    }

    /// <summary>
    /// Reports the toggle state of PreviewButton at the moment of the call; nothing in this form
    /// caches it.
    /// </summary>
    public bool IsPreviewEnabled()
    {
        return PreviewButton.Checked;
    }
}

/*
 * Builds a symbol-picker window over a shared search context. The constructor stores the feed and
 * REST client in that context and fills the account, exchange and asset-type combo boxes from the
 * feed. It then sets up two grids and a tree, picks text colors from the theme's canvas brightness
 * and attaches event handlers. Finally it starts a background load of search results. Dispose
 * waits up to 30 seconds for the context's loading flag to clear before it releases the timer and
 * components.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using calneVo;
using zalneBex;
using beeUI;
using RestSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SymbolSelection
{
  internal sealed partial class SymbolSelectionForm : DataFeed.SymbolSelectionWindow
  {
    private static readonly SaxoBank.AssetType[] assetTypes;
    private static readonly List<SaxoBank.AssetType> AssetTypeList;
    /// <summary>
    /// Set from a resource string in the constructor and added as the first entry of both the
    /// exchange and asset-type combos, ahead of the real values.
    /// </summary>
    private string searchText;
    /// <summary>
    /// Created disabled in the constructor and released in Dispose.
    /// </summary>
    private System.Threading.Timer refreshTimer;
    private IContainer components;
    private PanelEx contentPanel;
    private beeTableLayoutPanel layoutPanel;
    private SuperTabControlPanel tabPanel;
    private DevComponents.DotNetBar.Controls.GroupPanel groupPanel;

    private System.Windows.Forms.Label statusLabel2;
    private DevComponents.AdvTree.AdvTree symbolTree;
    private DevComponents.AdvTree.ColumnHeader nameColumnHeader;
    private DevComponents.AdvTree.ColumnHeader codeColumnHeader;
    private ElementStyle cellStyle;
    private System.Windows.Forms.Label statusLabel;
    private TextBoxX searchBox;
    private DevComponents.DotNetBar.Controls.ComboBoxEx assetTypeCombo;
    private DevComponents.DotNetBar.Controls.ComboBoxEx exchangeCombo;
    private GridColumn symbolColumn;
    private GridColumn descriptionColumn;
    private GridColumn exchangeColumn;
    private PanelEx gridPanel;
    private GridColumn quantityColumn;
    private GridColumn currencyColumn;
    private SuperTabControlPanel gridTabPanel;
    private SuperTabItem gridTab;
    private beeSuperGrid primaryGridControl;
    private GridColumn bidColumn;
    private GridColumn askColumn;
    private GridColumn codeColumn;
    /// <summary>
    /// Shared state for the form: it holds the feed, the REST client, the account combo, the search
    /// grid and the IsLoading flag that Dispose polls.
    /// </summary>
    private global::ResourceLookup.SearchContext GridControlSource;

    public SymbolSelectionForm(SaxoBank.SaxoBank SaxoBankObj, RestClient restClient)
    {
      GridControlSource = new global::ResourceLookup.SearchContext();
      GridControlSource.HighlightColor = MarginOverviewPanel.SelectColor(67, 86);
      // Starts false, so a form disposed before any load begins skips the wait loop in Dispose.
      GridControlSource.IsLoading = new calneVo.ThreadSafeBool(false);
      // Must run before any control field is used below, because those fields are only assigned
      // here.
      InitializeLayout();
      this.DoubleBuffered = true;
      string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LoginForm.GetCachedString(1243749802, 8, 2), MarketOrderPanel.GetCachedTextAlt(5, 'Æ', null, 410856842));
      // The icon is set only when the file exists; otherwise the form keeps its default icon.
      if (File.Exists(iconPath))
        this.Icon = new Icon(iconPath);
      ExposureGridPanel.InitializeControl(this, 934, 995);
      // Reading Handle also creates it if missing, so the window handle exists before the
      // background task at the end of the constructor starts.
      if (!this.IsHandleCreated)
        this.CreateHandle();
      _ = this.Handle;
      this.searchText = SaxoBank.Resources.Forms.FrmSymbolSelection.tstrSaxoBankListItems2();
      DataFeed.IDataFeed dataFeed = (DataFeed.IDataFeed) SaxoBankObj;
      // The as-casts give null when the feed is not a SaxoBank instance or the client is null, so
      // Feed and Client may be null.
      this.GridControlSource.Feed = dataFeed as SaxoBank.SaxoBank;
      object obj1 = (object) restClient;
      this.GridControlSource.Client = obj1 as RestClient;
      // With a null feed, all three combos stay unfilled, but the grids are still set up and the
      // background load still starts.
      if (SaxoBankObj != null)
      {
        if (SaxoBankObj.Accounts != null)
        {
          // When ClientDetails is missing this is the empty string, which never matches an account
          // below.
          object obj2 = SaxoBankObj.ClientDetails != null ? (object) SaxoBankObj.ClientDetails.DefaultAccountID : (object) string.Empty;
          this.GridControlSource.AccountCombo.Items.Clear();
          // num1 holds the sorted index of the default account, or -1 if none matches; num2 counts
          // positions as accounts are added.
          int num1 = -1;
          int num2 = 0;
          // Null accounts are skipped and the rest are sorted by their ToString text.
          foreach (SaxoBank.AccountDetails SaxoAccount in SaxoBankObj.Accounts.Where<SaxoBank.AccountDetails>((Func<SaxoBank.AccountDetails, bool>) (account => account != null)).OrderBy<SaxoBank.AccountDetails, string>((Func<SaxoBank.AccountDetails, string>) (account => account.ToString())))
          {
            this.GridControlSource.AccountCombo.Items.Add((object) SaxoAccount);
            if (!string.IsNullOrEmpty(obj2 as string) && SaxoAccount.AccountID == obj2 as string)
              num1 = num2;
            ++num2;
          }
          // For example, sorted accounts A, B and C with default B give index 1; with no match the
          // first account is chosen. An empty list is skipped, because setting index 0 on an empty
          // combo would throw.
          if (this.GridControlSource.AccountCombo.Items.Count > 0)
            ((ListControl) this.GridControlSource.AccountCombo).SelectedIndex = num1 >= 0 ? num1 : 0;
        }
        if (SaxoBankObj.Exchanges != null)
        {
          // Paired with the call in the finally block, so the closing call runs even if filling
          // the combo throws.
          ExposureGridPanel.RefreshComboItems(this.exchangeCombo, 'ƶ', 436);
          try
          {
            this.exchangeCombo.Items.Clear();
            // Exchanges therefore start at index 1, after this entry.
            this.exchangeCombo.Items.Add((object) this.searchText);
            // Null exchanges are skipped and the rest are ordered by Name.
            foreach (SaxoBank.ExchangeDescription exchangeDescription in SaxoBankObj.Exchanges.Where<SaxoBank.ExchangeDescription>((Func<SaxoBank.ExchangeDescription, bool>) (exchange => exchange != null)).OrderBy<SaxoBank.ExchangeDescription, string>((Func<SaxoBank.ExchangeDescription, string>) (exchange => exchange.Name)))
              this.exchangeCombo.Items.Add((object) exchangeDescription);
          }
          catch (Exception ex)
          {
            // The error is logged and construction goes on with whatever items were added.
            ClientDetailsControl.GetLogger(585, 546).Error(ex);
          }
          finally
          {
            ExposureGridPanel.RefreshComboItems(this.exchangeCombo, 'ȟ', 540);
          }
        }
        // Every value of the enum is listed, in order of its underlying value.
        IEnumerable<SaxoBank.AssetType> saxoAssetTypes = Enum.GetValues(typeof (SaxoBank.AssetType)).Cast<SaxoBank.AssetType>();
        ExposureGridPanel.RefreshComboItems(this.assetTypeCombo, 'Ņ', 327);
        try
        {
          this.assetTypeCombo.Items.Clear();
          this.assetTypeCombo.Items.Add((object) this.searchText);
          foreach (SaxoBank.AssetType saxoAssetType in saxoAssetTypes)
            this.assetTypeCombo.Items.Add((object) saxoAssetType);
        }
        catch (Exception ex)
        {
          ClientDetailsControl.GetLogger(691, 728).Error(ex);
        }
        finally
        {
          ExposureGridPanel.RefreshComboItems(this.assetTypeCombo, '\u0092', 145);
        }
      }
      // A due time and period of -1 mean the callback never fires until the timer is rescheduled.
      this.refreshTimer = new System.Threading.Timer(new TimerCallback(this.OnRefreshTimerElapsed), (object) null, -1, -1);
      this.primaryGridControl.Font = this.Font;
      // The primary grid is set up without tree buttons or row headers.
      UserDetailsControl.SetPanelOptions(this.primaryGridControl.PrimaryGrid, true, 397, 'Ǚ');
      ClientDetailsControl.ConfigureGridPanel(this.primaryGridControl.PrimaryGrid, false, 154, 195);
      this.primaryGridControl.PrimaryGrid.ShowTreeLines = true;
      MarketOrderPanel.ConfigureGridPanel(this.primaryGridControl.PrimaryGrid, false, '̳', 855);
      this.primaryGridControl.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
      this.primaryGridControl.PrimaryGrid.ShowTreeButtons = false;
      InstrumentRecord.ConfigureGridPanel(this.primaryGridControl.PrimaryGrid, false, 692, 683);
      this.primaryGridControl.PrimaryGrid.ShowRowHeaders = false;
      ClientDetailsControl.ConfigureGridPanel(this.primaryGridControl.PrimaryGrid, false, 204, 150);
      this.primaryGridControl.PrimaryGrid.GroupByRow.Visible = true;
      this.primaryGridControl.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
      this.primaryGridControl.PrimaryGrid.NoRowsText = AccountSettingsControl.LookupText(0, 9, 9L, 1524627865);
      this.GridControlSource.SearchGrid.Font = this.Font;
      // Unlike the primary grid, the search grid shows tree buttons and row headers, and Enter
      // does not move to the next row.
      UserDetailsControl.SetPanelOptions(this.GridControlSource.SearchGrid.PrimaryGrid, true, 350, 'Ċ');
      ClientDetailsControl.ConfigureGridPanel(this.GridControlSource.SearchGrid.PrimaryGrid, false, 539, 578);
      this.GridControlSource.SearchGrid.PrimaryGrid.ShowTreeLines = true;
      MarketOrderPanel.ConfigureGridPanel(this.GridControlSource.SearchGrid.PrimaryGrid, false, '\u0083', 231);
      this.GridControlSource.SearchGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
      this.GridControlSource.SearchGrid.PrimaryGrid.ShowTreeButtons = true;
      InstrumentRecord.ConfigureGridPanel(this.GridControlSource.SearchGrid.PrimaryGrid, true, 724, 715);
      this.GridControlSource.SearchGrid.PrimaryGrid.ShowRowHeaders = true;
      this.GridControlSource.SearchGrid.PrimaryGrid.EnterKeySelectsNextRow = false;
      this.GridControlSource.SearchGrid.PrimaryGrid.GroupByRow.Visible = true;
      this.GridControlSource.SearchGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
      this.GridControlSource.SearchGrid.PrimaryGrid.NoRowsText = global::ResourceLookup.GetString(typeof (SaxoBank.AlgorithmicOrderData), 0, 1091098417);
      // Both grids and the tree take their multi-select setting from the base window's
      // supportMultiple.
      this.primaryGridControl.PrimaryGrid.MultiSelect = this.supportMultiple;
      this.GridControlSource.SearchGrid.PrimaryGrid.MultiSelect = this.supportMultiple;
      this.symbolTree.MultiSelect = this.supportMultiple;
      MetroColorGeneratorParameters metroColorGeneratorParameters = StyleManager.MetroColorGeneratorParameters;
      // A bright canvas gets black text and a dark one gets white; for example, luminance 200
      // gives black and 40 gives white.
      int luminance = calneVo.Extensions.Luminance(metroColorGeneratorParameters.CanvasColor);
      this.symbolTree.ForeColor = luminance > 127 ? Color.Black : Color.White;
      // Tree lines and cell text use the same color as the tree, so they stay readable on the
      // chosen canvas.
      this.GridControlSource.TreeConnector.LineColor = this.symbolTree.ForeColor;
      this.cellStyle.TextColor = this.symbolTree.ForeColor;
      this.groupPanel.BackColor = Color.Transparent;
      ((PanelControl) this.groupPanel).CanvasColor = Color.Transparent;
      this.GridControlSource.SearchPanel.BackColor = Color.Transparent;
      // A one-color array makes the tab strip background a flat fill in the canvas color.
      SuperTabLinearGradientColorTable linearGradientColorTable = this.GridControlSource.TabControl.TabStripColor.Background;
      Color[] newcolors = new Color[1];
      int index = 0;
      metroColorGeneratorParameters = StyleManager.MetroColorGeneratorParameters;
      Color color1 = metroColorGeneratorParameters.CanvasColor;
      newcolors[index] = color1;
      linearGradientColorTable.Colors = newcolors;
      this.GridControlSource.TabControl.TabStripColor.ControlBoxDefault.Image = luminance > 127 ? Color.Black : Color.White;
      // Guards against selecting index 0 when there are no tabs.
      if (this.GridControlSource.TabControl.Tabs.Count > 0)
        this.GridControlSource.TabControl.SelectedTabIndex = 0;
      // Replaces the highlight color set at the top of the constructor with one that contrasts
      // with the canvas.
      Color color = luminance > 127 ? Color.RoyalBlue : Color.LightSkyBlue;
      this.GridControlSource.HighlightColor = color;
      // Handlers are attached only after the combos are filled, so populating them triggers none
      // of these handlers.
      this.GridControlSource.SearchButton.Click += new EventHandler(this.HandleSearchButtonClick);
      this.symbolTree.BeforeExpand += new AdvTreeNodeCancelEventHandler(this.OnBeforeExpand);
      this.symbolTree.NodeDoubleClick += new TreeNodeMouseEventHandler(this.OnNodeMouseDown);
      this.assetTypeCombo.SelectedIndexChanged += new EventHandler(this.HandleSearchClick);
      this.exchangeCombo.SelectedIndexChanged += new EventHandler(this.HandleRefreshClick);
      // This handler runs on key release, not key press.
      this.searchBox.KeyUp += new KeyEventHandler(this.HandleKeyDown);
      this.GridControlSource.FilterButton.Click += new EventHandler(this.HandleFilterChanged);
      this.primaryGridControl.CellDoubleClick += new EventHandler<GridCellDoubleClickEventArgs>(this.HandlePrimaryGridDoubleClick);
      this.GridControlSource.SearchGrid.CellDoubleClick += new EventHandler<GridCellDoubleClickEventArgs>(this.HandleCellDoubleClick);
      // The wait cursor shows while UpdateSearchResults runs on a thread-pool task; the
      // constructor returns without waiting for it.
      this.symbolTree.Cursor = Cursors.WaitCursor;
      Task.Factory.StartNew(new Action(this.UpdateSearchResults));
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        int start = Environment.TickCount;
        // Polls every 10 ms for at most 30000 ms, then continues even if loading is still running.
        // The TickCount difference stays correct across the counter's wraparound, because int
        // subtraction wraps.
        while (this.GridControlSource.IsLoading.Value && Environment.TickCount - start <= 30000)
        {
          Thread.Sleep(10);
          // Pumps queued window messages while waiting, so the UI thread does not stall in the
          // loop.
          Application.DoEvents();
        }
        // Setting the field to null makes a second Dispose call skip the timer.
        if (this.refreshTimer != null)
        {
          this.refreshTimer.Dispose();
          this.refreshTimer = (System.Threading.Timer) null;
        }
        if (this.components != null)
        {
          this.components.Dispose();
          this.components = (IContainer) null;
        }
      }
      // Runs on both the disposing and the finalizer paths.
      base.Dispose(disposing);
    }
  }
}

/*
 * A base watchlist control that declares the events, properties and overridable operations that
 * concrete watchlist grids fill in, while most of its methods do nothing or return a default such
 * as false, null or 0. Every constructed instance registers itself in the static instances set and
 * removes itself on Dispose, which is how the static SetHighlightSetting reaches all live
 * watchlists. The static toolbar handlers ask the OnGetActiveWatchlist subscriber for the current
 * watchlist and forward the request to its virtual AddIndicator or AddAlert. LoadWatchlistFromFile
 * lets the user pick a file and loads it into either a DataManagerUI2 or a DataManagerUIVirtual.
 * CalculateRegression is a least-squares helper that does not depend on any instance.
 */
using calneVo;

using lorreRia;

using beeHistoricalData;
using beeHistoricalData.ReverseStrategy;

using zalneBex;

using beeScripts;
using beeScripts.Indicators;
using beeScripts.Indicators.BuiltIn;

using beeSettings;

using veltaNix;
using DataFeed.MicroChart;
using DataFeedUI;

using DevComponents.DotNetBar;
using Microsoft.Win32;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DataFeed.Events;
using SymbolManagerConnector2;

namespace dalmeRel
{
    public partial class ctlWatchlist : UserControl, IWatchlist
    {
        /// <summary>
        /// The static click handlers have no instance of their own and use this to find the
        /// watchlist to act on. With no subscriber the invoke yields null, and with several
        /// subscribers only the last handler's return value is used.
        /// </summary>
        public delegate ctlWatchlist OnGetActiveWatchlistDelegate();
        public static event OnGetActiveWatchlistDelegate OnGetActiveWatchlist;

        public static event EventHandler OnOpenHelpSoftware;
        public static event EventHandler OnOpenHelpScript;
        public static event EventHandler OnOpenHelpWebSite;
        public static event EventHandler OnOpenHelpForum;

        public static event EventHandler OnCreateNewChartNoSelection;
        /// <summary>
        /// Instance events, raised through the protected Fire methods below, so a subclass raises
        /// them by calling or overriding those methods.
        /// </summary>
        public event EventHandler<DataFeed.SymbolSelection> OnCreateNewChart;
        public event EventHandler<DataFeed.ChartSelection> OnCreateNewChartAskConfirm;
        public event EventHandler<DataFeed.SymbolSelection> OnCreateNewOptionsStrategy;

        public delegate void OnReloadIndicatorButtonDelegate(ButtonItem button, EventHandler handler);
        public static event OnReloadIndicatorButtonDelegate OnReloadIndicatorButton;

        public static event EventHandler OnCreateNewWatchlist;

        public event OnChangeWatchlistTitleDelegate OnChangeWatchlistTitle;
        public event OnGetWatchlistTitleDelegate OnGetWatchlistTitle;
        public event EventHandler OnOrderManagerUIChanged;
        public event OnChangeChartSelectionForChartGroupDelegate OnChangeChartSelectionForChartGroup;

        /// <summary>
        /// Backing fields for the properties below. The setters store values without validation or
        /// notification, so assigning a property raises no event.
        /// </summary>
        private Guid mID;
        private DataFeed.ctlBaseOrderManager mOrderManager;
        private string mTitle;
        private bool mFilterInSession;
        private ChartGroup mChartGroup;

        /// <summary>
        /// Registry of live watchlists: the constructor adds each instance and Dispose removes it.
        /// A control that is never disposed stays in this static set and keeps being visited by
        /// SetHighlightSetting.
        /// </summary>
        internal static readonly HashSet<ctlWatchlist> instances = new HashSet<ctlWatchlist>();

        internal RowTag rowTag;
        internal Graphics graphics;
        internal bool isBusy;
        internal DataFeed.ChartSelection chartSelection;
        internal System.Threading.Timer refreshTimer;
        internal System.Threading.Timer reloadTimer;
        internal bool hasChanges;
        internal beeUI.beeTableLayoutPanel mainTableLayout;
        internal System.Windows.Forms.Label titleLabel;
        internal System.Windows.Forms.Label statusLabel;
        internal beeUI.beeSuperGrid symbolGrid;
        internal ContextMenuStrip gridContextMenu;
        internal ToolStripMenuItem symbolMenuItem;
        internal ToolStripMenuItem chartMenuItem;
        internal ToolStripMenuItem alertMenuItem;
        internal ToolStripMenuItem orderMenuItem;
        internal ToolStripMenuItem indicatorMenuItem;
        internal ToolStripMenuItem columnMenuItem;
        internal ToolStripMenuItem layoutMenuItem;
        internal ToolStripMenuItem timeframeMenuItem;
        internal ToolStripMenuItem highlightMenuItem;
        internal ToolStripMenuItem quickAlertMenuItem;
        internal ToolStripMenuItem portfolioMenuItem;
        internal ToolStripMenuItem refreshMenuItem;
        internal ToolStripMenuItem removeMenuItem;
        internal ToolStripMenuItem clearMenuItem;
        internal ToolStripSeparator topMenuSeparator;
        internal ToolStripMenuItem saveMenuItem;
        internal ToolStripMenuItem exportMenuItem;
        internal ToolStripSeparator exportMenuSeparator;
        internal ToolStripMenuItem copyMenuItem;
        internal ToolStripMenuItem pasteMenuItem;
        internal ToolStripMenuItem deleteMenuItem;
        internal ToolStripMenuItem selectAllMenuItem;
        internal ToolStripMenuItem deselectMenuItem;
        internal ToolStripMenuItem sortMenuItem;
        internal ToolStripMenuItem filterMenuItem;
        internal ToolStripMenuItem groupMenuItem;
        internal ToolStripMenuItem expandMenuItem;
        internal ToolStripMenuItem collapseMenuItem;
        internal ToolStripMenuItem resetMenuItem;
        internal ToolStripMenuItem bidMenuItem;
        internal ToolStripMenuItem askMenuItem;
        internal ToolStripMenuItem lastMenuItem;
        internal ToolStripMenuItem profitLossMenuItem;
        internal ToolStripMenuItem avgPriceMenuItem;
        internal ToolStripMenuItem quantityMenuItem;
        internal ToolStripMenuItem sideMenuItem;
        internal ExpandablePanel expandablePanelMain;
        internal PanelEx topPanel;
        internal PanelEx bottomPanel;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx watchlistComboBox;
        internal ButtonX addButton;
        internal ToolStripMenuItem toolbarMenuItem;
        internal System.Windows.Forms.PictureBox logoPictureBox;
        internal System.Windows.Forms.Panel buttonPanel;
        internal ToolStripMenuItem extraMenuItem;
        internal List<WatchlistItem> items;
        internal DataManagerScriptedIndicator indicator;
        internal bool isLoaded;
        internal IContainer components;
        internal System.Windows.Forms.Label infoLabel;
        internal System.Windows.Forms.Label hintLabel;
        internal ContextMenuStrip rowContextMenu;
        internal ToolStripMenuItem rowSelectMenuItem;
        internal ToolStripMenuItem rowCopyMenuItem;
        internal ToolStripMenuItem rowDeleteMenuItem;
        internal ToolStripMenuItem rowEditMenuItem;
        internal ToolStripMenuItem rowToggleMenuItem;
        internal ToolStripSeparator rowSeparator;
        internal ToolStripMenuItem rowRemoveMenuItem;
        internal ToolStripMenuItem chartContextMenuItem;
        internal ToolStripMenuItem chartActionMenuItem;
        internal ToolStripMenuItem gridSortMenuItem;
        internal ToolStripMenuItem gridFilterMenuItem;
        internal ContextMenuStrip columnContextMenu;
        internal ToolStripMenuItem columnShowMenuItem;
        internal ToolStripMenuItem columnHideMenuItem;
        internal ToolStripMenuItem columnResetMenuItem;
        internal ToolStripMenuItem optionsMenuItem;
        internal ToolStripMenuItem optionsSaveMenuItem;
        internal ToolStripMenuItem optionsLoadMenuItem;
        internal ToolStripMenuItem optionsResetMenuItem;
        internal ToolStripMenuItem optionsExportMenuItem;
        internal ToolStripMenuItem optionsImportMenuItem;
        internal ToolStripMenuItem helpMenuItem;
        internal ToolStripMenuItem helpWebMenuItem;
        internal ToolStripMenuItem helpForumMenuItem;
        internal ToolStripMenuItem helpScriptMenuItem;
        internal ExpandablePanel expandableFooter;
        internal PanelEx footerPanel;
        internal PanelEx footerContentPanel;
        internal ExpandableSplitter footerSplitter;
        internal TextBoxPriceControl priceTextBox;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx accountComboBox;
        internal ButtonX submitButton;
        internal LabelX priceLabel;
        internal LabelX quantityLabel;
        internal ToolStripMenuItem priceMenuItem;
        internal System.Windows.Forms.PictureBox previewPictureBox;
        internal StyleManagerAmbient styleManager;
        internal SuperTooltip tooltip;
        internal ToolStripMenuItem tooltipMenuItem;

        #region FireEvents
        /// <summary>
        /// Each Fire method uses a null-conditional invoke, so raising an event with no subscriber
        /// does nothing. Because they are protected virtual, a subclass can override one to
        /// intercept or extend the raise.
        /// </summary>
        protected virtual void FireOnCreateNewChart(DataFeed.SymbolSelection ss)
        {
            OnCreateNewChart?.Invoke(this, ss);
        }
        protected virtual void FireOnCreateNewChartAskConfirm(DataFeed.ChartSelection cs)
        {
            OnCreateNewChartAskConfirm?.Invoke(this, cs);
        }
        protected virtual void FireOnCreateNewOptionsStrategy(DataFeed.SymbolSelection ss)
        {
            OnCreateNewOptionsStrategy?.Invoke(this, ss);
        }
        protected virtual void FireOnChangeWatchlistTitle(string title)
        {
            // The control is passed twice, once as the sender and once as the watchlist argument
            // of the delegate.
            OnChangeWatchlistTitle?.Invoke(this, this, title);
        }
        protected virtual string FireOnGetWatchlistTitle()
        {
            // Returns null when nobody is subscribed, so callers must handle a missing title. With
            // several subscribers, the last handler's result wins.
            return OnGetWatchlistTitle?.Invoke(this, this);
        }
        protected virtual void FireOnOrderManagerUIChanged()
        {
            OnOrderManagerUIChanged?.Invoke(this, EventArgs.Empty);
        }
        protected virtual void FireOnChangeChartSelectionForChartGroup(DataFeed.ChartSelection selection, ChartGroup group)
        {
            OnChangeChartSelectionForChartGroup?.Invoke(this, selection, group);
        }
        #endregion FireEvents

        public ctlWatchlist()
        {
            // Starts the title as an empty string rather than null, so Title is non-null until
            // something assigns it.
            this.mTitle = "";

            // Registration happens for every instance, including the temporary ones that
            // LoadWatchlistFromFile creates and then disposes on failure.
            instances.Add(this);
        }

        protected override void Dispose(bool disposing)
        {
            // Unregisters before the base disposal runs, so later SetHighlightSetting passes no
            // longer see this control.
            instances.Remove(this);

            base.Dispose(disposing);
        }

        #region Properties

        /// <summary>
        /// These attributes hide the property from the designer's property grid and keep the
        /// designer from writing its value into generated initialization code. The value is set
        /// only at run time.
        /// </summary>
        [System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual DataFeed.ctlBaseOrderManager OrderManager { get { return mOrderManager; } set { mOrderManager = value; } }

        [System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string Title { get { return mTitle; } set { mTitle = value; } }

        [System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Guid ID { get { return mID; } set { mID = value; } }

        [System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool FilterInSession { get { return mFilterInSession; } set { mFilterInSession = value; } }

        /// <summary>
        /// Auto-properties that default to false until a caller or subclass sets them.
        /// </summary>
        [System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool SupportRealMarketTrading { get; set; } = false;

        [System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool MicroChartVisible { get; set; } = false;

        /// <summary>
        /// Gruppo di grafici a cui è associato questa watchlist
        /// </summary>
        [System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual ChartGroup SelectedChartGroup { get { return mChartGroup; } set { mChartGroup = value; } }
        #endregion Properties

        #region LoadAndSaveDataMethods

        /// <summary>
        /// Eseguo il salvataggio di eventuali modifiche fatte alla watchlist.
        /// Se non ci sono modifiche lascio tutto immutato.
        /// </summary>
        public virtual bool QuerySaveChanges()
        {
            // The base class has nothing to save and reports false. Subclasses that track edits
            // override this.
            return false;
        }

        public virtual void LoadData(object watchlistData)
        {
        }

        public virtual object GetData()
        {
            return null;
        }

        public virtual void LoadSymbolList()
        {
        }

        public virtual void LoadSymbolList(DataFeed.ChartSelectionList lista, bool showErrors = true)
        {
        }

        public virtual void SaveSymbolList()
        {
        }

        public virtual void LoadIndicatorsList()
        {
        }

        public virtual void SaveIndicatorsList()
        {
        }

        public virtual bool LoadTemplate(string fileName, out string errorMessage, bool showErrors = true)
        {
            // An out parameter must be assigned on every path. The base returns false with an
            // empty message, so a plain ctlWatchlist always counts as a failed load.
            errorMessage = String.Empty;
            return false;
        }

        public virtual void SaveTemplate()
        {
        }

        public virtual void ClearGrid()
        {
        }

        /// <summary>
        /// Control flows from a file dialog through two checks on the chosen path. A successful
        /// load returns a new docked control; every failure returns null after disposing whatever
        /// was created.
        /// </summary>
        public static ctlWatchlist LoadWatchlistFromFile()
        {
            // Builds the dialog's file-type filter at run time from resource and DecryptString
            // results.
            string filter = Resources.ctlChart.FormatString<string, object>(frmDataManagerIndicatorParameters2.DecryptString(14, 1661190069, 4), Resources.CommonWatchlistScanner.GetResourceString38(), 705, '\u02D9');

            // The dialog opens in the configured watchlist folder.
            var dati = brameDorFolders.watchlistFolder;
            string fileName = Resources.frmWatchlistLoadFromPortfolio.ShowOpenOrSaveDialog<string, string, string>(filter, dati, Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(Support.ProgressForm.StatusUpdate), 8, 1935499186), 561, '\u0225');
            // When this first check passes, the method returns null before any control is created.
            if (Resources.frmWatchlistLoadFromPortfolio.CheckPathValid<string>(fileName, '\u0212', 576))
                return null;
            // The second check decides which control type loads the file. The branch comments mark
            // the new grid and the old grid.
            if (Resources.frmWatchlistLoadFromPortfolio.CheckPathValid<string>(fileName, '\u0363', 818))
            {
                //Nuova griglia watchlist
                ctlWatchlist result = null;

                String errorMessage;

                // DataManagerUI2 is assigned to a ctlWatchlist variable, so the LoadTemplate call
                // below dispatches to its override.
                var tmp = new DataManagerUI2();

                tmp.Dock = System.Windows.Forms.DockStyle.Fill;
                result = tmp;

                // showErrors is false, so any failure comes back only through errorMessage and is
                // shown below.
                if (result.LoadTemplate(fileName, out errorMessage, false))
                    return result;

                // Disposing the failed control also removes it from the static instances set
                // through the Dispose override.
                result.Dispose();

                // The error dialog is skipped only when errorMessage equals one specific formatted
                // resource text. Any other message, including an empty one, is shown.
                if (!Resources.frmWatchlistMoneyManagement.AreEqualObjects<string, string>(errorMessage, Resources.ctlChart.FormatString<string, object>(Resources.CommonWatchlistScanner.GetResourceString11(), frmDataManagerIndicatorParameters2.DecryptString(12, 1661190057, 6), 277, '\u010D'), '\u01E2', 410))
                {
                    beeUI.beeDialogs.ShowTaskError(Resources.CommonWatchlistScanner.GetResourceString12(), errorMessage, true, null);
                }
                return null;
            }
            else
            {
                //Vecchia griglia watchlist
                var tmp = new DataManagerUIVirtual { Dock = System.Windows.Forms.DockStyle.Fill };

                if (!tmp.LoadTemplate(fileName, out _, true))
                {
                    // A failed control is disposed here too, so it does not linger in instances.
                    tmp.Dispose();
                    return null;
                }

                return tmp;
            }
        }
        #endregion LoadAndSaveDataMethods 

        #region PersonalizeWatchlist

        public virtual void SetChartGroup()
        {
        }

        public virtual void RemoveChartGroup()
        {
        }

        /// <summary>
        /// The base cannot build a chart and reports false.
        /// </summary>
        public virtual bool CreateChartFromSelection()
        {
            return false;
        }
        #endregion PersonalizeWatchlist

        #region ManageRowsMethods

        /// <summary>
        /// The base adds nothing and returns null, so callers must not assume a row object comes
        /// back.
        /// </summary>
        public virtual object AddSingleSymbol(DataFeed.ChartSelection chartSelection, string userNotes = "")
        {
            return null;
        }

        public virtual object GetSelectedRow()
        {
            return null;
        }

        public virtual void AddPortfolioSymbols()
        {
        }

        public virtual void AddSymbols()
        {
        }

        public virtual void RemoveSelectedSymbols()
        {
        }

        /// <summary>
        /// The base reports zero rows. BtnIndicator_Click relies on this count, so a subclass that
        /// does not override it always gets the "no rows" error there.
        /// </summary>
        public virtual int GetRowsCount()
        {
            return 0;
        }

        public virtual void ChooseColumns()
        {
        }

        public virtual void LoadColumnLayout()
        {
        }

        public virtual void SaveColumnLayout()
        {
        }

        public virtual void SetAllTimeframe(DataFeed.Periodicity periodicity, int interval)
        {
        }

        public virtual void SetAllBarsCount(int value)
        {
        }

        public virtual void SetAllRangeBarsPercent(double value)
        {
        }

        public virtual void SetAllRangeBarsPercentAuto()
        {
        }

        public virtual void SetAllHighlightSetting(bool enable)
        {
        }

        /// <summary>
        /// Applies one highlight setting to every registered watchlist by calling each one's
        /// virtual SetAllHighlightSetting.
        /// </summary>
        public static void SetHighlightSetting(bool enable)
        {
            foreach (IWatchlist iwl in instances)
            {
                if (!(iwl is ctlWatchlist))
                    continue;
                // Only controls whose window handle exists are updated. Others, such as ones not
                // yet shown, are skipped and receive no call.
                if (!(iwl as ctlWatchlist).IsHandleCreated)
                    continue;
                (iwl as ctlWatchlist).SetAllHighlightSetting(enable);
            }
        }

        public virtual void ShowQuickAlerts()
        {
        }

        public virtual void AddQuickAlert(string itemName)
        {
        }

        public virtual void AddQuickAlert(RowTag tag, string itemName)
        {
        }

        public virtual bool HasRowTag(RowTag tag)
        {
            return false;
        }

        /// <summary>
        /// These six getters return texts from Resources.DataManager, one for each quick-alert
        /// field: bid, ask, last, profit/loss, average price and quantity.
        /// </summary>
        public static string GetQuickAlertsOnBidButtonTag()
        {
            return Resources.DataManager.GetCaptionText();
        }

        public static string GetQuickAlertsOnAskButtonTag()
        {   
            return Resources.DataManager.GetHeaderText();
        }

        public static string GetQuickAlertsOnLastButtonTag()
        {
            return Resources.DataManager.GetMessageText();
        }

        public static string GetQuickAlertsOnProfitLossButtonTag()
        {
            return Resources.DataManager.GetPromptText();
        }

        public static string GetQuickAlertsOnAvgPriceButtonTag()
        {
            return Resources.DataManager.GetTitleText();
        }

        public static string GetQuickAlertsOnQuantityButtonTag()
        {
            return Resources.DataManager.GetLabelText();
        }
        #endregion ManageRowsMethods
        #region OrderManagerManagement

        /// <summary>
        /// Eventualmente visualizza messaggi o richieste di conferma
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="askConfirm"></param>
        /// <param name="onlySelectedRows"></param>
        public virtual void ClearOrders(object sender, bool askConfirm = true, bool onlySelectedRows = false)
        {
        }
        #endregion OrderManagerManagement

        #region ManageIndicatorsMethods

        /// <summary>
        /// The static handler is shared by indicator buttons. It resolves the active watchlist,
        /// checks that it has rows, asks for indicator parameters, and adds the indicator only when
        /// the dialog is confirmed.
        /// </summary>
        public static void BtnIndicator_Click(object sender, EventArgs e)
        {
            ctlWatchlist activeWatchlist;
            // A null sender is ignored, because the dialog below is built from the clicked
            // button's text.
            if (sender == null)
                return;
            activeWatchlist = OnGetActiveWatchlist?.Invoke();
            // Also catches the null returned when OnGetActiveWatchlist has no subscriber.
            if (!(activeWatchlist is ctlWatchlist))
            {
                return;
            }
            // An empty watchlist gets an error dialog instead of the parameter dialog, so the
            // indicator is never added with zero rows.
            if (activeWatchlist.GetRowsCount() < 1)
            {
                Support.ProgressForm.ShowErrorDialog<string, string, IWin32Window>(Resources.CommonWatchlistScanner.GetResourceString24(), Resources.CommonWatchlistScanner.GetResourceString23(), true, null, '\u0308', '\u034E');
                return;
            }
            // The parameter dialog is seeded with text taken from the sender as a ButtonItem. The
            // using block disposes the dialog whichever way it closes.
            using (var dlg = new frmDataManagerIndicatorParameters2(frmDataManagerIndicatorParameters2.GetItemText<DevComponents.DotNetBar.BaseItem>(sender as DevComponents.DotNetBar.ButtonItem, 554, '\u0253')))
            {
                // Any result other than OK, such as Cancel, leaves the watchlist unchanged.
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // addColumns is true, so the indicator is added together with its columns.
                activeWatchlist.AddIndicator(dlg.IndicatorItem, true);
            }
        }

        /// <summary>
        /// Parte da un selected indicator item list, e me lo aggiunge davvero ai miei watchlist items 
        /// </summary>
        /// <param name="Indicator"></param>
        /// <param name="addColumns"></param>
        public virtual void AddIndicator(DataManagerScriptedIndicator Indicator, bool addColumns = true)
        {
        }
        #endregion ManageIndicatorsMethods
        #region ManageAlertsMethods

        /// <summary>
        /// Unlike the indicator handler, this one neither checks the sender nor the row count. It
        /// forwards straight to the active watchlist's AddAlert.
        /// </summary>
        public static void BtnAlert_Click(object sender, EventArgs e)
        {
            ctlWatchlist activeWatchlist;
            activeWatchlist = OnGetActiveWatchlist?.Invoke();
            if (!(activeWatchlist is ctlWatchlist))
            {
                return;
            }
            activeWatchlist.AddAlert();
        }

        /// <summary>
        /// Apre dialogo impostazioni alert per l'aggiunta
        /// </summary>
        public virtual void AddAlert()
        {
        }

        /// <summary>
        /// Overload that takes an existing alert as its source. The base does nothing.
        /// </summary>
        public virtual void AddAlert(DataManagerAlert srcAlert)
        {
        }
        #endregion ManageAlertsMethods

        #region OpenCorrelationTestDialog

        public virtual void OpenCorrelation()
        {
        }
        #endregion OpenCorrelationTestDialog

        #region Regression computations.

        /// <summary>
        /// Least-squares fit of y on x. alpha receives the slope, beta the intercept and r2 the
        /// squared correlation coefficient. Example with (1,2),(2,4),(3,6): sumX=6, sumY=12,
        /// sumXY=28, sumX2=14, sumY2=56, so a=84-72=12, b=42-36=6, alpha=2, beta=(168-168)/6=0,
        /// v=6*24=144 and r2=144/144=1.
        /// </summary>
        internal static void CalculateRegression(IList<Support.Vector2Swapped> list, out double alpha, out double beta, out double r2)
        {
            double sumX;
            double sumY;
            double sumXY;
            double sumX2;
            double sumY2;
            double a, b;

            // All three outputs are zeroed first, so every early return below leaves them at zero.
            alpha = beta = r2 = 0d;

            try
            {
                // A null or empty list returns the zeros set above.
                if (list == null) return;
                if (list.Count < 1)
                    return;

                sumX = 0;
                sumY = 0;
                sumXY = 0;
                sumX2 = 0;
                sumY2 = 0;

                foreach (Support.Vector2Swapped pair in list)
                {
                    double x = pair.X;
                    double y = pair.Y;

                    sumX += x;
                    sumY += y;
                    sumXY += x * y;
                    sumX2 += x * x;
                    sumY2 += y * y;
                }

                // a is n times the sum of x*y minus the product of the sums: the shared numerator
                // of the slope and of r2.
                a = list.Count * sumXY - sumX * sumY;
                // b is n times the sum of squared x minus the squared sum of x. It is zero for a
                // single point or when all x are equal. For example, with (5,1) and (5,3), b =
                // 2*50 - 100 = 0.
                b = list.Count * sumX2 - sumX * sumX;

                // A zero denominator would make the slope undefined, so the method returns with
                // all outputs still zero.
                if (DataFeed.DataManager.EqualG(b, 0))
                    return;
                alpha = a / b;
                // Intercept by the normal equations, sharing denominator b with the slope.
                beta = (sumX2 * sumY - sumX * sumXY) / b;

                // v is b times the matching y term, so it is zero when all y values are equal. The
                // slope and intercept are already set at that point, but r2 stays at zero.
                double v = (list.Count * sumX2 - sumX * sumX) * (list.Count * sumY2 - sumY * sumY);

                if (DataFeed.DataManager.EqualG(v, 0))
                    return;
                else
                    r2 = a * a / v;
            }
            catch (Exception ex)
            {
                // Exceptions are logged rather than rethrown. The outputs keep whatever values
                // were assigned before the failure.
                Logger.Main.Error(ex);
            }
        }
        #endregion Regression computations.

        /// <summary>
        /// Apre dialogo di calcolo beta
        /// </summary>
        public virtual void CalculateBeta()
        {
        }
    }
}

/*
 * Builds one process-wide table of images keyed by string names and hands it out through a lazily
 * created singleton. The first call to getInstance constructs the manager under a lock, and its
 * constructor fills an ImageCollection by calling a factory method on My.Resources.Images for each
 * entry. After that, callers read the table through MyImagesCollection. Its ImageCollection
 * indexer turns a lookup of an unknown name into a blank 16×16 bitmap instead of an exception.
 * Because the table is a ConcurrentDictionary, reads and later writes from several threads need no
 * extra locking by callers.
 */
using System.Collections.Concurrent;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace beeAnalyzer
{
    // Define a singleton class to manage shared resources
    public class SingletonImagesManager
    {
        /// <summary>
        /// The monitor object for construction in getInstance. It is assigned only here, with the
        /// type, so every thread locks on the same object.
        /// </summary>
        private static object __Lock = new object();

        /// <summary>
        /// Stays null until the first getInstance call has finished constructing the manager. From
        /// then on it holds the single manager that every later call returns, and only getInstance
        /// writes it.
        /// </summary>
        private static SingletonImagesManager __Instance;

        /// <summary>
        /// Set once in the constructor and never reassigned, so MyImagesCollection always returns
        /// the same table. Entries inside it can still be added or replaced through the
        /// ImageCollection indexer.
        /// </summary>
        private ImageCollection _MyImageList;

        /// <summary>
        /// Every caller of getInstance shares this one table, so an image replaced through it
        /// changes what all other lookups see.
        /// </summary>
        public ImageCollection MyImagesCollection
        {
            // This is only a hint to the JIT to inline the trivial getter; it does not change what
            // is returned.
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get
            {
                // Returns the live dictionary, not a copy.
                return _MyImageList;
            }
        }

        // The window and its reports look images up under names that are hidden text (their tables are not in the source)
        // or that name files not shipped (Target.png, Scope16.png): a name the manager holds no image under gives a blank image.
        public class ImageCollection : ConcurrentDictionary<string, Image>
        {
            /// <summary>
            /// Declared with new, this hides the ConcurrentDictionary indexer rather than
            /// overriding it. The fallback below applies only when the call goes through a
            /// reference typed as ImageCollection. Code holding the same object as
            /// ConcurrentDictionary&lt;string, Image&gt; or IDictionary gets the base indexer,
            /// which throws KeyNotFoundException for a missing key.
            /// </summary>
            public new Image this[string name]
            {
                // A miss allocates a new 16×16 Bitmap each time and does not store it. Two lookups
                // of the same unknown name therefore return different objects, and disposing one
                // leaves the table unchanged. A hit returns the stored Image instance itself. A
                // null name still throws ArgumentNullException from TryGetValue.
                get { return TryGetValue(name, out Image image) ? image : new Bitmap(16, 16); }
                // Adds the entry, or overwrites the one already stored under that name. Unlike
                // TryAdd in the constructor, the last write wins here. The image it replaces is
                // dropped from the table without being disposed.
                set { base[name] = value; }
            }
        }

        /// <summary>
        /// Lazy creation with a double check: the test outside the lock makes the common path
        /// lock-free, and the test inside it decides which thread constructs the manager.
        /// </summary>
        public static SingletonImagesManager getInstance()
        {
            // Once the instance exists, this test fails and the call returns at once without
            // touching the lock.
            if (__Instance == null)
            {
                lock (__Lock)
                {
                    // Two threads can both see null above. Only the first to enter the lock finds
                    // null here and builds the manager; the second finds it set and skips
                    // construction.
                    if (__Instance == null)
                    {
                        // The whole image table is filled during this call, inside the lock. The
                        // first caller pays for loading every resource, and any other thread that
                        // raced in waits on the lock until loading finishes.
                        __Instance = new SingletonImagesManager();
                    }
                }
            }
            // Every call returns this same object.
            return __Instance;
        }

        /// <summary>
        /// Private, so instances come only from getInstance. On each line the factory call runs
        /// before TryAdd, so the resource method is invoked even when the key is already present
        /// and the add is skipped.
        /// </summary>
        private SingletonImagesManager()
        {
            // Initialize resources
            _MyImageList = new ImageCollection();
            // Keys are compared with the dictionary's default ordinal, case-sensitive string
            // comparer, so a lookup must use exactly the spelling given here. For example,
            // "treenode_overallstat" misses and gets the blank bitmap.
            _MyImageList.TryAdd("TreeNode_OverallStat", My.Resources.Images.ႼႭ());
            _MyImageList.TryAdd("Tools.ButtonItem_Click", My.Resources.Images.ႼႷ());
            _MyImageList.TryAdd("Tools.ButtonItem_LoadClick", My.Resources.Images.ႼႼ());
            _MyImageList.TryAdd("Tools.ButtonItem_LoadClick_2", My.Resources.Images.ႳႣႣ());
            _MyImageList.TryAdd("Tools.ButtonItem_MoveLeftTickClick", My.Resources.Images.ႳႣႳ());
            _MyImageList.TryAdd("contextMenu_analyze.ButtonItem_PerformanceClick", My.Resources.Images.ႳႣႨ());
            _MyImageList.TryAdd("contextMenu_analyze.MenuItemTag_Click", My.Resources.Images.ႳႣႰ());
            _MyImageList.TryAdd("Tools.ButtonItem_loadContainerClick", My.Resources.Images.ႳႨႣ());
            _MyImageList.TryAdd("Tools.LoadPortfolioReportFile", My.Resources.Images.ႳႰႥ());
            // Prefixes such as IMAGES_RESOURCES., Tools. and contextMenu_analyze. all share one
            // flat key space. The dot is part of the key string, not a nesting level, so a lookup
            // needs the full name, prefix included.
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Aggregate_Statistics_GroupNode_Number_Of_Trades", My.Resources.Images.ႳႰႼ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Statistics_PointProfit", My.Resources.Images.ႳႣႭ());
            _MyImageList.TryAdd("Tools.ButtonItem_Save_Click", My.Resources.Images.ႳႣႤ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Performance_Overall_Report_GroupNode_Net_Profit", My.Resources.Images.ႳႳႼ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Aggregate_Statistics_GroupNode_One_Row_Per_Strategy", My.Resources.Images.ႳႳႤ());
            _MyImageList.TryAdd("Tools.FindReportOnDisk", My.Resources.Images.ႥႤ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Aggregate_Statistics_GroupNode_AverageLoseDay", My.Resources.Images.ႥႠ());
            _MyImageList.TryAdd("Tools.load_settings_graph_Click", My.Resources.Images.ႥႷ());
            _MyImageList.TryAdd("Tools.DefaultValuesProperties", My.Resources.Images.ႥႥ());
            _MyImageList.TryAdd("Tools.ButtonItem_Salva_Parametri_Personalizzati_Analisi_Trade_Click", My.Resources.Images.ႼႨ());
            _MyImageList.TryAdd("Tools.ButtonItem_opendata_Click", My.Resources.Images.ႼႰ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Performance_Overall_Report_GroupNode_Max_Equity_Drawdown", My.Resources.Images.ႼႳ());
            _MyImageList.TryAdd("contextMenu_analyze.MenuItemTag_AnalyzeClosedTrades_Click", My.Resources.Images.ႥႼ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_ResultDetail_GroupNode_NumberOfOrdersSent", My.Resources.Images.ႳႨႼ());
            _MyImageList.TryAdd("Tools.ButtonItem_botAnalyzerUI_Click", My.Resources.Images.ႳႰႣ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Aggregate_Statistics_GroupNode_TotalCommissions", My.Resources.Images.ႳႨႨ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_AverageTradeLenght", My.Resources.Images.ႳႨႳ());
            _MyImageList.TryAdd("Tools.ButtonItem_Loadfromexplorer1file_Click", My.Resources.Images.ႨႭ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Statistics_Standard_LossingSymbol_NamePrefix", My.Resources.Images.ႨႤ());
            _MyImageList.TryAdd("Tools.ButtonItem_find_portfolio_compressedfile_Click", My.Resources.Images.ႨႠ());
            _MyImageList.TryAdd("Tools.ButtonItem_Apri_Export_Folder_Click", My.Resources.Images.ႨႷ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Profit_Factor_Details_GroupNode", My.Resources.Images.ႳႳႷ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Aggregate_Statistics_GroupNode_AverageWinDay", My.Resources.Images.ႳႳႥ());
            _MyImageList.TryAdd("Tools.ButtonItem_Cancella_Loads_Click", My.Resources.Images.ႥႰ());
            _MyImageList.TryAdd("Tools.hideLoadsButtonBAnalyzerUI", My.Resources.Images.ႥႭ());
            _MyImageList.TryAdd("analyze_profit_loss.MenuItemTag_percentage_commission_Click", My.Resources.Images.ႳႷႨ());
            _MyImageList.TryAdd("contextMenu_pl_Analysis_Trade.MenuItemTag_Click", My.Resources.Images.ႳႷႰ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Trade_Lenght_Comparsion_GroupNode_OpenTradesPerTime", My.Resources.Images.ႳႷႭ());
            _MyImageList.TryAdd("ColumnVisibilityManagerForm", My.Resources.Images.ႳႷႤ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Trade_Analysis_GroupNode_Last_IndividualTradeDetail", My.Resources.Images.ႳႷႠ());
            _MyImageList.TryAdd("Tools.Apri_Export_ParolaChiave_Click", My.Resources.Images.ႳႷႷ());
            _MyImageList.TryAdd("contextMenu_analyze.MenuItemTag_AnalyzeOpenTrades_Click", My.Resources.Images.ႳႳႳ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Trade_Analysis_GroupNode_SignalReceived", My.Resources.Images.ႳႳႨ());
            _MyImageList.TryAdd("Tools.ButtonItem_Performance_Click", My.Resources.Images.ႳႣႼ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewCell_HorizontalIndent", My.Resources.Images.ႳႳႣ());
            _MyImageList.TryAdd("Tools.ButtonItem_Apri_Plot_Equity_Click_Order_Signal_Trade", My.Resources.Images.ႳႳႰ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_AdvancedData_GroupNode_Signal_And_Trade_Info", My.Resources.Images.ႳႳႭ());
            // This key is listed again further down with the same factory call. Because the second
            // TryAdd returns false, the image added here is the one the table keeps.
            _MyImageList.TryAdd("Bee.ButtonItem_Click", My.Resources.Images.ႳႨႰ());
            // Tools.LoadSingleReport further down uses the same factory method, so these two names
            // get their images from one resource method.
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Profit_Factor_Details_Filter_Label", My.Resources.Images.ႳႨႭ());
            _MyImageList.TryAdd("Tools.update_for_Click", My.Resources.Images.ႳႨႷ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Aggregate_Statistics_GroupNode_Winning_Trades", My.Resources.Images.ႳႨႥ());
            _MyImageList.TryAdd("Tools.ButtonItem_ConfrontaColonne_Click", My.Resources.Images.ႳႨႤ());
            _MyImageList.TryAdd("Tools.ColumnVisibilityManager", My.Resources.Images.ႳႨႠ());
            // This repeats a key from earlier in the list. TryAdd finds it present, returns false
            // and leaves the first image in place, although the factory method has already been
            // called to build the argument.
            _MyImageList.TryAdd("Bee.ButtonItem_Click", My.Resources.Images.ႳႨႰ());
            _MyImageList.TryAdd("Tools.LoadSingleReport", My.Resources.Images.ႳႨႭ());
            _MyImageList.TryAdd("contextMenu_analyze.MenuItem_Chart_DotNet_Click", My.Resources.Images.ႳႭႣ());
            // This key starts with lowercase "Mydatagridviewitem", unlike its neighbours. Since
            // matching is case-sensitive, only that exact casing finds this image.
            _MyImageList.TryAdd("IMAGES_RESOURCES.Mydatagridviewitem_Statistics_Standard_NumberOfTradesWithSlippages_NamePrefix", My.Resources.Images.ႳႭႳ());
            _MyImageList.TryAdd("Tools.ButtonItem_Rules_Click", My.Resources.Images.ႳႭႨ());
            _MyImageList.TryAdd("Tools.load_settings_analyzeReportUI_Click", My.Resources.Images.ႨႥ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Performance_Overall_Report_GroupNode_Win_Lose_Percentage", My.Resources.Images.ႨႼ());
            _MyImageList.TryAdd("contextMenu_analyze.MenuItem_AnalyzeGraph_RichiestaMessaggioClick", My.Resources.Images.ႭႳ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Time_Analysis_GroupNode_OrderProfit", My.Resources.Images.ႭႨ());
            _MyImageList.TryAdd("contextMenu_analyze.MenuItemTag_Analyze_LongShort_Winnings", My.Resources.Images.ႳႣႠ());
            _MyImageList.TryAdd("findReportUI.ChangeBack", My.Resources.Images.ႳႣႷ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Performance_Overall_Report_GroupNode_Symbols_loaded", My.Resources.Images.ႳႣႥ());
            _MyImageList.TryAdd("Tools.ComboBoxItem_BarFrequencyt", My.Resources.Images.ႳႰႳ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Trade_Lenght_Comparsion_GroupNode_PLTradesOpenedFrom", My.Resources.Images.ႳႰႨ());
            _MyImageList.TryAdd("Tools.ButtonItem_load_winning_Click", My.Resources.Images.ႳႰႰ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Aggregate_Statistics_GroupNode_Average_StopCatch", My.Resources.Images.ႳႰႤ());
            _MyImageList.TryAdd("Tools.LargestLoseDay", My.Resources.Images.ႳႰႭ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_AdvancedData_GroupNode_Last_Individual_Trade", My.Resources.Images.ႳႰႠ());
            _MyImageList.TryAdd("Tools.ButtonItem_MoveRightClick", My.Resources.Images.ႳႰႷ());
            _MyImageList.TryAdd("Tools.ButtonItem_Debug_Click", My.Resources.Images.ႳႥႣ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Aggregate_Statistics_GroupNode_ClosedTradesTotalLoss", My.Resources.Images.ႳႥႳ());
            _MyImageList.TryAdd("Tools.load_settings_one_row_per_strategy_Click", My.Resources.Images.ႳႷႼ());
            _MyImageList.TryAdd("Tools.ButtonItem_FIND_ORIGINAL_SOURCES_Click", My.Resources.Images.ႳႷႥ());
            _MyImageList.TryAdd("Tools.ButtonItem_ApriFolder_dataset2", My.Resources.Images.ႳႭႰ());
            _MyImageList.TryAdd("Tools.ButtonItem_Graph_winning_Click", My.Resources.Images.ႳႭႭ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Statistics_Standard_NumberOfClosingOnErrors_NamePrefix", My.Resources.Images.ႳႭႤ());
            _MyImageList.TryAdd("Tools.LoadGanttReportFile", My.Resources.Images.ႳႭႠ());
            _MyImageList.TryAdd("Tools.ButtonItem_Export_Click", My.Resources.Images.ႳႭႷ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Aggregate_Statistics_GroupNode_Slippage_IndividualTrade", My.Resources.Images.ႳႭႥ());
            _MyImageList.TryAdd("Tools.ButtonItem_Rules_Click_2", My.Resources.Images.ႳႤႳ());
            _MyImageList.TryAdd("Tools.ButtonItem_Rules_Click_3", My.Resources.Images.ႳႤႨ());
            _MyImageList.TryAdd("Tools.TopBar_ItemClick", My.Resources.Images.ႳႤႰ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Aggregate_Statistics_GroupNode_ClosedTradesTotalProfit", My.Resources.Images.ႳႤႭ());
            // Later keys call this same factory method too, so different names can end up with
            // images from one resource method. Whether they share one Image object depends on that
            // method.
            _MyImageList.TryAdd("Tools.LoadAggregateReportUI", My.Resources.Images.ႳႤႤ());
            _MyImageList.TryAdd("Tools.ButtonItem_Unnamed_Click", My.Resources.Images.ႳႤႠ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Statistics_Standard_AverageMPIndividualTrade_NamePrefix", My.Resources.Images.ႳႤႷ());
            _MyImageList.TryAdd("Tools.DataGridView_Click", My.Resources.Images.ႳႤႥ());
            _MyImageList.TryAdd("Tools.load_settings_timed_analyzer_Click", My.Resources.Images.ႳႤႼ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Aggregate_Statistics_GroupNode_Win_Lose_Percentage", My.Resources.Images.ႳႠႣ());
            _MyImageList.TryAdd("Tools.Value_Apri_Posizione_Personalizzata_Analisi_Trade_Click", My.Resources.Images.ႳႠႳ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Statistics_Standard_NumberOfOrderSent_NamePrefix", My.Resources.Images.ႳႠႨ());
            _MyImageList.TryAdd("contextMenu_analyze.MenuItemTag_AnalyzeSignals_Click", My.Resources.Images.ႳႠႰ());
            _MyImageList.TryAdd("Tools.ChangeFilter", My.Resources.Images.ႳႠႭ());
            // The factory method is the one used for Tools.LoadAggregateReportUI, so both keys
            // draw their image from the same resource method.
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Statistics_Standard_AverageProfitIndIndividualTrade_NamePrefix", My.Resources.Images.ႳႤႤ());
            // This reuses the factory method of Tools.ButtonItem_Unnamed_Click.
            _MyImageList.TryAdd("contextMenu_analyze.MenuItemTag_Click_2", My.Resources.Images.ႳႤႠ());
            _MyImageList.TryAdd("TabGraphControlability", My.Resources.Images.ႳႠႤ());
            _MyImageList.TryAdd("Tools.Font_reducing_CheckedChanged", My.Resources.Images.ႳႠႠ());
            _MyImageList.TryAdd("Tools.DefaultValuesProperties_2", My.Resources.Images.ႳႠႷ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_AdvancedData_GroupNode_Plot_Equity_Related_Info", My.Resources.Images.ႳႠႥ());
            _MyImageList.TryAdd("Tools.ButtonItem_Click_2", My.Resources.Images.ႳႠႼ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Trade_Lenght_Comparsion_GroupNode_PLTradesOpenedToday", My.Resources.Images.ႳႷႣ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Statistics_Standard_DateTimeTradeCommenced_NamePrefix", My.Resources.Images.ႳႭႼ());
            _MyImageList.TryAdd("contextMenu_analyze.MenuItemTag_Click_3", My.Resources.Images.ႳႤႣ());
            _MyImageList.TryAdd("Tools.load_settings_files_to_be_compared_Click", My.Resources.Images.ႭႰ());
            _MyImageList.TryAdd("Tools.ButtonItem_analyze_portfolio_compressedfile_Click", My.Resources.Images.ႳႷႳ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Statistics_Standard_NumberOfTrades_NamePrefix", My.Resources.Images.ႭႼ());
            _MyImageList.TryAdd("controller.MyObjectListView_FormatCell", My.Resources.Images.ႠႣ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Aggregate_Statistics_GroupNode_AverageWinTrading", My.Resources.Images.ႭႭ());
            _MyImageList.TryAdd("Tools.ButtonItem_Save_Graph_Report_Click", My.Resources.Images.ႠႳ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Aggregate_Statistics_GroupNode_Largest_TradingLoss", My.Resources.Images.ႠႨ());
            _MyImageList.TryAdd("Tools.ButtonItem_ImportReports_Click", My.Resources.Images.ႠႰ());
            _MyImageList.TryAdd("Tools.Best_In_Text_Folder_Click", My.Resources.Images.ႥႣ());
            _MyImageList.TryAdd("Tools.ButtonItem_HTML_Btn_Click", My.Resources.Images.ႠႥ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Aggregate_Statistics_GroupNode_Largest_ModelWhole", My.Resources.Images.ႠႭ());
            _MyImageList.TryAdd("Tools.ButtonItem_Find_Saved_Settings_on_disk_Click", My.Resources.Images.ႠႤ());
            _MyImageList.TryAdd("Tools.ButtonItem_AnalizzaColonne_Click", My.Resources.Images.ႠႠ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Aggregate_Statistics_GroupNode_ModelTimeWhole", My.Resources.Images.ႠႷ());
            // This reuses the factory method of Tools.ButtonItem_AnalizzaColonne_Click. The next
            // entries pair up the same way with earlier ones: this group with
            // Tools.ButtonItem_HTML_Btn_Click, TabGraphControlability_2 with
            // Tools.Best_In_Text_Folder_Click, and the last two with the two keys directly above
            // them.
            _MyImageList.TryAdd("Tools.ButtonItem_lookup_winning_Click", My.Resources.Images.ႠႠ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_AdvancedData_GroupNode_Time_Analysis_Info", My.Resources.Images.ႠႥ());
            _MyImageList.TryAdd("TabGraphControlability_2", My.Resources.Images.ႥႣ());
            _MyImageList.TryAdd("Tools.load_settings_trade_analyzer_Click", My.Resources.Images.ႥႳ());
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Statistics_Standard_AverageTimeBars_NamePrefix", My.Resources.Images.ႥႨ());
            // This uses the same factory method as the IMAGES_RESOURCES. key for the MostLosing
            // strategy group node earlier in the list.
            _MyImageList.TryAdd("Tools.DataGridView_Click_2", My.Resources.Images.ႳႳႠ());
            _MyImageList.TryAdd("Tools.ButtonItem_HTML_Btn_Click_2", My.Resources.Images.ႥႳ());
            // This is the last entry. When the constructor returns, the table is complete, and
            // only then does getInstance store the manager in __Instance and return it.
            _MyImageList.TryAdd("IMAGES_RESOURCES.MyDataGridViewItem_Profit_Factor_Details_Filter_Value", My.Resources.Images.ႥႨ());
        }
    }
}

/*
 * Declares the operations a watchlist exposes: saving and loading its data as an untyped object,
 * symbol lists, indicator lists, templates and column layouts, editing rows, applying one setting
 * across the grid, and opening alerts, correlation and beta tools.
 */
using System.Windows.Forms;
using DataFeed;
using lorreRia;

namespace dalmeRel
{
    public interface IWatchlist
    {
        bool QuerySaveChanges();
        void LoadData(object watchlistData);
        object GetData();

        // Symbol lists
        void LoadSymbolList();
        /// <summary>
        /// This overload takes a list to load directly, unlike the parameterless one.
        /// </summary>
        void LoadSymbolList(DataFeed.ChartSelectionList lista, bool showErrors = true);
        void SaveSymbolList();

        // Indicators
        void LoadIndicatorsList();
        void SaveIndicatorsList();
        /// <summary>
        /// Failure text comes back through errorMessage alongside the bool result.
        /// </summary>
        bool LoadTemplate(string fileName, out string errorMessage, bool showErrors = true);
        void SaveTemplate();
        void ClearGrid();
        void SetChartGroup();
        void RemoveChartGroup();
        bool CreateChartFromSelection();
        /// <summary>
        /// The added row is returned as a plain object.
        /// </summary>
        object AddSingleSymbol(DataFeed.ChartSelection chartSelection, string userNotes = "");
        object GetSelectedRow();
        void AddPortfolioSymbols();
        void AddSymbols();
        void RemoveSelectedSymbols();
        int GetRowsCount();
        void ChooseColumns();
        void LoadColumnLayout();
        void SaveColumnLayout();
        void SetAllTimeframe(DataFeed.Periodicity periodicity, int interval);
        void SetAllBarsCount(int value);
        void SetAllRangeBarsPercent(double value);
        void SetAllRangeBarsPercentAuto();
        void SetAllHighlightSetting(bool enable);
        void ClearOrders(object sender, bool askConfirm = true, bool onlySelectedRows = false);
        void AddIndicator(DataManagerScriptedIndicator Indicator, bool addColumns = true);
        void AddAlert();
        /// <summary>
        /// This overload takes an existing alert as its source.
        /// </summary>
        void AddAlert(DataManagerAlert srcAlert);
        void OpenCorrelation();
        void CalculateBeta();
    }
}

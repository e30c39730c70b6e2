/*
 * Builds the column definitions for the watchlist grid as GenericColumnTag objects, and on first
 * use fills the shared static columnTitles map with one title per ColumnId. BuildColumns fills
 * columnTitles only while it is still empty, so its 51 entries are added once and kept for later
 * calls. It then creates a list of 35 base column tags and appends the remaining columns in a set
 * order. Two of those appended columns are added only when ControlHelpers.HasPermission returns
 * true for their arguments. The result therefore holds 49, 50 or 51 columns, while columnTitles
 * has a title for all 51 ColumnId values whichever columns are returned.
 */
using System;
using System.Collections.Generic;
using calneVo;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Support;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist
    {
        /// <summary>
        /// Every call returns a newly allocated list of newly created tags, so a caller can add,
        /// remove or reorder entries without affecting another caller's list. The method works in
        /// three steps: fill columnTitles if it is empty, build the base list with a collection
        /// initializer, then call Add for each remaining column. The title fill runs once, but the
        /// permission checks run on every call, so two calls can return different column sets from
        /// the same titles map. The list order is exactly the order the tags are written below.
        /// </summary>
        private static List<GenericColumnTag> BuildColumns()
        {
            // The Count < 1 guard makes the fill a one-time step. The first call finds the map
            // empty and adds every title. A later call finds Count at 51 and goes straight to
            // building the list, so no ColumnId is added a second time. The guard tests only for
            // emptiness: if other code had already put even one entry into columnTitles, none of
            // these titles would be added.
            if (columnTitles.Count < 1)
            {
                // Titles are keyed by ColumnId rather than by position, so the map is filled in
                // its own order. Icon comes first here, as it does in the column list, but the two
                // orders differ from the next entry onward. Each value is the return of a decode
                // call made during the first fill, so the text exists only after
                // SettingsForm.DecodeString has run with these arguments.
                columnTitles.Add(ColumnId.Icon, SettingsForm.DecodeString(124039632, 1L, 1));
                // Description starts hidden in the column list but still gets its title here;
                // visibility plays no part in which titles are added.
                columnTitles.Add(ColumnId.Description, SettingsForm.DecodeString(124039657, 10L, 3));
                columnTitles.Add(ColumnId.Exchange, SettingsForm.DecodeString(124039648, 3L, 3));
                columnTitles.Add(ColumnId.Market, SettingsForm.DecodeString(124039668, 14L, 0));
                // Symbol is the fifth title added but the second entry in the list built below.
                // The two sequences are independent, because nothing in this method reads
                // columnTitles back or matches it by position.
                columnTitles.Add(ColumnId.Symbol, SettingsForm.DecodeString(124039567, 15L, 0));
                columnTitles.Add(ColumnId.Currency, SettingsForm.DecodeString(124039553, 5L, 5));
                columnTitles.Add(ColumnId.Bid, SettingsForm.DecodeString(124039575, 15L, 8));
                columnTitles.Add(ColumnId.BidSize, SettingsForm.DecodeString(124039574, 2L, 3));
                columnTitles.Add(ColumnId.Ask, SettingsForm.DecodeString(124039598, 6L, 0));
                columnTitles.Add(ColumnId.AskSize, SettingsForm.DecodeString(124039596, 12L, 8));
                columnTitles.Add(ColumnId.Last, SettingsForm.DecodeString(124039612, 7L, 5));
                columnTitles.Add(ColumnId.LastSize, SettingsForm.DecodeString(124039605, 3L, 3));
                columnTitles.Add(ColumnId.Volume, SettingsForm.DecodeString(124039749, 0L, 2));
                columnTitles.Add(ColumnId.Change, SettingsForm.DecodeString(124039765, 6L, 1));
                columnTitles.Add(ColumnId.ChangePercent, SettingsForm.DecodeString(124039786, 11L, 1));
                columnTitles.Add(ColumnId.PositionValue, SettingsForm.DecodeString(124039804, 10L, 0));
                columnTitles.Add(ColumnId.Notes, SettingsForm.DecodeString(124039796, 14L, 6));
                columnTitles.Add(ColumnId.LastTime, SettingsForm.DecodeString(124039690, 8L, 0));
                columnTitles.Add(ColumnId.Status, SettingsForm.DecodeString(124039709, 3L, 3));
                // MicroChart is titled here whatever its IsVisible setting. In the list it uses
                // GridMicroChartEditControl as both its EditorType and its RenderType.
                columnTitles.Add(ColumnId.MicroChart, SettingsForm.DecodeString(124039722, 0L, 7));
                columnTitles.Add(ColumnId.Open, SettingsForm.DecodeString(124039718, 1L, 3));
                columnTitles.Add(ColumnId.High, SettingsForm.DecodeString(124039737, 7L, 5));
                columnTitles.Add(ColumnId.Low, SettingsForm.DecodeString(124039731, 5L, 7));
                columnTitles.Add(ColumnId.Close, SettingsForm.DecodeString(124039887, 3L, 1));
                columnTitles.Add(ColumnId.PreviousClose, SettingsForm.DecodeString(124039872, 4L, 3));
                columnTitles.Add(ColumnId.Sector, SettingsForm.DecodeString(124039889, 11L, 5));
                columnTitles.Add(ColumnId.Industry, SettingsForm.DecodeString(124039917, 7L, 2));
                columnTitles.Add(ColumnId.MarketValue, SettingsForm.DecodeString(124039908, 11L, 0));
                columnTitles.Add(ColumnId.UnrealizedProfitLoss, SettingsForm.DecodeString(124039932, 2L, 6));
                columnTitles.Add(ColumnId.RealizedProfitLoss, SettingsForm.DecodeString(124039821, 5L, 3));
                columnTitles.Add(ColumnId.Position, SettingsForm.DecodeString(124039831, 11L, 0));
                columnTitles.Add(ColumnId.AveragePrice, SettingsForm.DecodeString(124039866, 5L, 6));
                columnTitles.Add(ColumnId.Commission, SettingsForm.DecodeString(124039866, 14L, 8));
                columnTitles.Add(ColumnId.Signal, SettingsForm.DecodeString(124040002, 1L, 5));
                // From TargetPrice on, titles come from
                // frmDataManagerIndicatorParameters2.DecryptString. Its arguments are in a
                // different order from SettingsForm.DecodeString: the small number comes first and
                // the large one second. TargetPrice gets its title even when the permission check
                // further down leaves its column out, so the map can hold a title for a column the
                // caller never receives.
                columnTitles.Add(ColumnId.TargetPrice, frmDataManagerIndicatorParameters2.DecryptString(13, 1661188494, 7));
                columnTitles.Add(ColumnId.Scalping, frmDataManagerIndicatorParameters2.DecryptString(13, 1661188510, 6));
                columnTitles.Add(ColumnId.MoneyManagement, frmDataManagerIndicatorParameters2.DecryptString(14, 1661188520, 5));
                columnTitles.Add(ColumnId.Scanner, frmDataManagerIndicatorParameters2.DecryptString(9, 1661188547, 3));
                columnTitles.Add(ColumnId.Correlation, frmDataManagerIndicatorParameters2.DecryptString(15, 1661188582, 7));
                columnTitles.Add(ColumnId.Risk, frmDataManagerIndicatorParameters2.DecryptString(14, 1661188099, 3));
                columnTitles.Add(ColumnId.Fundamentals, frmDataManagerIndicatorParameters2.DecryptString(15, 1661188135, 8));
                columnTitles.Add(ColumnId.Source, frmDataManagerIndicatorParameters2.DecryptString(14, 1661188180, 0));
                // BidAskVolume is also titled unconditionally, although its column is appended
                // only after the second HasPermission check returns true.
                columnTitles.Add(ColumnId.BidAskVolume, frmDataManagerIndicatorParameters2.DecryptString(5, 1661188195, 0));
                columnTitles.Add(ColumnId.MarketPressure, frmDataManagerIndicatorParameters2.DecryptString(4, 1661188221, 3));
                columnTitles.Add(ColumnId.LastVolumeDirection, frmDataManagerIndicatorParameters2.DecryptString(6, 1661188239, 7));
                columnTitles.Add(ColumnId.Volatility, frmDataManagerIndicatorParameters2.DecryptString(4, 1661188263, 7));
                columnTitles.Add(ColumnId.Beta, frmDataManagerIndicatorParameters2.DecryptString(8, 1661188264, 7));
                columnTitles.Add(ColumnId.AverageVolume, frmDataManagerIndicatorParameters2.DecryptString(11, 1661188285, 0));
                columnTitles.Add(ColumnId.Spread, frmDataManagerIndicatorParameters2.DecryptString(5, 1661188298, 2));
                // Quantity's title is added near the end of the map, while its column sits seventh
                // in the base list and starts hidden.
                columnTitles.Add(ColumnId.Quantity, frmDataManagerIndicatorParameters2.DecryptString(14, 1661188335, 4));
                // OrScanner is the last title and brings the map to 51 entries. That is one for
                // each ColumnId the method can put in the list, including both
                // permission-dependent columns. Each ColumnId appears exactly once in this block.
                columnTitles.Add(ColumnId.OrScanner, frmDataManagerIndicatorParameters2.DecryptString(1, 1661189895, 6));
            }

            // The base list holds 35 tags in the order written. Icon and Symbol come first and are
            // the only two marked Frozen, so all frozen columns sit at the front. Nineteen tags,
            // from Description and Exchange through Signal, set IsVisible = false. Six set
            // ReadOnly = false: Symbol with a GridTextBoxXEditControl editor, Quantity, Bid, Ask
            // and Last with beeGridDoubleInputEditControl, and Notes with no EditorType. Bid, Ask
            // and Last also share PriceGridCell, PriceGridCellAutoInvalidate false and MinWidth
            // 100. PositionValue, MarketValue, UnrealizedProfitLoss and RealizedProfitLoss use
            // CurrencyGridCell.
            List<GenericColumnTag> columns = new List<GenericColumnTag>
            {
                new GenericColumnTag
                {
                    // Icon is the only column whose HeaderText comes from
                    // SettingsForm.DecodeString instead of a Resources.DataManagerUI2
                    // LocalizedText call, and it has no Tooltip. AutoSize is off and MinWidth
                    // equals Width, which leaves no room below its starting width of 24.
                    AutoSize = false,
                    HeaderText = SettingsForm.DecodeString(124039473, 8L, 3),
                    Nome = frmDataManagerIndicatorParameters2.DecryptString(12, 1661189902, 4),
                    Alignment = Alignment.MiddleLeft,
                    columnID = ColumnId.Icon,
                    Frozen = true,
                    Filter = false,
                    Width = 24,
                    MinWidth = 24
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText40(),
                    Nome = Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 1, 1935498332),
                    Alignment = Alignment.MiddleLeft,
                    columnID = ColumnId.Symbol,
                    Frozen = true,
                    Filter = false,
                    ReadOnly = false,
                    EditorType = typeof(GridTextBoxXEditControl),
                    Tooltip = Resources.DataManagerUI2.LocalizedText73()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText66(),
                    Nome = Resources.DataManager.DecodeString(1, 94397793, 7),
                    Alignment = Alignment.MiddleLeft,
                    columnID = ColumnId.Description,
                    Frozen = false,
                    Filter = false,
                    IsVisible = false,
                    Tooltip = Resources.DataManagerUI2.LocalizedText109()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText32(),
                    Nome = SettingsForm.DecodeString(124040022, 12L, 7),
                    Alignment = Alignment.MiddleLeft,
                    columnID = ColumnId.Exchange,
                    Frozen = false,
                    Filter = false,
                    IsVisible = false,
                    Tooltip = Resources.DataManagerUI2.LocalizedText95()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText64(),
                    Nome = frmDataManagerIndicatorParameters2.DecryptString(7, 1661189908, 6),
                    Alignment = Alignment.MiddleLeft,
                    columnID = ColumnId.Market,
                    Frozen = false,
                    Filter = false,
                    Tooltip = Resources.DataManagerUI2.LocalizedText107()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText33(),
                    Nome = frmDataManagerIndicatorParameters2.DecryptString(1, 1661189912, 3),
                    Alignment = Alignment.MiddleLeft,
                    columnID = ColumnId.Currency,
                    Frozen = false,
                    Filter = false,
                    ReadOnly = true,
                    Tooltip = Resources.DataManagerUI2.LocalizedText96()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText34(),
                    Nome = Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(Resources.frmWatchlistLoadFromPortfolio), 5, 1935498321),
                    Alignment = Alignment.MiddleRight,
                    columnID = ColumnId.Quantity,
                    Frozen = false,
                    Filter = false,
                    ReadOnly = false,
                    Tooltip = Resources.DataManagerUI2.LocalizedText97(),
                    EditorType = typeof(beeGridDoubleInputEditControl),
                    IsVisible = false
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText22(),
                    Nome = SettingsForm.DecodeString(124040040, 10L, 2),
                    Alignment = Alignment.MiddleRight,
                    columnID = ColumnId.Bid,
                    Frozen = false,
                    Filter = false,
                    CellType = typeof(PriceGridCell),
                    ReadOnly = false,
                    EditorType = typeof(beeGridDoubleInputEditControl),
                    PriceGridCellAutoInvalidate = false,
                    MinWidth = 100
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText24(),
                    Nome = Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 4, 1935498364),
                    Alignment = Alignment.MiddleRight,
                    columnID = ColumnId.BidSize,
                    Frozen = false,
                    Filter = false,
                    MinWidth = 70
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText18(),
                    Nome = Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(ApplyState), 2, 1935498356),
                    Alignment = Alignment.MiddleRight,
                    columnID = ColumnId.Ask,
                    Frozen = false,
                    Filter = false,
                    CellType = typeof(PriceGridCell),
                    ReadOnly = false,
                    EditorType = typeof(beeGridDoubleInputEditControl),
                    PriceGridCellAutoInvalidate = false,
                    MinWidth = 100
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText19(),
                    Nome = SettingsForm.DecodeString(124040032, 8L, 0),
                    Alignment = Alignment.MiddleRight,
                    columnID = ColumnId.AskSize,
                    Frozen = false,
                    Filter = false,
                    MinWidth = 70
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText114(),
                    Nome = SettingsForm.DecodeString(124040058, 0L, 0),
                    Alignment = Alignment.MiddleRight,
                    columnID = ColumnId.Last,
                    Frozen = false,
                    Filter = false,
                    CellType = typeof(PriceGridCell),
                    ReadOnly = false,
                    EditorType = typeof(beeGridDoubleInputEditControl),
                    PriceGridCellAutoInvalidate = false,
                    MinWidth = 100,
                    Tooltip = Resources.DataManagerUI2.LocalizedText100()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText68(),
                    Nome = Resources.DataManager.DecodeString(8, 94397779, 10),
                    Alignment = Alignment.MiddleRight,
                    columnID = ColumnId.LastSize,
                    Frozen = false,
                    Filter = false,
                    MinWidth = 70,
                    Tooltip = Resources.DataManagerUI2.LocalizedText111()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText71(),
                    Nome = SettingsForm.DecodeString(124040049, 7L, 2),
                    Alignment = Alignment.MiddleRight,
                    columnID = ColumnId.Volume,
                    Frozen = false,
                    Filter = false,
                    MinWidth = 70,
                    Tooltip = Resources.DataManagerUI2.LocalizedText94()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText20(),
                    Nome = frmDataManagerIndicatorParameters2.DecryptString(8, 1661189928, 4),
                    Alignment = Alignment.MiddleRight,
                    columnID = ColumnId.Change,
                    Frozen = false,
                    Filter = false,
                    Tooltip = Resources.DataManagerUI2.LocalizedText82()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText44(),
                    Nome = frmDataManagerIndicatorParameters2.DecryptString(13, 1661189942, 1),
                    Alignment = Alignment.MiddleRight,
                    columnID = ColumnId.ChangePercent,
                    Frozen = false,
                    Filter = false,
                    Tooltip = Resources.DataManagerUI2.LocalizedText77()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText43(),
                    Nome = frmDataManagerIndicatorParameters2.DecryptString(8, 1661189951, 5),
                    Alignment = Alignment.MiddleRight,
                    columnID = ColumnId.PositionValue,
                    Frozen = false,
                    Filter = false,
                    CellType = typeof(CurrencyGridCell),
                    IsVisible = false,
                    Tooltip = Resources.DataManagerUI2.LocalizedText76()
                },
                new GenericColumnTag
                {
                    AutoSize = false,
                    HeaderText = Resources.DataManagerUI2.LocalizedText41(),
                    Nome = Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 3, 1935498347),
                    Alignment = Alignment.MiddleLeft,
                    columnID = ColumnId.Notes,
                    Frozen = false,
                    Filter = false,
                    ReadOnly = false,
                    Width = 60,
                    MinWidth = 16,
                    Tooltip = Resources.DataManagerUI2.LocalizedText74()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText67(),
                    Nome = frmDataManagerIndicatorParameters2.DecryptString(0, 1661189966, 1),
                    Alignment = Alignment.MiddleLeft,
                    columnID = ColumnId.LastTime,
                    Frozen = false,
                    Filter = false,
                    ReadOnly = true,
                    Tooltip = Resources.DataManagerUI2.LocalizedText110()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText21(),
                    Nome = Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 1, 1935498337),
                    Alignment = Alignment.MiddleLeft,
                    columnID = ColumnId.Status,
                    Frozen = false,
                    Filter = false,
                    ReadOnly = true,
                    Tooltip = Resources.DataManagerUI2.LocalizedText83()
                },
                new GenericColumnTag
                {
                    AutoSize = false,
                    HeaderText = Resources.DataManagerUI2.LocalizedText27(),
                    Nome = Resources.DataManager.DecodeString(4, 94397777, 15),
                    Alignment = Alignment.MiddleLeft,
                    columnID = ColumnId.MicroChart,
                    Frozen = false,
                    Filter = false,
                    Width = 100,
                    MinWidth = 16,
                    EditorType = typeof(GridMicroChartEditControl),
                    RenderType = typeof(GridMicroChartEditControl),
                    IsVisible = false,
                    Tooltip = Resources.DataManagerUI2.LocalizedText91()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText63(),
                    Nome = Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 5, 1935498265),
                    Alignment = Alignment.MiddleRight,
                    columnID = ColumnId.Open,
                    Frozen = false,
                    Filter = false,
                    IsVisible = false,
                    Tooltip = Resources.DataManagerUI2.LocalizedText106()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText59(),
                    Nome = Resources.DataManager.DecodeString(0, 94397773, 14),
                    Alignment = Alignment.MiddleLeft,
                    columnID = ColumnId.High,
                    Frozen = false,
                    Filter = false,
                    IsVisible = false,
                    Tooltip = Resources.DataManagerUI2.LocalizedText80()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText39(),
                    Nome = SettingsForm.DecodeString(124039937, 7L, 0),
                    Alignment = Alignment.MiddleLeft,
                    columnID = ColumnId.Low,
                    Frozen = false,
                    Filter = false,
                    IsVisible = false,
                    Tooltip = Resources.DataManagerUI2.LocalizedText72()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText26(),
                    Nome = frmDataManagerIndicatorParameters2.DecryptString(13, 1661189971, 0),
                    Alignment = Alignment.MiddleLeft,
                    columnID = ColumnId.Close,
                    Frozen = false,
                    Filter = false,
                    IsVisible = false,
                    Tooltip = Resources.DataManagerUI2.LocalizedText90()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText31(),
                    Nome = Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(ApplyState), 3, 1935498262),
                    Alignment = Alignment.MiddleLeft,
                    columnID = ColumnId.PreviousClose,
                    Frozen = false,
                    Filter = false,
                    IsVisible = false,
                    Tooltip = Resources.DataManagerUI2.LocalizedText93()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText60(),
                    Nome = Resources.DataManager.DecodeString(7, 94397762, 14),
                    Alignment = Alignment.MiddleLeft,
                    columnID = ColumnId.Sector,
                    Frozen = false,
                    Filter = false,
                    IsVisible = false,
                    Tooltip = Resources.DataManagerUI2.LocalizedText81()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText36(),
                    Nome = SettingsForm.DecodeString(124039967, 15L, 4),
                    Alignment = Alignment.MiddleLeft,
                    columnID = ColumnId.Industry,
                    Frozen = false,
                    Filter = false,
                    IsVisible = false,
                    Tooltip = Resources.DataManagerUI2.LocalizedText99()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText65(),
                    Nome = frmDataManagerIndicatorParameters2.DecryptString(1, 1661189984, 6),
                    Alignment = Alignment.MiddleRight,
                    columnID = ColumnId.MarketValue,
                    Frozen = false,
                    Filter = false,
                    IsVisible = false,
                    CellType = typeof(CurrencyGridCell),
                    Tooltip = Resources.DataManagerUI2.LocalizedText108()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText62(),
                    Nome = Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(ChartRowState), 4, 1935498244),
                    Alignment = Alignment.MiddleRight,
                    columnID = ColumnId.UnrealizedProfitLoss,
                    Frozen = false,
                    Filter = false,
                    IsVisible = false,
                    CellType = typeof(CurrencyGridCell),
                    Tooltip = Resources.DataManagerUI2.LocalizedText105()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText69(),
                    Nome = Resources.DataManager.DecodeString(1, 94397875, 6),
                    Alignment = Alignment.MiddleRight,
                    columnID = ColumnId.RealizedProfitLoss,
                    Frozen = false,
                    Filter = false,
                    IsVisible = false,
                    CellType = typeof(CurrencyGridCell),
                    Tooltip = Resources.DataManagerUI2.LocalizedText112()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText70(),
                    Nome = SettingsForm.DecodeString(124039954, 2L, 2),
                    Alignment = Alignment.MiddleRight,
                    columnID = ColumnId.Position,
                    Frozen = false,
                    Filter = false,
                    IsVisible = false,
                    Tooltip = Resources.DataManagerUI2.LocalizedText113()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText42(),
                    Nome = frmDataManagerIndicatorParameters2.DecryptString(9, 1661189993, 2),
                    Alignment = Alignment.MiddleRight,
                    columnID = ColumnId.AveragePrice,
                    Frozen = false,
                    Filter = false,
                    IsVisible = false,
                    Tooltip = Resources.DataManagerUI2.LocalizedText75()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText37(),
                    Nome = Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 4, 1935498299),
                    Alignment = Alignment.MiddleRight,
                    columnID = ColumnId.Commission,
                    Frozen = false,
                    Filter = false,
                    IsVisible = false,
                    Tooltip = Resources.DataManagerUI2.LocalizedText102()
                },
                new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText35(),
                    Nome = Resources.DataManager.DecodeString(4, 94397859, 14),
                    Alignment = Alignment.MiddleRight,
                    columnID = ColumnId.Signal,
                    Frozen = false,
                    Filter = false,
                    IsVisible = false,
                    ReadOnly = true,
                    Tooltip = Resources.DataManagerUI2.LocalizedText98()
                }
            };

            // The TargetPrice column is added only when ControlHelpers.HasPermission returns true
            // for these arguments. Otherwise Scalping follows Signal directly. This check runs on
            // every call, unlike the one-time title fill, so a change in its result appears the
            // next time the columns are built. Whether TargetPrice is added also moves every later
            // column one position.
            if (ControlHelpers.HasPermission((UserPermissions)76, 'ò', 227))
            {
                // TargetPrice is the only appended column that sets ReadOnly = false, using a
                // beeGridDoubleInputEditControl editor. Its NumericFormat comes from a
                // SettingsForm.DecodeString call, not a literal.
                columns.Add(new GenericColumnTag
                {
                    AutoSize = true,
                    HeaderText = Resources.DataManagerUI2.LocalizedText58(),
                    Nome = Resources.DataManager.DecodeString(3, 94397847, 7),
                    Alignment = Alignment.MiddleRight,
                    columnID = ColumnId.TargetPrice,
                    Frozen = false,
                    Filter = false,
                    ReadOnly = false,
                    EditorType = typeof(beeGridDoubleInputEditControl),
                    NumericFormat = SettingsForm.DecodeString(124039996, 13L, 1),
                    Tooltip = Resources.DataManagerUI2.LocalizedText79()
                });
            }
            // Scalping is appended on every call with AutoSize off, Width 100 and MinWidth 16. It
            // is the only appended column that sets a RenderType, and it pairs that with ReadOnly
            // true and no EditorType.
            columns.Add(new GenericColumnTag
            {
                AutoSize = false,
                HeaderText = Resources.DataManagerUI2.LocalizedText45(),
                Nome = Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(ctlWatchlist.OnReloadIndicatorButtonDelegate), 8, 1935498301),
                Alignment = Alignment.MiddleRight,
                columnID = ColumnId.Scalping,
                Frozen = false,
                Filter = false,
                Width = 100,
                MinWidth = 16,
                ReadOnly = true,
                // CellRenderer is in no file: the part's one cell render control is GridCellEditor.
                RenderType = typeof(GridCellEditor),
                Tooltip = Resources.DataManagerUI2.LocalizedText78()
            });
            // MoneyManagement, Scanner, Correlation, Risk and Fundamentals are built alike:
            // AutoSize, MiddleRight, ReadOnly true, and no cell, editor or width settings. They
            // differ only in ColumnId, header, Nome and tooltip. Each one's header and tooltip use
            // consecutive LocalizedText numbers, for example 54 and 55 here.
            columns.Add(new GenericColumnTag
            {
                AutoSize = true,
                HeaderText = Resources.DataManagerUI2.LocalizedText54(),
                Nome = Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(EditState), 8, 1935498281),
                Alignment = Alignment.MiddleRight,
                columnID = ColumnId.MoneyManagement,
                Frozen = false,
                Filter = false,
                ReadOnly = true,
                Tooltip = Resources.DataManagerUI2.LocalizedText55()
            });
            // Scanner and the OrScanner column at the end are separate ColumnId values, each with
            // its own title and its own tag, so editing one tag leaves the other unchanged.
            columns.Add(new GenericColumnTag
            {
                AutoSize = true,
                HeaderText = Resources.DataManagerUI2.LocalizedText50(),
                Nome = SettingsForm.DecodeString(124039987, 15L, 8),
                Alignment = Alignment.MiddleRight,
                columnID = ColumnId.Scanner,
                Frozen = false,
                Filter = false,
                ReadOnly = true,
                Tooltip = Resources.DataManagerUI2.LocalizedText51()
            });
            // Correlation sits between Scanner and Risk and, like its neighbours, is read-only
            // with no EditorType.
            columns.Add(new GenericColumnTag
            {
                AutoSize = true,
                HeaderText = Resources.DataManagerUI2.LocalizedText52(),
                Nome = Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(Resources.CommonWatchlistScanner), 5, 1935498448),
                Alignment = Alignment.MiddleRight,
                columnID = ColumnId.Correlation,
                Frozen = false,
                Filter = false,
                ReadOnly = true,
                Tooltip = Resources.DataManagerUI2.LocalizedText53()
            });
            columns.Add(new GenericColumnTag
            {
                AutoSize = true,
                HeaderText = Resources.DataManagerUI2.LocalizedText46(),
                Nome = SettingsForm.DecodeString(124040133, 9L, 3),
                Alignment = Alignment.MiddleRight,
                columnID = ColumnId.Risk,
                Frozen = false,
                Filter = false,
                ReadOnly = true,
                Tooltip = Resources.DataManagerUI2.LocalizedText47()
            });
            columns.Add(new GenericColumnTag
            {
                AutoSize = true,
                HeaderText = Resources.DataManagerUI2.LocalizedText48(),
                Nome = Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(SettingsForm), 1, 1935498489),
                Alignment = Alignment.MiddleRight,
                columnID = ColumnId.Fundamentals,
                Frozen = false,
                Filter = false,
                ReadOnly = true,
                Tooltip = Resources.DataManagerUI2.LocalizedText49()
            });
            // Source is MiddleLeft, which breaks the run of right-aligned columns above it.
            // OrScanner is the only other left-aligned column among those appended after the base
            // list.
            columns.Add(new GenericColumnTag
            {
                AutoSize = true,
                HeaderText = Resources.DataManagerUI2.LocalizedText56(),
                Nome = SettingsForm.DecodeString(124040173, 11L, 0),
                Alignment = Alignment.MiddleLeft,
                columnID = ColumnId.Source,
                Frozen = false,
                Filter = false,
                ReadOnly = true,
                Tooltip = Resources.DataManagerUI2.LocalizedText57()
            });
            // BidAskVolume is the second permission-gated column, checked with its own arguments
            // independently of TargetPrice, so a caller can get either, both or neither. Without
            // it, MarketPressure follows Source directly. For example, the 35 base tags plus 14
            // unconditional appends give 49 columns, and each check that returns true adds one, up
            // to 51.
            if (ControlHelpers.HasPermission((UserPermissions)85, '̄', 789))
            {
                // BidAskVolume, MarketPressure and LastVolumeDirection form a block of read-only
                // columns with AutoSize off, their own CellType and a MinWidth of 50. The first
                // two are 120 wide.
                columns.Add(new GenericColumnTag
                {
                    AutoSize = false,
                    HeaderText = Resources.DataManagerUI2.LocalizedText23(),
                    Nome = Resources.DataManager.DecodeString(0, 94397828, 6),
                    Alignment = Alignment.MiddleRight,
                    columnID = ColumnId.BidAskVolume,
                    Frozen = false,
                    Filter = false,
                    Width = 120,
                    MinWidth = 50,
                    ReadOnly = true,
                    CellType = typeof(BidAskVolumeCell),
                    Tooltip = Resources.DataManagerUI2.LocalizedText87()
                });
            }
            // MarketPressure is appended on every call, so it is present even when BidAskVolume,
            // just before it, is left out.
            columns.Add(new GenericColumnTag
            {
                AutoSize = false,
                HeaderText = Resources.DataManagerUI2.LocalizedText38(),
                Nome = Resources.DataManager.DecodeString(5, 94397938, 1),
                Alignment = Alignment.MiddleRight,
                columnID = ColumnId.MarketPressure,
                Frozen = false,
                Filter = false,
                Width = 120,
                MinWidth = 50,
                ReadOnly = true,
                CellType = typeof(MarketPressureCell),
                Tooltip = Resources.DataManagerUI2.LocalizedText103()
            });
            // LastVolumeDirection is narrower than the two columns before it, at 70 against 120,
            // with the same MinWidth of 50. That leaves a range of 20 below its starting width,
            // against 70 for the other two.
            columns.Add(new GenericColumnTag
            {
                AutoSize = false,
                HeaderText = Resources.DataManagerUI2.LocalizedText115(),
                Nome = Resources.DataManager.DecodeString(4, 94397920, 10),
                Alignment = Alignment.MiddleRight,
                columnID = ColumnId.LastVolumeDirection,
                Frozen = false,
                Filter = false,
                Width = 70,
                MinWidth = 50,
                ReadOnly = true,
                CellType = typeof(LastVolumeDirectionCell),
                Tooltip = Resources.DataManagerUI2.LocalizedText101()
            });
            // Volatility, Beta, AverageVolume and Spread each set a NumericFormat from a decode
            // call and a Width, keep AutoSize true, and leave ReadOnly and IsVisible at their
            // GenericColumnTag defaults. They are the last run of numeric columns before
            // OrScanner.
            columns.Add(new GenericColumnTag
            {
                AutoSize = true,
                HeaderText = Resources.DataManagerUI2.LocalizedText29(),
                Nome = Resources.DataManager.DecodeString(1, 94397903, 1),
                Alignment = Alignment.MiddleRight,
                columnID = ColumnId.Volatility,
                Frozen = false,
                Filter = false,
                NumericFormat = Resources.DataManager.DecodeString(5, 94397892, 6),
                Width = 50,
                Tooltip = Resources.DataManagerUI2.LocalizedText84()
            });
            // Beta and AverageVolume share Width 75, wider than Volatility's 50 and Spread's 60.
            columns.Add(new GenericColumnTag
            {
                AutoSize = true,
                HeaderText = Resources.DataManagerUI2.LocalizedText28(),
                Nome = Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(FormProcessor), 0, 1935498479),
                Alignment = Alignment.MiddleRight,
                columnID = ColumnId.Beta,
                Frozen = false,
                Filter = false,
                NumericFormat = Resources.DataManager.DecodeString(4, 94397893, 14),
                Width = 75,
                Tooltip = Resources.DataManagerUI2.LocalizedText92()
            });
            columns.Add(new GenericColumnTag
            {
                AutoSize = true,
                HeaderText = Resources.DataManagerUI2.LocalizedText30(),
                Nome = frmDataManagerIndicatorParameters2.DecryptString(2, 1661190008, 0),
                Alignment = Alignment.MiddleRight,
                columnID = ColumnId.AverageVolume,
                Frozen = false,
                Filter = false,
                NumericFormat = Resources.DataManager.DecodeString(3, 94397890, 14),
                Width = 75,
                Tooltip = Resources.DataManagerUI2.LocalizedText85()
            });
            // Spread takes its NumericFormat from SettingsForm.DecodeString, while Volatility,
            // Beta and AverageVolume take theirs from Resources.DataManager.DecodeString.
            columns.Add(new GenericColumnTag
            {
                AutoSize = true,
                HeaderText = Resources.DataManagerUI2.LocalizedText25(),
                Nome = SettingsForm.DecodeString(124040188, 15L, 2),
                Alignment = Alignment.MiddleRight,
                columnID = ColumnId.Spread,
                Frozen = false,
                Filter = false,
                NumericFormat = SettingsForm.DecodeString(124039989, 6L, 8),
                Width = 60,
                Tooltip = Resources.DataManagerUI2.LocalizedText89()
            });
            // OrScanner is appended unconditionally and after every other Add, so it is always the
            // final entry of the returned list. It is left-aligned and read-only, with Width 70
            // and MinWidth 30 while AutoSize stays true.
            columns.Add(new GenericColumnTag
            {
                AutoSize = true,
                HeaderText = Resources.DataManagerUI2.LocalizedText61(),
                Nome = Resources.DataManager.DecodeString(0, 94397497, 1),
                Alignment = Alignment.MiddleLeft,
                columnID = ColumnId.OrScanner,
                Frozen = false,
                Filter = false,
                Tooltip = Resources.DataManagerUI2.LocalizedText104(),
                Width = 70,
                MinWidth = 30,
                ReadOnly = true
            });
            // The caller receives 49 to 51 tags. Every tag sets Filter = false and has a columnID
            // that matches a title in columnTitles once the guarded block has run. This method
            // does not keep the list anywhere itself.
            return columns;
        }
    }
}

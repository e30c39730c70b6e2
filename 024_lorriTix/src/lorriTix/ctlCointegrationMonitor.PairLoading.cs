/*
 * Saves this monitor's state into a workspace record and loads saved symbol pairs back into it.
 * GetWorkspaceData builds one OverspreadScannerData from the current settings, the calculated
 * pairs, the distinct symbols and data feeds they use, the alert state of each pair, the order
 * settings of each symbol and each open spread view whose pair belongs to this monitor. LoadPairs
 * refills calculatedPairs, keyed by "first identifier->second identifier", and skips pairs that
 * are incomplete or already present. The two methods share the calculatedPairs dictionary, so
 * pairs loaded first are the ones a later snapshot stores.
 */
using calneVo;
using beeData;
using beeData.Entities;
using zalneBex;
using beeNetwork.SymbolManagerConnector.Common;
using beeNetwork.UserManager.Models.UserModel;
using lorriTix.Resources.Controls;
using lorriTix.RealMarket;
using beeUI.Attributes;
using DataFeed;
using DataFeed.cmx.Currency;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManagerConnector2.Entities;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using static lorriTix.Resources.Controls.ctlSpreadViewStatistical;

namespace lorriTix
{
    public partial class ctlCointegrationMonitor : ctlCointegrationResult
    {
        /// <summary>
        /// Any exception thrown while the snapshot is built is logged and turned into a null
        /// return, so callers must handle null instead of a partial record.
        /// </summary>
        public override OverspreadScannerData GetWorkspaceData()
        {
            OverspreadScannerData fn;
            try
            {
                fn = new OverspreadScannerData
                {
                    ID = ID,
                    columnLayout = GetColumnLayout(),
                    MinCointegrationValue = MinCointegrationValue,
                    ScorePeriods = ScorePeriods,
                    StatisticalPeriods = StatisticalPeriods,
                    Title = Title,
                    pairsList = new List<Tuple<ChartSelection, ChartSelection>>(calculatedPairs.Values),
                    isMonitor = true,
                    filters = m_filters,
                    alertsEnabled = HasAlertsActive()
                };
                #region datafeed
                // Collects each distinct ChartSelection in order of first appearance. For example,
                // pairs (A,B) and (B,C) give [A,B,C]. Pairs with a missing leg add nothing.
                var mxClasses = new List<ChartSelection>();
                foreach (var item in calculatedPairs)
                {
                    if (item.Value is null)
                        continue;
                    if (item.Value.Item1 is null)
                        continue;
                    if (item.Value.Item2 is null)
                        continue;
                    if (mxClasses.Contains(item.Value.Item1) is not true)
                        mxClasses.Add(item.Value.Item1);
                    if (mxClasses.Contains(item.Value.Item2) is not true)
                        mxClasses.Add(item.Value.Item2);
                    if (item.Value.Item1.SymbolSelection is not null)
                        fn.DataFeeds.Add(item.Value.Item1.SymbolSelection.DataFeed);
                    if (item.Value.Item2.SymbolSelection is not null)
                        fn.DataFeeds.Add(item.Value.Item2.SymbolSelection.DataFeed);
                }
                fn.symbols = mxClasses;
                // Cleared so that the alert lists hold only what the loop below gathers, whatever
                // the new object started with.
                fn.activeAlerts.Clear();
                fn.alertsPositions.Clear();
                #endregion
                fn.alertsSettings.Clear();
                if (Pairs is not null)
                    foreach (var mx in Pairs)
                    {
                        object id;
                        // Pairs without AssetsActions are left out entirely. Inactive pairs still
                        // have their position and settings stored, but only active ones go into
                        // activeAlerts.
                        if (mx is not null && mx.AssetsActions is not null)
                        {
                            id = mx.PairID;
                            if (mx.AssetsActions.Active is true)
                                fn.activeAlerts.Add(id as string);
                            fn.alertsPositions.Add(id as string, mx.AssetsActions.Data.CurrentPosition);
                            fn.alertsSettings.Add(id as string, mx.AssetsActions.Data);
                        }
                    }

                fn.ordersSettings.Clear();
                foreach (var item in SymbolSettings)
                {
                    if (item.Value is null)
                        continue;
                    object tid = item.Key;
                    // Removing the key before adding it means a repeated symbol key keeps the
                    // latest value instead of making Add fail.
                    if (fn.ordersSettings.ContainsKey(tid as string))
                        fn.ordersSettings.Remove(tid as string);
                    fn.ordersSettings.Add(tid as string, item.Value);
                    if (item.Value.OrdersSymbol is not null)
                        fn.DataFeeds.Add(item.Value.OrdersSymbol.DataFeed);
                }
                #region TradingPlatform

                // Scans every live spread view. A view is saved only if its pair is parented to
                // this monitor and has AssetA, Actions and AssetsActions, because all of them are
                // read when the view record is built.
                foreach (object mc in ctlSpreadViewControl.instances)
                {
                    if (mc is not ctlSpreadViewControl)
                        continue;
                    if (mc as ctlSpreadViewControl is null)
                        continue;
                    if ((mc as ctlSpreadViewControl).Pair is null)
                        continue;
                    if ((mc as ctlSpreadViewControl).Pair.Parent is null)
                        continue;
                    if ((mc as ctlSpreadViewControl).Pair.Parent != this)
                        continue;
                    if ((mc as ctlSpreadViewControl).Pair.AssetA is null) continue;
                    if ((mc as ctlSpreadViewControl).Pair.Actions is null) continue;
                    if ((mc as ctlSpreadViewControl).Pair.AssetsActions is null) continue;
                    // Only the AssetsActions data object is kept, with assetActions set to null.
                    // The leg symbols come from AssetA and Actions, and the weights come from the
                    // pair's two series ratios.
                    object win = new OverspreadViewData
                    {
                        ID = (mc as ctlSpreadViewControl).ID,
                        MinCointegrationValue = MinCointegrationValue,
                        ScorePeriods = ScorePeriods,
                        StatisticalPeriods = StatisticalPeriods,
                        symbol0 = (mc as ctlSpreadViewControl).Pair.AssetA.selection,
                        symbol1 = (mc as ctlSpreadViewControl).Pair.Actions.selection,
                        template = (mc as ctlSpreadViewControl).Template,
                        Title = (mc as ctlSpreadViewControl).Title,
                        type = (mc as ctlSpreadViewControl).ViewType,
                        Weight0 = (mc as ctlSpreadViewControl).Pair.Serie0Ratio,
                        Weight1 = (mc as ctlSpreadViewControl).Pair.Serie1Ratio,
                        assetActions = null,
                        assetActionsData = (mc as ctlSpreadViewControl).Pair.AssetsActions.Data
                    };
                    fn.charts.Add(win as OverspreadViewData);
                }
                #endregion TradingPlatform
            }
            catch (Exception ex)
            {
                // Setting fn to null throws away everything built so far. A failure in any section
                // therefore voids the whole snapshot.
                zalneBex.Logger.Overspread.Error(ex);
                fn = null;
            }
            return fn;
        }
        /// <summary>
        /// Returns true only if at least one new pair was added. A null list, an empty list, or a
        /// list in which every entry is skipped or already loaded returns false.
        /// </summary>
        public bool LoadPairs(List<Tuple<ChartSelection, ChartSelection>> list)
        {
            bool fn = false;
            if (list is null)
                return fn;
            // The dictionary is created lazily, so pairs can be loaded before anything else has
            // set it up.
            if (calculatedPairs is null)
                calculatedPairs = new ConcurrentDictionary<string, Tuple<ChartSelection, ChartSelection>>();
            foreach (var item in list)
            {
                if (item.Item1 is null)
                    continue;
                if (item.Item2 is null)
                    continue;
                if (item.Item1.SymbolSelection is null)
                    continue;
                if (item.Item2.SymbolSelection is null)
                    continue;
                // Direction matters. Identifiers X and Y give the key "X->Y", so the pair (Y,X) is
                // stored as a separate entry.
                var tPair = string.Join("->", item.Item1.SymbolSelection.Identifier, item.Item2.SymbolSelection.Identifier);
                // Pairs that are already loaded are kept unchanged. The update delegate of
                // AddOrUpdate runs only if the same key appears between this check and the add.
                if (calculatedPairs.ContainsKey(tPair))
                    continue;
                calculatedPairs.AddOrUpdate(tPair, item, (o, old) =>
                {
                    return item;
                });
                fn = true;
            }
            return fn;
        }
    }
}

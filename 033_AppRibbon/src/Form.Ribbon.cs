/*
 * Builds the ribbon's application-button menu: it creates a tools submenu, a workspace submenu, an
 * orders submenu and several standalone entries, and takes every label from resource accessor
 * methods. Each item's Enabled state is set once, from UserInfo.HasPermission checks made while
 * the menu is built. Each Click is wired either to a handler method on this form or to a method on
 * the shared ClickHandlers.Instance object. Finally, all top-level entries are appended to
 * appButton in a fixed order.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using calneVo;
using brameDor.Resources.Forms.Ribbon;
using DevComponents.DotNetBar;
using Application = System.Windows.Forms.Application;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Must run after appButton exists, because the method ends by appending to its SubItems;
        /// each call creates new items and appends them again rather than replacing earlier ones.
        /// </summary>
        private void BuildRibbonMenu()
        {
            // The tools submenu and its 21 entries are all created before any of them are added,
            // so the AddRange below sets their display order.
            var toolsMenu = new ButtonItem { Text = RibbonFile.ႼႣ() };
            var runItem = new ButtonItem { Text = RibbonFile.ႤႤႷ() };
            var startupItem = new ButtonItem { Text = RibbonFile.ႼႷ() };
            var chartLayoutItem = new ButtonItem { Text = RibbonFile.ႤႨႼ() };
            // BeginGroup makes DotNetBar draw a separator before this item, which starts a new
            // visual group within the submenu.
            var forwardBItem = new ButtonItem { Text = RibbonFile.ႼႰ(), BeginGroup = true };
            var forwardCItem = new ButtonItem { Text = RibbonFile.ႤႨႷ() };
            var forwardDItem = new ButtonItem { Text = RibbonFile.ႤႤႠ() };
            var forwardEItem = new ButtonItem { Text = RibbonFile.ႤႤႨ() };
            var resetItem = new ButtonItem { Text = RibbonFile.ႤႨႨ() };
            var forwardFItem = new ButtonItem { Text = RibbonFile.ႤႨႭ(), BeginGroup = true };
            var infoItem = new ButtonItem { Text = RibbonFile.ႤႨႥ() };
            var accountsItem = new ButtonItem { Text = RibbonFile.ႤႨႠ(), BeginGroup = true };
            var guardItem = new ButtonItem { Text = RibbonFile.ႤႨႰ(), BeginGroup = true };
            var timerItem = new ButtonItem { Text = RibbonFile.ႤႤႤ() };
            var checkedItem = new ButtonItem { Text = RibbonFile.ႼႼ(), BeginGroup = true };
            var datafeedItem = new ButtonItem { Text = RibbonFile.ႤႨႤ() };
            var calcItem = new ButtonItem { Text = RibbonFile.ႤႨႳ() };
            var signalItem = new ButtonItem { Text = RibbonFile.ႤႤႥ() };
            var volatilityItem = new ButtonItem { Text = RibbonFile.ႤႤႭ() };
            var layoutItem = new ButtonItem { Text = RibbonFile.ႤႤႳ() };
            var montecarloItem = new ButtonItem { Text = RibbonFile.ႤႨႣ() };
            var forwardGItem = new ButtonItem { Text = RibbonFile.ႤႤႣ(), BeginGroup = true };

            // The array order is the on-screen order, so each item marked BeginGroup starts a
            // group made of itself and the items after it up to the next marked item.
            toolsMenu.SubItems.AddRange(new BaseItem[]{
                runItem, startupItem, chartLayoutItem, forwardBItem, forwardCItem, forwardDItem, forwardEItem,
                resetItem, forwardFItem, infoItem, accountsItem, guardItem, timerItem, checkedItem,
                datafeedItem, calcItem, signalItem, volatilityItem, layoutItem, montecarloItem, forwardGItem
                });

            // Two items accept either of two permissions; for example, a user holding DataFeeds
            // but not Professional gets datafeedItem enabled while checkedItem stays disabled.
            checkedItem.Enabled = UserInfo.HasPermission(UserPermissions.Professional) || UserInfo.HasPermission(UserPermissions.Strategies);
            datafeedItem.Enabled = UserInfo.HasPermission(UserPermissions.Professional) || UserInfo.HasPermission(UserPermissions.DataFeeds);
            // Only accountsItem depends on Trading here; a Professional user without Trading still
            // sees it disabled.
            accountsItem.Enabled = UserInfo.HasPermission(UserPermissions.Trading);
            // Disabled items stay in the menu but cannot be clicked, and these flags are not
            // recomputed later in this method if permissions change.
            guardItem.Enabled = UserInfo.HasPermission(UserPermissions.Professional);
            layoutItem.Enabled = UserInfo.HasPermission(UserPermissions.Professional);
            calcItem.Enabled = UserInfo.HasPermission(UserPermissions.Professional);
            signalItem.Enabled = UserInfo.HasPermission(UserPermissions.Professional);
            volatilityItem.Enabled = UserInfo.HasPermission(UserPermissions.Professional);
            montecarloItem.Enabled = UserInfo.HasPermission(UserPermissions.Professional);
            timerItem.Enabled = UserInfo.HasPermission(UserPermissions.Professional);

            // Handlers are attached to every item, including disabled ones; a disabled item simply
            // does not raise Click until something enables it.
            runItem.Click += OnChartForwardRun;
            // Handlers taken from ClickHandlers.Instance are bound to that one object, so its
            // state is shared with the other menu entries that use it.
            startupItem.Click += ClickHandlers.Instance.RunStartupSequence;
            chartLayoutItem.Click += OnChartLayoutForwardRun;
            forwardBItem.Click += OnChartForwardB;
            forwardCItem.Click += OnChartForwardC;
            forwardDItem.Click += OnChartForwardD;
            forwardEItem.Click += OnChartForwardE;
            resetItem.Click += ClickHandlers.Instance.ResetApplicationState;
            forwardFItem.Click += OnChartForwardF;
            checkedItem.Click += OnPermissionCheckedRun;
            datafeedItem.Click += OnPermissionDatafeedRun;
            forwardGItem.Click += OnChartForwardG;
            accountsItem.Click += OnAccountsPermissionRun;
            guardItem.Click += OnPermissionGuardRun;
            layoutItem.Click += OnPermissionLayoutRun;
            calcItem.Click += OnPermissionCalcRun;
            volatilityItem.Click += ClickHandlers.Instance.ShowVolatilityCalculator;
            montecarloItem.Click += OnMontecarloToolOpen;
            timerItem.Click += OnPermissionTimerRun;
            signalItem.Click += OnPermissionSignalRun;

            // The workspace submenu follows the same pattern: create the items, add them in order,
            // set permissions, then attach handlers.
            var workspaceMenu = new ButtonItem { Text = RibbonFile.ႤႤႰ() };
            var loadWorkspaceItem = new ButtonItem { Text = RibbonFile.ႤႣႰ() };
            var forwardHItem = new ButtonItem { Text = RibbonFile.ႤႤႼ(), BeginGroup = true };
            var forwardIItem = new ButtonItem { Text = RibbonFile.ႤႣႳ() };
            var forwardJItem = new ButtonItem { Text = RibbonFile.ႤႣႨ() };
            var forwardKItem = new ButtonItem { Text = RibbonFile.ႤႣႷ() };
            var forwardLItem = new ButtonItem { Text = RibbonFile.ႤႣႭ() };
            var expertItem = new ButtonItem { Text = RibbonFile.ႤႣႥ(), BeginGroup = true };
            var appsItem = new ButtonItem { Text = RibbonFile.ႤႣႤ(), BeginGroup = true };
            var watchlistItem = new ButtonItem { Text = RibbonFile.ႤႣႣ() };
            var permissionsItem = new ButtonItem { Text = RibbonFile.ႤႣႠ() };

            // loadWorkspaceItem is listed first and has no BeginGroup, so it sits above the first
            // separator, which comes before forwardHItem.
            workspaceMenu.SubItems.AddRange(new BaseItem[]{
                loadWorkspaceItem, forwardHItem, forwardIItem, forwardJItem, forwardKItem,
                forwardLItem, expertItem, appsItem, watchlistItem, permissionsItem
                });

            // expertItem needs Trading, while the other three gated items here need Professional;
            // loadWorkspaceItem and the forward items are always enabled.
            expertItem.Enabled = UserInfo.HasPermission(UserPermissions.Trading);
            appsItem.Enabled = UserInfo.HasPermission(UserPermissions.Professional);
            watchlistItem.Enabled = UserInfo.HasPermission(UserPermissions.Professional);
            permissionsItem.Enabled = UserInfo.HasPermission(UserPermissions.Professional);

            // Workspace loading here and saving further down both use ClickHandlers.Instance, so
            // each works on that shared object.
            loadWorkspaceItem.Click += ClickHandlers.Instance.LoadWorkspaceFromFile;
            forwardHItem.Click += OnChartForwardH;
            forwardIItem.Click += OnChartForwardI;
            forwardJItem.Click += OnChartForwardJ;
            forwardKItem.Click += OnChartForwardK;
            forwardLItem.Click += OnChartForwardL;
            expertItem.Click += OnPermissionExpertRun;
            appsItem.Click += OnPermissionAppsRun;
            watchlistItem.Click += OnPermissionWatchlistRun;
            permissionsItem.Click += CheckPermissionsOnLoad;

            // The standalone entries below are created and wired in one step each, because they
            // have no submenu and no permission gate.
            var reportItem = new ButtonItem { Text = RibbonFile.ႤႥႨ() };
            reportItem.Click += OnReportMenuClick;
            var tradesItem = new ButtonItem { Text = RibbonFile.ႼႤ() };
            tradesItem.Click += OnTradesMenuClick;
            var saveWorkspaceItem = new ButtonItem { Text = RibbonFile.ႤႥႤ(), BeginGroup = true };
            saveWorkspaceItem.Click += ClickHandlers.Instance.SaveWorkspaceToFile;
            var scannerItem = new ButtonItem { Text = RibbonFile.ႷႷ() };
            scannerItem.Click += ClickHandlers.Instance.ApplyMarketScanner;

            // BeginGroup on the submenu's own button places a separator before the whole orders
            // group in the application menu.
            var ordersMenu = new ButtonItem { Text = RibbonFile.ႷႰ(), BeginGroup = true };
            var ordersItem = new ButtonItem { Text = RibbonFile.ႰႣ() };
            // This label comes from RibbonTools instead of RibbonFile, so it is edited in that
            // other resource class.
            var accountsDetailsItem = new ButtonItem { Text = RibbonTools.ႨႼ() };
            var quotesItem = new ButtonItem { Text = RibbonFile.ႰႼ() };
            // The orders submenu has no permission checks, so all three of its entries are always
            // enabled.
            ordersMenu.SubItems.AddRange(new BaseItem[]{ ordersItem, accountsDetailsItem, quotesItem });
            ordersItem.Click += OnOrdersMenuClick;
            accountsDetailsItem.Click += ClickHandlers.Instance.ShowAccountsDetailsDialog;
            quotesItem.Click += OnQuotesMenuClick;

            var alertsItem = new ButtonItem { Text = RibbonFile.ႤႥႣ() };
            alertsItem.Click += OnAlertsMenuClick;
            var newsItem = new ButtonItem { Text = RibbonFile.ႷႭ() };
            newsItem.Click += OnNewsMenuClick;
            // The options label is read from the frmMain resource class, and BeginGroup puts this
            // item and lastItem in a separate final group.
            var optionsItem = new ButtonItem { Text = brameDor.Resources.Forms.frmMain.ႳႰႥ(), BeginGroup = true };
            optionsItem.Click += OnOptionsMenuClick;
            var lastItem = new ButtonItem { Text = RibbonFile.ႤႣႼ() };
            lastItem.Click += ClickHandlers.Instance.HandleMenuClick;

            // The 11 entries are added in this order, so moving an element in the array moves it
            // in the menu, along with any separator set on it.
            appButton.SubItems.AddRange(new BaseItem[]{
                toolsMenu, workspaceMenu, reportItem, tradesItem, saveWorkspaceItem, scannerItem,
                ordersMenu, alertsItem, newsItem, optionsItem, lastItem
                });
        }
    }
}

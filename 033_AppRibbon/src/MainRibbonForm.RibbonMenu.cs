/*
 * Builds the drop-down under the ribbon's application button. It has a chart submenu, an analysis
 * submenu, an accounts submenu and several single entries, and each entry's text comes from a
 * localized resource accessor. Five permission codes, checked through UserInfo.HasPermission,
 * decide which entries are hidden or disabled. These checks run once, while the items are built.
 * Clicks go either to methods on this form or to handlers on EventHandlers.Shared. Everything is
 * appended to settingsPanel.applicationButton in one call at the end, so running the method a
 * second time would append a second copy of every entry.
 */
using calneVo;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using DevComponents.DotNetBar;
using System;

namespace App.Ribbon;

internal sealed partial class MainRibbonForm : RibbonForm
{
    /// <summary>
    /// Permission codes made by casting integers to UserPermissions. Each is tested only by passing
    /// it to UserInfo.HasPermission in BuildRibbonMenu.
    /// </summary>
    private const UserPermissions StandardMenuPermission = (UserPermissions)67;
    private const UserPermissions AdvancedMenuPermission = (UserPermissions)54;
    private const UserPermissions AlternativeMenuPermissionA = (UserPermissions)64;
    private const UserPermissions AlternativeMenuPermissionB = (UserPermissions)65;
    private const UserPermissions ExtendedMenuPermission = (UserPermissions)100;

    /// <summary>
    /// Creates every menu item, sets permission state, attaches click handlers, and only then
    /// attaches the finished tree to the application button. Building the submenus fully before
    /// that last step means the button gains them in a single AddRange.
    /// </summary>
    private void BuildRibbonMenu()
    {
        // Chart menu
        ButtonItem chartMenu = new ButtonItem { Text = RibbonFile.ResourceStringA07() };
        // Items are numbered in the order they are added below, not in the order of their resource
        // accessors. BeginGroup = true makes DotNetBar draw a group separator above that item.
        ButtonItem chartItem01 = new ButtonItem { Text = RibbonFile.ResourceStringA29() };
        ButtonItem chartItem02 = new ButtonItem { Text = RibbonFile.ResourceStringA08() };
        ButtonItem chartItem03 = new ButtonItem { Text = RibbonFile.ResourceStringA21() };
        ButtonItem chartItem04 = new ButtonItem { Text = RibbonFile.ResourceStringA09(), BeginGroup = true };
        ButtonItem chartItem05 = new ButtonItem { Text = RibbonFile.ResourceStringA18() };
        ButtonItem chartItem06 = new ButtonItem { Text = RibbonFile.ResourceStringA28() };
        ButtonItem chartItem07 = new ButtonItem { Text = RibbonFile.ResourceStringA22() };
        ButtonItem chartItem08 = new ButtonItem { Text = RibbonFile.ResourceStringA11() };
        ButtonItem chartItem09 = new ButtonItem { Text = RibbonFile.ResourceStringA16(), BeginGroup = true };
        ButtonItem chartItem10 = new ButtonItem { Text = RibbonFile.ResourceStringA14() };
        ButtonItem chartItem11 = new ButtonItem { Text = RibbonFile.ResourceStringA17(), BeginGroup = true };
        ButtonItem chartItem12 = new ButtonItem { Text = RibbonFile.ResourceStringA19(), BeginGroup = true };
        ButtonItem chartItem13 = new ButtonItem { Text = RibbonFile.ResourceStringA23() };
        ButtonItem chartItem14 = new ButtonItem { Text = RibbonFile.ResourceStringA10(), BeginGroup = true };
        ButtonItem chartItem15 = new ButtonItem { Text = RibbonFile.ResourceStringA12() };
        ButtonItem chartItem16 = new ButtonItem { Text = RibbonFile.ResourceStringA20() };
        // Unlike most gated items, this one is hidden rather than disabled when the user lacks
        // ExtendedMenuPermission. Its click handler is still attached further down.
        chartItem16.Visible = UserInfo.HasPermission(ExtendedMenuPermission);
        ButtonItem chartItem17 = new ButtonItem { Text = RibbonFile.ResourceStringA15() };
        ButtonItem chartItem18 = new ButtonItem { Text = RibbonFile.ResourceStringA25() };
        ButtonItem chartItem19 = new ButtonItem { Text = RibbonFile.ResourceStringA27() };
        ButtonItem chartItem20 = new ButtonItem { Text = RibbonFile.ResourceStringA26() };
        ButtonItem chartItem21 = new ButtonItem { Text = RibbonFile.ResourceStringA13() };
        ButtonItem chartItem22 = new ButtonItem { Text = RibbonFile.ResourceStringA24(), BeginGroup = true };

        // The array order is the on-screen order of the chart submenu. A ButtonItem created above
        // but left out of this array would never be shown.
        chartMenu.SubItems.AddRange(new BaseItem[]
        {
            chartItem01, chartItem02, chartItem03, chartItem04, chartItem05, chartItem06,
            chartItem07, chartItem08, chartItem09, chartItem10, chartItem11, chartItem12,
            chartItem13, chartItem14, chartItem15, chartItem16, chartItem17, chartItem18,
            chartItem19, chartItem20, chartItem21, chartItem22
        });

        // Either code enables the item. For example, a user holding only
        // AlternativeMenuPermissionA but not StandardMenuPermission gets chartItem14 enabled and
        // chartItem15 disabled, unless they also hold AlternativeMenuPermissionB.
        chartItem14.Enabled = UserInfo.HasPermission(StandardMenuPermission) || UserInfo.HasPermission(AlternativeMenuPermissionA);
        chartItem15.Enabled = UserInfo.HasPermission(StandardMenuPermission) || UserInfo.HasPermission(AlternativeMenuPermissionB);
        // Gated by AdvancedMenuPermission alone, so StandardMenuPermission does not enable it.
        chartItem11.Enabled = UserInfo.HasPermission(AdvancedMenuPermission);
        // The next seven items all need StandardMenuPermission. Enabled is set only here, so a
        // permission change after the menu is built is not reflected unless something else updates
        // these items.
        chartItem12.Enabled = UserInfo.HasPermission(StandardMenuPermission);
        chartItem20.Enabled = UserInfo.HasPermission(StandardMenuPermission);
        chartItem17.Enabled = UserInfo.HasPermission(StandardMenuPermission);
        chartItem18.Enabled = UserInfo.HasPermission(StandardMenuPermission);
        chartItem19.Enabled = UserInfo.HasPermission(StandardMenuPermission);
        chartItem21.Enabled = UserInfo.HasPermission(StandardMenuPermission);
        chartItem13.Enabled = UserInfo.HasPermission(StandardMenuPermission);

        // Handlers come from two places: methods on this partial form, and the shared instance
        // EventHandlers.Shared. Each Click += adds one subscription, so the method should not be
        // run twice on the same items.
        chartItem01.Click += new EventHandler(ForwardToChartClick);
        chartItem02.Click += new EventHandler(EventHandlers.Shared.RunStartupTask);
        chartItem03.Click += new EventHandler(CloseChartClick);
        chartItem04.Click += new EventHandler(ForwardChartEventA);
        chartItem05.Click += new EventHandler(ForwardChartEventB);
        chartItem06.Click += new EventHandler(ForwardChartEventC);
        chartItem07.Click += new EventHandler(ForwardChartEventD);
        chartItem08.Click += new EventHandler(EventHandlers.Shared.RunShutdownTask);
        chartItem09.Click += new EventHandler(ForwardChartEventE);
        chartItem14.Click += new EventHandler(CheckChartPermissionOne);
        chartItem15.Click += new EventHandler(CheckChartPermissionTwo);
        chartItem22.Click += new EventHandler(ForwardChartEventF);
        chartItem11.Click += new EventHandler(CheckChartPermissionThree);
        chartItem12.Click += new EventHandler(CheckChartPermissionFour);
        chartItem20.Click += new EventHandler(CheckChartPermissionFive);
        chartItem17.Click += new EventHandler(CheckChartPermissionSix);
        // This is a shared handler, not a form method, even though it sits among the chart
        // entries.
        chartItem19.Click += new EventHandler(EventHandlers.Shared.ShowVolatilityCalculator);
        chartItem21.Click += new EventHandler(CreateMontecarloPanelClick);
        chartItem13.Click += new EventHandler(ToggleChartPanelClick);
        chartItem18.Click += new EventHandler(ApplyPlanningClick);
        // This handler is attached to an item that may be hidden by the visibility check earlier.
        chartItem16.Click += new EventHandler(ForwardChartEventG);

        // Analysis menu
        ButtonItem analysisMenu = new ButtonItem { Text = RibbonFile.ResourceStringA30() };
        // The analysis submenu is built the same way as the chart submenu: create, add in display
        // order, gate, then wire.
        ButtonItem analysisItem01 = new ButtonItem { Text = RibbonFile.ResourceStringA41() };
        ButtonItem analysisItem02 = new ButtonItem { Text = RibbonFile.ResourceStringA31(), BeginGroup = true };
        ButtonItem analysisItem03 = new ButtonItem { Text = RibbonFile.ResourceStringA36() };
        ButtonItem analysisItem04 = new ButtonItem { Text = RibbonFile.ResourceStringA32() };
        ButtonItem analysisItem05 = new ButtonItem { Text = RibbonFile.ResourceStringA40() };
        ButtonItem analysisItem06 = new ButtonItem { Text = RibbonFile.ResourceStringA38() };
        ButtonItem analysisItem07 = new ButtonItem { Text = RibbonFile.ResourceStringA35(), BeginGroup = true };
        ButtonItem analysisItem08 = new ButtonItem { Text = RibbonFile.ResourceStringA33(), BeginGroup = true };
        ButtonItem analysisItem09 = new ButtonItem { Text = RibbonFile.ResourceStringA34() };
        ButtonItem analysisItem10 = new ButtonItem { Text = RibbonFile.ResourceStringA37() };
        // Hidden rather than disabled when ExtendedMenuPermission is missing, as with chartItem16.
        analysisItem10.Visible = UserInfo.HasPermission(ExtendedMenuPermission);
        ButtonItem analysisItem11 = new ButtonItem { Text = RibbonFile.ResourceStringA39() };

        // This order sets the display order of the analysis submenu. Separators fall above items
        // 02, 07 and 08.
        analysisMenu.SubItems.AddRange(new BaseItem[]
        {
            analysisItem01, analysisItem02, analysisItem03, analysisItem04, analysisItem05, analysisItem06,
            analysisItem07, analysisItem08, analysisItem09, analysisItem10, analysisItem11
        });

        // analysisItem07 needs AdvancedMenuPermission. Items 08, 09 and 11 need
        // StandardMenuPermission.
        analysisItem07.Enabled = UserInfo.HasPermission(AdvancedMenuPermission);
        analysisItem08.Enabled = UserInfo.HasPermission(StandardMenuPermission);
        analysisItem09.Enabled = UserInfo.HasPermission(StandardMenuPermission);
        analysisItem11.Enabled = UserInfo.HasPermission(StandardMenuPermission);

        // Loading a workspace goes through the shared handler. Saving it, from the top-level
        // entry, uses the shared handler too.
        analysisItem01.Click += new EventHandler(EventHandlers.Shared.LoadWorkspaceFromFile);
        analysisItem02.Click += new EventHandler(ForwardChartEventH);
        analysisItem03.Click += new EventHandler(ForwardChartEventI);
        analysisItem04.Click += new EventHandler(ForwardChartEventJ);
        analysisItem05.Click += new EventHandler(ForwardChartEventK);
        analysisItem06.Click += new EventHandler(ForwardChartEventL);
        analysisItem07.Click += new EventHandler(ApplyOptimizeClick);
        analysisItem08.Click += new EventHandler(CheckCalculatorPermission);
        analysisItem09.Click += new EventHandler(RunPermittedRefresh);
        analysisItem11.Click += new EventHandler(RunPermittedSetup);
        // Wired last, but its place in the menu comes from the AddRange above, not from the order
        // of these lines.
        analysisItem10.Click += new EventHandler(OnReloadClick);

        // Remaining top-level entries
        ButtonItem forwardAItem = new ButtonItem { Text = RibbonFile.ResourceStringA43() };
        forwardAItem.Click += new EventHandler(ForwardClickA);

        ButtonItem forwardBItem = new ButtonItem { Text = RibbonFile.ResourceStringA06() };
        forwardBItem.Click += new EventHandler(ForwardClickB);

        // BeginGroup draws a separator that sets the save and maintenance entries apart from the
        // forward entries above.
        ButtonItem saveWorkspaceItem = new ButtonItem { Text = RibbonFile.ResourceStringA44(), BeginGroup = true };
        saveWorkspaceItem.Click += new EventHandler(EventHandlers.Shared.SaveWorkspaceToFile);

        ButtonItem maintenanceItem = new ButtonItem { Text = RibbonFile.ResourceStringA02() };
        maintenanceItem.Click += new EventHandler(EventHandlers.Shared.RunMaintenanceTask);

        ButtonItem accountsMenu = new ButtonItem { Text = RibbonFile.ResourceStringA03(), BeginGroup = true };
        ButtonItem accountsItem1 = new ButtonItem { Text = RibbonFile.ResourceStringA04() };
        // Text comes from the RibbonTools.LocalizedText01 property rather than a RibbonFile method
        // call.
        ButtonItem accountsItem2 = new ButtonItem { Text = RibbonTools.LocalizedText01 };
        ButtonItem accountsItem3 = new ButtonItem { Text = RibbonFile.ResourceStringA05() };
        // The accounts submenu is filled before its handlers are attached. Order does not matter
        // here, since subscriptions do not depend on menu membership.
        accountsMenu.SubItems.AddRange(new BaseItem[] { accountsItem1, accountsItem2, accountsItem3 });
        accountsItem1.Click += new EventHandler(ForwardClickC);
        accountsItem2.Click += new EventHandler(EventHandlers.Shared.ShowAccountsDetailsAlt);
        accountsItem3.Click += new EventHandler(ForwardClickD);

        ButtonItem forwardEItem = new ButtonItem { Text = RibbonFile.ResourceStringA45() };
        forwardEItem.Click += new EventHandler(ForwardClickE);

        ButtonItem forwardFItem = new ButtonItem { Text = RibbonFile.ResourceStringA01() };
        forwardFItem.Click += new EventHandler(ForwardClickF);

        // Text comes from frmMain rather than RibbonFile. BeginGroup sets this entry and the
        // refresh entry apart from the entries above.
        ButtonItem connectDataFeedItem = new ButtonItem { Text = frmMain.LocalizedText42(), BeginGroup = true };
        connectDataFeedItem.Click += new EventHandler(ConnectDataFeedAsync);

        ButtonItem refreshItem = new ButtonItem { Text = RibbonFile.ResourceStringA42() };
        refreshItem.Click += new EventHandler(EventHandlers.Shared.RunRefreshTask);

        // Sets the top-level order of the application menu. settingsPanel and its
        // applicationButton must already exist, or this line throws a NullReferenceException after
        // all the items above have been built.
        settingsPanel.applicationButton.SubItems.AddRange(new BaseItem[]
        {
            chartMenu, analysisMenu, forwardAItem, forwardBItem, saveWorkspaceItem, maintenanceItem,
            accountsMenu, forwardEItem, forwardFItem, connectDataFeedItem, refreshItem
        });
    }
}

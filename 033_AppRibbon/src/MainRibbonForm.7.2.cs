/*
 * Builds the main ribbon's file menu in one pass. It creates 45 ButtonItems, labels each from a
 * resource accessor, and nests them into three submenus. It then enables some of them from the
 * current user's permissions, wires Click events to handlers on this form or on
 * DelegateCache.Instance, and passes nine items to RibbonOrderManager.Ⴜ. All items are locals, and
 * the last step appends eleven top-level entries to ribbonControl.ႷႭ after every submenu has been
 * filled.
 */
#nullable disable
using calneVo;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using DevComponents.DotNetBar;
using System;
namespace App.Ribbon;

internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
{
    /// <summary>
    /// Nothing here clears ribbonControl.ႷႭ.SubItems first, so a second call would append a second
    /// set of eleven entries beside the first, each with its own freshly attached handlers.
    /// </summary>
    private void InitializeMenus()
    {
        // Numbering does not follow menu order. popupItem is the first submenu parent and
        // popupItem42 down to popupItem22 are its children in display order. popupItem21 parents
        // popupItem20 down to popupItem11, popupItem6 parents 7 to 9, and the rest, including 43
        // to 45, are top-level entries.
        DevComponents.DotNetBar.ButtonItem popupItem;
        DevComponents.DotNetBar.ButtonItem popupItem2;
        DevComponents.DotNetBar.ButtonItem popupItem3;
        DevComponents.DotNetBar.ButtonItem popupItem4;
        DevComponents.DotNetBar.ButtonItem popupItem5;
        DevComponents.DotNetBar.ButtonItem popupItem6;
        DevComponents.DotNetBar.ButtonItem popupItem7;
        DevComponents.DotNetBar.ButtonItem popupItem8;
        DevComponents.DotNetBar.ButtonItem popupItem9;
        DevComponents.DotNetBar.ButtonItem popupItem10;
        DevComponents.DotNetBar.ButtonItem popupItem11;
        DevComponents.DotNetBar.ButtonItem popupItem12;
        DevComponents.DotNetBar.ButtonItem popupItem13;
        DevComponents.DotNetBar.ButtonItem popupItem14;
        DevComponents.DotNetBar.ButtonItem popupItem15;
        DevComponents.DotNetBar.ButtonItem popupItem16;
        DevComponents.DotNetBar.ButtonItem popupItem17;
        DevComponents.DotNetBar.ButtonItem popupItem18;
        DevComponents.DotNetBar.ButtonItem popupItem19;
        DevComponents.DotNetBar.ButtonItem popupItem20;
        DevComponents.DotNetBar.ButtonItem popupItem21;
        DevComponents.DotNetBar.ButtonItem popupItem22;
        DevComponents.DotNetBar.ButtonItem popupItem23;
        DevComponents.DotNetBar.ButtonItem popupItem24;
        DevComponents.DotNetBar.ButtonItem popupItem25;
        DevComponents.DotNetBar.ButtonItem popupItem26;
        DevComponents.DotNetBar.ButtonItem popupItem27;
        DevComponents.DotNetBar.ButtonItem popupItem28;
        DevComponents.DotNetBar.ButtonItem popupItem29;
        DevComponents.DotNetBar.ButtonItem popupItem30;
        DevComponents.DotNetBar.ButtonItem popupItem31;
        DevComponents.DotNetBar.ButtonItem popupItem32;
        DevComponents.DotNetBar.ButtonItem popupItem33;
        DevComponents.DotNetBar.ButtonItem popupItem34;
        DevComponents.DotNetBar.ButtonItem popupItem35;
        DevComponents.DotNetBar.ButtonItem popupItem36;
        DevComponents.DotNetBar.ButtonItem popupItem37;
        DevComponents.DotNetBar.ButtonItem popupItem38;
        DevComponents.DotNetBar.ButtonItem popupItem39;
        DevComponents.DotNetBar.ButtonItem popupItem40;
        DevComponents.DotNetBar.ButtonItem popupItem41;
        DevComponents.DotNetBar.ButtonItem popupItem42;
        DevComponents.DotNetBar.ButtonItem popupItem43;
        DevComponents.DotNetBar.ButtonItem popupItem44;
        DevComponents.DotNetBar.ButtonItem popupItem45;

        // First submenu parent; it gets a label but no Click handler, only the 21 children added
        // further down.
        popupItem = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem)
            .Text = RibbonFile.ႭႼ();

        // Like most children of popupItem, this one gets its label now, while its handler is
        // attached later in the wiring block that follows the Enabled checks.
        popupItem42 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem42)
            .Text = RibbonFile.ႰႤႼ();

        popupItem41 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem41)
            .Text = RibbonFile.ႣႭ();

        popupItem40 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem40)
            .Text = RibbonFile.ႰႤႰ();

        // Labels are produced by calling the resource accessors once, here, while the menu is
        // built.
        popupItem39 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem39)
            .Text = RibbonFile.ႣႼ();
        // Passed to RibbonOrderManager.Ⴜ with true and a fixed pair of numbers, after its Text is
        // set and before it joins its parent. Eight other items get the same call, each with its
        // own pair.
        RibbonOrderManager.Ⴜ<BaseItem>((BaseItem)popupItem39, true, 12, 23);

        popupItem38 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem38)
            .Text = RibbonFile.ႼႼ();

        popupItem37 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem37)
            .Text = RibbonFile.ႰႤႥ();

        popupItem36 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem36)
            .Text = RibbonFile.ႰႤႷ();

        popupItem35 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem35)
            .Text = RibbonFile.ႠႳ();

        popupItem34 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem34)
            .Text = RibbonFile.ႼႣ();
        RibbonOrderManager.Ⴜ<BaseItem>((BaseItem)popupItem34, true, 512, 539);

        popupItem33 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem33)
            .Text = RibbonFile.ႼႰ();

        popupItem32 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem32)
            .Text = RibbonFile.ႼႠ();
        RibbonOrderManager.Ⴜ<BaseItem>((BaseItem)popupItem32, true, 416, 443);

        popupItem31 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem31)
            .Text = RibbonFile.ႰႤႤ();
        RibbonOrderManager.Ⴜ<BaseItem>((BaseItem)popupItem31, true, 718, 725);

        popupItem30 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem30)
            .Text = RibbonFile.ႰႤႭ();

        popupItem29 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem29)
            .Text = RibbonFile.ႠႷ();
        // The call order is the same for every item that gets it: label first, then
        // RibbonOrderManager.Ⴜ, then placement under the parent.
        RibbonOrderManager.Ⴜ<BaseItem>((BaseItem)popupItem29, true, 979, 968);

        popupItem28 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem28)
            .Text = RibbonFile.ႠႼ();

        popupItem27 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem27)
            .Text = RibbonFile.ႼႷ();

        popupItem26 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem26)
            .Text = RibbonFile.ႰႤႳ();

        popupItem25 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem25)
            .Text = RibbonFile.ႰႤႠ();

        popupItem24 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem24)
            .Text = RibbonFile.ႰႤႣ();

        popupItem23 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem23)
            .Text = RibbonFile.ႼႤ();

        popupItem22 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem22)
            .Text = RibbonFile.ႰႤႨ();
        RibbonOrderManager.Ⴜ<BaseItem>((BaseItem)popupItem22, true, 675, 696);

        // AddRange order is display order, so popupItem42 shows first and popupItem22 last. The
        // explicit array size 21 must equal the number of initializers or the code won't compile,
        // so adding or removing a child means changing both.
        popupItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[21]
        {
            popupItem42,
            popupItem41,
            popupItem40,
            popupItem39,
            popupItem38,
            popupItem37,
            popupItem36,
            popupItem35,
            popupItem34,
            popupItem33,
            popupItem32,
            popupItem31,
            popupItem30,
            popupItem29,
            popupItem28,
            popupItem27,
            popupItem26,
            popupItem25,
            popupItem24,
            popupItem23,
            popupItem22
        });

        // Enabled flags are computed once, from UserInfo.HasPermission at build time, and nothing
        // in this method re-checks them. The || short-circuits, so when permission 67 is held the
        // second call is skipped. Example: a user holding 64 but neither 67 nor 65 gets
        // popupItem29 enabled and popupItem28 disabled.
        popupItem29.Enabled = UserInfo.HasPermission((UserPermissions)67) || UserInfo.HasPermission((UserPermissions)64);
        popupItem28.Enabled = UserInfo.HasPermission((UserPermissions)67) || UserInfo.HasPermission((UserPermissions)65);
        // popupItem32 depends only on permission 54; every other item in this block involves 67.
        popupItem32.Enabled = UserInfo.HasPermission((UserPermissions)54);
        popupItem31.Enabled = UserInfo.HasPermission((UserPermissions)67);
        popupItem24.Enabled = UserInfo.HasPermission((UserPermissions)67);
        popupItem27.Enabled = UserInfo.HasPermission((UserPermissions)67);
        popupItem26.Enabled = UserInfo.HasPermission((UserPermissions)67);
        popupItem25.Enabled = UserInfo.HasPermission((UserPermissions)67);
        popupItem24.Enabled = UserInfo.HasPermission((UserPermissions)67);
        popupItem23.Enabled = UserInfo.HasPermission((UserPermissions)67);
        // Children not assigned in this block, popupItem42 through popupItem33 and popupItem22,
        // keep ButtonItem's default Enabled value.
        popupItem30.Enabled = UserInfo.HasPermission((UserPermissions)67);

        // Each handler taken from DelegateCache.Instance binds to whatever object that property
        // returns at this moment. The delegate keeps targeting that object even if the property
        // later returns a different one.
        popupItem42.Click += new EventHandler(OnForwardChartEvent);
        popupItem41.Click += new EventHandler(DelegateCache.Instance.HandleStepOne);
        popupItem40.Click += new EventHandler(OnInvokeHiddenAction);
        popupItem39.Click += new EventHandler(OnForwardPanelEvent);
        popupItem38.Click += new EventHandler(OnForwardTpoEvent);
        popupItem37.Click += new EventHandler(OnForwardStrategyEvent);
        popupItem36.Click += new EventHandler(OnForwardSettingsEvent);
        popupItem35.Click += new EventHandler(DelegateCache.Instance.HandleStepTwo);
        popupItem34.Click += new EventHandler(OnForwardCommandEvent);
        // Gated items get their handler regardless of the Enabled value computed above.
        popupItem29.Click += new EventHandler(OnPermissionGatedAction);
        popupItem28.Click += new EventHandler(OnPermissionGatedWatchlist);
        popupItem22.Click += new EventHandler(OnForwardSidebarEvent);
        popupItem32.Click += new EventHandler(OnPermissionGatedSubmit);
        popupItem31.Click += new EventHandler(OnPermissionGatedNotify);
        popupItem24.Click += new EventHandler(OnPermissionGatedClose);
        popupItem27.Click += new EventHandler(OnPermissionGatedSave);
        popupItem25.Click += new EventHandler(DelegateCache.Instance.ShowVolatilityCalculator);
        popupItem23.Click += new EventHandler(OnMontecarloAction);
        popupItem30.Click += new EventHandler(OnSidebarStrategyShow);
        popupItem26.Click += new EventHandler(OnSidebarStrategyHide);

        // Second submenu parent; like popupItem, it carries no Click handler of its own.
        popupItem21 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem21)
            .Text = RibbonFile.ႰႰႤ();

        popupItem20 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem20)
            .Text = RibbonFile.ႰႷႤ();

        popupItem19 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem19)
            .Text = RibbonFile.ႰႰႰ();
        // Only popupItem19, popupItem14 and popupItem13 in this submenu go through
        // RibbonOrderManager.Ⴜ.
        RibbonOrderManager.Ⴜ<BaseItem>((BaseItem)popupItem19, true, 652, 663);

        popupItem18 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem18)
            .Text = RibbonFile.ႰႰႣ();

        popupItem17 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem17)
            .Text = RibbonFile.ႰႰႷ();

        popupItem16 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem16)
            .Text = RibbonFile.ႰႰႼ();

        popupItem15 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem15)
            .Text = RibbonFile.ႰႰႠ();

        popupItem14 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem14)
            .Text = RibbonFile.ႰႰႳ();
        RibbonOrderManager.Ⴜ<BaseItem>((BaseItem)popupItem14, true, 213, 206);

        popupItem13 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem13)
            .Text = RibbonFile.ႰႰႭ();
        RibbonOrderManager.Ⴜ<BaseItem>((BaseItem)popupItem13, true, 26, 1);

        popupItem12 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem12)
            .Text = RibbonFile.ႰႰႨ();

        popupItem11 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem11)
            .Text = RibbonFile.ႰႰႥ();

        // Size 10 must match the initializer count; popupItem20 shows first, popupItem11 last.
        popupItem21.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[10]
        {
            popupItem20,
            popupItem19,
            popupItem18,
            popupItem17,
            popupItem16,
            popupItem15,
            popupItem14,
            popupItem13,
            popupItem12,
            popupItem11
        });

        // Same pattern as the first submenu: popupItem14 needs permission 54 and the last three
        // need 67. popupItem20 to popupItem15 keep their default Enabled value.
        popupItem14.Enabled = UserInfo.HasPermission((UserPermissions)54);
        popupItem13.Enabled = UserInfo.HasPermission((UserPermissions)67);
        popupItem12.Enabled = UserInfo.HasPermission((UserPermissions)67);
        popupItem11.Enabled = UserInfo.HasPermission((UserPermissions)67);

        // Every child of this submenu gets a Click handler, mixing methods of this form with
        // methods of DelegateCache.Instance.
        popupItem20.Click += new EventHandler(DelegateCache.Instance.LoadWorkspace);
        popupItem19.Click += new EventHandler(OnForwardRibbonEvent);
        popupItem18.Click += new EventHandler(OnForwardOpenEvent);
        popupItem17.Click += new EventHandler(OnForwardCloseEvent);
        popupItem16.Click += new EventHandler(OnForwardResizeEvent);
        popupItem15.Click += new EventHandler(OnForwardRefreshEvent);
        popupItem14.Click += new EventHandler(OnSidebarStrategyRefresh);
        popupItem13.Click += new EventHandler(OnMainMenuAction);
        popupItem12.Click += new EventHandler(OnPermissionGatedReset);
        popupItem11.Click += new EventHandler(OnIcebergEvaluatorToggle);

        // From here on, each top-level entry is wired right after its label rather than in a
        // separate block.
        popupItem2 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem2)
            .Text = RibbonFile.ႰႷႷ();
        popupItem2.Click += new EventHandler(OnForwardExportEvent);

        popupItem3 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem3)
            .Text = RibbonFile.ႭႥ();
        popupItem3.Click += new EventHandler(OnForwardImportEvent);

        // BeginGroup on popupItem4, popupItem6 and popupItem44 starts a new visual group in the
        // menu at each of those entries.
        popupItem4 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem4)
            .Text = RibbonFile.ႰႷႭ();
        ((DevComponents.DotNetBar.BaseItem)popupItem4)
            .BeginGroup = true;
        popupItem4.Click += new EventHandler(DelegateCache.Instance.SaveWorkspace);

        popupItem5 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem5)
            .Text = RibbonFile.ႭႰ();
        popupItem5.Click += new EventHandler(DelegateCache.Instance.HandleStepThree);

        // Third submenu parent. It opens a group, holds three children and has no Click handler of
        // its own.
        popupItem6 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem6)
            .Text = RibbonFile.ႭႷ();
        ((DevComponents.DotNetBar.BaseItem)popupItem6)
            .BeginGroup = true;

        popupItem7 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem7)
            .Text = RibbonFile.ႭႭ();

        // The only item in this method whose label comes from RibbonTools rather than RibbonFile.
        popupItem8 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem8)
            .Text = RibbonTools.ႣႭ();

        popupItem9 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem9)
            .Text = RibbonFile.ႭႳ();

        // Size 3 must match the initializer; order here is display order within this submenu.
        popupItem6.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[3]
        {
            popupItem7,
            popupItem8,
            popupItem9
        });

        // All three children of popupItem6 are wired, none are permission-gated, and their Enabled
        // state is never set here.
        popupItem7.Click += new EventHandler(OnForwardPrintEvent);
        popupItem8.Click += new EventHandler(DelegateCache.Instance.OpenAccountsDetailsAlt);
        popupItem9.Click += new EventHandler(OnForwardChartSwitch);

        popupItem10 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem10)
            .Text = RibbonFile.ႰႷႨ();
        // Top-level entries popupItem10, popupItem43 and popupItem45 get no Enabled check and no
        // RibbonOrderManager call.
        popupItem10.Click += new EventHandler(OnForwardLayoutEvent);

        popupItem43 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem43)
            .Text = RibbonFile.ႭႤ();
        popupItem43.Click += new EventHandler(OnForwardDockEvent);

        // Label is read from frmMain instead of RibbonFile. This entry opens the last group of the
        // top-level list.
        popupItem44 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem44)
            .Text = frmMain.ႭႠႣ();
        ((DevComponents.DotNetBar.BaseItem)popupItem44)
            .BeginGroup = true;
        // Clicking runs RunInBackground on this form.
        popupItem44.Click += new EventHandler(RunInBackground);

        popupItem45 = new DevComponents.DotNetBar.ButtonItem();
        ((DevComponents.DotNetBar.BaseItem)popupItem45)
            .Text = RibbonFile.ႰႷႰ();
        // After this, the eleven top-level entries are appended to ribbonControl.ႷႭ in listed
        // order. Submenu children reach the ribbon only through their parents, so they are not in
        // that array, and its size 11 must match its initializer.
        popupItem45.Click += new EventHandler(DelegateCache.Instance.HandleStepFour);

        ((DevComponents.DotNetBar.BaseItem)ribbonControl.ႷႭ).SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[11]
        {
            popupItem,
            popupItem21,
            popupItem2,
            popupItem3,
            popupItem4,
            popupItem5,
            popupItem6,
            popupItem10,
            popupItem43,
            popupItem44,
            popupItem45
        });
    }
}

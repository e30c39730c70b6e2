/*
 * Builds one DotNetBar ribbon bar for a ribbon tab, fills it with three drop-down buttons and
 * their menus, optionally adds an extra load button and menu items, and attaches the bar to the
 * tab's panel. A single AlertSettingsPage instance, owned by the form, receives the click events
 * of every menu item and main button. The optional AlertPanel7 argument is handed references to
 * the created buttons so they can be reached after this call returns. Images come from files under
 * the given root folder, located by path segments that are decoded at run time.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Returns null when the form or the tab is missing; otherwise returns the bar, which is
        /// already added to tab.Panel. root is the base folder that every image path is combined
        /// with, and buttons may be null.
        /// </summary>
        private static RibbonBar CreateRibbonBar(MainRibbonForm p, RibbonTabItem tab, string root, bool addLoadButton, bool addMenuItems, AlertPanel7 buttons)
        {
            // One handler object is shared by all items built here, so every click is routed
            // through the same AlertSettingsPage and its Owner form.
            AlertSettingsPage handlers = new AlertSettingsPage();
            handlers.Owner = p;
            // The owner is read back after assignment, so a null form, or a null tab, stops the
            // build before any control is created or attached.
            if (handlers.Owner == null || tab == null)
            {
                return null;
            }

            RibbonBar ribbonBar = new RibbonBar();
            ribbonBar.LicenseKey = "00000000-0000-0000-0000-000000000000";
            ribbonBar.Text = RibbonIcebergStrategyGeneral.ResourceText50();
            ribbonBar.ItemSpacing = 4;

            // The three main buttons sit in one container, which keeps them together as the first
            // item of the bar.
            ItemContainer itemContainer = new ItemContainer();
            itemContainer.ItemSpacing = 4;

            ButtonItem fileButton = new ButtonItem();
            fileButton.Text = RibbonIcebergStrategyGeneral.ResourceText35();
            fileButton.ImagePosition = eImagePosition.Top;
            // AutoExpandOnClick makes a click open the button's sub-item menu, so the file and
            // workspace buttons act as drop-downs; the action button has no such menu and instead
            // fires its own Click handler.
            fileButton.AutoExpandOnClick = true;

            ButtonItem workspaceButton = new ButtonItem();
            workspaceButton.Text = RibbonIcebergStrategyGeneral.ResourceText36();
            workspaceButton.ImagePosition = eImagePosition.Top;
            workspaceButton.AutoExpandOnClick = true;

            ButtonItem actionButton = new ButtonItem();
            actionButton.Text = RibbonIcebergStrategyGeneral.ResourceText23();
            actionButton.ImagePosition = eImagePosition.Top;

            // When buttons is supplied, it receives the live button instances, so later changes to
            // them show on the ribbon; when it is null, the buttons are only reachable through the
            // bar.
            if (buttons != null)
            {
                buttons.ResetButton = fileButton;
                buttons.DetailsButton = workspaceButton;
                buttons.StrategyButton = actionButton;
            }

            itemContainer.SubItems.Add(fileButton);
            itemContainer.SubItems.Add(workspaceButton);
            itemContainer.SubItems.Add(actionButton);

            // Each image path is root plus a decoded folder segment plus a decoded file name, and
            // every load call passes the same trailing arguments; normal and hover images are set
            // separately for each button.
            fileButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(root, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), brameDor.frmCalcoliRapidi.DecodeText(4, 1569611703, 15)), true, 'g', 0);
            fileButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(root, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), ThemeSelectorControl.ResolveText('õ', 12, 387664797, 7)), true, 'g', 0);
            workspaceButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(root, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(30, 4, 1925662287, 1)), true, 'g', 0);
            workspaceButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(root, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), RibbonOverSpreadWatchlist.DecodeString(96014018, 7, null)), true, 'g', 0);
            actionButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(root, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), DataFeedGridForm.DecryptString(25, 470645500, 0, '¨')), true, 'g', 0);
            actionButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(root, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), brameDor.frmCalcoliRapidi.DecodeText(2, 1569611742, 3)), true, 'g', 0);

            ribbonBar.Items.Add(itemContainer);

            ButtonItem toolsItem = new ButtonItem();
            toolsItem.Text = RibbonIcebergStrategyGeneral.ResourceText37();
            // Tag values set on menu items are not read anywhere in this method.
            toolsItem.Tag = 2;

            ButtonItem loadItem = new ButtonItem();
            loadItem.Text = RibbonIcebergStrategyGeneral.ResourceText38();
            loadItem.Tag = 4;

            ButtonItem saveItem = new ButtonItem();
            saveItem.Text = RibbonIcebergStrategyGeneral.ResourceText01();
            saveItem.Tag = 10000;

            ButtonItem volatilityItem = new ButtonItem();
            volatilityItem.Text = RibbonIcebergStrategyGeneral.ResourceText22();
            // BeginGroup starts a new group in the drop-down, separating this item from the three
            // above it.
            volatilityItem.BeginGroup = true;

            ButtonItem dataManagerItem = new ButtonItem();
            dataManagerItem.Text = RibbonIcebergStrategyGeneral.ResourceText15();
            dataManagerItem.BeginGroup = true;

            fileButton.SubItems.Add(toolsItem);
            fileButton.SubItems.Add(loadItem);
            fileButton.SubItems.Add(saveItem);
            fileButton.SubItems.Add(volatilityItem);
            fileButton.SubItems.Add(dataManagerItem);

            ButtonItem workspaceItem1 = new ButtonItem();
            workspaceItem1.Text = RibbonIcebergStrategyGeneral.ResourceText07();
            workspaceItem1.Tag = 5;

            ButtonItem workspaceItem2 = new ButtonItem();
            workspaceItem2.Text = RibbonIcebergStrategyGeneral.ResourceText10();
            workspaceItem2.Tag = 9;

            ButtonItem workspaceItem3 = new ButtonItem();
            workspaceItem3.Text = RibbonIcebergStrategyGeneral.ResourceText04();
            workspaceItem3.Tag = 17;

            ButtonItem workspaceItem4 = new ButtonItem();
            workspaceItem4.Text = RibbonIcebergStrategyGeneral.ResourceText05();
            workspaceItem4.Tag = 25;

            ButtonItem workspaceItem5 = new ButtonItem();
            workspaceItem5.Text = RibbonIcebergStrategyGeneral.ResourceText06();
            workspaceItem5.Tag = 33;

            ButtonItem workspaceItem6 = new ButtonItem();
            workspaceItem6.Text = RibbonIcebergStrategyGeneral.ResourceText08();
            workspaceItem6.Tag = 49;

            ButtonItem workspaceItem7 = new ButtonItem();
            workspaceItem7.Text = RibbonIcebergStrategyGeneral.ResourceText09();
            workspaceItem7.Tag = 65;

            ButtonItem workspaceItem8 = new ButtonItem();
            workspaceItem8.Text = RibbonIcebergStrategyGeneral.ResourceText02();
            workspaceItem8.Tag = 100000;

            ButtonItem chartStrategyItem = new ButtonItem();
            chartStrategyItem.Text = RibbonIcebergStrategyGeneral.ResourceText22();
            chartStrategyItem.BeginGroup = true;

            // Items are added in display order, so the sequence of these calls fixes the order of
            // entries in the workspace drop-down.
            workspaceButton.SubItems.Add(workspaceItem1);
            workspaceButton.SubItems.Add(workspaceItem2);
            workspaceButton.SubItems.Add(workspaceItem3);
            workspaceButton.SubItems.Add(workspaceItem4);
            workspaceButton.SubItems.Add(workspaceItem5);
            workspaceButton.SubItems.Add(workspaceItem6);
            workspaceButton.SubItems.Add(workspaceItem7);
            workspaceButton.SubItems.Add(workspaceItem8);
            workspaceButton.SubItems.Add(chartStrategyItem);

            // Handlers are attached only after all items exist; each item gets exactly one method
            // of the shared handler object.
            actionButton.Click += handlers.ShowVolatilityCone;
            toolsItem.Click += handlers.ShowFileTools;
            loadItem.Click += handlers.ShowFileLoad;
            saveItem.Click += handlers.ShowFileSave;
            volatilityItem.Click += handlers.ShowVolatilityConeWide;
            dataManagerItem.Click += handlers.RunDataManagerAction;
            workspaceItem1.Click += handlers.ApplyWorkspaceOne;
            workspaceItem2.Click += handlers.ApplyWorkspaceTwo;
            workspaceItem3.Click += handlers.ApplyWorkspaceThree;
            workspaceItem4.Click += handlers.ApplyWorkspaceFour;
            workspaceItem5.Click += handlers.ApplyWorkspaceFive;
            workspaceItem6.Click += handlers.ApplyWorkspaceSix;
            workspaceItem7.Click += handlers.ApplyWorkspaceSeven;
            workspaceItem8.Click += handlers.ApplyWorkspaceEight;
            chartStrategyItem.Click += handlers.ShowChartStrategy;

            // The second container is created only when at least one flag is set, so with both
            // flags false the bar holds just the main three-button container.
            if (addLoadButton || addMenuItems)
            {
                ItemContainer extraContainer = new ItemContainer { ItemSpacing = 4 };
                if (addLoadButton)
                {
                    // ButtonLoadHandlers is chained to the shared handlers through Owner, and it
                    // keeps the button it serves, so its LoadStrategy click handler acts on that
                    // same owner.
                    ButtonLoadHandlers loadHandlers = new ButtonLoadHandlers();
                    loadHandlers.Owner = handlers;
                    ButtonItem loadButton = new ButtonItem();
                    loadButton.Text = RibbonIcebergStrategyGeneral.ResourceText24();
                    loadButton.ImagePosition = eImagePosition.Top;
                    loadHandlers.Button = loadButton;

                    // The button is added to the container before its images are set; both images
                    // come from files under the same root.
                    extraContainer.SubItems.Add(loadHandlers.Button);
                    loadHandlers.Button.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(root, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), DataFeedGridForm.DecryptString(15, 470645021, 6, '\u0085')), true, 'g', 0);
                    loadHandlers.Button.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(root, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041424, '%', typeof(AccountSection), 2)), true, 'g', 0);
                    loadHandlers.Button.Click += loadHandlers.LoadStrategy;

                    if (buttons != null)
                    {
                        // Like the main buttons, the load button is published to buttons only when
                        // that argument is non-null.
                        buttons.ExtensionButton = loadHandlers.Button;
                    }
                }

                if (addMenuItems)
                {
                    // The menu items go into the same extra container as the optional load button,
                    // and are built against the form as read back through handlers.Owner.
                    BuildMenuItems(handlers.Owner, extraContainer, root);
                }

                ribbonBar.Items.Add(extraContainer);
            }

            // Adding the bar to the tab's panel makes it visible; the same instance is returned so
            // the caller can adjust it further.
            tab.Panel.Controls.Add(ribbonBar);
            return ribbonBar;
        }
    }
}

/*
 * Builds one ribbon bar for a ribbon tab: a first container of three buttons with images on top,
 * two of which open drop-down menus, and an optional second container chosen by two flags. A new
 * ChartCommandHandlers owned by the given form receives the Click events of every wired item, so
 * all items of one bar share that one instance. When a ButtonBar is passed, it is given references
 * to the created buttons so the caller can reach them later. Button images are loaded from files
 * under the given root folder, and the finished bar is added to the tab's panel and returned.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Returns null when p or tab is null; otherwise returns the bar that has already been
        /// added to tab.Panel. big_theta adds an action button and delta_commands calls
        /// BuildRibbonMenu; either flag creates the second container. priceBarCommands may be null,
        /// in which case no button references are handed out.
        /// </summary>
        private static RibbonBar CreateRibbonBar(MainRibbonForm p, RibbonTabItem tab, string root, bool big_theta, bool delta_commands, MainRibbonForm.ButtonBar priceBarCommands)
        {
            MainRibbonForm.ChartCommandHandlers handlers = new MainRibbonForm.ChartCommandHandlers();
            handlers.Owner = p;
            // The handler object is built and given its owner before this check, so checking
            // handlers.Owner is the same as checking p; on early return the handler object is
            // simply dropped.
            if (handlers.Owner == null || tab == null)
            {
                return null;
            }
            RibbonBar ribbonBar = new RibbonBar();
            IcebergSettingsPanel2.SetLicenseKey<string, RibbonBar>(ribbonBar, brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(11, 0, 182111302, root), 670, 'ʶ');
            ribbonBar.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႭႥ();
            brameDor.Resources.Forms.Common.ႨႤ<RibbonBar>(ribbonBar, 4, 255, 255);
            // Holds the three main buttons in one group, spaced 4 apart.
            ItemContainer itemContainer = new ItemContainer();
            itemContainer.ItemSpacing = 4;
            ButtonItem buttonItem = new ButtonItem();
            buttonItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႤႼ();
            buttonItem.ImagePosition = eImagePosition.Top;
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴅ<ButtonItem>(buttonItem, true, 790, 816);
            ButtonItem buttonItem2 = new ButtonItem();
            buttonItem2.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႣႰ();
            buttonItem2.ImagePosition = eImagePosition.Top;
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴅ<ButtonItem>(buttonItem2, true, 633, 607);
            ButtonItem buttonItem3 = new ButtonItem();
            buttonItem3.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႰႨ();
            buttonItem3.ImagePosition = eImagePosition.Top;
            // These references are stored before any image is loaded, so if a load below throws,
            // the ButtonBar already points at buttons that never reach a tab.
            if (priceBarCommands != null)
            {
                priceBarCommands.PreviewItem = buttonItem;
                priceBarCommands.FilterButton = buttonItem2;
                priceBarCommands.DetailItem = buttonItem3;
            }
            itemContainer.SubItems.Add(buttonItem);
            itemContainer.SubItems.Add(buttonItem2);
            itemContainer.SubItems.Add(buttonItem3);
            // Each path is root joined with two further segments. Image.FromFile with true applies
            // the file's embedded color management; a missing or unreadable file throws, and the
            // exception leaves this method before the bar is placed on the tab.
            buttonItem.Image = Image.FromFile(Path.Combine(root, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(3, null, 826341456, 5L), brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(0, 0, 2046529502, 11)), true);
            buttonItem.HoverImage = Image.FromFile(Path.Combine(root, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(6, null, 826341461, 4L), brameDor.Resources.Forms.frmMain_it.DecodeString(1083112790, 14, 1)), true);
            buttonItem2.Image = Image.FromFile(Path.Combine(root, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(0, null, 826341459, 3L), brameDor.Resources.Forms.frmUIPreview.Ⴍ(6, null, 1354106683)), true);
            buttonItem2.HoverImage = Image.FromFile(Path.Combine(root, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(2, null, 826341457, 12L), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(2, null, 826342502, 13L)), true);
            buttonItem3.Image = Image.FromFile(Path.Combine(root, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(2, null, 826341457, 15L), ResourceLookup.ႷႥ('0', 144713454, null, 6)), true);
            buttonItem3.HoverImage = Image.FromFile(Path.Combine(root, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(0, null, 826341459, 9L), brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(7, 10, 2046528514, 13)), true);
            // The first container goes into the bar before the optional second one, so it is
            // always drawn first.
            ribbonBar.Items.Add(itemContainer);

            // Menu of buttonItem. The Tag values 2, 4 and 10000 are set here but not read in this
            // method; each item has its own handler, so the click does not depend on the Tag.
            ButtonItem popupItem1 = new ButtonItem();
            popupItem1.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႣႤ();
            popupItem1.Tag = 2;
            ButtonItem popupItem2 = new ButtonItem();
            popupItem2.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႣႣ();
            popupItem2.Tag = 4;
            ButtonItem popupItem3 = new ButtonItem();
            popupItem3.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႭႤ();
            popupItem3.Tag = 10000;
            ButtonItem popupItem4 = new ButtonItem();
            popupItem4.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႰႷ();
            // BeginGroup draws a separator above this item; popupItem5 does the same, so the last
            // two items form separate groups.
            popupItem4.BeginGroup = true;
            ButtonItem popupItem5 = new ButtonItem();
            popupItem5.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႼႼ();
            popupItem5.BeginGroup = true;
            buttonItem.SubItems.Add(popupItem1);
            buttonItem.SubItems.Add(popupItem2);
            buttonItem.SubItems.Add(popupItem3);
            buttonItem.SubItems.Add(popupItem4);
            buttonItem.SubItems.Add(popupItem5);

            // Menu of buttonItem2. Tags 5, 9, 17, 25, 33, 49, 65 and 100000 match the number in
            // each item's handler name, for example popupItem8 with Tag 17 goes to OnTrades17.
            ButtonItem popupItem6 = new ButtonItem();
            popupItem6.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႠႷ();
            popupItem6.Tag = 5;
            ButtonItem popupItem7 = new ButtonItem();
            popupItem7.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႼႰ();
            popupItem7.Tag = 9;
            ButtonItem popupItem8 = new ButtonItem();
            popupItem8.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႭႷ();
            popupItem8.Tag = 17;
            ButtonItem popupItem9 = new ButtonItem();
            popupItem9.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႭႳ();
            popupItem9.Tag = 25;
            ButtonItem popupItem10 = new ButtonItem();
            popupItem10.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႭႼ();
            popupItem10.Tag = 33;
            ButtonItem popupItem11 = new ButtonItem();
            popupItem11.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႠႳ();
            popupItem11.Tag = 49;
            ButtonItem popupItem12 = new ButtonItem();
            popupItem12.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႠႼ();
            popupItem12.Tag = 65;
            ButtonItem popupItem13 = new ButtonItem();
            popupItem13.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႭႭ();
            popupItem13.Tag = 100000;
            ButtonItem popupItem14 = new ButtonItem();
            // Uses the same text as popupItem4 in the first menu, but its Click goes to
            // OnVolatilityFinder, not OnChartUpdate.
            popupItem14.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႰႷ();
            popupItem14.BeginGroup = true;
            buttonItem2.SubItems.Add(popupItem6);
            buttonItem2.SubItems.Add(popupItem7);
            buttonItem2.SubItems.Add(popupItem8);
            buttonItem2.SubItems.Add(popupItem9);
            buttonItem2.SubItems.Add(popupItem10);
            buttonItem2.SubItems.Add(popupItem11);
            buttonItem2.SubItems.Add(popupItem12);
            buttonItem2.SubItems.Add(popupItem13);
            buttonItem2.SubItems.Add(popupItem14);

            // Only buttonItem3 gets a direct Click handler; buttonItem and buttonItem2 get none
            // here and serve as parents of their drop-down items.
            buttonItem3.Click += handlers.OnDetailsClick;
            popupItem1.Click += handlers.OnOverSpreadOne;
            popupItem2.Click += handlers.OnOverSpreadTwo;
            popupItem3.Click += handlers.OnOverSpreadLimit;
            popupItem4.Click += handlers.OnChartUpdate;
            popupItem5.Click += handlers.Open3DAnalysis;
            popupItem6.Click += handlers.OnTrades5;
            popupItem7.Click += handlers.OnTrades9;
            popupItem8.Click += handlers.OnTrades17;
            popupItem9.Click += handlers.OnTrades25;
            popupItem10.Click += handlers.OnTrades33;
            popupItem11.Click += handlers.OnTrades49;
            popupItem12.Click += handlers.OnTrades65;
            popupItem13.Click += handlers.OnTrades100000;
            popupItem14.Click += handlers.OnVolatilityFinder;

            // The non-short-circuit | evaluates both bools, which has the same result as || here.
            // With both flags false no second container is made, and the bar holds only the three
            // main buttons.
            if (big_theta | delta_commands)
            {
                ItemContainer itemContainer2 = new ItemContainer();
                itemContainer2.ItemSpacing = 4;
                if (big_theta)
                {
                    // The ImageItemHandler keeps both the shared handlers and the action button,
                    // so its OnStrategyButtonClick can reach the command handlers and the button
                    // that was clicked.
                    MainRibbonForm.ImageItemHandler imageItemHandler = new MainRibbonForm.ImageItemHandler();
                    imageItemHandler.IcebergHandlers = handlers;
                    ButtonItem actionButton = new ButtonItem();
                    actionButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႤႰႳ();
                    actionButton.ImagePosition = eImagePosition.Top;
                    imageItemHandler.ActionButton = actionButton;
                    itemContainer2.SubItems.Add(imageItemHandler.ActionButton);
                    imageItemHandler.ActionButton.Image = Image.FromFile(Path.Combine(root, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(5, null, 826341462, 10L), ResourceLookup.ႷႥ('D', 144713427, null, 0)), true);
                    imageItemHandler.ActionButton.HoverImage = Image.FromFile(Path.Combine(root, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(2, null, 826341457, 0L), OrderConfirmationPanel.DecodeString(1955390239, 4, 8L, 2)), true);
                    // The handler is attached after the images load; a failed load leaves the
                    // button without a Click handler, but by then the exception has already left
                    // the method.
                    imageItemHandler.ActionButton.Click += imageItemHandler.OnStrategyButtonClick;
                    if (priceBarCommands != null)
                    {
                        // ExtraItem is set only on this path; when big_theta is false this method
                        // leaves it untouched.
                        priceBarCommands.ExtraItem = imageItemHandler.ActionButton;
                    }
                }
                if (delta_commands)
                {
                    // Receives the same owner form, the second container and root; it runs after
                    // the action button is added, so anything it places in the container comes
                    // after that button.
                    BuildRibbonMenu(handlers.Owner, itemContainer2, root);
                }
                ribbonBar.Items.Add(itemContainer2);
            }
            // The bar is shown on the tab before it is returned, and the caller receives that same
            // instance.
            tab.Panel.Controls.Add(ribbonBar);
            return ribbonBar;
        }
    }
}

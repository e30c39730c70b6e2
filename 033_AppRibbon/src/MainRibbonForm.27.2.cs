/*
 * Builds a drop-down ribbon button inside a given item container for a MainRibbonForm. It gives
 * the button three sub-items whose clicks go to a MenuHandlers object tied to that form. The
 * method does nothing when the form or the container is null, and two of its image lookups depend
 * on the caller's resourcePrefix.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal MainRibbonForm.ChartPanel3 ChartTab;
        internal MainRibbonForm.ChartPanel4 HomeTab;
        internal MainRibbonForm.AlertsPanel3 AlertsPanel;
        internal MainRibbonForm.OptionsPanel3 OptionsTab;
        internal MainRibbonForm.OptionsPanel2 OptionsPanel;
        internal MainRibbonForm.AlertsPanel2 ChartPanel;
        private MainRibbonForm.SettingsPanel settingsPanel;
        internal MainRibbonForm.StatusPanel2 statusPanel2;
        internal MainRibbonForm.ButtonBar ButtonRow;
        internal MainRibbonForm.AlertNotifier Tabs;
        private static string DefaultTitle;
        internal MainRibbonForm.AccountTabSection WatchlistPanel;
        /// <summary>
        /// Thread-safe map keyed by form instance with an int value per form.
        /// </summary>
        internal static readonly ConcurrentDictionary<MainRibbonForm, int> InstanceCounts;
        private bool isLoaded2;
        private ComboItem selectedItem;

        private static void BuildRibbonMenu(MainRibbonForm form, ItemContainer container, string resourcePrefix)
        {
            // One handler object per call; all three click handlers share it and reach the form
            // through Owner.
            MenuHandlers handlers = new MenuHandlers();
            handlers.Owner = form;
            // Checking Owner right after assignment is effectively a null check on form, made
            // before any ribbon item is created.
            if (handlers.Owner == null)
            {
                return;
            }
            // A null container also exits early, so nothing is built or hooked up.
            if (container == null)
            {
                return;
            }

            ButtonItem menuButton = new ButtonItem();
            RibbonWatchlist.Ⴐ<BaseItem, string>(menuButton, RibbonIcebergStrategyGeneral.ႤႨႨ(), 277, 'ő');
            PowerSavingsPanel.SetImagePosition<ButtonItem>(menuButton, eImagePosition.Top, 840, 'ͫ');
            RibbonIcebergStrategyGeneral.Ⴅ<ButtonItem>(menuButton, true, 588, 618);

            RibbonFile.ႨႰ<SubItemsCollection, BaseItem>(RibbonIcebergStrategyComparison.Ⴍ<BaseItem>(container, 'Ϟ', 1000), menuButton, 515, 600);

            // Both image lookups here and below pass resourcePrefix as the first argument, so the
            // images depend on the prefix the caller supplies.
            OrderConfirmationPanel.SetButtonImage<Image, ButtonItem>(menuButton, RibbonIcebergStrategyVolatilitySmile.ႰႭ<string>(brameDor.Properties.Resources.Ⴀ<string, string, string>(resourcePrefix, frmOptimizeParameter.Ⴃ(5, null, 826341462, 9L), RibbonIcebergPortfolio.Ⴐ(45598529, null, 1), 226, 172), true, 737, 708), 798, '̀');
            RibbonIcebergStrategyTrades.ႤႥ<ButtonItem, Image>(menuButton, RibbonIcebergStrategyVolatilitySmile.ႰႭ<string>(brameDor.Properties.Resources.Ⴀ<string, string, string>(resourcePrefix, frmOptimizeParameter.Ⴃ(0, null, 826341459, 5L), RibbonChart.Ⴃ(2, 1596270224, 0), 804, 874), true, 259, 294), 307, 'ĵ');

            ButtonItem firstItem = new ButtonItem();
            RibbonWatchlist.Ⴐ<BaseItem, string>(firstItem, RibbonIcebergStrategyGeneral.ႤႤႤ(), 716, 'ʈ');
            ButtonItem secondItem = new ButtonItem();
            RibbonWatchlist.Ⴐ<BaseItem, string>(secondItem, RibbonIcebergStrategyGeneral.ႤႭႭ(), 693, '˱');
            // In DotNetBar, BeginGroup draws a separator before this item, splitting the first
            // entry from the other two.
            secondItem.BeginGroup = true;

            ButtonItem thirdItem = new ButtonItem();
            thirdItem.Text = RibbonIcebergStrategyGeneral.ႤႥႣ();

            // Adding order sets menu order: first, second, third.
            menuButton.SubItems.Add(firstItem);
            menuButton.SubItems.Add(secondItem);
            menuButton.SubItems.Add(thirdItem);

            // Each sub-item gets its own handler method on the shared object; these subscriptions
            // keep the handler object reachable.
            firstItem.Click += new EventHandler(handlers.OnPlanningClick);
            secondItem.Click += new EventHandler(handlers.OnPlanningOption1);
            thirdItem.Click += new EventHandler(handlers.OnPlanningOption2);
        }
    }
}

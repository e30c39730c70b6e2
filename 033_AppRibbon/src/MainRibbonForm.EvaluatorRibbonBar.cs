/*
 * Builds the form's evaluator ribbon bar and attaches it to the given tab's panel, or returns null
 * without building anything when the form or the tab is null. One handlers object holds the form,
 * and every menu item's Click event is routed to it. The bar always holds a first container with a
 * layout menu button and a strategy charts button. A second tools container is added only when
 * showEvaluator or showStrategyAction is set, and it holds just the buttons those flags ask for.
 */
using System.Drawing;
using System.IO;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private static RibbonBar CreateRibbonBar(MainRibbonForm form, RibbonTabItem tab, string basePath, bool viewOption, bool showEvaluator, bool showStrategyAction)
        {
            // A single handlers instance serves every click wired below, so all of them act on the
            // same form stored here.
            MainRibbonForm.ChartActionHandlers handlers = new MainRibbonForm.ChartActionHandlers();
            handlers.Form = form;
            // The guards run before any control is created, so a null form or tab leaves nothing
            // half-built; callers must be ready for a null result.
            if (handlers.Form == null)
            {
                return null;
            }
            if (tab == null)
            {
                return null;
            }

            // The bar's caption and the menu button's text come from the same resource call, so
            // both show the same label.
            RibbonBar bar = new RibbonBar();
            RibbonIcebergStrategySimpleGridAnalysis.SetLicenseKey<string, RibbonBar>(bar, RibbonNew.DecodeString(8, null, 4, 1391152093), 'ʬ', 'ʅ');
            bar.Text = RibbonIcebergStrategyGeneral.ResourceText62();
            RibbonIcebergStrategyVolatilityCone.SetItemSpacing<RibbonBar>(bar, 4, 'ç', 158);

            // The first container groups the menu button and the strategy charts button side by
            // side with 4 units of spacing.
            ItemContainer container = new ItemContainer();
            container.ItemSpacing = 4;

            ButtonItem menuButton = new ButtonItem();
            menuButton.Text = RibbonIcebergStrategyGeneral.ResourceText62();
            menuButton.ImagePosition = eImagePosition.Top;
            // AutoExpandOnClick makes a click on the button open its dropdown of sub-items rather
            // than act on its own; no Click handler is attached to it.
            menuButton.AutoExpandOnClick = true;

            ButtonItem strategyChartsButton = new ButtonItem();
            strategyChartsButton.Text = RibbonIcebergStrategyGeneral.ResourceText61();
            strategyChartsButton.ImagePosition = eImagePosition.Top;
            // How viewOption affects this button depends on ConfigureBaseItem, which is not part
            // of this class.
            RibbonChart.ConfigureBaseItem<BaseItem>(strategyChartsButton, viewOption, 887, '͗');

            // Each image path is basePath joined with a folder segment and a file name, both
            // produced by decode helpers; normal and hover images are loaded by separate calls
            // that follow the same pattern.
            menuButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), frmUIPreview.DecodeString(15, 3, 0, 1081818698)), true, 'g', 0);
            menuButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), SplashForm.DecodeString(1L, '\u0008', 5, 727892198)), true, 'g', 0);
            strategyChartsButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), ThemeSelectorControl.ResolveText('S', 20, 387664746, 6)), true, 'g', 0);
            strategyChartsButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(28, 0, 1925662003, 7)), true, 'g', 0);

            ButtonItem showSearchItem = new ButtonItem();
            showSearchItem.Text = RibbonIcebergStrategyGeneral.ResourceText75();
            ButtonItem hideSearchItem = new ButtonItem();
            hideSearchItem.Text = RibbonIcebergStrategyGeneral.ResourceText76();

            ButtonItem saveLayoutItem = new ButtonItem();
            saveLayoutItem.Text = RibbonIcebergStrategyGeneral.ResourceText85();
            ButtonItem resetLayoutItem = new ButtonItem();
            resetLayoutItem.Text = RibbonIcebergStrategyGeneral.ResourceText63();
            // BeginGroup draws a separator above the reset item, setting it apart from the search
            // and save items.
            resetLayoutItem.BeginGroup = true;

            // The order of these adds is the order of the dropdown: show search, hide search, save
            // layout, then reset layout.
            menuButton.SubItems.Add(showSearchItem);
            menuButton.SubItems.Add(hideSearchItem);
            menuButton.SubItems.Add(saveLayoutItem);
            menuButton.SubItems.Add(resetLayoutItem);

            container.SubItems.Add(menuButton);
            container.SubItems.Add(strategyChartsButton);
            bar.Items.Add(container);

            // Handlers are attached after the items are built; each one is a method on the shared
            // handlers instance.
            showSearchItem.Click += handlers.OnShowSearch;
            hideSearchItem.Click += handlers.OnHideSearch;
            saveLayoutItem.Click += handlers.OnSaveLayout;
            resetLayoutItem.Click += handlers.OnResetLayout;
            strategyChartsButton.Click += handlers.ShowStrategyCharts;

            // For example, with showEvaluator false and showStrategyAction true, the tools
            // container holds only the strategy action button; with both false, the bar keeps only
            // the first container.
            if (showEvaluator | showStrategyAction)
            {
                ItemContainer toolsContainer = new ItemContainer();
                toolsContainer.ItemSpacing = 4;

                if (showEvaluator)
                {
                    ButtonItem evaluatorButton = new ButtonItem();
                    evaluatorButton.Text = RibbonIcebergStrategyGeneral.ResourceText74();
                    evaluatorButton.ImagePosition = eImagePosition.Top;
                    evaluatorButton.AutoExpandOnClick = true;
                    toolsContainer.SubItems.Add(evaluatorButton);

                    evaluatorButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(9, 1, 1925662457, 1)), true, 'g', 0);
                    evaluatorButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), RibbonOverSpreadWatchlist.DecodeString(96014187, 2, null)), true, 'g', 0);

                    ButtonItem evaluator3DItem = new ButtonItem();
                    evaluator3DItem.Text = RibbonIcebergStrategyGeneral.ResourceText47();
                    ButtonItem splashItem = new ButtonItem();
                    splashItem.Text = RibbonIcebergStrategyGeneral.ResourceText57();

                    ButtonItem evaluatorItem = new ButtonItem();
                    evaluatorItem.Text = RibbonIcebergStrategyGeneral.ResourceText60();
                    // The separator splits the dropdown into the 3D and splash items and the
                    // evaluator and default layout items.
                    evaluatorItem.BeginGroup = true;
                    ButtonItem defaultLayoutItem = new ButtonItem();
                    defaultLayoutItem.Text = RibbonIcebergStrategyGeneral.ResourceText17();

                    evaluatorButton.SubItems.Add(evaluator3DItem);
                    evaluatorButton.SubItems.Add(splashItem);
                    evaluatorButton.SubItems.Add(evaluatorItem);
                    evaluatorButton.SubItems.Add(defaultLayoutItem);

                    evaluator3DItem.Click += handlers.ShowOptionsEvaluator3D;
                    splashItem.Click += handlers.ShowSplash;
                    evaluatorItem.Click += handlers.ShowOptionsEvaluator;
                    defaultLayoutItem.Click += handlers.SetDefaultLayout;
                }

                if (showStrategyAction)
                {
                    ButtonItem strategyActionButton = new ButtonItem();
                    strategyActionButton.Text = RibbonIcebergStrategyGeneral.ResourceText73();
                    strategyActionButton.ImagePosition = eImagePosition.Top;
                    // AutoCheckOnClick is false, so a click runs RunStrategyAction without
                    // toggling the button's checked state.
                    strategyActionButton.AutoCheckOnClick = false;

                    toolsContainer.SubItems.Add(strategyActionButton);
                    strategyActionButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), SplashForm.DecodeString(15L, '\u000F', 3, 727893975)), true, 'g', 0);
                    strategyActionButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), ctlWelcome.DecodeString(604962317, null, '¾', 3)), true, 'g', 0);

                    strategyActionButton.Click += handlers.RunStrategyAction;
                    // The form's log view gets a reference to this button only if it exists;
                    // without it the button still runs its handler.
                    if (handlers.Form.LogView != null)
                    {
                        handlers.Form.LogView.LayoutButton = strategyActionButton;
                    }
                }

                // The tools container is added after the first container, so it appears to its
                // right on the bar.
                bar.Items.Add(toolsContainer);
            }

            // The returned bar is already placed on the tab's panel, so the caller gets a live
            // control rather than one to add.
            tab.Panel.Controls.Add(bar);
            return bar;
        }
    }
}

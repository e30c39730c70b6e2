/*
 * Builds one ribbon tab at runtime and adds it to the form's ribbonControl. The tab holds two
 * ribbon bars: one with two symbol buttons, and one with time-frame and bar-count combo boxes plus
 * a crosshair toggle button. Each group of items gets its own small context object. That object
 * holds references to the items, keeps Owner pointing back at this form, and supplies the event
 * handlers wired to them. Every interactive item and the tab itself are also stored on AlertPanel,
 * so code outside this method can reach them after construction.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Creates the tab in a fixed order: panel first, then each bar's items, handlers, and
        /// AlertPanel references, then the bar goes into the panel. Only at the end does the panel
        /// join ribbonControl. Calling it twice would add a second, separate tab, because nothing
        /// here checks for an existing one.
        /// </summary>
        private void BuildRibbonTabs() {

            // The resolved folder is computed once and used only for the two crosshair image files
            // further down. If it is wrong, the failure shows up when those images are loaded, not
            // here.
            string path = brameDor.MainWindowWorkspace.ResolvePath<System.AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetText(748, 680), 700, 'ʺ');
            {
                // StyleManagerControlled lets the tab follow the ribbon's shared style instead of
                // carrying its own colors.
                var tab = new DevComponents.DotNetBar.RibbonTabItem()
                {
                    Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.TabCaption(),
                    Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled
                };
                {
                    // AlertPanel receives the tab before its panel and bars exist, so anything
                    // reading it at this point sees an empty tab.
                    AlertPanel.RibbonTab = tab;
                    // Fill docking makes the panel take the whole content area under the tab
                    // strip. The bars added later are laid out inside it.
                    var panel = new DevComponents.DotNetBar.RibbonPanel()
                    {
                        Dock = System.Windows.Forms.DockStyle.Fill
                    };
                    tab.Panel = panel;

                    {
                        // The first bar groups the two symbol rows. The 4-pixel spacing here and
                        // on every container below keeps the gaps between items uniform.
                        var symbolsBar = new DevComponents.DotNetBar.RibbonBar()
                        {
                            Text = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetString(1162288596, 4, null),
                            Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.SymbolsBarName(),
                            ItemSpacing = 4
                        };

                        // The context outlives this block because the Click delegates wired below
                        // hold a reference to it. Owner gives its handlers access to this form.
                        var symbolContext = new MainRibbonForm.RibbonTabContext();
                        symbolContext.Owner = this;

                        // Vertical orientation stacks the spacer, the primary row and the
                        // secondary row top to bottom. The two row containers keep the default
                        // orientation, so each row's label, mark and button sit side by side.
                        var symbolsContainer = new DevComponents.DotNetBar.ItemContainer()
                        {
                            ItemSpacing = 4,
                            LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical
                        };
                        // The spacer holds no items. Its 100 by 10 minimum size pushes the two
                        // rows at least 10 pixels below the top of the bar.
                        var spacerContainer = new DevComponents.DotNetBar.ItemContainer()
                        {
                            ItemSpacing = 4,
                            MinimumSize = new System.Drawing.Size(100, 10)
                        };
                        var primaryContainer = new DevComponents.DotNetBar.ItemContainer()
                        {
                            ItemSpacing = 4
                        };
                        var secondaryContainer = new DevComponents.DotNetBar.ItemContainer()
                        {
                            ItemSpacing = 4
                        };

                        // Each row label is 80 wide and 28 high, matching the 28-pixel button
                        // height so the text lines up with the button. Far alignment pushes the
                        // text against the 16-pixel mark label next to it. One row is then 80 + 16
                        // + 200 plus two 4-pixel gaps, or 304 pixels wide.
                        var primaryLabel = new DevComponents.DotNetBar.LabelItem()
                        {
                            Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.PrimarySymbolLabel(),
                            TextAlignment = System.Drawing.StringAlignment.Far,
                            TextLineAlignment = System.Drawing.StringAlignment.Center,
                            Width = 80,
                            Height = 28
                        };
                        var secondaryLabel = new DevComponents.DotNetBar.LabelItem()
                        {
                            Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.SecondarySymbolLabel(),
                            TextAlignment = System.Drawing.StringAlignment.Far,
                            TextLineAlignment = System.Drawing.StringAlignment.Center,
                            Width = 80,
                            Height = 28
                        };
                        // The two mark labels share one layout and differ only in the resource
                        // string they show. They are static labels with no handler.
                        var primaryMarkLabel = new DevComponents.DotNetBar.LabelItem()
                        {
                            Text = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetString(1162288189, 0, null),
                            TextAlignment = System.Drawing.StringAlignment.Far,
                            TextLineAlignment = System.Drawing.StringAlignment.Center,
                            Width = 16
                        };
                        var secondaryMarkLabel = new DevComponents.DotNetBar.LabelItem()
                        {
                            Text = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetString(1162288188, 1, null),
                            TextAlignment = System.Drawing.StringAlignment.Far,
                            TextLineAlignment = System.Drawing.StringAlignment.Center,
                            Width = 16
                        };

                        // A fixed 200 by 28 size keeps both symbol buttons the same width whatever
                        // text they show later. Both start with the same caption.
                        symbolContext.PrimarySymbolItem = new DevComponents.DotNetBar.ButtonItem()
                        {
                            Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.SymbolButtonText(),
                            FixedSize = new System.Drawing.Size(200, 28)
                        };
                        symbolContext.SecondarySymbolItem = new DevComponents.DotNetBar.ButtonItem()
                        {
                            Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.SymbolButtonText(),
                            FixedSize = new System.Drawing.Size(200, 28)
                        };

                        // The order of adding decides the left-to-right order in each row: label,
                        // mark, then button.
                        primaryContainer.SubItems.Add(primaryLabel);
                        primaryContainer.SubItems.Add(primaryMarkLabel);
                        primaryContainer.SubItems.Add(symbolContext.PrimarySymbolItem);
                        secondaryContainer.SubItems.Add(secondaryLabel);
                        secondaryContainer.SubItems.Add(secondaryMarkLabel);
                        secondaryContainer.SubItems.Add(symbolContext.SecondarySymbolItem);
                        // Adding the spacer first is what places it above the rows in the vertical
                        // container.
                        symbolsContainer.SubItems.Add(spacerContainer);
                        symbolsContainer.SubItems.Add(primaryContainer);
                        symbolsContainer.SubItems.Add(secondaryContainer);
                        symbolsBar.Items.Add(symbolsContainer);

                        // Each button calls a different method on the same context, so the primary
                        // and secondary choices are handled separately while sharing its state.
                        symbolContext.PrimarySymbolItem.Click += new System.EventHandler(symbolContext.SetPrimarySymbol);
                        symbolContext.SecondarySymbolItem.Click += new System.EventHandler(symbolContext.SetSecondarySymbol);

                        // These assignments only store references to the same two button
                        // instances. Anything AlertPanel does through these properties acts on the
                        // symbol buttons shown in this bar.
                        AlertPanel.SettingsButton = symbolContext.PrimarySymbolItem;
                        AlertPanel.ResetButton = symbolContext.SecondarySymbolItem;

                        // The bar becomes a child control of the tab's panel. This is the same
                        // panel that is later added to ribbonControl.
                        tab.Panel.Controls.Add(symbolsBar);
                    }

                    {
                        // The second bar uses the same layout pattern as the symbol bar: a
                        // vertical stack of a spacer and two label-plus-item rows. It then adds a
                        // crosshair button.
                        var periodicityBar = new DevComponents.DotNetBar.RibbonBar()
                        {
                            Text = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetString(1162288595, 3, null),
                            Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.PeriodicityBarName(),
                            ItemSpacing = 4
                        };

                        // Like the symbol context, this object is kept alive by the
                        // SelectedIndexChanged delegates attached to its combo boxes.
                        var periodicityContext = new MainRibbonForm.PeriodicityItemsContext();
                        periodicityContext.Owner = this;

                        var periodicityContainer = new DevComponents.DotNetBar.ItemContainer()
                        {
                            ItemSpacing = 4,
                            LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical
                        };
                        // This spacer is a separate instance from the one in the symbol bar. An
                        // item can belong to only one container, so each bar needs its own.
                        var spacerContainer = new DevComponents.DotNetBar.ItemContainer()
                        {
                            ItemSpacing = 4,
                            MinimumSize = new System.Drawing.Size(100, 10)
                        };
                        var timeFrameContainer = new DevComponents.DotNetBar.ItemContainer()
                        {
                            ItemSpacing = 4
                        };
                        var barCountContainer = new DevComponents.DotNetBar.ItemContainer()
                        {
                            ItemSpacing = 4
                        };

                        // These labels are 120 wide to match the 120-pixel combo width, giving
                        // each row 120 + 120 + 4 = 244 pixels. No line alignment is set here,
                        // unlike the symbol labels.
                        var timeFrameLabel = new DevComponents.DotNetBar.LabelItem()
                        {
                            Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.TimeFrameLabel(),
                            TextAlignment = System.Drawing.StringAlignment.Far,
                            Width = 120,
                            Height = 28
                        };
                        var barCountLabel = new DevComponents.DotNetBar.LabelItem()
                        {
                            Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.BarCountLabel(),
                            TextAlignment = System.Drawing.StringAlignment.Far,
                            Width = 120,
                            Height = 28
                        };

                        // The combos begin with no selection. Nothing in this method picks an
                        // initial time frame or bar count.
                        periodicityContext.TimeFrameItem = new DevComponents.DotNetBar.ComboBoxItem()
                        {
                            ComboWidth = 120
                        };
                        periodicityContext.BarCountItem = new DevComponents.DotNetBar.ComboBoxItem()
                        {
                            ComboWidth = 120
                        };

                        // Clearing first guarantees the list holds exactly the ten entries below,
                        // ordered from 1 minute through 30 minutes, then 1, 2 and 4 hours, then
                        // daily and weekly. The items are PeriodicityPair objects, not strings, so
                        // a handler can read the chosen unit and count straight from the selected
                        // item.
                        periodicityContext.TimeFrameItem.Items.Clear();
                        periodicityContext.TimeFrameItem.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 1));
                        periodicityContext.TimeFrameItem.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 5));
                        periodicityContext.TimeFrameItem.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 10));
                        periodicityContext.TimeFrameItem.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 15));
                        periodicityContext.TimeFrameItem.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 30));
                        periodicityContext.TimeFrameItem.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hourly, 1));
                        periodicityContext.TimeFrameItem.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hourly, 2));
                        periodicityContext.TimeFrameItem.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hourly, 4));
                        periodicityContext.TimeFrameItem.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Daily, 1));
                        periodicityContext.TimeFrameItem.Items.Add(new DataFeed.PeriodicityPair(DataFeed.Periodicity.Weekly, 1));

                        // Bar counts are plain boxed integers, offered as eleven ascending choices
                        // from 50 to 5000.
                        periodicityContext.BarCountItem.Items.Clear();
                        periodicityContext.BarCountItem.Items.Add(50);
                        periodicityContext.BarCountItem.Items.Add(100);
                        periodicityContext.BarCountItem.Items.Add(150);
                        periodicityContext.BarCountItem.Items.Add(200);
                        periodicityContext.BarCountItem.Items.Add(250);
                        periodicityContext.BarCountItem.Items.Add(500);
                        periodicityContext.BarCountItem.Items.Add(1000);
                        periodicityContext.BarCountItem.Items.Add(1500);
                        periodicityContext.BarCountItem.Items.Add(2000);
                        periodicityContext.BarCountItem.Items.Add(2500);
                        periodicityContext.BarCountItem.Items.Add(5000);

                        // As in the symbol bar, each row is label then combo, and the spacer is
                        // added first so it sits on top.
                        timeFrameContainer.SubItems.Add(timeFrameLabel);
                        timeFrameContainer.SubItems.Add(periodicityContext.TimeFrameItem);
                        barCountContainer.SubItems.Add(barCountLabel);
                        barCountContainer.SubItems.Add(periodicityContext.BarCountItem);
                        periodicityContainer.SubItems.Add(spacerContainer);
                        periodicityContainer.SubItems.Add(timeFrameContainer);
                        periodicityContainer.SubItems.Add(barCountContainer);
                        periodicityBar.Items.Add(periodicityContainer);

                        // AlertPanel gets the same combo instances that carry the handlers.
                        // Changing a selection through these properties therefore also runs
                        // SetTimeFrame or SetBarCount.
                        AlertPanel.PeriodCombo = periodicityContext.TimeFrameItem;
                        AlertPanel.BarCountCombo = periodicityContext.BarCountItem;

                        // The handlers are attached only after both lists are filled, so filling
                        // them does not call into the context.
                        periodicityContext.TimeFrameItem.SelectedIndexChanged += new System.EventHandler(periodicityContext.SetTimeFrame);
                        periodicityContext.BarCountItem.SelectedIndexChanged += new System.EventHandler(periodicityContext.SetBarCount);

                        {
                            // The crosshair button lives in the periodicity bar but has its own
                            // handler object, also bound to this form through Owner.
                            var crosshairHandler = new MainRibbonForm.CrosshairMenuHandler();
                            crosshairHandler.Owner = this;
                            var crosshairContainer = new DevComponents.DotNetBar.ItemContainer()
                            {
                                ItemSpacing = 4
                            };

                            // Top image position puts the icon above the caption, so the button is
                            // taller than the 28-pixel rows beside it.
                            crosshairHandler.CrosshairItem = new DevComponents.DotNetBar.ButtonItem()
                            {
                                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.CrosshairText(),
                                ImagePosition = DevComponents.DotNetBar.eImagePosition.Top
                            };
                            // The crosshair container is added to the bar after the periodicity
                            // container, so it sits as a second group next to the stacked rows.
                            crosshairHandler.CrosshairItem.Click += new System.EventHandler(crosshairHandler.ToggleCrosshair);
                            crosshairContainer.SubItems.Add(crosshairHandler.CrosshairItem);
                            periodicityBar.Items.Add(crosshairContainer);

                            // Image.FromFile throws if the combined path does not name a readable
                            // image, which would abort the whole tab build at this point. The file
                            // stays locked while the image is in use. The true argument applies
                            // any color management embedded in the file. The hover image on the
                            // next line is loaded the same way from a second file name under the
                            // same folder.
                            crosshairHandler.CrosshairItem.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(path, WatchlistSettingsPanel.GetCachedString(1, null, typeof(MainRibbonForm.CostImageHolder), 1626914456), brameDor.Forms.FrmNotifyFeatureTriggerLevels.GetString(7, null, 352863423, null)), true);
                            crosshairHandler.CrosshairItem.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(path, WatchlistSettingsPanel.GetCachedString(4, null, typeof(RibbonTypeMarker), 1626914461), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetString(8, 15L, 1538806602, 28)), true);

                            // Exposing the crosshair button lets outside code read or change it
                            // through AlertPanel.
                            AlertPanel.CrosshairButton = crosshairHandler.CrosshairItem;
                        }

                        // Adding the periodicity bar after the symbol bar keeps the two groups in
                        // that order inside the panel.
                        tab.Panel.Controls.Add(periodicityBar);
                    }
                }

                // Both steps are needed. The panel is a child control hosted by ribbonControl,
                // while the tab item is the entry in the tab strip that refers to that panel
                // through tab.Panel.
                ribbonControl.Controls.Add(tab.Panel);
                ribbonControl.Items.Add(tab);
            }
        }
    }
}

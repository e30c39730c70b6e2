/*
 * Builds one extra ribbon tab with two bars and adds it to ribbonControl. The first bar holds an
 * open button, a reader button and a filter button whose drop-down lists five items, each tagged
 * with a NewsReader.FilterType value. The second bar holds a search text box and a search button.
 * Clicks on the open and reader buttons go to handlers on this form. Filter and search events go
 * to two small context objects. The tab, the filter items and the text box are also stored on
 * ChartRendererHost, so other code works on these same instances.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using brameDor.Resources.Forms.Ribbon;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        private void BuildRibbon12()
        {
            // The `as string` cast gives null if the call returns anything other than a string.
            // Every image path below starts from this value, and Path.Combine throws
            // ArgumentNullException on a null argument.
            string imageFolder = brameDor.MainWindowWorkspace.Ⴍ<AppDomain>(RibbonIcebergStrategyVegaInOut.Ⴍ(239, 171), 842, '\u034C') as string;

            RibbonTabItem newsTab = new RibbonTabItem();
            newsTab.Text = RibbonNewsReader.ႼႠ();
            newsTab.Style = eDotNetBarStyle.OfficeMobile2014;
            // The tab is published on ChartRendererHost before it is filled, so the host holds the
            // same object that ends up in the ribbon.
            ChartRendererHost.NewsTab = newsTab;

            RibbonPanel newsPanel = new RibbonPanel();
            newsPanel.Dock = DockStyle.Fill;
            newsTab.Panel = newsPanel;

            RibbonBar readerBar = new RibbonBar();
            readerBar.LicenseKey = RibbonWatchlist.Ⴗ(1162288594, 2, null);
            readerBar.Text = RibbonNewsReader.ႼႰ();
            readerBar.ItemSpacing = 4;

            // filterContext receives this form as OwnerForm and keeps references to the five
            // filter items. It also supplies a separate click handler for each item.
            NewsFilterContext filterContext = new NewsFilterContext();
            filterContext.OwnerForm = this;

            ItemContainer buttonContainer = new ItemContainer();
            buttonContainer.ItemSpacing = 4;

            ButtonItem openButton = new ButtonItem();
            openButton.Text = RibbonNewsReader.ႥႨ();
            openButton.ImagePosition = eImagePosition.Top;

            ButtonItem filterButton = new ButtonItem();
            filterButton.Text = RibbonNewsReader.ႥႭ();
            filterButton.ImagePosition = eImagePosition.Top;
            brameDor.GlobalWorkspace.Ⴅ<ButtonItem>(filterButton, true, '\u0370', 809);

            ButtonItem readerButton = new ButtonItem();
            readerButton.Text = RibbonNewsReader.ႥႼ();
            readerButton.ImagePosition = eImagePosition.Top;

            // Only the open and reader buttons get Click handlers here. The filter button acts as
            // the parent of the five filter items.
            openButton.Click += new EventHandler(OnNewsReaderOpenClick);
            readerButton.Click += new EventHandler(OnNewsReaderMouseClick);

            // The ItemFilter numbering differs from the menu order. For example, All is
            // ItemFilter3 and Events is ItemFilter4. Index-based edits must match by Tag, not by
            // number.
            ButtonItem allItem = new ButtonItem();
            allItem.Text = RibbonNewsReader.ႥႳ();
            allItem.Tag = garraTra.NewsReader.FilterType.All;
            filterContext.ItemFilter3 = allItem;

            ButtonItem newsItem = new ButtonItem();
            newsItem.Text = RibbonNewsReader.ႥႤ();
            newsItem.Tag = garraTra.NewsReader.FilterType.News;
            filterContext.ItemFilter0 = newsItem;

            ButtonItem alertsItem = new ButtonItem();
            alertsItem.Text = RibbonNewsReader.ႥႣ();
            alertsItem.Tag = garraTra.NewsReader.FilterType.Alerts;
            filterContext.ItemFilter1 = alertsItem;

            ButtonItem signalsItem = new ButtonItem();
            signalsItem.Text = RibbonNewsReader.ႥႰ();
            signalsItem.Tag = garraTra.NewsReader.FilterType.Signals;
            filterContext.ItemFilter2 = signalsItem;

            ButtonItem eventsItem = new ButtonItem();
            eventsItem.Text = RibbonNewsReader.ႥႠ();
            eventsItem.Tag = garraTra.NewsReader.FilterType.Events;
            filterContext.ItemFilter4 = eventsItem;

            // These are the same ButtonItem instances that go into the filter menu. Any change the
            // host makes to them, such as Checked or Enabled, shows up in that menu.
            ChartRendererHost.ShowAllButton = filterContext.ItemFilter3;
            ChartRendererHost.ShowNewsButton = filterContext.ItemFilter0;
            ChartRendererHost.ShowAlertsButton = filterContext.ItemFilter1;
            ChartRendererHost.ShowSignalsButton = filterContext.ItemFilter2;
            ChartRendererHost.ShowEventsButton = filterContext.ItemFilter4;

            // The order of these Add calls sets the menu order: All, News, Alerts, Signals,
            // Events.
            filterButton.SubItems.Add(filterContext.ItemFilter3);
            filterButton.SubItems.Add(filterContext.ItemFilter0);
            filterButton.SubItems.Add(filterContext.ItemFilter1);
            filterButton.SubItems.Add(filterContext.ItemFilter2);
            filterButton.SubItems.Add(filterContext.ItemFilter4);

            // Each item is wired to the handler with its own ItemFilter number, so Events
            // (ItemFilter4) calls ApplyFilter4Click.
            filterContext.ItemFilter3.Click += new EventHandler(filterContext.ApplyFilter3Click);
            filterContext.ItemFilter0.Click += new EventHandler(filterContext.ApplyFilter0Click);
            filterContext.ItemFilter1.Click += new EventHandler(filterContext.ApplyFilter1Click);
            filterContext.ItemFilter2.Click += new EventHandler(filterContext.ApplyFilter2Click);
            filterContext.ItemFilter4.Click += new EventHandler(filterContext.ApplyFilter4Click);

            // The buttons appear in the order they are added: open, filter, reader.
            buttonContainer.SubItems.Add(openButton);
            buttonContainer.SubItems.Add(filterButton);
            buttonContainer.SubItems.Add(readerButton);
            readerBar.Items.Add(buttonContainer);

            // Each image path joins imageFolder with two computed parts. Passing true to
            // Image.FromFile applies the file's embedded color management. A missing file throws
            // FileNotFoundException, and an unreadable image throws OutOfMemoryException, which
            // aborts the rest of the ribbon setup.
            openButton.Image = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(6, null, typeof(RibbonTPO), 1626914463), brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(3, null, 352862781, null)), true);
            openButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(8, null, typeof(ParameterInputState), 1626914449), RibbonChartImages.Ⴈ(3, 'ý', 306867199)), true);
            filterButton.Image = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(OpenFileKeys), 1626914459), RibbonOpen.Ⴐ(2, 1269779918, null)), true);
            filterButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(FormFactory.ItemFactoryNested), 1626914459), SoundSettingsPanel.DecodeString(6, 683074915, 9L, 'v')), true);
            readerButton.Image = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(RibbonIcebergStrategyCharts), 1626914459), RibbonChart.Ⴃ(2, 2076731269, null)), true);
            readerButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(DataManagerVirtualBinder), 1626914456), brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(6, null, 352862734, null)), true);

            // The reader bar is added to the panel first, so it sits before the search bar.
            newsTab.Panel.Controls.Add(readerBar);

            RibbonBar searchBar = new RibbonBar();
            searchBar.LicenseKey = RibbonWatchlist.Ⴗ(1162288598, 6, null);
            searchBar.Text = RibbonNewsReader.ႥႥ();
            searchBar.ItemSpacing = 4;

            // searchContext owns the search text box and handles both the button click and key
            // events from it.
            NewsSearchContext searchContext = new NewsSearchContext();
            searchContext.OwnerForm = this;

            ItemContainer searchContainer = new ItemContainer();
            searchContainer.ItemSpacing = 4;

            // This container stacks topRow above searchRow. Both rows are fixed at 22 pixels high.
            // topRow gets no sub-items, so it is only an empty row that pushes the text box down.
            ItemContainer searchRows = new ItemContainer();
            searchRows.ItemSpacing = 4;
            searchRows.LayoutOrientation = eOrientation.Vertical;

            ButtonItem searchButton = new ButtonItem();
            searchButton.Text = RibbonNewsReader.ႥႥ();
            searchButton.ImagePosition = eImagePosition.Top;

            ItemContainer topRow = new ItemContainer();
            topRow.ItemSpacing = 4;
            topRow.FixedSize = new Size(0, 22);

            ItemContainer searchRow = new ItemContainer();
            searchRow.ItemSpacing = 4;
            searchRow.FixedSize = new Size(0, 22);

            TextBoxItem searchTextBox = new TextBoxItem();
            searchTextBox.TextBoxWidth = 150;
            searchTextBox.Text = string.Empty;
            searchContext.SearchTextBox = searchTextBox;

            searchButton.Click += new EventHandler(searchContext.OnSearchClick);
            // The handler named OnSearchKeyDown is attached to KeyUp, so it runs when a key is
            // released, after the text box has applied the keystroke.
            searchContext.SearchTextBox.KeyUp += new KeyEventHandler(searchContext.OnSearchKeyDown);

            // The host gets the same TextBoxItem, so text it sets or reads is the text shown in
            // the ribbon.
            ChartRendererHost.FilterTextBox = searchContext.SearchTextBox;
            searchRow.SubItems.Add(searchContext.SearchTextBox);

            searchRows.SubItems.Add(topRow);
            searchRows.SubItems.Add(searchRow);

            searchContainer.SubItems.Add(searchRows);
            // The rows are added before the button, so the search button sits to the right of the
            // text box column.
            searchContainer.SubItems.Add(searchButton);

            searchBar.Items.Add(searchContainer);
            // These image loads follow the same path pattern and have the same failure modes as
            // the reader bar's images.
            searchButton.Image = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(7, null, typeof(ButtonHolder), 1626914462), WatchlistSettingsPanel.GetCachedString(7, null, typeof(ChartImageKeys), 1626913477)), true);
            searchButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(7, null, typeof(brameDor.Resources.Forms.frmMainImages), 1626914462), RibbonChartImages.Ⴈ(7, 'å', 306866560)), true);

            newsTab.Panel.Controls.Add(searchBar);
            // Both adds are needed. The panel must be in Controls to display its bars, and the tab
            // must be in Items to show its header and switch to the panel.
            ribbonControl.Controls.Add(newsTab.Panel);
            ribbonControl.Items.Add(newsTab);
        }
    }
}

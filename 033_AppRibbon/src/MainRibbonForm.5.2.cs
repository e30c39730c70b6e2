/*
 * Builds one ribbon tab, its panel and six ribbon bars with DotNetBar, then attaches the panel and
 * tab to ribbonControl.Ribbon. Every bar follows the same pattern: create ButtonItems, set their
 * text from RibbonChart string helpers, wire their Click events to form handlers, nest them in
 * ItemContainers and drop-down menus, then load the normal and hover images from disk under one
 * shared root folder. Selected items are also stored on AlertsPanel, so other code can reach the
 * live ribbon items after this method returns. Periodicity entries are generated from a list, each
 * with its own ChartTitleHandler, and a ContainerItemState object owns the crosshair button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Creates the whole tab in one pass and has no return value. Any exception from a missing
		/// image file or a null root aborts the build before the tab is added to the ribbon,
		/// because the two ribbon Add calls are the last statements. Calling it twice would create
		/// a second, independent tab and overwrite every AlertsPanel reference with the newer
		/// items.
		/// </summary>
		private void BuildRibbon16()
		{
			// The root folder for every Image.FromFile call below comes from AppDomain data
			// through an "as string" cast. If that data is missing or is not a string, imageRoot
			// is null, and the first Path.Combine throws ArgumentNullException.
			string imageRoot = WatchlistSettingsPanel.GetDomainData<AppDomain>(TextBuilder.DecodeString('Ħ', 298), '͊', 800) as string;

			// The tab item is what appears in the ribbon's tab strip. The RibbonPanel assigned to
			// it is the surface that hosts the bars when the tab is selected.
			RibbonTabItem chartTab = new RibbonTabItem();
			chartTab.Text = RibbonChart.ChartTabText();
			// OfficeMobile2014 is applied to the tab item only. The bars and buttons created below
			// keep whatever style they default to.
			chartTab.Style = eDotNetBarStyle.OfficeMobile2014;
			// The tab is published before any of its content exists. Code reading AlertsPanel.Tab
			// during the rest of this build sees a tab with an empty panel.
			AlertsPanel.Tab = chartTab;
			RibbonPanel chartPanel = new RibbonPanel();
			chartPanel.Dock = DockStyle.Fill;
			// The later calls to chartTab.Panel.Controls.Add reach this same panel through the
			// tab. Replacing the panel after this point would orphan the bars already added.
			chartTab.Panel = chartPanel;

			// Each of the six RibbonBars is a labelled group on the tab. They are added to the
			// panel's Controls in this order: chart, layout, studies, navigation, tools,
			// templates.
			RibbonBar chartBar = new RibbonBar();
			// Every bar receives its LicenseKey from a DecodeString helper with its own arguments.
			// The value is passed straight through and is not inspected here.
			chartBar.LicenseKey = frmStrategySettings.DecodeString(25, 6, 182111296, null);
			chartBar.Text = RibbonChart.ChartTabText();
			// A spacing of 4 between items is used for every bar and every horizontal container in
			// this method. Only the two vertical pad columns use 1.
			chartBar.ItemSpacing = 4;

			ItemContainer chartContainer = new ItemContainer();
			chartContainer.ItemSpacing = 4;
			ButtonItem chartButton = new ButtonItem();
			chartButton.Text = RibbonChart.ChartTabText();
			// With AutoExpandOnClick set, clicking the button opens its sub-item list instead of
			// raising a click of its own. That is why no Click handler is attached to chartButton
			// itself, only to its three children.
			chartButton.AutoExpandOnClick = true;
			chartButton.ImagePosition = eImagePosition.Top;
			ButtonItem closeChartItem = new ButtonItem();
			closeChartItem.Text = RibbonChart.CloseChartText();
			ButtonItem refreshChartItem = new ButtonItem();
			refreshChartItem.Text = RibbonChart.RefreshChartText();
			ButtonItem ivCompareItem = new ButtonItem();
			ivCompareItem.Text = RibbonChart.IVCompareText();
			// The three handlers are attached before the items join the menu. Adding them after
			// would behave the same, since DotNetBar raises Click only on user interaction.
			closeChartItem.Click += OnChartCloseClick;
			refreshChartItem.Click += OnChartRefreshClick2;
			ivCompareItem.Click += OnChartIVCompareClick;
			chartButton.SubItems.Add(closeChartItem);
			chartButton.SubItems.Add(refreshChartItem);
			chartButton.SubItems.Add(ivCompareItem);
			chartContainer.SubItems.Add(chartButton);
			chartBar.Items.Add(chartContainer);
			// Each image path is built from three parts: the shared root, a folder name and a file
			// name, each returned by a DecodeString call. The second argument true asks GDI+ to
			// apply embedded colour management. Image.FromFile keeps the file open for the image's
			// lifetime, and a missing file throws FileNotFoundException.
			chartButton.Image = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(0, null, 826341459, 6L), frmUIPreview.DecodeString(2, null, 1354105930)), true);
			chartButton.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(3, null, 826341456, 13L), frmOptimizeParameter.DecodeString(8, null, 826342281, 13L)), true);
			// The bar only becomes visible once it is a child control of the tab's panel. Items
			// added to chartBar after this call would still show, because the bar's Items
			// collection stays live.
			chartTab.Panel.Controls.Add(chartBar);

			// The layout bar holds two ItemContainers. The first contains two top-image buttons
			// plus a menu, and the second, created further down, contains another menu.
			RibbonBar layoutBar = new RibbonBar();
			layoutBar.LicenseKey = frmStrategySettings.DecodeString(17, 8, 182111310, null);
			layoutBar.Text = RibbonChart.LayoutBarText();
			layoutBar.ItemSpacing = 4;

			ItemContainer layoutContainer = new ItemContainer();
			layoutContainer.ItemSpacing = 4;
			ButtonItem aboutItem = new ButtonItem();
			aboutItem.Text = RibbonChart.AboutText();
			aboutItem.ImagePosition = eImagePosition.Top;
			ButtonItem tpoItem = new ButtonItem();
			tpoItem.Text = RibbonChart.TpoText();
			tpoItem.ImagePosition = eImagePosition.Top;
			// feedMenu is a drop-down holding two left-image entries. Its top image position
			// matches the other large buttons in the same container.
			ButtonItem feedMenu = new ButtonItem();
			feedMenu.Text = RibbonChart.FeedMenuText();
			feedMenu.ImagePosition = eImagePosition.Top;
			feedMenu.AutoExpandOnClick = true;
			ButtonItem feedItem = new ButtonItem();
			feedItem.Text = RibbonChart.FeedText();
			feedItem.ImagePosition = eImagePosition.Left;
			ButtonItem notesItem = new ButtonItem();
			notesItem.Text = RibbonChart.NotesText();
			notesItem.ImagePosition = eImagePosition.Left;
			aboutItem.Click += OnChartAboutAltClick;
			tpoItem.Click += OnChartTPOClick;
			feedItem.Click += OnChartFeedClick;
			notesItem.Click += OnChartNotesClick;
			feedMenu.SubItems.Add(feedItem);
			feedMenu.SubItems.Add(notesItem);
			layoutContainer.SubItems.Add(aboutItem);
			layoutContainer.SubItems.Add(tpoItem);
			layoutContainer.SubItems.Add(feedMenu);
			layoutBar.Items.Add(layoutContainer);
			aboutItem.Image = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(2, null, 826341457, 12L), RibbonIcebergIVCompare.DecodeString(4, 5, 2046529104, 5)), true);
			aboutItem.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(1, null, 826341458, 4L), frmMain_it.DecodeString(1083113257, 1, 6)), true);
			tpoItem.Image = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(7, null, 826341460, 11L), frmOptimizeParameter.DecodeString(4, null, 826342363, 2L)), true);
			tpoItem.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(2, null, 826341457, 11L), ResourceLookup.DecodeString('=', 144713107, null, 8)), true);
			feedMenu.Image = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(1, null, 826341458, 2L), RibbonIcebergIVCompare.DecodeString(5, 6, 2046529152, 9)), true);
			feedMenu.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(1, null, 826341458, 4L), frmMain_it.DecodeString(1083113431, 6, 1)), true);
			// Two of the items just built are stored on AlertsPanel. tpoItem is a direct button
			// and notesItem is an entry inside feedMenu, so code that uses SelectionButton gets
			// the sub-item, not the menu.
			AlertsPanel.PreviewButton = tpoItem;
			AlertsPanel.SelectionButton = notesItem;

			// This second container is added to layoutBar rather than to a new bar. Its menu
			// therefore appears in the same labelled group, to the right of the first container.
			ItemContainer notesContainer = new ItemContainer();
			notesContainer.ItemSpacing = 4;
			ButtonItem notesMenu = new ButtonItem();
			notesMenu.Text = RibbonChart.NotesMenuText();
			notesMenu.ImagePosition = eImagePosition.Top;
			notesMenu.AutoExpandOnClick = true;
			ButtonItem notesAltItem = new ButtonItem();
			notesAltItem.Text = RibbonChart.NotesAltText();
			ButtonItem newsItem = new ButtonItem();
			newsItem.Text = RibbonChart.NewsText();
			ButtonItem newsAltItem = new ButtonItem();
			newsAltItem.Text = RibbonChart.NewsAltText();
			notesAltItem.Click += OnChartNotesAltClick;
			newsItem.Click += OnChartNewsClick;
			newsAltItem.Click += OnChartNewsAltClick;
			notesMenu.SubItems.Add(notesAltItem);
			notesMenu.SubItems.Add(newsItem);
			notesMenu.SubItems.Add(newsAltItem);
			notesContainer.SubItems.Add(notesMenu);
			// The second container joins layoutBar before that bar is added to the panel below.
			layoutBar.Items.Add(notesContainer);
			notesMenu.Image = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(8, null, 826341467, 8L), OrderConfirmationPanel.DecodeString(1955390820, 7, 0L, 11)), true);
			notesMenu.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(2, null, 826341457, 4L), FeedConnection.DecodeString(307720009, null, 6)), true);
			chartTab.Panel.Controls.Add(layoutBar);

			RibbonBar studiesBar = new RibbonBar();
			studiesBar.LicenseKey = frmStrategySettings.DecodeString(17, 0, 182111302, null);
			studiesBar.Text = RibbonChart.StudiesBarText();
			studiesBar.ItemSpacing = 4;

			ItemContainer studiesContainer = new ItemContainer();
			studiesContainer.ItemSpacing = 4;
			// closeMenu opens a two-entry list. Only closeAltItem gets a Click handler in this
			// method.
			ButtonItem closeMenu = new ButtonItem();
			closeMenu.Text = RibbonChart.CloseMenuText();
			closeMenu.AutoExpandOnClick = true;
			closeMenu.ImagePosition = eImagePosition.Top;
			ButtonItem closeAltItem = new ButtonItem();
			closeAltItem.Text = RibbonChart.CloseAltText();
			closeAltItem.ImagePosition = eImagePosition.Left;
			// The integer Tag values 1 and 2 travel with the two close entries. A handler that
			// receives one of them as sender can read which entry was clicked.
			closeAltItem.Tag = 1;
			ButtonItem closeAllItem = new ButtonItem();
			closeAllItem.Text = RibbonChart.CloseAllText();
			closeAllItem.ImagePosition = eImagePosition.Left;
			closeAllItem.Tag = 2;

			// indicatorsMenu is a three-level menu. It holds the objects submenu, four study
			// submenus and two plain actions, and each submenu auto-expands on click.
			ButtonItem indicatorsMenu = new ButtonItem();
			indicatorsMenu.Text = RibbonChart.IndicatorsMenuText();
			indicatorsMenu.AutoExpandOnClick = true;
			indicatorsMenu.ImagePosition = eImagePosition.Top;
			ButtonItem objectsMenu = new ButtonItem();
			objectsMenu.Text = RibbonChart.ObjectsMenuText();
			objectsMenu.ImagePosition = eImagePosition.Left;
			objectsMenu.AutoExpandOnClick = true;
			ButtonItem studiesMenu1 = new ButtonItem();
			studiesMenu1.Text = RibbonChart.StudiesMenuText1();
			studiesMenu1.ImagePosition = eImagePosition.Left;
			studiesMenu1.AutoExpandOnClick = true;
			ButtonItem studiesMenu2 = new ButtonItem();
			studiesMenu2.Text = RibbonChart.StudiesMenuText2();
			studiesMenu2.ImagePosition = eImagePosition.Left;
			studiesMenu2.AutoExpandOnClick = true;
			ButtonItem studiesMenu3 = new ButtonItem();
			studiesMenu3.Text = RibbonChart.StudiesMenuText3();
			studiesMenu3.ImagePosition = eImagePosition.Left;
			studiesMenu3.AutoExpandOnClick = true;
			ButtonItem studiesMenu4 = new ButtonItem();
			studiesMenu4.Text = RibbonChart.StudiesMenuText4();
			studiesMenu4.ImagePosition = eImagePosition.Left;
			studiesMenu4.AutoExpandOnClick = true;
			ButtonItem notesThirdItem = new ButtonItem();
			notesThirdItem.Text = RibbonChart.NotesThirdText();
			notesThirdItem.ImagePosition = eImagePosition.Left;
			// BeginGroup draws a separator line before this entry in the drop-down, splitting the
			// submenus above from the plain actions below. objectItem4 and chartPanelItem use it
			// the same way.
			notesThirdItem.BeginGroup = true;

			ButtonItem objectItem1 = new ButtonItem();
			objectItem1.Text = RibbonChart.ObjectText1();
			objectItem1.ImagePosition = eImagePosition.Left;
			// Object entries carry STOCKCHARTXLib.ObjectType values built by casting integers. The
			// Tag holds the enum value, so a handler can read it back with an ObjectType cast.
			objectItem1.Tag = (STOCKCHARTXLib.ObjectType)8;
			ButtonItem objectItem2 = new ButtonItem();
			objectItem2.Text = RibbonChart.ObjectText2();
			objectItem2.ImagePosition = eImagePosition.Left;
			objectItem2.Tag = (STOCKCHARTXLib.ObjectType)9;
			ButtonItem objectItem3 = new ButtonItem();
			objectItem3.Text = RibbonChart.ObjectText3();
			objectItem3.ImagePosition = eImagePosition.Left;
			objectItem3.Tag = (STOCKCHARTXLib.ObjectType)10;
			ButtonItem objectItem4 = new ButtonItem();
			objectItem4.Text = RibbonChart.ObjectText4();
			objectItem4.ImagePosition = eImagePosition.Left;
			objectItem4.BeginGroup = true;
			objectItem4.Tag = (STOCKCHARTXLib.ObjectType)504;

			ButtonItem studyItem1 = new ButtonItem();
			studyItem1.Text = RibbonChart.StudyText1();
			studyItem1.ImagePosition = eImagePosition.Left;
			// Study entries carry STOCKCHARTXLib.StudyType values made the same way, by casting
			// integers. Each entry still has its own Click handler, wired below, so the Tag is
			// data that handler can read rather than the means of dispatch.
			studyItem1.Tag = (STOCKCHARTXLib.StudyType)14;
			ButtonItem studyItem2 = new ButtonItem();
			studyItem2.Text = RibbonChart.StudyText2();
			studyItem2.ImagePosition = eImagePosition.Left;
			studyItem2.Tag = (STOCKCHARTXLib.StudyType)15;
			ButtonItem studyItem3 = new ButtonItem();
			studyItem3.Text = RibbonChart.StudyText3();
			studyItem3.ImagePosition = eImagePosition.Left;
			studyItem3.Tag = (STOCKCHARTXLib.StudyType)2;
			ButtonItem studyItem4 = new ButtonItem();
			studyItem4.Text = RibbonChart.StudyText4();
			studyItem4.ImagePosition = eImagePosition.Left;
			studyItem4.Tag = (STOCKCHARTXLib.StudyType)16;
			ButtonItem studyItem5 = new ButtonItem();
			studyItem5.Text = RibbonChart.StudyText5();
			studyItem5.ImagePosition = eImagePosition.Left;
			studyItem5.Tag = (STOCKCHARTXLib.StudyType)14;
			ButtonItem studyItem6 = new ButtonItem();
			studyItem6.Text = RibbonChart.StudyText6();
			studyItem6.ImagePosition = eImagePosition.Left;
			studyItem6.Tag = (STOCKCHARTXLib.StudyType)0;
			ButtonItem studyItem7 = new ButtonItem();
			studyItem7.Text = RibbonChart.StudyText7();
			studyItem7.ImagePosition = eImagePosition.Left;
			studyItem7.Tag = (STOCKCHARTXLib.StudyType)1;
			ButtonItem studyItem8 = new ButtonItem();
			studyItem8.Text = RibbonChart.StudyText8();
			studyItem8.ImagePosition = eImagePosition.Left;
			studyItem8.Tag = (STOCKCHARTXLib.StudyType)13;
			ButtonItem studyItem9 = new ButtonItem();
			studyItem9.Text = RibbonChart.StudyText9();
			studyItem9.ImagePosition = eImagePosition.Left;
			studyItem9.Tag = (STOCKCHARTXLib.StudyType)3;
			ButtonItem studyItem10 = new ButtonItem();
			studyItem10.Text = RibbonChart.StudyText10();
			studyItem10.ImagePosition = eImagePosition.Left;
			studyItem10.Tag = (STOCKCHARTXLib.StudyType)4;
			ButtonItem studyItem11 = new ButtonItem();
			studyItem11.Text = RibbonChart.StudyText11();
			studyItem11.ImagePosition = eImagePosition.Left;
			studyItem11.Tag = (STOCKCHARTXLib.StudyType)9;
			ButtonItem studyItem12 = new ButtonItem();
			studyItem12.Text = RibbonChart.StudyText12();
			studyItem12.ImagePosition = eImagePosition.Left;
			studyItem12.Tag = (STOCKCHARTXLib.StudyType)10;
			ButtonItem studyItem13 = new ButtonItem();
			studyItem13.Text = RibbonChart.StudyText13();
			studyItem13.ImagePosition = eImagePosition.Left;
			studyItem13.Tag = (STOCKCHARTXLib.StudyType)11;
			ButtonItem studyItem14 = new ButtonItem();
			studyItem14.Text = RibbonChart.StudyText14();
			studyItem14.ImagePosition = eImagePosition.Left;
			studyItem14.Tag = (STOCKCHARTXLib.StudyType)12;
			ButtonItem studyItem15 = new ButtonItem();
			studyItem15.Text = RibbonChart.StudyText15();
			studyItem15.ImagePosition = eImagePosition.Left;
			studyItem15.Tag = (STOCKCHARTXLib.StudyType)5;
			ButtonItem studyItem16 = new ButtonItem();
			studyItem16.Text = RibbonChart.StudyText16();
			studyItem16.ImagePosition = eImagePosition.Left;
			studyItem16.Tag = (STOCKCHARTXLib.StudyType)6;
			ButtonItem studyItem17 = new ButtonItem();
			studyItem17.Text = RibbonChart.StudyText17();
			studyItem17.ImagePosition = eImagePosition.Left;
			studyItem17.Tag = (STOCKCHARTXLib.StudyType)8;
			ButtonItem studyItem18 = new ButtonItem();
			studyItem18.Text = RibbonChart.StudyText18();
			studyItem18.ImagePosition = eImagePosition.Left;
			studyItem18.Tag = (STOCKCHARTXLib.StudyType)7;
			ButtonItem chartPanelItem = new ButtonItem();
			chartPanelItem.Text = RibbonChart.ChartPanelText();
			chartPanelItem.ImagePosition = eImagePosition.Left;
			chartPanelItem.BeginGroup = true;

			// The periodicity menu gets no fixed children. Its entries are generated by the loop
			// below.
			ButtonItem periodicityMenu = new ButtonItem();
			periodicityMenu.Text = RibbonChart.PeriodicityMenuText();
			periodicityMenu.AutoExpandOnClick = true;
			periodicityMenu.ImagePosition = eImagePosition.Top;

			// The list fixes both the set and the order of the eleven menu entries. Minute periods
			// come first, then hours, then single daily, weekly and monthly periods, and entries
			// appear in the menu in list order.
			List<DataFeed.PeriodicityPair> periodicities = new List<DataFeed.PeriodicityPair>
			{
				new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 1),
				new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 5),
				new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 10),
				new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 15),
				new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 30),
				new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hourly, 1),
				new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hourly, 2),
				new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hourly, 4),
				new DataFeed.PeriodicityPair(DataFeed.Periodicity.Daily, 1),
				new DataFeed.PeriodicityPair(DataFeed.Periodicity.Weekly, 1),
				new DataFeed.PeriodicityPair(DataFeed.Periodicity.Monthly, 1)
			};
			// One ButtonItem is built per list element and added to periodicityMenu in iteration
			// order. An empty list would leave the menu with no entries but still visible.
			foreach (DataFeed.PeriodicityPair periodicity in periodicities)
			{
				// Each entry gets its own handler object holding the form as Owner and one
				// periodicity. The shared method OnChartSelectionChanged therefore knows which
				// period was chosen without inspecting the sender. For example, the second element
				// (Minutely, 5) produces an item whose handler and Tag both hold that pair.
				ChartTitleHandler handler = new ChartTitleHandler();
				handler.Owner = this;
				handler.Periodicity = periodicity;
				ButtonItem periodicityItem = new ButtonItem();
				// The entry's label is whatever PeriodicityPair.ToString returns, so changing that
				// method changes all eleven menu texts.
				periodicityItem.Text = handler.Periodicity.ToString();
				periodicityItem.ImagePosition = eImagePosition.Left;
				periodicityItem.Tag = handler.Periodicity;
				periodicityItem.Click += handler.OnChartSelectionChanged;
				periodicityMenu.SubItems.Add(periodicityItem);
			}

			// Handlers for the indicators tree are wired in one block. Every study and object
			// entry points at a different form method, so moving an item between submenus does not
			// change what it does.
			closeAltItem.Click += OnChartCloseAltClick;
			notesThirdItem.Click += OnChartNotesThirdClick;
			objectItem1.Click += OnChartWebAltClick;
			objectItem2.Click += OnChartFeedAltClick;
			objectItem3.Click += OnChartNotesFourthClick;
			objectItem4.Click += OnChartNewsThirdClick;
			studyItem1.Click += OnChartAboutThirdClick;
			studyItem2.Click += OnChartFeedThirdClick;
			studyItem3.Click += OnWebPanelActionOne;
			studyItem4.Click += OnChartPanelActionOne;
			studyItem5.Click += OnTpoImagesActionOne;
			studyItem6.Click += OnNewsReaderActionOne;
			studyItem7.Click += OnChartPanelActionTwo;
			studyItem8.Click += OnDatafeedLostActionOne;
			studyItem9.Click += OnWebPanelActionTwo;
			studyItem10.Click += OnIcebergChartsActionOne;
			studyItem11.Click += OnWebPanelActionThree;
			studyItem12.Click += OnAboutActionOne;
			studyItem13.Click += OnDatafeedConnectActionOne;
			studyItem14.Click += OnAboutActionTwo;
			studyItem15.Click += OnDatafeedLostActionTwo;
			studyItem16.Click += OnNavigatorActionOne;
			studyItem17.Click += OnDatafeedLostActionThree;
			studyItem18.Click += OnDatafeedConnectActionTwo;
			chartPanelItem.Click += OnChartPanelActionThree;

			// The tree is assembled bottom-up into closeMenu, indicatorsMenu and its submenus.
			// Then the three top-level menus go into studiesContainer in the order close,
			// indicators, periodicity.
			closeMenu.SubItems.Add(closeAltItem);
			closeMenu.SubItems.Add(closeAllItem);
			indicatorsMenu.SubItems.Add(objectsMenu);
			indicatorsMenu.SubItems.Add(studiesMenu1);
			indicatorsMenu.SubItems.Add(studiesMenu2);
			indicatorsMenu.SubItems.Add(studiesMenu3);
			indicatorsMenu.SubItems.Add(studiesMenu4);
			indicatorsMenu.SubItems.Add(notesThirdItem);
			indicatorsMenu.SubItems.Add(chartPanelItem);
			objectsMenu.SubItems.Add(objectItem1);
			objectsMenu.SubItems.Add(objectItem2);
			objectsMenu.SubItems.Add(objectItem3);
			objectsMenu.SubItems.Add(objectItem4);
			studiesMenu1.SubItems.Add(studyItem1);
			studiesMenu1.SubItems.Add(studyItem2);
			studiesMenu1.SubItems.Add(studyItem3);
			studiesMenu1.SubItems.Add(studyItem4);
			studiesMenu1.SubItems.Add(studyItem5);
			studiesMenu2.SubItems.Add(studyItem6);
			studiesMenu2.SubItems.Add(studyItem7);
			studiesMenu2.SubItems.Add(studyItem8);
			studiesMenu3.SubItems.Add(studyItem9);
			studiesMenu3.SubItems.Add(studyItem10);
			studiesMenu3.SubItems.Add(studyItem11);
			studiesMenu3.SubItems.Add(studyItem12);
			studiesMenu3.SubItems.Add(studyItem13);
			studiesMenu3.SubItems.Add(studyItem14);
			studiesMenu4.SubItems.Add(studyItem15);
			studiesMenu4.SubItems.Add(studyItem16);
			studiesMenu4.SubItems.Add(studyItem17);
			studiesMenu4.SubItems.Add(studyItem18);
			studiesContainer.SubItems.Add(closeMenu);
			studiesContainer.SubItems.Add(indicatorsMenu);
			studiesContainer.SubItems.Add(periodicityMenu);
			studiesBar.Items.Add(studiesContainer);

			// closeMenu is published as MiscButton before its images are loaded. A reader of that
			// property sees the same object, which receives its images a moment later.
			AlertsPanel.MiscButton = closeMenu;
			closeMenu.Image = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(4, null, 826341463, 5L), RibbonChart.DecodeString(8, 1596270414, 12)), true);
			closeMenu.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(5, null, 826341462, 10L), OrderConfirmationPanel.DecodeString(1955390794, 0, 3L, 0)), true);
			periodicityMenu.Image = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(2, null, 826341457, 13L), FeedConnection.DecodeString(307719949, null, 1)), true);
			periodicityMenu.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(5, null, 826341462, 8L), frmStrategySettings.DecodeString(23, 5, 182110346, null)), true);
			indicatorsMenu.Image = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(6, null, 826341461, 4L), FeedConnection.DecodeString(307720027, null, 0)), true);
			indicatorsMenu.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(6, null, 826341461, 9L), frmStrategySettings.DecodeString(4, 2, 182110438, null)), true);

			// The crosshair button is owned by a ContainerItemState instance. Its Click goes to
			// that instance's OnCrosshairClick, which can reach the button through CrosshairItem.
			// Later lines read the button back through crosshairState.CrosshairItem rather than
			// the local variable.
			ContainerItemState crosshairState = new ContainerItemState();
			ItemContainer navigationContainer = new ItemContainer();
			navigationContainer.ItemSpacing = 4;
			ButtonItem crosshairItem = new ButtonItem();
			crosshairItem.Text = RibbonChart.CrosshairText();
			crosshairItem.ImagePosition = eImagePosition.Top;
			crosshairState.CrosshairItem = crosshairItem;
			// Unlike the other drop-downs, navigateMenu leaves AutoExpandOnClick unset and has its
			// own Click handler. Clicking the button runs OnNavigateNextChart, while its five
			// sub-items are opened through the button's expand part.
			ButtonItem navigateMenu = new ButtonItem();
			navigateMenu.Text = RibbonChart.NavigateMenuText();
			navigateMenu.ImagePosition = eImagePosition.Top;
			ButtonItem navigateAlertsItem = new ButtonItem();
			navigateAlertsItem.Text = RibbonChart.NavigateAlertsText();
			navigateAlertsItem.ImagePosition = eImagePosition.Left;
			ButtonItem navigatorItem = new ButtonItem();
			navigatorItem.Text = RibbonChart.NavigatorText();
			navigatorItem.ImagePosition = eImagePosition.Left;
			ButtonItem tpoImagesItem = new ButtonItem();
			tpoImagesItem.Text = RibbonChart.TpoImagesText();
			tpoImagesItem.ImagePosition = eImagePosition.Left;
			ButtonItem aboutAltItem = new ButtonItem();
			aboutAltItem.Text = RibbonChart.AboutAltText();
			aboutAltItem.ImagePosition = eImagePosition.Left;
			ButtonItem chartPanelAltItem = new ButtonItem();
			chartPanelAltItem.Text = RibbonChart.ChartPanelAltText();
			chartPanelAltItem.ImagePosition = eImagePosition.Left;
			// This wiring goes through the state object, so the subscribed method belongs to
			// crosshairState, not to the form.
			crosshairState.CrosshairItem.Click += crosshairState.OnCrosshairClick;
			navigateMenu.Click += OnNavigateNextChart;
			navigateAlertsItem.Click += OnNavigateAlertsChart;
			navigatorItem.Click += OnNavigatorActionTwo;
			tpoImagesItem.Click += OnTpoImagesActionTwo;
			aboutAltItem.Click += OnAboutActionThree;
			chartPanelAltItem.Click += OnChartPanelActionFour;
			navigateMenu.SubItems.Add(navigateAlertsItem);
			navigateMenu.SubItems.Add(navigatorItem);
			navigateMenu.SubItems.Add(tpoImagesItem);
			navigateMenu.SubItems.Add(aboutAltItem);
			navigateMenu.SubItems.Add(chartPanelAltItem);
			navigationContainer.SubItems.Add(crosshairState.CrosshairItem);
			navigationContainer.SubItems.Add(navigateMenu);
			// The navigation container is the second container in studiesBar, placed after
			// studiesContainer.
			studiesBar.Items.Add(navigationContainer);
			// The crosshair button and the navigate menu are published on AlertsPanel just before
			// their images are set.
			AlertsPanel.ImageButton = crosshairState.CrosshairItem;
			AlertsPanel.ImagesButton = navigateMenu;
			crosshairState.CrosshairItem.Image = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(8, null, 826341467, 4L), RibbonIcebergPortfolio.DecodeString(45596815, null, 6)), true);
			crosshairState.CrosshairItem.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(8, null, 826341467, 1L), ResourceLookup.DecodeString('i', 144713092, null, 4)), true);
			navigateMenu.Image = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(2, null, 826341457, 7L), RibbonIcebergIVCompare.DecodeString(1, 2, 2046529198, 6)), true);
			navigateMenu.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(8, null, 826341467, 3L), frmMain_it.DecodeString(1083113414, 1, 3)), true);
			chartTab.Panel.Controls.Add(studiesBar);

			// The navigation bar holds a grid of small image-only buttons and one large reset
			// button.
			RibbonBar navigationBar = new RibbonBar();
			navigationBar.LicenseKey = frmStrategySettings.DecodeString(16, 7, 182111297, null);
			navigationBar.Text = RibbonChart.NavigationBarText();
			navigationBar.ItemSpacing = 4;

			// The pad grid is nested three levels deep. padContainer holds two vertical columns
			// plus the reset button, each column stacks three horizontal rows, and each row holds
			// two or three buttons.
			ItemContainer padContainer = new ItemContainer();
			padContainer.ItemSpacing = 4;
			ItemContainer padColumnLeft = new ItemContainer();
			padColumnLeft.ItemSpacing = 1;
			// Vertical orientation with spacing 1 stacks the rows tightly. The columns sit side by
			// side inside padContainer.
			padColumnLeft.LayoutOrientation = eOrientation.Vertical;
			ItemContainer padColumnRight = new ItemContainer();
			padColumnRight.ItemSpacing = 1;
			padColumnRight.LayoutOrientation = eOrientation.Vertical;
			ItemContainer padRow1 = new ItemContainer();
			padRow1.ItemSpacing = 4;
			ItemContainer padRow2 = new ItemContainer();
			padRow2.ItemSpacing = 4;
			ItemContainer padRow3 = new ItemContainer();
			padRow3.ItemSpacing = 4;
			ItemContainer padRow4 = new ItemContainer();
			padRow4.ItemSpacing = 4;
			ItemContainer padRow5 = new ItemContainer();
			padRow5.ItemSpacing = 4;
			ItemContainer padRow6 = new ItemContainer();
			padRow6.ItemSpacing = 4;

			// Blank buttons are disabled, have empty text and show PadBlank, so they only occupy a
			// slot. In a row of blank then button, the real button lands in the second slot, under
			// the middle button of a three-wide row.
			ButtonItem padBlank1 = new ButtonItem();
			padBlank1.Text = string.Empty;
			padBlank1.Image = RibbonChartImages.PadBlank();
			padBlank1.Enabled = false;
			// Pad buttons take their images from RibbonChartImages rather than from files. They
			// therefore do not depend on imageRoot, and they carry no text, so the image is their
			// only label.
			ButtonItem padButton1 = new ButtonItem();
			padButton1.Text = string.Empty;
			padButton1.Image = RibbonChartImages.PadImageA();
			padButton1.HoverImage = RibbonChartImages.PadImageAHover();
			ButtonItem padButton2 = new ButtonItem();
			padButton2.Text = string.Empty;
			padButton2.Image = RibbonChartImages.PadImageB();
			padButton2.HoverImage = RibbonChartImages.PadImageBHover();
			ButtonItem padButton3 = new ButtonItem();
			padButton3.Text = string.Empty;
			padButton3.Image = RibbonChartImages.PadImageC();
			padButton3.HoverImage = RibbonChartImages.PadImageCHover();
			ButtonItem padButton4 = new ButtonItem();
			padButton4.Text = string.Empty;
			// padButton4 reuses padButton1's image pair, and padButton5 reuses padButton2's.
			// Changing one of those image pairs in RibbonChartImages changes two buttons.
			padButton4.Image = RibbonChartImages.PadImageA();
			padButton4.HoverImage = RibbonChartImages.PadImageAHover();
			ButtonItem padBlank2 = new ButtonItem();
			padBlank2.Text = string.Empty;
			padBlank2.Image = RibbonChartImages.PadBlank();
			padBlank2.Enabled = false;
			ButtonItem padButton5 = new ButtonItem();
			padButton5.Text = string.Empty;
			padButton5.Image = RibbonChartImages.PadImageB();
			padButton5.HoverImage = RibbonChartImages.PadImageBHover();
			ButtonItem padBlank3 = new ButtonItem();
			padBlank3.Text = string.Empty;
			padBlank3.Image = RibbonChartImages.PadBlank();
			padBlank3.Enabled = false;
			ButtonItem padButton6 = new ButtonItem();
			padButton6.Text = string.Empty;
			padButton6.Image = RibbonChartImages.PadImageD();
			padButton6.HoverImage = RibbonChartImages.PadImageDHover();
			ButtonItem padButton7 = new ButtonItem();
			padButton7.Text = string.Empty;
			padButton7.Image = RibbonChartImages.PadImageE();
			padButton7.HoverImage = RibbonChartImages.PadImageEHover();
			ButtonItem padButton8 = new ButtonItem();
			padButton8.Text = string.Empty;
			padButton8.Image = RibbonChartImages.PadImageF();
			padButton8.HoverImage = RibbonChartImages.PadImageFHover();
			ButtonItem padButton9 = new ButtonItem();
			padButton9.Text = string.Empty;
			padButton9.Image = RibbonChartImages.PadImageG();
			padButton9.HoverImage = RibbonChartImages.PadImageGHover();
			ButtonItem padBlank4 = new ButtonItem();
			padBlank4.Text = string.Empty;
			padBlank4.Image = RibbonChartImages.PadBlank();
			padBlank4.Enabled = false;
			ButtonItem padButton10 = new ButtonItem();
			padButton10.Text = string.Empty;
			padButton10.Image = RibbonChartImages.PadImageH();
			padButton10.HoverImage = RibbonChartImages.PadImageHHover();

			ButtonItem resetViewItem = new ButtonItem();
			resetViewItem.Text = RibbonChart.ResetViewText();
			resetViewItem.ImagePosition = eImagePosition.Top;
			// Handlers are attached out of visual order. To find what a pad position does, match
			// the variable name in the row assembly below, not the order of these lines.
			padButton3.Click += OnNewsReaderActionTwo;
			padButton1.Click += OnNavigatorActionThree;
			padButton5.Click += OnDatafeedLostActionFour;
			padButton4.Click += OnAboutActionFour;
			padButton2.Click += OnDatafeedConnectActionThree;
			padButton8.Click += OnWebPanelActionFour;
			padButton7.Click += OnChartPanelActionFive;
			padButton9.Click += OnDatafeedLostActionFive;
			padButton6.Click += OnNewsReaderActionThree;
			padButton10.Click += OnWebPanelActionFive;
			resetViewItem.Click += OnWebPanelActionSix;

			// Rows 1 and 3 of the left column, and rows 4 and 6 of the right, start with a blank.
			// The left column forms two-three-two slot rows around padButton3, and the right
			// column forms the same pattern around padButton8.
			padRow1.SubItems.Add(padBlank1);
			padRow1.SubItems.Add(padButton1);
			padRow2.SubItems.Add(padButton2);
			padRow2.SubItems.Add(padButton3);
			padRow2.SubItems.Add(padButton4);
			padRow3.SubItems.Add(padBlank2);
			padRow3.SubItems.Add(padButton5);
			padRow4.SubItems.Add(padBlank3);
			padRow4.SubItems.Add(padButton6);
			padRow5.SubItems.Add(padButton7);
			padRow5.SubItems.Add(padButton8);
			padRow5.SubItems.Add(padButton9);
			padRow6.SubItems.Add(padBlank4);
			padRow6.SubItems.Add(padButton10);
			padColumnLeft.SubItems.Add(padRow1);
			padColumnLeft.SubItems.Add(padRow2);
			padColumnLeft.SubItems.Add(padRow3);
			padColumnRight.SubItems.Add(padRow4);
			padColumnRight.SubItems.Add(padRow5);
			padColumnRight.SubItems.Add(padRow6);
			padContainer.SubItems.Add(padColumnLeft);
			padContainer.SubItems.Add(padColumnRight);
			// resetViewItem follows the two columns directly in padContainer. It is the only pad
			// entry with text and disk-loaded images.
			padContainer.SubItems.Add(resetViewItem);
			navigationBar.Items.Add(padContainer);
			resetViewItem.Image = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(8, null, 826341467, 4L), OrderConfirmationPanel.DecodeString(1955390756, 8, 8L, 25)), true);
			resetViewItem.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(8, null, 826341467, 3L), FeedConnection.DecodeString(307719960, null, 3)), true);
			// The reset button is published as ExtraButton after its images are loaded.
			AlertsPanel.ExtraButton = resetViewItem;
			chartTab.Panel.Controls.Add(navigationBar);

			// The tools bar holds two auto-expanding menus and one direct button in a single
			// container.
			RibbonBar toolsBar = new RibbonBar();
			toolsBar.LicenseKey = frmStrategySettings.DecodeString(19, 5, 182111299, null);
			toolsBar.Text = RibbonChart.ToolsBarText();
			toolsBar.ItemSpacing = 4;

			ItemContainer toolsContainer = new ItemContainer();
			toolsContainer.ItemSpacing = 4;
			ButtonItem volatilityMenu = new ButtonItem();
			volatilityMenu.Text = RibbonChart.VolatilityMenuText();
			volatilityMenu.ImagePosition = eImagePosition.Top;
			volatilityMenu.AutoExpandOnClick = true;
			ButtonItem imagesMenu = new ButtonItem();
			imagesMenu.Text = RibbonChart.ImagesMenuText();
			imagesMenu.ImagePosition = eImagePosition.Top;
			imagesMenu.AutoExpandOnClick = true;
			ButtonItem volatilitySmileItem = new ButtonItem();
			volatilitySmileItem.Text = RibbonChart.VolatilitySmileText();
			ButtonItem stockChartItem = new ButtonItem();
			stockChartItem.Text = RibbonChart.StockChartText();
			ButtonItem mainImagesItem = new ButtonItem();
			mainImagesItem.Text = RibbonChart.MainImagesText();
			ButtonItem aboutFiveItem = new ButtonItem();
			aboutFiveItem.Text = RibbonChart.AboutFiveText();
			// forwardItem takes its text from RibbonTools rather than RibbonChart. It is a direct
			// top-image button with its own Click handler.
			ButtonItem forwardItem = new ButtonItem();
			forwardItem.Text = RibbonTools.ForwardText();
			forwardItem.ImagePosition = eImagePosition.Top;
			volatilitySmileItem.Click += OnVolatilitySmileAction;
			stockChartItem.Click += OnStockChartAction;
			mainImagesItem.Click += OnMainImagesActionOne;
			aboutFiveItem.Click += OnAboutActionFive;
			forwardItem.Click += OnRibbonForwardAction;
			volatilityMenu.SubItems.Add(volatilitySmileItem);
			volatilityMenu.SubItems.Add(stockChartItem);
			imagesMenu.SubItems.Add(mainImagesItem);
			imagesMenu.SubItems.Add(aboutFiveItem);
			toolsContainer.SubItems.Add(volatilityMenu);
			toolsContainer.SubItems.Add(imagesMenu);
			toolsContainer.SubItems.Add(forwardItem);
			toolsBar.Items.Add(toolsContainer);
			volatilityMenu.Image = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(8, null, 826341467, 9L), FeedConnection.DecodeString(307719985, null, 3)), true);
			volatilityMenu.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(8, null, 826341467, 3L), frmStrategySettings.DecodeString(0, 1, 182110449, null)), true);
			imagesMenu.Image = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(4, null, 826341463, 12L), RibbonChart.DecodeString(5, 1596270432, 15)), true);
			imagesMenu.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(6, null, 826341461, 9L), OrderConfirmationPanel.DecodeString(1955390741, 0, 6L, 29)), true);
			forwardItem.Image = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(4, null, 826341463, 2L), FeedConnection.DecodeString(307718387, null, 6)), true);
			forwardItem.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(4, null, 826341463, 4L), frmStrategySettings.DecodeString(10, 1, 182110366, null)), true);
			// Two sub-items of imagesMenu, not the menu itself, are published on AlertsPanel as
			// TweetsButton and CheckButton.
			AlertsPanel.TweetsButton = mainImagesItem;
			AlertsPanel.CheckButton = aboutFiveItem;
			chartTab.Panel.Controls.Add(toolsBar);

			// The templates bar is the last of the six. It holds one drop-down with two entries,
			// followed by two direct top-image buttons.
			RibbonBar templatesBar = new RibbonBar();
			templatesBar.LicenseKey = frmStrategySettings.DecodeString(20, 1, 182111303, null);
			templatesBar.Text = RibbonChart.TemplatesBarText();
			templatesBar.ItemSpacing = 4;

			ItemContainer templatesContainer = new ItemContainer();
			templatesContainer.ItemSpacing = 4;
			ButtonItem templatesMenu = new ButtonItem();
			templatesMenu.Text = RibbonChart.TemplatesMenuText();
			templatesMenu.ImagePosition = eImagePosition.Top;
			templatesMenu.AutoExpandOnClick = true;
			ButtonItem webPanelItem = new ButtonItem();
			webPanelItem.Text = RibbonChart.WebPanelText();
			webPanelItem.ImagePosition = eImagePosition.Top;
			ButtonItem chartPanelSixItem = new ButtonItem();
			chartPanelSixItem.Text = RibbonChart.ChartPanelSixText();
			chartPanelSixItem.ImagePosition = eImagePosition.Top;
			ButtonItem tpoTemplateItem = new ButtonItem();
			tpoTemplateItem.Text = RibbonChart.TpoTemplateText();
			ButtonItem mainImagesAltItem = new ButtonItem();
			mainImagesAltItem.Text = RibbonChart.MainImagesAltText();
			// Only the two sub-items and the two direct buttons get handlers. templatesMenu itself
			// auto-expands and has none.
			tpoTemplateItem.Click += OnTpoImagesActionThree;
			mainImagesAltItem.Click += OnMainImagesActionTwo;
			webPanelItem.Click += OnWebPanelActionSeven;
			chartPanelSixItem.Click += OnChartPanelActionSix;
			templatesMenu.SubItems.Add(tpoTemplateItem);
			templatesMenu.SubItems.Add(mainImagesAltItem);
			templatesContainer.SubItems.Add(templatesMenu);
			templatesContainer.SubItems.Add(webPanelItem);
			templatesContainer.SubItems.Add(chartPanelSixItem);
			templatesBar.Items.Add(templatesContainer);
			templatesMenu.Image = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(8, null, 826341467, 3L), frmOptimizeParameter.DecodeString(3, null, 826342288, 7L)), true);
			templatesMenu.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(7, null, 826341460, 11L), ResourceLookup.DecodeString('Ñ', 144713138, null, 5)), true);
			webPanelItem.Image = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(7, null, 826341460, 4L), RibbonIcebergIVCompare.DecodeString(7, 13, 2046529182, 2)), true);
			webPanelItem.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(1, null, 826341458, 11L), frmMain_it.DecodeString(1083113440, 13, 1)), true);
			chartPanelSixItem.Image = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(2, null, 826341457, 2L), frmMain_it.DecodeString(1083113218, 3, 4)), true);
			chartPanelSixItem.HoverImage = Image.FromFile(Path.Combine(imageRoot, frmOptimizeParameter.DecodeString(6, null, 826341461, 14L), frmUIPreview.DecodeString(1, null, 1354106286)), true);
			chartTab.Panel.Controls.Add(templatesBar);

			// The panel must be a child control of the ribbon to be shown when its tab is
			// selected. Until this line, none of the bars built above is on screen.
			ribbonControl.Ribbon.Controls.Add(chartTab.Panel);
			// Adding the tab item last places it after any tabs already in the ribbon's Items
			// collection.
			ribbonControl.Ribbon.Items.Add(chartTab);
		}
	}
}

/*
 * Builds one ribbon tab at runtime and registers it with the form's ribbon control. A panel is
 * created for the tab, and three ribbon bars are then filled in turn. Each bar gets an item
 * container with spacing 4, and the container gets buttons with their images on top. Each button
 * receives a caption, an image and a hover image loaded from paths built on one base directory,
 * plus a Click handler that routes to one of the form's ShowSearchResult methods. The tab is also
 * stored in AlertPane.ChartTab, so that pane holds a reference to the same tab the ribbon shows.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
  internal sealed partial class MainRibbonForm : RibbonForm
  {
    /// <summary>
    /// Works only with locals. The only object handed outside is the tab, given to
    /// AlertPane.ChartTab and finally to ribbonControl together with its panel. Each call creates
    /// and adds a new tab, so calling it twice would put two such tabs in the ribbon.
    /// </summary>
    private void BuildRibbon3()
    {
      // Computed once and passed as the first path segment of all twelve image and hover-image
      // loads below, so every image file is resolved relative to this one directory.
      string baseDirectory = brameDor.frmAbout.GetBaseDirectory<AppDomain>(frmDataLogin.GetCurrentAppDomain(636, 581), 797, 'Ͷ');
      RibbonTabItem ribbonTabItem1 = new RibbonTabItem();
      RibbonIcebergPortfolio.SetItemText<string, BaseItem>(ribbonTabItem1, RibbonIcebergStrategyFinderResults.GetNoteText(), 872, 803);
      ctlWeb.SetItemStyle<BaseItem>(ribbonTabItem1, eDotNetBarStyle.StyleManagerControlled, 194, 235);
      // The tab is a reference type, so AlertPane and the ribbon share the one tab object; a
      // change made through either reference affects what the other sees.
      this.AlertPane.ChartTab = ribbonTabItem1;
      RibbonPanel ribbonPanel1 = new RibbonPanel();
      ThemeSelectorControl.SetDock<Control>(ribbonPanel1, DockStyle.Fill, 289, 'Ś');
      // The bars below are added through ribbonTabItem1.Panel rather than through ribbonPanel1.
      // They therefore depend on this call having linked the panel to the tab first.
      frmCalcoliRapidi.SetTabPanel<RibbonPanel, RibbonTabItem>(ribbonTabItem1, ribbonPanel1, 'Ë', 128);

      // First bar: one container holding three buttons, each wired to a different ShowSearchResult
      // handler.
      RibbonBar ribbonBar1 = new RibbonBar();
      RibbonIcebergStrategySimpleGridAnalysis.SetLicenseKey<string, RibbonBar>(ribbonBar1, RibbonNew.DecodeString(7, null, 3, 1391152090), '¯', '\u0086');
      brameDor.frmAbout.SetControlText<Control, string>(ribbonBar1, RibbonIcebergStrategyFinderResults.GetStatusText(), 665, '˞');
      RibbonIcebergStrategyVolatilityCone.SetItemSpacing<RibbonBar>(ribbonBar1, 4, 'Ɨ', 494);
      // The bar and its container both use an ItemSpacing of 4, so the gaps between sibling items
      // match at both nesting levels.
      ItemContainer itemContainer1 = new ItemContainer();
      MainForm2.SetItemSpacing<ItemContainer>(itemContainer1, 4, '¤', 'ã');
      ButtonItem buttonItem1 = new ButtonItem();
      RibbonIcebergPortfolio.SetItemText<string, BaseItem>(buttonItem1, RibbonIcebergStrategyFinderResults.GetMessageText(), 55, 124);
      RibbonNew.SetImagePosition<ButtonItem>(buttonItem1, eImagePosition.Top, 12, '7');
      ButtonItem buttonItem2 = new ButtonItem();
      RibbonIcebergPortfolio.SetItemText<string, BaseItem>(buttonItem2, RibbonIcebergStrategyFinderResults.GetErrorText(), 129, 202);
      RibbonNew.SetImagePosition<ButtonItem>(buttonItem2, eImagePosition.Top, 955, '\u0380');
      ButtonItem buttonItem3 = new ButtonItem();
      RibbonIcebergPortfolio.SetItemText<string, BaseItem>(buttonItem3, RibbonIcebergStrategyFinderResults.GetHeaderText(), 498, 441);
      RibbonNew.SetImagePosition<ButtonItem>(buttonItem3, eImagePosition.Top, 225, 'Ú');

      // Each button gets two files, the image and the hover image. Each path is formed from
      // baseDirectory, a folder string and a file-name string, which are combined and then loaded.
      RibbonTools.SetButtonImage<ButtonItem, Image>(buttonItem1, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(25, 28, 1925662462, 6), 1015, 'Ϭ'), true, 'Ū', 269), 74, '\u0015');
      StrategyForm.SetHoverImage<ButtonItem, Image>(buttonItem1, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), RibbonOverSpreadWatchlist.DecodeString(96014191, 6, null), 709, '˞'), true, 'ǽ', 410), 235, 134);
      RibbonTools.SetButtonImage<ButtonItem, Image>(buttonItem2, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(7, 11, 1925662361, 4), 335, 'Ŕ'), true, 'ȴ', 595), 326, 'ę');
      StrategyForm.SetHoverImage<ButtonItem, Image>(buttonItem2, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), RibbonOverSpreadWatchlist.DecodeString(96014206, 1, null), 101, '~'), true, '\u0008', 111), 668, 753);
      RibbonTools.SetButtonImage<ButtonItem, Image>(buttonItem3, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), DataFeedGridForm.DecryptString(27, 470645421, 4, 'Ý'), 988, 'χ'), true, '˪', 653), 783, '͐');
      StrategyForm.SetHoverImage<ButtonItem, Image>(buttonItem3, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), frmCalcoliRapidi.DecodeString(5, 1569611603, 25), 289, 'ĺ'), true, '\u0004', 99), 119, 26);

      // The buttons go into the container's SubItems in this order. The container itself is then
      // added to the bar's items, so the bar holds one item and the three buttons sit one level
      // down inside it.
      RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(itemContainer1, 900, '΄'), buttonItem1, '˗', 756);
      RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(itemContainer1, 590, 'Ɏ'), buttonItem2, 'Ȏ', 557);
      RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(itemContainer1, 446, 'ƾ'), buttonItem3, 'Ϙ', 1019);
      RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(RibbonOverSpreadScanner.GetRibbonBarItems<RibbonBar>(ribbonBar1, 1008, 954), itemContainer1, 'Þ', 253);

      // Handlers are attached after the buttons are placed. The buttons map in order to
      // ShowSearchResultNotice, ShowSearchResultCommon and ShowSearchResultMain.
      RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(buttonItem1, new EventHandler(this.ShowSearchResultNotice), 390, 392);
      RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(buttonItem2, new EventHandler(this.ShowSearchResultCommon), 69, 75);
      RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(buttonItem3, new EventHandler(this.ShowSearchResultMain), 48, 62);
      // The bar is added to the controls of the tab's panel only after its container, buttons,
      // images and handlers are all in place.
      ctlSidebarBacktest.GetControls<Control>(RibbonIcebergStrategySimpleGridAnalysis.GetPanel<RibbonTabItem>(ribbonTabItem1, 'ŗ', 286), 935, 915).Add(ribbonBar1);

      // The second bar follows the same pattern with two buttons. Its container is added by
      // calling Add directly on the collection returned for the bar's items.
      RibbonBar ribbonBar2 = new RibbonBar();
      RibbonIcebergStrategySimpleGridAnalysis.SetLicenseKey<string, RibbonBar>(ribbonBar2, RibbonNew.DecodeString(12, null, 6, 1391152095), 'Ȥ', 'ȍ');
      brameDor.frmAbout.SetControlText<Control, string>(ribbonBar2, RibbonIcebergStrategyFinderResults.GetTooltipText(), 752, 'ʷ');
      RibbonIcebergStrategyVolatilityCone.SetItemSpacing<RibbonBar>(ribbonBar2, 4, 'đ', 360);
      ItemContainer itemContainer2 = new ItemContainer();
      MainForm2.SetItemSpacing<ItemContainer>(itemContainer2, 4, 'µ', 'ò');
      ButtonItem buttonItem4 = new ButtonItem();
      RibbonIcebergPortfolio.SetItemText<string, BaseItem>(buttonItem4, RibbonIcebergStrategyFinderResults.GetTitleText(), 475, 400);
      RibbonNew.SetImagePosition<ButtonItem>(buttonItem4, eImagePosition.Top, 207, 'ô');
      ButtonItem buttonItem5 = new ButtonItem();
      RibbonIcebergPortfolio.SetItemText<string, BaseItem>(buttonItem5, RibbonIcebergStrategyFinderResults.GetHintText(), 1010, 953);
      RibbonNew.SetImagePosition<ButtonItem>(buttonItem5, eImagePosition.Top, 184, '\u0083');
      RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(itemContainer2, 400, 'Ɛ'), buttonItem4, 'ǈ', 491);
      RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(itemContainer2, 277, 'ĕ'), buttonItem5, 'Υ', 902);
      RibbonOverSpreadScanner.GetRibbonBarItems<RibbonBar>(ribbonBar2, 150, 220).Add(itemContainer2);

      // From here on, images and handlers are set through the DotNetBar Image, HoverImage and
      // Click members directly. Paths use Path.Combine with the same three-part layout as above:
      // base directory, folder string, file name. Every direct LoadImageFromFile call passes the
      // same trailing arguments, true, 'g' and 0.
      buttonItem4.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(3, 14, 1925662069, 7)), true, 'g', 0);
      buttonItem4.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonOverSpreadWatchlist.DecodeString(96014130, 5, null)), true, 'g', 0);
      buttonItem5.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(22, 26, 1925662337, 7)), true, 'g', 0);
      buttonItem5.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), RibbonOverSpreadWatchlist.DecodeString(96013966, 7, null)), true, 'g', 0);
      // Buttons four and five route to ShowSearchResultPlanning and ShowSearchResultTools.
      buttonItem4.Click += new EventHandler(this.ShowSearchResultPlanning);
      buttonItem5.Click += new EventHandler(this.ShowSearchResultTools);
      // The second bar joins the same panel after the first, reached through the tab's Panel
      // property.
      ribbonTabItem1.Panel.Controls.Add(ribbonBar2);

      // The third bar holds a single button in its own container and is configured entirely
      // through direct property assignments.
      RibbonBar ribbonBar3 = new RibbonBar();
      ribbonBar3.LicenseKey = RibbonNew.DecodeString(7, null, 8, 1391152081);
      ribbonBar3.Text = RibbonIcebergStrategyFinderResults.GetFooterText();
      ribbonBar3.ItemSpacing = 4;
      ItemContainer itemContainer3 = new ItemContainer();
      itemContainer3.ItemSpacing = 4;
      ButtonItem buttonItem6 = new ButtonItem();
      buttonItem6.Text = RibbonIcebergStrategyFinderResults.GetLabelText();
      buttonItem6.ImagePosition = eImagePosition.Top;
      // The button is added to the container before its images are set. Because it is the same
      // object either way, the images assigned next still apply to the button already in the
      // container.
      itemContainer3.SubItems.Add(buttonItem6);
      buttonItem6.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), frmUIPreview.DecodeString(3, 10, 4, 1081818702)), true, 'g', 0);
      buttonItem6.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), SplashForm.DecodeString(2L, 'M', 8, 727892203)), true, 'g', 0);
      // As with the other bars, the container is the bar's one item and the button sits inside it.
      ribbonBar3.Items.Add(itemContainer3);
      buttonItem6.Click += new EventHandler(this.ShowSearchResultFrame);
      // With this add, the panel holds all three bars in the order they were built.
      ribbonTabItem1.Panel.Controls.Add(ribbonBar3);
      // The panel is placed in ribbonControl's Controls before the tab joins its Items. The tab's
      // content is therefore already hosted by the ribbon control when the tab is registered.
      this.ribbonControl.Controls.Add(ribbonTabItem1.Panel);
      this.ribbonControl.Items.Add(ribbonTabItem1);
    }
  }
}

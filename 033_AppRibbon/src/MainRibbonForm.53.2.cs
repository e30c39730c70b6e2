using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Builds the scanner ribbon tab: four RibbonBars (scanner/pairs, columns, tools, signals)
		/// are filled into one RibbonPanel, then the panel and tab are registered with the host
		/// ribbon. Any failure while loading an image throws out of this method before the tab is
		/// added, so the tab either appears whole or not at all.
		/// </summary>
		private void BuildRibbonTabs3()
		{
			// Every button image is loaded from a path relative to the application base directory,
			// not the working directory, so a missing image file under that folder makes
			// Image.FromFile throw FileNotFoundException.
			string text = AppDomain.CurrentDomain.BaseDirectory;

			RibbonTabItem ribbonTabItem = new RibbonTabItem();
			ribbonTabItem.Text = RibbonOverSpreadScanner.TabText();
			ribbonTabItem.Style = eDotNetBarStyle.StyleManagerControlled;
			RibbonPanel ribbonPanel = new RibbonPanel();
			ribbonPanel.Dock = DockStyle.Fill;
			ribbonTabItem.Panel = ribbonPanel;
			// The tab item is published to CointegrationResultTabHelper before any bar exists, so
			// code reading it later sees the same instance that is finally added to the ribbon.
			CointegrationResultTabHelper.TabItem = ribbonTabItem;

			RibbonBar ribbonBar = new RibbonBar();
			ribbonBar.LicenseKey = frmStrategySettings.DecodeString(31, 6, 182111296, null);
			ribbonBar.Text = RibbonOverSpreadScanner.ScannerText();
			ribbonBar.ItemSpacing = 4;

			ItemContainer itemContainer = new ItemContainer();
			itemContainer.ItemSpacing = 4;
			ButtonItem showResultButton = new ButtonItem();
			showResultButton.Text = RibbonOverSpreadScanner.ShowResultText();
			showResultButton.ImagePosition = eImagePosition.Top;
			ButtonItem scannerMenuButton = new ButtonItem();
			scannerMenuButton.Text = RibbonOverSpreadScanner.ScannerText();
			scannerMenuButton.ImagePosition = eImagePosition.Top;
			// AutoExpandOnClick makes a click on this button open its sub-item popup; the button
			// itself has no Click handler, only its five sub-items do.
			scannerMenuButton.AutoExpandOnClick = true;
			ButtonItem overviewButton = new ButtonItem();
			overviewButton.Text = RibbonOverSpreadScanner.OverviewText();
			ButtonItem filtersButton = new ButtonItem();
			filtersButton.Text = RibbonOverSpreadScanner.FiltersText();
			ButtonItem historyButton = new ButtonItem();
			historyButton.Text = RibbonOverSpreadScanner.HistoryText();
			ButtonItem layoutButton = new ButtonItem();
			layoutButton.Text = RibbonOverSpreadScanner.LayoutText();
			ButtonItem ordersButton = new ButtonItem();
			ordersButton.Text = RibbonOverSpreadScanner.OrdersText();
			// Sub-items appear in the popup in the order they are added here.
			scannerMenuButton.SubItems.Add(overviewButton);
			scannerMenuButton.SubItems.Add(filtersButton);
			scannerMenuButton.SubItems.Add(historyButton);
			scannerMenuButton.SubItems.Add(layoutButton);
			scannerMenuButton.SubItems.Add(ordersButton);
			// Within an ItemContainer the buttons are laid out in insertion order, so reordering
			// these Add calls reorders the ribbon.
			itemContainer.SubItems.Add(showResultButton);
			itemContainer.SubItems.Add(scannerMenuButton);
			ribbonBar.Items.Add(itemContainer);
			showResultButton.Click += OnShowResultClick;
			overviewButton.Click += OnOverviewClick;
			filtersButton.Click += OnFiltersClick;
			historyButton.Click += OnHistoryClick;
			layoutButton.Click += OnLayoutClick;
			ordersButton.Click += OnOrdersClick;
			// Image.FromFile keeps the file open while the Image lives, so these icon files stay
			// locked for as long as the buttons hold them. The second argument asks GDI+ to apply
			// the embedded colour profile.
			showResultButton.Image = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(4, null, 826341463, 14L), frmStrategySettings.DecodeString(13, 3, 182111008, null)), true);
			// HoverImage replaces Image while the pointer is over the button; if it failed to
			// load, the whole method would throw rather than fall back to Image.
			showResultButton.HoverImage = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(0, null, 826341459, 8L), RibbonIcebergPortfolio.DecodeString(45598166, null, 4)), true);
			scannerMenuButton.Image = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(1, null, 826341458, 8L), frmStrategySettings.DecodeString(12, 6, 182111092, null)), true);
			scannerMenuButton.HoverImage = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(1, null, 826341458, 6L), RibbonIcebergPortfolio.DecodeString(45598259, null, 4)), true);

			ItemContainer itemContainer2 = new ItemContainer();
			itemContainer2.ItemSpacing = 4;
			ButtonItem pairActionButton = new ButtonItem();
			pairActionButton.Text = RibbonOverSpreadScanner.PairActionText();
			pairActionButton.ImagePosition = eImagePosition.Top;
			ButtonItem pairDeleteButton = new ButtonItem();
			pairDeleteButton.Text = RibbonOverSpreadScanner.PairDeleteText();
			pairDeleteButton.ImagePosition = eImagePosition.Top;
			ButtonItem pairListButton = new ButtonItem();
			pairListButton.Text = RibbonOverSpreadScanner.PairListText();
			pairListButton.ImagePosition = eImagePosition.Top;
			itemContainer2.SubItems.Add(pairActionButton);
			itemContainer2.SubItems.Add(pairDeleteButton);
			itemContainer2.SubItems.Add(pairListButton);
			ribbonBar.Items.Add(itemContainer2);
			pairActionButton.Click += OnPairContextAction;
			pairDeleteButton.Click += OnPairDeleteClick;
			pairListButton.Click += OnPairListClick;
			pairActionButton.Image = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(2, null, 826341457, 3L), RibbonIcebergIVCompare.DecodeString(4, 6, 2046525988, 10)), true);
			pairActionButton.HoverImage = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(8, null, 826341467, 8L), frmMain_it.DecodeString(1083112493, 2, 2)), true);
			pairDeleteButton.Image = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(2, null, 826341457, 15L), RibbonIcebergPortfolio.DecodeString(45598087, null, 0)), true);
			pairDeleteButton.HoverImage = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(3, null, 826341456, 0L), RibbonChart.DecodeString(0, 1596270020, 3)), true);
			pairListButton.Image = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(2, null, 826341457, 12L), frmOptimizeParameter.DecodeString(4, null, 826342410, 9L)), true);
			pairListButton.HoverImage = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(1, null, 826341458, 14L), ResourceLookup.DecodeString('O', 144713061, null, 3)), true);
			// Panel.Controls order determines how the bars are docked in the panel, so this first
			// bar must be added before the columns, tools and signals bars.
			ribbonTabItem.Panel.Controls.Add(ribbonBar);

			RibbonBar ribbonBar2 = new RibbonBar();
			ribbonBar2.LicenseKey = frmStrategySettings.DecodeString(7, 3, 182111301, null);
			ribbonBar2.Text = RibbonOverSpreadScanner.ColumnsBarText();
			ribbonBar2.ItemSpacing = 4;
			ItemContainer itemContainer3 = new ItemContainer();
			itemContainer3.ItemSpacing = 4;
			ButtonItem alertButton = new ButtonItem();
			alertButton.Text = RibbonOverSpreadScanner.AlertText();
			alertButton.ImagePosition = eImagePosition.Top;
			ButtonItem loadLayoutButton = new ButtonItem();
			loadLayoutButton.Text = RibbonOverSpreadScanner.LoadColumnLayoutText();
			loadLayoutButton.ImagePosition = eImagePosition.Top;
			ButtonItem saveLayoutButton = new ButtonItem();
			saveLayoutButton.Text = RibbonOverSpreadScanner.SaveColumnLayoutText();
			saveLayoutButton.ImagePosition = eImagePosition.Top;
			itemContainer3.SubItems.Add(alertButton);
			itemContainer3.SubItems.Add(loadLayoutButton);
			itemContainer3.SubItems.Add(saveLayoutButton);
			ribbonBar2.Items.Add(itemContainer3);
			alertButton.Click += OnAlertClick;
			loadLayoutButton.Click += OnLoadColumnLayoutClick;
			saveLayoutButton.Click += OnSaveColumnLayoutClick;
			alertButton.Image = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(0, null, 826341459, 6L), frmUIPreview.DecodeString(6, null, 1354106021)), true);
			alertButton.HoverImage = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(5, null, 826341462, 10L), frmOptimizeParameter.DecodeString(1, null, 826342457, 10L)), true);
			loadLayoutButton.Image = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(1, null, 826341458, 15L), frmUIPreview.DecodeString(0, null, 1354106696)), true);
			loadLayoutButton.HoverImage = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(3, null, 826341456, 0L), frmOptimizeParameter.DecodeString(8, null, 826342434, 11L)), true);
			saveLayoutButton.Image = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(4, null, 826341463, 3L), ResourceLookup.DecodeString(')', 144713403, null, 6)), true);
			saveLayoutButton.HoverImage = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(4, null, 826341463, 15L), RibbonIcebergIVCompare.DecodeString(1, 7, 2046529466, 1)), true);
			ribbonTabItem.Panel.Controls.Add(ribbonBar2);

			RibbonBar ribbonBar3 = new RibbonBar();
			ribbonBar3.LicenseKey = frmStrategySettings.DecodeString(14, 2, 182111300, null);
			ribbonBar3.Text = RibbonOverSpreadScanner.ToolsBarText();
			ribbonBar3.ItemSpacing = 4;
			ItemContainer itemContainer4 = new ItemContainer { ItemSpacing = 4 };
			ButtonItem helpButton = new ButtonItem();
			helpButton.Text = RibbonOverSpreadScanner.HelpText();
			helpButton.ImagePosition = eImagePosition.Top;
			ButtonItem applyFiltersButton = new ButtonItem();
			applyFiltersButton.Text = RibbonOverSpreadScanner.ApplyFiltersText();
			applyFiltersButton.ImagePosition = eImagePosition.Top;
			ButtonItem detailCompareButton = new ButtonItem();
			detailCompareButton.Text = RibbonOverSpreadScanner.DetailCompareText();
			detailCompareButton.ImagePosition = eImagePosition.Top;
			itemContainer4.SubItems.Add(helpButton);
			itemContainer4.SubItems.Add(applyFiltersButton);
			itemContainer4.SubItems.Add(detailCompareButton);
			ribbonBar3.Items.Add(itemContainer4);
			// The help button is exposed through CointegrationResultTabHelper, presumably so other
			// code can reach it; it is stored before its handler and images are attached, so
			// readers may see it without an image if they run in between.
			CointegrationResultTabHelper.HelpButton = helpButton;
			helpButton.Click += OnHelpClick;
			applyFiltersButton.Click += OnApplyFiltersClick;
			detailCompareButton.Click += OnDetailCompareClick;
			helpButton.Image = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(5, null, 826341462, 11L), frmUIPreview.DecodeString(7, null, 1354106078)), true);
			helpButton.HoverImage = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(3, null, 826341456, 6L), frmOptimizeParameter.DecodeString(7, null, 826342389, 3L)), true);
			applyFiltersButton.Image = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(8, null, 826341467, 6L), FeedConnection.DecodeString(307719153, null, 8)), true);
			applyFiltersButton.HoverImage = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(1, null, 826341458, 9L), frmStrategySettings.DecodeString(19, 4, 182111172, null)), true);
			detailCompareButton.Image = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(7, null, 826341460, 7L), RibbonIcebergPortfolio.DecodeString(45598141, null, 1)), true);
			detailCompareButton.HoverImage = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(0, null, 826341459, 1L), RibbonChart.DecodeString(7, 1596270005, 4)), true);

			// MissingDataFilterHandlers carries its own state and receives this form as Owner; its
			// handler, not a method of this form, answers the missing-data button click.
			MissingDataFilterHandlers missingDataHandlers = new MissingDataFilterHandlers();
			missingDataHandlers.Owner = this;
			ItemContainer itemContainer5 = new ItemContainer { ItemSpacing = 4 };
			ButtonItem missingDataButton = new ButtonItem();
			missingDataButton.Text = RibbonOverSpreadScanner.MissingDataText();
			missingDataButton.ImagePosition = eImagePosition.Top;
			// The button is stored on the handler object first and then always reached through
			// MissingDataItem, so the helper, the container and the click subscription all refer
			// to the same instance.
			missingDataHandlers.MissingDataItem = missingDataButton;
			itemContainer5.SubItems.Add(missingDataHandlers.MissingDataItem);
			// The missing-data button sits in its own container inside the tools bar rather than
			// alongside help, filters and compare, giving it a separate group in the same bar.
			ribbonBar3.Items.Add(itemContainer5);
			// Published to CointegrationResultTabHelper, like HelpButton, so the missing-data
			// button can be reached outside this form.
			CointegrationResultTabHelper.MissingDataButton = missingDataHandlers.MissingDataItem;
			missingDataHandlers.MissingDataItem.Click += missingDataHandlers.OnFilterMissingDataChanged;
			missingDataHandlers.MissingDataItem.Image = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(7, null, 826341460, 11L), frmUIPreview.DecodeString(1, null, 1354106724)), true);
			missingDataHandlers.MissingDataItem.HoverImage = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(8, null, 826341467, 2L), frmOptimizeParameter.DecodeString(2, null, 826342490, 13L)), true);
			ribbonTabItem.Panel.Controls.Add(ribbonBar3);

			// Same structure as the other bars, written with an object initializer; the license
			// key, text and spacing are set before items are added.
			RibbonBar ribbonBar4 = new RibbonBar
			{
				LicenseKey = frmStrategySettings.DecodeString(1, 4, 182111298, null),
				Text = RibbonOverSpreadScanner.SignalsBarText(),
				ItemSpacing = 4
			};
			ItemContainer itemContainer6 = new ItemContainer { ItemSpacing = 4 };
			ButtonItem signalsMenuButton = new ButtonItem();
			signalsMenuButton.Text = RibbonOverSpreadScanner.SignalsText();
			signalsMenuButton.ImagePosition = eImagePosition.Top;
			// Like the scanner menu, this button only opens its popup; the selection, order and
			// chart actions are handled by the sub-items.
			signalsMenuButton.AutoExpandOnClick = true;
			ButtonItem selectPairButton = new ButtonItem();
			selectPairButton.Text = RibbonOverSpreadScanner.SelectPairText();
			ButtonItem orderButton = new ButtonItem();
			orderButton.Text = RibbonOverSpreadScanner.OrderText();
			ButtonItem chartSignalButton = new ButtonItem();
			chartSignalButton.Text = RibbonOverSpreadScanner.ChartSignalText();
			signalsMenuButton.SubItems.Add(selectPairButton);
			signalsMenuButton.SubItems.Add(orderButton);
			signalsMenuButton.SubItems.Add(chartSignalButton);
			itemContainer6.SubItems.Add(signalsMenuButton);
			ribbonBar4.Items.Add(itemContainer6);
			selectPairButton.Click += OnSelectPairClick;
			orderButton.Click += OnOrderClick;
			chartSignalButton.Click += OnChartSignalClick;
			signalsMenuButton.Image = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(4, null, 826341463, 5L), frmUIPreview.DecodeString(3, null, 1354105931)), true);
			signalsMenuButton.HoverImage = Image.FromFile(Path.Combine(text, frmOptimizeParameter.DecodeString(1, null, 826341458, 0L), frmOptimizeParameter.DecodeString(4, null, 826342277, 12L)), true);
			ribbonTabItem.Panel.Controls.Add(ribbonBar4);

			// The panel must be in the ribbon's Controls before the tab is added to Items, so the
			// tab has its content attached when it becomes selectable.
			RibbonHost.Ribbon.Controls.Add(ribbonTabItem.Panel);
			RibbonHost.Ribbon.Items.Add(ribbonTabItem);
		}
	}
}

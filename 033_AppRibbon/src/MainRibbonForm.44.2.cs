/*
 * Builds one more tab for the main form's ribbon and attaches it to the ribbon control.
 * BuildRibbon6 creates a tab holding four ribbon bars. Each bar holds an item container with two
 * buttons that show their image above the text. The method connects the buttons to the form's
 * click handlers and loads normal and hover images from files under a folder read from an
 * application-domain setting. The tab and the ignore-sessions button are also stored on
 * activeDockTarget, and ribbonControl must already exist when this runs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon;

internal sealed partial class MainRibbonForm : RibbonForm
{
	private void BuildRibbon6()
	{
		// The setting is cast with "as", so a value that is not a string gives null, and
		// Path.Combine then throws ArgumentNullException at the first image load, before any bar
		// is placed on the panel.
		string imageFolder = WatchlistSettingsPanel.ReadDomainSetting<AppDomain>(TextBuilder.DecodeString('\u0084', 136), 'ʉ', 739) as string;

		RibbonTabItem tab = new RibbonTabItem();
		tab.Text = RibbonIcebergVolatilityFinder.ComparisonTabText();
		tab.Style = eDotNetBarStyle.OfficeMobile2014;
		RibbonPanel panel = new RibbonPanel();
		panel.Dock = DockStyle.Fill;
		tab.Panel = panel;
		// The tab is handed to activeDockTarget before any bar is built, so if a later image load
		// throws, ComparisonTab still refers to a tab that never reaches the ribbon.
		activeDockTarget.ComparisonTab = tab;

		RibbonBar comparisonBar = new RibbonBar();
		comparisonBar.LicenseKey = frmStrategySettings.DecodeString(8, 5, 182111299, null);
		comparisonBar.Text = RibbonIcebergVolatilityFinder.ComparisonTabText();
		comparisonBar.ItemSpacing = 4;
		ItemContainer comparisonContainer = new ItemContainer();
		comparisonContainer.ItemSpacing = 4;
		ButtonItem comparisonButton = new ButtonItem();
		comparisonButton.Text = RibbonIcebergVolatilityFinder.ComparisonButtonText();
		comparisonButton.ImagePosition = eImagePosition.Top;
		ButtonItem refreshButton = new ButtonItem();
		refreshButton.Text = RibbonIcebergVolatilityFinder.RefreshButtonText();
		refreshButton.ImagePosition = eImagePosition.Top;
		comparisonContainer.SubItems.Add(comparisonButton);
		comparisonContainer.SubItems.Add(refreshButton);
		// Only Click is hooked on these buttons, so they act as plain commands with no checked
		// state, unlike the ignore-sessions button further down.
		comparisonButton.Click += OnComparisonItemClicked;
		refreshButton.Click += OnRefreshClick3;
		// Each image path joins imageFolder, a sub-path and a file name. Image.FromFile with true
		// uses the file's embedded color management, throws FileNotFoundException when the file is
		// absent, and keeps the file open for as long as the image lives.
		comparisonButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(4, null, 826341463, 14L), frmMain_it.DecodeString(1083112846, 14, 5)), true);
		comparisonButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(2, null, 826341457, 1L), frmUIPreview.DecodeString(0, null, 1354106452)), true);
		refreshButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(3, null, 826341456, 8L), frmOptimizeParameter.DecodeString(3, null, 826342732, 15L)), true);
		refreshButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(5, null, 826341462, 12L), ResourceLookup.DecodeString('d', 144713508, null, 0)), true);
		// The buttons live in the container rather than directly in the bar, so the bar lays the
		// pair out as one group.
		comparisonBar.Items.Add(comparisonContainer);
		tab.Panel.Controls.Add(comparisonBar);

		RibbonBar editBar = new RibbonBar();
		editBar.LicenseKey = frmStrategySettings.DecodeString(15, 2, 182111300, null);
		editBar.Text = RibbonIcebergVolatilityFinder.EditGroupText();
		editBar.ItemSpacing = 4;
		ItemContainer editContainer = new ItemContainer();
		editContainer.ItemSpacing = 4;
		ButtonItem copyButton = new ButtonItem();
		copyButton.Text = RibbonIcebergVolatilityFinder.CopyButtonText();
		copyButton.ImagePosition = eImagePosition.Top;
		ButtonItem hedgeButton = new ButtonItem();
		hedgeButton.Text = RibbonIcebergVolatilityFinder.HedgeButtonText();
		hedgeButton.ImagePosition = eImagePosition.Top;
		copyButton.Click += OnCopyClick;
		hedgeButton.Click += OnHedgeClick;
		editContainer.SubItems.Add(copyButton);
		editContainer.SubItems.Add(hedgeButton);
		// Here the container is added to the bar before the images are loaded, unlike the first
		// bar; either order gives the same result once the bar is placed on the panel.
		editBar.Items.Add(editContainer);
		copyButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(1, null, 826341458, 3L), frmMain_it.DecodeString(1083113025, 7, 4)), true);
		copyButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(4, null, 826341463, 1L), frmUIPreview.DecodeString(4, null, 1354106083)), true);
		hedgeButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(5, null, 826341462, 1L), frmOptimizeParameter.DecodeString(8, null, 826342380, 9L)), true);
		hedgeButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(1, null, 826341458, 1L), ResourceLookup.DecodeString('\u001A', 144713170, null, 2)), true);
		tab.Panel.Controls.Add(editBar);

		RibbonBar toolsBar = new RibbonBar();
		toolsBar.LicenseKey = frmStrategySettings.DecodeString(14, 0, 182111302, null);
		toolsBar.Text = RibbonIcebergVolatilityFinder.ToolsGroupText();
		toolsBar.ItemSpacing = 4;
		ItemContainer toolsContainer = new ItemContainer();
		toolsContainer.ItemSpacing = 4;
		ButtonItem stockScanButton = new ButtonItem();
		stockScanButton.Text = RibbonIcebergVolatilityFinder.StockScanButtonText();
		stockScanButton.ImagePosition = eImagePosition.Top;
		ButtonItem conversionButton = new ButtonItem();
		conversionButton.Text = RibbonIcebergVolatilityFinder.ConversionButtonText();
		conversionButton.ImagePosition = eImagePosition.Top;
		stockScanButton.Click += OnStockScanClick;
		conversionButton.Click += OnConversionClick;
		stockScanButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(1, null, 826341458, 3L), ResourceLookup.DecodeString('Q', 144713215, null, 7)), true);
		stockScanButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(4, null, 826341463, 8L), RibbonIcebergIVCompare.DecodeString(4, 13, 2046529315, 9)), true);
		conversionButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(5, null, 826341462, 8L), frmMain_it.DecodeString(1083113390, 10, 3)), true);
		conversionButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(2, null, 826341457, 9L), frmUIPreview.DecodeString(0, null, 1354106058)), true);
		toolsContainer.SubItems.Add(stockScanButton);
		toolsContainer.SubItems.Add(conversionButton);
		toolsBar.Items.Add(toolsContainer);
		tab.Panel.Controls.Add(toolsBar);

		// Object initializers are used here, but the bar has the same structure as the three
		// before it: a title, spacing 4 and one container of two buttons.
		RibbonBar sessionsBar = new RibbonBar
		{
			LicenseKey = frmStrategySettings.DecodeString(7, 4, 182111298, null),
			Text = RibbonIcebergVolatilityFinder.OptionsGroupText(),
			ItemSpacing = 4
		};
		// The handler keeps a reference back to this form and to its button. The button is added
		// to the container through the handler's property, so the handler, the container and
		// activeDockTarget all refer to one item.
		IgnoreSessionsHandler ignoreSessions = new IgnoreSessionsHandler();
		ignoreSessions.Owner = this;
		ItemContainer sessionsContainer = new ItemContainer { ItemSpacing = 4 };
		ButtonItem ignoreSessionsButton = new ButtonItem();
		ignoreSessionsButton.Text = RibbonIcebergVolatilityFinder.IgnoreSessionsButtonText();
		ignoreSessionsButton.ImagePosition = eImagePosition.Top;
		// AutoCheckOnClick makes each click toggle Checked and raise CheckedChanged. That is why
		// the handler below is attached to CheckedChanged instead of Click, and it runs both when
		// the button becomes checked and when it becomes unchecked.
		ignoreSessionsButton.AutoCheckOnClick = true;
		ignoreSessions.IgnoreSessionsItem = ignoreSessionsButton;
		ButtonItem syncButton = new ButtonItem();
		syncButton.Text = RibbonIcebergVolatilityFinder.SyncButtonText();
		syncButton.ImagePosition = eImagePosition.Top;
		sessionsContainer.SubItems.Add(ignoreSessions.IgnoreSessionsItem);
		sessionsContainer.SubItems.Add(syncButton);
		sessionsBar.Items.Add(sessionsContainer);
		ignoreSessions.IgnoreSessionsItem.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(6, null, 826341461, 1L), RibbonIcebergPortfolio.DecodeString(45598371, null, 7)), true);
		ignoreSessions.IgnoreSessionsItem.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(8, null, 826341467, 12L), ResourceLookup.DecodeString('K', 144713473, null, 0)), true);
		syncButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(1, null, 826341458, 1L), RibbonIcebergPortfolio.DecodeString(45596797, null, 4)), true);
		syncButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(2, null, 826341457, 7L), RibbonChart.DecodeString(0, 1596270498, 13)), true);
		ignoreSessions.IgnoreSessionsItem.CheckedChanged += ignoreSessions.OnIgnoreSessionsClick;
		syncButton.Click += OnSyncComparisonClick;
		// activeDockTarget gets this same button instance, so code there can read or change its
		// checked state.
		activeDockTarget.ShowImpliedButton = ignoreSessions.IgnoreSessionsItem;
		tab.Panel.Controls.Add(sessionsBar);

		// Both steps are needed: the panel must be a child control of the ribbon to be drawn, and
		// the tab must be in Items to appear as a selectable tab. Added last, the tab follows any
		// tabs already present.
		ribbonControl.Ribbon.Controls.Add(tab.Panel);
		ribbonControl.Ribbon.Items.Add(tab);
	}
}

/*
 * Builds one ribbon tab with its panel, fills that panel with bars of image buttons, and registers
 * the tab on the form's ribbon control. The tab, a hidden bar and some of the buttons are stored
 * on ChartButtonsPanel so code outside this method can reach them later. Each button's Click is
 * wired to a handler on this form. Button images are read from files under the application's base
 * directory, so those files must exist when this runs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;

namespace App.Ribbon;

internal sealed partial class MainRibbonForm : RibbonForm
{
	private void BuildRibbon19()
	{
		// Every image path below is combined onto this directory, so icons are found relative to
		// the install folder rather than the current working directory.
		string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
		RibbonTabItem ribbonTabItem = new RibbonTabItem();
		ribbonTabItem.Text = RibbonIcebergStrategyGeneral.ႤႨႥ();
		ribbonTabItem.Style = eDotNetBarStyle.OfficeMobile2014;
		ChartButtonsPanel.ReportTab = ribbonTabItem;
		RibbonPanel ribbonPanel = new RibbonPanel();
		ribbonPanel.Dock = DockStyle.Fill;
		ribbonTabItem.Panel = ribbonPanel;
		// The shared helper receives the tab before this method adds its own bars; the second call
		// near the end passes different flags and also returns the export button.
		BuildRibbonBar(this, ribbonTabItem, baseDirectory, true, false, false);
		RibbonBar ribbonBar = new RibbonBar();
		ribbonBar.LicenseKey = "defa-F9E3-B816-6CBB";
		ribbonBar.Text = RibbonIcebergStrategyGeneral.ႤႨႠ();
		ribbonBar.ItemSpacing = 4;
		// The bar starts hidden and is kept as ChartButtonsPanel.ReportBar below, so any later
		// showing goes through that reference.
		ribbonBar.Visible = false;
		ItemContainer itemContainer = new ItemContainer();
		itemContainer.ItemSpacing = 4;
		ButtonItem buttonItem = new ButtonItem();
		buttonItem.Text = RibbonIcebergStrategyGeneral.ႤႭႠ();
		buttonItem.ImagePosition = eImagePosition.Top;
		ButtonItem buttonItem2 = new ButtonItem();
		buttonItem2.Text = RibbonIcebergStrategyGeneral.ႤႭႨ();
		buttonItem2.ImagePosition = eImagePosition.Top;
		ButtonItem buttonItem3 = new ButtonItem();
		buttonItem3.Text = RibbonIcebergStrategyGeneral.ႤႭႳ();
		buttonItem3.ImagePosition = eImagePosition.Top;
		ButtonItem buttonItem4 = new ButtonItem();
		buttonItem4.Text = RibbonIcebergStrategyGeneral.ႤႰႣ();
		buttonItem4.ImagePosition = eImagePosition.Top;
		itemContainer.SubItems.Add(buttonItem);
		itemContainer.SubItems.Add(buttonItem2);
		itemContainer.SubItems.Add(buttonItem3);
		itemContainer.SubItems.Add(buttonItem4);
		ribbonBar.Items.Add(itemContainer);
		// Image.FromFile throws if a file is missing or unreadable, which stops the whole tab
		// build; the true argument applies the file's embedded color management.
		buttonItem.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.Ⴃ(5, null, 826341462, 15L), OrderConfirmationPanel.DecodeString(1955390330, 0, 6L, 4)), true);
		buttonItem.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.Ⴃ(5, null, 826341462, 6L), FeedConnection.DecodeString(307718499, null, 5)), true);
		buttonItem2.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.Ⴃ(6, null, 826341461, 3L), frmStrategySettings.Ⴃ(12, 7, 182110635, null)), true);
		buttonItem2.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.Ⴃ(1, null, 826341458, 1L), RibbonIcebergPortfolio.Ⴐ(45598628, null, 5)), true);
		buttonItem3.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.Ⴃ(8, null, 826341467, 4L), RibbonChart.Ⴃ(5, 1596270165, 14)), true);
		buttonItem3.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.Ⴃ(7, null, 826341460, 3L), OrderConfirmationPanel.DecodeString(1955390295, 1, 13L, 25)), true);
		buttonItem4.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.Ⴃ(7, null, 826341460, 9L), RibbonIcebergPortfolio.Ⴐ(45598594, null, 0)), true);
		buttonItem4.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.Ⴃ(6, null, 826341461, 13L), RibbonChart.Ⴃ(0, 1596270217, 10)), true);
		buttonItem.Click += OnStrategyPresetClick;
		buttonItem2.Click += OnStrategyAnalysisClick;
		buttonItem3.Click += OnStrategyRemoveClick;
		buttonItem4.Click += OnStrategyOptionsClick;
		// Only the third button and this bar are exposed on ChartButtonsPanel; the other three
		// buttons are reachable only through their handlers.
		ChartButtonsPanel.ReportsButton = buttonItem3;
		ChartButtonsPanel.ReportBar = ribbonBar;
		ribbonTabItem.Panel.Controls.Add(ribbonBar);
		// The second bar holds a single button whose caption uses the same string as the bar's
		// title.
		RibbonBar ribbonBar2 = new RibbonBar
		{
			LicenseKey = "defa-F9E3-B816-6CBB",
			Text = RibbonIcebergStrategyGeneral.ႤႣႭ(),
			ItemSpacing = 4
		};
		ItemContainer itemContainer2 = new ItemContainer
		{
			ItemSpacing = 4
		};
		ButtonItem buttonItem5 = new ButtonItem();
		buttonItem5.Text = RibbonIcebergStrategyGeneral.ႤႣႭ();
		buttonItem5.ImagePosition = eImagePosition.Top;
		itemContainer2.SubItems.Add(buttonItem5);
		ribbonBar2.Items.Add(itemContainer2);
		buttonItem5.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.Ⴃ(2, null, 826341457, 0L), frmStrategySettings.Ⴃ(6, 4, 182110798, null)), true);
		buttonItem5.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.Ⴃ(1, null, 826341458, 2L), RibbonIcebergPortfolio.Ⴐ(45598570, null, 6)), true);
		buttonItem5.Click += OnStrategyVolatilityTwoClick;
		ChartButtonsPanel.ClearButton = buttonItem5;
		ribbonTabItem.Panel.Controls.Add(ribbonBar2);
		// The first out argument stores the helper's button directly in
		// ChartButtonsPanel.ExportButton; the second result is discarded.
		BuildRibbonBar(this, ribbonTabItem, baseDirectory, false, true, true, out ChartButtonsPanel.ExportButton, false, out _);
		// Registration comes last, after every bar has been added to the panel.
		ribbonControl.ႷႥ.Controls.Add(ribbonTabItem.Panel);
		ribbonControl.ႷႥ.Items.Add(ribbonTabItem);
	}
}

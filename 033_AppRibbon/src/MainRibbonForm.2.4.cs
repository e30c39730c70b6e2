/*
 * Builds one ribbon tab that holds one ribbon bar with two item containers of buttons, each
 * showing its image above its text, then attaches the tab and its panel to the form's ribbon
 * control. A base directory is read first, and every button's image and hover image is loaded from
 * a path combined from it. The tab is handed to ChartPanel before its contents exist. Chart and
 * watchlist clicks go to this form's forwarding methods, accounts-details clicks go to a shared
 * handler instance, and the second container's button goes to OnSecondBarButtonClick.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using System.IO;

#pragma warning disable 618
namespace App.Ribbon {

	internal sealed partial class MainRibbonForm : RibbonForm {

		private void BuildRibbon12()
		{
			// The result is cast with as, so any non-string result becomes null. Path.Combine then
			// throws ArgumentNullException at the first image load, and every image below depends
			// on this value.
			string baseDirectory = OrderConfirmationOptions.Ⴗ<AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonWindow.ႰႷ(870, '\u036B'), 206, 212) as string;

			RibbonTabItem tab = new RibbonTabItem();
			tab.Text = brameDor.Resources.Forms.Ribbon.RibbonBroker.ႨႣ();
			tab.Style = eDotNetBarStyle.OfficeMobile2014;
			// ChartPanel receives the tab while it is still empty, so it holds the same object
			// that is filled in below.
			this.ChartPanel.ChartTab = tab;
			RibbonPanel panel = new RibbonPanel();
			panel.Dock = DockStyle.Fill;
			tab.Panel = panel;

			RibbonBar bar = new RibbonBar();
			bar.Name = ResourceLookup.Ⴐ(2, typeof(SearchBoxHandler), 0, 1178898572);
			bar.Text = brameDor.Resources.Forms.Ribbon.RibbonBroker.ႨႣ();
			bar.ItemSpacing = 4;

			ItemContainer container = new ItemContainer();
			container.ItemSpacing = 4;
			ButtonItem chartButton = new ButtonItem();
			chartButton.Text = brameDor.Resources.Forms.Ribbon.RibbonFile.ႰႣ();
			chartButton.ImagePosition = eImagePosition.Top;
			ButtonItem accountsDetailsButton = new ButtonItem();
			accountsDetailsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonTools.ႨႼ();
			accountsDetailsButton.ImagePosition = eImagePosition.Top;
			ButtonItem watchlistButton = new ButtonItem();
			watchlistButton.Text = brameDor.Resources.Forms.Ribbon.RibbonFile.ႰႼ();
			watchlistButton.ImagePosition = eImagePosition.Top;

			// Accounts details subscribes directly to ClickHandlers.Instance, while chart and
			// watchlist clicks pass through methods on this form.
			chartButton.Click += new EventHandler(this.ForwardChartEvent);
			accountsDetailsButton.Click += new EventHandler(ClickHandlers.Instance.OpenAccountsDetailsInChart);
			watchlistButton.Click += new EventHandler(this.ForwardWatchlistEvent);

			container.SubItems.Add(chartButton);
			container.SubItems.Add(accountsDetailsButton);
			container.SubItems.Add(watchlistButton);
			bar.Items.Add(container);

			// Image.FromFile throws if a file is missing, which stops the rest of this method. The
			// buttons are already in the bar by then, but the tab never reaches the ribbon.
			// Passing true makes the load use the file's embedded colour-management data.
			chartButton.Image = Image.FromFile(Path.Combine(baseDirectory, brameDor.Resources.Forms.frmMain.Ⴍ('\u00B1', 869900176, 0), brameDor.Resources.Forms.frmMainImages.ႰႰ(4, 1137878698, null)), true);
			chartButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, brameDor.Resources.Forms.frmMain.Ⴍ('\u00EC', 869900177, 1), ResourceLookup.Ⴐ(11, typeof(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut), 7, 1178899736)), true);
			accountsDetailsButton.Image = Image.FromFile(Path.Combine(baseDirectory, brameDor.Resources.Forms.frmMain.Ⴍ('\u00D4', 869900180, 4), brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844013637, null, 1, 10)), true);
			accountsDetailsButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, brameDor.Resources.Forms.frmMain.Ⴍ('\u0086', 869900178, 2), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265560987, null, 0)), true);
			watchlistButton.Image = Image.FromFile(Path.Combine(baseDirectory, brameDor.Resources.Forms.frmMain.Ⴍ('P', 869900180, 4), brameDor.Resources.Forms.frmMain.Ⴍ(':', 869898868, 2)), true);
			watchlistButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, brameDor.Resources.Forms.frmMain.Ⴍ('h', 869900180, 4), brameDor.Resources.Forms.frmMainImages.ႰႰ(7, 1137878604, null)), true);

			// This second container gives the bar a separate group holding one button.
			ItemContainer secondContainer = new ItemContainer() { ItemSpacing = 4 };
			ButtonItem secondButton = new ButtonItem();
			secondButton.Text = brameDor.Resources.Forms.frmMain.ႳႰႥ();
			secondButton.ImagePosition = eImagePosition.Top;
			secondButton.Click += new EventHandler(this.OnSecondBarButtonClick);
			secondContainer.SubItems.Add(secondButton);
			bar.Items.Add(secondContainer);
			secondButton.Image = Image.FromFile(Path.Combine(baseDirectory, brameDor.Resources.Forms.frmMain.Ⴍ('U', 869900178, 2), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴓ(493963750, 5, '\u0019')), true);
			secondButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, brameDor.Resources.Forms.frmMain.Ⴍ('\u0014', 869900177, 1), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(2, 3, 1871524218)), true);

			// These attachments run last. A failure in any earlier load therefore leaves the
			// ribbon control unchanged.
			tab.Panel.Controls.Add(bar);
			this.ribbonControl.ribbonControl.Controls.Add(tab.Panel);
			this.ribbonControl.ribbonControl.Items.Add(tab);
		}
	}
}

/*
 * Builds two ribbon tabs for the main form: a hedging tab with three groups of buttons, and a
 * Montecarlo tab with a single shared bar. Each tab gets a panel filling the ribbon, then bars are
 * added to that panel. Only then are the panel and tab registered with ribbonControl. Button
 * images are loaded from files under the application base directory. In the hedging tab every
 * click handler runs on one shared CrosshairHandlers instance, and the tab and its key buttons are
 * also stored in static AlertList members.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using brameDor;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private void BuildHedgingTab()
		{
			// One handlers object serves every button on this tab, including the menu holder, so
			// its Owner and CrosshairButton are the same for all of them.
			CrosshairHandlers handlers = new CrosshairHandlers();
			handlers.Owner = this;
			// Image paths are built from the base directory, so icons are found next to the
			// executable whatever the working directory is.
			string iconsPath = AppDomain.CurrentDomain.BaseDirectory;

			RibbonTabItem tab = new RibbonTabItem();
			tab.Text = RibbonIcebergStrategyHedgingSettings.GetMessageText();
			tab.Style = eDotNetBarStyle.OfficeMobile2014;
			// Each call of this method replaces the tab held in this static member.
			AlertList.HedgeTab = tab;
			RibbonPanel panel = new RibbonPanel();
			panel.Dock = DockStyle.Fill;
			// The panel must be assigned here because the Controls.Add calls below go through
			// tab.Panel, which would otherwise be null.
			tab.Panel = panel;

			// This call differs from the later one only in its third flag and in using the
			// overload without out parameters.
			CreateRibbonBar(this, tab, iconsPath, true, false, false);

			RibbonBar hedgeBar = new RibbonBar();
			hedgeBar.LicenseKey = RibbonNew.DecodeString(13, null, 5, 1391152092);
			hedgeBar.Text = RibbonIcebergStrategyHedgingSettings.GetLabelText();
			hedgeBar.ItemSpacing = 4;

			ItemContainer buttonsContainer = new ItemContainer();
			buttonsContainer.ItemSpacing = 4;
			ButtonItem firstButton = new ButtonItem();
			firstButton.Text = RibbonIcebergStrategyHedgingSettings.GetCaptionText();
			firstButton.ImagePosition = eImagePosition.Top;
			ButtonItem secondButton = new ButtonItem();
			secondButton.Text = RibbonIcebergStrategyHedgingSettings.GetHeaderText();
			secondButton.ImagePosition = eImagePosition.Top;
			buttonsContainer.SubItems.Add(firstButton);
			buttonsContainer.SubItems.Add(secondButton);
			hedgeBar.Items.Add(buttonsContainer);

			// Each path joins the base directory, a folder name and a file name returned by helper
			// string calls; the trailing arguments are the same for all six image loads.
			firstButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(iconsPath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), SplashForm.DecodeString(2L, '(', 7, 727893816)), true, 'g', 0);
			firstButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(iconsPath, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), ctlWelcome.DecodeString(604962386, null, '\'', 5)), true, 'g', 0);
			secondButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(iconsPath, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), ctlWelcome.DecodeString(604961244, null, '´', 0)), true, 'g', 0);
			secondButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(iconsPath, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), RibbonNew.DecodeString(13, null, 6, 1391152751)), true, 'g', 0);
			firstButton.Click += handlers.OnShowAbout;
			secondButton.Click += handlers.OnLockClick;
			tab.Panel.Controls.Add(hedgeBar);

			RibbonBar globalHedgeBar = new RibbonBar();
			globalHedgeBar.LicenseKey = RibbonNew.DecodeString(8, null, 3, 1391152090);
			globalHedgeBar.Text = RibbonIcebergStrategyHedgingSettings.GetButtonText();
			globalHedgeBar.ItemSpacing = 4;

			MenuItemHolder menuHolder = new MenuItemHolder();
			menuHolder.Handlers = handlers;
			// The holder keeps both the button and the shared handlers, so OnStrategyClick can use
			// them when the button is clicked.
			ItemContainer globalHedgeContainer = new ItemContainer { ItemSpacing = 4 };
			ButtonItem globalHedgeButton = new ButtonItem();
			globalHedgeButton.Text = RibbonIcebergStrategyHedgingSettings.GetTooltipText();
			globalHedgeButton.ImagePosition = eImagePosition.Top;
			menuHolder.MenuButton = globalHedgeButton;
			globalHedgeContainer.SubItems.Add(menuHolder.MenuButton);
			globalHedgeBar.Items.Add(globalHedgeContainer);

			// AlertList receives the same ButtonItem instance that sits in the container, not a
			// separate copy.
			AlertList.GlobalHedgeItem = menuHolder.MenuButton;
			menuHolder.MenuButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(iconsPath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), frmCalcoliRapidi.ႣႰ(6, 1569611511, 7)), true, 'g', 0);
			menuHolder.MenuButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(iconsPath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), ThemeSelectorControl.ResolveText('\u0097', 1, 387664755, 3)), true, 'g', 0);
			menuHolder.MenuButton.Click += menuHolder.OnStrategyClick;
			tab.Panel.Controls.Add(globalHedgeBar);

			ButtonItem secondaryButton;
			// The crosshair button is written straight into the handlers field, so
			// OnCrosshairButtonClick can reach it later.
			CreateRibbonBar(this, tab, iconsPath, true, false, true, out handlers.CrosshairButton, false, out secondaryButton);
			// The out button may come back null; in that case neither AlertList.CrosshairItem nor
			// the click handler is set.
			if (handlers.CrosshairButton != null)
			{
				AlertList.CrosshairItem = handlers.CrosshairButton;
				handlers.CrosshairButton.Click += handlers.OnCrosshairButtonClick;
			}

			// The panel must be added to Controls and the tab to Items; both are needed for the
			// tab to show its content.
			ribbonControl.Controls.Add(tab.Panel);
			ribbonControl.Items.Add(tab);
		}

		/// <summary>
		/// Follows the hedging pattern with only the shared bar and no handlers, storing the tab in
		/// ButtonGroupItem.RibbonTab.
		/// </summary>
		private void BuildMontecarloTab()
		{
			string iconsPath = AppDomain.CurrentDomain.BaseDirectory;

			RibbonTabItem tab = new RibbonTabItem();
			tab.Text = RibbonIcebergStrategyMontecarlo.ReadTextResource();
			tab.Style = eDotNetBarStyle.OfficeMobile2014;
			ButtonGroupItem.RibbonTab = tab;
			RibbonPanel panel = new RibbonPanel();
			panel.Dock = DockStyle.Fill;
			tab.Panel = panel;

			CreateRibbonBar(this, tab, iconsPath, false, false, false);

			ribbonControl.Controls.Add(tab.Panel);
			ribbonControl.Items.Add(tab);
		}
	}
}

/*
 * Builds a ribbon bar of strategy buttons for a tab and adds it to that tab's panel. A MenuContext
 * holding the owner form receives the clicks for template load and save, reset and the two action
 * buttons. A CrosshairToggleHandler3 shares that context and holds the optional crosshair item.
 * Flags decide which buttons exist. The crosshair and extra action buttons are handed back through
 * out parameters, and each is null when not created. Each icon and hover icon is loaded from a
 * file path combined under basePath.
 */
using System.Drawing;
using System.IO;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Returns null without building anything when owner or tab is null, and both out
		/// parameters are null in that case, so callers should check the result before using them.
		/// </summary>
		private static RibbonBar BuildStrategyRibbonBar(MainRibbonForm owner, RibbonTabItem tab, string basePath, bool showTemplates, bool noCrosshairClick, bool showCrosshair, out ButtonItem crosshairButton, bool showExtraAction, out ButtonItem extraActionButton)
		{
			MenuContext context = new MenuContext();
			context.Owner = owner;
			// Both out parameters are set before the early returns because C# requires every out
			// parameter to be assigned on each return path.
			extraActionButton = null;
			crosshairButton = null;
			if (context.Owner == null)
			{
				return null;
			}
			if (tab == null)
			{
				return null;
			}

			RibbonBar bar = new RibbonBar();
			bar.Name = ResourceLookup.GetString(8, typeof(DataHost), 7, 1178898571);
			bar.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.StrategyBarText();
			ThemeSettingsControl.SetRibbonItemSpacing(bar, 4, '§', 253);

			// The handler gets the same context as the other buttons, so its crosshair click acts
			// on the same owner.
			CrosshairToggleHandler3 crosshairHandler = new CrosshairToggleHandler3();
			crosshairHandler.PayoffHandlers = context;
			ItemContainer container = new ItemContainer();
			container.ItemSpacing = 4;

			// Stays null unless showTemplates is set, and every later use is guarded by that same
			// flag, so the sub-items added to it further down only ever reach a created button.
			ButtonItem templatesButton = null;
			if (showTemplates)
			{
				templatesButton = new ButtonItem();
				templatesButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.TemplatesText();
				templatesButton.ImagePosition = eImagePosition.Top;
				WelcomeForm.SetAutoExpand(templatesButton, true, 975, 'ϒ');
			}

			ButtonItem resetButton = new ButtonItem();
			resetButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ResetText();
			resetButton.ImagePosition = eImagePosition.Top;

			// Cleared here so that crosshairButton comes back as null when showCrosshair is false.
			crosshairHandler.CrosshairItem = null;
			if (showCrosshair)
			{
				ButtonItem crosshairItem = new ButtonItem();
				crosshairItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.CrosshairText();
				crosshairItem.ImagePosition = eImagePosition.Top;
				crosshairHandler.CrosshairItem = crosshairItem;
			}
			crosshairButton = crosshairHandler.CrosshairItem;

			// The first container keeps the order templates, reset, crosshair; for example, with
			// showTemplates false and showCrosshair true it holds reset followed by crosshair.
			if (showTemplates)
			{
				container.SubItems.Add(templatesButton);
			}
			container.SubItems.Add(resetButton);
			if (showCrosshair)
			{
				container.SubItems.Add(crosshairHandler.CrosshairItem);
			}
			bar.Items.Add(container);

			if (showTemplates)
			{
				ButtonItem loadButton = new ButtonItem();
				loadButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.LoadTemplateText();
				loadButton.ImagePosition = eImagePosition.Top;

				ButtonItem saveButton = new ButtonItem();
				saveButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.SaveTemplateText();
				saveButton.ImagePosition = eImagePosition.Top;

				ButtonItem moreButton = new ButtonItem();
				moreButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.MoreTemplatesText();
				moreButton.ImagePosition = eImagePosition.Top;
				// BeginGroup starts a new group before this entry. The entry is disabled, and its
				// click is wired to the shared handler named IgnoreEvent.
				moreButton.BeginGroup = true;
				moreButton.Enabled = false;

				templatesButton.SubItems.Add(loadButton);
				templatesButton.SubItems.Add(saveButton);
				templatesButton.SubItems.Add(moreButton);

				templatesButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.DecodeString('#', 869900177, 1), brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeString(typeof(BacktestRibbonState), 2043846246, 7)), true, 'g', 0);
				templatesButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.DecodeString('b', 869900179, 3), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.DecodeString(493964806, 0, 'ð')), true, 'g', 0);

				loadButton.Click += context.LoadPayoffTemplate;
				saveButton.Click += context.SavePayoffTemplate;
				moreButton.Click += EventHandlers.Shared.IgnoreEvent;
			}

			resetButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.DecodeString('\u001A', 869900176, 0), brameDor.Resources.UserControls.ctlWelcome.DecodeString(844015553, null, 1, 2)), true, 'g', 0);
			resetButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.DecodeString('\u001F', 869900179, 3), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(265560615, null, 5)), true, 'g', 0);
			resetButton.Click += context.OnResetStrategy;

			if (showCrosshair)
			{
				crosshairHandler.CrosshairItem.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.DecodeString('æ', 869900180, 4), PowerSavingsPanel.DecodeString(25442693, 14, 14, 2)), true, 'g', 0);
				crosshairHandler.CrosshairItem.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.DecodeString('Ê', 869900181, 5), brameDor.Resources.Forms.frmMainImages.DecodeString(3, 1137878617, null)), true, 'g', 0);
				// When noCrosshairClick is true the crosshair button still gets its images but no
				// click handler here; the caller still receives it through crosshairButton.
				if (!noCrosshairClick)
				{
					crosshairHandler.CrosshairItem.Click += crosshairHandler.OnCrosshairChanged;
				}
			}

			// This second container is created whatever the flags, so the bar always holds two
			// containers, and the action button is always present.
			ItemContainer actionContainer = new ItemContainer();
			actionContainer.ItemSpacing = 4;
			ButtonItem actionButton = new ButtonItem();
			actionButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ActionText();
			actionButton.ImagePosition = eImagePosition.Top;
			actionContainer.SubItems.Add(actionButton);
			bar.Items.Add(actionContainer);
			actionButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.DecodeString('ø', 869900179, 3), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.DecodeString(493964843, 2, 'ý')), true, 'g', 0);
			actionButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.DecodeString('C', 869900181, 5), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.DecodeString(20, 1, 1871524132)), true, 'g', 0);
			actionButton.Click += context.OnStrategyActionTwo;

			if (showExtraAction)
			{
				ButtonItem extraButton = new ButtonItem();
				extraButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ExtraActionText();
				extraButton.ImagePosition = eImagePosition.Top;
				extraActionButton = extraButton;
				actionContainer.SubItems.Add(extraActionButton);
				// Unlike every other image load in this method, these two calls pass false as the
				// second argument.
				extraActionButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.DecodeString('*', 869900179, 3), brameDor.Resources.Forms.frmMain.DecodeString('£', 869898293, 4)), false, 'g', 0);
				extraActionButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.DecodeString('º', 869900179, 3), brameDor.Resources.UserControls.ctlWelcome.DecodeString(844015268, null, 5, 0)), false, 'g', 0);
				extraActionButton.Click += context.OnStrategyActionThree;
			}

			// The bar is placed on the tab's panel and the same instance is returned to the
			// caller.
			tab.Panel.Controls.Add(bar);
			return bar;
		}
	}
}

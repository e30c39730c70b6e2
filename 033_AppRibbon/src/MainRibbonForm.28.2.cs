/*
 * Builds a ribbon bar of strategy buttons for a tab and attaches it to the tab's panel. Flags
 * choose whether the templates menu, crosshair button and feature button appear. Each button gets
 * its text from RibbonIcebergStrategyGeneral and its normal and hover images from files under
 * imageFolder. Clicks are routed to a shared PayoffTemplateHandlers instance, which holds the
 * owner form. The crosshair and feature buttons are returned through out parameters so the caller
 * can keep references to them.
 */
using DevComponents.DotNetBar;
using calneVo;
using brameDor.Properties;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.IBBanking;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Returns the attached bar, or null when owner or tab is null. The crosshair and feature
		/// buttons come back through the out parameters, or null when their flags are off.
		/// </summary>
		private static RibbonBar BuildRibbonBar(MainRibbonForm owner, RibbonTabItem tab, string imageFolder, bool showTemplates, bool enableCrosshairClick, bool showCrosshair, out ButtonItem crosshairButton, bool showFeature, out ButtonItem featureButton)
		{
			PayoffTemplateHandlers handlers = new PayoffTemplateHandlers();
			handlers.OwnerForm = owner;
			// Both out parameters must be assigned before the early returns below, so they start
			// as null.
			featureButton = null;
			crosshairButton = null;

			// A null owner or null tab returns before any control is created, and nothing is added
			// to any panel.
			if (handlers.OwnerForm == null)
				return null;
			if (tab == null)
				return null;

			RibbonBar bar = new RibbonBar();
			IcebergSettingsPanel2.SetLicenseKey<string, RibbonBar>(bar, frmStrategySettings.DecodeString(26, 0, 182111302, null), 73, 'a');
			bar.Text = RibbonIcebergStrategyGeneral.GetStrategyBarText();
			Common.SetLayoutValue<RibbonBar>(bar, 4, 334, 334);

			// The crosshair handler keeps the shared handlers and its own CrosshairItem, which
			// ApplyCrosshair later works on.
			CrosshairToggleHandler2 crosshairHandler = new CrosshairToggleHandler2();
			crosshairHandler.Owner = handlers;
			ItemContainer mainContainer = new ItemContainer();
			mainContainer.ItemSpacing = 4;

			// Stays null when showTemplates is false. Every later use is guarded by the same flag,
			// so it is never dereferenced as null.
			ButtonItem templatesButton = null;
			if (showTemplates)
			{
				templatesButton = new ButtonItem();
				templatesButton.Text = RibbonIcebergStrategyGeneral.GetTemplatesText();
				templatesButton.ImagePosition = eImagePosition.Top;
				RibbonIcebergStrategyGeneral.SetButtonOption<ButtonItem>(templatesButton, true, 838, 864);
			}

			ButtonItem openButton = new ButtonItem();
			openButton.Text = RibbonIcebergStrategyGeneral.GetOpenStrategyText();
			openButton.ImagePosition = eImagePosition.Top;

			// Cleared so the handler holds no item when the crosshair is hidden.
			crosshairHandler.CrosshairItem = null;
			if (showCrosshair)
			{
				ButtonItem crosshairItem = new ButtonItem();
				crosshairItem.Text = RibbonIcebergStrategyGeneral.GetCrosshairText();
				crosshairItem.ImagePosition = eImagePosition.Top;
				crosshairHandler.CrosshairItem = crosshairItem;
				crosshairButton = crosshairHandler.CrosshairItem;
			}

			// Adding order sets the left-to-right layout: templates, then open, then crosshair.
			if (showTemplates)
				mainContainer.SubItems.Add(templatesButton);
			mainContainer.SubItems.Add(openButton);
			if (showCrosshair)
				mainContainer.SubItems.Add(crosshairHandler.CrosshairItem);
			bar.Items.Add(mainContainer);

			if (showTemplates)
			{
				ButtonItem loadTemplateButton = new ButtonItem();
				loadTemplateButton.Text = RibbonIcebergStrategyGeneral.GetLoadTemplateText();
				loadTemplateButton.ImagePosition = eImagePosition.Top;

				ButtonItem saveTemplateButton = new ButtonItem();
				saveTemplateButton.Text = RibbonIcebergStrategyGeneral.GetSaveTemplateText();
				saveTemplateButton.ImagePosition = eImagePosition.Top;

				ButtonItem templateInfoButton = new ButtonItem();
				templateInfoButton.Text = RibbonIcebergStrategyGeneral.GetTemplateInfoText();
				templateInfoButton.ImagePosition = eImagePosition.Top;
				RibbonOrderManager.SetItemOption<BaseItem>(templateInfoButton, true, 337, 330);
				frmUIPreview.SetItemFlag<BaseItem>(templateInfoButton, false, 647, 'ʙ');

				templatesButton.SubItems.Add(loadTemplateButton);
				templatesButton.SubItems.Add(saveTemplateButton);
				templatesButton.SubItems.Add(templateInfoButton);

				// Image.FromFile throws if the file is missing. The exception leaves the method
				// before the bar reaches the tab panel. Each path joins imageFolder with two
				// decoded name parts.
				templatesButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(4, null, 826341463, 15L), OrderConfirmationPanel.DecodeString(1955390821, 6, 7L, 15)), true);
				templatesButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(6, null, 826341461, 3L), FeedConnection.DecodeString(307720012, null, 3)), true);

				loadTemplateButton.Click += handlers.OnLoadPayoffTemplate;
				saveTemplateButton.Click += handlers.OnSavePayoffTemplate;
				// The info entry gets a shared handler from DelegateCache instead of a template
				// action.
				templateInfoButton.Click += DelegateCache.Instance.NoOpHandlerD;
			}

			openButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(3, null, 826341456, 2L), frmMain_it.DecodeString(1083113362, 13, 2)), true);
			openButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(4, null, 826341463, 5L), frmUIPreview.DecodeString(1, null, 1354105896)), true);
			openButton.Click += handlers.OnOpenStrategyClick;

			if (showCrosshair)
			{
				crosshairHandler.CrosshairItem.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(0, null, 826341459, 1L), RibbonIcebergPortfolio.DecodeString(45596808, null, 1)), true);
				crosshairHandler.CrosshairItem.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(8, null, 826341467, 9L), ResourceLookup.DecodeString('®', 144713088, null, 0)), true);
				// With enableCrosshairClick false, the crosshair button is still shown but has no
				// click handler.
				if (enableCrosshairClick)
					crosshairHandler.CrosshairItem.Click += crosshairHandler.ApplyCrosshair;
			}

			// A second container groups the command button and the optional feature button as a
			// separate column in the bar.
			ItemContainer commandContainer = new ItemContainer();
			commandContainer.ItemSpacing = 4;
			ButtonItem commandButton = new ButtonItem();
			commandButton.Text = RibbonIcebergStrategyGeneral.GetStrategyCommandText();
			commandButton.ImagePosition = eImagePosition.Top;
			commandContainer.SubItems.Add(commandButton);
			bar.Items.Add(commandContainer);

			commandButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(2, null, 826341457, 3L), FeedConnection.DecodeString(307719987, null, 1)), true);
			commandButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(5, null, 826341462, 11L), frmStrategySettings.DecodeString(20, 1, 182110449, imageFolder)), true);
			commandButton.Click += handlers.OnStrategyCommandClick;

			// When showFeature is false, featureButton remains null for the caller.
			if (showFeature)
			{
				featureButton = new ButtonItem();
				featureButton.Text = RibbonIcebergStrategyGeneral.GetStrategyFeatureText();
				featureButton.ImagePosition = eImagePosition.Top;
				commandContainer.SubItems.Add(featureButton);

				featureButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(1, null, 826341458, 1L), frmUIPreview.DecodeString(6, null, 1354106847)));
				featureButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(0, null, 826341459, 2L), RibbonIcebergIVCompare.DecodeString(7, 14, 2046528608, 3)));
				featureButton.Click += handlers.OnStrategyFeatureClick;
			}

			// The bar is attached only after all items and images succeed, so a failure partway
			// leaves the tab unchanged.
			tab.Panel.Controls.Add(bar);
			return bar;
		}
	}
}

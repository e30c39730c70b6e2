/*
 * Builds two ribbon tabs on the main form, each with a docked panel, a titled RibbonBar and an
 * ItemContainer, then adds the tab's panel to ribbonControl.Controls and the tab to
 * ribbonControl.Items. BuildRibbonTabs9 fills its container through BuildMenuItems.
 * BuildRibbonContent adds one expandable series button whose drop-down gets a text button per
 * available time frame. A shared ButtonContext owns that button, and each drop-down entry gets its
 * own PeriodicityContext pointing back to it, so click and expand handlers can reach both the
 * chosen periodicity and the series button.
 */
using System;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		private void BuildRibbonTabs9()
		{
			// The result is cast with as, so a non-string result gives null; BuildRibbonContent
			// later passes the same kind of value to Path.Combine, which throws
			// ArgumentNullException on a null path.
			string baseDirectory = brameDor.frmAbout.ႣႤ<AppDomain>(brameDor.Resources.Forms.frmDataLogin.GetCurrentAppDomain(984, 993), 635, 'Ȑ') as string;

			RibbonTabItem tab = new RibbonTabItem();
			brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴀ<string, BaseItem>(tab, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.GetCaptionText(), 932, 1007);
			brameDor.Resources.UserControls.ctlWeb.SetItemStyle<BaseItem>(tab, eDotNetBarStyle.StyleManagerControlled, 344, 369);
			// The new tab is stored on AlertView2 before the tab is populated, so later code there
			// refers to this same instance.
			AlertView2.Tab = tab;

			RibbonPanel panel = new RibbonPanel();
			ThemeSelectorControl.SetDock<System.Windows.Forms.Control>(panel, System.Windows.Forms.DockStyle.Fill, 802, '͙');
			brameDor.frmCalcoliRapidi.ႤႤ<RibbonPanel, RibbonTabItem>(tab, panel, 'ă', 328);

			// CreateRibbonBar gets the same tab and base directory and runs before the bar built
			// below is added to tab.Panel.
			CreateRibbonBar(this, tab, baseDirectory, true, false, false);

			RibbonBar ribbonBar = new RibbonBar();
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.SetLicenseKey<string, RibbonBar>(ribbonBar, brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(5, null, 7, 1391152094), 'ê', 'Ã');
			brameDor.frmAbout.SetControlText<System.Windows.Forms.Control, string>(ribbonBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.GetTitleText(), 82, '\u0015');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.SetItemSpacing<RibbonBar>(ribbonBar, 4, 'Ǉ', 446);

			ItemContainer container = new ItemContainer();
			MainForm2.SetItemSpacing<ItemContainer>(container, 4, 'ş', 'Ę');
			// The container goes into ribbonBar.Items before BuildMenuItems fills it, so items
			// added there show inside this bar.
			ribbonBar.Items.Add(container);

			BuildMenuItems(this, container, baseDirectory);
			tab.Panel.Controls.Add(ribbonBar);

			// Both the panel and the tab are registered with ribbonControl; the panel goes into
			// Controls and the tab into Items.
			ribbonControl.Controls.Add(tab.Panel);
			ribbonControl.Items.Add(tab);
		}

		private void BuildRibbonContent()
		{
			// One ButtonContext is shared by every periodicity entry created below and by the
			// ExpandChange handler wired at the end.
			ButtonContext buttonContext = new ButtonContext();
			buttonContext.Owner = this;
			string baseDirectory = brameDor.frmAbout.ႣႤ<AppDomain>(brameDor.Resources.Forms.frmDataLogin.GetCurrentAppDomain(804, 797), 402, 'ǹ') as string;

			RibbonTabItem tab = new RibbonTabItem();
			brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴀ<string, BaseItem>(tab, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.GetDescription(), 143, 196);
			brameDor.Resources.UserControls.ctlWeb.SetItemStyle<BaseItem>(tab, eDotNetBarStyle.StyleManagerControlled, 537, 560);
			// ButtonRefresh keeps references to this form and the new tab.
			ButtonRefresh.Form = this;
			ButtonRefresh.Tab = tab;

			RibbonPanel panel = new RibbonPanel();
			ThemeSelectorControl.SetDock<System.Windows.Forms.Control>(panel, System.Windows.Forms.DockStyle.Fill, 488, 'Ɠ');
			brameDor.frmCalcoliRapidi.ႤႤ<RibbonPanel, RibbonTabItem>(tab, panel, 'ɂ', 521);

			CreateRibbonBar(this, tab, baseDirectory, true, false, false);

			RibbonBar ribbonBar = new RibbonBar();
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.SetLicenseKey<string, RibbonBar>(ribbonBar, brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(12, null, 6, 1391152095), 'Ȁ', 'ȩ');
			brameDor.frmAbout.SetControlText<System.Windows.Forms.Control, string>(ribbonBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.GetTitle(), 873, '̮');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.SetItemSpacing<RibbonBar>(ribbonBar, 4, '§', 222);

			ItemContainer container = new ItemContainer();
			MainForm2.SetItemSpacing<ItemContainer>(container, 4, '\u0002', 'E');
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.GetRibbonBarItems<RibbonBar>(ribbonBar, 277, 351), container, 'ɓ', 624);

			ButtonItem seriesItem = new ButtonItem();
			brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴀ<string, BaseItem>(seriesItem, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.GetCaption(), 642, 713);
			brameDor.Resources.Forms.Ribbon.RibbonNew.SetImagePosition<ButtonItem>(seriesItem, eImagePosition.Top, 219, 'à');
			brameDor.Properties.Resources.SetButtonStyle<ButtonItem>(seriesItem, eButtonStyle.ImageAndText, 395, 424);
			brameDor.frmCalcoliRapidi.SetAutoExpandOnClick<ButtonItem>(seriesItem, true, 'Ł', 'ű');
			// The series button is stored on the context first, so every later use, including the
			// loop's Owner.SeriesItem, goes through that reference.
			buttonContext.SeriesItem = seriesItem;
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Aphorisms.GetSubItems<BaseItem>(container, 744, '˨'), buttonContext.SeriesItem, 'Î', 237);

			DataFeed.PeriodicityPair[] timeFrames = galdaLio.Misc.MultiTimeframeHistoryConstants.AvailableTimeFrames;
			for (int index = 0; index < timeFrames.Length; index++)
			{
				// A fresh PeriodicityContext per entry lets each click handler know its own
				// periodicity without reading the sender.
				PeriodicityContext periodicityContext = new PeriodicityContext();
				periodicityContext.Owner = buttonContext;
				periodicityContext.Periodicity = timeFrames[index];
				// Null entries in AvailableTimeFrames are skipped, so no button or handler is
				// created for them; an array of three with one null yields two drop-down buttons.
				if (periodicityContext.Periodicity == null)
				{
					continue;
				}

				ButtonItem periodicityItem = new ButtonItem();
				brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴀ<string, BaseItem>(periodicityItem, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.Encodings<object>(periodicityContext.Periodicity, 'Ƈ', 392), 852, 799);
				brameDor.Properties.Resources.SetButtonStyle<ButtonItem>(periodicityItem, eButtonStyle.TextOnlyAlways, 578, 609);
				// The periodicity is also passed to SetItemTag along with the button, keeping the
				// value with the item itself.
				brameDor.Resources.Forms.frmMain.SetItemTag<object, BaseItem>(periodicityItem, periodicityContext.Periodicity, 811, 855);
				brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႣႭ<BaseItem, EventHandler>(periodicityItem, new EventHandler(periodicityContext.OnNotifyClick), 314, 308);
				// Each entry is added under the series button, which shows them as its drop-down
				// list.
				brameDor.Resources.Forms.Aphorisms.GetSubItems<BaseItem>(periodicityContext.Owner.SeriesItem, 788, '̔').Add(periodicityItem);
			}

			// Both images are loaded from files whose paths combine the application base directory
			// with two further parts.
			buttonContext.SeriesItem.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), brameDor.Resources.Forms.frmUIPreview.DecodeString(3, 2, 3, 1081818817)), true, 'g', 0);
			buttonContext.SeriesItem.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(System.IO.Path.Combine(baseDirectory, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), SplashForm.DecodeString(6L, '?', 5, 727892351)), true, 'g', 0);
			// The handler is attached after all entries exist, so OnPeriodicityCheck runs on
			// expansion with the full list already in place.
			buttonContext.SeriesItem.ExpandChange += new EventHandler(buttonContext.OnPeriodicityCheck);
			tab.Panel.Controls.Add(ribbonBar);

			ribbonControl.Controls.Add(tab.Panel);
			ribbonControl.Items.Add(tab);
		}
	}
}

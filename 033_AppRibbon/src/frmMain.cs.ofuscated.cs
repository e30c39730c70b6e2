/*
 * Builds premium-intelligence dock panels on the ribbon form in three ways: new, restored through
 * a load step, or filled from supplied workspace data under a given or fresh Guid. Each path
 * returns null when the permission check fails, fills its container with the control, creates a
 * dock container and wires events through BindPanelEvents. BindPanelEvents gives each panel an
 * ItemsPage holding the container, the control and this form, and routes text and strategy-file
 * events to it, while add-option events go to HandleAddOptionToStrategy. That handler finds a
 * strategy panel whose file name matches the event, adds a priced, traded option to its
 * underlying, and reports any failure in a dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using calneVo;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using brameDor;
using brameDor.Resources.Forms.Ribbon;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using IxroLio.Tools.LongShortPremiumIntelligence;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		private CtlPremiumIntelligence CreatePremiumIntelligencePanel()
		{
			if (!RibbonIcebergStrategyVolatilityCone.HasUserPermission(UserPermissions.PREMIUM_INTELLIGENCE, 267, 'ħ'))
			{
				return null;
			}

			CtlPremiumIntelligence ctl = new CtlPremiumIntelligence();
			ThemeSelectorControl.SetDock(ctl, DockStyle.Fill, 182, 'Í');
			object entry = CreateDockContainer(ctl,
				RibbonIcebergStrategyVolatilitySkew.GetPremiumTitle(ctl, 18, 103),
				PanelKind.PremiumIntelligence, Guid.NewGuid());
			BindPanelEvents(ctl, (beeDockContainerItem)entry);
			return ctl;
		}

		private CtlPremiumIntelligence RestorePremiumIntelligencePanel()
		{
			if (!RibbonIcebergStrategyVolatilityCone.HasUserPermission(UserPermissions.PREMIUM_INTELLIGENCE, 247, 'Û'))
			{
				return null;
			}

			CtlPremiumIntelligence ctl = new CtlPremiumIntelligence();
			ThemeSelectorControl.SetDock(ctl, DockStyle.Fill, 562, 'ɉ');
			// If loading fails, the control is disposed before returning null, because it is never
			// placed in a container.
			if (!RibbonFile.LoadPremiumData(ctl, 318, 'Ş'))
			{
				RibbonNew.DisposeComponent(ctl, 422, 'ƈ');
				return null;
			}

			object entry = CreateDockContainer(ctl, ctl.Title, PanelKind.PremiumIntelligence, Guid.NewGuid());
			BindPanelEvents(ctl, entry as beeDockContainerItem);
			return ctl;
		}

		private CtlPremiumIntelligence LoadPremiumIntelligencePanel(
			PremiumIntelligenceData p,
			Guid result)
		{
			if (p == null)
			{
				return null;
			}

			if (!RibbonIcebergStrategyVolatilityCone.HasUserPermission(UserPermissions.PREMIUM_INTELLIGENCE, 98, 'N'))
			{
				return null;
			}

			CtlPremiumIntelligence premiumIntelligence = new CtlPremiumIntelligence();
			ThemeSelectorControl.SetDock(premiumIntelligence, DockStyle.Fill, 885, '̎');
			// An empty Guid is swapped for a new one, so the container always gets a non-empty id.
			if (ViewControlHelpers.AreGuidsEqual(result, Guid.Empty, 74, '\''))
			{
				result = brameDor.frmAbout.CreateGuid('ɴ', 526);
			}

			object dockContainerItem = CreateDockContainer(premiumIntelligence,
				RibbonIcebergStrategyVolatilitySkew.GetPremiumTitle(premiumIntelligence, 359, 274),
				PanelKind.PremiumIntelligence, result);
			BindPanelEvents(premiumIntelligence, dockContainerItem as beeDockContainerItem);
			// The workspace data is applied only after the panel has a container and its events
			// are bound.
			premiumIntelligence.SetWorkspaceData(p, true);
			return premiumIntelligence;
		}

		private void BindPanelEvents(
			CtlPremiumIntelligence p,
			beeDockContainerItem dockItem)
		{
			ItemsPage page = new ItemsPage();
			page.ContainerItem = dockItem;
			page.PremiumView = p;
			page.Owner = this;
			// The page is built before this check, so a null control gets a page but no handlers.
			if (page.PremiumView == null)
			{
				return;
			}

			RibbonStockScanner.AddTextUpdatedHandler(page.PremiumView,
				new EventHandler(page.OnPremiumTextUpdated), 'ϑ', 974);
			page.PremiumView.OnOpenStrategyFile += page.OnPremiumTitleChanged;
			// The sender is dropped; only the event arguments go to the static handler.
			page.PremiumView.OnAddOptionToStrategy += (sender, e) => HandleAddOptionToStrategy(e);
		}

		private static void HandleAddOptionToStrategy(AddOptionToStrategyEventArgs p)
		{
			// Both locals are read by the finally block, so every early return in the try still
			// reaches the error report.
			string text = null;
			bool strategyFound = false;
			try
			{
				if (p == null ||
				    RibbonIcebergStrategyComparison.IsStringEmpty(DataManagerExt.GetStrategyFileName(p, 77, 83), 323, 256))
				{
					text = RibbonPremiumIntelligence.GetText08();
					return;
				}

				if (RibbonIcebergStrategyComparison.IsStringEmpty(GlobalWorkspace.GetUnderlyingSymbol(p, '˂', 764), 1016, 955) ||
				    brameDor.Resources.Forms.frmAbout.GetOptionChainElement(p, 'ʚ', 691) == null)
				{
					text = RibbonPremiumIntelligence.GetText09();
					return;
				}

				// Every form in InstanceCounts is searched, not just this one; a null key or a
				// form for which IsControlReady returns true is skipped.
				foreach (KeyValuePair<MainRibbonForm, int> entry in InstanceCounts)
				{
					if (entry.Key == null || TradingSettingsPanel.IsControlReady(entry.Key, 96, 125))
					{
						continue;
					}

					List<DevComponents.DotNetBar.DockContainerItem> dockItems = entry.Key.GetDockItems();
					if (dockItems == null)
					{
						continue;
					}

					foreach (DevComponents.DotNetBar.DockContainerItem dockItem in dockItems)
					{
						ctlStrategy ctlStrategy = FindDockContainerControl(dockItem) as ctlStrategy;
						if (ctlStrategy == null)
						{
							continue;
						}

						StrategyContext strategyContext =
							RibbonIcebergStrategyVegaInOut.GetStrategyContext(ctlStrategy, 637, 630);
						string fileName = strategyContext == null
							? null
							: SplashForm.GetFileName(strategyContext, 723, 669);
						// A strategy is skipped when it has no file name or when IsNotEqualText
						// reports that its name differs from the event's file name.
						if (RibbonIcebergStrategyComparison.IsStringEmpty(fileName, 947, 1008) ||
						    brameDor.frmCalcoliRapidiCommissioni.IsNotEqualText(fileName,
							    DataManagerExt.GetStrategyFileName(p, 837, 859), 643, 705))
						{
							continue;
						}

						// Set before the underlying lookup, so a later failure reports its own
						// message instead of the generic not-found text.
						strategyFound = true;
						Underlying underlying = RibbonHelp.FindUnderlying(
							RibbonIcebergStrategyVegaInOut.GetStrategyContext(ctlStrategy, 853, 862),
							GlobalWorkspace.GetUnderlyingSymbol(p, 'ή', 912), '͵', 837) as Underlying;
						if (underlying == null)
						{
							text = RibbonPremiumIntelligence.GetText12();
							return;
						}

						Option option = RibbonIcebergStrategySimpleGridAnalysis.CreateOption(
							RibbonIcebergStrategyVegaInOut.GetStrategyContext(ctlStrategy, 181, 190),
							GlobalWorkspace.GetUnderlyingSymbol(p, 'ˁ', 767),
							LanguageSettingsPanel.GetTradingClass(
								brameDor.Resources.Forms.frmAbout.GetOptionChainElement(p, 'ɤ', 589), 734, 689),
							brameDor.Resources.Forms.frmAbout.GetOptionChainElement(p, '͵', 860).Series,
							brameDor.Resources.Forms.frmAbout.GetOptionChainElement(p, '¸', 145).Strike,
							brameDor.Resources.Forms.frmAbout.GetOptionChainElement(p, '˕', 764).Expiry,
							true, false, 793, 772);
						// When no option is created, the message is set but the strategy control
						// is still attached below.
						if (option == null)
						{
							text = RibbonPremiumIntelligence.GetText10();
						}
						else
						{
							RibbonTPOImages.SetBidAsk(option,
								brameDor.Resources.Forms.frmMain.GetBid(p, 211, 206), 'Ð', '\u0096');
							RibbonTPOImages.SetBidAsk(option,
								RibbonIcebergIVCompare.GetAsk(p, '¡', 216), 'Ú', '\u009D');
							option.Last = p.Last;
							// The sign of Quantity picks the trade, and its absolute value is the
							// amount, so a quantity of -3 calls Sell(3) and 5 calls Buy(5). A zero
							// quantity triggers neither trade, yet the option is still added to
							// the underlying.
							int side = Math.Sign(p.Quantity);
							if (side == -1)
							{
								option.Sell(Math.Abs(p.Quantity), default(TradeLimitPrice), 0d, default(OrderSource));
							}
							else if (side == 1)
							{
								option.Buy(Math.Abs(p.Quantity), default(TradeLimitPrice), 0d, default(OrderSource));
							}

							underlying.AddOption(ref option);
						}

						AttachControl(entry.Key, ctlStrategy);
						// Only the first matching strategy control across all forms is handled.
						return;
					}
				}
			}
			finally
			{
				// If nothing matched and no other message was set, the generic text is used, so a
				// search that finds nothing still produces a dialog.
				if (!strategyFound && string.IsNullOrEmpty(text))
				{
					text = RibbonPremiumIntelligence.GetText11();
				}

				if (!string.IsNullOrEmpty(text))
				{
					beeDialogs.ShowTaskError(RibbonPremiumIntelligence.GetText07(), text, true, null);
				}
			}
		}
	}
}

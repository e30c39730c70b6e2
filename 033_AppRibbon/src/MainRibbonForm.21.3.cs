/*
 * Builds two tabs for the form's ribbon and adds them to ribbonControl. BuildRibbon10 creates a
 * tab whose panel holds an actions bar, a hedging bar and a strategy bar. It wires their clicks to
 * one CrosshairClosure and one ItemHolder, and publishes the tab and key buttons through
 * ChartWindowFlags. BuildSecondaryRibbon creates a second tab holding only the content from
 * BuildRibbonTab. In both methods the tab panel is added to ribbonControl's Controls before the
 * tab is added to its Items.
 */
using DevComponents.DotNetBar;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private void BuildRibbon10()
		{
			// This one instance handles clicks from both action buttons and the crosshair item,
			// and it is the parent of hedgeHolder, so every handler on this tab shares its state.
			CrosshairClosure closure = new CrosshairClosure();
			closure.Owner = this;
			// Every Image.FromFile call below combines this folder with two more path segments. If
			// the lookup gives anything but a string, the cast yields null and Path.Combine
			// throws.
			string imagePath = OrderConfirmationOptions.Ⴗ<AppDomain>(RibbonWindow.ႰႷ(794, '̗'), 191, 165) as string;

			RibbonTabItem tabItem = new RibbonTabItem();
			tabItem.Text = RibbonIcebergStrategyHedgingSettings.ႨႥ();
			tabItem.Style = eDotNetBarStyle.OfficeMobile2014;
			// The tab is published before any bars are added, so its panel is still empty at this
			// point.
			ChartWindowFlags.ChartTab = tabItem;
			RibbonPanel tabPanel = new RibbonPanel();
			tabPanel.Dock = DockStyle.Fill;
			tabItem.Panel = tabPanel;
			// The secondary tab calls this with the first flag false; that flag is the only
			// argument that differs between the two calls.
			BuildRibbonTab(this, tabItem, imagePath, true, false, false);

			RibbonBar actionsBar = new RibbonBar();
			actionsBar.Name = ResourceLookup.Ⴐ(6, typeof(global::ControlLookup.BarKey), 1, 1178898573);
			actionsBar.Text = RibbonIcebergStrategyHedgingSettings.ႷႷ();
			actionsBar.ItemSpacing = 4;

			ItemContainer actionsContainer = new ItemContainer();
			actionsContainer.ItemSpacing = 4;
			ButtonItem primaryButton = new ButtonItem();
			primaryButton.Text = RibbonIcebergStrategyHedgingSettings.ႷႣ();
			primaryButton.ImagePosition = eImagePosition.Top;
			ButtonItem secondaryButton = new ButtonItem();
			secondaryButton.Text = RibbonIcebergStrategyHedgingSettings.ႷႭ();
			secondaryButton.ImagePosition = eImagePosition.Top;
			actionsContainer.SubItems.Add(primaryButton);
			actionsContainer.SubItems.Add(secondaryButton);
			actionsBar.Items.Add(actionsContainer);

			// Each button gets a normal image and a hover image, loaded with embedded color
			// management. A missing file throws here, after the buttons are already in the
			// container.
			primaryButton.Image = Image.FromFile(Path.Combine(imagePath, frmMain.Ⴍ('¼', 869900180, 4), PowerSavingsPanel.DecodeString(25444102, 13, 15, 2)), true);
			primaryButton.HoverImage = Image.FromFile(Path.Combine(imagePath, frmMain.Ⴍ('\n', 869900178, 2), frmMainImages.Ⴍ(8, 7, 323202736, 8)), true);
			secondaryButton.Image = Image.FromFile(Path.Combine(imagePath, frmMain.Ⴍ('Ç', 869900181, 5), frmMainImages.Ⴍ(5, 10, 323202358, 22)), true);
			secondaryButton.HoverImage = Image.FromFile(Path.Combine(imagePath, frmMain.Ⴍ('Ù', 869900179, 3), RibbonWindow.Ⴍ(typeof(MainRibbonForm.DeltaTimeFrameClosure), 2043844664, 4)), true);
			primaryButton.Click += new EventHandler(closure.OnPrimaryStrategyAction);
			secondaryButton.Click += new EventHandler(closure.OnSplashStrategyAction);
			tabItem.Panel.Controls.Add(actionsBar);

			RibbonBar hedgingBar = new RibbonBar();
			hedgingBar.Name = ResourceLookup.Ⴐ(4, typeof(MainRibbonForm.PanelKey), 7, 1178898571);
			hedgingBar.Text = RibbonIcebergStrategyHedgingSettings.ႷႨ();
			hedgingBar.ItemSpacing = 4;

			// The hedge button is stored on the holder, and its click handler is the holder's
			// method, not the closure's; the holder links back to the closure through
			// ParentClosure.
			ItemHolder hedgeHolder = new ItemHolder();
			hedgeHolder.ParentClosure = closure;
			ItemContainer hedgingContainer = new ItemContainer { ItemSpacing = 4 };
			ButtonItem hedgeButton = new ButtonItem();
			hedgeButton.Text = RibbonIcebergStrategyHedgingSettings.ႷႤ();
			hedgeButton.ImagePosition = eImagePosition.Top;
			hedgeHolder.HedgeItem = hedgeButton;
			hedgingContainer.SubItems.Add(hedgeHolder.HedgeItem);
			hedgingBar.Items.Add(hedgingContainer);

			ChartWindowFlags.ActionButton = hedgeHolder.HedgeItem;
			hedgeHolder.HedgeItem.Image = Image.FromFile(Path.Combine(imagePath, frmMain.Ⴍ('Ó', 869900176, 0), frmOptimizeParameter.Ⴓ(265560579, null, 0)), true);
			hedgeHolder.HedgeItem.HoverImage = Image.FromFile(Path.Combine(imagePath, frmMain.Ⴍ('\u0015', 869900178, 2), frmMain.Ⴍ('\u000C', 869898586, 2)), true);
			hedgeHolder.HedgeItem.Click += new EventHandler(hedgeHolder.OnVolatilityHedgeToggled);
			tabItem.Panel.Controls.Add(hedgingBar);

			// The out argument writes straight into the closure's field. It can come back null,
			// and then the crosshair item is neither published nor wired.
			BuildStrategyRibbonBar(this, tabItem, imagePath, true, false, true, out closure.CrosshairItem, false, out ButtonItem strategyButton);
			if (closure.CrosshairItem != null)
			{
				ChartWindowFlags.HedgingCrosshairItem = closure.CrosshairItem;
				closure.CrosshairItem.Click += new EventHandler(closure.OnCrosshairToggled);
			}

			ribbonControl.ribbonControl.Controls.Add(tabItem.Panel);
			ribbonControl.ribbonControl.Items.Add(tabItem);
		}

		private void BuildSecondaryRibbon()
		{
			string imagePath = OrderConfirmationOptions.Ⴗ<AppDomain>(RibbonWindow.ႰႷ(905, '΄'), 524, 534) as string;

			RibbonTabItem tabItem = new RibbonTabItem();
			tabItem.Text = RibbonIcebergStrategyMontecarlo.ႷႤ();
			tabItem.Style = eDotNetBarStyle.OfficeMobile2014;
			// This tab is stored in ActiveButton.VolatilityTab, not in ChartWindowFlags, and gets
			// no ribbon bars of its own here.
			ActiveButton.VolatilityTab = tabItem;
			RibbonPanel tabPanel = new RibbonPanel();
			tabPanel.Dock = DockStyle.Fill;
			tabItem.Panel = tabPanel;
			BuildRibbonTab(this, tabItem, imagePath, false, false, false);

			ribbonControl.ribbonControl.Controls.Add(tabItem.Panel);
			ribbonControl.ribbonControl.Items.Add(tabItem);
		}
	}
}

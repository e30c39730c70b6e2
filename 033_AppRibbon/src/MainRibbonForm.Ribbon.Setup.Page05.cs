/*
 * Builds one ribbon tab for the main form: a tab item with a fill-docked panel holding a single
 * ribbon bar, into which five item containers (workspace, layout, tools, strategy, actions) are
 * added in that order. Every button shows its image above its caption, takes that caption from a
 * RibbonOpen getter, loads a normal and a hover image from files under the application base
 * directory, and has a Click handler that is a method of this form. The strategy and action
 * buttons are enabled or disabled from the current user's permissions. The tab is registered with
 * the ribbon control only at the end, after all its content is in place.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using calneVo;

using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Creates every control of this tab from scratch on each call and attaches it to
		/// ribbonControl, so calling it twice would add a second tab and a second set of handlers.
		/// </summary>
		private void BuildRibbon5()
		{
			// Every image path is rooted here, so the files are found relative to the application
			// folder rather than the process's current working directory.
			string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
			
			{
				//*** Panel principal
				RibbonTabItem ribbonTabItemMainMenu = new RibbonTabItem() { Text = RibbonOpen.GetTabText(), Style = eDotNetBarStyle.OfficeMobile2014 };
				// Only the reference to the tab is handed to ActiveSearch here; the tab still has
				// no panel or content at this point.
				this.ActiveSearch.StrategyTab = ribbonTabItemMainMenu;
				RibbonPanel ribbonPanelMenu01 = new RibbonPanel() { Dock = DockStyle.Fill };
				ribbonTabItemMainMenu.Panel = ribbonPanelMenu01;
				//***

				//*** RibbonBar
				RibbonBar ribbonBarMenu05 = new RibbonBar();
				ribbonBarMenu05.LicenseKey = frmStrategySettings.DecodeString(25, 7, 182111297, null);
				ribbonBarMenu05.Text = RibbonOpen.GetBarText();
				// Bar and containers all use a spacing of 4, which keeps the gaps between groups
				// and between buttons uniform.
				ribbonBarMenu05.ItemSpacing = 4;
				//***
				
				//*** Workspace
				{
					// Each group is its own ItemContainer, so its buttons sit together as one
					// block inside the bar.
					ItemContainer itemContainerWorkspace = new ItemContainer() { ItemSpacing = 4 };
					
					ButtonItem buttonItemLoadWorkspace = new ButtonItem()
					{
						Text = RibbonOpen.GetLoadWorkspaceText(),
						ImagePosition = eImagePosition.Top
					};
					
					buttonItemLoadWorkspace.Click += LoadWorkspaceFromFile;
					// Each image path is the base directory plus a folder and a file name, both
					// returned by DecodeString calls. Image.FromFile throws if the file is
					// missing, which stops BuildRibbon5 before the tab is registered. It also
					// keeps the file open until the image is disposed. The true argument turns on
					// the image's embedded color management.
					buttonItemLoadWorkspace.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(8, null, 826341467, 2L), ResourceLookup.DecodeString('\u00F5', 144713883, null, 5)), true);
					buttonItemLoadWorkspace.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(5, null, 826341462, 6L), RibbonIcebergIVCompare.DecodeString(7, 13, 2046528899, 2)), true);
					
					itemContainerWorkspace.SubItems.Add(buttonItemLoadWorkspace);
					// Containers are added to the bar in the order the blocks run, and that order
					// is their left-to-right order on screen.
					ribbonBarMenu05.Items.Add(itemContainerWorkspace);
				}
				//*** Workspace
				
				//*** Layout
				{
					ItemContainer itemContainerLayout = new ItemContainer() { ItemSpacing = 4 };
					
					ButtonItem buttonItemRefreshLayout = new ButtonItem()
					{
						Text = RibbonOpen.GetRefreshLayoutText(),
						ImagePosition = eImagePosition.Top
					};
					
					ButtonItem buttonItemSecondLayout = new ButtonItem()
					{
						Text = RibbonOpen.GetSecondLayoutText(),
						ImagePosition = eImagePosition.Top
					};
					
					ButtonItem buttonItemThirdLayout = new ButtonItem()
					{
						Text = RibbonOpen.GetThirdLayoutText(),
						ImagePosition = eImagePosition.Top
					};
					
					// Each layout button gets its own handler, so the three layouts are selected
					// independently.
					buttonItemRefreshLayout.Click += OnRefreshLayout;
					buttonItemSecondLayout.Click += OnSecondLayoutClick;
					buttonItemThirdLayout.Click += OnThirdLayoutClick;
					
					buttonItemRefreshLayout.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(1, null, 826341458, 15L), RibbonIcebergPortfolio.DecodeString(45598350, null, 8)), true);
					buttonItemRefreshLayout.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(3, null, 826341456, 9L), RibbonChart.DecodeString(7, 1596269898, 7)), true);
					
					buttonItemSecondLayout.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(1, null, 826341458, 11L), OrderConfirmationPanel.DecodeString(1955389529, 7, 12L, 20)), true);
					buttonItemSecondLayout.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(2, null, 826341457, 9L), FeedConnection.DecodeString(307718744, null, 1)), true);
					
					buttonItemThirdLayout.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(3, null, 826341456, 12L), frmStrategySettings.DecodeString(26, 8, 182111048, null)), true);
					buttonItemThirdLayout.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(1, null, 826341458, 9L), RibbonIcebergPortfolio.DecodeString(45598307, null, 8)), true);
					
					// Refresh, second and third are added in that order, which fixes their order
					// inside the container.
					itemContainerLayout.SubItems.Add(buttonItemRefreshLayout);
					itemContainerLayout.SubItems.Add(buttonItemSecondLayout);
					itemContainerLayout.SubItems.Add(buttonItemThirdLayout);
					ribbonBarMenu05.Items.Add(itemContainerLayout);
				}
				//*** Layout
				
				//*** Tools
				{
					ItemContainer itemContainerTools = new ItemContainer() { ItemSpacing = 4 };
					
					ButtonItem buttonItemFirstTool = new ButtonItem()
					{
						Text = RibbonOpen.GetFirstToolText(),
						ImagePosition = eImagePosition.Top
					};
					
					ButtonItem buttonItemSecondTool = new ButtonItem()
					{
						Text = RibbonOpen.GetSecondToolText(),
						ImagePosition = eImagePosition.Top
					};
					
					buttonItemFirstTool.Click += OnFirstToolClick;
					buttonItemSecondTool.Click += OnSecondToolClick;
					
					buttonItemFirstTool.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(5, null, 826341462, 14L), FeedConnection.DecodeString(307718716, null, 3)), true);
					buttonItemFirstTool.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(3, null, 826341456, 0L), frmStrategySettings.DecodeString(27, 6, 182111072, null)), true);
					
					buttonItemSecondTool.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(5, null, 826341462, 15L), RibbonIcebergPortfolio.DecodeString(45598332, null, 0)), true);
					buttonItemSecondTool.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(6, null, 826341461, 1L), RibbonChart.DecodeString(2, 1596269919, 14)), true);
					
					itemContainerTools.SubItems.Add(buttonItemFirstTool);
					itemContainerTools.SubItems.Add(buttonItemSecondTool);
					ribbonBarMenu05.Items.Add(itemContainerTools);
				}
				//*** Tools
				
				//*** Strategy
				{
					ItemContainer itemContainerStrategy = new ItemContainer() { ItemSpacing = 4 };
					
					ButtonItem buttonItemStrategy = new ButtonItem()
					{
						Text = RibbonOpen.GetStrategyPermissionText(),
						ImagePosition = eImagePosition.Top
					};
					
					// Permission is read once, while the ribbon is built; nothing in this method
					// changes Enabled later if the user's permissions change.
					buttonItemStrategy.Enabled = UserInfo.HasPermission(UserPermissions.CanUseStrategies);
					buttonItemStrategy.Click += OnStrategyPermissionClick;
					
					buttonItemStrategy.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(6, null, 826341461, 13L), frmUIPreview.DecodeString(0, null, 1354106571)), true);
					buttonItemStrategy.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(0, null, 826341459, 5L), frmOptimizeParameter.DecodeString(6, null, 826342870, 6L)), true);
					
					itemContainerStrategy.SubItems.Add(buttonItemStrategy);
					ribbonBarMenu05.Items.Add(itemContainerStrategy);
				}
				//*** Strategy
				
				//*** Actions
				{
					ItemContainer itemContainerActions = new ItemContainer() { ItemSpacing = 4 };
					
					ButtonItem buttonItemLaunch = new ButtonItem()
					{
						Text = RibbonOpen.GetLaunchText(),
						ImagePosition = eImagePosition.Top
					};
					
					ButtonItem buttonItemPrimaryAction = new ButtonItem()
					{
						Text = RibbonOpen.GetPrimaryActionText(),
						ImagePosition = eImagePosition.Top
					};
					
					ButtonItem buttonItemSecondaryAction = new ButtonItem()
					{
						Text = RibbonOpen.GetSecondaryActionText(),
						ImagePosition = eImagePosition.Top
					};
					
					// All three action buttons depend on the same CanReadBeedoc permission, so
					// they are enabled or disabled together.
					buttonItemLaunch.Enabled = UserInfo.HasPermission(UserPermissions.CanReadBeedoc);
					buttonItemPrimaryAction.Enabled = UserInfo.HasPermission(UserPermissions.CanReadBeedoc);
					buttonItemSecondaryAction.Enabled = UserInfo.HasPermission(UserPermissions.CanReadBeedoc);
					
					buttonItemPrimaryAction.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(7, null, 826341460, 3L), RibbonIcebergIVCompare.DecodeString(0, 2, 2046528920, 4)), true);
					buttonItemPrimaryAction.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(6, null, 826341461, 12L), frmMain_it.DecodeString(1083112471, 9, 5)), true);
					
					// Unlike the other image loads, these three buttons call Image.FromFile
					// without the color management argument, so its default of false applies.
					buttonItemLaunch.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(4, null, 826341463, 11L), frmUIPreview.DecodeString(6, null, 1354106597)));
					buttonItemLaunch.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(2, null, 826341457, 5L), RibbonIcebergPortfolio.DecodeString(45598279, null, 0)));
					
					buttonItemSecondaryAction.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(0, null, 826341459, 2L), frmMain_it.DecodeString(1083112844, 11, 7)));
					buttonItemSecondaryAction.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(2, null, 826341457, 1L), frmUIPreview.DecodeString(7, null, 1354106451)));
					
					// Primary action is added before Launch, so on screen it appears first even
					// though Launch is declared first.
					itemContainerActions.SubItems.Add(buttonItemPrimaryAction);
					itemContainerActions.SubItems.Add(buttonItemLaunch);
					itemContainerActions.SubItems.Add(buttonItemSecondaryAction);
					ribbonBarMenu05.Items.Add(itemContainerActions);
					
					// Handlers are attached after the buttons join the container; the order makes
					// no difference, since no click can arrive while this method runs.
					buttonItemLaunch.Click += OnLaunchClick;
					buttonItemPrimaryAction.Click += OnPrimaryActionClick;
					buttonItemSecondaryAction.Click += OnSecondaryActionClick;
				}
				//*** Actions
				
				ribbonTabItemMainMenu.Panel.Controls.Add(ribbonBarMenu05);

				// The panel is added to the ribbon's Controls collection as a control in its own
				// right, apart from the tab item that refers to it.
				this.ribbonControl.Ribbon.Controls.Add(ribbonTabItemMainMenu.Panel);

				// Adding the tab item last means it joins the ribbon with its panel, bar and all
				// buttons already built.
				this.ribbonControl.Ribbon.Items.Add(ribbonTabItemMainMenu);
			}
		}
	}
}

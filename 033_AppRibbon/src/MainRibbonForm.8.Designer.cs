using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		private void InitializeHelpTab()
		{
			string imagesRoot = AppDomain.CurrentDomain.BaseDirectory;

			RibbonTabItem helpTab = new RibbonTabItem();
			helpTab.Text = RibbonHelp.TabText();
			helpTab.Style = eDotNetBarStyle.OfficeMobile2014;
			AlertItems.ToolsTab = helpTab;

			RibbonPanel helpPanel = new RibbonPanel();
			helpPanel.Dock = DockStyle.Fill;
			helpTab.Panel = helpPanel;

			// First group: session reset, help link and support link
			RibbonBar sessionBar = new RibbonBar();
			sessionBar.LicenseKey = ResourceLookup.DecodeString(10, typeof(MainForm), 0, 1178898572);
			sessionBar.Text = RibbonHelp.FirstBarText();
			sessionBar.ItemSpacing = 4;

			ItemContainer sessionContainer = new ItemContainer();
			sessionContainer.ItemSpacing = 4;
			ButtonItem resetSessionButton = new ButtonItem();
			resetSessionButton.Text = RibbonHelp.ResetSessionKeyText();
			resetSessionButton.ImagePosition = eImagePosition.Top;
			resetSessionButton.Click += ClickHandlers.Instance.ResetSessionKey;
			resetSessionButton.Image = Image.FromFile(Path.Combine(imagesRoot, frmMain.DecodeString('Ì', 869900181, 5), RibbonIcebergStrategyHedgingCharts.DecodeString(14, 7, 1871524070)), true);
			resetSessionButton.HoverImage = Image.FromFile(Path.Combine(imagesRoot, frmMain.DecodeString('ó', 869900182, 6), PowerSavingsPanel.DecodeString(25442716, 11, 15, 3)), true);
			sessionContainer.SubItems.Add(resetSessionButton);
			sessionBar.Items.Add(sessionContainer);

			ItemContainer linksContainer = new ItemContainer();
			linksContainer.ItemSpacing = 4;
			ButtonItem helpLinkButton = new ButtonItem();
			helpLinkButton.Text = RibbonHelp.OpenHelpLinkText();
			helpLinkButton.ImagePosition = eImagePosition.Top;
			ButtonItem supportLinkButton = new ButtonItem();
			supportLinkButton.Text = RibbonHelp.OpenSupportLinkText();
			supportLinkButton.ImagePosition = eImagePosition.Top;
			helpLinkButton.Click += ClickHandlers.Instance.OpenHelpLink;
			supportLinkButton.Click += ClickHandlers.Instance.OpenSupportLink;
			linksContainer.SubItems.Add(helpLinkButton);
			linksContainer.SubItems.Add(supportLinkButton);
			sessionBar.Items.Add(linksContainer);

			helpLinkButton.Image = Image.FromFile(Path.Combine(imagesRoot, frmMain.DecodeString('1', 869900182, 6), ResourceLookup.DecodeString(12, typeof(MainForm.ColorFilter), 0, 1178900110)), true);
			helpLinkButton.HoverImage = Image.FromFile(Path.Combine(imagesRoot, frmMain.DecodeString('\u009D', 869900177, 1), ctlWelcome.DecodeString(844015585, null, 3, 15)), true);
			supportLinkButton.Image = Image.FromFile(Path.Combine(imagesRoot, frmMain.DecodeString('\u0086', 869900176, 0), frmOptimizeParameter.DecodeString(265560671, null, 6)), true);
			supportLinkButton.HoverImage = Image.FromFile(Path.Combine(imagesRoot, frmMain.DecodeString('0', 869900179, 3), frmMain.DecodeString('\u0081', 869898920, 7)), true);
			helpTab.Panel.Controls.Add(sessionBar);

			// Second group: help dialog, user guide and data folder
			RibbonBar guidesBar = new RibbonBar();
			guidesBar.LicenseKey = ResourceLookup.DecodeString(14, typeof(FrmSettings), 3, 1178898575);
			guidesBar.Text = RibbonHelp.SecondBarText();
			guidesBar.ItemSpacing = 4;

			ItemContainer guidesContainer = new ItemContainer();
			guidesContainer.ItemSpacing = 4;
			ButtonItem helpDialogButton = new ButtonItem();
			helpDialogButton.Text = RibbonHelp.HelpDialogText();
			helpDialogButton.ImagePosition = eImagePosition.Top;
			ButtonItem userGuideButton = new ButtonItem();
			userGuideButton.Text = RibbonHelp.UserGuideText();
			userGuideButton.ImagePosition = eImagePosition.Top;
			ButtonItem dataFolderButton = new ButtonItem();
			dataFolderButton.Text = RibbonHelp.DataFolderText();
			dataFolderButton.ImagePosition = eImagePosition.Top;
			helpDialogButton.Click += ClickHandlers.Instance.ShowHelpDialogMessage;
			userGuideButton.Click += ClickHandlers.Instance.ShowUserGuideMessage;
			dataFolderButton.Click += ClickHandlers.Instance.OpenDataFolder;
			guidesContainer.SubItems.Add(helpDialogButton);
			guidesContainer.SubItems.Add(userGuideButton);
			guidesContainer.SubItems.Add(dataFolderButton);
			guidesBar.Items.Add(guidesContainer);

			helpDialogButton.Image = Image.FromFile(Path.Combine(imagesRoot, frmMain.DecodeString('_', 869900184, 8), RibbonWindow.DecodeString(typeof(AccountTabNameKey), 2043846338, 7)), true);
			helpDialogButton.HoverImage = Image.FromFile(Path.Combine(imagesRoot, frmMain.DecodeString('Ü', 869900176, 0), RibbonIcebergStrategyVolatilitySmile.DecodeString(493964938, 6, 'ý')), true);
			userGuideButton.Image = Image.FromFile(Path.Combine(imagesRoot, frmMain.DecodeString('~', 869900184, 8), RibbonIcebergStrategyHedgingCharts.DecodeString(30, 4, 1871524084)), true);
			userGuideButton.HoverImage = Image.FromFile(Path.Combine(imagesRoot, frmMain.DecodeString('´', 869900182, 6), PowerSavingsPanel.DecodeString(25442731, 11, 13, 0)), true);
			dataFolderButton.Image = Image.FromFile(Path.Combine(imagesRoot, frmMain.DecodeString('\'', 869900180, 4), frmMainImages.DecodeString(0, 8, 323202064, 17)), true);
			dataFolderButton.HoverImage = Image.FromFile(Path.Combine(imagesRoot, frmMain.DecodeString('\u0082', 869900179, 3), RibbonWindow.DecodeString(typeof(ActionPanelGroup), 2043846352, 0)), true);
			helpTab.Panel.Controls.Add(guidesBar);

			// Third group: about window
			RibbonBar aboutBar = new RibbonBar()
			{
				LicenseKey = ResourceLookup.DecodeString(3, typeof(NameSelectorContext), 2, 1178898574),
				Text = RibbonHelp.AboutText(),
				ItemSpacing = 4
			};

			ItemContainer aboutContainer = new ItemContainer() { ItemSpacing = 4 };
			ButtonItem aboutButton = new ButtonItem();
			aboutButton.Text = RibbonHelp.AboutText();
			aboutButton.ImagePosition = eImagePosition.Top;
			aboutButton.Click += ClickHandlers.Instance.ShowAboutWindow;
			aboutContainer.SubItems.Add(aboutButton);
			aboutBar.Items.Add(aboutContainer);

			aboutButton.Image = Image.FromFile(Path.Combine(imagesRoot, frmMain.DecodeString('ð', 869900184, 8), ResourceLookup.DecodeString(0, typeof(MasterStrategyOpener), 2, 1178900117)), true);
			aboutButton.HoverImage = Image.FromFile(Path.Combine(imagesRoot, frmMain.DecodeString('\u009F', 869900182, 6), ctlWelcome.DecodeString(844015556, null, 8, 14)), true);
			helpTab.Panel.Controls.Add(aboutBar);

			ribbonControl.ribbonControl.Controls.Add(helpTab.Panel);
			ribbonControl.ribbonControl.Items.Add(helpTab);
		}
	}
}

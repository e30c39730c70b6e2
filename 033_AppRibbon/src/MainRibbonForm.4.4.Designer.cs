using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.Editors;
using brameDor;
using brameDor.Resources.Forms.Ribbon;
using calneVo;
using DevComponents.DotNetBar;
using System.Resources;
using System.Security.Policy;
using System.Security.Principal;
using DevComponents.Editors.DateTimeAdv;
using beeUI;
using beeExpertGenerator;
using miraFen;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private static void BuildPopupMenu(MainRibbonForm owner, ItemContainer container, string basePath)
		{
			FinderHandlers handlers = new FinderHandlers();
			handlers.Owner = owner;
			if (handlers.Owner == null || container == null)
			{
				return;
			}

			ButtonItem buttonItem = new ButtonItem();
			buttonItem.Text = RibbonIcebergStrategyGeneral.FinderMenuText();
			buttonItem.ImagePosition = eImagePosition.Top;
			GlobalWorkspace.SetButtonOption<ButtonItem>(buttonItem, true, 'ɔ', 525);
			ButtonItem menuButton = buttonItem;

			container.SubItems.Add(menuButton);

			BacktestGridView.SetItemImage<Image, ButtonItem>(menuButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(basePath, WatchlistSettingsPanel.GetCachedString(0, null, typeof(global::MainForm), 1626914457), RibbonChartImages.GetResourceString(5, 'q', 306866323), '˴', 703), true, 258, 264), 187, 154);
			frmConnectDataFeed.SetSecondaryImage<ButtonItem, Image>(menuButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(basePath, WatchlistSettingsPanel.GetCachedString(4, null, typeof(RibbonNewsReader), 1626914461), RibbonOpen.GetResourceString(8, 1269779691, null), 'ű', 314), true, 1012, 1022), 817, '͐');

			ButtonItem runFinderItem = new ButtonItem();
			runFinderItem.Text = RibbonIcebergStrategyGeneral.RunFinderText();

			ButtonItem exportItem = new ButtonItem();
			exportItem.Text = RibbonIcebergStrategyGeneral.ExportStrategyText();
			exportItem.BeginGroup = true;

			ButtonItem backtestItem = new ButtonItem();
			backtestItem.Text = RibbonIcebergStrategyGeneral.BacktestText();

			menuButton.SubItems.Add(runFinderItem);
			menuButton.SubItems.Add(exportItem);
			menuButton.SubItems.Add(backtestItem);

			runFinderItem.Click += new EventHandler(handlers.RunFinder);
			exportItem.Click += new EventHandler(handlers.ExportStrategy);
			backtestItem.Click += new EventHandler(handlers.ShowBacktest);
		}
	}
}

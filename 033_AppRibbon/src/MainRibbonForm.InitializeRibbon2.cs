/*
 * Builds one ribbon tab and attaches it to ribbonControl. It creates a tab item with a fill-docked
 * panel and stores the tab in CointegrationHost.Tab. It then fills a ribbon bar with an item
 * container and passes it to BuildPopupMenu, and adds tab buttons using a caption resolved once at
 * the start.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using brameDor;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private void InitializeRibbon2()
		{
			// caption is typed IComparable, yet it is read with as string below (null if not a
			// string) and with direct casts later (which throw instead).
			IComparable caption = MainWindowWorkspace.ResolveText<AppDomain>(RibbonIcebergStrategyVegaInOut.DecodeString(16, 84), 383, 'Ź');
			RibbonTabItem ribbonTabItem = new RibbonTabItem();
			frmCalcoliRapidiCommissioni.ApplyText<string, BaseItem>(ribbonTabItem, RibbonIcebergStrategyVolatilitySmile.GetTabText(), 'â', 'î');
			RibbonIcebergIVCompare.ApplyStyle<BaseItem>(ribbonTabItem, (eDotNetBarStyle)9, 596, 610);
			CointegrationHost.Tab = ribbonTabItem;
			RibbonPanel ribbonPanel = new RibbonPanel();
			frmCalcoliRapidiCommissioni.ApplyDock<Control>(ribbonPanel, DockStyle.Fill, '˯', 733);
			RibbonIcebergStrategyVolatilitySkew.AttachPanel<RibbonTabItem, RibbonPanel>(ribbonTabItem, ribbonPanel, 241, 202);
			CreateRibbonBar(this, ribbonTabItem, caption as string, true, false, false);
			RibbonBar ribbonBar = new RibbonBar();
			frmCalcoliRapidi.SetBarText<string, RibbonBar>(ribbonBar, RibbonWatchlist.Decode(1162288599, 7, null), 64, '/');
			RibbonOverSpreadScanner.ApplyName<Control, string>(ribbonBar, RibbonIcebergStrategyVolatilitySmile.GetBarText(), 70, 89);
			RibbonOverSpreadView.ApplyIndex<RibbonBar>(ribbonBar, 4, 718, 679);
			ItemContainer itemContainer = new ItemContainer();
			RibbonTools.ApplyLayout<ItemContainer>(itemContainer, 4, 371, 304);
			RibbonIcebergStrategyVolatilityIndex.AddItem<BaseItem, SubItemsCollection>(GenericCaller.FindRibbonItem<RibbonBar>(ribbonBar, 935, 989), itemContainer, 'l', 'i');
			BuildPopupMenu(this, itemContainer, (string)caption);
			// ribbonTabItem.Panel is the panel attached above, so that attachment must run before
			// this line.
			ribbonTabItem.Panel.Controls.Add(ribbonBar);
			ButtonItem firstButton;
			ButtonItem secondButton;
			// The two buttons returned through out are not used anywhere else in this method.
			AddTabButtons(this, ribbonTabItem, (string)caption, false, false, false, out firstButton, false, out secondButton);
			// The panel goes into Controls and the tab into Items; each is added separately.
			ribbonControl.Controls.Add(ribbonTabItem.Panel);
			ribbonControl.Items.Add(ribbonTabItem);
		}
	}
}

/*
 * Builds a two-level tabbed account view: a top tab strip holds four fixed panels, and one of them
 * hosts a nested strip with one tab per account. The constructor first runs InitializeComponent,
 * which creates and links the tabs, then, outside designer mode and only when account state is
 * given, fills the fixed panels with detail and balance controls and adds a tab for each non-null
 * account, sorted by name. Both strips are then painted with the canvas color and a contrasting
 * white or black control box. SelectAccount later switches the nested strip to the tab whose text
 * matches a given name, moving to the UI thread when needed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using RestSharp;
using AccountDetails = SaxoBank.AccountDetails;

namespace App.SymbolSelection
{
	internal sealed class AccountTabsControl : AccountsDetailsControl
	{
		private AccountDetailsPanel2 _orderEntry;

		private SuperTabControl _tabCtlAccounts;

		private SuperTabItem tradesTabItem;

		private SuperTabControlPanel accountsTabItemContainer;

		private SuperTabItem accountsTabItem;

		private SuperTabControlPanel tabItemContainer;

		private SuperTabItem orderEntryTabItem;

		private SuperTabControl _frmTabContainer;

		private AccountDetailsPanel _frmOrdersList;

		private AccountBalanceGrid _frmTrades;

		private SuperTabControlPanel orderTabItemContainer;

		private SuperTabControlPanel tradesTabItemContainer;

		private SuperTabItem ordersTabItem;

		private IContainer components;

		/// <summary>
		/// c is passed only to the balance grid, and e supplies the client, user and account
		/// details; with e null, only the designer-built tabs and their colors are set up.
		/// </summary>
		public AccountTabsControl(RestClient c, AccountDataState e)
		{
			this.InitializeComponent();
			// UsageMode is Designtime while the form designer hosts the control, so in that case
			// no data-backed child controls are created.
			if (LicenseManager.UsageMode != LicenseUsageMode.Designtime && e != null)
			{
				this._orderEntry = new AccountDetailsPanel2(e.ClientDetails)
				{
					Dock = DockStyle.Fill
				};
				this._frmOrdersList = new AccountDetailsPanel(e.UserDetails)
				{
					Dock = DockStyle.Fill
				};
				this._frmTrades = new AccountBalanceGrid(c)
				{
					Dock = DockStyle.Fill
				};
				this.tabItemContainer.Controls.Add(this._orderEntry);
				this.orderTabItemContainer.Controls.Add(this._frmOrdersList);
				this.tradesTabItemContainer.Controls.Add(this._frmTrades);
				if (e.Accounts != null)
				{
					// num counts only the tabs actually added, so the color advances once per
					// account tab; with eight palette entries, the ninth account reuses the first
					// color.
					int num = 0;
					using (IEnumerator<AccountDetails> enumerator = (from x in e.Accounts
					where x != null
					select x).OrderBy((AccountDetails x) => x.AccountName).GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							AccountDetails accountDetails = enumerator.Current;
							BaseItem tabItem = this._frmTabContainer.CreateTab(accountDetails.AccountName);
							if (tabItem is SuperTabItem)
							{
								(tabItem as SuperTabItem).PredefinedColor = AccountTabsControl.TabColorPalette.NextColor(num++);
								(tabItem as SuperTabItem).Tag = null;
								this._frmTabContainer.Tabs.Add((SuperTabItem)tabItem);
								// The new tab's attached panel is used as the panel for this
								// account; if it were null, the Controls.Add below would throw.
								SuperTabControlPanel superTabControlPanel = ((SuperTabItem)tabItem).AttachedControl as SuperTabControlPanel;
								if (superTabControlPanel != null)
								{
									superTabControlPanel.Tag = null;
								}
								AccountDetailsControl accountDetailsControl = new AccountDetailsControl(accountDetails)
								{
									Dock = DockStyle.Fill
								};
								Control control = accountDetailsControl;
								superTabControlPanel.Controls.Add(control);
								superTabControlPanel.Dock = DockStyle.Fill;
							}
						}
					}
				}
			}
			SuperTabLinearGradientColorTable background = this._tabCtlAccounts.TabStripColor.Background;
			Color[] array = new Color[1];
			array[0] = StyleManager.MetroColorGeneratorParameters.CanvasColor;
			background.Colors = array;
			SuperTabControlBoxStateColorTable controlBoxDefault = this._tabCtlAccounts.TabStripColor.ControlBoxDefault;
			Color color;
			// A canvas luminance of 127 or less counts as dark and gets a white control box; for
			// example, 127 gives White and 128 gives Black.
			if (calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) <= 127)
			{
				color = Color.White;
			}
			else
			{
				color = Color.Black;
			}
			controlBoxDefault.Image = color;
			if (this._tabCtlAccounts.Tabs.Count > 0)
			{
				// Selects the first top-level tab, replacing the index 2 set in
				// InitializeComponent.
				this._tabCtlAccounts.SelectedTabIndex = 0;
			}
			this._frmTabContainer.Dock = DockStyle.Fill;
			SuperTabLinearGradientColorTable background2 = this._frmTabContainer.TabStripColor.Background;
			Color[] array2 = new Color[1];
			array2[0] = StyleManager.MetroColorGeneratorParameters.CanvasColor;
			background2.Colors = array2;
			SuperTabControlBoxStateColorTable controlBoxDefault2 = this._frmTabContainer.TabStripColor.ControlBoxDefault;
			Color color2;
			if (calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) <= 127)
			{
				color2 = Color.White;
			}
			else
			{
				color2 = Color.Black;
			}
			controlBoxDefault2.Image = color2;
			if (this._frmTabContainer.Tabs.Count > 0)
			{
				// InitializeComponent leaves this index at -1, so this selects the first account
				// tab, which is the first account by name, whenever any exist.
				this._frmTabContainer.SelectedTabIndex = 0;
			}
		}

		public override void SelectAccount(BrokerOrderParameters c)
		{
			if (c == null || string.IsNullOrEmpty(c.Name))
			{
				return;
			}
			// When called off the UI thread, the method runs itself again on that thread through a
			// blocking Invoke, then returns.
			if (this.InvokeRequired)
			{
				base.Invoke(new MethodInvoker(delegate()
				{
					this.SelectAccount(c);
				}));
				return;
			}
			foreach (object obj in this._frmTabContainer.Tabs)
			{
				SuperTabItem superTabItem = (SuperTabItem)obj;
				// Only the per-account tabs are searched, by exact, case-sensitive text; if no tab
				// matches, the selection is left as it is.
				if (superTabItem != null && superTabItem.Text == c.Name)
				{
					this._frmTabContainer.SelectedTab = superTabItem;
					return;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container only on explicit disposal; the base call then
			// disposes the child controls.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the top strip with the order entry, orders, trades and accounts tabs in that
		/// order, each linked both ways to its panel, and puts the nested account strip inside the
		/// accounts panel; layout stays suspended until all properties and resources are applied.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AccountTabsControl));
			this._tabCtlAccounts = new SuperTabControl();
			this.tabItemContainer = new SuperTabControlPanel();
			this.orderEntryTabItem = new SuperTabItem();
			this.orderTabItemContainer = new SuperTabControlPanel();
			this.ordersTabItem = new SuperTabItem();
			this.accountsTabItemContainer = new SuperTabControlPanel();
			this._frmTabContainer = new SuperTabControl();
			this.accountsTabItem = new SuperTabItem();
			this.tradesTabItemContainer = new SuperTabControlPanel();
			this.tradesTabItem = new SuperTabItem();
			((ISupportInitialize)this._tabCtlAccounts).BeginInit();
			this._tabCtlAccounts.SuspendLayout();
			this.accountsTabItemContainer.SuspendLayout();
			((ISupportInitialize)this._frmTabContainer).BeginInit();
			this.SuspendLayout();
			// 
			// _tabCtlAccounts
			// 
			this._tabCtlAccounts.ControlBox.CloseBox.Name = "";
			this._tabCtlAccounts.ControlBox.MenuBox.Name = "";
			this._tabCtlAccounts.ControlBox.Name = "";
			this._tabCtlAccounts.ControlBox.SubItems.AddRange(new BaseItem[]
			{
				this._tabCtlAccounts.ControlBox.MenuBox,
				this._tabCtlAccounts.ControlBox.CloseBox
			});
			this._tabCtlAccounts.Controls.Add(this.tabItemContainer);
			this._tabCtlAccounts.Controls.Add(this.tradesTabItemContainer);
			this._tabCtlAccounts.Controls.Add(this.accountsTabItemContainer);
			this._tabCtlAccounts.Controls.Add(this.orderTabItemContainer);
			resources.ApplyResources(this._tabCtlAccounts, "_tabCtlAccounts");
			this._tabCtlAccounts.CloseButtonOnTabsAlwaysDisplayed = false;
			this._tabCtlAccounts.Name = "_tabCtlAccounts";
			this._tabCtlAccounts.ReorderTabsEnabled = true;
			this._tabCtlAccounts.SelectedTabIndex = 2;
			this._tabCtlAccounts.TabAlignment = eTabStripAlignment.Top;
			this._tabCtlAccounts.Tabs.AddRange(new BaseItem[]
			{
				this.orderEntryTabItem,
				this.ordersTabItem,
				this.tradesTabItem,
				this.accountsTabItem
			});
			this._tabCtlAccounts.TabStyle = (eSuperTabStyle)3;
			// 
			// tabItemContainer
			// 
			resources.ApplyResources(this.tabItemContainer, "tabItemContainer");
			this.tabItemContainer.Name = "tabItemContainer";
			this.tabItemContainer.TabItem = this.orderEntryTabItem;
			// 
			// orderEntryTabItem
			// 
			this.orderEntryTabItem.AttachedControl = this.tabItemContainer;
			this.orderEntryTabItem.GlobalItem = false;
			this.orderEntryTabItem.Name = "orderEntryTabItem";
			this.orderEntryTabItem.PredefinedColor = (eTabItemColor)16;
			resources.ApplyResources(this.orderEntryTabItem, "orderEntryTabItem");
			// 
			// orderTabItemContainer
			// 
			resources.ApplyResources(this.orderTabItemContainer, "orderTabItemContainer");
			this.orderTabItemContainer.Name = "orderTabItemContainer";
			this.orderTabItemContainer.TabItem = this.ordersTabItem;
			// 
			// ordersTabItem
			// 
			this.ordersTabItem.AttachedControl = this.orderTabItemContainer;
			this.ordersTabItem.GlobalItem = false;
			this.ordersTabItem.Name = "ordersTabItem";
			this.ordersTabItem.PredefinedColor = (eTabItemColor)17;
			resources.ApplyResources(this.ordersTabItem, "ordersTabItem");
			// 
			// accountsTabItemContainer
			// 
			this.accountsTabItemContainer.Controls.Add(this._frmTabContainer);
			resources.ApplyResources(this.accountsTabItemContainer, "accountsTabItemContainer");
			this.accountsTabItemContainer.Name = "accountsTabItemContainer";
			this.accountsTabItemContainer.TabItem = this.accountsTabItem;
			// 
			// _frmTabContainer
			// 
			this._frmTabContainer.ControlBox.CloseBox.Name = "";
			this._frmTabContainer.ControlBox.MenuBox.Name = "";
			this._frmTabContainer.ControlBox.Name = "";
			this._frmTabContainer.ControlBox.SubItems.AddRange(new BaseItem[]
			{
				this._frmTabContainer.ControlBox.MenuBox,
				this._frmTabContainer.ControlBox.CloseBox
			});
			resources.ApplyResources(this._frmTabContainer, "_frmTabContainer");
			this._frmTabContainer.Name = "_frmTabContainer";
			this._frmTabContainer.ReorderTabsEnabled = true;
			this._frmTabContainer.SelectedTabIndex = -1;
			this._frmTabContainer.TabStyle = (eSuperTabStyle)3;
			// 
			// accountsTabItem
			// 
			this.accountsTabItem.AttachedControl = this.accountsTabItemContainer;
			this.accountsTabItem.GlobalItem = false;
			this.accountsTabItem.Name = "accountsTabItem";
			this.accountsTabItem.PredefinedColor = (eTabItemColor)19;
			resources.ApplyResources(this.accountsTabItem, "accountsTabItem");
			// 
			// tradesTabItemContainer
			// 
			resources.ApplyResources(this.tradesTabItemContainer, "tradesTabItemContainer");
			this.tradesTabItemContainer.Name = "tradesTabItemContainer";
			this.tradesTabItemContainer.TabItem = this.tradesTabItem;
			// 
			// tradesTabItem
			// 
			this.tradesTabItem.AttachedControl = this.tradesTabItemContainer;
			this.tradesTabItem.GlobalItem = false;
			this.tradesTabItem.Name = "tradesTabItem";
			this.tradesTabItem.PredefinedColor = (eTabItemColor)18;
			resources.ApplyResources(this.tradesTabItem, "tradesTabItem");
			// 
			// AccountTabsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this._tabCtlAccounts);
			this.DoubleBuffered = true;
			this.Name = "AccountTabsControl";
			((ISupportInitialize)this._tabCtlAccounts).EndInit();
			this._tabCtlAccounts.ResumeLayout(false);
			this.accountsTabItemContainer.ResumeLayout(false);
			((ISupportInitialize)this._frmTabContainer).EndInit();
			this.ResumeLayout(false);
		}

		private static class TabColorPalette
		{
			private static readonly eTabItemColor[] TabColors = new eTabItemColor[]
			{
				(eTabItemColor)16,
				(eTabItemColor)17,
				(eTabItemColor)18,
				(eTabItemColor)19,
				(eTabItemColor)20,
				(eTabItemColor)21,
				(eTabItemColor)22,
				(eTabItemColor)23
			};

			/// <summary>
			/// Maps a running count onto the eight-color cycle by modulo; for example, index 10
			/// gives 10 % 8 = 2, the third entry.
			/// </summary>
			public static eTabItemColor NextColor(int index)
			{
				return TabColorPalette.TabColors[index % TabColorPalette.TabColors.Length];
			}
		}
	}
}

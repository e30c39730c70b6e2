/*
 * Builds a tabbed view of account data. The outer tab strip holds an order-search grid, a
 * user-details view and a balance control. A nested strip gets one tab per account, each with its
 * own details panel. The constructor fills these only at run time with a model present, then
 * styles both strips from the current metro canvas colour. SelectAccount later switches the nested
 * strip to the tab whose text equals a given account name.
 */
using calneVo;
using DataFeed;
using DevComponents.DotNetBar;
using RestSharp;
using SaxoBank;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SymbolSearch
{
	// Token: 0x02000010 RID: 16
	internal sealed class AccountsDetailsTabs : AccountsDetailsControl
	{
		private SymbolGridControl ctlAccountOrderSearch;

		private UserDetailsView ctlAccountPosition;

		private AccountBalanceControl ctlAccountBalance;

		private IContainer components = null;

		private SuperTabControl superTabControl1;

		private SuperTabControlPanel superTabControlPanel2;

		private SuperTabItem superTabItem1;

		private SuperTabControlPanel superTabControlPanel3;

		private SuperTabItem superTabItemPosition;

		private SuperTabControlPanel superTabControlPanel6;

		private SuperTabControl superTabControl2;

		private SuperTabItem superTabItemSearch;

		private SuperTabControlPanel superTabControlPanel5;

		private SuperTabItem superTabItem2;

		// Token: 0x06000063 RID: 99 RVA: 0x00002AA4 File Offset: 0x00000CA4
		public AccountsDetailsTabs(RestClient c, AccountDetailsModel e)
		{
			this.InitializeComponent();
			// In designer mode or with no model, no child controls are created. The styling below
			// still runs, so the control renders empty.
			bool flag = LicenseManager.UsageMode == LicenseUsageMode.Designtime || e == null;
			if (!flag)
			{
				this.ctlAccountOrderSearch = new SymbolGridControl(e.ClientDetails)
				{
					Dock = DockStyle.Fill
				};
				this.ctlAccountPosition = new UserDetailsView(e.UserDetails)
				{
					Dock = DockStyle.Fill
				};
				UserControl userControl = new AccountBalanceControl(c)
				{
					Dock = DockStyle.Fill
				};
				// Only the balance control is built from the RestClient; the other two views take
				// their data from the model.
				this.ctlAccountBalance = (userControl as AccountBalanceControl);
				this.superTabControlPanel2.Controls.Add(this.ctlAccountOrderSearch);
				this.superTabControlPanel3.Controls.Add(this.ctlAccountPosition);
				this.superTabControlPanel5.Controls.Add(this.ctlAccountBalance);
				// When Accounts is null, only the fixed outer tabs exist. Null entries are dropped
				// and the rest are sorted by their ToString text. That text also becomes the tab
				// title, which SelectAccount later matches on.
				bool flag2 = e.Accounts != null;
				if (flag2)
				{
					int num = 0;
					foreach (object obj in from x in e.Accounts
					where x != null
					orderby x.ToString()
					select x)
					{
						AccountDetails accountDetails = (AccountDetails)obj;
						BaseItem obj2 = this.superTabControl2.CreateTab(accountDetails.ToString());
						// A created item that is not a SuperTabItem gets no panel and does not
						// advance the colour counter.
						bool flag3 = !(obj2 is SuperTabItem);
						if (!flag3)
						{
							((SuperTabItem)obj2).PredefinedColor = AccountsDetailsTabs.TabColorCycle.NextColor(num++);
							((SuperTabItem)obj2).Tag = null;
							// Selecting the new tab makes SelectedPanel its panel, so the details
							// panel below lands in the right place.
							this.superTabControl2.SelectedTab = (SuperTabItem)obj2;
							DevComponents.DotNetBar.PanelControl panelControl = this.superTabControl2.SelectedPanel;
							if (panelControl as SuperTabControlPanel != null)
							{
								(panelControl as SuperTabControlPanel).Tag = null;
							}
							UserControl userControl2 = new AccountDetailsPanel(accountDetails)
							{
								Dock = DockStyle.Fill
							};
							(panelControl as SuperTabControlPanel).Controls.Add(userControl2 as AccountDetailsPanel);
							(panelControl as SuperTabControlPanel).Dock = DockStyle.Fill;
						}
					}
				}
			}
			this.superTabControl1.TabStripColor.Background.Colors = new Color[]
			{
				StyleManager.MetroColorGeneratorParameters.CanvasColor
			};
			// The close-box image contrasts with the canvas: a luminance above 127, such as 200,
			// gives black, and 127 or less gives white.
			this.superTabControl1.TabStripColor.ControlBoxDefault.Image = ((StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127) ? Color.Black : Color.White);
			bool flag4 = this.superTabControl1.Tabs.Count > 0;
			if (flag4)
			{
				// This overrides the designer's SelectedTabIndex of 2, so the first outer tab
				// shows on open.
				this.superTabControl1.SelectedTabIndex = 0;
			}
			this.superTabControl2.Dock = DockStyle.Fill;
			this.superTabControl2.TabStripColor.Background.Colors = new Color[]
			{
				StyleManager.MetroColorGeneratorParameters.CanvasColor
			};
			this.superTabControl2.TabStripColor.ControlBoxDefault.Image = ((StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127) ? Color.Black : Color.White);
			bool flag5 = this.superTabControl2.Tabs.Count > 0;
			if (flag5)
			{
				// The loop leaves the last account tab selected, so selection is reset to the
				// first.
				this.superTabControl2.SelectedTabIndex = 0;
			}
		}

		// Token: 0x06000064 RID: 100 RVA: 0x00002DD0 File Offset: 0x00000FD0
		public override void SelectAccount(BrokerOrderParameters c)
		{
			bool flag = c == null;
			if (!flag)
			{
				// A null parameter or a blank name does nothing.
				bool flag2 = !string.IsNullOrWhiteSpace(c.Name);
				if (flag2)
				{
					bool invokeRequired = base.InvokeRequired;
					if (invokeRequired)
					{
						// Invoke blocks until the UI thread runs the same call again, where
						// InvokeRequired is false and the search proceeds.
						base.Invoke(new MethodInvoker(delegate()
						{
							this.SelectAccount(c);
						}));
					}
					else
					{
						// The per-account tabs are searched, not the top-level tabs.
						foreach (object obj in this.superTabControl2.Tabs)
						{
							bool flag3 = !(obj is SuperTabItem);
							if (!flag3)
							{
								// The comparison is exact and case-sensitive, and the first match
								// wins. If nothing matches, the current selection stays.
								bool flag4 = ((SuperTabItem)obj).Text == c.Name;
								if (flag4)
								{
									this.superTabControl2.SelectedTab = (obj as SuperTabItem);
                                    break;
								}
							}
						}

					}
					return;
				}
			}
		}

		// Token: 0x06000065 RID: 101 RVA: 0x00002E68 File Offset: 0x00001068
		protected override void Dispose(bool c)
		{
			bool flag = c;
			if (flag)
			{
				// The designer container is disposed only on an explicit dispose, not from a
				// finalizer.
				bool flag2 = this.components != null;
				if (flag2)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(c);
		}

		// Token: 0x06000066 RID: 102 RVA: 0x00002E90 File Offset: 0x00001090
		private void InitializeComponent()
		{
			ComponentResourceManager resourceManager = new ComponentResourceManager(typeof(AccountsDetailsTabs));
			this.superTabControl1 = new SuperTabControl();
			this.superTabControlPanel2 = new SuperTabControlPanel();
			this.superTabItem1 = new SuperTabItem();
			this.superTabControlPanel3 = new SuperTabControlPanel();
			this.superTabItemPosition = new SuperTabItem();
			this.superTabControlPanel6 = new SuperTabControlPanel();
			this.superTabControl2 = new SuperTabControl();
			this.superTabItemSearch = new SuperTabItem();
			this.superTabControlPanel5 = new SuperTabControlPanel();
			this.superTabItem2 = new SuperTabItem();
			((ISupportInitialize)this.superTabControl1).BeginInit();
			this.superTabControl1.SuspendLayout();
			this.superTabControlPanel6.SuspendLayout();
			((ISupportInitialize)this.superTabControl2).BeginInit();
			base.SuspendLayout();
			this.superTabControl1.ControlBox.CloseBox.Name = "";
			this.superTabControl1.ControlBox.MenuBox.Name = "";
			this.superTabControl1.ControlBox.Name = "";
			this.superTabControl1.ControlBox.SubItems.AddRange(new BaseItem[]
			{
				this.superTabControl1.ControlBox.MenuBox,
				this.superTabControl1.ControlBox.CloseBox
			});
			this.superTabControl1.Controls.Add(this.superTabControlPanel2);
			this.superTabControl1.Controls.Add(this.superTabControlPanel5);
			this.superTabControl1.Controls.Add(this.superTabControlPanel6);
			this.superTabControl1.Controls.Add(this.superTabControlPanel3);
			resourceManager.ApplyResources(this.superTabControl1, "superTabControl1");
			this.superTabControl1.HorizontalText = false;
			this.superTabControl1.Name = "superTabControl1";
			this.superTabControl1.ReorderTabsEnabled = true;
			this.superTabControl1.SelectedTabIndex = 2;
			this.superTabControl1.TabAlignment = eTabStripAlignment.Top;
			this.superTabControl1.Tabs.AddRange(new BaseItem[]
			{
				this.superTabItem1,
				this.superTabItemPosition,
				this.superTabItem2,
				this.superTabItemSearch
			});
			this.superTabControl1.TabStyle = (eSuperTabStyle)3;
			resourceManager.ApplyResources(this.superTabControlPanel2, "superTabControlPanel1");
			this.superTabControlPanel2.Name = "superTabControlPanel1";
			this.superTabControlPanel2.TabItem = this.superTabItem1;
			this.superTabItem1.AttachedControl = this.superTabControlPanel2;
			this.superTabItem1.GlobalItem = false;
			this.superTabItem1.Name = "handelsbilag";
			this.superTabItem1.PredefinedColor = (eTabItemColor)16;
			resourceManager.ApplyResources(this.superTabItem1, "superTabItem1");
			resourceManager.ApplyResources(this.superTabControlPanel3, "superTabControlPanel2");
			this.superTabControlPanel3.Name = "superTabControlPanel2";
			this.superTabControlPanel3.TabItem = this.superTabItemPosition;
			this.superTabItemPosition.AttachedControl = this.superTabControlPanel3;
			this.superTabItemPosition.GlobalItem = false;
			this.superTabItemPosition.Name = "position";
			this.superTabItemPosition.PredefinedColor = (eTabItemColor)17;
			resourceManager.ApplyResources(this.superTabItemPosition, "superTabItemPosition");
			this.superTabControlPanel6.Controls.Add(this.superTabControl2);
			resourceManager.ApplyResources(this.superTabControlPanel6, "positions_and_orders");
			this.superTabControlPanel6.Name = "superTabControlPanel6";
			this.superTabControlPanel6.TabItem = this.superTabItemSearch;
			this.superTabControl2.ControlBox.CloseBox.Name = "";
			this.superTabControl2.ControlBox.MenuBox.Name = "";
			this.superTabControl2.ControlBox.Name = "";
			this.superTabControl2.ControlBox.SubItems.AddRange(new BaseItem[]
			{
				this.superTabControl2.ControlBox.MenuBox,
				this.superTabControl2.ControlBox.CloseBox
			});
			resourceManager.ApplyResources(this.superTabControl2, "superTabControl2");
			this.superTabControl2.Name = "superTabControl2";
			this.superTabControl2.ReorderTabsEnabled = true;
			this.superTabControl2.SelectedTabIndex = -1;
			this.superTabControl2.TabStyle = (eSuperTabStyle)3;
			this.superTabItemSearch.AttachedControl = this.superTabControlPanel6;
			this.superTabItemSearch.GlobalItem = false;
			this.superTabItemSearch.Name = "orderhead";
			this.superTabItemSearch.PredefinedColor = (eTabItemColor)19;
			resourceManager.ApplyResources(this.superTabItemSearch, "superTabItemSearch");
			resourceManager.ApplyResources(this.superTabControlPanel5, "superTabControlPanel5");
			this.superTabControlPanel5.Name = "superTabControlPanel5";
			this.superTabControlPanel5.TabItem = this.superTabItem2;
			this.superTabItem2.AttachedControl = this.superTabControlPanel5;
			this.superTabItem2.GlobalItem = false;
			this.superTabItem2.Name = "balance";
			this.superTabItem2.PredefinedColor = (eTabItemColor)18;
			resourceManager.ApplyResources(this.superTabItem2, "superTabItem2");
			resourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.superTabControl1);
			base.DoubleBuffered = true;
			base.Name = "FrmSymbolSelection";
			((ISupportInitialize)this.superTabControl1).EndInit();
			this.superTabControl1.ResumeLayout(false);
			this.superTabControlPanel6.ResumeLayout(false);
			((ISupportInitialize)this.superTabControl2).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Maps a running tab index to a tab colour, repeating every eight tabs.
		/// </summary>
		private static class TabColorCycle
		{
			private static readonly eTabItemColor[] Colors = new eTabItemColor[]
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

			public static eTabItemColor NextColor(int c)
			{
				// The modulo wraps the index. For example, 9 with eight colours gives index 1, the
				// second colour. The constructor only passes values counted up from zero.
				int num = c % AccountsDetailsTabs.TabColorCycle.Colors.Length;
				return AccountsDetailsTabs.TabColorCycle.Colors[num];
			}
		}
	}
}

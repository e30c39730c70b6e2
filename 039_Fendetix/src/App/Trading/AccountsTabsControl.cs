/*
 * Shows account summaries as tabs, one per currency, each tab filled with a key/value grid. The
 * constructor makes sure a window handle exists, then starts a background task that asks the
 * socket client for a summary for each distinct base currency found in the symbol mappers. The
 * task stores the results in a shared field and posts message 1025 to the control's own handle.
 * WndProc then builds the tabs on the UI thread and clears the field. An account selected before
 * its tab exists is kept as pending and selected once the tabs are built.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using beeUI;
using Fendetix;
using DataFeed;

namespace App.Trading
{
	internal sealed partial class AccountsTabsControl : AccountsDetailsControl
	{
		/// <summary>
		/// Taken in the constructor so the background loader can post its completion message to
		/// this window.
		/// </summary>
		private readonly HandleRef windowHandle;

		/// <summary>
		/// Passes results from the loader thread to WndProc. It is keyed by long currency name and
		/// set in LoadAccounts' finally block, then read once and nulled in WndProc.
		/// </summary>
		private ConcurrentDictionary<string, SortedDictionary<string, string>> accountDetails;

		/// <summary>
		/// Holds an account from SelectAccount that had no tab yet. ShowAccounts selects it after
		/// building the tabs.
		/// </summary>
		private string pendingAccount;

		private System.ComponentModel.IContainer components;

		private readonly OrderAmountRequest.TabPanelHost host = new OrderAmountRequest.TabPanelHost();

		public AccountsTabsControl(FendetixSocketClient client, ConcurrentDictionary<string, SymbolMapper> currencyDialogs)
		{
			this.InitializeComponent();
			OrderAmountRequest.InitializeControl(this, 9, 50);

			// The handle must exist before the task starts, because LoadAccounts posts to it when
			// done.
			if (!this.IsHandleCreated)
			{
				this.CreateHandle();
			}
			windowHandle = new HandleRef(this, Handle);
			Task.Factory.StartNew(delegate ()
			{
				this.LoadAccounts(client, currencyDialogs);
			});
			host.TabControl.TabStripColor.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
			host.TabControl.TabStripColor.ControlBoxDefault.Image = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? Color.Black : Color.White;

			if (host.TabControl.Tabs.Count > 0)
			{
				host.TabControl.SelectedTabIndex = 0;
			}
		}

		protected override void WndProc(ref Message m)
		{
			// This is the message LoadAccounts posts on completion. Handling it here keeps tab
			// creation on the UI thread.
			if (m.Msg == 1025)
			{
				this.ShowAccounts(this.accountDetails);
				accountDetails = null;
				return;
			}
			base.WndProc(ref m);
		}

		public override void SelectAccount(BrokerOrderParameters select)
		{
			if (select == null || string.IsNullOrEmpty(select.Account))
			{
				return;
			}

			// Calls from other threads are re-run through Invoke on the UI thread.
			if (base.InvokeRequired)
			{
				base.Invoke(new MethodInvoker(() => this.SelectAccount(select)));
				return;
			}

			pendingAccount = null;

			bool MatchFound = this.SelectTab(select.Account);

			// If no tab matches, for example because loading has not finished, the account is
			// remembered for ShowAccounts.
			pendingAccount = MatchFound ? null : select.Account;
		}

		private void LoadAccounts(FendetixSocketClient client, ConcurrentDictionary<string, SymbolMapper> currencyDialogs)
		{
			ConcurrentDictionary<string, SortedDictionary<string, string>> concurrentDictionary = new ConcurrentDictionary<string, SortedDictionary<string, string>>();
			try
			{
				// This return still runs the finally block, so an empty result is posted and
				// ShowAccounts adds no tabs.
				if (currencyDialogs == null || client == null || !client.IsConnected())
				{
					return;
				}
				Dictionary<string, FendetixCurrency> dictionary = new Dictionary<string, FendetixCurrency>();
				foreach (KeyValuePair<string, SymbolMapper> item in currencyDialogs)
				{
					// Base currencies shared by several mappers are requested once. For example,
					// two mappers with base USD give a single summary call.
					if (item.Value == null || item.Value.BaseCurrency == null || dictionary.ContainsKey(item.Value.BaseCurrency.Currency))
					{
						continue;
					}
					dictionary.Add(item.Value.BaseCurrency.Currency, item.Value.BaseCurrency);
				}
				foreach (KeyValuePair<string, FendetixCurrency> item2 in dictionary)
				{
					SortedDictionary<string, string> sortedDictionary = client.GetAccountSummary(item2.Key, dictionary);
					if (sortedDictionary != null && sortedDictionary.Count >= 1)
					{
						// Null or empty summaries are left out, so they never get a tab.
						concurrentDictionary.AddOrUpdate(item2.Value.CurrencyLong, sortedDictionary, (string key, SortedDictionary<string, string> existing) => sortedDictionary);
					}
				}
			}
			catch (Exception ex)
			{
				SymbolMapper2.LogException(ControlHelper.SelectLogger(67, 'o'), ex, 'ũ', 'ņ');
			}
			finally
			{
				// Runs on success, early return or exception, so WndProc always receives the
				// message.
				accountDetails = concurrentDictionary;
				UIExtensions.PostMessage(windowHandle, 1025u, IntPtr.Zero, IntPtr.Zero);
			}
		}

		private void ShowAccounts(ConcurrentDictionary<string, SortedDictionary<string, string>> dict)
		{
			if (dict == null || dict.Count < 1)
			{
				return;
			}
			int num = 0;
			// Tabs are created in key order. The colour index counts only tabs actually created,
			// so skipped entries leave no colour gaps.
			foreach (KeyValuePair<string, SortedDictionary<string, string>> item in dict.OrderBy((KeyValuePair<string, SortedDictionary<string, string>> v) => v.Key))
			{
				if (item.Value == null || item.Value.Count < 1)
				{
					continue;
				}
				BaseItem baseItem = host.TabControl.CreateTab(item.Key);
				if (!(baseItem is SuperTabItem))
				{
					continue;
				}
				SuperTabItem superTabItem = (SuperTabItem)baseItem;
				superTabItem.PredefinedColor = TabColorPicker.GetTabColor(num++);
				superTabItem.Tag = item.Key;
				// Selecting the new tab makes SelectedPanel its panel, so the grid lands in the
				// right tab.
				host.TabControl.SelectedTab = superTabItem;
				SuperTabControlPanel panel = host.TabControl.SelectedPanel as SuperTabControlPanel;
				if (panel != null)
				{
					panel.Tag = null;
					KeyValueGridControl control = new KeyValueGridControl(item.Value)
					{
						Dock = DockStyle.Fill
					};
					panel.Controls.Add(control);
				}
			}
			if (host.TabControl.Tabs.Count > 0)
			{
				// A pending account takes precedence over the default of selecting the first tab.
				if (!string.IsNullOrEmpty(pendingAccount))
				{
					this.SelectTab(pendingAccount);
					pendingAccount = null;
				}
				else
				{
					host.TabControl.SelectedTabIndex = 0;
				}
			}
		}

		/// <summary>
		/// Matches on Tag, which ShowAccounts sets to the currency key. Returns false for an empty
		/// account or no match.
		/// </summary>
		private bool SelectTab(string account)
		{
			bool result = false;
			if (!string.IsNullOrEmpty(account))
			{
				foreach (SuperTabItem tab in host.TabControl.Tabs)
				{
					if (tab != null && tab.Tag is string && (string)tab.Tag == account)
					{
						host.TabControl.SelectedTab = tab;
						result = true;
						break;
					}
				}
			}
			return result;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.host.Panel = new DevComponents.DotNetBar.PanelEx();
			this.host.TabControl = new DevComponents.DotNetBar.SuperTabControl();
			this.host.Panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.host.TabControl)).BeginInit();
			this.SuspendLayout();
			this.host.Panel.CanvasColor = ScopeMarkerAttribute.ResolveColor('ƀ', 437);
			this.host.Panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.host.Panel.Controls.Add(this.host.TabControl);
			this.host.Panel.DisabledBackColor = System.Drawing.Color.Empty;
			this.host.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.host.Panel.Location = new System.Drawing.Point(0, 0);
			this.host.Panel.Name = "panelEx1";
			this.host.Panel.Size = new System.Drawing.Size(838, 519);
			this.host.Panel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.host.Panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.host.Panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.host.Panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.host.Panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.host.Panel.Style.GradientAngle = 90;
			this.host.Panel.TabIndex = 1;
			this.host.TabControl.ControlBox.CloseBox.Name = "";
			this.host.TabControl.ControlBox.MenuBox.Name = "";
			this.host.TabControl.ControlBox.Name = "";
			this.host.TabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                    this.host.TabControl.ControlBox.MenuBox,
                    this.host.TabControl.ControlBox.CloseBox});
			this.host.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.host.TabControl.HorizontalText = false;
			this.host.TabControl.Location = new System.Drawing.Point(0, 0);
			this.host.TabControl.Name = "tabControl1";
			this.host.TabControl.ReorderTabsEnabled = true;
			this.host.TabControl.SelectedTabFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.host.TabControl.SelectedTabIndex = -1;
			this.host.TabControl.Size = new System.Drawing.Size(838, 519);
			this.host.TabControl.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
			this.host.TabControl.TabFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.host.TabControl.TabIndex = 0;
			this.host.TabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
			this.host.TabControl.Text = "superTabControl1";
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.host.Panel);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "AccountViewWindow";
			this.Size = new System.Drawing.Size(838, 519);
			this.host.Panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.host.TabControl)).EndInit();
			this.ResumeLayout(false);
		}

		internal static class TabColorPicker
		{
			private static readonly eTabItemColor[] Colors = new eTabItemColor[] { eTabItemColor.BlueWithBackground, eTabItemColor.YellowWithBackground, eTabItemColor.GreenWithBackground, eTabItemColor.RedWithBackground, eTabItemColor.PurpleWithBackground, eTabItemColor.CyanWithBackground, eTabItemColor.OrangeWithBackground, eTabItemColor.MagentaWithBackground };

			public static eTabItemColor GetTabColor(int index)
			{
				// Cycles through the eight colours. For example, index 9 gives 9 % 8 = 1, which is
				// yellow.
				int num = index % Colors.Length;
				return Colors[num];
			}
		}
	}
}

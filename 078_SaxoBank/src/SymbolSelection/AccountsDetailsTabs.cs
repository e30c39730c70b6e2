/*
 * Shows a client's details in a two-level tab control: a main strip with client, user, balance and
 * accounts tabs, where the accounts tab holds a nested strip with one tab per account. The
 * constructor runs the designer setup first, then fills the panels from the holder and REST
 * client, then recolors both strips from the current canvas color. SelectAccount later moves the
 * nested strip to the tab whose caption equals an order's account name, switching to the UI thread
 * when called from another thread.
 */
using calneVo;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using RestSharp;
using SaxoBank;

namespace SymbolSelection {
   internal sealed class AccountsDetailsTabs : AccountsDetailsControl {
      private ClientDetailsControl clientDetails;
      private System.ComponentModel.IContainer components;
      private SuperTabControl mainTabs;
      private SuperTabControlPanel accountsPanel;
      private SuperTabControlPanel clientPanel;
      private SuperTabItem clientTab;
      private SuperTabControlPanel userPanel;
      private UserDetailsControl userDetails;
      private AccountBalancePanel accountBalance;
      private SuperTabControlPanel balancePanel;
      private SuperTabControl accountTabs;
      private SuperTabItem userTab;
      private SuperTabItem accountsTab;
      private SuperTabItem balanceTab;

      /// <summary>
      /// InitializeComponent must run first because it creates every panel and the nested strip
      /// used below. Content is added only outside the designer and when the holder is non-null;
      /// otherwise the tabs stay empty but are still styled.
      /// </summary>
      public AccountsDetailsTabs(RestClient c, AccountDetailsHolder d) {
         InitializeComponent();
         if(LicenseManager.UsageMode != LicenseUsageMode.Designtime && d != null) {
            ClientDetailsControl clientDetailsControl = new ClientDetailsControl(d.ClientDetails);
            clientDetailsControl.Dock = DockStyle.Fill;
            this.clientDetails = clientDetailsControl;
            UserDetailsControl userDetailsControl = new UserDetailsControl(d.UserDetails);
            userDetailsControl.Dock = DockStyle.Fill;
            this.userDetails = userDetailsControl;
            AccountBalancePanel accountBalancePanel = new AccountBalancePanel(c);
            accountBalancePanel.Dock = DockStyle.Fill;
            this.accountBalance = accountBalancePanel;
            this.clientPanel.Controls.Add(this.clientDetails);
            this.userPanel.Controls.Add(this.userDetails);
            this.balancePanel.Controls.Add(this.accountBalance);
            if(d.Accounts != null) {
               int i = default;
               // Nulls are dropped and accounts sorted by ToString, the same text used as the tab
               // caption, so tabs read alphabetically and SelectAccount can match on them.
               // Duplicate captions give duplicate tabs; SelectAccount stops at the first.
               foreach(AccountDetails account in from a in d.Accounts where a != null orderby a.ToString() select a) {
                  object tab;
                  tab = this.accountTabs.CreateTab(account.ToString());
                  // The counter advances only for tabs actually added, so colors follow the
                  // palette in order, e.g. the third account gets palette entry 2.
                  if(tab is SuperTabItem) {
                     ((SuperTabItem)tab).PredefinedColor = TabColorPalette.GetTabColor(i++);
                     ((SuperTabItem)tab).Tag = null;
                     // Selecting the new tab is how its panel is reached, since SelectedPanel then
                     // returns the panel CreateTab attached to it.
                     this.accountTabs.SelectedTab = (SuperTabItem)tab;
                     SuperTabControlPanel panel = this.accountTabs.SelectedPanel;
                     if(panel != null) {
                        panel.Tag = null;
                     }
                     AccountDetailsControl accountControl = new AccountDetailsControl(account);
                     accountControl.Dock = DockStyle.Fill;
                     panel.Controls.Add(accountControl);
                     panel.Dock = DockStyle.Fill;
                  }
               }
            }
         }
         // Both strips get a single-color background equal to the style manager's canvas so they
         // blend with the surrounding theme.
         SuperTabLinearGradientColorTable mainBackground = this.mainTabs.TabStripColor.Background;
         mainBackground.Colors = new Color[] {
            StyleManager.MetroColorGeneratorParameters.CanvasColor
         };
         SuperTabControlBoxStateColorTable mainControlBox = this.mainTabs.TabStripColor.ControlBoxDefault;
         // A canvas luminance above 127 counts as light and gets black control-box glyphs; darker
         // canvases get white.
         mainControlBox.Image =
            StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? Color.Black : Color.White;
         // The designer leaves index 2 selected; this opens the client tab, which is first in the
         // strip.
         if(this.mainTabs.Tabs.Count > 0) {
            this.mainTabs.SelectedTabIndex = 0;
         }
         this.accountTabs.Dock = DockStyle.Fill;
         SuperTabLinearGradientColorTable accountsBackground = this.accountTabs.TabStripColor.Background;
         accountsBackground.Colors = new Color[] {
            StyleManager.MetroColorGeneratorParameters.CanvasColor
         };
         SuperTabControlBoxStateColorTable accountsControlBox = this.accountTabs.TabStripColor.ControlBoxDefault;
         accountsControlBox.Image =
            StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? Color.Black : Color.White;
         // Each CreateTab above left its tab selected, so without this the last account would
         // show; index 0 shows the first alphabetical account.
         if(this.accountTabs.Tabs.Count > 0) {
            this.accountTabs.SelectedTabIndex = 0;
         }
      }

      /// <summary>
      /// Matches an order's account name against the account tab strip's tab text only; no match
      /// leaves the selection unchanged.
      /// </summary>
      public override void SelectAccount(BrokerOrderParameters c) {
         if(c != null && !string.IsNullOrEmpty(c.Name)) {
            // Invoke blocks until the UI thread runs the same call, which then takes the else
            // branch.
            if(this.InvokeRequired) {
               this.Invoke(new MethodInvoker((delegate () {
                  this.SelectAccount(c);
               })));
            } else {
               SuperTabItem tab;
               foreach(object item in this.accountTabs.Tabs) {
                  // Every item in the account strip is assumed to be a SuperTabItem; anything else
                  // throws here.
                  tab = (SuperTabItem)item;
                  if(tab != null && tab.Text == c.Name) {
                     this.accountTabs.SelectedTab = tab;
                     break;
                  }
               }
            }
         }
      }

      /// <summary>
      /// Only the designer container is disposed here; child controls are released through the base
      /// Dispose.
      /// </summary>
      protected override void Dispose(bool c) {
         if(c) {
            if(this.components != null) {
               this.components.Dispose();
            }
         }
         base.Dispose(c);
      }

      /// <summary>
      /// Layout and initialization are suspended while properties are assigned, then resumed in
      /// reverse order, so the tabs are laid out once with all settings in place.
      /// </summary>
      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager ComponentResourceManager1 =
            new System.ComponentModel.ComponentResourceManager(typeof(AccountsDetailsTabs));
         this.mainTabs = new SuperTabControl();
         this.clientPanel = new SuperTabControlPanel();
         this.clientTab = new SuperTabItem();
         this.userPanel = new SuperTabControlPanel();
         this.userTab = new SuperTabItem();
         this.accountsPanel = new SuperTabControlPanel();
         this.accountTabs = new SuperTabControl();
         this.accountsTab = new SuperTabItem();
         this.balancePanel = new SuperTabControlPanel();
         this.balanceTab = new SuperTabItem();
         ((ISupportInitialize)(this.mainTabs)).BeginInit();
         this.mainTabs.SuspendLayout();
         this.accountsPanel.SuspendLayout();
         ((ISupportInitialize)(this.accountTabs)).BeginInit();
         this.SuspendLayout();
         // 
         // mainTabs
         // 
         this.mainTabs.Controls.Add(this.clientPanel);
         this.mainTabs.Controls.Add(this.balancePanel);
         this.mainTabs.Controls.Add(this.accountsPanel);
         this.mainTabs.Controls.Add(this.userPanel);
         ComponentResourceManager1.ApplyResources(this.mainTabs, "οΐ");
         this.mainTabs.ControlBox.CloseBox.Name = "";
         this.mainTabs.ControlBox.MenuBox.Name = "";
         this.mainTabs.ControlBox.Name = "";
         this.mainTabs.ControlBox.SubItems.AddRange(new BaseItem[] {
            this.mainTabs.ControlBox.MenuBox,
            this.mainTabs.ControlBox.CloseBox
         });
         this.mainTabs.HorizontalText = false;
         this.mainTabs.Name = "";
         this.mainTabs.ReorderTabsEnabled = true;
         this.mainTabs.SelectedTabIndex = 2;
         this.mainTabs.TabAlignment = eTabStripAlignment.Top;
         this.mainTabs.Tabs.AddRange(new BaseItem[] {
            this.clientTab,
            this.userTab,
            this.balanceTab,
            this.accountsTab
         });
         this.mainTabs.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
         // 
         // clientPanel
         // 
         ComponentResourceManager1.ApplyResources(this.clientPanel, "");
         this.clientPanel.Name = "ႳႰ.Ⴅ.TabpanelDocument";
         this.clientPanel.TabItem = this.clientTab;
         // 
         // clientTab
         // 
         this.clientTab.AttachedControl = this.clientPanel;
         this.clientTab.GlobalItem = false;
         this.clientTab.Name = "ႥႭ";
         this.clientTab.PredefinedColor = (eTabItemColor)16;
         ComponentResourceManager1.ApplyResources(this.clientTab, "");
         // 
         // userPanel
         // 
         ComponentResourceManager1.ApplyResources(this.userPanel, "");
         this.userPanel.Name = "ႥႥ.TabpanelDocument";
         this.userPanel.TabItem = this.userTab;
         // 
         // userTab
         // 
         this.userTab.AttachedControl = this.userPanel;
         this.userTab.GlobalItem = false;
         this.userTab.Name = "ႳႰ.Ⴍ";
         this.userTab.PredefinedColor = (eTabItemColor)17;
         ComponentResourceManager1.ApplyResources(this.userTab, "");
         // 
         // accountsPanel
         // 
         this.accountsPanel.Controls.Add(this.accountTabs);
         ComponentResourceManager1.ApplyResources(this.accountsPanel, "");
         this.accountsPanel.Name = "ႳႰ.Ⴅ.Ⴈ.TabpanelDocument";
         this.accountsPanel.TabItem = this.accountsTab;
         // 
         // accountTabs
         // 
         this.accountTabs.ControlBox.CloseBox.Name = "";
         this.accountTabs.ControlBox.MenuBox.Name = "";
         this.accountTabs.ControlBox.Name = "";
         this.accountTabs.ControlBox.SubItems.AddRange(new BaseItem[] {
            this.accountTabs.ControlBox.MenuBox,
            this.accountTabs.ControlBox.CloseBox
         });
         ComponentResourceManager1.ApplyResources(this.accountTabs, "");
         this.accountTabs.Name = "ႳႰ.Ⴅ";
         this.accountTabs.ReorderTabsEnabled = true;
         this.accountTabs.SelectedTabIndex = -1;
         this.accountTabs.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
         // 
         // accountsTab
         // 
         this.accountsTab.AttachedControl = this.accountsPanel;
         this.accountsTab.GlobalItem = false;
         this.accountsTab.Name = "ႳႰ.Ⴀ";
         this.accountsTab.PredefinedColor = (eTabItemColor)19;
         ComponentResourceManager1.ApplyResources(this.accountsTab, "ႳႰ.Ⴅ.Click to Show");
         // 
         // balancePanel
         // 
         ComponentResourceManager1.ApplyResources(this.balancePanel, "ႳႰ.Ⴅ.Ⴄ.TabpanelDocument");
         this.balancePanel.Name = "ႳႰ.Ⴅ.Ⴄ.TabpanelDocument";
         this.balancePanel.TabItem = this.balanceTab;
         // 
         // balanceTab
         // 
         this.balanceTab.AttachedControl = this.balancePanel;
         this.balanceTab.GlobalItem = false;
         this.balanceTab.Name = "ႳႰ.Ⴐ";
         this.balanceTab.PredefinedColor = (eTabItemColor)18;
         ComponentResourceManager1.ApplyResources(this.balanceTab, "trading profit / loss");
         // 
         // AccountsDetailsTabs
         // 
         ComponentResourceManager1.ApplyResources(this, "$this");
         this.AutoScaleMode = AutoScaleMode.Font;
         this.Controls.Add(this.mainTabs);
         this.DoubleBuffered = true;
         this.Name = "ႥႤႭ";
         ((ISupportInitialize)(this.mainTabs)).EndInit();
         this.mainTabs.ResumeLayout(false);
         this.accountsPanel.ResumeLayout(false);
         ((ISupportInitialize)(this.accountTabs)).EndInit();
         this.ResumeLayout(false);
      }

      private static class TabColorPalette {
         private static readonly eTabItemColor[] Colors = new eTabItemColor[] {
            (eTabItemColor)16, (eTabItemColor)17, (eTabItemColor)18, (eTabItemColor)19,
            (eTabItemColor)20, (eTabItemColor)21, (eTabItemColor)22, (eTabItemColor)23
         };

         /// <summary>
         /// The index wraps with modulo, so with eight entries index 9 returns Colors[1].
         /// </summary>
         public static eTabItemColor GetTabColor(int c) {
            return Colors[c % Colors.Length];
         }
      }
   }
}

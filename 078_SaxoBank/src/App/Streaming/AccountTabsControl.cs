/*
 * Builds a two-level tab view of client, account, balance and per-account details using DotNetBar
 * SuperTabControls. The constructor first calls InitializeComponent, which creates the outer tab
 * strip with four tabs and nests an inner tab control inside one of them. Then, outside design
 * mode, it fills three panels and adds one inner tab per account, sorted by display name.
 * SelectAccount later switches the inner tab by matching its text to an order's Name, moving onto
 * the UI thread when called from another thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using RestSharp;
using calneVo;
using AccountDetails = SaxoBank.AccountDetails;

namespace App.Streaming
{
    internal sealed class AccountTabsControl : AccountsDetailsControl
    {
        public AccountTabsControl(RestClient client, ControlFinder arguments)
        {
            this.InitializeComponent();

            // In design mode, or when arguments is null, no child panels or account tabs are
            // built, so only the empty tab strips are shown.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime && arguments != null)
            {
                var clientDetails = new ClientDetailsPanel(arguments.Ⴓ);
                clientDetails.Dock = DockStyle.Fill;
                controls.Ⴐ = clientDetails;

                var accountDetails = new AccountDetailsPanel(arguments.Ⴐ);
                accountDetails.Dock = DockStyle.Fill;
                controls.Ⴄ = accountDetails;

                var balanceDetails = new BalanceDetailsControl(client);
                balanceDetails.Dock = DockStyle.Fill;
                controls.Ⴃ = balanceDetails;

                clientPanel.Controls.Add(controls.Ⴐ);
                accountPanel.Controls.Add(controls.Ⴄ);
                balancePanel.Controls.Add(controls.Ⴃ);

                if (arguments.Ⴀ != null)
                {
                    int colorIndex = 0;
                    // Null accounts are dropped and the rest are ordered by DisplayName, giving
                    // one inner tab each; colorIndex advances only when a tab is actually created.
                    foreach (AccountDetails account in arguments.Ⴀ.Where(a => a != null).OrderBy(a => a.DisplayName))
                    {
                        SuperTabItem tab = accountsTabControl.CreateTab(account.DisplayName);
                        if (tab == null)
                        {
                            continue;
                        }

                        // Colors cycle through the eight-entry palette, so a ninth tab gets index
                        // 8 % 8 = 0 and repeats the first color.
                        tab.PredefinedColor = TabColorPalette.GetColor(colorIndex++);
                        tab.Tag = null;
                        // Selecting the new tab is what makes SelectedPanel below return that
                        // tab's panel, which is where its details control is placed.
                        accountsTabControl.SelectedTab = tab;

                        SuperTabControlPanel panel = accountsTabControl.SelectedPanel;
                        if (panel != null)
                        {
                            panel.Tag = null;
                        }

                        var details = new AccountDetailsControl(account);
                        details.Dock = DockStyle.Fill;
                        panel.Controls.Add(details);
                        panel.Dock = DockStyle.Fill;
                    }
                }
            }

            mainTabControl.TabStripColor.Background.Colors = new[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            // The control-box glyph is black on a light canvas (luminance above 127) and white on
            // a dark one, so it stays visible; the same rule is applied to the inner strip below.
            mainTabControl.TabStripColor.ControlBoxDefault.Image = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? Color.Black : Color.White;

            // InitializeComponent leaves the third tab selected, so this resets the view to the
            // first tab.
            if (mainTabControl.Tabs.Count > 0)
            {
                mainTabControl.SelectedTabIndex = 0;
            }

            accountsTabControl.Dock = DockStyle.Fill;
            accountsTabControl.TabStripColor.Background.Colors = new[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            accountsTabControl.TabStripColor.ControlBoxDefault.Image = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? Color.Black : Color.White;

            // The account loop leaves the last created tab selected, so the selection is moved
            // back to the first account.
            if (accountsTabControl.Tabs.Count > 0)
            {
                accountsTabControl.SelectedTabIndex = 0;
            }
        }

        /// <summary>
        /// Does nothing for a null request or an empty Name. Invoke blocks the calling thread until
        /// the UI thread has run the selection. The first tab whose text equals Name exactly
        /// (case-sensitive) is selected; if none matches, the current selection stays.
        /// </summary>
        public override void SelectAccount(BrokerOrderParameters parameters)
        {
            if (parameters == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(parameters.Name))
            {
                return;
            }

            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => SelectAccount(parameters)));
                return;
            }

            var enumerator = accountsTabControl.Tabs.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    var item = (SuperTabItem)enumerator.Current;
                    if (item == null)
                    {
                        continue;
                    }
                    if (item.Text != parameters.Name)
                    {
                        continue;
                    }
                    accountsTabControl.SelectedTab = item;
                    break;
                }
            }
            finally
            {
                (enumerator as IDisposable)?.Dispose();
            }
        }

        /// <summary>
        /// When disposing, releases controls.awl if it is set, before the base class disposes the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                controls.awl?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tab strips, tabs and panels and links each tab to its panel; layout and
        /// initialization stay suspended until the matching EndInit and ResumeLayout calls at the
        /// end, which must stay paired.
        /// </summary>
        private void InitializeComponent()
        {
            var componentResourceManager = new ComponentResourceManager(typeof(AccountTabsControl));
            mainTabControl = new SuperTabControl();
            clientPanel = new SuperTabControlPanel();
            controls.Ⴗ = new SuperTabItem();
            accountPanel = new SuperTabControlPanel();
            controls.Ⴅ = new SuperTabItem();
            accountsPanel = new SuperTabControlPanel();
            accountsTabControl = new SuperTabControl();
            controls.Ⴀ = new SuperTabItem();
            balancePanel = new SuperTabControlPanel();
            balanceTab = new SuperTabItem();
            ((ISupportInitialize)mainTabControl).BeginInit();
            mainTabControl.SuspendLayout();
            accountsPanel.SuspendLayout();
            ((ISupportInitialize)accountsTabControl).BeginInit();
            SuspendLayout();
            // 
            // mainTabControl
            // 

            #region controlBox

            mainTabControl.ControlBox.CloseBox.Name = "";
            mainTabControl.ControlBox.MenuBox.Name = "";
            mainTabControl.ControlBox.Name = "";
            mainTabControl.ControlBox.SubItems.AddRange(new BaseItem[] { mainTabControl.ControlBox.MenuBox, mainTabControl.ControlBox.CloseBox });
            #endregion

            mainTabControl.Controls.Add(clientPanel);
            mainTabControl.Controls.Add(balancePanel);
            mainTabControl.Controls.Add(accountsPanel);
            mainTabControl.Controls.Add(accountPanel);
            componentResourceManager.ApplyResources(mainTabControl, "Ⴓ");
            mainTabControl.CloseButtonOnTabsAlwaysDisplayed = false;
            mainTabControl.Name = "Ⴓ";
            mainTabControl.ReorderTabsEnabled = true;
            mainTabControl.SelectedTabIndex = 2;
            mainTabControl.TabAlignment = eTabStripAlignment.Top;
            mainTabControl.Tabs.AddRange(new BaseItem[]{
                controls.Ⴗ, 
                controls.Ⴅ, 
                balanceTab,
                controls.Ⴀ});
            mainTabControl.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
            // 
            // clientPanel
            // 
            componentResourceManager.ApplyResources(clientPanel, "Ⴜ");
            clientPanel.Name = "Ⴜ";
            clientPanel.TabItem = controls.Ⴗ;
            // 
            // clientTab
            // 
            controls.Ⴗ.AttachedControl = clientPanel;
            controls.Ⴗ.GlobalItem = false;
            controls.Ⴗ.Name = "clientTab";
            controls.Ⴗ.PredefinedColor = eTabItemColor.Red;
            componentResourceManager.ApplyResources(controls.Ⴗ, "clientTab");
            // 
            // accountPanel
            // 
            componentResourceManager.ApplyResources(accountPanel, "ႭႭ");
            accountPanel.Name = "ႭႭ";
            accountPanel.TabItem = controls.Ⴅ;
            // 
            // accountTab
            // 
            controls.Ⴅ.AttachedControl = accountPanel;
            controls.Ⴅ.GlobalItem = false;
            controls.Ⴅ.Name = "Ⴅ";
            controls.Ⴅ.PredefinedColor = eTabItemColor.Orange;
            componentResourceManager.ApplyResources(controls.Ⴅ, "ႭႭႭ");
            // 
            // accountsPanel
            // 
            accountsPanel.Controls.Add(accountsTabControl);
            componentResourceManager.ApplyResources(accountsPanel, "Ⴗ");
            accountsPanel.Name = "Ⴗ";
            accountsPanel.TabItem = controls.Ⴀ;
            // 
            // accountsTabControl
            // 

            #region controlBox

            accountsTabControl.ControlBox.CloseBox.Name = "";
            accountsTabControl.ControlBox.MenuBox.Name = "";
            accountsTabControl.ControlBox.Name = "";
            accountsTabControl.ControlBox.SubItems.AddRange(new BaseItem[] { accountsTabControl.ControlBox.MenuBox, accountsTabControl.ControlBox.CloseBox });

            #endregion
            componentResourceManager.ApplyResources(accountsTabControl, "ႭႤ");
            accountsTabControl.Name = "ႭႤ";
            accountsTabControl.ReorderTabsEnabled = true;
            accountsTabControl.SelectedTabIndex = -1;
            accountsTabControl.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
            // 
            // accountsTab
            // 
            controls.Ⴀ.AttachedControl = accountsPanel;
            controls.Ⴀ.GlobalItem = false;
            controls.Ⴀ.Name = "Ⴀ";
            controls.Ⴀ.PredefinedColor = eTabItemColor.Green;
            componentResourceManager.ApplyResources(controls.Ⴀ, "ႭႭႠ");
            // 
            // balancePanel
            // 
            componentResourceManager.ApplyResources(balancePanel, "Ⴃ");
            balancePanel.Name = "Ⴃ";
            balancePanel.TabItem = balanceTab;
            // 
            // balanceTab
            // 
            balanceTab.AttachedControl = balancePanel;
            balanceTab.GlobalItem = false;
            balanceTab.Name = "Ⴐ";
            balanceTab.PredefinedColor = eTabItemColor.Yellow;
            componentResourceManager.ApplyResources(balanceTab, "Ⴐ");
            // 
            // AccountTabsControl
            // 
            componentResourceManager.ApplyResources(this, "this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mainTabControl);
            DoubleBuffered = true;
            Name = "CtlAccountDetails";
            ((ISupportInitialize)mainTabControl).EndInit();
            mainTabControl.ResumeLayout(false);
            accountsPanel.ResumeLayout(false);
            ((ISupportInitialize)accountsTabControl).EndInit();
            ResumeLayout(false);
        }

        private SuperTabControl mainTabControl;
        private SuperTabControlPanel balancePanel;
        private SuperTabItem balanceTab;
        private SuperTabControlPanel accountsPanel;
        private SuperTabControlPanel clientPanel;
        private SuperTabControlPanel accountPanel;
        private SuperTabControl accountsTabControl;
        /// <summary>
        /// Holds several of the tab items and the filled panels, shared by InitializeComponent, the
        /// constructor and Dispose.
        /// </summary>
        private ControlFinder.ControlLookup controls = new ControlFinder.ControlLookup();

        private static class TabColorPalette
        {
            private static eTabItemColor[] colors;

            /// <summary>
            /// Wraps the index with modulo over the palette length, so any non-negative count maps
            /// onto a color.
            /// </summary>
            public static eTabItemColor GetColor(int index)
            {
                int num = index % colors.Length;

                return colors[num];
            }

            /// <summary>
            /// Fills the palette once, before first use, with eight colors in a fixed order.
            /// </summary>
            static TabColorPalette()
            {
                colors = new eTabItemColor[] { eTabItemColor.Red, eTabItemColor.Orange, eTabItemColor.Yellow, eTabItemColor.Green, eTabItemColor.Cyan, eTabItemColor.BlueMist, eTabItemColor.PaleBlue, eTabItemColor.Pink };
            }
        }
    }
}

/*
 * Builds one tab per distinct cash account ID found in the dossiers of the user's bond accounts,
 * and puts a BalanceGridControl for that ID in each tab. The constructor collects and sorts the
 * IDs, adds a coloured tab for each one, styles the tab strip and then shows the first tab.
 * SelectAccount runs on the UI thread and brings forward the tab whose text matches the cash
 * account ID of the order parameters.
 */
using XRemoting.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
namespace AccountsDetails
{
    internal sealed partial class AccountTabsControl
        : AccountsDetailsControl
    {
        public AccountTabsControl()
        {
            InitializeComponent();
            var cashAccounts = new List<string>();

            // Null bond accounts and dossier entries that are not Dossier are skipped, and the
            // Contains check keeps each ID only once.
            foreach (BondAccount bondA in SymbolSelectionControl.GetUserStateManager('\u0286', 646).BondAccounts)
            {
                if (bondA != null)
                {
                    foreach (var doss in bondA.Dossiers)
                    {
                        if (doss is Dossier d)
                        {
                            foreach (CashAccount ca in d.CashAccounts)
                            {
                                if (ca != null && !cashAccounts.Contains(FeedHelpers.ReadCashAccountId(ca, 255, 207)))
                                {
                                    cashAccounts.Add(FeedHelpers.ReadCashAccountId(ca, 544, 528));
                                }
                            }
                        }
                    }
                }
            }
            // Sorting puts the tabs in default string order.
            cashAccounts.Sort();

            // With no IDs the constructor returns early, so no tabs are added and the tab-strip
            // styling below is also skipped.
            if (cashAccounts == null || cashAccounts.Count < 1)
            {
                return;
            }

            var colorApplied = 0;

            foreach (var cash in cashAccounts)
            {
                if (tabControl.CreateTab(cash) is SuperTabItem tab)
                {
                    // The counter gives the first tab GetTabColor(0), the second GetTabColor(1),
                    // and so on.
                    tab.PredefinedColor = EmbeddedAssemblyHost.GetTabColor(colorApplied++);
                    tab.Tag = null;
                    // Selecting the new tab makes SelectedPanel its panel, so the grid is added to
                    // that tab.
                    tabControl.SelectedTab = tab;
                    var stcp = tabControl.SelectedPanel;
                    if (stcp is SuperTabControlPanel scp)
                    {
                        scp.Tag = null;
                    }
                    var ctlDetails = new BalanceGridControl(cash);
                    ctlDetails.Dock = DockStyle.Fill;
                    (stcp as SuperTabControlPanel).Controls.Add(ctlDetails);
                }
            }

            tabControl.TabStripColor.Background.Colors = new Color[] { DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor };
            var tcb = tabControl.TabStripColor.ControlBoxDefault;
            // The control-box image contrasts with the canvas: a luminance of 200 gives black, and
            // 50 gives white.
            tcb.Image = calneVo.Extensions.Luminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? Color.Black : Color.White;
            if (tabControl.Tabs.Count > 0)
            {
                // Each tab was selected as it was created, which leaves the last one showing, so
                // this moves the selection back to the first tab.
                tabControl.SelectedTabIndex = 0;
            }
        }

        public override void SelectAccount(DataFeed.BrokerOrderParameters bop)
        {
            if (bop == null)
            {
                return;
            }
            if (LoginPanel.HasValueOrFile(ComponentHelpers.ResolveAccountReference(bop, 970, '\u03A8'), '\u0344', '\u0375'))
            {
                return;
            }
            if (InvokeRequired)
            {
                // The call is repeated on the UI thread, where the null and early-exit checks run
                // again.
                Invoke(new MethodInvoker(() => SelectAccount(bop)));
                return;
            }
            foreach (SuperTabItem tab in tabControl.Tabs)
            {
                // Tab text is the cash account ID the tab was created with; if nothing matches,
                // the selection stays as it was.
                if (tab != null && tab.Text == bop.ZenvirelCashAccountID)
                {
                    tabControl.SelectedTab = tab;
                    break;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.tabPanel = new DevComponents.DotNetBar.PanelEx();
            this.tabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.tabPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.SuspendLayout();
            // 
            // tabPanel
            // 
            tabPanel.CanvasColor = System.Drawing.SystemColors.Control;
            tabPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            tabPanel.Controls.Add(this.tabControl);
            tabPanel.DisabledBackColor = System.Drawing.Color.Empty;
            tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tabPanel.Location = new System.Drawing.Point(0, 0);
            tabPanel.Name = "tabPanel";
            tabPanel.Size = new System.Drawing.Size(780, 450);
            tabPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            tabPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            tabPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            tabPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            tabPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            tabPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            tabPanel.Style.GradientAngle = 90;
            tabPanel.TabIndex = 1;
            // 
            // tabc
            // 
            this.tabControl.ControlBox.CloseBox.Name = "";
            this.tabControl.ControlBox.MenuBox.Name = "";
            this.tabControl.ControlBox.Name = "tabc";
            this.tabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabControl.ControlBox.MenuBox,
            this.tabControl.ControlBox.CloseBox});
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.HorizontalText = false;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabc";
            this.tabControl.ReorderTabsEnabled = true;
            this.tabControl.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.tabControl.SelectedTabIndex = -1;
            this.tabControl.Size = new System.Drawing.Size(780, 450);
            this.tabControl.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tabControl.TabFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl.TabIndex = 0;
            this.tabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            this.tabControl.Text = "";
            // 
            // ReConcMiscAccounts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabPanel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ReConcMiscAccounts";
            this.Size = new System.Drawing.Size(780, 450);
            this.tabPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx tabPanel;
        private DevComponents.DotNetBar.SuperTabControl tabControl;
    }
}

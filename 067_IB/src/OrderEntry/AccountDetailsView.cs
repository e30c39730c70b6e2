/*
 * Shows account summary data as one tab per account, each holding a grid of the summary entries.
 * The constructor styles the tab strip from the current Metro canvas color, then sends one
 * account-summary request through the dispatcher on a background task. That task polls the feed
 * until the request is marked completed or 30 seconds pass. It then hands whatever summary it got,
 * or null, to LoadAccounts, which marshals to the UI thread, builds the tabs and reveals the tab
 * control. SelectAccount later brings the tab for a given account to the front by matching the
 * account key stored in each tab's Tag.
 */
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using IB;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace OrderEntry
{
    #pragma warning disable IDE1006 // Naming Styles

    internal sealed partial class AccountDetailsView : AccountsDetailsControl
    {
        /// <summary>
        /// Its Feed is the data feed whose accounts LoadAccounts reads, and its Panel is the
        /// container that InitializeComponent fills with the tab control, so it must exist before
        /// InitializeComponent runs.
        /// </summary>
        private ProgressForm.PanelHolder customUIControl;

        /// <summary>
        /// If either argument is null, only the styling runs and no request is made; the tab
        /// control then stays hidden, as InitializeComponent leaves it.
        /// </summary>
        public AccountDetailsView(IBDataFeed m, RequestDispatcher c)
        {
            customUIControl = new ProgressForm.PanelHolder();

            this.InitializeComponent();
            this.CreateControl();

            // A handle has to exist before the background continuation calls LoadAccounts; without
            // one, InvokeRequired reports false and the tab work would run off the UI thread.
            if (!this.IsHandleCreated)
            {
                this.CreateHandle();
            }

            IntPtr h = this.Handle;

            customUIControl.Feed = m;

            SuperTabLinearGradientColorTable tabBackground = this.superTabControl1.TabStripColor.Background;
            MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;
            tabBackground.Colors = new Color[] {

                metroParameters.CanvasColor
            };

            SuperTabControlBoxStateColorTable controlBoxColors = this.superTabControl1.TabStripColor.ControlBoxDefault;
            metroParameters = StyleManager.MetroColorGeneratorParameters;

            // The control box glyph contrasts with the canvas by its red channel: a red value of
            // 200 gives black glyphs, 100 gives white.
            if (metroParameters.CanvasColor.R > 127)
                controlBoxColors.Image = Color.Black;
            else
                controlBoxColors.Image = Color.White;

            if (m == null || c == null)
                return;

            // The wait cursor and the hidden tab control stay in place until the finally block in
            // LoadAccounts undoes them.
            this.UseWaitCursor = true;
            superTabControl1.Visible = false;
            Dictionary<string, List<StringBundle>> accSumm = null;

            Task.Run(() =>
            {
                try
                {
                    // The counter value is the key under which the feed records both the
                    // completion flag and the summary for this request.
                    int requestId = Counters.ReadCounter();
                    c?.EnqueueScannerRequest(requestId, "$LEDGER:ALL", IBApi.AccountSummaryTags.GetAllTags());

                    int tout = Environment.TickCount;
                    // The loop checks every 50 ms and ends early once the request is flagged
                    // completed; if 30000 ms pass first, accSumm stays null.
                    while (Environment.TickCount - tout <= 30000)
                    {
                        Thread.Sleep(50);

                        if (m.m_accountSummaryCompleted.ContainsKey(requestId))
                            break;
                    }

                    // The summary is read only for a completed request, so a timed-out request
                    // yields null instead of a partial result.
                    if (m.m_accountSummaryCompleted.ContainsKey(requestId))
                        m.m_accountSummary.TryGetValue(requestId, out accSumm);
                }
                catch (System.Exception ex)
                {
                    accSumm = null;
                    Logger.DFIB.Error(ex);
                }
            }).ContinueWith(t => LoadAccounts(accSumm));
        }

        /// <summary>
        /// Called off the UI thread, it re-invokes itself on the UI thread and blocks until that
        /// call returns; with a null summary it adds no tabs but still shows the tab control.
        /// </summary>
        private void LoadAccounts(Dictionary<string, List<StringBundle>> accSummary)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() => LoadAccounts(accSummary)));
                }
                else
                {
                    try
                    {
                        // accHighSumm sorts tabs by display name. Accounts with no header string
                        // or no summary entry are skipped, and when two accounts share a display
                        // name only the first one seen keeps it.
                        if (accSummary != null && customUIControl.Feed?.m_accounts != null)
                        {
                            int n = 0;
                            SortedDictionary<string, Tuple<string, List<StringBundle>>> accHighSumm = new SortedDictionary<string, Tuple<string, List<StringBundle>>>();

                            foreach (KeyValuePair<string, string> a in customUIControl.Feed.m_accounts)
                            {
                                object displayName = customUIControl.Feed.GetAccountHeaderString(a);

                                if (!string.IsNullOrEmpty(displayName as string))
                                {
                                    List<StringBundle> accumStats;
                                    if (!accSummary.TryGetValue(a.Key, out accumStats))
                                        accumStats = null;

                                    if (accumStats != null && !accHighSumm.ContainsKey((string)displayName))
                                        accHighSumm.Add((string)displayName, new Tuple<string, List<StringBundle>>(a.Key, accumStats));
                                }
                            }

                            foreach (var kv in accHighSumm)
                            {
                                if (kv.Value == null)
                                    continue;

                                // Colors are taken in tab order from the palette, so the ninth tab
                                // gets the same color as the first.
                                SuperTabItem tabItem = superTabControl1.CreateTab(kv.Key);

                                if (tabItem != null)
                                    tabItem.PredefinedColor = TabColorPalette.GetTabColor(n++);

                                // The account key in the Tag is what SelectAccount matches against
                                // later.
                                tabItem.Tag = kv.Value.Item1;
                                // Selecting the new tab makes SelectedPanel refer to that tab's
                                // panel, which is where the grid is added next.
                                superTabControl1.SelectedTab = tabItem;

                                SuperTabControlPanel tabPanel = superTabControl1.SelectedPanel as SuperTabControlPanel;

                                if (tabPanel != null)
                                {
                                    tabPanel.Tag = null;

                                    ItemGridControl gridControlAccountInfo = new ItemGridControl(kv.Value.Item2);
                                    gridControlAccountInfo.Dock = DockStyle.Fill;

                                    tabPanel.Controls.Add(gridControlAccountInfo);
                                }
                            }
                        }

                        // Each new tab is selected as it is created, so after the loop the first
                        // tab in sorted order is selected again.
                        if (superTabControl1.Tabs.Count > 0)
                            superTabControl1.SelectedTabIndex = 0;
                    }
                    catch (System.Exception ex)
                    {
                        Logger.DFIB.Error(ex);
                    }
                    finally
                    {
                        superTabControl1.Visible = true;
                        this.UseWaitCursor = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logger.DFIB.Error(ex);
            }
        }

        /// <summary>
        /// Maps a running tab index onto eight fixed tab colors in a repeating cycle.
        /// </summary>
        private static class TabColorPalette
        {
            private static readonly eTabItemColor[] eTabItemColorsQueue = new[]
                {
                        eTabItemColor.Green,
                        eTabItemColor.Orange,
                        eTabItemColor.Pink,
                        eTabItemColor.Purple,
                        eTabItemColor.Red,
                        eTabItemColor.Teal ,
                        eTabItemColor.Yellow,
                        eTabItemColor.Magenta
                    };

            public static eTabItemColor GetTabColor(int n)
            {
                // The index wraps with the palette length: n = 9 gives 9 % 8 = 1, which is Orange.
                int i = n % eTabItemColorsQueue.Length;
                return eTabItemColorsQueue[i];
            }
        }

        /// <summary>
        /// A null order or empty account does nothing, and an account with no matching tab leaves
        /// the current selection unchanged.
        /// </summary>
        public override void SelectAccount(BrokerOrderParameters o)
        {
            if (o == null || string.IsNullOrEmpty(o.Account))
                return;

            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => SelectAccount(o)));
            }
            else
            {
                foreach (SuperTabItem it in this.superTabControl1.Tabs)
                {
                    // Tabs whose Tag is not a non-empty string are never matched.
                    string account = it?.Tag as string;

                    if (!string.IsNullOrEmpty(account) && account == o.Account)
                    {
                        this.superTabControl1.SelectedTab = it;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the holder's panel, docks the tab control inside it and adds the panel to this
        /// control. The tab control starts hidden with no selected tab until LoadAccounts fills it.
        /// </summary>
        private void InitializeComponent()
        {
            this.customUIControl.Panel = new DevComponents.DotNetBar.PanelEx();
            this.superTabControl1 = new DevComponents.DotNetBar.SuperTabControl();
            this.customUIControl.Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // customUIControl
            // 
            this.customUIControl.Panel.CanvasColor = System.Drawing.SystemColors.Control;
            this.customUIControl.Panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.customUIControl.Panel.Controls.Add(this.superTabControl1);
            this.customUIControl.Panel.DisabledBackColor = System.Drawing.Color.Empty;
            this.customUIControl.Panel.Dock = System.Windows.Forms.DockStyle.Fill;

            this.customUIControl.Panel.Location = new System.Drawing.Point(0, 0);
            this.customUIControl.Panel.Name = "customUI";
            this.customUIControl.Panel.Size = new System.Drawing.Size(755, 509);
            this.customUIControl.Panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.customUIControl.Panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.customUIControl.Panel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.customUIControl.Panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.customUIControl.Panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.customUIControl.Panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.customUIControl.Panel.Style.GradientAngle = 90;
            this.customUIControl.Panel.TabIndex = 0;
            // 
            // superTabControl1
            // 
            this.superTabControl1.ControlBox.CloseBox.Name = "";
            this.superTabControl1.ControlBox.MenuBox.Name = "";
            this.superTabControl1.ControlBox.Name = "";
            this.superTabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl1.ControlBox.MenuBox,
            this.superTabControl1.ControlBox.CloseBox});
            this.superTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControl1.HorizontalText = false;
            this.superTabControl1.Location = new System.Drawing.Point(0, 0);
            this.superTabControl1.Name = "superTabControl1";
            this.superTabControl1.ReorderTabsEnabled = true;
            this.superTabControl1.SelectedTabFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.superTabControl1.SelectedTabIndex = -1;
            this.superTabControl1.Size = new System.Drawing.Size(755, 509);
            this.superTabControl1.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.superTabControl1.TabFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.superTabControl1.TabIndex = 0;
            this.superTabControl1.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            this.superTabControl1.Text = "superTabControl1";
            this.superTabControl1.Visible = false;
            // 
            // AccountsDetailsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.customUIControl.Panel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AccountsDetailsControl";
            this.Size = new System.Drawing.Size(755, 509);
            this.customUIControl.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Disposes the components container when called from Dispose rather than from a finalizer,
        /// then defers to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Holds a progress value, a component container and a progress bar as plain fields; the
        /// constructor sets none of them, so they start at their default values.
        /// </summary>
        internal sealed class ProgressControls
        {
            internal int progressValue;
            internal System.ComponentModel.IContainer components;
            internal DevComponents.DotNetBar.Controls.ProgressBarX progressBar;

            internal ProgressControls()
            {
            }
        }

        /// <summary>
        /// Holds the labels, inputs, combo boxes, combo items and submit button of an order form as
        /// plain fields; the constructor creates none of them, so each starts as null.
        /// </summary>
        internal sealed class OrderFormControls
        {
            internal System.Windows.Forms.Label NameLabel;
            internal System.Windows.Forms.Label CodeLabel;
            internal System.Windows.Forms.Label TypeLabel;
            internal System.Windows.Forms.Label StatusLabel;
            internal System.Windows.Forms.Label ValueLabel;
            internal System.Windows.Forms.Label TotalLabel;
            internal System.Windows.Forms.Label AmountLabel;
            internal System.Windows.Forms.Label DateLabel;
            internal System.Windows.Forms.Label NoteLabel;
            internal beeUI.beeTableLayoutPanel LayoutTable;
            internal DevComponents.DotNetBar.ButtonX SubmitButton;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx OrderTypeCombo;
            internal DevComponents.DotNetBar.Controls.TextBoxX QuantityBox;
            internal DevComponents.DotNetBar.Controls.TextBoxX PriceBox;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx TimeInForceCombo;
            internal DevComponents.Editors.ComboItem MarketItem;
            internal DevComponents.Editors.ComboItem LimitItem;
            internal DevComponents.Editors.ComboItem StopItem;
            internal DevComponents.Editors.ComboItem StopLimitItem;
            internal DevComponents.Editors.ComboItem TrailItem;
            internal DevComponents.Editors.ComboItem DefaultItem;
            internal DevComponents.DotNetBar.Controls.TextBoxX NotesBox;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ExpiryCombo;
            internal DevComponents.Editors.ComboItem CallItem;
            internal DevComponents.Editors.ComboItem PutItem;
            internal DevComponents.Editors.ComboItem FutureItem;
            internal DevComponents.DotNetBar.Controls.TextBoxX StrikeBox;
            internal beeUI.beeDoubleInput AmountInput;
            internal DevComponents.DotNetBar.Controls.TextBoxX MinimumBox;
            internal DevComponents.DotNetBar.Controls.TextBoxX MaximumBox;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx CurrencyCombo;

            internal OrderFormControls()
            {
            }
        }
    }
    #pragma warning restore IDE1006 // Naming Styles
}

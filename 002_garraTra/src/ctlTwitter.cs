/*
 * Runs an OAuth PIN sign-in against Twitter through TweetSharp, then shows the home timeline and
 * refreshes it on a timer. The constructor gets a request token and opens its authorization page
 * in the embedded browser. The PIN button, or Enter in the PIN box, trades the PIN for an access
 * token and swaps the sign-in panel for the tweet panel. Each refresh runs search on a pool
 * thread, which fills a shared list under a lock. searchCallBack then moves back to the UI thread
 * to rebuild the tweet controls and re-arm the timer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TweetSharp;
using zalneBex;

namespace garraTra
{
    public partial class ctlTwitter : UserControl
    {
        readonly OAuthRequestToken iOAuthRequestToken;
        #region Form Code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.Label iLabel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private System.Windows.Forms.Timer timer;
        private DevComponents.DotNetBar.PanelEx panelAuthentication;
        private DevComponents.DotNetBar.PanelEx pnTweets;
        private DevComponents.DotNetBar.ButtonX btnPin;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelBrowser;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelPin;
        private DevComponents.DotNetBar.Controls.TextBoxX tbPin;

        /// <summary>
        /// Lock object shared by the UI thread and the background search; it guards the token use,
        /// iLatestTweetsStatus and iSearchRateLimitStatus.
        /// </summary>
        private readonly object iOCFromMemberScreenName;
        private readonly TwitterService iTwitterService;
        private readonly List<TwitterStatus> iLatestTweetsStatus;
        /// <summary>
        /// Stays zero until a response reports a positive hourly limit, and the refresh timer is
        /// never started while it is zero.
        /// </summary>
        private int iSearchRateLimitStatus;

        public ctlTwitter()
        {
            this.iOCFromMemberScreenName = new object();

            this.iTwitterService = new TwitterService("YOUR_CONSUMER_KEY", "YOUR_CONSUMER_SECRET");

            this.iLatestTweetsStatus = new List<TwitterStatus>();

            InitializeComponent();

            lock (this.iOCFromMemberScreenName)
            {
                // The request token is fetched once per control; btnPin_Click needs it to exchange
                // the PIN.
                this.iOAuthRequestToken = this.iTwitterService.GetRequestToken();

                this.webBrowser.Navigate(this.iTwitterService.GetAuthenticationUrl(this.iOAuthRequestToken).ToString());
            }
        }
        private void btnPin_Click(object sender, EventArgs e)
        {
            // The panel is hidden and repainted before GetAccessToken, because that network call
            // blocks this UI thread.
            this.panelAuthentication.Visible = false;

            this.Invalidate();

            this.Update();

            lock (this.iOCFromMemberScreenName)
            {
                OAuthAccessToken lAccessToken = null;

                try
                {
                    // Any exception is logged and handled as a null token.
                    lAccessToken = this.iTwitterService.GetAccessToken(this.iOAuthRequestToken, this.tbPin.Text);
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                }

                // Shows the PIN entry again so the user can retry.
                if (lAccessToken == null)
                {
                    this.panelAuthentication.Visible = true;

                    return;
                }

                // From here on, service calls are signed with the user's access token.
                this.iTwitterService.AuthenticateWith(lAccessToken.Token, lAccessToken.TokenSecret);

                this.pnTweets.Visible = true;
            }

            var lSearch = new MethodInvoker(search);

            // The delegate is passed as the async state so searchCallBack can call EndInvoke on
            // it.
            lSearch.BeginInvoke(new AsyncCallback(searchCallBack), lSearch);
        }
        private void search()
        {
            // The network call runs outside the lock so the UI thread is not held up while it
            // waits.
            IEnumerable<TwitterStatus> lTweets = this.iTwitterService.ListTweetsOnHomeTimeline(new ListTweetsOnHomeTimelineOptions());

            // A failed request keeps the last timeline shown.
            if (lTweets == null)
                return;

            var lRateLimitStatus = this.iTwitterService.Response.RateLimitStatus;

            lock (this.iOCFromMemberScreenName)
            {
                this.iLatestTweetsStatus.Clear();

                // Only a positive limit replaces the stored one, so a response without rate data
                // keeps the previous refresh interval.
                if (lRateLimitStatus != null && lRateLimitStatus.HourlyLimit > 0)
                    this.iSearchRateLimitStatus = lRateLimitStatus.HourlyLimit;

                foreach (TwitterStatus lTweet in lTweets)
                    this.iLatestTweetsStatus.Add(lTweet);
            }
        }
        private void searchCallBack(IAsyncResult pEvent)
        {
            // EndInvoke rethrows any exception from search; it is logged, and the rebuild below
            // still runs with the previous list.
            try
            {
                ((MethodInvoker)pEvent.AsyncState).EndInvoke(pEvent);
            }
            catch (Exception e)
            {
                Logger.Main.Error(e);
            }

            // Control.BeginInvoke marshals the rebuild onto the UI thread, since controls cannot
            // be touched from this pool thread.
            this.BeginInvoke(new MethodInvoker(addTweetsToFlowLayoutPanel));
        }
        private void addTweetsToFlowLayoutPanel()
        {
            flowLayoutPanel.SuspendLayout();

            lock (this.iOCFromMemberScreenName)
            {
                // The old controls are copied out and the collection cleared before they are
                // disposed, because disposing a child also removes it from the collection being
                // walked.
                Control[] lOldControls = new Control[flowLayoutPanel.Controls.Count];

                flowLayoutPanel.Controls.CopyTo(lOldControls, 0);

                flowLayoutPanel.Controls.Clear();

                foreach (Control lOldControl in lOldControls)
                    lOldControl.Dispose();

                foreach (TwitterStatus lTweetStatus in this.iLatestTweetsStatus)
                {
                    var lTweet = new ctlTwitterStatus();

                    lTweet.Setup(lTweetStatus);

                    flowLayoutPanel.Controls.Add(lTweet);
                }

                if (this.iSearchRateLimitStatus > 0)
                {
                    // This spreads the allowed calls over an hour; a limit of 150 gives 3600000 /
                    // 150 = 24000 ms, one refresh every 24 seconds.
                    this.timer.Interval = (3600000 / this.iSearchRateLimitStatus);

                    this.timer.Enabled = true;
                }
            }

            flowLayoutPanel.ResumeLayout();
        }
        private void timer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped so ticks cannot overlap a running search;
            // addTweetsToFlowLayoutPanel enables it again.
            this.timer.Enabled = false;

            var lSearch = new MethodInvoker(search);

            lSearch.BeginInvoke(new AsyncCallback(searchCallBack), lSearch);
        }
        private void textBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Pressing Enter submits the PIN just like the button; the handler ignores its
            // arguments.
            if (e.KeyCode == Keys.Enter)
                btnPin_Click(null, null);
        }
        public void SendTweet(string msg)
        {
            try
            {
                // This runs synchronously on the caller's thread, and failures are logged, not
                // thrown.
                this.iTwitterService.SendTweet(new SendTweetOptions { Status = msg });
            }
            catch (Exception e)
            {
                Logger.Main.Error(e);
            }
        }
        protected override void Dispose(bool disposing)
        {
            // The components container owns the timer, so disposing it also stops and releases the
            // timer.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnPin = new DevComponents.DotNetBar.ButtonX();
            this.iLabel = new System.Windows.Forms.Label();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.pnTweets = new DevComponents.DotNetBar.PanelEx();
            this.panelAuthentication = new DevComponents.DotNetBar.PanelEx();
            this.groupPanelBrowser = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanelPin = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbPin = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.pnTweets.SuspendLayout();
            this.panelAuthentication.SuspendLayout();
            this.groupPanelBrowser.SuspendLayout();
            this.groupPanelPin.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPin
            // 
            this.btnPin.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPin.Location = new System.Drawing.Point(184, 48);
            this.btnPin.Name = "btnPin";
            this.btnPin.Size = new System.Drawing.Size(75, 23);
            this.btnPin.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPin.TabIndex = 2;
            this.btnPin.Text = "Pin";
            this.btnPin.Click += new System.EventHandler(this.btnPin_Click);
            // 
            // label
            // 
            this.iLabel.AutoSize = true;
            this.iLabel.BackColor = System.Drawing.Color.Transparent;
            this.iLabel.ForeColor = System.Drawing.Color.Black;
            this.iLabel.Location = new System.Drawing.Point(0, 0);
            this.iLabel.Name = "iLabel";
            this.iLabel.Size = new System.Drawing.Size(259, 14);
            this.iLabel.TabIndex = 0;
            this.iLabel.Text = "Please enter the PIN from the window that authenticated you.";
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(23, 22);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(994, 420);
            this.webBrowser.TabIndex = 0;
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.flowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel.Location = new System.Drawing.Point(4, 4);
            this.flowLayoutPanel.Name = "flowLayoutPanelPhotoList";
            this.flowLayoutPanel.Size = new System.Drawing.Size(1792, 1035);
            this.flowLayoutPanel.TabIndex = 0;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // pnTweets
            // 
            this.pnTweets.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnTweets.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnTweets.Controls.Add(this.flowLayoutPanel);
            this.pnTweets.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnTweets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnTweets.Location = new System.Drawing.Point(0, 0);
            this.pnTweets.Name = "pnTweets";
            this.pnTweets.Size = new System.Drawing.Size(1000, 543);
            this.pnTweets.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnTweets.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnTweets.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnTweets.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnTweets.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnTweets.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnTweets.Style.GradientAngle = 90;
            this.pnTweets.TabIndex = 0;
            this.pnTweets.Visible = false;
            // 
            // panelAuthentication
            // 
            this.panelAuthentication.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelAuthentication.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelAuthentication.Controls.Add(this.groupPanelBrowser);
            this.panelAuthentication.Controls.Add(this.groupPanelPin);
            this.panelAuthentication.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelAuthentication.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAuthentication.Location = new System.Drawing.Point(0, 0);
            this.panelAuthentication.Name = "panelAuthentication";
            this.panelAuthentication.Size = new System.Drawing.Size(1000, 543);
            this.panelAuthentication.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelAuthentication.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelAuthentication.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelAuthentication.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelAuthentication.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelAuthentication.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelAuthentication.Style.GradientAngle = 90;
            this.panelAuthentication.TabIndex = 0;
            this.panelAuthentication.Text = "panelAuthentication";
            // 
            // groupPanelBrowser
            // 
            this.groupPanelBrowser.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelBrowser.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelBrowser.Controls.Add(this.webBrowser);
            this.groupPanelBrowser.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanelBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanelBrowser.Location = new System.Drawing.Point(0, 0);
            this.groupPanelBrowser.Name = "groupPanelBrowser";
            this.groupPanelBrowser.Size = new System.Drawing.Size(1000, 443);
            this.groupPanelBrowser.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanelBrowser.Style.BackColorGradientAngle = 90;
            this.groupPanelBrowser.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanelBrowser.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelBrowser.Style.BorderBottomWidth = 1;
            this.groupPanelBrowser.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelBrowser.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelBrowser.Style.BorderLeftWidth = 1;
            this.groupPanelBrowser.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelBrowser.Style.BorderRightWidth = 1;
            this.groupPanelBrowser.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelBrowser.Style.BorderTopWidth = 1;
            this.groupPanelBrowser.Style.CornerDiameter = 4;
            this.groupPanelBrowser.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelBrowser.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanelBrowser.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelBrowser.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanelBrowser.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelBrowser.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelBrowser.TabIndex = 1;
            this.groupPanelBrowser.Text = "Authorize";
            // 
            // groupPanelPin
            // 
            this.groupPanelPin.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelPin.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelPin.Controls.Add(this.tbPin);
            this.groupPanelPin.Controls.Add(this.btnPin);
            this.groupPanelPin.Controls.Add(this.iLabel);
            this.groupPanelPin.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanelPin.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupPanelPin.Location = new System.Drawing.Point(0, 443);
            this.groupPanelPin.Name = "groupPanelPin";
            this.groupPanelPin.Size = new System.Drawing.Size(1000, 100);
            this.groupPanelPin.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanelPin.Style.BackColorGradientAngle = 90;
            this.groupPanelPin.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanelPin.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelPin.Style.BorderBottomWidth = 1;
            this.groupPanelPin.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelPin.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelPin.Style.BorderLeftWidth = 1;
            this.groupPanelPin.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelPin.Style.BorderRightWidth = 1;
            this.groupPanelPin.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelPin.Style.BorderTopWidth = 1;
            this.groupPanelPin.Style.CornerDiameter = 4;
            this.groupPanelPin.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelPin.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanelPin.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelPin.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanelPin.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelPin.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelPin.TabIndex = 3;
            this.groupPanelPin.Text = "PIN";
            // 
            // tbPin
            // 
            this.tbPin.Border.Class = "TextBoxBorder";
            this.tbPin.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPin.Location = new System.Drawing.Point(3, 20);
            this.tbPin.Name = "tbPin";
            this.tbPin.PreventEnterBeep = true;
            this.tbPin.Size = new System.Drawing.Size(256, 22);
            this.tbPin.TabIndex = 3;
            this.tbPin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
            // 
            // uscTwitter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnTweets);
            this.Controls.Add(this.panelAuthentication);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "uscTwitter";
            this.Size = new System.Drawing.Size(1000, 543);
            this.pnTweets.ResumeLayout(false);
            this.panelAuthentication.ResumeLayout(false);
            this.groupPanelBrowser.ResumeLayout(false);
            this.groupPanelPin.ResumeLayout(false);
            this.groupPanelPin.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        internal sealed partial class ReaderFlags
        {
            internal string[] ItemNames;

            internal bool IsLoaded;

            internal bool IsBusy;

            internal ReaderFlags()
            {
            }
        }
    }
}

/*
 * Shows one warning window per disconnected data feed, with all state held in static dictionaries
 * keyed by the feed. ShowDatafeedDisconnected reuses or creates the feed's window. It is limited
 * by a global switch, the user's per-feed opt-out and a 60-second pause after the last close. When
 * a window closes, it records the checkbox choice and the close time and removes itself from the
 * open set, so the next show call sees all three. While a window is open, it speaks a message at
 * once and again on each timer tick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using brameDor.Properties;
using DevComponents.DotNetBar.Controls;
using beeUI;

namespace brameDor
{
    public partial class frmDatafeedConnectionLost : MetroForm
    {
        #region Static variables

        /// <summary>
        /// Holds the window currently open for each feed. The constructor adds the entry and
        /// FormClosed removes it, so at most one window exists per feed.
        /// </summary>
        private static Dictionary<IDataFeed, frmDatafeedConnectionLost> openWindows = new Dictionary<IDataFeed, frmDatafeedConnectionLost>();
        /// <summary>
        /// Despite the name, this stores when each feed's window was last closed, as written in
        /// FormClosed.
        /// </summary>
        private static Dictionary<IDataFeed, DateTime> lastShown = new Dictionary<IDataFeed, DateTime>();
        /// <summary>
        /// True means the feed's window may be shown again, and false means the user ticked the
        /// hide box. Feeds with no entry are shown.
        /// </summary>
        private static Dictionary<IDataFeed, bool> dontShowDatafeedDisconnected = new Dictionary<IDataFeed, bool>();
        private static DateTime lastOpenAlertSoundTime = DateTime.MinValue;

        /// <summary>
        /// Global gate: while it is false, ShowDatafeedDisconnected does nothing.
        /// </summary>
        public static bool ShowErrorWindows = false;
        #endregion Static variables

        private IDataFeed datafeed;

        public static void ShowDatafeedDisconnected(IDataFeed df)
        {
            if (!ShowErrorWindows) return;
            DateTime t;
            frmDatafeedConnectionLost f;
            if (dontShowDatafeedDisconnected.TryGetValue(df, out bool flag))
            {
                if (!flag)
                {
                    return;
                }
            }
            // With a recorded close time, the window reappears only once 60 seconds have passed.
            // For example, a window closed 45 s ago gives a span of 45, which is below 60, so the
            // call does nothing.
            if (lastShown.TryGetValue(df, out t))
            {
                TimeSpan span = DateTime.Now - t;
                if (span.TotalSeconds >= 60.0)
                {
                    // An existing window for the feed is reused, so repeated calls only show it
                    // and bring it to the front.
                    if (!openWindows.TryGetValue(df, out f) || f == null)
                    {
                        f = new frmDatafeedConnectionLost(df);
                    }
                    f.Show();
                    f.BringToFront();
                }
            }
            else
            {
                // On the first disconnect for this feed, the window is shown without any time
                // check.
                if (!openWindows.TryGetValue(df, out f) || f == null)
                {
                    f = new frmDatafeedConnectionLost(df);
                }
                f.Show();
                f.BringToFront();
            }
        }

        public static void HideDatafeedDisconnected(IDataFeed df)
        {
            frmDatafeedConnectionLost f;
            if (!openWindows.TryGetValue(df, out f) || f == null) return;
            f.CloseSafe();
        }

        /// <summary>
        /// Creates a new connection lost window.
        /// </summary>
        public frmDatafeedConnectionLost(IDataFeed df)
        {

            InitializeComponent();

            // Loading images
            string im = ThemesManager.IconDir + "warning" + ThemesManager.IconExt;
            if (File.Exists(im)) this.Icon = new Icon(im);

            im = ThemesManager.IconDir + "datafeedBlocked" + ThemesManager.IconExt;
            if (File.Exists(im)) this.ibErrorImage.Image = Image.FromFile(im);

            datafeed = df;
            label2.Text = String.Format(Resources.Forms.frmDatafeedConnectionLost.GetResourceText(), df.DataFeedName);

            // Add throws if the feed already has an entry. ShowDatafeedDisconnected constructs a
            // window only when none is stored.
            openWindows.Add(df, this);
        }

        private void frmDatafeedConnectionLost_FormClosed(object sender, FormClosedEventArgs e)
        {
            // An unchecked box stores true (may show again), and a checked box stores false.
            bool f = !chkHideThisDataFeed.Checked;
            if (dontShowDatafeedDisconnected.ContainsKey(datafeed))
            {
                dontShowDatafeedDisconnected.Remove(datafeed);
            }
            dontShowDatafeedDisconnected.Add(datafeed, f);

            if (lastShown.ContainsKey(datafeed))
            {
                lastShown.Remove(datafeed);
            }
            // Stamped at close, so the 60-second pause in ShowDatafeedDisconnected counts from
            // when the window was closed.
            lastShown.Add(datafeed, DateTime.Now);

            // Removing the entry lets the next show call construct a fresh window.
            openWindows.Remove(datafeed);
        }

        private void frmDatafeedConnectionLost_Shown(object sender, EventArgs e)
        {
            this.Size = new Size(480, 130);
            // Speaks the alert immediately rather than waiting for the first 60-second tick.
            tTooltip_Tick(null, null);
        }

        private void ibStatisticsButton_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosed, which saves the checkbox choice and the close time.
            this.Close();
        }

        private void tTooltip_Tick(object sender, EventArgs e)
        {
            App.Ribbon.AppStartup.SpeakMessage("<connection lost message>");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDatafeedConnectionLost));
            this.beeTableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.ibErrorImage = new PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ibStatisticsButton = new ButtonX();
            this.chkHideThisDataFeed = new CheckBoxX();
            this.tHideAlert = new System.Windows.Forms.Timer(this.components);
            this.ribbonPanel0 = new PanelEx();
            this.beeTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ibErrorImage)).BeginInit();
            this.ribbonPanel0.SuspendLayout();
            this.SuspendLayout();
            // 
            // beeTableLayoutPanel1
            // 
            this.beeTableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.beeTableLayoutPanel1.Controls.Add(this.ibErrorImage, 0, 1);
            this.beeTableLayoutPanel1.Controls.Add(this.label2, 1, 1);
            this.beeTableLayoutPanel1.Controls.Add(this.ibStatisticsButton, 2, 2);
            this.beeTableLayoutPanel1.Controls.Add(this.chkHideThisDataFeed, 0, 2);
            resources.ApplyResources(this.beeTableLayoutPanel1, "beeTableLayoutPanel1");
            this.beeTableLayoutPanel1.Name = "beeTableLayoutPanel1";
            // 
            // ibErrorImage
            // 
            resources.ApplyResources(this.ibErrorImage, "ibErrorImage");
            this.ibErrorImage.Name = "ibErrorImage";
            this.ibErrorImage.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.beeTableLayoutPanel1.SetColumnSpan(this.label2, 3);
            this.label2.Name = "label2";
            // 
            // ibStatisticsButton
            // 
            this.ibStatisticsButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ibStatisticsButton, "ibStatisticsButton");
            this.ibStatisticsButton.Name = "ibStatisticsButton";
            this.ibStatisticsButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ibStatisticsButton.Click += new System.EventHandler(this.ibStatisticsButton_Click);
            // 
            // chkHideThisDataFeed
            // 
            // 
            // 
            // 
            this.chkHideThisDataFeed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.beeTableLayoutPanel1.SetColumnSpan(this.chkHideThisDataFeed, 2);
            resources.ApplyResources(this.chkHideThisDataFeed, "chkHideThisDataFeed");
            this.chkHideThisDataFeed.Name = "chkHideThisDataFeed";
            this.chkHideThisDataFeed.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // tHideAlert
            // 
            this.tHideAlert.Enabled = true;
            this.tHideAlert.Interval = 60000;
            this.tHideAlert.Tick += new System.EventHandler(this.tTooltip_Tick);
            // 
            // ribbonPanel0
            // 
            this.ribbonPanel0.CanvasColor = System.Drawing.Color.Transparent;
            this.ribbonPanel0.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanel0.Controls.Add(this.beeTableLayoutPanel1);
            this.ribbonPanel0.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.ribbonPanel0, "ribbonPanel0");
            this.ribbonPanel0.Name = "ribbonPanel0";
            this.ribbonPanel0.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ribbonPanel0.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ribbonPanel0.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.ribbonPanel0.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ribbonPanel0.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.ribbonPanel0.Style.GradientAngle = 90;
            // 
            // frmDatafeedConnectionLost
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ribbonPanel0);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDatafeedConnectionLost";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDatafeedConnectionLost_FormClosed);
            this.Shown += new System.EventHandler(this.frmDatafeedConnectionLost_Shown);
            this.beeTableLayoutPanel1.ResumeLayout(false);
            this.beeTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ibErrorImage)).EndInit();
            this.ribbonPanel0.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private beeUI.beeTableLayoutPanel beeTableLayoutPanel1;
        private System.Windows.Forms.PictureBox ibErrorImage;
        private System.Windows.Forms.Label label2;
        private DevComponents.DotNetBar.ButtonX ibStatisticsButton;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkHideThisDataFeed;
        /// <summary>
        /// Enabled in InitializeComponent with a 60000 ms interval. Its Tick repeats the spoken
        /// alert every minute while the window stays open.
        /// </summary>
        private System.Windows.Forms.Timer tHideAlert;
        private System.ComponentModel.IContainer components;
        private PanelEx ribbonPanel0;
    }
}

/*
 * Builds the download dialog, forces its window handle, optionally applies a saved Metro color set
 * and sets up the dialogs, then either queues a close when there is nothing to fetch or clears the
 * target path and starts an asynchronous WebClient download. Progress events update the bar and
 * the byte counter on the UI thread, and the completion event decides between closing and cleanup.
 * The form owns the WebClient and releases it when disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace beeUI
{
    /// <summary>
    /// Dialog that downloads one file to a local path on construction; it closes itself when the
    /// download ends without error or cancel and the file exists, and otherwise removes a partial
    /// file and shows an error.
    /// </summary>
    public partial class frmDownloadFile : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Windows message number posted to this form's own handle when the url or target path is
        /// empty.
        /// </summary>
        private const uint WM_CLOSE = 0x10;

        private WebClient _webClient;
        private string _destFileName = string.Empty;
        private IContainer components;
        private beeTableLayoutPanel tlMain;
        private PanelEx pnMain;
        private Label lbTitle;
        private ProgressBarX pgDownloadFile;
        private Label lbDownloadFile;
        private HandleRef _handleRef;

        public frmDownloadFile(string url, string destFileName, bool startupUI)
        {
            InitializeComponent();

            string iconName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "app.ico");
            if (File.Exists(iconName)) this.Icon = new Icon(iconName);

            // The form is not shown yet, so its handle is forced here because the HandleRef below
            // and the posted close both need a real window.
            this.CreateControl();
            if (!this.IsHandleCreated) this.CreateHandle();

            _handleRef = new HandleRef(this, this.Handle);
            if (startupUI)
            {
                MetroColorGeneratorParameters[] metroColors = UIStyler.GetMetroColors();
                string themeName = "Default";
                string themeFile = Path.Combine(Application.StartupPath, "theme.cfg");
                if (File.Exists(themeFile))
                {
                    // The whole file text is the theme name, compared exactly with the ToString of
                    // each color set.
                    themeName = File.ReadAllText(themeFile);
                    if (string.IsNullOrEmpty(themeName)) themeName = "Default";
                }

                if (!string.IsNullOrEmpty(themeName))
                {
                    var metro = metroColors.FirstOrDefault(x => x.ToString() == themeName);
                    // The style manager gets the set only when its name equals the configured one.
                    if (metro.ToString() == themeName)
                    {
                        StyleManager.MetroColorGeneratorParameters = metro;
                    }
                }

                beeDialogs.Initialize();
            }

            // With empty input no WebClient is created, so Dispose has nothing to release and the
            // queued close ends the dialog once its messages are handled.
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(destFileName))
            {
                UIExtensions.PostMessage(_handleRef, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                return;
            }

            _destFileName = destFileName;
            // Deleting first means a file found at completion can only come from this download.
            if (File.Exists(_destFileName)) File.Delete(_destFileName);

            _webClient = new WebClient();
            _webClient.DownloadProgressChanged += DownloadProgressChanged;
            _webClient.DownloadFileCompleted += DownloadFileCompleted;
            // Returns at once; progress and completion arrive later through the two handlers.
            _webClient.DownloadFileAsync(new Uri(url), _destFileName);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_webClient != null)
                {
                    _webClient.Dispose();
                    _webClient = null;
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Invoke blocks the raising thread until the UI thread has re-entered this method.
        /// </summary>
        private void DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => DownloadProgressChanged(sender, e)));
                return;
            }

            pgDownloadFile.Text = e.ProgressPercentage.ToString() + "%";
            pgDownloadFile.Value = e.ProgressPercentage;

            string sizeFormat = "#,##0";
            // With "#,##0", 1234567 bytes shows as "1,234,567" using the current culture's group
            // separator; WebClient reports a total of -1 when the size is unknown.
            var BytesReceived = e.BytesReceived.ToString(sizeFormat);
            var TotalBytesToReceive = e.TotalBytesToReceive.ToString(sizeFormat);
            lbDownloadFile.Text = string.Format("{0} / {1}", BytesReceived, TotalBytesToReceive);

            // The counter label stays hidden until the first progress event.
            lbDownloadFile.Visible = true;
        }

        private void DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // The download succeeds only when it was neither cancelled nor failed and the file
            // exists; a partial file left by a failed download is removed.
            if (e.Error == null && !e.Cancelled && File.Exists(_destFileName))
            {
                this.Close();
            }
            else
            {
                if (File.Exists(_destFileName)) File.Delete(_destFileName);
                // The form stays open after the error is shown.
                beeDialogs.ShowTaskError("Could not download the file.", "Download", true, null);
            }
        }

        # region "Cài đặt giao diện"

        # region "Khởi tạo giao diện"
        /// <summary>
        /// Three columns with 20-pixel side margins; the title fills the stretching top row, then a
        /// 26-pixel bar row and a 32-pixel counter row.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnMain = new DevComponents.DotNetBar.PanelEx();
            this.tlMain = new beeTableLayoutPanel();
            this.lbTitle = new System.Windows.Forms.Label();
            this.pgDownloadFile = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.lbDownloadFile = new System.Windows.Forms.Label();
            this.pnMain.SuspendLayout();
            this.tlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnMain
            // 
            this.pnMain.CanvasColor = System.Drawing.Color.Empty;
            this.pnMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnMain.Controls.Add(this.tlMain);
            this.pnMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnMain.Location = new System.Drawing.Point(0, 0);
            this.pnMain.Name = "pnMain";
            this.pnMain.Size = new System.Drawing.Size(484, 102);
            this.pnMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnMain.Style.GradientAngle = 90;
            this.pnMain.TabIndex = 0;
            // 
            // tlMain
            // 
            this.tlMain.ColumnCount = 3;
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlMain.Controls.Add(this.lbTitle, 1, 0);
            this.tlMain.Controls.Add(this.pgDownloadFile, 1, 1);
            this.tlMain.Controls.Add(this.lbDownloadFile, 1, 2);
            this.tlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlMain.Location = new System.Drawing.Point(0, 0);
            this.tlMain.Name = "tlMain";
            this.tlMain.RowCount = 3;
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlMain.Size = new System.Drawing.Size(484, 102);
            this.tlMain.TabIndex = 0;
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbTitle.Location = new System.Drawing.Point(23, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(438, 44);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "Downloading...";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pgDownloadFile
            // 
            this.pgDownloadFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pgDownloadFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgDownloadFile.Location = new System.Drawing.Point(23, 47);
            this.pgDownloadFile.Name = "pgDownloadFile";
            this.pgDownloadFile.Size = new System.Drawing.Size(438, 20);
            this.pgDownloadFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pgDownloadFile.TabIndex = 1;
            this.pgDownloadFile.Text = "0%";
            this.pgDownloadFile.TextVisible = true;
            // 
            // lbDownloadFile
            // 
            this.lbDownloadFile.AutoSize = true;
            this.lbDownloadFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbDownloadFile.Location = new System.Drawing.Point(23, 70);
            this.lbDownloadFile.Name = "lbDownloadFile";
            this.lbDownloadFile.Size = new System.Drawing.Size(438, 32);
            this.lbDownloadFile.TabIndex = 2;
            this.lbDownloadFile.Text = "Downloading...";
            this.lbDownloadFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbDownloadFile.Visible = false;
            // 
            // frmDownloadFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 102);
            this.Controls.Add(this.pnMain);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 140);
            this.Name = "frmDownloadFile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Downloading";
            this.pnMain.ResumeLayout(false);
            this.tlMain.ResumeLayout(false);
            this.tlMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion // Khởi tạo giao diện

        #endregion // Cài đặt giao diện
    }
}

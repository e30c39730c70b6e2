/*
 * Shows live bid and ask quotes for one symbol as a small tile. The constructor builds the layout,
 * moves the price labels and icons onto the two direction picture boxes, finds the data feed by
 * name and subscribes to its quotes. Each tick goes through Feed_OnNewQuote on the UI thread.
 * There it is filtered by the symbol kept in Tag and compared with the last stored price to choose
 * a colour and arrow. Each price is then split into its last two characters and the rest. Dispose
 * looks the feed up again by the stored selection to detach the handler and unsubscribe.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace garraTra
{
    public class ctlForexPair : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Kept so Dispose can find the same feed again; set to null afterwards so a second Dispose
        /// skips the unsubscribe.
        /// </summary>
        private DataFeed.SymbolSelection pair;
        /// <summary>
        /// Previous rounded bid; 0 means no tick has arrived yet, so the first tick is treated as
        /// unchanged.
        /// </summary>
        private double lastBid;
        private double lastAsk;

        internal System.Windows.Forms.PictureBox flagPicture;
        internal System.Windows.Forms.Label sizeLabel;
        internal System.Windows.Forms.Label priceLabel;
        internal System.Windows.Forms.PictureBox directionPicture;
        internal System.Windows.Forms.Label symbolLabel;
        internal System.Windows.Forms.ImageList priceColorImages;
        internal System.Windows.Forms.Label bidSizeLabel;
        internal System.Windows.Forms.PictureBox bidPicture;
        internal System.Windows.Forms.Label bidPriceLabel;
        internal System.Windows.Forms.PictureBox bidDirectionPicture;
        internal System.Windows.Forms.ImageList trendImages;
        internal System.Windows.Forms.Label askLabel;
        internal System.Windows.Forms.Label spreadLabel;
        internal System.Windows.Forms.Label changeLabel;
        internal System.Windows.Forms.Label highLabel;
        internal System.Windows.Forms.Label lowLabel;
        internal System.Windows.Forms.Label openLabel;
        internal System.Windows.Forms.Label closeLabel;
        internal System.Windows.Forms.Label headerLabel;

        public ctlForexPair(DataFeed.SymbolSelection SymbolSelection)
        {

            this.InitializeComponent();
            this.headerLabel.Text = SymbolSelection.Symbol;
            // Making the picture box the parent lets a Transparent BackColor show the picture
            // box's colour and image rather than the tile's background; label locations become
            // relative to that box.
            this.bidSizeLabel.Parent = this.bidDirectionPicture;
            this.askLabel.Parent = this.bidDirectionPicture;
            this.bidPriceLabel.Parent = this.bidDirectionPicture;
            this.bidPicture.Parent = this.bidDirectionPicture;
            this.askLabel.BackColor = System.Drawing.Color.Transparent;
            this.bidPriceLabel.BackColor = System.Drawing.Color.Transparent;
            this.bidPicture.BackColor = System.Drawing.Color.Transparent;
            this.bidSizeLabel.BackColor = System.Drawing.Color.Transparent;
            this.sizeLabel.Parent = this.directionPicture;
            this.symbolLabel.Parent = this.directionPicture;
            this.priceLabel.Parent = this.directionPicture;
            this.flagPicture.Parent = this.directionPicture;
            this.symbolLabel.BackColor = System.Drawing.Color.Transparent;
            this.priceLabel.BackColor = System.Drawing.Color.Transparent;
            this.flagPicture.BackColor = System.Drawing.Color.Transparent;
            this.sizeLabel.BackColor = System.Drawing.Color.Transparent;
            // Neutral arrow until the first price change is seen.
            this.directionPicture.Image = this.trendImages.Images["arrow_right.ico"];
            this.bidDirectionPicture.Image = this.trendImages.Images["arrow_right.ico"];
            // Feed_OnNewQuote compares each tick's selection against this Tag to ignore other
            // symbols.
            this.Tag = SymbolSelection;
            // If the name resolves to nothing that implements IDataFeed, no handler is attached
            // and the tile keeps its static designer text.
            object/*IDataFeed*/ dataFeed = DataFeed.AvailableDataFeeds.GetByName(SymbolSelection.DataFeed);
            if (dataFeed is DataFeed.IDataFeed)
            {
                (dataFeed as DataFeed.IDataFeed).OnNewQuote += Feed_OnNewQuote;
                (dataFeed as DataFeed.IDataFeed).Subscribe(SymbolSelection, true, true, null);
            }
            this.pair = SymbolSelection;
        }

        /// <summary>
        /// Hides the inherited parameterless Dispose and goes straight to the Dispose(bool)
        /// override below.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                    this.components = null;
                }
                if (this.pair != null)
                {
                    // The handler is removed only if this lookup returns the same feed instance
                    // the constructor subscribed to.
                    object/*IDataFeed*/ dataFeed = (DataFeed.AvailableDataFeeds.GetByName(this.pair.DataFeed));
                    if (dataFeed is DataFeed.IDataFeed)
                    {
                        (dataFeed as DataFeed.IDataFeed).OnNewQuote -= Feed_OnNewQuote;
                        (dataFeed as DataFeed.IDataFeed).UnSubscribe(this.pair);
                    }
                    this.pair = null;
                }
            }
        }

        private void Feed_OnNewQuote(DataFeed.Tick e)
        {
            // Feeds may raise quotes on another thread; BeginInvoke queues this same method on the
            // UI thread without waiting, and there InvokeRequired is false.
            if (this.InvokeRequired)
            {
                BeginInvoke(new DataFeed.NewQuoteHandler(this.Feed_OnNewQuote), e);
                return;
            }
            // One handler sits on a shared feed, so ticks for other selections fall through
            // untouched.
            if ((this.Tag as DataFeed.SymbolSelection) == e.SymbolSelection)
            {
                // Rounding to 4 decimals before the difference makes sub-0.0001 jitter count as no
                // change.
                e.BidPrice = Math.Round(e.BidPrice, 4);
                double num = 0.0;
                // Example: lastBid 1.3048, new bid 1.3051 gives num 0.0003, which selects Lime,
                // the image at index 0 keyed Hot.ico, and arrow_up.
                if (this.lastBid > 0.0)
                    num = e.BidPrice - this.lastBid;
                this.lastBid = e.BidPrice;
                // Double.Epsilon is the smallest positive double, so this is in effect an
                // exact-equality test.
                if (Math.Abs(num) < double.Epsilon)
                {
                    this.bidPriceLabel.ForeColor = Color.RoyalBlue;
                    this.bidPicture.Image = null;
                    this.directionPicture.Image = this.trendImages.Images["arrow_right.ico"];
                }
                else if (num > 0.0)
                {
                    this.bidPriceLabel.ForeColor = Color.Lime;
                    this.bidPicture.Image = this.priceColorImages.Images[0];
                    this.directionPicture.Image = this.trendImages.Images["arrow_up.ico"];
                }
                else if (num < 0.0)
                {
                    this.bidPriceLabel.ForeColor = Color.White;
                    this.bidPicture.Image = this.priceColorImages.Images[1];
                    this.directionPicture.Image = this.trendImages.Images["arrow_down.ico"];
                }
                // Double formatting drops trailing zeros, so one zero is padded: 1.305 becomes
                // "1.305", then "1.3050", split into "1.30" and "50". The padding keeps the length
                // at least 2, so Substring never gets a negative index. The format follows the
                // current culture's decimal separator.
                string bid = System.Convert.ToString(e.BidPrice);
                if (bid.Length < 6)
                    bid += "0";
                string bidSmall = bid.Substring(bid.Length - 2);
                string bidBig = bid.Substring(0, bid.Length - 2);
                // The leading part goes to the small-font label and the last two digits to the
                // 15.75pt label.
                this.askLabel.Text = bidBig;
                this.bidPriceLabel.Text = bidSmall;
                this.bidSizeLabel.Text = e.BidSize.ToString();

                // The ask side repeats the bid logic with lastAsk and its own set of labels and
                // pictures.
                e.AskPrice = Math.Round(e.AskPrice, 4);
                num = 0.0;
                if (this.lastAsk > 0.0)
                    num = e.AskPrice - this.lastAsk;
                this.lastAsk = e.AskPrice;
                if (Math.Abs(num) < double.Epsilon)
                {
                    this.bidDirectionPicture.Image = this.trendImages.Images["arrow_right.ico"];
                    this.priceLabel.ForeColor = Color.RoyalBlue;
                    this.flagPicture.Image = null;
                }
                else if (num > 0.0)
                {
                    this.bidDirectionPicture.Image = this.trendImages.Images["arrow_up.ico"];
                    this.priceLabel.ForeColor = Color.Lime;
                    this.flagPicture.Image = this.priceColorImages.Images[0];
                }
                else if (num < 0.0)
                {
                    this.bidDirectionPicture.Image = this.trendImages.Images["arrow_down.ico"];
                    this.priceLabel.ForeColor = Color.White;
                    this.flagPicture.Image = this.priceColorImages.Images[1];
                }
                string s = System.Convert.ToString(e.AskPrice);
                if (s.Length < 6)
                    s += "0";
                string str1 = s.Substring(s.Length - 2);
                string str2 = s.Substring(0, s.Length - 2);
                this.symbolLabel.Text = str2;
                this.priceLabel.Text = str1;
                this.sizeLabel.Text = e.AskSize.ToString();
            }
        }

        /// <summary>
        /// Pins the tile to 281×112 on every resize. Reassigning Width and Height raises Resize
        /// again, but the values then match, so it stops.
        /// </summary>
        private void ctlForexPair_Resize(object sender, System.EventArgs e)
        {
            this.Width = 281;
            this.Height = 112;
        }

        /// <summary>
        /// Designer layout. The image lists are created with components so Dispose(true) releases
        /// them, and the key names set here are what Images["arrow_up.ico"] and the other lookups
        /// depend on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ctlForexPair));
            this.flagPicture = new System.Windows.Forms.PictureBox();
            this.sizeLabel = new System.Windows.Forms.Label();
            this.priceLabel = new System.Windows.Forms.Label();
            this.directionPicture = new System.Windows.Forms.PictureBox();
            this.symbolLabel = new System.Windows.Forms.Label();
            this.priceColorImages = new System.Windows.Forms.ImageList(this.components);
            this.bidSizeLabel = new System.Windows.Forms.Label();
            this.bidPicture = new System.Windows.Forms.PictureBox();
            this.bidPriceLabel = new System.Windows.Forms.Label();
            this.bidDirectionPicture = new System.Windows.Forms.PictureBox();
            this.trendImages = new System.Windows.Forms.ImageList(this.components);
            this.askLabel = new System.Windows.Forms.Label();
            this.spreadLabel = new System.Windows.Forms.Label();
            this.changeLabel = new System.Windows.Forms.Label();
            this.highLabel = new System.Windows.Forms.Label();
            this.lowLabel = new System.Windows.Forms.Label();
            this.openLabel = new System.Windows.Forms.Label();
            this.closeLabel = new System.Windows.Forms.Label();
            this.headerLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)this.flagPicture).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.directionPicture).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.bidPicture).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.bidDirectionPicture).BeginInit();
            this.SuspendLayout();
            this.flagPicture.BackColor = System.Drawing.Color.Transparent;
            this.flagPicture.Location = new Point(124, 12);
            this.flagPicture.Name = "flagPicture";
            this.flagPicture.Size = new Size(31, 31);
            this.flagPicture.TabIndex = 46;
            this.flagPicture.TabStop = false;
            this.sizeLabel.BackColor = System.Drawing.Color.Transparent;
            this.sizeLabel.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.sizeLabel.ForeColor = Color.White;
            this.sizeLabel.Location = new Point(12, 38);
            this.sizeLabel.Name = "sizeLabel";
            this.sizeLabel.Size = new Size(143, 20);
            this.sizeLabel.TabIndex = 45;
            this.sizeLabel.Text = "0";
            this.sizeLabel.TextAlign = ContentAlignment.TopCenter;
            this.priceLabel.BackColor = System.Drawing.Color.Transparent;
            this.priceLabel.Font = new Font("Segoe UI", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.priceLabel.ForeColor = Color.White;
            this.priceLabel.Location = new Point(51, 10);
            this.priceLabel.Name = "priceLabel";
            this.priceLabel.Size = new Size(64, 33);
            this.priceLabel.TabIndex = 44;
            this.priceLabel.Text = "1.30482";
            this.priceLabel.TextAlign = ContentAlignment.TopCenter;
            this.directionPicture.BackColor = Color.FromArgb(0, 192, 0);
            this.directionPicture.Location = new Point(166, 44);
            this.directionPicture.Name = "directionPicture";
            this.directionPicture.Size = new Size(160, 56);
            this.directionPicture.SizeMode = PictureBoxSizeMode.StretchImage;
            this.directionPicture.TabIndex = 42;
            this.directionPicture.TabStop = false;
            this.symbolLabel.BackColor = System.Drawing.Color.Transparent;
            this.symbolLabel.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.symbolLabel.ForeColor = Color.White;
            this.symbolLabel.Location = new Point(6, 9);
            this.symbolLabel.Name = "symbolLabel";
            this.symbolLabel.Size = new Size(54, 17);
            this.symbolLabel.TabIndex = 43;
            this.symbolLabel.Text = "Ask";
            this.symbolLabel.TextAlign = ContentAlignment.TopCenter;
            this.priceColorImages.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("imglLive.ImageStream");
            this.priceColorImages.TransparentColor = Color.Fuchsia;
            this.priceColorImages.Images.SetKeyName(0, "Hot.ico");
            this.priceColorImages.Images.SetKeyName(1, "Cold.ico");
            this.bidSizeLabel.BackColor = System.Drawing.Color.Transparent;
            this.bidSizeLabel.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bidSizeLabel.ForeColor = Color.White;
            this.bidSizeLabel.Location = new Point(12, 38);
            this.bidSizeLabel.Name = "bidSizeLabel";
            this.bidSizeLabel.Size = new Size(143, 20);
            this.bidSizeLabel.TabIndex = 40;
            this.bidSizeLabel.Text = "0";
            this.bidSizeLabel.TextAlign = ContentAlignment.TopCenter;
            this.bidPicture.BackColor = System.Drawing.Color.Transparent;
            this.bidPicture.Location = new Point(124, 12);
            this.bidPicture.Name = "bidPicture";
            this.bidPicture.Size = new Size(31, 31);
            this.bidPicture.TabIndex = 41;
            this.bidPicture.TabStop = false;
            this.bidPriceLabel.BackColor = System.Drawing.Color.Transparent;
            this.bidPriceLabel.Font = new Font("Segoe UI", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bidPriceLabel.ForeColor = Color.White;
            this.bidPriceLabel.Location = new Point(51, 10);
            this.bidPriceLabel.Name = "bidPriceLabel";
            this.bidPriceLabel.Size = new Size(64, 33);
            this.bidPriceLabel.TabIndex = 39;
            this.bidPriceLabel.Text = "0";
            this.bidPriceLabel.TextAlign = ContentAlignment.TopCenter;
            this.bidDirectionPicture.BackColor = Color.FromArgb(0, 192, 0);
            this.bidDirectionPicture.Location = new Point(2, 44);
            this.bidDirectionPicture.Name = "bidDirectionPicture";
            this.bidDirectionPicture.Size = new Size(160, 56);
            this.bidDirectionPicture.SizeMode = PictureBoxSizeMode.StretchImage;
            this.bidDirectionPicture.TabIndex = 37;
            this.bidDirectionPicture.TabStop = false;
            this.trendImages.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("imglTrend.ImageStream");
            this.trendImages.TransparentColor = Color.Transparent;
            this.trendImages.Images.SetKeyName(0, "arrow_up.ico");
            this.trendImages.Images.SetKeyName(1, "arrow_down.ico");
            this.trendImages.Images.SetKeyName(2, "arrow_right.ico");
            this.askLabel.BackColor = System.Drawing.Color.Transparent;
            this.askLabel.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.askLabel.ForeColor = Color.White;
            this.askLabel.Location = new Point(6, 9);
            this.askLabel.Name = "askLabel";
            this.askLabel.Size = new Size(54, 17);
            this.askLabel.TabIndex = 38;
            this.askLabel.Text = "Ask";
            this.askLabel.TextAlign = ContentAlignment.TopCenter;
            this.spreadLabel.BackColor = Color.FromArgb(64, 64, 64);
            this.spreadLabel.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.spreadLabel.ForeColor = Color.Silver;
            this.spreadLabel.Location = new Point(166, 101);
            this.spreadLabel.Name = "spreadLabel";
            this.spreadLabel.Size = new Size(160, 19);
            this.spreadLabel.TabIndex = 36;
            this.spreadLabel.Text = "";
            this.spreadLabel.TextAlign = ContentAlignment.TopCenter;
            this.changeLabel.BackColor = Color.FromArgb(64, 64, 64);
            this.changeLabel.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.changeLabel.ForeColor = Color.Silver;
            this.changeLabel.Location = new Point(166, 24);
            this.changeLabel.Name = "changeLabel";
            this.changeLabel.Size = new Size(160, 19);
            this.changeLabel.TabIndex = 35;
            this.changeLabel.Text = "";
            this.changeLabel.TextAlign = ContentAlignment.TopCenter;
            this.highLabel.BackColor = System.Drawing.Color.Transparent;
            this.highLabel.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.highLabel.ForeColor = Color.White;
            this.highLabel.Location = new Point(164, 23);
            this.highLabel.Name = "highLabel";
            this.highLabel.Size = new Size(162, 98);
            this.highLabel.TabIndex = 34;
            this.highLabel.TextAlign = ContentAlignment.TopCenter;
            this.lowLabel.BackColor = Color.FromArgb(64, 64, 64);
            this.lowLabel.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lowLabel.ForeColor = Color.Silver;
            this.lowLabel.Location = new Point(2, 101);
            this.lowLabel.Name = "lowLabel";
            this.lowLabel.Size = new Size(160, 19);
            this.lowLabel.TabIndex = 33;
            this.lowLabel.Text = "Ask size";
            this.lowLabel.TextAlign = ContentAlignment.TopCenter;
            this.openLabel.BackColor = Color.FromArgb(64, 64, 64);
            this.openLabel.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.openLabel.ForeColor = Color.Silver;
            this.openLabel.Location = new Point(2, 24);
            this.openLabel.Name = "openLabel";
            this.openLabel.Size = new Size(160, 19);
            this.openLabel.TabIndex = 32;
            this.openLabel.Text = "Timestamp";
            this.openLabel.TextAlign = ContentAlignment.TopCenter;
            this.closeLabel.BackColor = System.Drawing.Color.Black;
            this.closeLabel.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.closeLabel.ForeColor = Color.White;
            this.closeLabel.Location = new Point(1, 23);
            this.closeLabel.Name = "closeLabel";
            this.closeLabel.Size = new Size(162, 98);
            this.closeLabel.TabIndex = 31;
            this.closeLabel.TextAlign = ContentAlignment.TopCenter;
            this.headerLabel.BackColor = System.Drawing.Color.Black;
            this.headerLabel.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.headerLabel.ForeColor = Color.White;
            this.headerLabel.Location = new Point(1, 1);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new Size(325, 20);
            this.headerLabel.TabIndex = 30;
            this.headerLabel.Text = "xxxxxx";
            this.headerLabel.TextAlign = ContentAlignment.TopCenter;
            this.AutoScaleDimensions = new SizeF(7f, 14f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(224, 224, 224);
            this.Controls.Add(this.flagPicture);
            this.Controls.Add(this.sizeLabel);
            this.Controls.Add(this.priceLabel);
            this.Controls.Add(this.directionPicture);
            this.Controls.Add(this.symbolLabel);
            this.Controls.Add(this.bidSizeLabel);
            this.Controls.Add(this.bidPicture);
            this.Controls.Add(this.bidPriceLabel);
            this.Controls.Add(this.bidDirectionPicture);
            this.Controls.Add(this.askLabel);
            this.Controls.Add(this.spreadLabel);
            this.Controls.Add(this.changeLabel);
            this.Controls.Add(this.highLabel);
            this.Controls.Add(this.lowLabel);
            this.Controls.Add(this.openLabel);
            this.Controls.Add(this.closeLabel);
            this.Controls.Add(this.headerLabel);
            this.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = "ctlForexPair";
            this.RightToLeft = RightToLeft.Yes;
            this.Size = new Size(328, 121);
            this.Resize += new System.EventHandler(this.ctlForexPair_Resize);
            ((System.ComponentModel.ISupportInitialize)this.flagPicture).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.directionPicture).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.bidPicture).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.bidDirectionPicture).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Field holder with no behaviour of its own in this class.
        /// </summary>
        internal sealed class PairViewState
        {
            internal System.Collections.Generic.HashSet<System.Guid> subscribedIds;
            internal calneVo.ThreadSafeBool isRunning;
            internal DevComponents.DotNetBar.SuperGrid.GridRow currentRow;
            internal calneVo.ThreadSafeBool isDisposed;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx symbolCombo;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx dataFeedCombo;
            internal System.Windows.Forms.ContextMenuStrip contextMenu;
            internal System.Windows.Forms.ToolStripMenuItem menuItem;

            internal PairViewState()
            {
            }
        }

        /// <summary>
        /// Auto layout lets the runtime order these fields freely, so the struct has no fixed
        /// memory layout for interop.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct PairSnapshot
        {
            internal calneVo.ThreadSafeDouble lastPrice;
            internal calneVo.ThreadSafeObject<string> statusText;
            internal bool isActive;
            internal DataFeed.SymbolSelection selection;
            internal System.Nullable<DataFeed.ProfitLossPrice> profitLoss;
        }

        /// <summary>
        /// Sets the panel's ReadOnly flag; the outcome depends only on panel and readOnly.
        /// </summary>
        internal static void SetGridReadOnly<T0>(T0 panel, bool readOnly, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.ReadOnly = readOnly;
        }

        /// <summary>
        /// Returns the same root folder whatever arguments are passed.
        /// </summary>
        internal static string GetDataPath(char key1, int key2)
        {
            return calneVo.brameDorFolders.rootFolder;
        }
    }
}

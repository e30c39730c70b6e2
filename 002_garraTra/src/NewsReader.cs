// Missing class of this part (the news panel the main window docks), written from its callers: it reads an
// RSS or Atom feed (a file or an address) through FeedXmlReader and lists its items in a VirtualListView.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Syndication;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using FeedReader;

namespace garraTra
{
    public partial class NewsReader : UserControl
    {
        public enum FilterType
        {
            All, Read, Unread, Starred, Archived, Archive, Today, Week, Month, Recent, New, News, Alerts, Signals,
            Events, Earnings, Dividend, Dividends, Merger, Mergers, Authorities, Important, Keyword, Filter, Other,
            ShowAll, ShowCurrent, ShowPersonal, ShowCommunication, ShowSuperVolume
        }

        public FilterType LastFilterType { get; private set; }

        public string LastSearchText { get; private set; } = string.Empty;

        private readonly List<SyndicationItem> items = new List<SyndicationItem>();
        private List<SyndicationItem> shown = new List<SyndicationItem>();

        private TextBoxX tbAddress;
        private TextBoxX tbSearch;
        private ButtonX cmdRefresh;
        private VirtualListView lvItems;
        private TextBoxX tbDetails;

        public NewsReader()
        {
            tbAddress = new TextBoxX { Dock = DockStyle.Top };
            tbSearch = new TextBoxX { Dock = DockStyle.Top };
            cmdRefresh = new ButtonX { Dock = DockStyle.Top, Text = "Refresh" };
            lvItems = new VirtualListView { Dock = DockStyle.Fill, FullRowSelect = true };
            tbDetails = new TextBoxX { Dock = DockStyle.Bottom, Multiline = true, ReadOnly = true, Height = 80 };
            lvItems.Columns.Add("Title", 400);
            lvItems.Columns.Add("Date", 150);
            lvItems.RetrieveVirtualItem += lvItems_RetrieveVirtualItem;
            lvItems.DoubleClick += itemReader_Click;
            cmdRefresh.MouseUp += CmdRefresh_MouseUp;
            tbSearch.TextChanged += (s, e) => { LastSearchText = tbSearch.Text; ShowItems(); };
            Controls.Add(lvItems);
            Controls.Add(tbDetails);
            Controls.Add(tbSearch);
            Controls.Add(cmdRefresh);
            Controls.Add(tbAddress);
        }

        /// <summary>The feed file or address the reader loads.</summary>
        public string FeedAddress
        {
            get { return tbAddress.Text; }
            set { tbAddress.Text = value; }
        }

        public void CmdRefresh_MouseUp(object sender, MouseEventArgs e)
        {
            items.Clear();
            try
            {
                using (FeedXmlReader reader = new FeedXmlReader(FeedAddress))
                {
                    items.AddRange(SyndicationFeed.Load(reader).Items.OrderByDescending(i => i.PublishDate));
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
            ShowItems();
        }

        private void ShowItems()
        {
            shown = items.Where(i => LastSearchText.Length == 0 || (i.Title != null && i.Title.Text.IndexOf(LastSearchText, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
            lvItems.VirtualListSize = shown.Count;
            lvItems.Invalidate();
        }

        private void lvItems_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            SyndicationItem item = shown[e.ItemIndex];
            e.Item = new ListViewItem(new[] { item.Title == null ? "" : item.Title.Text, item.PublishDate.LocalDateTime.ToString() });
        }

        private SyndicationItem SelectedItem
        {
            get { return lvItems.SelectedIndices.Count > 0 ? shown[lvItems.SelectedIndices[0]] : null; }
        }

        /// <summary>Opens the selected item's page.</summary>
        public void itemReader_Click(object sender, EventArgs e)
        {
            SyndicationItem item = SelectedItem;
            if (item == null || item.Links.Count == 0) return;
            System.Diagnostics.Process.Start(item.Links[0].Uri.ToString());
        }

        /// <summary>Shows the selected item's summary below the list.</summary>
        public void btnLeft_Click(object sender, EventArgs e)
        {
            SyndicationItem item = SelectedItem;
            tbDetails.Text = item == null || item.Summary == null ? "" : item.Summary.Text;
        }
    }
}

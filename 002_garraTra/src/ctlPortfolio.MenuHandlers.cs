/*
 * Restores saved workspace state and handles the portfolio's menu actions. SetWorkspaceData reads
 * a SortState from a byte list, stores it, selects the matching entries in the subscriptions
 * symbol and price-source combos, and then restarts the refresh timer. The menu handlers work from
 * the grid's current row tag: one enables the sort item only for a Holding, and another sends
 * every position's symbol selection to that holding's position book. The column-layout handlers
 * build a file path in the layout folder, then load or save the layout.
 */
#nullable disable
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using FeedReader;

namespace garraTra;

public partial class ctlPortfolio : ctlBasePortfolio
{
    /// <summary>
    /// Returns without changes when data is null or empty, or when SortState.Load returns null; in
    /// those cases the refresh timer is not restarted.
    /// </summary>
    public override void SetWorkspaceData(List<byte> data)
    {
        int selectedIndex;
        object obj;
        if (data == null || data.Count < 1)
            return;
        obj = null;
        using (MemoryStream memoryStream = new())
        {
            // The bytes are written into the stream and then rewound to position 0, so the reader
            // starts at the first byte.
            memoryStream.Write(data.ToArray(), 0, data.Count);
            memoryStream.Seek(0L, SeekOrigin.Begin);
            using BinaryReader binaryReader = new(memoryStream);
            obj = SortState.Load(binaryReader);
        }
        if (obj == null)
            return;
        try
        {
            sortState = (SortState)obj;
            // The combo selections below are made while IsInitializing is false, and it is set
            // back to true after them.
            IsInitializing = false;
            if (!string.IsNullOrEmpty((obj as SortState).Notes))
            {
                // Notes is matched against the symbol combo items; if no item matches, IndexOf
                // gives -1 and the current selection stays as it is.
                selectedIndex = subscriptions.symbolCombo.Items.IndexOf((obj as SortState).Notes);
                if (selectedIndex >= 0)
                {
                    subscriptions.symbolCombo.SelectedIndex = selectedIndex;
                }
            }
            if ((obj as SortState).CachedProfitLoss.HasValue)
            {
                // Maps the price mode to a combo index: MEDIAN to 0, BID to 1, ASK to 2 and LAST
                // to 3; any other value leaves the index unchanged.
                switch ((obj as SortState).CachedProfitLoss.Value)
                {
                    case ProfitLossPrice.BID:
                        subscriptions.dataFeedCombo.SelectedIndex = 1;
                        break;
                    case ProfitLossPrice.ASK:
                        subscriptions.dataFeedCombo.SelectedIndex = 2;
                        break;
                    case ProfitLossPrice.MEDIAN:
                        subscriptions.dataFeedCombo.SelectedIndex = 0;
                        break;
                    case ProfitLossPrice.LAST:
                        subscriptions.dataFeedCombo.SelectedIndex = 3;
                        break;
                }
            }
            else
            {
                // With no stored price mode, index 0 is selected, the same as MEDIAN.
                subscriptions.dataFeedCombo.SelectedIndex = 0;
            }
            IsInitializing = true;
        }
        finally
        {
            System.Threading.Timer timer = refreshTimer;
            if (timer != null)
            {
                // Runs even if applying the state throws; the timer is due after 50 ms and then
                // repeats every 50 ms.
                timer.Change(50, 50);
            }
        }
    }

    private void UpdateMenuState(object sender, CancelEventArgs e)
    {
        ToolStripMenuItem menuItem = this.sortMenuItem;
        GridRow currentRow = subscriptions.currentRow;
        object obj;
        if (currentRow == null)
        {
            obj = null;
        }
        else
        {
            obj = currentRow.Tag;
        }
        // A missing row, or a tag that is not a Holding, disables the item.
        menuItem.Enabled = obj is Holding;
    }

    private void ApplySelectionList(object sender, EventArgs e)
    {
        GridRow currentRow = subscriptions.currentRow;
        object obj;
        if (currentRow == null)
        {
            obj = null;
        }
        else
        {
            obj = currentRow.Tag;
        }
        Holding contextMenuOwner = obj as Holding;
        if (contextMenuOwner == null)
        {
            return;
        }
        // Stops here if the holding's position book cannot be opened.
        FrmBaseDOM positionBook = contextMenuOwner.OpenPositionBook();
        if (positionBook == null)
        {
            return;
        }
        List<SymbolSelection> selectionList = new List<SymbolSelection>();
        // Null holdings and holdings whose selection is null are skipped, so the list can be
        // empty.
        foreach (KeyValuePair<string, Holding> item in Positions)
        {
            if (item.Value == null)
            {
                continue;
            }
            if (item.Value.GetSymbolSelection() != null)
            {
                selectionList.Add(item.Value.GetSymbolSelection());
            }
        }
        positionBook.SetSelectionList(selectionList);
    }

    private void ChooseColumnsClicked(object sender, EventArgs e)
    {
        ChooseColumns();
    }

    private void RestoreColumnLayout(object sender, EventArgs e)
    {
        string folder = FeedXmlReader.ResolvePath<string, string, string>(VirtualListView.ColumnSettings.DecodeString(null, 2, 897508197, '['), brameDorFolders.layoutFolder, VirtualListView.ColumnSettings.DecodeString(null, 3, 897508158, 'ð'), '\u009B', '\u00A0');
        if (string.IsNullOrEmpty(folder))
        {
            return;
        }
        // Loading only goes ahead when the resolved file already exists.
        if (!File.Exists(folder))
        {
            return;
        }
        LoadColumnLayout(folder);
    }

    private void StoreColumnLayout(object sender, EventArgs e)
    {
        string folder = VirtualListView.ReplaceText<string, string, string>(VirtualListView.ColumnSettings.DecodeString(null, 2, 897508197, 'Ò'), brameDorFolders.layoutFolder, VirtualListView.ColumnSettings.DecodeString(null, 7, 897508453, '«'), 677, 704);
        // Saving checks only for an empty path, not whether the file exists, because it writes the
        // file.
        if (string.IsNullOrEmpty(folder))
        {
            return;
        }
        SaveColumnLayout(folder);
    }
}

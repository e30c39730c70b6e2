/*
 * Restores a saved column order for the grid from a settings file, and offers entry points that
 * act on the first usable selected row. LoadSignals reads a list of integer column ids, plain or
 * gzip-compressed, through TryReadIndexList. It merges them behind the columns already shown and
 * passes the result to ApplyColumnOrder. The row methods take the first selected row whose tag is
 * a PIEntry and save a strategy file for it, or raise an add-option request when its underlying
 * symbol already has one. Any exception while loading is logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using beeUI;
using calneVo;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Collections.Concurrent;
using IxroLio.Tools.LongShortPremiumIntelligence;

namespace PremiumIntelligenceUi
{
    internal sealed partial class PremiumIntelligenceGrid : UserControl
    {
        #region Loading settings

        public void LoadSignals()
        {
            try
            {
                string fileName = LSPISettingsFile;

                // A missing path or an unreadable file returns silently and leaves the order as it
                // is.
                if (String.IsNullOrEmpty(fileName) || !DataFeed.Utilities.OtherFunctions.FileAvailableToRead(fileName))
                    return;

                List<int> allData = new List<int>();

                // FileShare.ReadWrite lets the file be opened while another handle is writing to
                // it.
                using (FileStream input = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // Compression is assumed unless the first two bytes can be checked, so a
                    // non-seekable stream is always treated as gzip.
                    bool compressed = true;

                    if (input.CanSeek)
                    {
                        input.Seek(0L, SeekOrigin.Begin);

                        int firstByte = input.ReadByte();
                        int secondByte = input.ReadByte();

                        input.Seek(0L, SeekOrigin.Begin);

                        // 31 and 139 are the two gzip magic bytes. Anything else, including -1
                        // from a file shorter than two bytes, selects the raw path. The seek back
                        // to 0 means the reader still sees these bytes.
                        if (firstByte != 31 || secondByte != 139)
                            compressed = false;
                    }

                    if (compressed)
                    {
                        using (GZipStream cInput = new GZipStream(input, CompressionMode.Decompress))
                        {
                            using (BinaryReader reader = new BinaryReader(cInput))
                            {
                                // A false result ends the method here, so no column order is
                                // applied for that file.
                                if (!TryReadIndexList(reader, allData))
                                    return;
                            }
                        }
                    }
                    else
                    {
                        //raw
                        using (BinaryReader reader = new BinaryReader(input))
                        {
                            if (!TryReadIndexList(reader, allData))
                                return;
                        }
                    }
                }

                // An empty list leaves the current column order unchanged.
                if (allData.Count < 1)
                    return;

                // Collects the ids of every current column that carries a GenericColumnTag;
                // columns without one are left out.
                HashSet<ColumnId> displayed = new HashSet<ColumnId>();

                int orderIndex = 0;
                int count = superGrid.PrimaryGrid.Columns.Count;

                foreach (var o in superGrid.PrimaryGrid.Columns)
                {
                    if (orderIndex >= count)
                        break;

                    var col = o as DevComponents.DotNetBar.SuperGrid.GridColumn;

                    var t = col.Tag as GenericColumnTag;
                    if (t != null)
                        displayed.Add((ColumnId)t.columnID);

                    orderIndex++;
                }

                // Starts with the current tagged ids in grid order and becomes the final order
                // passed to ApplyColumnOrder.
                List<ColumnId> refDisplayed = new List<ColumnId>();
                orderIndex = 0;

                foreach (var o in superGrid.PrimaryGrid.Columns)
                {
                    if (orderIndex >= count)
                        break;

                    var col = o as DevComponents.DotNetBar.SuperGrid.GridColumn;

                    var t = col.Tag as GenericColumnTag;
                    if (t != null)
                        refDisplayed.Add((ColumnId)t.columnID);

                    orderIndex++;
                }

                // Saved ids are appended after the current ones in file order. Ids already
                // present, root category children for non-admins, and repeats are skipped.
                // Example: columns 3,5 and saved 5,7,7 give 3,5,7; for a non-admin with 7 under
                // RootCategory the result stays 3,5.
                foreach (var e in allData)
                {
                    var name = (ColumnId)e;

                    if (displayed.Contains(name))
                        continue;

                    if (!UserInfo.Admin)
                    {
                        if (RootCategory.Childs.Contains(name))
                            continue;
                    }
                    if (refDisplayed.Contains(name))
                        continue;

                    refDisplayed.Add(name);
                }

                ApplyColumnOrder(refDisplayed);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }
        #endregion

        #region Reordering

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void ReloadSignals()
        {
            // Only forwards to SaveSortStateAsync.
            SaveSortStateAsync();
        }

        #endregion

        public void ApplyRowSettings()
        {
            // Only the first selected row whose tag is a PIEntry is used; the return after saving
            // stops the loop.
            foreach (GridRow row in CollectSelectedRows())
            {
                var ent = (row != null ? row.Tag : null) as PIEntry;

                if (ent == null)
                    continue;

                SaveStrategyFile(ent, row.Index);
                return;
            }
        }

        public void ApplyFilteredRows()
        {
            foreach (GridRow row in CollectSelectedRows())
            {
                var ent = (row != null ? row.Tag : null) as PIEntry;

                if (ent == null)
                    continue;

                if (ent.Underlying == null)
                    continue;

                // Rows without an underlying are passed over. If a strategy file exists for the
                // symbol, an add-option request is raised; otherwise a new file is saved at the
                // row's index.
                string strategyFile = FindStrategyFileName(ent.Underlying.Symbol);

                if (String.IsNullOrEmpty(strategyFile))
                    SaveStrategyFile(ent, row.Index);
                else
                    RaiseAddOptionRequest(strategyFile, ent);

                return;
            }
        }
    }
}

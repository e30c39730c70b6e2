/*
 * Saves the grid's visible, tagged columns to a user-chosen file as a gzip-compressed binary list
 * of column ids in on-screen order. A folder is resolved and created, a save dialog supplies the
 * file name, and the ids are collected by display index and then written. Any exception is logged,
 * not rethrown.
 */
using beeUI;
using System;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Tools;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;

namespace PremiumIntelligenceUi
{
    internal sealed partial class PremiumIntelligenceGrid : UserControl
    {
        public void ExportGridColumns()
        {
            try
            {
                string folder = CtlPremiumIntelligence.GetDocumentsFolder(860, 832);
                folder = CtlAnalysisChartSettingsAxis.ResolvePath(folder, ProbabilityMapCalculator.DecodeString(438895439, null, 1, null), ctlMontecarlo.GetCachedString(7, 9, 300327756), 'ʲ', 754);
                IxroLio.Tools.Properties.Resources.EnsureDirectory(folder, 662, '˫');

                string fileName = FrmExportSettings.ShowSaveDialog(frmVolatilityCalculator.LookupString(typeof(ctlOptionEvaluatorChart3D), 6, 518045507), folder, frmVolatilityCalculator.LookupString(typeof(PayoffChartPanel), 4, 518045200), 'ǝ', 396);

                // A null name from the dialog skips the export.
                if (fileName != null)
                {
                    // Keyed by DisplayIndex, so enumeration yields ids in screen order; display
                    // indices 3, 0, 5 holding ids 12, 7, 4 come out as 7, 12, 4.
                    SortedDictionary<int, int> sortedIndex = new SortedDictionary<int, int>();

                    foreach(GridColumn column in superGrid.PrimaryGrid.Columns)
                    {
                        if (column.Visible == false)
                            continue;

                        var metadata = column.Tag as GenericColumnTag;
                        // Columns without a GenericColumnTag carry no id and are left out.
                        if (metadata == null)
                            continue;

                        ColumnId id = (ColumnId)metadata.columnID;
                        // Add throws on a repeated display index, which is logged before any file
                        // is opened.
                        sortedIndex.Add(column.DisplayIndex, (int)id);
                    }
                    List<int> orderedIndices = new List<int>(sortedIndex.Count);
                    foreach (KeyValuePair<int, int> item in sortedIndex)
                    {
                        orderedIndices.Add(item.Value);
                    }
                    // Disposal runs innermost first, so the writer flushes into the gzip stream,
                    // which completes its data before the file closes.
                    using (Stream stream = new FileStream(fileName, FileMode.Create))
                    using (Stream gzipStream = new GZipStream(stream, CompressionMode.Compress))
                    using (BinaryWriter writer = new BinaryWriter(gzipStream))
                    {
                        // Layout: two fixed integers, the id count, then each id as a 32-bit
                        // integer.
                        writer.Write(783451926);
                        writer.Write(1);
                        writer.Write(orderedIndices.Count);
                        foreach (int i in orderedIndices)
                            writer.Write(i);
                    }
                    
                }
            }
            catch(Exception ex)
            {
                // Failures, including file access errors, are only logged; the caller gets no
                // signal.
                zalneBex.Logger.Main.Error(ex);
            }
        }
    }
}

/*
 * Forwards command events from this part control to whichever alert or column panel is currently
 * bound, and saves the visible strategy property columns to a gzip-compressed binary file. Every
 * dispatcher reads its panel field into a local before calling ResetState, then forwards the event
 * to that panel if it is not null. Saving nests file, gzip and binary writers around
 * SerializeStrategyProperties, which writes a magic number, a version, a count and one int per
 * property. DeserializeStrategyProperties reads that same layout back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using System.IO.Compression;

using galdaLio;
using beeUI;
using zalneBex;
using renlaVel;
using beeCorrelation;
using beeHistoricalData;

using IxroLio.Tools;
using IxroLio.Payoff;
using IxroLio.Portfolio;
using IxroLio.UI;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Layout;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.AdvTree;

using Nevron.Chart.WinForm;
using SymbolManagerConnector;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class GridPartControl : AbstractPartControl
    {
        /// <summary>
        /// The panel is captured before ResetState runs, so the forwarded call reaches the panel
        /// that was bound when the command fired, whatever ResetState does to the field. A null
        /// panel still gets the reset but nothing else.
        /// </summary>
        private void DispatchRowEdit(object sender, EventArgs e) {
            AlertGridPanel panel = activeBinding;
            ResetState();
            if (panel != null)
                panel.RunNegatedAlertWorkflow(sender, e);
        }
        private void DispatchRowSave(object sender, EventArgs e) {
            AlertGridPanel panel = activeBinding;
            ResetState();
            if (panel != null)
                panel.RunOptionAlertWorkflow(sender, e);
        }
        private void DispatchRowRefresh(object sender, EventArgs e) {
            AlertGridPanel panel = activeBinding;
            ResetState();
            if (panel != null)
                panel.OnRunAlerts(sender, e);
        }
        private void DispatchRowCopy(object sender, EventArgs e) {
            AlertGridPanel panel = activeBinding;
            ResetState();
            if (panel != null)
                panel.ApplyWorkflowsToOptions(sender, e);
        }
        private void DispatchRowExport(object sender, EventArgs e) {
            AlertGridPanel panel = activeBinding;
            ResetState();
            if (panel != null)
                panel.ApplyPriceWorkflows(sender, e);
        }
        private void DispatchRowFilter(object sender, EventArgs e) {
            AlertGridPanel panel = activeBinding;
            ResetState();
            if (panel != null)
                panel.HandleAlertUpdate(sender, e);
        }
        private void DispatchRowSort(object sender, EventArgs e) {
            AlertGridPanel panel = activeBinding;
            ResetState();
            if (panel != null)
                panel.ApplyOptionAlerts(sender, e);
        }
        /// <summary>
        /// Same capture-then-reset pattern as the dispatchers above, routed to the underlying-alert
        /// action.
        /// </summary>
        private void DispatchRowGroup(object sender, EventArgs e)
        {
            AlertGridPanel panel = activeBinding;
            ResetState();
            if (panel != null)
                panel.ApplyUnderlyingAlerts(sender, e);
        }
        private void DispatchRowPrint(object sender, EventArgs e)
        {
            AlertGridPanel panel = activeBinding;
            ResetState();
            if (panel != null)
                panel.RefreshQuickAlerts(sender, e);
        }
        /// <summary>
        /// The summary dispatchers use activeHeader instead of activeBinding, with the same
        /// capture-before-reset order.
        /// </summary>
        private void DispatchSummaryRefresh(object sender, EventArgs e)
        {
            ColumnGridPanel panel = activeHeader;
            ResetState();
            if (panel != null)
                panel.ChoosePropertyColumns();
        }
        private void DispatchSummaryClear(object sender, EventArgs e)
        {
            ColumnGridPanel panel = activeHeader;
            ResetState();
            if (panel != null)
                panel.LoadSecurities();
        }
        private void DispatchSummaryTotal(object sender, EventArgs e)
        {
            ColumnGridPanel panel = activeHeader;
            ResetState();
            if (panel != null)
                panel.SaveSecurities();
        }
        /// <summary>
        /// Returns true only when the whole property block has been handed to br. A null writer, a
        /// null column list or any exception gives false.
        /// </summary>
        private bool SerializeStrategyProperties(BinaryWriter br)
        {
            try
            {
                if (br == null)
                    return false;
                // When there is no column list, nothing is written to br.
                List<StrategyContext.Properties> props = GetVisibleColumns();
                if (props == null)
                    return false;
                // The block is built in memory first, so an exception while encoding leaves br
                // untouched.
                using (MemoryStream ms = new MemoryStream())
                {
                    using (BinaryWriter bw = new BinaryWriter(ms))
                    {
                        //first for validity and count:
                        bw.Write(822626889);
                        // Format version 1. The reader reads this value and ignores it.
                        bw.Write(1);
                        bw.Write(props.Count);
                        foreach (StrategyContext.Properties p in props) {
                            bw.Write((int) p);
                        }
                    }
                    // Write(byte[]) emits the raw bytes with no length prefix. With two properties
                    // the block is 20 bytes: magic 4, version 4, count 4 and 4 per property.
                    br.Write(ms.ToArray());
                }
                return true;
            }
            catch (Exception err)
            {
                Logger.Iceberg.Error(err);
                return false;
            }
        }

        /// <summary>
        /// Returns null for a null reader, a wrong magic number or any read error. Otherwise it
        /// returns the properties in the order they were written.
        /// </summary>
        private static List<StrategyContext.Properties> DeserializeStrategyProperties(BinaryReader br) {
            try {
                if (br == null)
                    return null;
                using (MemoryStream ms = new MemoryStream())
                {
                    // LoadSave.Read fills the buffer and leaves the position at its end. The seek
                    // rewinds it so parsing starts at the magic number.
                    calneVo.LoadSave.Read(br, ms);
                    ms.Seek(0, SeekOrigin.Begin);
                    using (BinaryReader br1 = new BinaryReader(ms))
                    {
                        //validity
                        if (br1.ReadInt32() != 822626889)
                            return null;
                        //version:
                        br1.ReadInt32();
                        List<StrategyContext.Properties> result = new List<StrategyContext.Properties>();
                        int cn = br1.ReadInt32();
                        for (int i = 0; i < cn; i++) {
                            // The cast does not check whether the int is a defined enum member, so
                            // unknown values are added as they are.
                            StrategyContext.Properties prop = (StrategyContext.Properties)br1.ReadInt32();
                            result.Add(prop);
                        }
                        return result;
                    }
                }
            }
            catch (Exception err) {
                Logger.Iceberg.Error(err);
                return null;
            }
        }
        
        /// <summary>
        /// Returns whatever SerializeStrategyProperties returns, or false if opening or compressing
        /// the file throws.
        /// </summary>
        private bool SaveCompressedFile(string filename) {
            try
            {
                // FileMode.Create truncates an existing file. The file is still created even when
                // serialization then returns false.
                using (FileStream fs = new FileStream(filename, FileMode.Create))
                {
                    using (GZipStream gz = new GZipStream(fs, CompressionMode.Compress))
                    {
                        using (BinaryWriter bw = new BinaryWriter(gz))
                        {
                            // The return value is computed before the using blocks dispose the
                            // writer, the gzip stream and the file, in that order. That disposal
                            // flushes the compressed data to disk.
                            return SerializeStrategyProperties(bw);
                        }
                    }
                }
            }
            catch(Exception err)
            {
                // Serialization errors are caught and logged inside the serializer. This handler
                // sees file-open and compression-flush failures.
                Logger.Iceberg.Error("SaveHedgeParametersToFile", err);
                return false;
            }
        }
    }
}

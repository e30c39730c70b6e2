/*
 * Routes menu and grid events to the current alert or column-cache panel, and saves or loads a
 * list of strategy property values as a gzip-compressed binary file. Each handler copies the
 * shared panel field into a local, calls PrepareMenuAction, then forwards sender and e to one
 * method on that panel. WriteProperties and ReadProperties define a record of signature, format
 * version, count and one Int32 per property, buffered through a MemoryStream. SaveToFile2 and
 * LoadFromFile wrap those two in the file and GZip layers. Failures are logged and reported as
 * false or null rather than thrown.
 */
#pragma warning disable IDE0001, IDE0002, IDE0004, IDE0005, IDE0021, IDE0029, IDE0034, IDE0035, IDE0044, IDE0048, IDE0049, IDE0060, CA1416, 1591

using System;
using System.IO;
using System.Linq;

using System.Windows.Forms;
using System.Collections.Generic;

using elbeRen;



using galdaLio;
using galdaLio.Analysis;



using DevComponents.DotNetBar.SuperGrid;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioGridControl2 : IxroLio.UI.AbstractPartControl
    {
        private void OnSettingsSaved(object sender, System.EventArgs e)
        {
            // The panel is captured before PrepareMenuAction runs, so the type test and the call
            // below both act on that captured reference.
            var panel = activePanel;
            PrepareMenuAction();
            // Nothing is forwarded when no panel is active or the active one is another type,
            // since the is test is false for null.
            if (panel is PortfolioGridControl2.AlertGridPanel)
            {
                ((PortfolioGridControl2.AlertGridPanel)panel).ApplyOptionWorkflows(sender, e);
            }
        }

        private void OnSettingsLoaded(object sender, System.EventArgs e)
        {
            var panel = activePanel;
            PrepareMenuAction();
            if (panel is PortfolioGridControl2.AlertGridPanel)
            {
                (panel as PortfolioGridControl2.AlertGridPanel).HandleAlertRequest(sender, e);
            }
        }

        private void OnGridSelectionChanged(object sender, System.EventArgs e)
        {
            var panel = activePanel;
            PrepareMenuAction();
            if (panel is PortfolioGridControl2.AlertGridPanel)
            {
                ((PortfolioGridControl2.AlertGridPanel)panel).SaveAlertRules(sender, e);
            }
        }

        private void OnGridRowActivated(object sender, System.EventArgs e)
        {
            var panel = activePanel;
            PrepareMenuAction();
            if (panel is PortfolioGridControl2.AlertGridPanel)
            {
                ((PortfolioGridControl2.AlertGridPanel)panel).RefreshAlertRules(sender, e);
            }
        }

        private void OnHistogramRefreshed(object sender, System.EventArgs e)
        {
            var panel = activePanel;
            PrepareMenuAction();
            if (panel is PortfolioGridControl2.AlertGridPanel)
            {
                ((PortfolioGridControl2.AlertGridPanel)panel).RunWorkflowActions(sender, e);
            }
        }

        private void OnPageNavigated(object sender, System.EventArgs e)
        {
            var panel = activePanel;
            PrepareMenuAction();
            if (panel is PortfolioGridControl2.AlertGridPanel)
            {
                ((PortfolioGridControl2.AlertGridPanel)panel).AddOptionAlerts(sender, e);
            }
        }

        private void OnFilterApplied(object sender, System.EventArgs e)
        {
            var panel = activePanel;
            PrepareMenuAction();
            // Unlike the handlers above, this one forwards whenever a panel is present, casting it
            // to AlertGridPanel.
            if (panel != null)
            {
                ((PortfolioGridControl2.AlertGridPanel)panel).AddUnderlyingAlerts(sender, e);
            }
        }

        private void OnGridCellEdited(object sender, System.EventArgs e)
        {
            var panel = activePanel;
            PrepareMenuAction();
            if (panel != null)
            {
                ((PortfolioGridControl2.AlertGridPanel)panel).RefreshAlerts(sender, e);
            }
        }

        private void OnExpiryHistogramClicked(object sender, System.EventArgs e)
        {
            // These last three handlers read selectionState instead of activePanel and forward to
            // the ColumnCacheEntry held there.
            var panel = selectionState;
            PrepareMenuAction();
            if (panel != null)
            {
                ((PortfolioGridControl2.ColumnCacheEntry)panel).ShowColumnChooser();
            }
        }

        private void OnColumnResized(object sender, System.EventArgs e)
        {
            var panel = selectionState;
            PrepareMenuAction();
            if (panel != null)
            {
                ((PortfolioGridControl2.ColumnCacheEntry)panel).LoadSecurities();
            }
        }

        private void OnTooltipShown(object sender, System.EventArgs e)
        {
            var panel = selectionState;
            PrepareMenuAction();
            if (panel is PortfolioGridControl2.ColumnCacheEntry)
            {
                (panel as PortfolioGridControl2.ColumnCacheEntry).SaveSecurities();
            }
        }
        private bool WriteProperties(BinaryWriter writer)
        {
            // result stays true unless an exception is caught; a null writer or null property list
            // returns false directly.
            var result =true;
            try
            {
                if (writer == null) return (false);

                var properties = ReadColumnProperties();
                if (properties == null) return (false);

                // Fixed signature written first so ReadProperties can reject a stream that does
                // not start with the same Int32.
                var signature = 822626889;

                // The record is assembled in a MemoryStream and passed to writer in one call after
                // every field has been written.
                using (var ms = new System.IO.MemoryStream())
                {
                    using (var bw=new System.IO.BinaryWriter(ms))
                    {
                        bw.Write(signature);                 //  Signature        
                        bw.Write(1);                         //  File format version  

                        // The count precedes the items so the reader knows how many Int32 values
                        // follow; for three properties the record is 4+4+4+3×4 = 24 bytes.
                        bw.Write(properties.Count);

                        foreach (var property in properties)
                        {
                            // Each enum value is stored as its underlying Int32, so stored data
                            // depends on the numeric values of the enum's members.
                            bw.Write((int)property);
                        }

                        writer.Write(ms);
                    }
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
                result = false;
            }

            return (result);
        }


        private static System.Collections.Generic.List<galdaLio.Strategies.StrategyContext.Properties> ReadProperties(System.IO.BinaryReader reader)
        {
            var result = null as System.Collections.Generic.List<galdaLio.Strategies.StrategyContext.Properties>;

            try
            {
                if (reader == null) return (null);

                using (var ms = new System.IO.MemoryStream())
                {
                    reader.Read(ms);
                    // After reader.Read(ms) the position is rewound to 0 so parsing starts at the
                    // signature rather than at the end of the buffer.
                    ms.Seek(0, System.IO.SeekOrigin.Begin);
                    using (var br=new System.IO.BinaryReader(ms))
                    {
                        // A mismatched signature returns null; the version Int32 is read only to
                        // skip past it and is not checked.
                        if (br.ReadInt32() != 822626889) return (null);   //  Signature check
                        br.ReadInt32();   //  File format version

                        var version = new System.Collections.Generic.List<galdaLio.Strategies.StrategyContext.Properties>();

                        // ouroborics is the stored count; a zero or negative count skips the loop
                        // and yields an empty list, not null.
                        var ouroborics = br.ReadInt32();

                        for (var i = 0; i < ouroborics; i++)
                        {
                            var property = (galdaLio.Strategies.StrategyContext.Properties)br.ReadInt32();
                            version.Add(property);
                        }

                        // result is set only after all items are read, so a truncated stream
                        // throws EndOfStreamException, is logged, and null is returned.
                        result = version;
                    }
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }

            return(result);
        }
        private bool SaveToFile2(string file)
        {
            var result = true;

            try
            {
                // FileMode.Create creates or truncates the file, so an existing file is replaced
                // even if writing afterwards fails.
                using (var fs=new System.IO.FileStream(file,System.IO.FileMode.Create))                
                using (var gz=new System.IO.Compression.GZipStream(fs,System.IO.Compression.CompressionMode.Compress))
                using (var writer=new System.IO.BinaryWriter(gz))
                {
                    // The method returns WriteProperties' own result, so a null property list
                    // gives false while the file has still been created.
                    var written = WriteProperties(writer);
                    result = written;
                }
                
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
                result = false;
            }
            return (result);
        }


        private static System.Collections.Generic.List<galdaLio.Strategies.StrategyContext.Properties> LoadFromFile(string file, bool logerr, out System.Exception er)
        {
            er = null;
            // A null, empty or whitespace path returns null with er left null, which distinguishes
            // it from a failed read.
            if (String.IsNullOrWhiteSpace(file)) return (null);
            try
            {
                // FileShare.ReadWrite lets the file be opened for reading while another handle has
                // it open for writing.
                using (var fs=new System.IO.FileStream(file,System.IO.FileMode.Open,System.IO.FileAccess.Read,System.IO.FileShare.ReadWrite))
                using (var gz=new System.IO.Compression.GZipStream(fs, System.IO.Compression.CompressionMode.Decompress))
                using (var reader=new System.IO.BinaryReader(gz))
                {
                    var result = ReadProperties(reader);
                    return (result);
                }
                
            }
            catch (Exception ex)
            {
                // The exception is always handed back through er; logging it as well depends on
                // logerr.
                er = ex;

                if (logerr)
                {
                    zalneBex.Logger.Iceberg.Error(ex);
                }
            }
            
            // Reached only after an exception; a signature mismatch already returned null from
            // inside the using block with er still null.
            return (null);
        }
    }
}

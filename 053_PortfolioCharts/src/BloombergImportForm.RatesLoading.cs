/*
 * Fills a grid with rate rows, checks in-place edits to them and posts the edited rates to a REST
 * service. RefreshGridRows can first overwrite each row with the importer's cached rates, matched
 * by ticker. It then adds one grid row per entry and stores the entry in the row's Tag.
 * ValidateCellEdit writes accepted edits back into that Tag object, and LoadRatesFromBloomberg
 * later reads the Tags and sends them as JSON form fields. RefreshGridRows and
 * LoadRatesFromBloomberg re-post themselves to the UI thread when called from another thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Windows.Forms;

using DevComponents.DotNetBar.Metro;
using RestSharp;
using Newtonsoft.Json;

using calneVo;
using galdaLio;
using beeSettings;
using galdaLio.BloombergImport;
using beeUI;
using System.Runtime;
using System.Net;
using DevComponents.DotNetBar.SuperGrid;

namespace PortfolioCharts
{
    internal sealed partial class BloombergImportForm : MetroForm
    {
        #region methods

        private void RefreshGridRows(List<RateRow> aCashFlowList, bool aRestore = true)
        {
            // Checked before marshalling so that no call is queued to a form that is closing.
            if (IsDisposed || Disposing)
                return;

            if (InvokeRequired)
            {
                // The call is queued asynchronously, so the caller returns before any rows are
                // added; the same list and flag are captured.
                BeginInvoke(new MethodInvoker(() => { RefreshGridRows(aCashFlowList, aRestore); }));
                return;
            }

            if (aCashFlowList == null)
                return;

            // A ticker with no cached entry still calls CopyFrom, passing null instead of skipping
            // the row.
            if (aRestore && chartHost.Importer != null && chartHost.Importer.RatesData != null)
            {
                foreach (RateRow cf in aCashFlowList)
                {
                    if (chartHost.Importer.RatesData.TryGetValue(cf.GetTicker(), out DbBloombergRatesData d))
                        cf.CopyFrom(d, false);
                    else
                        cf.CopyFrom(null, false);
                }
            }

            // Rows are only appended here and existing rows are not removed, so the additions are
            // batched into one grid update.
            dataGrid.PrimaryGrid.BeginDataUpdate();

            foreach (RateRow scf in aCashFlowList)
            {
                // Cell order follows the column order: ticker, label, description, name, ratio.
                GridRow row = new GridRow(scf.GetTicker(), scf.GetLabel(), scf.GetDescription(), scf.GetName(), scf.GetRatio());
                // The Tag links the grid row to its model, so both edit validation and upload can
                // find it.
                row.Tag = scf;
                dataGrid.PrimaryGrid.Rows.Add(row);
            }

            dataGrid.PrimaryGrid.EndDataUpdate();
        }

        private void SelectRatesTab()
        {
            if (IsDisposed || Disposing)
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(RefreshLayout));
                return;
            }

            // The tab switches only when no securities are loaded and the grid has rows; for
            // example, 0 securities and 3 rows select tab index 1.
            if (chartHost.Securities.Count >= 1)
                return;

            if (dataGrid.PrimaryGrid.Rows.Count <= 0)
                return;

            chartHost.TabControl.SelectedTabIndex = 1;
        }

        private void LoadRatesFromBloomberg()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(LoadRatesFromBloomberg));
                return;
            }

            List<DbBloombergRatesData> ratesList = new List<DbBloombergRatesData>();
            // Rows whose Tag is not a RateRow, or whose ToData returns null, are left out of the
            // upload.
            foreach (GridElement element in dataGrid.PrimaryGrid.Rows)
            {
                RateRow rateRow = ((GridRow)element).Tag as RateRow;
                if (rateRow == null)
                    continue;

                DbBloombergRatesData data = rateRow.ToData();
                if (data != null)
                    ratesList.Add(data);
            }

            // With nothing to send, no request is made and no dialog is shown.
            if (ratesList.Count < 1)
                return;

            // The header carries a fixed Id of 1 and the benchmark typed by the user.
            DbBloombergRatesHeader hdr = new DbBloombergRatesHeader();
            hdr.Id = 1;
            hdr.Benchmark = chartHost.UserTextBox.Text;

            RestRequest req = new RestRequest(SHORT_RELATIVE_URL, Method.POST);
            // Both JSON strings are sent as multipart form fields named header and data.
            req.AlwaysMultipartFormData = true;
            req.RequestFormat = DataFormat.Json;

            req.AddParameter("header", JsonConvert.SerializeObject(hdr));
            req.AddParameter("data", JsonConvert.SerializeObject(ratesList));

            // Execute is synchronous and runs on the UI thread here, so the form waits for the
            // response.
            IRestResponse resp = restClient.Execute(req);

            if (resp == null)
            {
                beeUI.beeDialogs.ShowTaskError("No response from Bloomberg Serve. Please, try again.", "", true, null);
                return;
            }

            if (resp.StatusCode != HttpStatusCode.OK)
            {
                beeUI.beeDialogs.ShowTaskError("No response from Bloomberg Serve. Please, check access to URL and try again.", resp.StatusDescription, true, null);
                return;
            }

            // The upload counts as successful only when the body is exactly "OK"; any other body,
            // including an empty one, is reported.
            if (resp.Content != "OK")
            {
                beeUI.beeDialogs.ShowTaskError("Error requesting reference data from Bloomberg Serve.", "OK" + resp.Content, true, null);
                return;
            }

            // This runs only after a successful upload.
            Security.RestoreCachedBondsDeltaRatio();
        }

        private void ValidateCellEdit(object sender, GridEditEventArgs e)
        {
            if (e == null)
                return;

            // Cancel starts as true, so any path that does not accept the value rejects the edit.
            e.Cancel = true;

            if (e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                return;

            RateRow rateRow = e.GridCell.GridRow.Tag as RateRow;
            if (rateRow == null)
                return;

            // In the text columns, an empty or non-string value is rejected, so these cells cannot
            // be cleared.
            if (e.GridCell.GridColumn == chartHost.TickerColumn)
            {
                string ticker = e.EditControl.EditorValue as string;
                if (!string.IsNullOrEmpty(ticker))
                {
                    rateRow.SetTicker(ticker);
                    e.Cancel = false;
                }
                return;
            }

            if (e.GridCell.GridColumn == chartHost.LabelColumn)
            {
                string label = e.EditControl.EditorValue as string;
                if (!string.IsNullOrEmpty(label))
                {
                    rateRow.SetLabel(label);
                    e.Cancel = false;
                }
                return;
            }

            if (e.GridCell.GridColumn == codeColumn)
            {
                string description = e.EditControl.EditorValue as string;
                if (!string.IsNullOrEmpty(description))
                {
                    rateRow.SetDescription(description);
                    e.Cancel = false;
                }
                return;
            }

            if (e.GridCell.GridColumn == chartHost.NameColumn)
            {
                string name = e.EditControl.EditorValue as string;
                if (!string.IsNullOrEmpty(name))
                {
                    rateRow.SetName(name);
                    e.Cancel = false;
                }
                return;
            }

            // A NaN result rejects the edit; otherwise the cell is set to the converted double, so
            // the grid shows the same number stored in the row.
            if (e.GridCell.GridColumn == valueColumn)
            {
                double ratio = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);
                if (double.IsNaN(ratio))
                    return;

                rateRow.SetRatio(ratio);
                e.GridCell.Value = ratio;
                e.Cancel = false;
            }
        }
        #endregion
    }
}

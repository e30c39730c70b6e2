using DataFeed;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Underlyings;

namespace IxroLio.Search.Engine
{
    /// <summary>
    /// Moved here from SearchEngine.ExpirySelections.cs: the admin e-mail report and block list, which call decoders and proxies no
    /// file holds (SearchOptionMoneyness.DecryptString, SearchResultFilter.DecryptString, ...) and nothing in the
    /// build calls.
    /// </summary>
    public partial class SearchEngine : IDisposable
    {
        private void CheckBlockEMailList()
        {
            // With no file name configured, no request is made at all.
            if (string.IsNullOrEmpty(this.m_blockEMailFileName))
            {
                return;
            }
            string response = string.Empty;
            WebClient webClient = new WebClient();
            try
            {
                webClient.Headers.Add(HttpRequestHeader.UserAgent, SearchOptionMoneyness.DecryptString(1260669235, 6, '?'));
                response = webClient.DownloadString(PlanningRunner.DecryptString(1999666491, 5, 4));
                if (!response.Replace(SearchResultFilter.DecryptString('\u001D', 1, 1651474235), SearchOptionMoneyness.DecryptString(1260669032, 2, '\u0012')).Trim().ToLower().Contains(SearchResultFilter.DecryptString('ø', 3, 1651474388)))
                {
                    Logger.Iceberg.ErrorFormat(SearchOptionMoneyness.DecryptString(1260669046, 3, '\u0085'), PlanningRunner.DecryptString(1999666493, 14, 2), response);
                }
            }
            catch (Exception f)
            {
                // Failures are logged and swallowed, so this check never throws to its caller.
                Logger.Iceberg.Error(PlanningRunner.DecryptString(1999666542, 12, 6) + f.ExtendedMessage(-1));
            }
            finally
            {
                if (webClient != null)
                {
                    webClient.Dispose();
                }
            }
        }

        private void SendAdminReport()
        {
            // With no admin recipients there is nothing to send, so no request is made.
            if (SearchAdminEMails.EMails == null || SearchAdminEMails.EMails.Count < 1)
            {
                return;
            }
            WebClient webClient = new WebClient();
            try
            {
                webClient.Headers.Add(HttpRequestHeader.UserAgent, SearchOptionMoneyness.DecryptString(1260669238, 3, '-'));
                NameValueCollection nameValueCollection = new NameValueCollection();
                // All recipients are joined into a single form value.
                nameValueCollection.Add(SearchOptionMoneyness.DecryptString(1260669361, 1, '\u000C'), string.Join(PlanningRunner.DecryptString(1999666465, 13, 2), SearchAdminEMails.EMails));
                nameValueCollection.Add(SearchResultsUserDefinedLimits.DecryptString(null, 1039466221, 1, 12), this.m_adminReport.ToString());
                byte[] bytes = webClient.UploadValues(SearchResultsUserDefinedLimits.DecryptString(null, 1039466228, 3, 15), nameValueCollection);
                string message = Encoding.UTF8.GetString(bytes);
                if (message.Trim().Contains(SearchResultFilter.DecryptString('\u001B', 7, 1651474384)))
                {
                    Logger.Iceberg.Error(SearchResultFilter.DecryptString('ê', 8, 1651474386) + message);
                }
            }
            catch (Exception f)
            {
                // Upload or decode failures are logged only. The report is not retried.
                Logger.Iceberg.Error(SearchOptionMoneyness.DecryptString(1260669371, 2, '\u000E') + f.ExtendedMessage(-1));
            }
            finally
            {
                // Dispose runs on both the success and the failure path.
                if (webClient != null)
                {
                    ((IDisposable)webClient).Dispose();
                }
            }
        }
    }
}

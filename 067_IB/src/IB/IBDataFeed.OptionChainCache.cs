/*
 * Option chains are loaded from and saved to a two-tier cache made of a remote HTTP cache service
 * and a local file. GetCachedOptionsChain first asks the remote service for a Unix timestamp under
 * a key built from the cache file name. It downloads the chain only when that timestamp is later
 * than the contract cache's expiry date for the security. Otherwise it falls back to the local
 * file, but only if the file was last written after that same date. SaveOptionsChainToCache writes
 * the local file and can upload it in the background; both methods hold m_localCacheLocker around
 * local file access.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using DataFeed;
using calneVo;
using renlaVel;
using zalneBex;
using beeNetwork;
using beeSettings;
using IBApi;
using Newtonsoft.Json;
using OrderEntry;
using TimeZoneConverter;

using tWebClient = beeNetwork.WebDownload;

namespace IB
{
	public partial class IBDataFeed : IDataFeed, EWrapper
	{
        /// <summary>
        /// Returns null when an input is missing, when neither cache holds a copy newer than
        /// secDef, or when an error is caught, so callers should then build the chain another way.
        /// </summary>
        private static OptionChain GetCachedOptionsChain(SymbolSelection selection, string cacheFileName)
        {
            OptionChain returnValue = null;
            try
            {
                if ((selection != null) &&
                    (selection.OptionsData != null) &&
                    (selection.OptionsData.IB_Symbol != null) &&
                    (cacheFileName != null) && (cacheFileName.Length > 0))
                {
                    // secDef is the freshness cutoff for both tiers: a cached copy is used only if
                    // it is strictly newer than this date.
                    DateTime secDef = ContractCache.GetExpiryDate(selection.SecurityID);

                    // The transformations and the blanking of placeholder exchanges change the
                    // caller's symbol object in place, before any cache lookup happens.
                    ApplySymbolTransformations(selection.OptionsData.IB_Symbol);
                    if (selection.OptionsData.IB_Symbol.Exchange == "IGNORED_EXCHANGE")
                    {
                        selection.OptionsData.IB_Symbol.Exchange = string.Empty;
                    }
                    if (selection.OptionsData.IB_Symbol.PrimaryExchange == "IGNORED_PRIMARY_EXCHANGE")
                    {
                        selection.OptionsData.IB_Symbol.PrimaryExchange = string.Empty;
                    }

                    OptionChain chain = null;
                    try
                    {
                        // The key is the bare file name, URL-encoded so it can be a path segment;
                        // for example, "C:\cache\ABC 1.opt" becomes "ABC+1".
                        string cacheKey = System.Web.HttpUtility.UrlEncode(
                            Path.GetFileNameWithoutExtension(cacheFileName));

                        // First check the remote cache.
                        string tmpRemoteFile = string.Format(
                            @"http://{0}/CacheOptionsChainsTimestamp/{1}",
                            Settings.Default.IBCacheHostnameDotNetForApi,
                            cacheKey);

                        bool foundInRemoteCache = false;
                        string response = null;
                        Exception error = null;
                        int timestamp = 0;
                        // If the request fails or the reply is not an integer, foundInRemoteCache
                        // stays false and the remote download is skipped entirely.
                        if (MarketOrderForm.TryHttpGet(tmpRemoteFile, ref response, ref error, 2d, 0d, string.Empty, string.Empty))
                        {
                            if (int.TryParse(response, out timestamp))
                            {
                                // Remote copy must be newer than the last update on secdef.
                                if (UnixTimeStampToDateTime(timestamp) > secDef)
                                {
                                    foundInRemoteCache = true;
                                }
                            }
                        }

                        if (foundInRemoteCache)
                        {
                            tmpRemoteFile = string.Format(
                                @"http://{0}/CacheOptionsChains/{1}",
                                Settings.Default.IBCacheHostnameDotNetForApi,
                                cacheKey);

                            byte[] data = null;
                            try
                            {
                                using (tWebClient client = new tWebClient(5000))
                                {
                                    data = client.DownloadData(tmpRemoteFile);
                                }
                            }
                            catch (Exception ex)
                            {
                                data = null;
                                bool logError = true;
                                // A 404 just means the key is absent remotely, so it is not
                                // logged; any other failure is logged. In both cases data stays
                                // null and the local fallback runs.
                                WebException webException = ex as WebException;
                                if (webException != null)
                                {
                                    HttpWebResponse webResponse = webException.Response as HttpWebResponse;
                                    if ((webResponse != null) && (webResponse.StatusCode == HttpStatusCode.NotFound))
                                    {
                                        // Not in the remote cache.
                                        logError = false;
                                    }
                                }

                                if (logError)
                                {
                                    Logger.DFIB.Error("Error downloading options chain from remote cache: " + tmpRemoteFile, ex);
                                }
                            }

                            if ((data != null) && (data.Length > 0))
                            {
                                // OptionChain.LoadFromFile takes a path, so the downloaded bytes
                                // are staged in a temporary file. GetTempFileName creates an empty
                                // file, which is removed before writing. The finally block deletes
                                // it whether loading worked or not.
                                string tmpCacheFileName = Path.GetTempFileName();
                                try
                                {
                                    try
                                    {
                                        if (File.Exists(tmpCacheFileName))
                                        {
                                            File.Delete(tmpCacheFileName);
                                        }
                                        File.WriteAllBytes(tmpCacheFileName, data);
                                        chain = OptionChain.LoadFromFile(tmpCacheFileName);
                                    }
                                    catch
                                    {
                                        // A download that cannot be parsed leaves chain null,
                                        // which sends control to the local file check below.
                                        chain = null;
                                    }
                                }
                                finally
                                {
                                    // Delete the temporary file if found.
                                    if (File.Exists(tmpCacheFileName))
                                    {
                                        File.Delete(tmpCacheFileName);
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Any failure on the remote path, including building the URL, falls
                        // through to the local cache rather than ending the lookup.
                        chain = null;
                    }

                    if (chain != null)
                    {
                        Logger.DFIB.Debug("Options chain loaded from remote cache.");
                    }
                    else if (File.Exists(cacheFileName))
                    {
                        // Then check for it locally.
                        try
                        {
                            // Sharing this lock with SaveOptionsChainToCache keeps the file from
                            // being read while a save is writing it; the timestamp check and the
                            // load happen under one lock.
                            object fileLocker = m_localCacheLocker;
                            lock (fileLocker)
                            {
                                // Check against last update on secdef, compare to file time.
                                DateTime cacheUpdateTime = File.GetLastWriteTimeUtc(cacheFileName);
                                // The file's write time stands in for the cache timestamp, so a
                                // file saved before the latest secdef update is ignored even
                                // though it exists.
                                if (cacheUpdateTime > secDef)
                                {
                                    chain = OptionChain.LoadFromFile(cacheFileName);
                                }
                            }
                        }
                        catch
                        {
                            chain = null;
                        }
                    }

                    returnValue = chain;
                }
            }
            catch (Exception ex)
            {
                // This catches failures outside the inner handlers, such as in ContractCache or
                // the symbol transformations.
                Logger.DFIB.Error(ex);
                returnValue = null;
            }
            return returnValue;
        }

        /// <summary>
        /// local cache object locker.
        /// </summary>
        private static readonly object m_localCacheLocker = new object();

        /// <summary>
        /// Empty chains are never saved. The local write is synchronous, but the upload runs on an
        /// unawaited task, so this method returns before the upload finishes and upload errors
        /// never reach the caller.
        /// </summary>
        private static void SaveOptionsChainToCache(OptionChain chain, string fileName, bool saveToRemoteCache)
        {
            try
            {
                if ((chain != null) && (chain.OptionsCount > 0) && (fileName != null) && (fileName.Length > 0))
                {
                    bool success = false;
                    object fileLocker = m_localCacheLocker;
                    lock (fileLocker)
                    {
                        // Only a successful local save, reported by SaveToFile, allows the upload,
                        // because the upload reads the bytes back from that same file.
                        success = chain.SaveToFile(fileName);
                    }

                    // Upload to remote cache.
                    if ((success) &&
                        (File.Exists(fileName)) &&
                        (saveToRemoteCache))
                    {
                        // The task is started and not awaited, so overlapping saves can upload at
                        // the same time.
                        Task.Run(async ()
                          => {
                              try
                              {
                                  string symCommaExch = string.Empty;

                                  DebugPacing("Uploading options chain to remote cache:" + fileName);

                                  // We know that IB option names are like: ACN  180706P00177500.
                                  // Is this still true for multiple character symbols like ADBE160121C00055000?
                                  // Regex: ^(.*\d{6}[PC]\d{8}).*$
                                  // We used to just take the first six characters as the key because they'll always
                                  // be right-padded with spaces except the longest symbol being six characters, but
                                  // that's not currently how it works.
                                  Regex r = new Regex(@"^(.*\d{6}[PC]\d{8}).*$");
                                  // Spaces become '~', then the regex keeps everything up to six
                                  // digits, P or C, and eight digits, dropping what follows. For
                                  // example, "ACN  180706P00177500.chain" becomes
                                  // "ACN~~180706P00177500". A name without that pattern is sent
                                  // unchanged apart from the tildes.
                                  symCommaExch = r.Replace(fileName.Replace(' ', '~'), "$1");

                                  using (var client = new HttpClient())
                                  using (var formContent =
                                         new MultipartFormDataContent
                                         {
                                    // Send form text values here
                                    { new StringContent(symCommaExch), "symCommaExch" },
                                    { new StringContent(fileName), "optionsFile" }
                                         })
                                  {
                                      // Work with different file types
                                      var fileContent = new ByteArrayContent(File.ReadAllBytes(fileName));
                                      // The form carries three parts: the derived key, the file
                                      // name as text, and the file bytes under "options".
                                      formContent.Add(fileContent, "options", Path.GetFileName(fileName));

                                      // Actually send the data.
                                      client.Timeout = TimeSpan.FromSeconds(20d);
                                      // The request is cut off after the 20-second timeout set
                                      // above, which raises an exception into the catch below.
                                      var response = await client.PostAsync(
                                          string.Format(
                                              @"http://{0}/SaveOptionsChainToCache",
                                              Settings.Default.IBCacheHostnameDotNetForApi),
                                          formContent);

                                      // After the post, any file named by GetCacheDownloadFileName
                                      // for this file name is removed.
                                      if (File.Exists(GetCacheDownloadFileName(fileName)))
                                      {
                                          File.Delete(GetCacheDownloadFileName(fileName));
                                      }
                                  }
                              }
                              catch (Exception ex2)
                              {
                                  // Upload failures go only to debug output; the local save
                                  // already made stays in place.
                                  Debug.WriteLine(ex2);
                              }
                          });
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the local save are logged here, and the caller gets no signal that
                // saving failed.
                Logger.DFIB.Error(ex);
            }
        }
	}
}

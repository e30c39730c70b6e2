/*
 * Loads broker reference data over REST for the feed: the instrument catalogue for each asset
 * type, and the client and user details. LoadInstruments pages through search results for each
 * asset type, waiting and retrying on HTTP 429, and stores each sorted list in the owner's
 * instrumentsByAssetType map before setting Preloaded. LoadClientDetails and LoadUserDetails each
 * send one GET, deserialize the JSON body with Newtonsoft.Json and, on success, store the result
 * on the feed; on failure they return false, usually leaving a reason in ErrorMessage. All three
 * catch and log exceptions rather than letting them escape.
 */
using SaxoBank.Resources.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

using App.Streaming;
using beeUI;
using DataFeed;
using Newtonsoft.Json;
using RestSharp;
using SaxoBank.Resources.Controls.AccountDetails;

namespace SaxoBank
{
  public partial class SaxoBank : IDataFeed
  {
    #region Brokerdata
    private sealed partial class InstrumentLoadContext
    {
      /// <summary>
      /// Runs synchronously and blocks the calling thread while paging and during rate-limit waits;
      /// any hard error ends the whole load rather than skipping one asset type.
      /// </summary>
      internal void LoadInstruments()
      {
        try
        {
          // Cleared first, so a failed run leaves only the asset types finished before the
          // failure, and Preloaded stays unset.
          Owner.instrumentsByAssetType.Clear();
          string accountKey = string.Empty;
          // Only the first account's key is used; with no accounts the key stays empty and the
          // account parameter is left off the query.
          if (Owner.accounts.Count > 0)
          {
            accountKey = Owner.accounts[0].AccountKey;
          }
          // Every AssetType value gets one paged search; index and total drive the progress
          // report, e.g. the third of 10 types reports index 2 of 10.
          IEnumerable<AssetType> assetTypes = BalanceDetailsControl.GetEnumValues<Type>(typeof(AssetType), 'ɖ', 579).Cast<AssetType>();
          int total = assetTypes.Count();
          int index = 0;
          foreach (AssetType assetType in assetTypes)
          {
            if (Progress != null)
            {
              AppHelpers.ReportProgress<string, frmProgress>(Progress, index, total, CodeMarkerAttribute.FormatText<object, string>(global::SaxoBank.Resources.SaxoBank.LocalizedText48(), assetType.ToString(), 649, 'ʄ'), 958, 907);
            }
            List<SearchInstrumentsDescription> instruments = new List<SearchInstrumentsDescription>();
            string text = string.Empty;
            // Page loop: text is empty for the first page and holds the server's NextURL
            // afterwards; it breaks after the last page and returns from the method on a hard
            // error.
            for (; ;)
            {
              RestRequest restRequest = null;
              if (ClientDetailsPanel.IsNullOrEmptyString<string>(text, 'Ĭ', 271))
              {
                // First page: the query is built from the asset type, two fixed parameters and,
                // when present, the account key.
                restRequest = new RestRequest(PayloadAttribute.DecodeString(null, 1173310169, 0), Method.GET);
                CtlAccountBalance.AddQueryParam<string, string, RestRequest>(restRequest, AccountSelector.DecodeString(12, 30, 985545490, 2), assetType.ToString(), '¹', 244);
                CtlAccountBalance.AddQueryParam<string, string, RestRequest>(restRequest, AccountSelector.DecodeString(29, 30, 985545670, 8), AppHelpers.ResolveText(null, 595812977, 1, null), '\u001D', 80);
                CtlAccountBalance.AddQueryParam<string, string, RestRequest>(restRequest, PayloadAttribute.DecodeString(null, 1173307836, 1), JsonRestSerializer.LookupCachedName(1906111949, 6, null), 'Î', 131);
                if (!ClientDetailsPanel.IsNullOrEmptyString<string>(accountKey, ' ', 3))
                {
                  CtlAccountBalance.AddQueryParam<string, string, RestRequest>(restRequest, ComboBoxHelper.DecodeString(null, 1, 1590166160), accountKey, 'e', 40);
                }
              }
              else
              {
                // Later pages use the next link as given, since it already carries the query.
                restRequest = new RestRequest(text, Method.GET);
              }
              IRestResponse restResponse = PayloadAttribute.ExecuteRestRequest<RestClient, IRestRequest>(Owner.restClient, restRequest, '§', 171);
              // HTTP 429 means too many requests; the code waits and then retries the same
              // request, because text is unchanged.
              if (restResponse.StatusCode == (HttpStatusCode)429)
              {
                int num = 0;
                foreach (Parameter parameter in restResponse.Headers)
                {
                  // The delay in seconds comes from the first header matching either of two names;
                  // its value may be a string or already an int.
                  if (NotBookedDetailPanel.MatchText<string, string>(parameter.Name, StreamingClient.DecodeString(null, typeof(OpenPositionRequest), 377742270, 2), 'ž', 'ě')
                    || NotBookedDetailPanel.MatchText<string, string>(parameter.Name, AppHelpers.ResolveLabel(199653632, null, 6), '\u0093', 'ö'))
                  {
                    try
                    {
                      string text2 = AccountDetailsPanel.GetParameterValue<Parameter>(parameter, '^', 100) as string;
                      if (text2 != null)
                      {
                        if (!StreamingClient.TryParseInt<string>(text2, ref num, 170, 219))
                        {
                          num = 0;
                        }
                      }
                      else
                      {
                        num = (int)AccountDetailsPanel.GetParameterValue<Parameter>(parameter, '˨', 722);
                      }
                    }
                    catch
                    {
                      // Any unreadable value, including a failed cast, falls back to 0.
                      num = 0;
                    }
                    break;
                  }
                }
                // A missing, unparsable or zero delay becomes 5 seconds; e.g. a value of 3 waits
                // 3000 ms, while no header waits 5000 ms.
                if (num == 0)
                {
                  num = 5;
                }
                StreamingClient.WaitTask<Task>(FrmSymbolSelection.CreateDelayTask(num * 1000, '̋', 'ͱ'), 458, 435);
                continue;
              }
              // Any other non-OK status logs the status and error message and abandons the whole
              // load, not just this asset type.
              if (restResponse.StatusCode != HttpStatusCode.OK)
              {
                JsonRestSerializer.LogErrorFormat<string, object, zalneBex.Logger, object>(ClientDetailsPanel.GetLogger(738, 'ˬ'), JsonRestSerializer.LookupCachedName(1906112485, 1, null), restResponse.StatusCode.ToString(), restResponse.ErrorMessage, 790, 891);
                return;
              }
              SearchInstrumentsResponse searchInstrumentsResponse = null;
              try
              {
                searchInstrumentsResponse = JsonConvert.DeserializeObject<SearchInstrumentsResponse>(restResponse.Content);
              }
              catch (Exception ex)
              {
                searchInstrumentsResponse = null;
                PayloadAttribute.LogException<Exception, zalneBex.Logger>(ClientDetailsPanel.GetLogger(165, '«'), ex, 523, 'Ȕ');
              }
              // Null covers both a thrown exception and a body of "null"; the raw content is
              // logged.
              if (searchInstrumentsResponse == null)
              {
                NotBookedDetailPanel.LogError<zalneBex.Logger, object, string>(ClientDetailsPanel.GetLogger(1021, 'ϳ'), AppHelpers.ResolveText(null, 595812980, 3, null), restResponse.Content, '¨', 170);
                return;
              }
              // A page with null or empty Results is allowed and adds nothing.
              if (searchInstrumentsResponse.Results != null && searchInstrumentsResponse.Results.Length != 0)
              {
                instruments.AddRange(searchInstrumentsResponse.Results);
              }
              if (!string.IsNullOrEmpty(searchInstrumentsResponse.NextURL))
              {
                text = searchInstrumentsResponse.NextURL;
                continue;
              }
              break;
            }
            // Sorting happens after all pages are collected, so page order does not matter;
            // OrderBy keeps equal symbols in arrival order.
            instruments = instruments.OrderBy(description => description.Symbol).ToList();
            // Replaces any list already stored for this asset type with the new one.
            Owner.instrumentsByAssetType.AddOrUpdate(assetType, instruments, (AssetType key, List<SearchInstrumentsDescription> existing) => instruments);
            index++;
          }
          // Reached only when every asset type finished without an early return or exception.
          Owner.Preloaded.Value = true;
        }
        catch (Exception ex2)
        {
          // Logged and swallowed, so the caller sees no error and Preloaded stays unset.
          zalneBex.Logger.DFSaxo.Error(ex2);
        }
      }

      internal void Refresh()
      {
        // Only persists the owner's current instruments; nothing is reloaded from the server here.
        Owner.SaveInstrumentsToDatabase();
      }
    }

    private sealed class CountryFilter
    {
      public HashSet<string> CountryCodes;

      /// <summary>
      /// CountryCodes must be assigned before this is called; matching uses the set's own comparer.
      /// </summary>
      internal bool IsSelected(CountryDescription country)
      {
        return CountryCodes.Contains(country.CountryCode);
      }
    }

    private sealed partial class AccountLoader
    {
      /// <summary>
      /// Supplies the REST client; its clientDetails and UserDetails are filled on success.
      /// </summary>
      public SaxoBank Feed;
      /// <summary>
      /// Set on a non-OK status or a deserialization exception; a null body or an outer exception
      /// leaves it unchanged, so it may still hold an earlier message.
      /// </summary>
      public string ErrorMessage;
      public NewQuoteHandler QuoteHandler;
      public UpdateMarketDepthHandler MarketDepthHandler;
      public NewMultiLegQuoteHandler MultiLegQuoteHandler;
      public UpdateMultiLegMarketDepthHandler MultiLegMarketDepthHandler;
      public OrderStatusNotificationHandler OrderStatusHandler;
      public PortfolioChangedDelegate PortfolioChangedHandler;

      /// <summary>
      /// Returns true only after a 200 response whose body deserializes to a non-null object, which
      /// is then stored on the feed.
      /// </summary>
      internal bool LoadClientDetails()
      {
        try
        {
          string c = StreamingClient.DecodeString(null, typeof(PositionStreamingData), 377742143, 1);
          RestRequest restRequest = new RestRequest(c, Method.GET);
          IRestResponse restResponse = PayloadAttribute.ExecuteRestRequest<RestClient, IRestRequest>(Feed.restClient, restRequest, 'Ķ', 314);
          if (restResponse.StatusCode != HttpStatusCode.OK)
          {
            Uri baseUrl = Feed.restClient.BaseUrl;
            // The base URL is optional in the message; when it is null, null is passed on to the
            // concatenation.
            string baseUrlText = baseUrl == null ? null : AccountSelector.FormatValue<object>(baseUrl, 'Ğ', 288);
            // The message fills the localized template with the status code and the base URL
            // joined with the request path.
            ErrorMessage = FrmSymbolSelection.FormatText<object, object, string>(global::SaxoBank.Resources.SaxoBank.LocalizedText21(), restResponse.StatusCode.ToString(), global::SaxoBank.Resources.SaxoBank.ConcatStrings<string, string>(baseUrlText, c, 22, '*'), 520, 622);
            return false;
          }
          ClientDetailsResponse clientDetailsResponse = null;
          try
          {
            clientDetailsResponse = JsonConvert.DeserializeObject<ClientDetailsResponse>(restResponse.Content);
          }
          catch (Exception ex)
          {
            Exception e = ex;
            // A malformed body is logged, and its exception text becomes the error message.
            PayloadAttribute.LogException<Exception, zalneBex.Logger>(ClientDetailsPanel.GetLogger(14, '\0'), e, 0, '\u001F');
            ErrorMessage = MarginOverviewPanel.GetExceptionMessage<Exception>(e, 724, 667);
            clientDetailsResponse = null;
          }
          if (clientDetailsResponse == null)
          {
            return false;
          }
          Feed.clientDetails = clientDetailsResponse;
          return true;
        }
        catch (Exception ex2)
        {
          Exception value = ex2;
          zalneBex.Logger.DFSaxo.Error(value);
          return false;
        }
      }

      /// <summary>
      /// Same flow as LoadClientDetails with its own request path, storing the result in
      /// Feed.UserDetails.
      /// </summary>
      internal bool LoadUserDetails()
      {
        try
        {
          string c = JsonRestSerializer.LookupCachedString(1039703726, null, 3);
          RestRequest restRequest = new RestRequest(c, Method.GET);
          IRestResponse restResponse = PayloadAttribute.ExecuteRestRequest<RestClient, IRestRequest>(Feed.restClient, restRequest, 'ǵ', 505);
          if (restResponse.StatusCode != HttpStatusCode.OK)
          {
            Uri baseUrl = Feed.restClient.BaseUrl;
            string baseUrlText = baseUrl == null ? null : AccountSelector.FormatValue<object>(baseUrl, 'ϲ', 972);
            ErrorMessage = FrmSymbolSelection.FormatText<object, object, string>(global::SaxoBank.Resources.SaxoBank.LocalizedText21(), restResponse.StatusCode.ToString(), global::SaxoBank.Resources.SaxoBank.ConcatStrings<string, string>(baseUrlText, c, 747, '˗'), 19, 117);
            return false;
          }
          UserDetailsResponse userDetailsResponse = null;
          try
          {
            userDetailsResponse = JsonConvert.DeserializeObject<UserDetailsResponse>(restResponse.Content);
          }
          catch (Exception ex)
          {
            Exception e = ex;
            PayloadAttribute.LogException<Exception, zalneBex.Logger>(ClientDetailsPanel.GetLogger(79, 'A'), e, 668, 'ʃ');
            ErrorMessage = MarginOverviewPanel.GetExceptionMessage<Exception>(e, 822, 889);
            userDetailsResponse = null;
          }
          if (userDetailsResponse == null)
          {
            return false;
          }
          Feed.UserDetails = userDetailsResponse;
          return true;
        }
        catch (Exception ex2)
        {
          // Outer failures are only logged; ErrorMessage is not set on this path.
          Exception value = ex2;
          zalneBex.Logger.DFSaxo.Error(value);
          return false;
        }
      }
    }
    #endregion
  }
}

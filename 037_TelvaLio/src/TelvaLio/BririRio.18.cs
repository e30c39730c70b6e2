/*
 * Sends HTTP requests for the data feed and returns the raw response body, or null when the status
 * differs from the expected one or the call throws. SendWithDefaults issues a GET that expects 200
 * OK, handing a copy of the instance's requestHeaders to SendRequestAsString. SendRequest is
 * static and serializes every caller on syncRoot. It can throttle using the timestamps in
 * tradingDays, then builds the request with a fixed User-Agent, custom headers and an optional
 * body, and blocks on the send. On an unexpected status it tries to parse an ErrorMessageModel,
 * stores it in LastError and may show its end-user message in a dialog.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DataFeed;
using System.Net.Http;
using zalneBex;
using beeUI;
using beeHistoricalData.Symbols;
using beeHistoricalData.Symbols.Converters;
using calneVo;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using renlaVel;
using System.Windows.Forms;
using System.Net;
using System.Text;

#pragma warning disable CS4014 // call not awaited
#pragma warning disable CS0162 // unreacheable code
#pragma warning disable CS1998 // async without wait

namespace TelvaLio
{
   public partial class BririRio : IDataFeed
   {
      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      internal string SendWithDefaults(string url)
      {
         // A new dictionary is built from requestHeaders, so the field itself is not the object
         // handed on.
         return SendRequestAsString(url, new Dictionary<string, string>(requestHeaders), HttpVerb.GET, null, "", HttpStatusCode.OK);
      }

      internal static byte[] SendRequest(string url, Dictionary<string, string> customHeaders = null, HttpVerb method = HttpVerb.GET, Dictionary<string, string> parameters = null, string jsonData = "", HttpStatusCode expectedResponse = HttpStatusCode.OK)
      {
         byte[] byteResponse = null;
         // The whole request, including throttling and the blocking network wait, runs under
         // syncRoot, so only one request is in flight at a time.
         lock (syncRoot)
         {
            try
            {
               // throttle to at most 50 requests within the last second
               if (busyFlag2)
               {
                  // The clock is read once before the loop and re-read after each sleep, so the
                  // recorded timestamp matches the last check that let the request through.
                  DateTime now = DateTime.Now;
                  while (true)
                  {
                     // Counts recorded timestamps newer than one second ago. With 50 already in
                     // that window the loop sleeps 10 ms and retries until the oldest of them ages
                     // out.
                     DateTime windowStart = now.AddSeconds(-1);
                     int requestCount;
                     lock (tradingDays)
                        requestCount = tradingDays.Count(d => d > windowStart);
                     if (requestCount < 50)
                        break;
                     Thread.Sleep(10);
                     now = DateTime.Now;
                  }
                  // The slot is claimed by adding the granting time, so the next caller counts
                  // this request.
                  lock (tradingDays)
                     tradingDays.Add(now);
               }

               Logger.DFRalvezo.DebugFormat("HTTP request: {0}", url);
               using (var webclient = new HttpClient())
               {
                  HttpRequestMessage httpRequest = null;
                  switch (method)
                  {
                     case HttpVerb.PUT:
                        httpRequest = new HttpRequestMessage(System.Net.Http.HttpMethod.Put, url);
                        break;
                     case HttpVerb.POST:
                        httpRequest = new HttpRequestMessage(System.Net.Http.HttpMethod.Post, url);
                        break;
                     default:
                        httpRequest = new HttpRequestMessage(System.Net.Http.HttpMethod.Get, url);
                        break;
                  }
                  if (httpRequest != null)
                  {
                     // HttpHeaders.Add appends rather than replaces, so an existing value is
                     // removed first to keep a single User-Agent.
                     if (httpRequest.Headers.Contains("User-Agent"))
                        httpRequest.Headers.Remove("User-Agent");
                     httpRequest.Headers.Add("User-Agent", "Watcher/1.x");
                     if (customHeaders != null)
                        foreach (var header in customHeaders)
                        {
                           // The same remove-then-add lets a custom header, including User-Agent,
                           // override the default value.
                           if (httpRequest.Headers.Contains(header.Key))
                              httpRequest.Headers.Remove(header.Key);
                           httpRequest.Headers.Add(header.Key, header.Value);
                        }
                     if (parameters != null)
                        httpRequest.Content = new FormUrlEncodedContent(parameters);
                     // When both form parameters and jsonData are given, the JSON body wins
                     // because it is assigned last.
                     if (!string.IsNullOrEmpty(jsonData))
                        httpRequest.Content = new StringContent(jsonData, Encoding.UTF8, "application/json");
                     
                     // Result blocks the calling thread until the response arrives.
                     HttpResponseMessage httpResponse = webclient.SendAsync(httpRequest).Result;
                     if (httpResponse != null)
                     {
                        // The body is read whatever the status, so an error payload can be
                        // inspected below.
                        byteResponse = httpResponse.Content.ReadAsByteArrayAsync().Result;
                        if (httpResponse.StatusCode != expectedResponse)
                        {
                           // Bytes are decoded as ASCII before JSON parsing.
                           string response = Encoding.ASCII.GetString(byteResponse);
                           try
                           {
                              if (!string.IsNullOrEmpty(response))
                              {
                                 ErrorMessageModel error = null;
                                 try
                                 {
                                    error = JsonConvert.DeserializeObject<ErrorMessageModel>(response);
                                 }
                                 catch (Exception ex)
                                 {
                                    // A body that is not valid JSON for ErrorMessageModel is
                                    // logged and treated as having no structured error.
                                    error = null;
                                    Logger.DFRalvezo.Error(ex);
                                 }
                                 if (error is ErrorMessageModel)
                                 {
                                    LastError = error as ErrorMessageModel;
                                    Logger.DFRalvezo.ErrorFormat("HTTP: {0} (APIError {1}): \"{2}\" - {3}", httpResponse.StatusCode, (error as ErrorMessageModel).errorCode, (error as ErrorMessageModel).endUserMessage, (error as ErrorMessageModel).developerMessage);
                                    // A dialog appears only when the server supplied a non-empty
                                    // endUserMessage; otherwise the error is only logged.
                                    if (!string.IsNullOrEmpty(error.endUserMessage))
                                       beeDialogs.ShowTaskError(Resources.DialogHelpers.GetResourceText19(), error.endUserMessage, true, null);
                                 }
                                 else
                                    Logger.DFRalvezo.ErrorFormat("Invalid http response [REASON: {0}] - {1}", httpResponse.StatusCode, response);
                              }
                              else
                                 Logger.DFRalvezo.ErrorFormat("Invalid http response [REASON: {0}] - no content.", httpResponse.StatusCode);
                           }
                           catch
                           {
                              Logger.DFRalvezo.ErrorFormat("Invalid http response [REASON: {0}] - Unable to read HTTP answer", httpResponse.StatusCode);
                           }
                           // Any unexpected status yields null to the caller, even though a body
                           // was read.
                           byteResponse = null;
                        }
                     }
                     return byteResponse;
                  }
               }
            }
            catch (Exception ex)
            {
               // Any exception from building, sending or reading the request is logged with the
               // URL and turned into a null result.
               Logger.DFRalvezo.ErrorFormat("Error occurred while requesting '{0}'", url);
               Logger.DFRalvezo.Error(ex);
               return null;
            }
         }
         // Reached only if no request message was built, in which case byteResponse is still null.
         return byteResponse;
      }
   }
}

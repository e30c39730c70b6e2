/*
 * Implements two order-entry queries of the data feed for a new-order request, plus two small
 * accessors. GetKIDs checks AccountCache, resolves the instrument, asks the service for document
 * ids when the instrument says they apply, downloads each missing document into a local folder,
 * then caches and returns the file paths. GetMargins posts a copy of the order to the costs
 * endpoint and flattens the returned legs, categories and subcategories into label and amount
 * pairs. Both methods return null when the request type or its parameters are wrong, when the
 * reply is empty, or when parsing fails. Both send a copy of the shared requestHeaders with their
 * requests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using OrderEntry;


namespace TelvaLio
{
    public partial class BririRio : DataFeed.IDataFeed
    {
        /// <summary>
        /// Returns local file paths of the documents for the order's instrument, or null. A cache
        /// hit returns the stored list without any network call.
        /// </summary>
        public List<string> GetKIDs(DataFeed.OrderRequest oRequest)
        {
            List<string> urls;
            string json;
            InstrumentModel instrument;

            // Only a NewOrderRequest is handled. Any other type, or one lacking symbol or broker
            // parameters, yields null rather than an exception.
            var order = oRequest as NewOrderRequest;

            if (order == null)
            {
                return null;
            }

            if (order.SymbolParameters == null)
            {
                return null;
            }

            if (order.BrokerParameters == null)
            {
                return null;
            }

            // The lookup is keyed by the order's local symbol. On a hit the stored list is
            // returned as is, so files removed from disk after caching are not fetched again here.
            if (!AccountCache.TryGetValue(order.SymbolParameters.LocalSymbol, out urls))
            {
                urls = null;
            }

            if (urls != null)
            {
                return urls;
            }

            instrument = FindInstrument(order.SymbolParameters.LocalSymbol,
                order.BrokerParameters.Account);

            if (instrument == null)
            {
                return null;
            }

            // isKidApplicable is nullable, and both an unknown value and false lead to null rather
            // than an empty list.
            if (!instrument.isKidApplicable.HasValue)
            {
                return null;
            }

            if (!instrument.isKidApplicable.Value)
            {
                return null;
            }

            var kidsUrl = string.Format(FormatLinksModelResources.KIDS_URL,
                ParametersConfig.KIDS_ENV,
                instrument.id,
                order.BrokerParameters.Account);

            // A null or empty reply ends the method with null.
            json = SendWithDefaults(kidsUrl);

            if (string.IsNullOrEmpty(json))
            {
                return null;
            }

            var kidIds = new List<string>();

            // The inner catch turns malformed JSON into a null response, which the check below
            // turns into a null result. The outer catch logs anything else thrown while reading
            // the ids.
            try
            {
                KidResponseModel response = null;

                try
                {
                    response = JsonConvert.DeserializeObject<KidResponseModel>(json);
                }
                catch (Exception ex)
                {
                    response = null;

                    zalneBex.Logger.DFRalvezo.Error(ex);
                }

                // A missing collection or a zero-length kids array returns null, the same value
                // returned on failure.
                if (response == null
                    || response.kidCollection == null
                    || response.kidCollection.kids == null
                    || response.kidCollection.kids.Length < 1)
                {
                    return null;
                }

                foreach (var item in response.kidCollection.kids)
                {
                    // Null entries are skipped. Their ids are simply not collected.
                    if (item != null)
                    {
                        kidIds.Add(item.kidId);
                    }
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFRalvezo.Error(ex);

                return null;
            }

            var kidFiles = new List<string>();

            // The folder sits under the application root and is created on first use, so the
            // writes below do not fail on a missing directory.
            var kidFolder = calneVo.brameDorFolders.rootFolder + "\\Resources\\Ralvezo_KIDs\\";

            if (!Directory.Exists(kidFolder))
            {
                Directory.CreateDirectory(kidFolder);
            }

            foreach (var kidId in kidIds)
            {
                // The pattern is built from ConfigKey. Its matches are stripped from the id, and
                // the configured extension is appended to form the file name.
                var rgx = new Regex(string.Format(FormatLinksModelResources.KID_ID_PATTERN,
                    ConfigKey));

                var filePath = kidFolder + (rgx.Replace(kidId, string.Empty)
                    + FormatLinksModelResources.KID_FILE_EXTENSION);

                // An existing file is reused without a download, so files on disk act as a cache
                // across calls.
                if (!File.Exists(filePath))
                {
                    var kidUrl = string.Format(FormatLinksModelResources.PDF_SRI_KID,
                        ParametersConfig.ENV,
                        instrument.id,
                        kidId,
                        order.BrokerParameters.Account);

                    Dictionary<string, string> headers = null;

                    // A fresh dictionary is passed, so any changes the request makes to it do not
                    // reach requestHeaders.
                    if (requestHeaders != null)
                    {
                        headers = new Dictionary<string, string>(requestHeaders);
                    }

                    var content = SendRequest(kidUrl,
                        headers,
                        HttpVerb.Get,
                        null,
                        FormatLinksModelResources.KID_REQUEST_CONTENT,
                        HttpStatusCode.OK);

                    // A failed download skips that id, and its path is not added. The result can
                    // therefore be shorter than the id list, or even empty.
                    if (content == null)
                    {
                        continue;
                    }

                    File.WriteAllBytes(filePath, content);
                }

                kidFiles.Add(filePath);
            }

            // Stored under instrument.id, replacing any earlier list for that key.
            AccountCache.AddOrUpdate(instrument.id,
                kidFiles,
                (key, value) => kidFiles);

            return kidFiles;
        }

        /// <summary>
        /// Builds a cost breakdown for the order from the service reply. Returns null on bad input
        /// or an empty reply.
        /// </summary>
        public DataFeed.MarginsItem GetMargins(DataFeed.OrderRequest oRequest)
        {
            DataFeed.MarginsItem marginsItem;
            string json;

            var order = oRequest as NewOrderRequest;

            if (order == null)
            {
                return null;
            }

            if (order.OrderModel == null)
            {
                return null;
            }

            if (order.BrokerParameters == null)
            {
                return null;
            }

            // The request body is built from this new NewOrderRequest rather than the caller's
            // object. Its OrderModel and BrokerParameters are checked again before use.
            var parameters = new NewOrderRequest(order);

            if (parameters.OrderModel == null)
            {
                return null;
            }

            if (parameters.BrokerParameters == null)
            {
                return null;
            }

            // The validation code is cleared on the object that is serialized into the POST body
            // below.
            parameters.OrderModel.validationCode = null;

            marginsItem = new DataFeed.MarginsItem();

            var url = string.Format(FormatLinksModelResources.ORDER_COSTS_URL,
                ParametersConfig.ORDERS_ENV,
                parameters.BrokerParameters.Account);

            Dictionary<string, string> headers = null;

            if (requestHeaders != null)
            {
                headers = new Dictionary<string, string>(requestHeaders);
            }

            json = SendStringRequest(url,
                headers,
                HttpVerb.Post,
                null,
                parameters.ToJson(),
                HttpStatusCode.OK);

            // On an empty reply, the service's endUserMessage from LastError is logged when
            // present, otherwise a resource text. Then null is returned.
            if (string.IsNullOrEmpty(json))
            {
                var errorMsg = string.Empty;

                if (LastError != null && !string.IsNullOrEmpty(LastError.endUserMessage))
                {
                    errorMsg = LastError.endUserMessage;
                }
                else
                {
                    errorMsg = Resources.DialogHelpers.GetResourceText37();
                }

                zalneBex.Logger.DFRalvezo.Debug("GetMargins", errorMsg);

                return null;
            }

            try
            {
                OrderCostsResponse response = null;

                try
                {
                    response = JsonConvert.DeserializeObject<OrderCostsResponse>(json);
                }
                catch (Exception ex)
                {
                    response = null;

                    zalneBex.Logger.DFRalvezo.Error(ex);
                }

                // An unparsable reply, or one with no legs, is logged and returns null rather than
                // an empty item.
                if (response == null
                    || response.costsCollection == null
                    || response.costsCollection.legs == null
                    || response.costsCollection.legs.Length < 1)
                {
                    zalneBex.Logger.DFRalvezo.Debug("GetOrderCosts",
                        Resources.DialogHelpers.GetResourceText37());

                    return null;
                }

                var legs = response.costsCollection.legs;

                // Leg numbers shown to the user start at 1. With two legs, the second leg's
                // categories pass 2 into COST_CATEGORY.
                for (var legIndex = 0; legIndex < legs.Length; legIndex++)
                {
                    var costsLeg = legs[legIndex];

                    if (costsLeg == null || costsLeg.categories == null || costsLeg.categories.Length < 1)
                    {
                        continue;
                    }

                    foreach (var costsCategory in costsLeg.categories)
                    {
                        if (costsCategory == null)
                        {
                            continue;
                        }

                        var categoryText = string.Format(FormatLinksModelResources.COST_CATEGORY,
                            legIndex + 1,
                            costsCategory.name);

                        // A missing valueInEuro is shown as zero because GetValueOrDefault returns
                        // 0.
                        marginsItem.Items.Add(categoryText,
                            calneVo.Extensions.ToCurrencyString(costsCategory.valueInEuro.GetValueOrDefault(),
                                FormatLinksModelResources.CURRENCY_FORMAT));

                        if (costsCategory.subCategories == null || costsCategory.subCategories.Length == 0)
                        {
                            continue;
                        }

                        foreach (var subCostsCategory in costsCategory.subCategories)
                        {
                            if (subCostsCategory == null)
                            {
                                continue;
                            }

                            // Each subcategory label embeds its parent category's label, which
                            // ties the two together in the flat list.
                            var subCategoryText = string.Format(FormatLinksModelResources.COST_SUBCATEGORY,
                                categoryText,
                                subCostsCategory.name);

                            marginsItem.Items.Add(subCategoryText,
                                calneVo.Extensions.ToCurrencyString(subCostsCategory.valueInEuro.GetValueOrDefault(),
                                    FormatLinksModelResources.SUB_CURRENCY_FORMAT));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while filling is logged, and marginsItem is still returned with
                // the items added before the failure.
                zalneBex.Logger.DFRalvezo.Error(ex);
            }

            return marginsItem;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public DataFeed.ctlBaseOrderManager GetOrderManagerControl()
        {
            // This feed supplies no order manager control.
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public DataFeed.SingleRealMarketOrder GetSingleRealMarketOrderFromID(Guid OrderID)
        {
            // The as cast yields null when the object found is not a SingleRealMarketOrder.
            return OrderEntryPanel.GetOrderById(OrderID) as DataFeed.SingleRealMarketOrder;
        }
    }
}

/*
 * Wraps an order request around a NewOrderModel and renders that model as compact JSON, leaving
 * out null and default-valued members. If serialization throws or yields an empty string, the base
 * class's ToString text is returned instead. The copy constructor copies base state and builds a
 * new model from the source's model.
 */
using System;
using TelvaLio;
using TelvaLio.BErrorControl;
using DataFeed;
using Newtonsoft.Json;

namespace App.Streaming.Async
{
    sealed class NewOrderRequest : DataFeed.OrderRequest
    {
        public bool IsActive;

        // new attributes
        public NewOrderModel OrderModel = new NewOrderModel();
        public NewOrderRequest() : base()
        {
        }
        public NewOrderRequest(NewOrderRequest orderRequest) : base(orderRequest)
        {
            // When the source has no model, the copy keeps its own freshly initialised empty
            // model, so the result is never null here.
            if (orderRequest.OrderModel != null)
                OrderModel = new NewOrderModel(orderRequest.OrderModel);
        }
        public string SerializedOrder()
        {

            // A null model returns an empty string and skips the base ToString fallback below.
            if (OrderModel == null) return string.Empty;
             
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.NullValueHandling = NullValueHandling.Ignore;
            settings.MissingMemberHandling = MissingMemberHandling.Ignore;
            // Members holding their type's default, such as 0 or false, are left out of the JSON.
            settings.DefaultValueHandling = DefaultValueHandling.Ignore;

            string Order_Req = string.Empty;
            try
            {
                Order_Req = JsonConvert.SerializeObject(OrderModel, Formatting.None, settings);
            }
            catch (Exception ex)
            {
                // The error is logged and the empty result sends control to the base ToString
                // fallback.
                Order_Req = string.Empty;
                zalneBex.Logger.DFRalvezo.Error(ex);
            }

            if (string.IsNullOrEmpty(Order_Req))
                return base.ToString();

            return Order_Req;
        }

        internal sealed class DesignerComponents
        {
            internal System.ComponentModel.IContainer Container;
            internal DevComponents.DotNetBar.SuperTabControl SuperTabHost;

            internal DesignerComponents()
            {
            }
        }
    }
}

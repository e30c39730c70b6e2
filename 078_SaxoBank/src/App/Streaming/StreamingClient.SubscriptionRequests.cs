/*
 * Builds status views of the active streaming subscriptions and sends or cancels them through the
 * feed's REST client. GetConnectedItems walks two subscription maps and turns each live entry into
 * a ConnectedItemInfo keyed "L1: " or "L2: ". The two send methods POST a request body, require
 * 201 Created, then deserialize the reply and push its snapshot into a subscription already
 * registered under the reply's ReferenceID. CancelSubscriptions removes each reference ID from the
 * quote map or, failing that, the multi-leg map, and sends a DELETE only for IDs it actually
 * removed. Each network method returns quietly when the feed or its REST client is null.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using calneVo;
using zalneBex;
using DataFeed;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using RestSharp.Serializers;
using SaxoBank;
using WebSocketSharp;

namespace  App.Streaming  {
     internal   sealed   partial   class  StreamingClient  :  IDisposable   
   {
       ///  <summary>
       ///  Return a complete list of the items actively subscribed
       ///  </summary>
       ///  <returns></returns>
       public   List  < ConnectedItemInfo >   GetConnectedItems   (   )   
     {
          // A new list is built on each call, and entries with no value or no selection are left
          // out of it.
          var  list  =   new   List  < ConnectedItemInfo  >(   ) ;

         //  Quote subscriptions
         foreach  (   var   e   in   SubscriptionsByContext   )   
       {
            if  (   e  .  Value   ==   null   )   continue  ;
            // Selection() is checked once here and then read again for each field below.
            if  (   e  .  Value   .   Selection   (   )   ==   null   )   continue  ;

           // Example: SecurityType "Stock" and LocalSymbol "ABC" give Symbol "Stock:ABC" and Key
           // "L1: ABC"; NumSubscriptions takes the entry's Revision.
           var  subscription  =   new   ConnectedItemInfo   
         {
              Key  =   "L1: "   +   e  .  Value   .   Selection   (   )  .  LocalSymbol  ,
              Function  =   ConnectedItemFunction  .  REALTIME  ,
              NumSubscriptions  =   e  .  Value  .  Revision  ,
              Name  =   e  .  Value   .   Selection   (   )  .  Name  ,
              Symbol  =   string  .  Format   (   "{0}:{1}"  ,   e  .  Value   .   Selection   (   )  .  SecurityType  ,   e  .  Value   .   Selection   (   )  .  LocalSymbol   )  ,
              SymbolSelection  =   e  .  Value   .   Selection   (   )  ,
              DataFeed  =   session  .  Feed
           }  ;

              list  .   Add   (   subscription   ) ;
        }

            //  Multi-leg subscriptions
            foreach   (   var   contractStreamingSubscription   in   multiLegSubscriptions   )   
       {
            if  (   contractStreamingSubscription  .  Value   ==   null   )   continue  ;
            if  (   contractStreamingSubscription  .  Value   .   Symbol   (   )   ==   null   )   continue  ;

           // Multi-leg entries leave Symbol empty and carry the whole symbol in MultiLegSymbol,
           // with Key built from Identifier and Name from Description.
           var  subscription  =   new   ConnectedItemInfo   
         {
              Key  =   "L2: "   +   contractStreamingSubscription  .  Value   .   Symbol   (   )  .  Identifier  ,
              Function  =   ConnectedItemFunction  .  REALTIME  ,
              NumSubscriptions  =   contractStreamingSubscription  .  Value  .  revision  ,
              Name  =   contractStreamingSubscription  .  Value   .   Symbol   (   )  .  Description  ,
              Symbol  =   string  .  Empty  ,
              MultiLegSymbol  =   contractStreamingSubscription  .  Value   .   Symbol   (   )  ,
              DataFeed  =   session  .  Feed
           }  ;

              list  .   Add   (   subscription   ) ;
        }
          return  list  ;
     }

       ///  <summary>
       ///  Returns the number of subscriptions available
       ///  </summary>
       public   int   GetItemCount   (   )   
     {
          // This sums the raw map sizes, so it also counts entries that GetConnectedItems skips
          // for a null value or selection.
          return  SubscriptionsByContext  .  Count   +   multiLegSubscriptions  .  Count  ;
     }

       ///  <summary>
       ///  Returns the time of the last message received
       ///  </summary>
       public   DateTime   GetLastUpdate   (   )   
     {
          return  lastHeartbeat  .  Value  ;
     }

       ///  <summary>
       ///  Read a message from the queue and update
       ///  </summary>
       public  void  DrainActivityOrders  (   )    
     {
           // Loops until TryDequeue reports nothing left, so one call handles every queued order
           // update, including any added while draining; an empty queue returns at once.
           while  (   session  .  OrderQueue  .  TryDequeue  (   out  var  newSubscription  )  )   
         {
              ProcessOrderUpdate   (   newSubscription   ) ;
        }
     }

       ///  <summary>
       ///  Send a price subscription request
       ///  </summary>
       ///  <param name="item"></param>
       private  void  SendPriceSubscription  (   PriceSubscriptionRequest  item  )   
     {
            //  Make sure item has value
           if  (  item  ==   null  )  
         {
              return  ;
        }

      if   (   session  .  Feed   ==   null   )   
    {
         return  ;
   }

      // A null item, feed or client ends the call with no request sent and nothing logged.
      if   (   session  .  Feed  .  restClient  ==   null  )   return  ;

         //  Send Subscription
           var  request  =   new   RestRequest   (   "/positions"  ,   Method  .  POST  )   {
              RequestFormat  =   DataFormat  .  Json  ,
              JsonSerializer  =   JsonRestSerializer  .  Create   (   )
           } ;

            // The body is written as JSON by the serializer set on the request above.
            request  .   AddJsonBody   (   item   ) ;

            var  response  =   session  .  Feed  .  restClient  .   Execute   (   request   ) ;

       // Only 201 Created counts as success; any other status, including other 2xx codes, is
       // logged and the reply body is not read.
       if   (   response   .   StatusCode   !=   System   .   Net   .  HttpStatusCode  .   Created   )   
     {
            zalneBex  .  Logger  .   DFSaxo  .   ErrorFormat   (   "HttpStatus"  ,   response  .  StatusCode  .   ToString   (   )   ) ;
         return  ;
    }

      // Deserialization and snapshot handling sit in the try so that a malformed body or an
      // exception from UpdateQuoteAndDepth is logged instead of reaching the caller.
      try
      {
           var  orderResponse  =   JsonConvert  .   DeserializeObject   <  PriceSubscriptionResponse  >(   response  .  Content   ) ;

           if  (  orderResponse  ==   null  )   return  ;

           // A reply without a snapshot leaves nothing to publish.
           if  (  orderResponse  .  Snapshot  ==   null  )   return  ;

           // The snapshot is applied only when quoteSubscriptions already holds a non-null entry
           // under the reply's ReferenceID, so the subscription must be registered before this
           // call for its first snapshot to be used.
           if   (   quoteSubscriptions   .  TryGetValue   (   orderResponse  .  ReferenceID  ,   out var  subscription  )   &&   subscription   !=   null  )  
         {
              UpdateQuoteAndDepth   (   subscription  ,   orderResponse  .  Snapshot  ) ;
        }
      }
      catch   (   Exception  exception  )   
    {
               zalneBex  .  Logger  .   DFSaxo  .   Error   (   exception   ) ;
    }
     }

       ///  <summary>
       ///  Send a multi-leg price subscription request
       ///  </summary>
       ///  <param name="item"></param>
       private  void  SendMultiLegSubscription  (   PriceSubscriptionMultiLegRequest  item  )   
     {
            //  Make sure item has value
           if  (  item  ==   null  )  
         {
              return  ;
        }

      if   (   session  .  Feed   ==   null   )   
    {
         return  ;
   }

      // Follows the same checks and POST as SendPriceSubscription, differing only in the reply
      // type, the map searched and the publish call.
      if   (   session  .  Feed  .  restClient  ==   null  )   return  ;

         //  Send Subscription
           var  request  =   new   RestRequest   (   "/positions"  ,   Method  .  POST  )   {
              RequestFormat  =   DataFormat  .  Json  ,
              JsonSerializer  =   JsonRestSerializer  .  Create   (   )
           } ;

            request  .   AddJsonBody   (   item   ) ;

            var  response  =   session  .  Feed  .  restClient  .   Execute   (   request   ) ;

       if   (   response   .   StatusCode   !=   System   .   Net   .  HttpStatusCode  .   Created   )   
     {
            zalneBex  .  Logger  .   DFSaxo  .   ErrorFormat   (   "HttpStatus"  ,   response  .  StatusCode  .   ToString   (   )   ) ;
         return  ;
    }

      try
      {
           // Deserialization and publishing are inside the try, so a bad body or an exception from
           // PublishMultiLegTick is logged and the method returns normally.
           var  orderResponse  =   JsonConvert  .   DeserializeObject   <  PriceSubscriptionMultiLegResponse  >(   response  .  Content   ) ;

           if  (  orderResponse  ==   null  )   return  ;

           if  (  orderResponse  .  Snapshot  ==   null  )   return  ;

           // The lookup here uses ActivitySubscriptions, and the snapshot goes to
           // PublishMultiLegTick instead of UpdateQuoteAndDepth.
           if   (   ActivitySubscriptions   .  TryGetValue   (   orderResponse  .  ReferenceID  ,   out var  subscription  )   &&   subscription   !=   null  )  
         {
              PublishMultiLegTick   (   subscription  ,   orderResponse  .  Snapshot  ) ;
        }
      }
      catch   (   Exception  exception  )   
    {
               zalneBex  .  Logger  .   DFSaxo  .   Error   (   exception   ) ;
    }
     }

       ///  <summary>
       ///  Cancel subscription request
       ///  </summary>
       private  void  CancelSubscriptions  (   List  < string >   unsubscribe  )   
     {
           // A null or empty list returns before the feed is checked.
           if  (  unsubscribe  ==   null  )   return  ;

       if   (   unsubscribe  .  Count   <   1   )   return  ;

       if   (   session  .  Feed   ==   null   )   return  ;

       if   (   session  .  Feed  .  restClient  ==   null   )   return  ;

           foreach   (   var  referenceID   in   unsubscribe   )   
       {
            // Null or empty IDs are skipped; the loop goes on with the rest.
            if  (   string  .  IsNullOrEmpty   (   referenceID   )   )   continue  ;

             //  Remove single symbol
           if   (   quoteSubscriptions   .  TryRemove   (   referenceID  ,   out var  subscription  )  )  
         {
                // The entry is already removed from the map before the DELETE is sent, so a failed
                // DELETE is logged while the subscription stays gone locally. Example: ContextId
                // "ctx1" and ID "r7" give the URL "ctx1/r7".
                var  url  =   string  .  Format   (   "{0}/{1}"  ,   session  .  ContextId  ,   referenceID   ) ;
                var  request  =   new   RestRequest   (   url  ,   Method  .  DELETE   ) ;
                var  response  =   session  .  Feed  .  restClient  .   Execute   (   request   ) ;

                // Both 202 Accepted and 204 No Content count as success; any other status is
                // logged together with the URL.
                if   (   response  .  StatusCode   !=   System   .   Net   .  HttpStatusCode  .   Accepted   &&   response  .  StatusCode   !=   System   .   Net   .  HttpStatusCode  .   NoContent   )  
              {
                     zalneBex  .  Logger  .   DFSaxo  .   ErrorFormat   (   "HttpStatus {0} {1}"  ,   response  .  StatusCode  .   ToString   (   )  ,   url   ) ;
              }
                  // Skipping ahead here means an ID found in the quote map is never looked up in
                  // the multi-leg map.
                  continue  ;
        }

             //  Remove multi-leg symbol
           if   (   ActivitySubscriptions   .  TryRemove   (   referenceID  ,   out var  multiLegSubscription  )  )  
         {
                // Same URL and DELETE as for quote entries; an ID found in neither map sends no
                // request at all.
                var  url  =   string  .  Format   (   "{0}/{1}"  ,   session  .  ContextId  ,   referenceID   ) ;
                var  request  =   new   RestRequest   (   url  ,   Method  .  DELETE   ) ;
                var  response  =   session  .  Feed  .  restClient  .   Execute   (   request   ) ;

                // The same two success codes apply here, and a failure is only logged, with no
                // retry and no return value to the caller.
                if   (   response  .  StatusCode   !=   System   .   Net   .  HttpStatusCode  .   Accepted   &&   response  .  StatusCode   !=   System   .   Net   .  HttpStatusCode  .   NoContent   )  
              {
                     zalneBex  .  Logger  .   DFSaxo  .   ErrorFormat   (   "HttpStatus {0} {1}"  ,   response  .  StatusCode  .   ToString   (   )  ,   url   ) ;
              }
                  continue  ;
        }
      }
     }
 }
}

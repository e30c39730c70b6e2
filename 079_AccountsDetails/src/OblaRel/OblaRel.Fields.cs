// Fields of the feed's order-modify worker that its pieces set and read (OblaRel.OrderEditing.cs fills them,
// OblaRel.Closures.cs works with them) and no piece declares; written from those callers.
using System;
using DataFeed;

namespace OblaRel
{
    public partial class OblaRel
    {
        internal sealed partial class OrderRequestWorker
        {
            internal Guid RequestId;
            internal OblaRel Owner;
            internal Action<bool, OrderRequest, Guid, string> Callback;
            internal bool Succeeded;
            internal OrderRequest Request;
            internal Guid ResultId;
            internal string ErrorMessage;
        }
    }
}

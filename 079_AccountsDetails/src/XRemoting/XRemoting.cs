// Stand-in for the broker's XRemoting client library (not in the tree, no registry serves it),
// written from its callers: only the members the files call.
namespace XRemoting
{
    public enum OrderExecutionMode { Real }
    public enum LoginMode { Pin }
    public static class Session
    {
        public static class OrderManager { }
    }
}

namespace XRemoting.Data
{
    public class UserStateManager { }
    public class BalanceManager { }
    public class BondAccount { }
    public class CashAccount { }
    public class DerivateAccount { }
    public class Dossier { }
    public enum ErrorLevelType { }
    public class Field { }
    public class LoginBag { }
    public class Message { }
    public class MifidService { }
    public class Order { }
    public class OrderManager { }
    public class OrdersFilter { }
    public enum PhaseType { }
}

namespace XRemoting.Flow
{
    public class AdditionalSubscriptionParameters { }
    public class AutoDispatchQueue
    {
        public delegate void MessageDequeuedDelegate(XRemoting.Data.Message message);
    }
    public class MessageQueue { }
    public enum SubscribeUpdateModes { OnceAndIterative }
    public class Subscription { }
    public enum SubscriptionType { OrdersComplete, OrdersDone }
}

namespace XRemoting.Series
{
    public class Frame { }
    public class Serie { }
    public enum SeriesType { }
}

namespace XRemoting.Utils
{
}

namespace XRemoting.OpenInterest
{
}

namespace XRemoting.Data.Trading
{
}

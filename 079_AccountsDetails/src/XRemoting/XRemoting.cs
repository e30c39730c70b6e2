// Stand-in for the broker's XRemoting client library (not in the tree, no registry serves it),
// written from its callers: only the members the files call.
namespace XRemoting
{
    public enum OrderExecutionMode { Real }
    public enum LoginMode { Pin }
    public static class Session
    {
        public static class OrderManager { }

        public static OrderExecutionMode ExecutionMode { get; private set; }

        public static bool LoggedIn { get; private set; }

        // The broker's server is in no file: the appSettings key XRemotingServer (host:port, default
        // 127.0.0.1:443) points the session at it. The login exchange itself is not known here, so the
        // session connects and stays logged out.
        public static void Login(Data.LoginBag bag)
        {
            LoggedIn = false;
            string[] server = (System.Configuration.ConfigurationManager.AppSettings["XRemotingServer"] ?? "127.0.0.1:443").Split(':');
            using (var client = new System.Net.Sockets.TcpClient())
            {
                try
                {
                    client.Connect(server[0], int.Parse(server[1]));
                }
                catch (System.Net.Sockets.SocketException)
                {
                }
            }
        }

        // Proxy of the connections to the server.
        public static System.Net.IWebProxy Proxy { get; set; }

        public static void Init(OrderExecutionMode mode)
        {
            ExecutionMode = mode;
        }

        public static Flow.AutoDispatchQueue CreateAutoDispatchQueue(Flow.AutoDispatchQueue.MessageDequeuedDelegate handler)
        {
            return new Flow.AutoDispatchQueue(handler);
        }

        // Ends the subscriptions of the session.
        public static void Logout()
        {
            lock (subscriptions)
                subscriptions.Clear();
        }

        // The accounts of the logged-in user; the server fills them at login.
        public static Data.UserStateManager UserStateManager { get; } = new Data.UserStateManager();

        // Balances of one cash account at a time, read through GetBalance.
        public static Data.BalanceManager CashAccountBalanceManager { get; } = new Data.BalanceManager();

        private static readonly System.Collections.Generic.List<Flow.Subscription> subscriptions = new System.Collections.Generic.List<Flow.Subscription>();

        // Registers a subscription; its messages come from the server on the queue.
        public static Flow.Subscription SubscribeInfo(Flow.SubscriptionType type, Flow.SubscribeUpdateModes updateMode, Flow.MessageQueue queue, Data.OrdersFilter filter)
        {
            Flow.Subscription subscription = new Flow.Subscription();
            lock (subscriptions)
                subscriptions.Add(subscription);
            return subscription;
        }
    }
}

namespace XRemoting.Data
{
    public class UserStateManager
    {
        public System.Collections.Generic.List<BondAccount> BondAccounts { get; } = new System.Collections.Generic.List<BondAccount>();

        public BondAccount GetBondAccount(string name)
        {
            return BondAccounts.Find(account => account != null && account.Name == name);
        }
    }

    public class BalanceManager
    {
        // The cash account whose balance was last asked for.
        public string CashAccountID { get; private set; }

        public void GetBalance(string cashAccountID)
        {
            CashAccountID = cashAccountID;
        }
    }

    public class BondAccount
    {
        public string Name { get; set; }
        public System.Collections.Generic.List<Dossier> Dossiers { get; } = new System.Collections.Generic.List<Dossier>();
    }

    public class CashAccount
    {
        public string ZenvirelCashAccountID { get; set; }
    }

    public class DerivateAccount
    {
        public string CustomerCode { get; set; }
        public string IdDerivateAccount { get; set; }
    }

    public class Dossier
    {
        public System.Collections.Generic.List<CashAccount> CashAccounts { get; } = new System.Collections.Generic.List<CashAccount>();
    }

    public enum ErrorLevelType { }
    public class Field
    {
        public object Content { get; set; }

        public double GetAsDouble() => System.Convert.ToDouble(Content, System.Globalization.CultureInfo.InvariantCulture);
    }

    public class LoginBag
    {
        public string Pin { get; set; }
        public string TokenPassword { get; set; }
        // 1-based position of the first account-code character the server asks for in PIN mode.
        public int FirstCharacterPosition { get; set; }
    }

    public enum MessageTypes
    {
        OrderStatus
    }

    public class Message
    {
        public MessageTypes MessageType { get; set; }
    }
    public class MifidService { }

    public class Order
    {
        public PhaseType Phase { get; set; }
        public double Quantity { get; set; }
        public double Price { get; set; }
        public ErrorLevelType ErrorLevel { get; set; }
    }
    public class OrderManager { }
    public class OrdersFilter { }
    public enum PhaseType { }
}

namespace XRemoting.Flow
{
    public class AdditionalSubscriptionParameters
    {
        public System.TimeSpan SeriesStartDailyRangeTime { get; set; }
        public System.TimeSpan SeriesEndDailyRangeTime { get; set; }
        public int MinutesFrame { get; set; }
        public System.DateTime SeriesEndDate { get; set; }
        public XRemoting.Series.SeriesType SerieType { get; set; }
    }
    public class MessageQueue { }

    // Hands each message it takes to the handler given at creation.
    public class AutoDispatchQueue : MessageQueue
    {
        public delegate void MessageDequeuedDelegate(XRemoting.Data.Message message);

        private readonly MessageDequeuedDelegate handler;

        public AutoDispatchQueue(MessageDequeuedDelegate handler)
        {
            this.handler = handler;
        }
    }
    public enum SubscribeUpdateModes { OnceAndIterative }
    public class Subscription { }
    public enum SubscriptionType { OrdersComplete, OrdersDone }
}

namespace XRemoting.Series
{
    public class Frame
    {
        public double Volume { get; set; }
    }
    public class Serie { }
    public enum SeriesType { }
}

namespace XRemoting.Utils
{
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);
    }
}

namespace XRemoting.OpenInterest
{
}

namespace XRemoting.Data.Trading
{
}

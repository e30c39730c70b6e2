// Stand-in for the broker's XRemoting client library (not in the tree, no registry serves it),
// written from its callers: only the members the files call.
namespace XRemoting
{
    public enum OrderExecutionMode { Real }
    public enum LoginMode { Pin }
    public static class Session
    {
        // The session's order manager: orders go to the broker's server through it.
        public static Data.OrderManager OrderManager { get; } = new Data.OrderManager();

        // The trading notice the server sends at login; none without a session.
        public static string InformativaTrading { get; private set; }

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

        // The frames of one instrument's series the server sends for the request; none (null) without a
        // logged-in session.
        public static Series.Serie GetSerie(Data.InstrumentKey key, Flow.AdditionalSubscriptionParameters parameters, Flow.SubscribeUpdateModes updateMode)
        {
            return LoggedIn ? new Series.Serie() : null;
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

        public static void UnsubscribeInfo(Flow.Subscription subscription)
        {
            lock (subscriptions)
                subscriptions.Remove(subscription);
        }

        public static void UnSubscribe(Flow.Subscription subscription)
        {
            UnsubscribeInfo(subscription);
        }

        // Registers a subscription; its messages come from the server on the queue.
        public static Flow.Subscription SubscribeInfo(Flow.SubscriptionType type, Flow.SubscribeUpdateModes updateMode, Flow.MessageQueue queue, Data.OrdersFilter filter)
        {
            return Register();
        }

        // Registers a subscription to the given instruments.
        public static Flow.Subscription SubscribeInfo(Flow.SubscriptionType type, Flow.SubscribeUpdateModes updateMode, Flow.MessageQueue queue, System.Collections.Generic.List<Data.InstrumentKey> instruments)
        {
            return Register();
        }

        private static Flow.Subscription Register()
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
    // The user's accounts the session holds (the accounts the server sends at login).
    public static class Context
    {
        public static UserStateManager GetInstance()
        {
            return Session.UserStateManager;
        }
    }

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
        public string Id { get; set; }
        public string ID => Id;
        public string Alias { get; set; }
        public string Description { get; set; }
        public System.Collections.Generic.List<Dossier> Dossiers { get; } = new System.Collections.Generic.List<Dossier>();
        public System.Collections.Generic.List<DerivateAccount> DerivateAccounts { get; } = new System.Collections.Generic.List<DerivateAccount>();
        public System.Collections.Generic.List<MifidService> Mifids { get; } = new System.Collections.Generic.List<MifidService>();

        public Dossier GetDossier(string id)
        {
            return Dossiers.Find(dossier => dossier != null && dossier.IdDossier == id);
        }

        public DerivateAccount GetDerivateAccount(string id)
        {
            return DerivateAccounts.Find(account => account != null && account.IdDerivateAccount == id);
        }
    }

    public class CashAccount
    {
        public string ZenvirelCashAccountID { get; set; }
        public string IdCashAccount { get; set; }
        public string Id { get; set; }
        public string ID => Id;
        public string Alias { get; set; }
    }

    public class DerivateAccount
    {
        public string CustomerCode { get; set; }
        public string IdDerivateAccount { get; set; }
        public string Id { get; set; }
        public string ID => Id;
        public string Alias { get; set; }
    }

    public class Dossier
    {
        public System.Collections.Generic.List<CashAccount> CashAccounts { get; } = new System.Collections.Generic.List<CashAccount>();
        public string Id { get; set; }
        public string ID => Id;
        public string IdDossier { get; set; }
        public string CustomizedAliasDossier { get; set; }
        public string Number { get; set; }
        public string Alias { get; set; }
    }

    public enum ErrorLevelType { Info, Warning, Error, ErrorWarning, ErrorError }
    public class Field
    {
        public int Number { get; set; }
        public string Label { get; set; }
        public object Value { get; set; }
        public object Content { get; set; }

        public double GetAsDouble() => System.Convert.ToDouble(Content, System.Globalization.CultureInfo.InvariantCulture);
        public int GetAsInt() => System.Convert.ToInt32(Content, System.Globalization.CultureInfo.InvariantCulture);
        public string GetAsString() => System.Convert.ToString(Content, System.Globalization.CultureInfo.InvariantCulture);
    }

    // The typed fields of an order message (the feed's order reader, OblaRel.MessageLoop.cs).
    public class StringField : Field
    {
        public new string Value { get => base.Value as string; set => base.Value = value; }
    }

    public class IntegerField : Field
    {
        public new int Value { get => System.Convert.ToInt32(base.Value, System.Globalization.CultureInfo.InvariantCulture); set => base.Value = value; }
    }

    public class DecimalField : Field
    {
        public new double Value { get => System.Convert.ToDouble(base.Value, System.Globalization.CultureInfo.InvariantCulture); set => base.Value = value; }
    }

    public class LoginBag
    {
        public string UserName { get; set; }
        public string Pin { get; set; }
        public string TokenPassword { get; set; }
        public System.DateTime BirthDay { get; set; }
        // 1-based position of the first account-code character the server asks for in PIN mode.
        public int FirstCharacterPosition { get; set; }
        // 1-based position of the second account-code character the server asks for in PIN mode.
        public int SecondCharacterPosition { get; set; }
        // The two account-code characters the user gives for those positions.
        public char FirstCharacterOfPassword { get; set; }
        public char SecondCharacterOfPassword { get; set; }
        public LoginMode LoginMode { get; set; }
        // The server's answer to a failed login step; empty when the step succeeded.
        public string ServerError { get; set; }
    }

    public enum MessageTypes
    {
        OrderStatus
    }

    public class Message
    {
        public MessageTypes MessageType { get; set; }
        // The kind of subscription the message answers.
        public Flow.SubscriptionType SubscriptionType { get; set; }
        public System.Collections.ObjectModel.ReadOnlyCollection<Field> Fields { get; set; } = new System.Collections.ObjectModel.ReadOnlyCollection<Field>(new Field[0]);
    }
    public class MifidService
    {
        public string Id { get; set; }
        public string ServiceId { get; set; }
        public string Description { get; set; }
    }

    // An instrument of the broker: its code and its market (group).
    public class InstrumentKey
    {
        public InstrumentKey(string code, string market)
        {
            Code = code;
            Market = market;
        }

        public string Code { get; }
        public string Market { get; }
    }

    public enum OrderSignType { Buy, Sell }

    public class OrderMessage
    {
        public ErrorLevelType ErrorLevel { get; set; }
        public string Message { get; set; }
        public string Data => Message;
    }

    public class Order
    {
        // A new order on an instrument, for an account (with its dossier) or a derivative account.
        public Order(InstrumentKey key, BondAccount account, Dossier dossier, MifidService mifid)
        {
            Key = key;
            InstrAccount = account;
            InstrDossier = dossier;
            InstrMifid = mifid;
        }

        public Order(InstrumentKey key, DerivateAccount account, MifidService mifid)
        {
            Key = key;
            DerAccount = account;
            InstrMifid = mifid;
        }

        // An order already on the server, named by its path.
        public Order(string orderPath)
        {
            OrderPath = orderPath;
        }

        public InstrumentKey Key { get; }
        public string OrderPath { get; }
        public BondAccount InstrAccount { get; }
        public Dossier InstrDossier { get; }
        public DerivateAccount DerAccount { get; }
        public MifidService InstrMifid { get; }
        public PhaseType Phase { get; set; }
        public PhaseType PhaseType { get => Phase; set => Phase = value; }
        public OrderSignType OrderSignType { get; set; }
        public double Quantity { get; set; }
        public double Price { get; set; }
        public double? StopPrice { get; set; }
        public string OrderCode { get; set; }
        public ErrorLevelType ErrorLevel { get; set; }
        public System.Collections.Generic.List<OrderMessage> Message { get; } = new System.Collections.Generic.List<OrderMessage>();
        private bool warningAccepted;

        public void SetQuantity(double quantity) => Quantity = quantity;

        public void SetPrice(double price) => Price = price;

        // Ready once it has no error and any warning is accepted.
        public bool IsOrderReadyToInsert => ErrorLevel != ErrorLevelType.Error && ErrorLevel != ErrorLevelType.ErrorError
            && (warningAccepted || (ErrorLevel != ErrorLevelType.Warning && ErrorLevel != ErrorLevelType.ErrorWarning));

        public bool IsOrderReadyToDelete => IsOrderReadyToInsert;

        public void AcceptWarningMessage() => warningAccepted = true;

        internal void AddMessage(ErrorLevelType level, string text)
        {
            Message.Add(new OrderMessage { ErrorLevel = level, Message = text });
            if (level > ErrorLevel)
                ErrorLevel = level;
        }
    }
    // Orders go to the broker's server through the logged-in session; without one the order
    // carries an error message and is not sent.
    public class OrderManager
    {
        public void PrepareInsertOrder(Order order)
        {
            CheckSession(order);
        }

        public void PrepareDeleteOrder(Order order)
        {
            CheckSession(order);
        }

        public void ExecuteDeleteOrder(Order order)
        {
            CheckSession(order);
        }

        public void ExecuteInsertOrder(Order order)
        {
            CheckSession(order);
        }

        private static void CheckSession(Order order)
        {
            if (!Session.LoggedIn)
                order.AddMessage(ErrorLevelType.ErrorError, "Session not logged in");
        }
    }
    public class OrdersFilter
    {
        public System.DateTime DateFrom { get; set; }
    }
    public enum PhaseType { Normal, NoAuction }
}

namespace XRemoting.Flow
{
    public class AdditionalSubscriptionParameters
    {
        public System.TimeSpan SeriesStartDailyRangeTime { get; set; }
        public System.TimeSpan SeriesEndDailyRangeTime { get; set; }
        public int MinutesFrame { get; set; }
        public System.DateTime SeriesStartDate { get; set; }
        public System.DateTime SeriesEndDate { get; set; }
        public XRemoting.Series.SeriesType SerieType { get; set; }
        public bool SeriesInterpolated { get; set; }
        public int MaxTradeExecutionsTicks { get; set; }
    }
    public class MessageQueue : System.IDisposable
    {
        public void Dispose() { }
    }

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
    [System.Flags]
    public enum SubscribeUpdateModes { OnceAndIterative = 1, SubscribeStateUpdate = 2, SubscribeInstrumentUpdate = 4, All = 7 }
    public class Subscription
    {
        // Ends this subscription at the session.
        public void Unsubscribe()
        {
            Session.UnSubscribe(this);
        }
    }
    public enum SubscriptionType { OrdersComplete, OrdersDone, Quote, Quotes, Book, Trades }
}

namespace XRemoting.Series
{
    public class Frame
    {
        public System.DateTime Datetimestamp { get; set; }
        public double Volume { get; set; }
    }
    // The frames of a series the server sends (ticks or candles).
    public class Serie : System.Collections.ObjectModel.Collection<Frame> { }

    // One trade of a tick series: its price.
    public class Tick : Frame
    {
        public double Price { get; set; }
    }

    public class Candle : Frame
    {
        public double Open { get; set; }
        public double Max { get; set; }
        public double Min { get; set; }
        public double Close { get; set; }
    }
    public enum SeriesType { Ticks, Minute, Day, Week, Month }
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

// Obfuscator proxies the feed class calls, written from their calls in the classes the calls name, each doing what
// its name and arguments say (the same-shaped proxies of this part's DataImport pieces and of 024/067 show the
// targets); where a proxy selects by its keys, the selector is (keyA XOR keyB) minus the base, as in the built
// proxies; other trailing char/int arguments are obfuscation and are ignored.
using DataFeed;
using XRemoting.Data;
using XRemoting.Flow;
using XRemoting.Series;

namespace AccountsDetails
{
    internal sealed partial class NamedEntry
    {
        // A frame of a series the server sent; one without a time stamp is no bar.
        internal static bool IsFrameValid<T0>(T0 frame, int keyA, int keyB) where T0 : Frame
        {
            return frame.Datetimestamp != default(System.DateTime);
        }
    }

    internal sealed partial class StrategyParametersForm
    {
        /// <summary>
        /// (keyA XOR keyB) minus 117: 0 suspends the layout (designer code), 1 shows the control (the symbol load's
        /// progress window); anything else lays it out again (a layout panel just shown, as DataImport's login panel).
        /// </summary>
        internal static void ActivateControl<T0>(T0 control, int keyA, int keyB) where T0 : System.Windows.Forms.Control
        {
            switch ((keyA ^ keyB) - 117)
            {
                case 0:
                    control.SuspendLayout();
                    break;
                case 1:
                    control.Show();
                    break;
                default:
                    control.PerformLayout();
                    break;
            }
        }
    }

    internal sealed partial class ProgressForm
    {
        // The login panel's SaveBirthday stores the password (the PIN setting) with the user name and the birthday.
        internal static void DeleteFile<T0>(T0 password, int keyA, int keyB) where T0 : class
        {
            beeSettings.Zenvirel.PIN = password as string;
        }

        // Open, high, low and close of a tick bar are all the tick's price.
        internal static double GetTickValue<T0>(T0 tick, int keyA, int keyB) where T0 : XRemoting.Series.Tick
        {
            return tick.Price;
        }

        internal static bool EditSingleOrder<T0, T1, T2>(T1 feed, T0 order, T2 newOrder, int keyA, int keyB) where T0 : SingleRealMarketOrder where T1 : IDataFeed where T2 : SingleRealMarketOrder
        {
            return SingleRealMarketOrder.EditOrder(feed, order, newOrder);
        }

        internal static OrderRequest GetOrderResult(CtlGenericEditOrder control, int keyA, int keyB)
        {
            return control.Result;
        }
    }

    internal sealed partial class SymbolSelectionControl
    {
        internal static void SetOrderSymbolSelection(OrderRequest order, SymbolSelection selection, int keyA, int keyB)
        {
            order.SymbolSelection = selection;
        }

        internal static SubscriptionType GetMessageSubscriptionType(Message message, int keyA, int keyB)
        {
            return message.SubscriptionType;
        }

        internal static OrderRequest GetEditOrderResult<T0>(T0 form, int keyA, int keyB) where T0 : FrmGenericEditOrder
        {
            return form.Result;
        }
    }

    internal sealed partial class BalanceGridControl
    {
        // The login panel's SaveBirthday stores the user name (with the password and the birthday).
        internal static void SetUserName<T0>(T0 userName, int keyA, int keyB) where T0 : class
        {
            beeSettings.Zenvirel.UserName = userName as string;
        }

        internal static object GetDerivateAccount2(BondAccount account, string id, int keyA, int keyB)
        {
            return account.GetDerivateAccount(id);
        }

        // The future block's market and id codes (OblaRel.Positions.cs), trimmed; both calls pass false.
        internal static string TrimText(string text, bool flag, int keyA, int keyB)
        {
            return text?.Trim();
        }
    }

    internal sealed partial class LoginPanel
    {

        internal static void EnsureSharedDataLoaded(int keyA, int keyB)
        {
            SymbolManagerConnector.Connection.ReadSharedDataIfNotAvailable();
        }
    }

    internal sealed partial class AccountTabsControl
    {
        /// <summary>
        /// (keyA XOR keyB) minus 118 chooses the first (0) or second (1) account-code character the server asked for.
        /// </summary>
        internal static void SetPasswordCharacters<T0>(T0 loginBag, char character, int keyA, int keyB) where T0 : LoginBag
        {
            switch ((keyA ^ keyB) - 118)
            {
                case 0:
                    loginBag.FirstCharacterOfPassword = character;
                    break;
                case 1:
                    loginBag.SecondCharacterOfPassword = character;
                    break;
            }
        }

        /// <summary>
        /// The feed's stored settings: (keyA XOR keyB) minus 66: 0 the day of the last anagraphy download (the import
        /// reads it as the quotes' date), 3 the user name (the login panel shows it); anything else no text.
        /// </summary>
        internal static string ResolveSettingText(int keyA, int keyB)
        {
            switch ((keyA ^ keyB) - 66)
            {
                case 0:
                    return beeSettings.Zenvirel.LastAnagraphyDownload;
                case 3:
                    return beeSettings.Zenvirel.UserName;
                default:
                    return string.Empty;
            }
        }

        internal static object FindDossier(BondAccount account, string dossierId, int keyA, int keyB)
        {
            return account.GetDossier(dossierId);
        }

        // The feed's order queue ends with its subscription.
        internal static void ResetQueue(MessageQueue queue, int keyA, int keyB)
        {
            queue.Dispose();
        }
    }
}

namespace OblaRel
{
    // The low-priority dispatcher the feed hands its order modifications to (OblaRel.OrderModification.cs): no file holds it; it
    // runs each call later on a pool thread.
    internal static class DispatchHandleProvider
    {
        internal static readonly LowPriorityDispatcher LowPriorityDispatchHandle = new LowPriorityDispatcher();

        internal sealed class LowPriorityDispatcher
        {
            internal void BeginInvoke(System.Delegate method, object[] args)
            {
                System.Threading.ThreadPool.QueueUserWorkItem(state => method.DynamicInvoke(args));
            }
        }
    }

    public partial class OblaRel
    {
        // RestartSubscription restarts a quote subscription, made as Subscribe makes it (OblaRel.Symbols.cs).
        private static SubscriptionType RestartSubscriptionType()
        {
            return SubscriptionType.Quote;
        }

        private static SubscribeUpdateModes GetSubscribeModes()
        {
            return SubscribeUpdateModes.All;
        }
    }

    internal sealed partial class frmMIFID2
    {
        internal static bool IsOrderPending<T0>(T0 order, int keyA, int keyB) where T0 : RealMarketOrder
        {
            return order.IsPending;
        }

        // An order can still be modified while it is pending.
        internal static bool IsModifiable<T0>(T0 order, int keyA, int keyB) where T0 : RealMarketOrder
        {
            return order.IsPending;
        }

        internal static string GetDossierId(Dossier dossier, int keyA, int keyB)
        {
            return dossier.IdDossier;
        }
    }
}

namespace OblaRel.Properties
{
    internal static partial class Resources
    {
        internal static int GetChartPeriodicity<T0>(T0 selection, int keyA, int keyB) where T0 : ChartSelection
        {
            return selection.GetPeriodicity();
        }

        internal static void SetProgressText<T0, T1>(T1 form, T0 text, int keyA, int keyB) where T0 : class where T1 : FrmSymbolsCreation
        {
            form.SetMessage(text as string);
        }

        internal static Serie GetSerie<T0, T1>(T0 key, T1 parameters, SubscribeUpdateModes updateMode, int keyA, int keyB) where T0 : InstrumentKey where T1 : AdditionalSubscriptionParameters
        {
            return XRemoting.Session.GetSerie(key, parameters, updateMode);
        }

        internal static void SetOffers<T0>(T0 item, int offers, int keyA, int keyB) where T0 : MarketDepthItem
        {
            item.Offers = offers;
        }
    }
}

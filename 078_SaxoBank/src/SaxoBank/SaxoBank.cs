/*
 * Logs in to a broker data feed, renews its access token, logs out and lists the loaded accounts.
 * Login checks a permission, authenticates through the connection manager and builds a
 * bearer-token REST client with five content handlers. It then runs four loader steps in order,
 * and on success loads the instrument cache and schedules a token refresh one minute before
 * expiry. RestoreSession and InjectAuthorizationCode pass a renewed token to both the REST client
 * and the streaming connection. LogOut waits up to 30 seconds for an open trade form to close,
 * saves the instrument cache and then tears down connections.
 */
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using System.Data.SQLite;
using renlaVel;
using calneVo;
using RestSharp;
using RestSharp.Authenticators;
using RestSharp.Deserializers;
using Newtonsoft.Json;
using zalneBex;
using App.Streaming;

namespace SaxoBank
{
    public partial class SaxoBank : IDataFeed
    {
        /// <summary>
        /// Login is refused when the permission check below reports that the user holds this value.
        /// </summary>
        private const UserPermissions RestrictedPermission = (UserPermissions)86;

        public bool Login(LoginControl ctl)
        {
            LoginPanel loginControl;
            bool result = false;

            var loader = new AccountLoader();
            loader.Feed = this;

            // This check comes before any network call, so a blocked user sees an error dialog and
            // nothing is authenticated.
            if (BalanceDetailsControl.HasUserPermission(RestrictedPermission, 632, 617))
            {
                string message = Resources.SaxoBank.LocalizedText45();
                zalneBex.Logger.DFSaxo.Info(message);
                beeUI.beeDialogs.ShowTaskError(Resources.SaxoBank.LocalizedText43(), message, true, null);
                return false;
            }

            Logger.DFSaxo.Debug(ComboBoxHelper.DecodeString(null, 8, 1590166020));

            // With no connection manager, or a control that is not a LoginPanel, login fails
            // quietly and shows no dialog.
            if (connectionManager == null)
            {
                return false;
            }

            loginControl = ctl as LoginPanel;
            if (loginControl == null)
            {
                return false;
            }

            ConnectionHolder.IsReady = loginControl.GetRememberMe();
            // Cleared so that a message left by an earlier attempt is not shown for this one; the
            // loader steps may set it again.
            loader.ErrorMessage = string.Empty;

            var steps = new List<Func<bool>>
            {
                loader.LoadClientDetails,
                loader.LoadUserDetails,
                loader.LoadAccountDetails,
                loader.SubscribeEvents
            };

            try
            {
                // On failure the connection manager output is logged and login returns before
                // restClient is replaced, so restClient keeps any earlier value.
                if (!connectionManager.Authenticate(loginControl.ValidateLoginOnUi()))
                {
                    Logger.DFSaxo.Info(AppHelpers.ResolveText(null, 595813363, 6, null) + connectionManager.GetOutput());
                    return false;
                }

                // The client is stored in restClient before its handlers are added, and it carries
                // the access token read at this moment.
                var client = new RestClient(GetConnectionInfo().GetBaseUrl());
                client.Authenticator = new OAuth2AuthorizationRequestHeaderAuthenticator(GetConnectionInfo().GetAccessToken(), "Bearer");
                client.Pipelined = true;
                restClient = client;

                // Each handler ties a response content type to a deserializer, so responses of
                // that type are parsed by it.
                restClient.AddHandler(AccountSelector.DecodeString(17, 17, 985544077, 4), DelegateCache.Instance.BuildDeserializerOne);
                restClient.AddHandler(AppHelpers.ResolveText(null, 595812447, 4, null), DelegateCache.Instance.BuildDeserializerTwo);
                restClient.AddHandler(AccountSelector.DecodeString(19, 15, 985544094, 2), DelegateCache.Instance.BuildDeserializerThree);
                restClient.AddHandler(AppHelpers.ResolveText(null, 595812432, 7, null), DelegateCache.Instance.BuildDeserializerFour);
                restClient.AddHandler(AccountSelector.DecodeString(10, 15, 985544106, 4), DelegateCache.Instance.BuildDeserializerFive);

                bool success = true;
                // Because of &=, a step that returns false marks failure but later steps still
                // run; a step that throws is logged and ends the loop. Example: if LoadUserDetails
                // returns false, LoadAccountDetails and SubscribeEvents still run, yet success
                // stays false.
                foreach (var step in steps)
                {
                    try
                    {
                        success &= step();
                    }
                    catch (Exception ex)
                    {
                        Logger.DFSaxo.Error(ex);
                        success = false;
                        break;
                    }
                }

                if (success)
                {
                    // When the cache file yields null, an empty cache is used, so Subscriptions is
                    // set after a successful login.
                    Subscriptions = InstrumentCache.LoadFromFile(InstrumentCache.CachePath());
                    if (Subscriptions == null)
                    {
                        Subscriptions = new InstrumentCache();
                    }

                    // Delay in ms is (expiresIn - 60) * 1000. For example, an expiresIn of 1200
                    // gives 1,140,000 ms, so the refresh runs one minute before the token expires.
                    DelayedActions.AddAction((int)((GetConnectionInfo().GetExpiresIn() - 60L) * 1000L), loader.RefreshAccessToken);
                    Logger.DFSaxo.Info(AppHelpers.ResolveLabel(199653611, null, 4));
                    // Changed listeners are told only after a fully successful login.
                    ConnectionHolder.Changed?.Invoke(this, EventArgs.Empty);
                }
                else
                {
                    zalneBex.Logger.DFSaxo.Info(StreamingClient.DecodeString(null, typeof(GetFuturesChainResponse), 377742105, 5));
                    // A dialog appears only when a step left an error message; otherwise the
                    // failure is only logged.
                    if (!string.IsNullOrEmpty(loader.ErrorMessage))
                    {
                        beeUI.beeDialogs.ShowTaskError(Resources.SaxoBank.LocalizedText43(), string.Format(Resources.SaxoBank.LocalizedText31(), loader.ErrorMessage), true, null);
                    }
                }

                result = success;
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown in the success branch after the steps ran,
                // makes Login return false.
                zalneBex.Logger.DFSaxo.Error(ex);

                result = false;
            }

            return result;
        }

        public void LogOut()
        {
            var form = TradeMessageForm.GetInstance();
            if (form != null)
            {
                // The form's refreshed callback sets ReadyFlag; the loop polls that flag with a
                // pause between checks and gives up after 30,000 ms by Environment.TickCount.
                var state = new LogOutState();
                state.ReadyFlag = new ThreadSafeBool(false);
                form.AddRefreshed(state.SetReadyFlag);
                form.CloseForm();
                int tickCount = Environment.TickCount;
                while (!GridPanelConfigurator.GetThreadSafeValue<ThreadSafeBool>(state.ReadyFlag, 897, '\u03A1'))
                {
                    if (Environment.TickCount - tickCount > 30000)
                        break;
                    CodeMarkerAttribute.Pause(50, 254, '\u00EB');
                }
            }

            // The cache is saved before the connections are closed.
            Subscriptions.SaveToFile(InstrumentCache.CachePath());

            if (connection != null)
            {
                connection.Dispose();
                // Nulling the connection makes later TryAuthenticate calls through ?. do nothing
                // until a new connection exists.
                connection = null;
            }

            CloseConnection();
            InstrumentCache2.CloseConnection();

            // The logout handler is raised last, after all teardown.
            logOutHandler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Always reports success and does no work.
        /// </summary>
        public bool Reconnect()
        {
            return true;
        }

        public bool ValidateLoginParameters(LoginControl ctl)
        {
            // A control that is not a LoginPanel fails validation.
            if (!(ctl is LoginPanel login))
                return false;

            return StreamingClient.ValidateLogin<LoginControl>(login, 565, '\u0278');
        }

        /// <summary>
        /// Returns at once when IsSubscribed is set, which InjectAuthorizationCode does. A failed
        /// token exchange logs out and shows an error. Otherwise the new token goes to the REST
        /// client and streaming connection, and ReloadCache is scheduled one minute before expiry.
        /// Exceptions are logged, not rethrown.
        /// </summary>
        private void RestoreSession()
        {
            try
            {
                if (ConnectionHolder.IsSubscribed)
                    return;

                Logger.DFSaxo.Debug(AppHelpers.ResolveText(null, 595813149, 8, null));

                if (connectionManager == null)
                    return;

                if (connectionManager.ExchangeCodeForToken() == false)
                {
                    LogOut();
                    beeUI.beeDialogs.ShowTaskError(Resources.SaxoBank.LocalizedText43(), Resources.SaxoBank.LocalizedText44(), true, null);
                    return;
                }

                if (restClient != null)
                    restClient.Authenticator = new OAuth2AuthorizationRequestHeaderAuthenticator(GetConnectionInfo().GetAccessToken(), "Bearer");

                connection?.TryAuthenticate();

                DelayedActions.AddAction((int)((GetConnectionInfo().GetExpiresIn() - 60L) * 1000L), ReloadCache);
            }
            catch (Exception ex)
            {
                Logger.DFSaxo.Error(ex);
            }
        }

        #region Login
        public void InjectAuthorizationCode()
        {
            using (var dlg = new SymbolSearchForm())
            {
                var dialogResult = dlg.ShowDialog();
                if (dialogResult != DialogResult.OK)
                    return;

                // The caption text of the dialog, taken only after OK, is stored as the
                // authorization code before the token is read again.
                GetConnectionInfo().SetAuthorizationCode(dlg.GetCaption());

                if (restClient != null)
                {
                    restClient.Authenticator = new OAuth2AuthorizationRequestHeaderAuthenticator(GetConnectionInfo().GetAccessToken(), "Bearer");
                }

                connection?.TryAuthenticate();

                // Setting this flag makes later RestoreSession calls return early.
                ConnectionHolder.IsSubscribed = true;
            }
        }
        #endregion

        public AccountsDetailsControl GetAccountDetailsControl()
        {
            // The control shares the live restClient and the loaded details; restClient stays null
            // until a login has got past authentication.
            var opts = new ControlFinder
            {
                Accounts = accounts
                ,
                ClientDetails = clientDetails
                ,
                UserDetails = UserDetails
            };

            return new AccountTabsControl(restClient, opts);

        }

        public List<string> GetAccounts(string deposit)
        {
            // Labels of the accounts that pass HasAccount, sorted in place afterwards.
            var result = accounts
                .Where(DelegateCache.Instance.HasAccount)
                .Select(DelegateCache.Instance.GetAccountLabel).ToList();

            if (result is List<string> list)
                list.Sort();

            return result;

        }

        public string GetAccountString(BrokerOrderParameters parameters)
        {
            // A null parameter set yields an empty string instead of a formatted one.
            if (parameters == null)
            {
                return String.Empty;
            }

            return string.Format(AccountSelector.DecodeString(9, 27, 985545702, 5), ShortDataFeedName, parameters.Name);
        }

        public List<string> GetAllAccountStrings()
        {
            var result = new List<string>();

            // Accounts are filtered, ordered by name and mapped to broker order parameters, and
            // null parameters are skipped.
            foreach (var parameters in accounts
                .Where(DelegateCache.Instance.IsAccountPresent)
                .OrderBy(DelegateCache.Instance.GetAccountName).Select(a => a.GetBrokerOrderParameters()))
            {
                if (parameters == null)
                {
                    continue;
                }

                result.Add(GetAccountString(parameters));
            }

            // This final sort orders the formatted strings, replacing the name order used above.
            result.Sort();
            return result;
        }

    }
}

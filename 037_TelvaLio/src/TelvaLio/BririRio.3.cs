/*
 * Signs the feed in through a separately installed streaming client. The login control supplies
 * the realm and language. If the client is missing or too old, the user is offered an installer
 * download, and the lookup is repeated after it runs. The client is then run with those values,
 * and it writes a pipe-separated parameters file. Its fields become the session state and the
 * request headers. A delayed callback is scheduled, accounts are fetched and the hub connection
 * decides the result.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using renlaVel;
using beeHistoricalData;
using zalneBex;
using beeSettings;
using beeUI;
using DataFeed;
using Newtonsoft.Json;
using Microsoft.AspNetCore.SignalR.Client;
using beeBaseItems.Arguments;
using System.Net.Http;
using renlaVel.Objects;
using TelvaLio.Resources;

namespace TelvaLio
{
	public partial class BririRio : IDataFeed
	{
        /////////////////////////////////////////////////////////////////////////////////

        #region Login() methods
        
        public bool Login(LoginControl ctl)
        {
            // An existing connection short-circuits the whole sequence, so nothing is installed,
            // launched or reset.
            if (IsConnected())
                return true;

            string realm = string.Empty;
            string Language = string.Empty;


            try
            {

                // Only a CtlLogin carries the realm and language; any other LoginControl fails
                // before any global setting is touched.
                if (!(ctl is CtlLogin))
                {
                    Logger.DFRalvezo.Error("BririRio: Wrong LoginControl");
                    return false;
                }

                realm = ((CtlLogin)ctl).Realm;
                Language = (ctl as CtlLogin).Language;
                if (string.IsNullOrEmpty(realm))
                {
                    Logger.DFRalvezo.Error("BririRio: Login realm invalid");
                    return false;
                }


                // These two values come from static members of CtlLogin, not from the passed
                // instance; the process-wide protocol is then set to SystemDefault rather than to
                // the stored value.
                connectionActive = CtlLogin.AfterHoursDisabled;
                securityProtocol = (SecurityProtocolType)CtlLogin.ConnectionSecType;

                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
            }
            catch (Exception ex)
            {
                Logger.DFRalvezo.Error(ex);
                return false;
            }


            /////////////////////////////////////////////////////////////////////////

            bool InstallationFailed()
            {
                Logger.DFRalvezo.Error(DialogHelpers.GetResourceText20());
                beeDialogs.ShowTaskError(DialogHelpers.GetResourceText21(), DialogHelpers.GetResourceText20(), true, null);
                return false;
            }

            Logger.DFRalvezo.Info("BririRio: Checking the streaming client installation");

            var clientId = FindInstallPath();
            var clientToken = ReadRegistryValue();

            // The version check is a culture-aware string comparison, not a numeric one, so "98"
            // sorts before "99" and counts as outdated, while "99" passes. The second value must
            // name an existing file, because it is later launched as the client executable.
            if (string.IsNullOrEmpty(clientId)
                || string.Compare("99", clientId) > 0
                || string.IsNullOrEmpty(clientToken)
                || !File.Exists(clientToken))
            {
                Logger.DFRalvezo.Info("BririRio: The streaming client is missing or outdated");

                var res = beeDialogs.ShowMessage(DialogHelpers.GetResourceText24(), DialogHelpers.GetResourceText22(),
                    new string[] { DialogHelpers.GetResourceText25(), DialogHelpers.GetResourceText23() },
                    null, string.Empty, string.Empty, false, string.Empty, 90, 58);
                // Any dialog result other than 100 is treated as the user declining the
                // installation.
                if (res != 100)
                {
                    Logger.DFRalvezo.Error("BririRio: Aborted");
                    return false;
                }

                var saveFile = Path.Combine(Path.GetTempPath(), "PlugInWebServices.exe");

                using (var fs = new frmDownloadFile("Preparing files for BralaTix ...", saveFile, false))
                {
                    fs.ShowDialog();
                }

                // Each installer stage (downloaded file, started process, zero exit code) must
                // succeed, or login fails with the installation error.
                if (!File.Exists(saveFile))
                    return InstallationFailed();

                var installer = Process.Start(saveFile);
                if (installer == null)
                    return InstallationFailed();

                installer.WaitForExit();
                if (installer.ExitCode != 0)
                    return InstallationFailed();

                if (File.Exists(saveFile))
                    File.Delete(saveFile);

                // Both values are looked up again because only a fresh lookup shows whether the
                // installer produced a usable client.
                clientId = FindInstallPath();
                clientToken = ReadRegistryValue();

                if (string.IsNullOrEmpty(clientId)
                    || string.Compare("99", clientId) > 0
                    || string.IsNullOrEmpty(clientToken)
                    || !File.Exists(clientToken))
                {
                    return InstallationFailed();
                }

                Logger.DFRalvezo.InfoFormat("BririRio: {0} {1}", DialogHelpers.GetResourceText26(), clientId);
                beeDialogs.ShowTaskInfo(DialogHelpers.GetResourceText27(), DialogHelpers.GetResourceText26(), true, null);
            }
            else
            {
                Logger.DFRalvezo.InfoFormat("BririRio: {0} {1}", DialogHelpers.GetResourceText26(), clientId);
            }

            var params_String = string.Empty;
            var parametersFilename = Path.GetTempFileName();

            try
            {
                // GetTempFileName creates an empty file, so it is deleted first; afterwards the
                // file's existence means the client itself wrote it.
                if (File.Exists(parametersFilename))
                    File.Delete(parametersFilename);

                var p = new Process();
                p.StartInfo.FileName = clientToken;
                // The client receives the application id, the output path, the realm and the
                // language; the last three are quoted so spaces survive.
                p.StartInfo.Arguments = $"{applicationId} \"{parametersFilename}\" \"{realm}\" \"{Language}\"";
                p.StartInfo.WorkingDirectory = Path.GetDirectoryName(clientToken);

                p.Start();
                p.WaitForExit();

                // A 100 ms pause separates the client's exit from the check for its output file.
                Thread.Sleep(100);

                if (p.ExitCode != 0 || !File.Exists(parametersFilename))
                {
                    Logger.DFRalvezo.Error($"BririRio: Streaming client ended with code {p.ExitCode}, parameters file {parametersFilename} {(File.Exists(parametersFilename) ? "found" : "not found")}");
                    return false;
                }

                uiResources.Key = realm;
                params_String = File.ReadAllText(parametersFilename);
            }
            catch (Exception ex)
            {
                // A failure here is only logged: params_String stays empty, the split yields zero
                // tokens, and the length check below returns false.
                zalneBex.Logger.DFRalvezo.Error(ex);
            }
            finally
            {
                // The file holds the token and secret, so it is removed whether or not reading
                // succeeded.
                if (File.Exists(parametersFilename))
                    File.Delete(parametersFilename);
            }


            var tokens = params_String.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            if (tokens is string[])
            {

            }
            else
            {
                Logger.DFRalvezo.Error("BririRio: File wrongly written!");
                return false;
            }
            if ((tokens as string[]).Length < 1)
            {
                Logger.DFRalvezo.Error("BririRio: File wrongly written!!");
                return false;
            }

            // Status comes first. On failure the third field, if present, is shown to the user as
            // the error text.
            if ((tokens)[0] != "OK")
            {
                if ((tokens as string[]).Length > 2)
                    beeUI.beeDialogs.ShowTaskError(DialogHelpers.GetResourceText19(), (tokens as string[])[2], true, null);
                return false;
            }

            // At least six fields are required: status, host, account, access token, secret and
            // attempts.
            if ((tokens as string[]).Length <= 5)
            {
                Logger.DFRalvezo.Error("BririRio: File wrongly written!");
                return false;
            }

            this.connectionInfo = new SessionState()
            {
                AccessToken = (tokens)[3],
                Account = (tokens)[2],
                Secret = (tokens)[4],
                Host = (tokens as string[])[1]
            };

            // If the attempts field is not an integer, the count falls back to 600.
            if (!int.TryParse((tokens as string[])[5], out connectionInfo.Attempts))
            {
                connectionInfo.Attempts = 600;
            }

            // The clear and both additions happen inside one lock on syncRoot, so code taking the
            // same lock never sees a half-built header set.
            lock (syncRoot)
            {
                requestHeaders.Clear();
                var messageCollector = string.Concat("application=", connectionInfo.AccessToken);

                requestHeaders.AddOrUpdate(MessageTypeClientQuotations, clientQuotationsCollector, (k, v) => clientQuotationsCollector);

                requestHeaders.AddOrUpdate(MessageTypeClientTicker, messageCollector, (k, v) => messageCollector);
            }


            // The callback fires 60 seconds before Attempts seconds have elapsed; for example,
            // with 600 it fires after (600 − 60) × 1000 = 540000 ms. An attempts value under 60
            // gives a negative delay.
            DelayedActions.AddAction((connectionInfo.Attempts - 60) * 1000, uiResources.Callback);
            Task.Delay(250).Wait();
            // The connection's outcome is the method's result, and listeners are notified only
            // when ConnectHub succeeds.
            GetAccounts(string.Empty);
            
            var o = ConnectHub();
            if (o)
                uiResources.ValueChangedHandler?.Invoke(this, EventArgs.Empty);

            return o;
        }



        #endregion
    }
}

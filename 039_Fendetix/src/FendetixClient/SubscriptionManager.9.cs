/*
 * Runs a two-step sign-in. TryReceiveAuthorization starts an HttpListener on a free local port and
 * passes an authorize URL to InstrumentMapper.StartProcess. It waits up to 60 seconds for a
 * request on that port, answers it with a fixed page, checks the returned state and stores the
 * code in connection.AuthorizationCode. TryRequestToken must run afterwards with the same
 * redirectUri: it posts that code in a signed JSON request and hands the reply to
 * ParseLoginResponse. Both methods choose their keys from the useAlternateKeys flag, and the
 * ListenerHost instance is the state shared by the calling thread, the capture thread and the UI
 * callbacks.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using Fendetix;
using RestSharp;
using RestSharp.Deserializers;


#nullable disable
namespace FendetixClient;

internal sealed partial class SubscriptionManager
{
    /// <summary>Waits for authorization response.</summary>
    /// <param name="listener">HTTP server.</param>
    /// <param name="error">Response error.</param>
    /// <param name="redirectUri">Redirect URI used for authentication.</param>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool TryReceiveAuthorization(bool useAlternateKeys, HttpListener listener, out FendetixError error, out string redirectUri, out bool listenerFailed)
    {
        // The host bundles the listener, cancellation source, timer and context holder, so the
        // background thread and the UI callbacks started below all work on the same objects.
        ListenerHost host = new ListenerHost();
        host.Listener = listener;
        error = null;
        redirectUri = string.Empty;
        listenerFailed = false;
        // A null listener fails with code 5 before any port, thread or browser step is set up;
        // listenerFailed stays false here.
        if (host.Listener == null)
        {
            error = new FendetixError
            {
                Code = 5L,
                Message = OrderAmountCalculator.DecodeString(3L, null, 5, 351901760)
            };
            return false;
        }

        // The random state (length argument 32) must come back unchanged in the callback query, or
        // the state check further down fails with code 9.
        string state = GenerateRandomString(32u);
        string scope = useAlternateKeys
            ? OrderAmountCalculator.DecodeString(3L, null, 2, 351901855)
            : OrderAmountCalculator.DecodeString(3L, null, 7, 351901861);
        UriBuilder uriBuilder = new UriBuilder(HashProvider.DecodeString(1108905883, 15, 3));
        // The port from FindAvailablePort overrides the base URI's port, and the resulting string
        // serves as both the listener prefix and the redirect URI returned to the caller.
        uriBuilder.Port = FindAvailablePort();
        redirectUri = uriBuilder.ToString();
        TradingSymbolSelection2.AddPrefix(host.Listener.Prefixes, redirectUri, 8, 22);
        try
        {
            host.Listener.Start();
        }
        catch (Exception)
        {
            // listenerFailed is set only on this path, so a caller can tell a listener that could
            // not start (code 11) from the other failures.
            listenerFailed = true;
            error = new FendetixError
            {
                Code = 11L,
                Message = AssemblyAccess.DecodeString(15394637, 13, 5, 7)
            };
            return false;
        }

        string clientId = useAlternateKeys ? ApiKey2 : ClientIdValue;
        string responseParameter = ControlHelperB.LookupString(typeof(ResourceKeysB), 243690398, 19, 3);
        string authorizeUrl = string.Format(
            AssemblyAccess.LookupString(typeof(CharBuffers.Marker), 2, 3, 832775181),
            ControlHelperB.JoinText(scope, InstrumentBuilder.LookupString(2, 787916061, 9, typeof(AssemblyAccess)), 598, 577),
            clientId,
            LogHelper.EncodeUrl(redirectUri, 570, 628),
            state,
            responseParameter);
        // Host callbacks can use this source to end the wait loop early; it is cancelled and
        // disposed once the loop exits.
        host.CancelSource = new CancellationTokenSource();
        host.Timer = null;
        Form mainForm = JsonRestSerializer.GetMainForm('̟', '͓') as Form;
        if (mainForm != null)
        {
            LogHelper.InvokeOnControl(mainForm, new MethodInvoker(host.ActivateView), 249, 221);
        }
        // The holder starts at null; the wait loop treats a non-null value as the callback having
        // arrived.
        host.ContextHolder = new ThreadSafeObject<HttpListenerContext>(null);
        Thread listenerThread = new Thread(host.CaptureContext);
        listenerThread.Start();
        InstrumentMapper.StartProcess(authorizeUrl, 'y', 21);

        // The elapsed-time subtraction stays correct even if TickCount wraps, because int
        // arithmetic is unchecked by default; 60000 ms gives a 60-second limit.
        int startTime = Environment.TickCount;
        while (host.ContextHolder.Value == null)
        {
            if (Environment.TickCount - startTime > 60000)
            {
                listenerThread.Abort();
                break;
            }
            if (host.CancelSource.IsCancellationRequested)
            {
                if (listenerThread.IsAlive)
                {
                    listenerThread.Abort();
                }
                break;
            }
            // If the capture thread ended without storing a context, waiting further cannot
            // succeed, so the loop stops instead of running to the timeout.
            if (!listenerThread.IsAlive)
            {
                break;
            }
            // Polls every 50 ms, about 1200 checks before the timeout.
            Thread.Sleep(50);
        }

        if (mainForm != null && host.Timer != null)
        {
            LogHelper.InvokeOnControl(mainForm, new MethodInvoker(host.ShowForm), 901, 929);
        }
        // Nulling the field after disposal keeps later code from touching a disposed source.
        if (host.CancelSource != null)
        {
            AssemblyResolveHandler.CancelAndDispose(host.CancelSource, 983, 'Ν');
            host.CancelSource = null;
        }
        // Timeout, cancellation and an ended capture thread all arrive here alike and report code
        // 6 after stopping the listener.
        if (host.ContextHolder.Value == null)
        {
            error = new FendetixError
            {
                Code = 6L,
                Message = AssemblyAccess.DecodeString(15394637, 8, 11, 7)
            };
            host.Listener.Stop();
            return false;
        }

        Form activeForm = InstrumentMapper.GetActiveForm('́', 770);
        if (activeForm != null)
        {
            LogHelper.FocusControl(activeForm, 986, 965);
        }
        OrderAmountCalculator.ProcessEvents('ϐ', 994);
        HttpListenerResponse response = host.ContextHolder.Value.Response;
        // The page is written and the stream closed before the query is examined, so the browser
        // gets the same reply whether or not validation passes.
        byte[] page = AssemblyResolveHandler.EncodeText(LogHelper.GetEncoding(818, '̫'), Fendetix.Properties.Resources.DecodeText(6, null, 356906741), 415, 'ǩ');
        response.ContentLength64 = page.Length;
        Stream output = response.OutputStream;
        output.Write(page, 0, page.Length);
        TradingSymbolSelection2.FlushAndClose(output, 'I', 63);
        TradingSymbolSelection2.FlushAndClose(output, 'ˆ', 689);

        OrderAmountCalculator.ProcessEvents('ƥ', 407);
        NameValueCollection query = host.ContextHolder.Value.Request.QueryString;
        // The presence of this parameter counts as a refusal and yields code 7, with the message
        // read from the query.
        if (AssemblyResolveHandler.ReadCollectionValue(query, Fendetix.Properties.Resources.DecodeName(20, 5, 1312692018), 638, 622) != null)
        {
            error = new FendetixError
            {
                Code = 7L,
                Message = query.Get(Fendetix.Properties.Resources.DecodeName(30, 5, 1312692018))
            };
            return false;
        }
        // Both of these parameters must be present; if either is missing, the result is code 8.
        if (query.Get(Fendetix.Properties.Resources.DecodeText(4, null, 356905243)) == null
            || query.Get(AssemblyAccess.DecodeString(15394492, 10, 12, 6)) == null)
        {
            error = new FendetixError
            {
                Code = 8L,
                Message = InstrumentBuilder.LookupString(1, 787916066, 2, typeof(CtlOptionDOM.RowInfo))
            };
            return false;
        }

        string code = query.Get(Fendetix.Properties.Resources.DecodeText(7, null, 356905240));
        string returnedState = query.Get(AssemblyAccess.DecodeString(15394495, 3, 5, 5));
        // string != compares ordinally, so any difference, including a missing state (null),
        // yields code 9 with the returned value formatted into the message.
        if (returnedState != state)
        {
            error = new FendetixError
            {
                Code = 9L,
                Message = string.Format(AssemblyAccess.DecodeString(15394434, 0, 7, 0), returnedState)
            };
            return false;
        }

        // TryRequestToken sends this stored code, so it only has something valid after this method
        // returns true.
        connection.AuthorizationCode = code;
        return true;
    }

    /// <summary>
    /// Exchanges the code stored by TryReceiveAuthorization for a login result by POSTing a signed
    /// JSON body; redirectUri must be the one that method returned, and useAlternateKeys selects
    /// the matching client id and secret.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool TryRequestToken(bool useAlternateKeys, string redirectUri, out FendetixError error)
    {
        error = null;
        string baseUrl = useAlternateKeys
            ? OrderAmountCalculator.DecodeString(0L, redirectUri, 7, 351901850)
            : OrderAmountCalculator.DecodeString(6L, null, 6, 351901860);
        string body = JsonRestSerializer.SerializeToJson<object>(new AuthLoginRequest
        {
            Parameters =
            {
                Code = connection.AuthorizationCode,
                GrantType = Fendetix.Properties.Resources.DecodeName(18, 7, 1312692024),
                RedirectURI = redirectUri
            },
            MessageID = null
        }, 802, 857);
        // The timestamp and nonce are computed once and used both in the signature and in the
        // header string, so the two stay consistent.
        ulong timestamp = ToUnixTimestamp(InstrumentBuilder.UtcNowOrDefault(575, 534));
        string nonce = GenerateRandomString(32u);
        string clientId = useAlternateKeys ? ApiKey2 : ClientIdValue;
        string clientSecret = useAlternateKeys ? AltChannelName : RedirectPathValue;
        // The signature covers the body built above and uses the client secret picked by the same
        // flag as the client id.
        string signature = BuildSignatureWithNonce(
            AssemblyAccess.ResolveString(487253961, 12, 3, typeof(ByteBlock)),
            Fendetix.Properties.Resources.DecodeName(17, 2, 1312691920),
            clientSecret,
            timestamp,
            nonce,
            body,
            out string signedNonce);
        // The format arguments fill placeholders 0 to 3 in the order clientId, timestamp,
        // signature, nonce.
        string authorization = string.Format(InstrumentMapper.DecodeString(null, redirectUri, 1197920152, 1), clientId, timestamp, signature, nonce);

        RestClient client = new RestClient(baseUrl);
        AssemblyResolveHandler.SetPipelined(client, true, 827, '̖');
        // RestSharp's AddHandler maps a content type to a deserializer factory; five content types
        // are registered here.
        client.AddHandler(HashProvider.DecodeString(1108905319, 19, 0), new Func<IDeserializer>(DeserializerFactories.Instance.CreateDeserializer1));
        client.AddHandler(InstrumentBuilder.LookupString(6, 787915969, 9, typeof(ConstantsHolderA)), new Func<IDeserializer>(DeserializerFactories.Instance.CreateDeserializer2));
        client.AddHandler(AssemblyAccess.LookupString(typeof(ByteBlock), 0, 3, 832775387), new Func<IDeserializer>(DeserializerFactories.Instance.CreateDeserializer3));
        client.AddHandler(InstrumentBuilder.LookupString(4, 787915991, 3, typeof(TradesSubscriptionData)), new Func<IDeserializer>(DeserializerFactories.Instance.CreateDeserializer4));
        client.AddHandler(AssemblyAccess.LookupString(typeof(EmptyHolder), 4, 5, 832775329), new Func<IDeserializer>(DeserializerFactories.Instance.CreateDeserializer5));
        RestRequest request = new RestRequest(Fendetix.Properties.Resources.DecodeName(27, 0, 1312691922), Method.POST);
        HashProvider.AddRequestBody(request, body, 792, 'ʹ');
        request.AddHeader(ControlHelperB.LookupString(typeof(CharBuffers.Marker), 243690454, 12, 4), authorization);
        request.RequestFormat = DataFormat.Json;
        // Execute is synchronous and blocks the caller; any response, including failures, goes to
        // ParseLoginResponse, which sets both error and the return value.
        IRestResponse response = client.Execute(request);
        return ParseLoginResponse(useAlternateKeys, response, out error);
    }
}

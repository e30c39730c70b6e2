// The rest of AuthFlow (its first piece is App/SymbolSelection/LoopbackAuthenticator.cs): the
// connection details the feed reads from it and the obfuscator helpers its callers name, written
// from those callers. The environment's endpoints are encoded and not in the source, so the REST
// base address comes from the program's .config appSettings (SaxoBank.BaseUrl), else this machine.
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;

namespace App.Streaming
{
    internal sealed partial class AuthFlow
    {
        internal static string BaseUrl = ConfigurationManager.AppSettings["SaxoBank.BaseUrl"] ?? "http://127.0.0.1:8181/openapi";

        public string GetBaseUrl()
        {
            return BaseUrl;
        }

        public string GetAccessToken()
        {
            return _saxo.Ticker;
        }

        public long GetExpiresIn()
        {
            return _saxo.RecordId;
        }

        public bool SetAuthorizationCode(string code)
        {
            return GetAccessTokenAuthorizationCode(code, _saxo.Note, _saxo.Exchange);
        }

        internal static bool CheckPermission(int keyA = 0, int keyB = 0)
        {
            return beeSettings.brameDor.PaperTradingOnly;
        }

        internal static void EnsureCreated<T0>(T0 control, char keyA, int keyB) where T0 : Control
        {
            control.CreateControl();
        }

        internal static double GetFilledQuantity<T0>(T0 order, int keyA, int keyB) where T0 : RealMarketOrder
        {
            return order.FilledQuantity;
        }

        internal static Color PickColor(char keyA, char keyB)
        {
            return Color.White;
        }
    }

    /// <summary>The environment's OAuth endpoints and the tokens the last login obtained.</summary>
    internal sealed class SymbolSearchModel
    {
        public string Code;
        public string Name;
        public string Board;
        public string Label;
        public string Exchange;
        public string Category;
        public string Currency;
        public string Alias;
        public string Note;
        public string Sector;
        public string Ticker;
        public string Market;
        public long RecordId;
    }
}

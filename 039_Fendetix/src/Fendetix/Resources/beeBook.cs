using App.Trading;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
namespace Fendetix.Resources
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class beeBook
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager Manager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Fendetix.Resources.beeBook", typeof(beeBook).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string GetQuotesText()
        {
            return Manager.GetString(ControlHelper.DecodeText(4, 'ú', 544009624), resourceCulture);
        }

        internal static string GetTextForIndexes()
        {
            return Manager.GetString(StringResolver.DecodeString(null, null, 1434606552, 8), resourceCulture);
        }

        internal static string GetTextB()
        {
            return Manager.GetString(StringResolver.DecodeString(null, null, 1434606544, 5), resourceCulture);
        }

        internal static string GetTextC()
        {
            return Manager.GetString(PortfolioBook.LookupString(null, 2116114117, 7, null), resourceCulture);
        }

        internal static string GetTextD()
        {
            return Manager.GetString(LoginPanel.DecodeResourceString(285622791, typeof(AccountsTabsControl.SelectAccountContext), 1), resourceCulture);
        }

        internal static string GetQuoteSubscriptionParamsText()
        {
            return Manager.GetString(ChartOrderPanel.ResolveCachedText(7, 466073400, 6, typeof(QuoteSubscriptionParams)), resourceCulture);
        }

        internal static string GetTextE()
        {
            return Manager.GetString(ControlHelper.DecodeString(0, 8, null, 706866148), resourceCulture);
        }

        internal static string GetTextF()
        {
            return Manager.GetString(LoginPanel.DecodeResourceStringWithForm(788259601, null, null, 0), resourceCulture);
        }

        internal static string GetTextG()
        {
            return Manager.GetString(ControlHelper.DecodeText(7, '¦', 544009616), resourceCulture);
        }

        internal static string GetSessionHelloResponseText()
        {
            return Manager.GetString(HistoryParametersControl.ResolveResourceString(7, typeof(SessionHelloResponse), 1528077979), resourceCulture);
        }

        internal static string GetTextH()
        {
            return Manager.GetString(ChartOrderPanel.ResolveCachedText(4, 466073393, 8, typeof(ChartOrderPanel)), resourceCulture);
        }

        internal static string GetTextI()
        {
            return Manager.GetString(StringResolver.DecodeStringAlt(560868988, 'V', 1), resourceCulture);
        }

        internal static string GetTextJ()
        {
            return Manager.GetString(PortfolioBook.LookupString(null, 2116114114, 5, null), resourceCulture);
        }

        internal static string GetHistoricalDataSubscriptionText()
        {
            return Manager.GetString(HistoryParametersControl.ResolveResourceString(8, typeof(HistoricalDataSubscriptionData), 1528077969), resourceCulture);
        }

        internal static string GetTextK()
        {
            return Manager.GetString(LoginPanel.DecodeResourceString(285622786, typeof(FendetixBookControl.LambdaCache), 1), resourceCulture);
        }

        internal static string GetSubAccountPortfolioItemText()
        {
            return Manager.GetString(ChartOrderPanel.ResolveCachedText(8, 466073400, 1, typeof(FendetixSubAccountPortfolioItem)), resourceCulture);
        }

        internal static string GetTextL()
        {
            return Manager.GetString(StringResolver.DecodeStringAlt(560868978, 'o', 4), resourceCulture);
        }

        internal static string GetTextM()
        {
            return Manager.GetString(LoginPanel.DecodeResourceStringWithForm(788259592, null, null, 2), resourceCulture);
        }

        internal static string GetTextN()
        {
            return Manager.GetString(ControlHelper.DecodeText(1, '®', 544009613), resourceCulture);
        }

        internal static string GetFendetixTimeResponseText()
        {
            return Manager.GetString(KeyValueGridControl.ResolveString(8, 77298613, typeof(GetFendetixTimeResponse)), resourceCulture);
        }

        internal static string GetTextO()
        {
            return Manager.GetString(ControlHelper.DecodeString(7, 2, null, 706866148), resourceCulture);
        }

        internal beeBook()
        {
        }
    }
}

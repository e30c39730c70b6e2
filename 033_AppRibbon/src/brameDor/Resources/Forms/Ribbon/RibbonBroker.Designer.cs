namespace brameDor.Resources.Forms.Ribbon
{
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione .ResX, quindi rieseguire ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class RibbonBroker
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RibbonBroker()
        {
        }

        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(RibbonBroker.resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp;
                    temp = new global::System.Resources.ResourceManager("brameDor.Resources.Forms.Ribbon.RibbonBroker", typeof(RibbonBroker).Assembly);
                    RibbonBroker.resourceMan = temp;
                }
                return RibbonBroker.resourceMan;
            }
        }

        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse tramite questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return RibbonBroker.resourceCulture;
            }
            set
            {
                RibbonBroker.resourceCulture = value;
            }
        }

        internal static string LookupString()
        {
            return RibbonStockScanner.GetResourceString<global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo, string>(RibbonBroker.ResourceManager, RibbonNew.DecodeString(15, null, 5, 1391151835), RibbonBroker.resourceCulture, 467, 466);
        }
        
        static RibbonBroker()
        {
            frmDataLogin.HookResourceResolve();
        }
        
        internal static void SetPaperTradingOnly(bool   paperOnly, 
                                                 char   code1, 
                                                 char   code2)
        {
            global::beeSettings.brameDor.PaperTradingOnly = paperOnly;
        }
        
        internal static void SetFormattingEnabled<T0>(T0      control, 
                                                      bool    enabled, 
                                                      short   code1, 
                                                      int     code2) where T0 : global::System.Windows.Forms.ListControl
        {
            control.FormattingEnabled = enabled;
        }
        
        internal static int AddColumnStyle<T0, T1>(T0   columnStyles, 
                                                   T1   columnStyle, 
                                                   char code1, 
                                                   int  code2) where T0 : global::System.Windows.Forms.TableLayoutColumnStyleCollection where T1 : global::System.Windows.Forms.ColumnStyle
        {
            return columnStyles.Add(columnStyle);
        }
        
        internal static int GetWidth(ref global::System.Drawing.Size size, 
                                     int           code1, 
                                     short         code2)
        {
            return size.Width;
        }
        
        internal static global::DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters GetMetroColorParameters(char code1, 
                                                                                                                                 int  code2)
        {
            return global::DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
        }

        internal static string GetChartTitle<T0>(T0    chart, 
                                                 char  code1, 
                                                 int   code2) where T0 : global::miraFen.ctlChart
        {
            object title = chart.Title;
            return title as string;
        }
        
        internal static global::beeUserFunctionManager.UserFunctionManager GetUserFunctionManager<T0, T1>(T0   first, 
                                                                                                          T1   second, 
                                                                                                          int  code1, 
                                                                                                          int  code2) where T0 : class where T1 : class
        {
            return global::beeUserFunctionManager.UserFunctionManager.GetInstance((string)(object)first, (string)(object)second);
        }
        
        internal static bool GetManualZoom<T0>(T0     chart, 
                                               int    code1, 
                                               short  code2) where T0 : global::beeChart.ctlChart2
        {
            return chart.IsManualZoom;
        }
        
        internal static double GetMaximum<T0>(T0      input, 
                                              short   code1, 
                                              char    code2) where T0 : global::galdaLio.Analysis.OptionEvaluatorInput
        {
            return input.Maximum;
        }
        
        internal static void SetDescription<T0, T1>(T1    item, 
                                                    T0    description, 
                                                    int   code1, 
                                                    short code2) where T0 : class where T1 : global::DevComponents.DotNetBar.BaseItem
        {
            item.Description = (string)(object)description;
        }
        
        internal static global::IxroLio.Portfolio.ctlIxroLioPortfolio.PortfolioViewType GetPortfolioView<T0>(T0     portfolio, 
                                                                                                                short  code1, 
                                                                                                                short  code2) where T0 : global::IxroLio.Portfolio.ctlIxroLioPortfolio
        {
            return portfolio.PortfolioView;
        }
        
        internal static global::IxroLio.Payoff.Controls.ctlChartsCompound.CurrentViewEnum GetCurrentChartView<T0>(T0      strategy, 
                                                                                                                    int    code1, 
                                                                                                                    char   code2) where T0 : global::IxroLio.Strategy.Controls.ctlStrategy
        {
            return strategy.CurrentChartView;
        }
        
        internal static int GetInterval<T0>(T0    periodicity, 
                                            char  code1, 
                                            short code2) where T0 : global::DataFeed.PeriodicityPair
        {
            return periodicity.Interval;
        }

        internal static global::velroLio.TPOOptions GetOptions<T0>(T0    chart, 
                                                                              char  code1, 
                                                                              char  code2) where T0 : global::velroLio.TPOChart
        {
            object options = chart.Options;
            return options as global::velroLio.TPOOptions;
        }

        internal static string GetCurrentUnderlyingName<T0>(T0    engine, 
                                                            char  code1, 
                                                            char  code2) where T0 : global::IxroLio.Search.Engine.SearchEngine
        {
            object name = engine.CurrentUnderlyingName;
            return (string)name;
        }
        
        internal static void SendTweet2<T0, T1>(T1     twitter, 
                                                T0     text, 
                                                short  code1, 
                                                char   code2) where T0 : class where T1 : global::garraTra.ctlTwitter
        {
            twitter.SendTweet((string)(object)text);
        }
        
        internal static void SetQatTexts<T0, T1>(T0    localization, 
                                                 T1    text, 
                                                 int   code1, 
                                                 int   code2) where T0 : global::DevComponents.DotNetBar.RibbonLocalization where T1 : class
        {
            switch ((code2 ^ code1) - 120)
            {
                case 0:
                    localization.QatCustomizeText = (string)(object)text;
                    break;
                case 1:
                    localization.QatDialogPlacementCheckbox = (string)(object)text;
                    break;
            }
        }
        
        internal static void SetMenuVisibility<T0>(T0                                   item, 
                                                   global::DevComponents.DotNetBar.eMenuVisibility  visibility, 
                                                   char                                code1, 
                                                   short                               code2) where T0 : global::DevComponents.DotNetBar.ProgressBarItem
        {
            item.MenuVisibility = visibility;
        }
        
        internal static void ResetTpoChart<T0>(T0     chart, 
                                               short  code1, 
                                               char   code2) where T0 : global::velroLio.TPOChart
        {
            switch ((code1 ^ code2) - 24)
            {
                case 0:
                    chart.ChangeSymbol();
                    break;
                case 1:
                    chart.SetAsDefaultTemplate();
                    break;
            }
        }
        
        internal static void ResetWatchlist<T0>(T0    watchlist, 
                                                int   code1, 
                                                short code2) where T0 : global::dalmeRel.ctlWatchlist
        {
            switch ((code1 ^ code2) - 101)
            {
                case 0:
                    watchlist.AddAlert();
                    break;
                case 1:
                    watchlist.LoadColumnLayout();
                    break;
            }
        }
    }
}

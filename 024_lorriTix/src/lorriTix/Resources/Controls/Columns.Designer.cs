namespace lorriTix.Resources.Controls
{
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class Columns
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Columns()
        {
        }

        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Manager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorriTix.Resources.Controls.Columns", typeof(Columns).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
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

        internal static string ClmInvestment
        {
            get
            {
                return Manager.GetString("ClmInvestment", resourceCulture);
            }
        }

        internal static string ClmDate
        {
            get
            {
                return Manager.GetString("ClmDate", resourceCulture);
            }
        }

        internal static string ClmOpen
        {
            get
            {
                return Manager.GetString("ClmOpen", resourceCulture);
            }
        }

        internal static string ClmHigh
        {
            get
            {
                return Manager.GetString("ClmHigh", resourceCulture);
            }
        }

        internal static string ClmLow
        {
            get
            {
                return Manager.GetString("ClmLow", resourceCulture);
            }
        }

        internal static string ClmClose
        {
            get
            {
                return Manager.GetString("ClmClose", resourceCulture);
            }
        }

        internal static string ClmVolume
        {
            get
            {
                return Manager.GetString("ClmVolume", resourceCulture);
            }
        }

        internal static string ClmOpenInterest
        {
            get
            {
                return Manager.GetString("ClmOpenInterest", resourceCulture);
            }
        }

        internal static string ClmLast
        {
            get
            {
                return Manager.GetString("ClmLast", resourceCulture);
            }
        }

        internal static string ClmCointegratedBasket
        {
            get
            {
                return Manager.GetString("ClmCointegratedBasket", resourceCulture);
            }
        }

        internal static string ClmStrategyItem
        {
            get
            {
                return Manager.GetString("ClmStrategyItem", resourceCulture);
            }
        }

        internal static string ClmRuntimeMemory
        {
            get
            {
                return Manager.GetString("ClmRuntimeMemory", resourceCulture);
            }
        }

        internal static string ClmInternalPosition
        {
            get
            {
                return Manager.GetString("ClmInternalPosition", resourceCulture);
            }
        }

        internal static string ClmInternalTransactions
        {
            get
            {
                return Manager.GetString("ClmInternalTransactions", resourceCulture);
            }
        }

        internal static string ClmWeightsWeightsType
        {
            get
            {
                return Manager.GetString("ClmWeightsWeightsType", resourceCulture);
            }
        }

        internal static string ClmWeightsNotional
        {
            get
            {
                return Manager.GetString("ClmWeightsNotional", resourceCulture);
            }
        }

        internal static string ClmWeights
        {
            get
            {
                return Manager.GetString("ClmWeights", resourceCulture);
            }
        }

        internal static string ClmInvalidPortfolio
        {
            get
            {
                return Manager.GetString("ClmInvalidPortfolio", resourceCulture);
            }
        }

        internal static string ClmTimeShiftEpoch
        {
            get
            {
                return Manager.GetString("ClmTimeShiftEpoch", resourceCulture);
            }
        }

        internal static string ClmCapital
        {
            get
            {
                return Manager.GetString("ClmCapital", resourceCulture);
            }
        }

        internal static string ClmSymbol
        {
            get
            {
                return Manager.GetString("ClmSymbol", resourceCulture);
            }
        }

        internal static string ClmOpenPrice
        {
            get
            {
                return Manager.GetString("ClmOpenPrice", resourceCulture);
            }
        }

        internal static string ClmOpenBoundary
        {
            get
            {
                return Manager.GetString("ClmOpenBoundary", resourceCulture);
            }
        }

        internal static string ClmSize
        {
            get
            {
                return Manager.GetString("ClmSize", resourceCulture);
            }
        }

        internal static string ClmIdCurrentRequest
        {
            get
            {
                return Manager.GetString("ClmIdCurrentRequest", resourceCulture);
            }
        }

        internal static string ClmReceivedTime
        {
            get
            {
                return Manager.GetString("ClmReceivedTime", resourceCulture);
            }
        }

        internal static string ClmIdRealMarketOpenCondition
        {
            get
            {
                return Manager.GetString("ClmIdRealMarketOpenCondition", resourceCulture);
            }
        }

        internal static string ClmActiveChartList
        {
            get
            {
                return Manager.GetString("ClmActiveChartList", resourceCulture);
            }
        }

        internal static string ClmLotSize
        {
            get
            {
                return Manager.GetString("ClmLotSize", resourceCulture);
            }
        }

        internal static string ClmStepValue
        {
            get
            {
                return Manager.GetString("ClmStepValue", resourceCulture);
            }
        }

        internal static string ClmAccountBalanceAccountLiquidation
        {
            get
            {
                return Manager.GetString("ClmAccountBalanceAccountLiquidation", resourceCulture);
            }
        }

        internal static string ClmAccountBalanceCloseToCloseAmount
        {
            get
            {
                return Manager.GetString("ClmAccountBalanceCloseToCloseAmount", resourceCulture);
            }
        }

        internal static string ClmShortLongOrder
        {
            get
            {
                return Manager.GetString("ClmShortLongOrder", resourceCulture);
            }
        }

        internal static string ClmShortLongStat
        {
            get
            {
                return Manager.GetString("ClmShortLongStat", resourceCulture);
            }
        }

        internal static string ClmLinearRegressionSlope
        {
            get
            {
                return Manager.GetString("ClmLinearRegressionSlope", resourceCulture);
            }
        }

        internal static string ClmLinearRegressionBeta
        {
            get
            {
                return Manager.GetString("ClmLinearRegressionBeta", resourceCulture);
            }
        }
    }
}

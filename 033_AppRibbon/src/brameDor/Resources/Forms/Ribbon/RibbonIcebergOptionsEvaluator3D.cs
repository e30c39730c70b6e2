/*
 * Serves localized ribbon text from an embedded resource table and offers small static helpers
 * that read or set properties and call methods on chart, grid, strategy and order-manager
 * controls. Every text accessor goes through the lazily built Resources manager and passes the
 * shared Culture override, so setting Culture once changes all later lookups. Several helpers take
 * two key arguments whose XOR, minus a fixed offset, picks which member to set or call; results
 * outside the listed cases do nothing. The class holds no instance state, only two static fields.
 */
namespace brameDor.Resources.Forms.Ribbon {
    using System;
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class RibbonIcebergOptionsEvaluator3D {
        
        /// <summary>
        /// Cached manager shared by every lookup; it stays null until Resources is first read.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to every GetString call; while it is null, ResourceManager falls back to
        /// the current thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RibbonIcebergOptionsEvaluator3D() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Resources {
            get {
                // The manager is built on first access and reused afterwards; its base name must
                // match the embedded resources name in this assembly, or lookups throw
                // MissingManifestResourceException.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D", typeof(RibbonIcebergOptionsEvaluator3D).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse tramite questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Each GetLocalizedTextNN returns the entry for its fixed key in the chosen culture; a key
        /// absent from the table yields null rather than an exception.
        /// </summary>
        internal static string GetLocalizedText01() {
            return Resources.GetString("ComparedPortfolio", resourceCulture);
        }
        
        internal static string GetLocalizedText02() {
            return Resources.GetString("EditableSettings", resourceCulture);
        }
        
        internal static string GetLocalizedText03() {
            return Resources.GetString("OptionExpirationDate", resourceCulture);
        }
        
        internal static string GetLocalizedText04() {
            return Resources.GetString("RibbonGroupOptionExpirationSettings", resourceCulture);
        }
        
        internal static string GetLocalizedText05() {
            return Resources.GetString("RibbonGroupRiskProfileDataType", resourceCulture);
        }
        
        internal static string GetLocalizedText06() {
            return Resources.GetString("RibbonGroupTradingSimulation", resourceCulture);
        }
        
        internal static string GetLocalizedText07() {
            return Resources.GetString("ShowLongOptionPositionsRProbDensities", resourceCulture);
        }
        
        internal static string GetLocalizedText08() {
            return Resources.GetString("ShowShortOptionPositionsRProbDensities", resourceCulture);
        }
        
        internal static string GetLocalizedText09() {
            return Resources.GetString("TabGreeks", resourceCulture);
        }
        
        internal static string GetLocalizedText10() {
            return Resources.GetString("TabProbDistr", resourceCulture);
        }
        
        internal static string GetLocalizedText11() {
            return Resources.GetString("TabVolatilitySkew", resourceCulture);
        }
        
        internal static string GetLocalizedText12() {
            return Resources.GetString("TabView3D", resourceCulture);
        }
        
        internal static string GetLocalizedText13() {
            return Resources.GetString("ViewAbsStrikeDistances", resourceCulture);
        }
        
        internal static string GetLocalizedText14() {
            return Resources.GetString("ViewEffectiveDelta", resourceCulture);
        }
        
        internal static string GetLocalizedText15() {
            return Resources.GetString("ViewExpectedRewardDay", resourceCulture);
        }

        internal static string GetLocalizedText16() {
            return Resources.GetString("ViewPosCalls", resourceCulture);
        }

        /// <summary>
        /// Applies readOnly directly to the grid container's ReadOnly property.
        /// </summary>
        internal static void SetGridReadOnly<T0>(T0 grid, bool readOnly, short key1, short key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridContainer {
            grid.ReadOnly = readOnly;
        }

        /// <summary>
        /// The argument is cast to string before leading and trailing white space is trimmed, so a
        /// non-string argument throws InvalidCastException and null throws NullReferenceException.
        /// </summary>
        internal static string TrimText<T0>(T0 text, char key1, int key2) where T0 : class {
            return ((string)(object)text).Trim();
        }

        /// <summary>
        /// The as-cast returns null when ControlBoxDefault is not a
        /// SuperTabControlBoxStateColorTable, so callers must check the result before using it.
        /// </summary>
        internal static global::DevComponents.DotNetBar.Rendering.SuperTabControlBoxStateColorTable GetControlBoxStateColors<T0>(T0 colorTable, char key1, short key2) where T0 : global::DevComponents.DotNetBar.Rendering.SuperTabColorTable {
            return colorTable.ControlBoxDefault as global::DevComponents.DotNetBar.Rendering.SuperTabControlBoxStateColorTable;
        }

        /// <summary>
        /// Reads the TimeFrame of the implied-volatility comparison chart as a PeriodicityPair.
        /// </summary>
        internal static global::DataFeed.PeriodicityPair GetTimeFramePeriodicity<T0>(T0 comparison, int key1, char key2) where T0 : global::IxroLio.Volatility.Controls.Charts.ctlImpliedCompare {
            return comparison.TimeFrame;
        }

        /// <summary>
        /// The integer part of the value counts days and the fraction gives the time of day, so a
        /// value ending in .5 lands at noon; values outside the OLE Automation range make
        /// FromOADate throw ArgumentException.
        /// </summary>
        internal static global::System.DateTime ConvertFromOADate(double value, short key1, char key2) {
            return global::System.DateTime.FromOADate(value);
        }

        internal static global::galdaLio.Analysis.Chart3DTool GetChart3DCurrentTool<T0>(T0 evaluator, short key1, short key2) where T0 : global::IxroLio.Tools.ctlOptionEvaluator {
            return evaluator.Chart3D_CurrentTool;
        }

        internal static void SetStatusFilters<T0>(T0 orderManager, bool value, int key1, int key2) where T0 : global::DataFeed.ctlBaseOrderManager {
            // Worked example: key1 100 and key2 10 XOR to 110, giving case 0 and setting the
            // partially filled filter; 100 and 11 give 111, case 1, the rejected filter; any other
            // result leaves both filters unchanged.
            switch ((key1 ^ key2) - 110) {
                case 0:
                    orderManager.StatusFilterPartiallyFilled = value;
                    break;
                case 1:
                    orderManager.StatusFilterRejected = value;
                    break;
            }
        }

        internal static void ApplyStrategyActions<T0>(T0 strategy, char key1, char key2) where T0 : global::IxroLio.Strategy.Controls.ctlStrategy {
            // Worked example: chars 60 and 3 XOR to 63, so case 1 makes the current layout the
            // default; 60 and 2 give 62, case 0, loading the layout; results outside 0 to 3 call
            // nothing.
            switch ((key1 ^ key2) - 62) {
                case 0:
                    strategy.LoadStrategyLayout();
                    break;
                case 1:
                    strategy.SetCurrentStrategyLayoutAsDefault();
                    break;
                case 2:
                    strategy.WhatIfChainDetach();
                    break;
                case 3:
                    strategy.VolatilitySkewByStrikeMarkRealtime3();
                    break;
            }
        }

        /// <summary>
        /// Both selection getters hand back the Selection of their argument, so one taken from
        /// event args and one taken from a saved template share the DataFeed.ChartSelection type.
        /// </summary>
        internal static global::DataFeed.ChartSelection GetChartSelectionFromArgs<T0>(T0 args, char key1, short key2) where T0 : global::beeExpertGenerator.Forms.CreateChartImageEventArgs {
            return args.Selection;
        }

        internal static global::DataFeed.ChartSelection GetChartTemplateSelection<T0>(T0 template, short key1, int key2) where T0 : global::miraFen.ChartTemplate {
            return template.Selection;
        }

        internal static void StartHistoricalComparison<T0>(T0 comparison, short key1, char key2) where T0 : global::IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison {
            // Worked example: 112 and 7 XOR to 119, case 0, loading the symbol list; 112 and 8
            // give 120, case 1, starting the comparison; any other pair calls nothing, so doing
            // both steps takes two calls.
            switch ((key1 ^ key2) - 119) {
                case 0:
                    comparison.LoadSymbolList();
                    break;
                case 1:
                    comparison.Start();
                    break;
            }
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string GetString(int id, int salt)
        {
            return string.Empty;
        }
    }
}

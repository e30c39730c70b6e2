extern alias SaxoFeed;
namespace brameDor.Resources.Forms.Ribbon {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    internal partial class RibbonIcebergSearchSpecificStrategyConversion {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RibbonIcebergSearchSpecificStrategyConversion() {
        }

        static RibbonIcebergSearchSpecificStrategyConversion() {
            frmDataLogin.HookResourceResolve();
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Manager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("brameDor.Resources.Forms.Ribbon.RibbonIcebergSearchSpecificStrategyConversi" +
                            "on", typeof(RibbonIcebergSearchSpecificStrategyConversion).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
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

        internal static string GetCaption() {
            return Manager.GetString("SearchSearchAssets2", resourceCulture);
        }

        internal static string GetDescription() {
            return Manager.GetString("SearchSearchRatio", resourceCulture);
        }

        internal static string GetTooltip() {
            return Manager.GetString("SearchScore", resourceCulture);
        }

        internal static string GetHeader() {
            return Manager.GetString("SearchSearchRatio2", resourceCulture);
        }

        internal static string GetFooter() {
            return Manager.GetString("SearchSearchAsset1", resourceCulture);
        }

        internal static string GetHint() {
            return Manager.GetString("SearchSearchAsset2", resourceCulture);
        }

        internal static string GetMessage() {
            return Manager.GetString("SearchAsset1Quantity", resourceCulture);
        }

        internal static string GetPrompt() {
            return Manager.GetString("SearchSell", resourceCulture);
        }

        internal static string GetWarning() {
            return Manager.GetString("SearchBuy", resourceCulture);
        }

        internal static string GetError() {
            return Manager.GetString("SearchSearch", resourceCulture);
        }

        internal static string GetTitle() {
            return Manager.GetString("SearchUsePercentageChanges", resourceCulture);
        }

        internal static DevComponents.DotNetBar.ColorEx GetForeColor<T0>(T0 style, int first, int second) where T0 : DevComponents.DotNetBar.ItemStyle {
            return style.ForeColor;
        }

        internal static DevComponents.DotNetBar.ElementStyle GetBackgroundStyle<T0>(T0 control, char first, char second) where T0 : DevComponents.DotNetBar.BaseItemControl {
            return control.BackgroundStyle;
        }

        internal static void SetSizeType<T0>(T0 style, System.Windows.Forms.SizeType sizeType, char first, short second) where T0 : System.Windows.Forms.TableLayoutStyle {
            style.SizeType = sizeType;
        }

        internal static void SetColumnSortMode<T0>(T0 column, DevComponents.DotNetBar.SuperGrid.ColumnSortMode sortMode, short first, char second) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn {
            column.ColumnSortMode = sortMode;
        }

        internal static galdaLio.Underlyings.Underlying GetMainUnderlying<T0>(T0 context, short first, short second) where T0 : galdaLio.Strategies.StrategyContext {
            return context.UserDefinedMainUnderlying;
        }

        internal static long SeekPosition<T0>(T0 stream, long offset, System.IO.SeekOrigin origin, char first, short second) where T0 : System.IO.Stream {
            return stream.Seek(offset, origin);
        }

        internal static System.IO.Stream OpenReadStream<T0, T1>(T1 client, T0 address, char first, char second) where T0 : class where T1 : System.Net.WebClient {
            return client.OpenRead(address as string);
        }

        internal static void InjectAuthCode<T0>(T0 broker, short first, short second) where T0 : SaxoFeed::SaxoBank.SaxoBank {
            broker.InjectAuthorizationCode();
        }

        internal static void LoadReportAssignment<T0, T1>(T1 controller, T0 report, beeAnalyzer.GeneralReportTemplateApplicationMode_Enum mode, beeAnalyzer.Lingua language, short first, short second) where T0 : fenviLin.CompleteReport where T1 : beeAnalyzer.controller {
            controller.Apri_Load_AssegnaReportAForm(report, mode, language);
        }

        internal static string EncryptText<T0, T1>(T1 text, T0 passPhrase, short first, int second) where T0 : class where T1 : class {
            return calneVo.StringCipher.Encrypt(text as string, passPhrase as string);
        }

        internal static void SetSelectorVisibility<T0>(T0 input, DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility visibility, int first, short second) where T0 : DevComponents.Editors.DateTimeAdv.DateTimeInput {
            input.DateTimeSelectorVisibility = visibility;
        }

        internal static DevComponents.DotNetBar.BaseItem GetSubItemAt<T0>(T0 items, int index, short first, short second) where T0 : DevComponents.DotNetBar.SubItemsCollection {
            return items[index];
        }

        internal static void StartSearchRun<T0>(T0 search, char first, char second) where T0 : IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch {
            search.StartSearch();
        }

        internal static void RunCalculation<T0>(T0 control, char first, short second) where T0 : IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence {
            control.Calculate();
        }
    }
}

namespace ChartRendering {
    using global::System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Data.Common;
    using DevComponents.DotNetBar;
    using unvell.D2DLib;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal sealed class OrderMessages {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal OrderMessages() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((object.ReferenceEquals(resourceMan, null))) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ႣႤ.ႳႰႼ", typeof(OrderMessages).Assembly);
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

        internal static string GetText01() {
            return ResourceManager.GetString("_NoOpenPositionError", resourceCulture);
        }

        internal static string GetText02() {
            return ResourceManager.GetString("_CannotSubmitOrders__invalid_or_does_not_have_a", resourceCulture);
        }

        internal static string GetText03() {
            return ResourceManager.GetString("_StopOrderTooClose", resourceCulture);
        }

        internal static string GetText04() {
            return ResourceManager.GetString("_OrderTimeInForceChangeBybitWarning", resourceCulture);
        }

        internal static string GetText05() {
            return ResourceManager.GetString("_Message_Searching_For_Symbols_Or_Contracts_", resourceCulture);
        }

        internal static string GetText06() {
            return ResourceManager.GetString("_OrderTooCloseToMarket", resourceCulture);
        }

        internal static string GetText07() {
            return ResourceManager.GetString("_LimitOrderTooClose", resourceCulture);
        }

        internal static string GetText08() {
            return ResourceManager.GetString("_OrderTooCloseToMarketFormat2", resourceCulture);
        }

        internal static string GetText09() {
            return ResourceManager.GetString("_EnterInvalidTarget", resourceCulture);
        }

        internal static string GetText10() {
            return ResourceManager.GetString("_RequestingBracketData", resourceCulture);
        }

        internal static string GetText11() {
            return ResourceManager.GetString("_ProcessingMultiTargetOrStopBrackets", resourceCulture);
        }

        internal static string GetText12() {
            return ResourceManager.GetString("_OrderCanceled_multi", resourceCulture);
        }

        internal static string GetText13() {
            return ResourceManager.GetString("_CancelUnfiledOrders", resourceCulture);
        }

        internal static string GetText14() {
            return ResourceManager.GetString("_BracketFillAlert", resourceCulture);
        }

        internal static string GetText15() {
            return ResourceManager.GetString("_ApprovedBracketTargetOrStopModify", resourceCulture);
        }

        internal static string GetText16() {
            return ResourceManager.GetString("_AcceptedBracketTargetOrStopModify", resourceCulture);
        }

        internal static void ConfigureBarTabStop<TBar>(TBar bar, bool tabStop, int key1, int key2) where TBar : Bar {
            bar.TabStop = tabStop;
        }

        internal static bool ReadFlag<TReader>(TReader reader, char key1, short key2) where TReader : DbDataReader {
            return reader.Read();
        }

        internal static D2DColor LightenColor(ref D2DColor color, float amount, int key1, short key2) {
            return color.Lighter(amount);
        }
    }
}

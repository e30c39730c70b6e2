/*
 * Serves localized UI text from the App.Ribbon.UiStrings resource set and passes a few property
 * reads, writes and calls through to portfolio, evaluator, chart and scanner controls. All text
 * lookups share one lazily created ResourceManager and one optional culture. The two setters pick
 * which property to write from the XOR of two integer keys.
 */
using System;


namespace App.Ribbon
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal sealed class UiStrings {
		
        /// <summary>
        /// Created on the first StringManager read and reused for every later lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
		
        /// <summary>
        /// Null until Culture is set. A null culture makes GetString use the current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
		
        internal UiStrings() {
        }
		
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager StringManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource's namespace-qualified name,
                    // or each GetString call throws MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("App.Ribbon.UiStrings", typeof(UiStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
		
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // Every later GetText call reads this value, so changing it switches the language of
            // all of them at once.
            set {
                resourceCulture = value;
            }
        }
		
        /// <summary>
        /// Returns null if the key is found in neither the chosen culture nor its fallbacks.
        /// </summary>
        internal static string GetTextPrimary() {
            return StringManager.GetString("ႨႼ", resourceCulture);
        }
		
        internal static string GetTextSecondary() {
            return StringManager.GetString("ႷႭ", resourceCulture);
        }
		
        internal static string GetTextTertiary() {
            return StringManager.GetString("ႷႨ", resourceCulture);
        }
		
        internal static string GetTextQuaternary() {
            return StringManager.GetString("ႷႤ", resourceCulture);
        }

        internal static galdaLio.OptionEvaluatorInput GetChart3DZInput<T0>(T0 portfolio, char keyA, char keyB) where T0 : IxroLio.Portfolio.ctlIxroLioPortfolio {
            return portfolio.Analysis_Chart3D_ZInput;
        }

        internal static void SetAnalysisInputs<T0, T1>(T1 portfolio, T0 input, int keyA, int keyB) where T0 : galdaLio.OptionEvaluatorInput where T1 : IxroLio.Portfolio.ctlIxroLioPortfolio {
            // Only an XOR of 119 or 120 does anything. For example, 100 ^ 19 = 119 sets the 3D
            // chart X input, 120 sets the grid rows input, and any other result leaves the
            // portfolio unchanged.
            switch ((keyA ^ keyB) - 119) {
                case 0:
                    portfolio.Analysis_Chart3D_XInput = input;
                    break;
                case 1:
                    portfolio.Analysis_SimpleGrid_RowsInput = input;
                    break;
            }
        }

        internal static void SetChart3DRedrawEnabled<T0>(T0 evaluator, bool value, char keyA, short keyB) where T0 : IxroLio.Tools.ctlOptionEvaluator {
            evaluator.Chart3D_RedrawEnabled = value;
        }

        internal static void ApplyRange<T0>(T0 range, double value, short keyA, char keyB) where T0 : galdaLio.OptionEvaluatorInput {
            // An XOR of 2 writes Minimum and 3 writes Step. For example, keyA 1 and keyB 3 give 2,
            // so Minimum is written; any other result writes nothing.
            switch ((keyA ^ keyB) - 2) {
                case 0:
                    range.Minimum = value;
                    break;
                case 1:
                    range.Step = value;
                    break;
            }
        }

        internal static double GetTotalMargin<T0>(T0 frmPortfolioSettings, short keyA, short keyB) where T0 : IxroLio.Portfolio.Forms.FrmPortfolioSettings {
            return frmPortfolioSettings.TotalMargin;
        }

        internal static void DetachWhatIfHandler<T0, T1>(T1 chainControl, T0 handler, int keyA, short keyB) where T0 : Delegate where T1 : IxroLio.Strategy.Controls.ctlStrategy {
            // The cast through object throws InvalidCastException unless handler is an
            // OnSelectComparisonStrategyDelegate. Removal only detaches a delegate equal to one
            // that was added.
            chainControl.OnSelectWhatIfStrategy -= (IxroLio.Chain.Controls.ctlComparison.OnSelectComparisonStrategyDelegate)(object)handler;
        }

        internal static bool ReadIsStatic<T0>(T0 cointegrationPair, short keyA, char keyB) where T0 : lorriTix.CointegrationPair {
            return cointegrationPair.IsStatic;
        }

        internal static void RefreshChart<T0>(T0 stockChartControl, short keyA, int keyB) where T0 : StockChartDX.StockChartControl {
            stockChartControl.Update();
        }

        internal static void ApplyName<T0, T1>(T1 ctlscanner, T0 name, short keyA, int keyB) where T0 : class where T1 : garraTra.ctlScanner {
            // The cast throws unless name is a string or null.
            ctlscanner.UpdateName((string)(object)name);
        }
    }
}

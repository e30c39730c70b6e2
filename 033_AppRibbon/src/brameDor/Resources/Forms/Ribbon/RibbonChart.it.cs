/*
 * Keeps a lazily created ResourceManager for the Italian ribbon-chart resource set and a settable
 * culture value. It also holds static generic helpers that each forward a single property read,
 * property write or method call to the object passed in. Each helper returns whatever that member
 * returns, without changing it.
 */
namespace brameDor.Resources.Forms.Ribbon {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal sealed partial class RibbonChart_it {
        
        /// <summary>
        /// Stays null until ResourceManager is first read, then holds the one manager that later
        /// reads return.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Stays null until assigned through Culture. Within this class only the Culture getter
        /// reads it.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RibbonChart_it() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is built on first use, not when the type loads. No lock is taken, so
                // simultaneous first reads can each build a manager, and the last assignment is
                // the one kept.
                if ((resourceMan == null)) {
                    // The base name must match an embedded resource name in the assembly that
                    // holds this type. If it does not, the failure appears as a
                    // MissingManifestResourceException on the first string lookup, not here.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("brameDor.Resources.Forms.Ribbon.RibbonChart.it", typeof(RibbonChart_it).Assembly);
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
            set {
                resourceCulture = value;
            }
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static int AddRowStyle<TRowStyles, TRowStyle>(TRowStyles rowStyles, TRowStyle rowStyle, char key, int seed) where TRowStyles : global::System.Windows.Forms.TableLayoutRowStyleCollection where TRowStyle : global::System.Windows.Forms.RowStyle {
            // Returns the index that Add gives the new style. For example, adding to a collection
            // that already holds two styles returns 2.
            return rowStyles.Add(rowStyle);
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static calneVo.BrokerCosts GetBrokerCosts<TSettings>(TSettings settings, char key, short seed) where TSettings : calneVo.StrategySettings {
            return settings.BrokerCosts;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static lorriTix.CointegrationPair GetCointegrationPair<TControl>(TControl control, short key, int seed) where TControl : lorriTix.ctlSpreadViewControl {
            return control.Pair;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static System.Guid GetContextId<TContext>(TContext context, char key, short seed) where TContext : galdaLio.Strategies.StrategyContext {
            return context.ID;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void SetExportFolder<TFolder, TControl>(TControl control, TFolder folder, int key, short seed) where TFolder : class where TControl : lorriTix.ctlSpreadViewControl {
            // TFolder is constrained only to class, so it cannot be cast straight to string.
            // Casting through object compiles, but it throws InvalidCastException at run time when
            // folder is not a string. A null folder stores null.
            control.ExportFolder = (string)(object)folder;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void SetCointegrationFilters<TResult, TFilters>(TResult result, TFilters filters, bool apply, char key, char seed) where TResult : lorriTix.ctlCointegrationResult where TFilters : lorriTix.Filters {
            // The apply flag is passed to SetFilters unchanged, together with the filters.
            result.SetFilters(filters, apply);
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static string GetOrderManagerTitle<TOrderManager>(TOrderManager orderManager, short key, short seed) where TOrderManager : DataFeed.ctlBaseOrderManager {
            return orderManager.Title;
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static string GetChartSourceTitle<TChartSource>(TChartSource chartSource, short key, int seed) where TChartSource : DataFeed.IChartSource {
            // The title comes from the source's GetDocumentTitle method rather than from a
            // property.
            return chartSource.GetDocumentTitle();
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void RenderReport<TChart, TReport>(TChart chart, TReport report, short key, char seed) where TChart : beeChart.ctlChart2 where TReport : fenviLin.CompleteReport {
            chart.CreateReportResults(report);
        }
        
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static miraFen.ChartTemplate GetChartTemplate2<TChart>(TChart chart, bool value, char key, short seed) where TChart : miraFen.ctlChart {
            // The flag is forwarded as GetChartTemplate's only argument, and the template it
            // returns is passed back as is.
            return chart.GetChartTemplate(value);
        }
    }
}

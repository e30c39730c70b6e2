/*
 * Gives localized text from the embedded resource table and acts as a set of one-line forwarders
 * to chart, grid, layout, stream and strategy members. The GetText-style methods compute a
 * resource key with a call into another class and look it up in a shared ResourceManager that is
 * created lazily, using the culture held in Culture. Most forwarders pass their first arguments
 * straight to one property or method. Four of them (InitializeChart, SetLegendState,
 * IsControlUsable and GetSelectedItems) instead choose the member to touch from the XOR of their
 * two key arguments. The static constructor runs RegisterResourceResolver before any member is
 * used.
 */
using DataFeed;
namespace IxroLio.Volatility.Resources {
    
    
    /// <summary>
    ///   Classe de recurso fortemente tipado para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Essa classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta, como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str, ou recrie seu projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class CtlSkewness {

        /// <summary>
        /// Cache for the manager built on first read of ResourceManager and returned by every later
        /// read.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Culture passed to every GetString call; while it stays null, ResourceManager uses the
        /// current thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal CtlSkewness() {
        }

        /// <summary>
        ///   Retorna a instância de ResourceManager armazedada em cache usada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Builds the manager only once, from the base name of the embedded table and this
                // class's assembly, so each lookup after the first reuses the same instance.
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IxroLio.Volatility.Resources.CtlSkewness", typeof(CtlSkewness).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos que usam esta classe de recurso fortemente tipada.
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
        /// Each of these getters computes the resource key with a call into another class, then
        /// looks it up with resourceCulture, so the key method and the table must agree for a
        /// non-null string.
        /// </summary>
        internal static string GetTextA() { return ResourceManager.GetString(global::IxroLio.Volatility.Properties.Resources.LookupString(6, null, 684264005, typeof(global::VolatilityCharts.ComparisonRunner.DateSetUpdater)), resourceCulture); }

        internal static string GetTextB() { return ResourceManager.GetString(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 8, 1604672796), resourceCulture); }

        internal static string GetTextC() { return ResourceManager.GetString(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604672794), resourceCulture); }

        internal static string GetTextD() { return ResourceManager.GetString(global::StringTable.LookupString(1L, 5, 1668618318, null), resourceCulture); }

        internal static string GetTextE() { return ResourceManager.GetString(global::StringTable.LookupString(14L, 5, 1668618413, null), resourceCulture); }

        internal static string GetTextF() { return ResourceManager.GetString(global::IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289761745, 6, 8), resourceCulture); }

        internal static string GetTextG() { return ResourceManager.GetString(global::StringTable.LookupString(1L, 8, 1668619192, null), resourceCulture); }

        internal static string GetVolatilityViewSettingsText() { return ResourceManager.GetString(global::IxroLio.Volatility.Properties.Resources.LookupString(6, null, 684263729, typeof(global::IxroLio.Volatility.Controls.VolatilityViewSettings)), resourceCulture); }

        internal static string GetTextH() { return ResourceManager.GetString(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604673015), resourceCulture); }

        internal static string GetTextI() { return ResourceManager.GetString(global::IxroLio.Volatility.Properties.Resources.LookupString(1, null, 684263731, typeof(global::VolatilityCharts.ImpliedVolatilityChart2.DistanceCalculator)), resourceCulture); }

        internal static string GetStockVolatilityReferenceText() { return ResourceManager.GetString(global::IxroLio.Volatility.Properties.Resources.LookupString(2, null, 684263881, typeof(global::IxroLio.Volatility.Controls.StockVolatilityReference)), resourceCulture); }

        internal static string GetTextJ() { return ResourceManager.GetString(global::IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 5, 1604672712), resourceCulture); }

        internal static string GetTextK() { return ResourceManager.GetString(global::IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289761732, 3, 5), resourceCulture); }

        internal static string GetTextL() { return ResourceManager.GetString(global::StringTable.LookupString(15L, 4, 1668618986, null), resourceCulture); }

        internal static string GetTextM() { return ResourceManager.GetString(global::IxroLio.Volatility.Properties.Resources.LookupString(7, null, 684263947, typeof(global::StringTable.FixedSizeBlock)), resourceCulture); }

        [global::System.Security.SecuritySafeCritical]
        static CtlSkewness() {
            // C# runs a static constructor once, before the first access to any static member, so
            // the resolver is registered before any resource lookup or forwarder below executes.
            global::VolatilityCharts.UiPropertyHelpers.RegisterResourceResolver();
        }

        [global::System.Security.SecuritySafeCritical]
        internal static long SeekStream<T0>(T0 stream, long offset, global::System.IO.SeekOrigin origin, int key1, char key2) where T0 : global::System.IO.Stream {
            // Stream.Seek returns the new position, measured from the start of the stream.
            return stream.Seek(offset, origin);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void InitializeChart<T0>(T0 chart, short key1, int key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Chart {
            // Chooses the action from (key2 XOR key1) minus 23: key1 = 3 with key2 = 20 gives 23 -
            // 23 = 0 and initializes the chart control, key2 = 27 gives 24 - 23 = 1 and only
            // invalidates it for repaint, and any other result does nothing.
            switch ((key2 ^ key1) - 23) {
            case 0:
                global::beeUI.ChartHelpers.InitializeChartControl(chart);
                break;
            case 1:
                chart.Invalidate();
                break;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetAxisLineColor<T0>(T0 axis, global::System.Drawing.Color color, short key1, short key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Axis {
            axis.LineColor = color;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetAxisTitleColor<T0>(T0 axis, global::System.Drawing.Color color, char key1, char key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Axis {
            axis.TitleForeColor = color;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Windows.Forms.DataVisualization.Charting.TickMark GetMajorTickMark<T0>(T0 axis, int key1, int key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Axis {
            // TickMark is a reference type, so the caller can change the returned object and the
            // axis shows the change.
            return axis.MajorTickMark;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Windows.Forms.DataVisualization.Charting.Grid GetMajorGrid<T0>(T0 axis, char key1, char key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Axis {
            // Also returns the axis's live Grid object, which callers edit in place.
            return axis.MajorGrid;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetLegendItemSeriesName<T0, T1>(T0 item, T1 seriesName, char key1, int key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.LegendItem where T1 : class {
            // The double cast compiles for any reference type but throws InvalidCastException at
            // run time unless seriesName is a string or null.
            item.SeriesName = (string)(object)seriesName;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetLegendState<T0>(T0 legend, bool value, int key1, int key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Legend {
            // The target is chosen by (key1 XOR key2) minus 8: key1 = 8 with key2 = 0 sets
            // IsTextAutoFit, key1 = 9 with key2 = 0 sets Enabled, and any other pair leaves the
            // legend unchanged.
            switch ((key1 ^ key2) - 8) {
            case 0:
                legend.IsTextAutoFit = value;
                break;
            case 1:
                legend.Enabled = value;
                break;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetSeriesChartType<T0>(T0 series, global::System.Windows.Forms.DataVisualization.Charting.SeriesChartType chartType, short key1, int key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Series {
            series.ChartType = chartType;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static int AddColumnStyle<T0, T1>(T1 styles, T0 style, short key1, short key2) where T0 : global::System.Windows.Forms.ColumnStyle where T1 : global::System.Windows.Forms.TableLayoutColumnStyleCollection {
            // Returns the index at which the style was added to the collection.
            return styles.Add(style);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Drawing.Color GetBaseColor(ref global::DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, char key1, int key2) {
            return parameters.BaseColor;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void LoadBarArrays<T0>(T0 bars, int count, ref double[] array1, ref double[] array2, ref double[] array3, ref double[] array4, ref double[] array5, ref double[] array6, char key1, short key2) where T0 : global::DataFeed.BarSerieInterface {
            // The six arrays are passed by ref, so GetArrays may replace any of them and the
            // caller's variables then point to the new arrays.
            bars.GetArrays(count, ref array1, ref array2, ref array3, ref array4, ref array5, ref array6);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.SuperGrid.GridCell GetEditorCell<T0>(T0 grid, int key1, short key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.SuperGridControl {
            return grid.EditorCell;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Windows.Forms.Form GetActiveForm(short key1, int key2) {
            // Form.ActiveForm is null when no form of this application is active.
            return global::System.Windows.Forms.Form.ActiveForm;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void AssignStrategy<T0, T1>(T0 calculator, T1 strategy, char key1, int key2) where T0 : global::IxroLio.Tools.SkewCalculator where T1 : global::galdaLio.Strategies.StrategyContext {
            calculator.Strategy = strategy;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static double GetSkewness<T0>(T0 status, char key1, short key2) where T0 : global::IxroLio.Tools.SkewnessStatus {
            return status.Skewness;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.DateTime GetAnalysisDate<T0>(T0 context, int key1, char key2) where T0 : global::galdaLio.Strategies.StrategyContext {
            return context.AnalysisDate;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetBackgroundColor<T0>(T0 helper, global::System.Drawing.Color color, short key1, int key2) where T0 : global::beeUI.CrossHairHelper {
            helper.BackgroundColor = color;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void AddMouseUpHandler<T0, T1>(T1 control, T0 handler, char key1, short key2) where T0 : global::System.Delegate where T1 : global::System.Windows.Forms.Control {
            // Subscribes the handler to MouseUp; the cast throws InvalidCastException unless the
            // delegate really is a MouseEventHandler, and each call adds one more subscription.
            control.MouseUp += (global::System.Windows.Forms.MouseEventHandler)(object)handler;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.DateTime AddSecondsToDate(ref global::System.DateTime date, double seconds, short key1, char key2) {
            // DateTime is immutable: the shifted value is returned and the referenced date keeps
            // its value, and AddSeconds throws ArgumentOutOfRangeException if the result falls
            // outside the DateTime range.
            return date.AddSeconds(seconds);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static bool IsControlUsable<T0>(T0 control, char key1, int key2) where T0 : global::System.Windows.Forms.Control {
            // Dispatches on (key1 XOR key2) minus 50: key1 = '2' (code 50) with key2 = 0 returns
            // IsDisposed, key1 = '3' (code 51) with key2 = 0 calls Focus and returns whether focus
            // was taken, and any other pair returns false.
            switch ((key1 ^ key2) - 50) {
            case 0:
                return control.IsDisposed;
            case 1:
                return control.Focus();
            default:
                return false;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetColumnWidth<T0>(T0 style, float width, short key1, short key2) where T0 : global::System.Windows.Forms.ColumnStyle {
            // How the value is read depends on the style's SizeType, as pixels for Absolute or as
            // a percentage for Percent.
            style.Width = width;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::DataFeed.SymbolSelection ReadSymbolSelection<T0>(T0 reader, bool flag, short key1, int key2) where T0 : global::System.IO.BinaryReader {
            // BinaryReader has no such member, so this is an extension method, and flag is passed
            // to it unchanged.
            return reader.ReadSymbolSelection(flag);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder CreateTaskBuilder(short key1, short key2) {
            // Each call returns a new builder struct that has not yet been bound to a task.
            return global::System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::galdaLio.Strategies.StrategySettings GetStrategySettings<T0>(T0 context, int key1, int key2) where T0 : global::galdaLio.Strategies.StrategyContext {
            return context.Settings;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetMaxDegreeOfParallelism<T0>(T0 options, int degree, char key1, short key2) where T0 : global::System.Threading.Tasks.ParallelOptions {
            // ParallelOptions accepts -1 for no limit or any positive count, and throws
            // ArgumentOutOfRangeException for 0 or values below -1.
            options.MaxDegreeOfParallelism = degree;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.AppDomain GetCurrentAppDomain(int key1, int key2) {
            return global::System.AppDomain.CurrentDomain;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Collections.IEnumerable GetSelectedItems<T0>(T0 panel, int key1, char key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel {
            // Selects the collection by (key1 XOR key2) minus 39: key1 = 39 with key2 = (char)0
            // returns SelectedRows, key1 = 38 with key2 = (char)0 gives 38 - 39 = -1 and returns
            // null, and SelectedCells needs an XOR of 40; when the cast to IEnumerable fails, null
            // is returned as well.
            switch ((key1 ^ key2) - 39) {
            case 0:
                return panel.SelectedRows as global::System.Collections.IEnumerable;
            case 1:
                return panel.SelectedCells as global::System.Collections.IEnumerable;
            default:
                return null;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetTabItem<T0, T1>(T0 panel, T1 tabItem, short key1, char key2) where T0 : global::DevComponents.DotNetBar.SuperTabControlPanel where T1 : global::DevComponents.DotNetBar.SuperTabItem {
            panel.TabItem = tabItem;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetHeaderLinePattern<T0>(T0 style, global::DevComponents.DotNetBar.SuperGrid.Style.LinePattern pattern, char key1, int key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.Style.GridPanelVisualStyle {
            style.HeaderHLinePattern = pattern;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetRowHeight<T0>(T0 row, int height, int key1, char key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridTextRow {
            row.RowHeight = height;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetLabelAngle<T0>(T0 labelStyle, int angle, char key1, int key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.LabelStyle {
            labelStyle.Angle = angle;
        }
    }
}

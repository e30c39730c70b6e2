namespace IxroLio.Portfolio.Resources {
	using System;
	
	
	/// <summary>
	///   A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	internal sealed partial class Import {
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		internal Import() {
		}
		
		/// <summary>
		///   Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if ((resourceMan == null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IxroLio.Portfolio.Resources.Import", global::IxroLio.Portfolio.Import.GallalorImport.GetAssembly<global::System.Type>(typeof(Import), 760, 'ʥ'));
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
		
		[global::System.Runtime.CompilerServices.SpecialName()]
		internal static string GetResourceTextA() {
			return global::IxroLio.Portfolio.Simulation.Views.ctlSimulationSummary.GetResourceString<string, global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, global::PortfolioCharts.PortfolioRecord.DecodeString(null, 1, 491054761, '8'), resourceCulture, '5', 61);
		}
		
		[global::System.Runtime.CompilerServices.SpecialName()]
		internal static string GetResourceTextB() {
			return global::IxroLio.Portfolio.Simulation.Views.ctlSimulationSummary.GetResourceString<string, global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, global::PortfolioCharts.HedgeSettingsPanel.DecryptString(1272593541, 8, typeof(global::PortfolioCharts.PortfolioHistoryControl.DelegateCache)), resourceCulture, 'Ϡ', 1000);
		}
		
		[global::System.Runtime.CompilerServices.SpecialName()]
		internal static string GetResourceTextC() {
			return global::IxroLio.Portfolio.Simulation.Views.ctlSimulationSummary.GetResourceString<string, global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, global::PortfolioCharts.HedgeHistoryPanel.DecodeString(null, 3, 1728778431, '4'), resourceCulture, '̻', 819);
		}
		
		[global::System.Runtime.CompilerServices.SpecialName()]
		internal static string GetResourceTextD() {
			return global::IxroLio.Portfolio.Simulation.Views.ctlSimulationSummary.GetResourceString<string, global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, global::PortfolioCharts.CorrelationPartControl.ResolveText(0, null, 3, 659709929), resourceCulture, 'ɩ', 609);
		}
		
		[global::System.Runtime.CompilerServices.SpecialName()]
		internal static string GetResourceTextE() {
			return global::IxroLio.Portfolio.Simulation.Views.ctlSimulationSummary.GetResourceString<string, global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, global::PortfolioCharts.PortfolioWorkspaceControl.LookupString(2016742545, 2, null, '2'), resourceCulture, 'ß', 215);
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		static Import() {
			global::PortfolioCharts.SimulationOptions.RegisterResourceResolver();
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void ApplyPercentSetting<T0>(T0 m, bool s, int @as, short by) where T0 : global::galdaLio.Analysis.OptionEvaluatorInput {
			m.IsPercent = s;
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void ApplyVisibility<T0>(T0 m, bool s, char @as, short by) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridElement {
			m.Visible = s;
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void DisposeCancellationSource<T0>(T0 m, short s, char @as) where T0 : global::System.Threading.CancellationTokenSource {
			m.Dispose();
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static double GetMeasureValue<T0>(T0 m, global::galdaLio.Analysis.AnalysisMeasureType s, int @as, short by) where T0 : global::galdaLio.Analysis.AnalysisPointData {
			return m[s];
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static string GetSubTitle<T0>(T0 m, short s, char @as) where T0 : global::IxroLio.Tools.FrmExportSettings {
			return (string)(object)m.SubTitle;
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void ApplyLicenseKey<T0, T1>(T0 m, T1 s, short @as, char by) where T0 : global::DevComponents.DotNetBar.SuperGrid.SuperGridControl where T1 : class {
			m.LicenseKey = (string)(object)s;
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static double MinimumOf(double m, double s, short @as, char by) {
			return global::System.Math.Min(m, s);
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static int GetWheelDelta<T0>(T0 m, char s, short @as) where T0 : global::System.Windows.Forms.MouseEventArgs {
			return m.Delta;
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void AssignAttachedControl<T0, T1>(T1 m, T0 s, short @as, int by) where T0 : global::System.Windows.Forms.Control where T1 : global::DevComponents.DotNetBar.SuperTabItem {
			m.AttachedControl = s;
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void AssignChartArea<T0, T1>(T1 m, T0 s, int @as, short by) where T0 : class where T1 : global::System.Windows.Forms.DataVisualization.Charting.Series {
			m.ChartArea = (string)(object)s;
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static string GetChartArea<T0>(T0 m, short s, int @as) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Series {
			return m.ChartArea;
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void SetLabelEnabled<T0>(T0 m, bool s, int @as, char by) where T0 : global::System.Windows.Forms.DataVisualization.Charting.LabelStyle {
			m.Enabled = s;
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void SetLegendBackColor<T0>(T0 m, global::System.Drawing.Color s, short @as, char by) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Legend {
			m.BackSecondaryColor = s;
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void SetAutoScaleDimensions<T0>(T0 m, global::System.Drawing.SizeF s, char @as, short by) where T0 : global::System.Windows.Forms.ContainerControl {
			m.AutoScaleDimensions = s;
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static int GetControlWidth<T0>(T0 m, char s, char @as) where T0 : global::System.Windows.Forms.Control {
			return m.Width;
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void RemoveNamedStrategy<T0, T1>(T0 m, T1 s, char @as, int by) where T0 : global::galdaLio.Portfolio.PortfolioData where T1 : class {
			m.RemoveStrategy((string)(object)s);
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static global::System.Drawing.Color GetBackgroundBottomColor<T0>(T0 m, int s, char @as) where T0 : global::galdaLio.Portfolio.PortfolioViewGreeksSettings {
			return m.BackgroundBottomColor;
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static global::DevComponents.DotNetBar.ElementStyle GetFooterStyle<T0>(T0 m, int s, short @as) where T0 : global::DevComponents.DotNetBar.Wizard {
			return m.FooterStyle;
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void SetLabelImeMode<T0>(T0 m, global::System.Windows.Forms.ImeMode s, char @as, short by) where T0 : global::System.Windows.Forms.Label {
			m.ImeMode = s;
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void SetDropDownStyle<T0>(T0 m, global::System.Windows.Forms.ComboBoxStyle s, short @as, short by) where T0 : global::System.Windows.Forms.ComboBox {
			m.DropDownStyle = s;
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void SetRowHeight<T0>(T0 m, int s, short @as, int by) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridTextRow {
			m.RowHeight = s;
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void ApplyAutoHedgeWeights<T0>(T0 m, short s, char @as) where T0 : global::galdaLio.Portfolio.PortfolioData {
			m.AutoSetHedgeWeights();
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static global::System.Threading.Tasks.Task CreateDelayTask(int m, char s, int @as) {
			return global::System.Threading.Tasks.Task.Delay(m);
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static double GetPriceMultiplier<T0>(T0 m, int s, short @as) where T0 : global::galdaLio.BloombergImport.DbBloombergAnalysis {
			return m.PriceMultiplier;
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static global::System.DateTime GetLastDateTime2<T0>(T0 m, char s, short @as) where T0 : global::DataFeed.BarSerieInterface {
			return m.GetLastDateTime();
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static global::System.Exception GetLastLoadSaveException(char m, char s) {
			object by = global::calneVo.LoadSave.GetLastException();
			return by as global::System.Exception;
		}
		
		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static double GetCorrelationValue<T0, T1>(T0 m, T1 s, char @as, char by) where T0 : global::galdaLio.Portfolio.PortfolioData where T1 : class {
			return m.GetUnscaledCorrelationForUnderlying((string)(object)s);
		}
		
		internal sealed class TabComponents {
			
			internal global::System.ComponentModel.IContainer Components;
			
			internal global::PortfolioCharts.CashFlowChartControl ContentPanel;
			
			internal global::PortfolioCharts.PortfolioChartPanel NavigationBar;
			
			internal global::PortfolioCharts.ExposureChartControl TabStrip;
			
			internal global::DevComponents.DotNetBar.SuperTabControlPanel SummaryPanel;
			
			internal global::DevComponents.DotNetBar.SuperTabItem SummaryTab;
			
			internal global::DevComponents.DotNetBar.SuperTabItem DetailTab;
			
			internal global::DevComponents.DotNetBar.SuperTabItem ChartTab;
			
			internal global::DevComponents.DotNetBar.SuperTabControlPanel DetailPanel;
			
			internal global::DevComponents.DotNetBar.SuperTabControlPanel ChartPanel;
			
			internal TabComponents() {
			}
		}
	}
}

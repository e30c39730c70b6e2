using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using lorriTix.Resources.Controls;
namespace lorriTix.Resources.Forms
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal sealed class FrmRealMarketSettingsHeaders_it
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal FrmRealMarketSettingsHeaders_it()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					resourceMan = new ResourceManager("lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.it", CtlPairsPortfolio_it.GetOwnerAssembly(typeof(FrmRealMarketSettingsHeaders_it), 'ª', 226));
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

		[SecuritySafeCritical]
		static FrmRealMarketSettingsHeaders_it()
		{
			lorriTix.Resources.Controls.ctlCointegrationMonitor.InitializeResolver();
		}

		[SecuritySafeCritical]
		internal static GridPanel GetPrimaryGridPanel<T0>(T0 grid, int keyA, char keyB) where T0 : SuperGridControl
		{
			return grid.PrimaryGrid as GridPanel;
		}

		[SecuritySafeCritical]
		internal static void ApplyGridPanelSettings<T0>(T0 panel, bool value, short keyA, char keyB) where T0 : GridPanel
		{
			switch ((keyA ^ keyB) - 74)
			{
			case 0:
				panel.MultiSelect = value;
				break;
			case 1:
				panel.OnlySendFinalRowActivatedEvents = value;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static bool IsControlHandleCreated<T0>(T0 control, short keyA, char keyB) where T0 : Control
		{
			return control.IsHandleCreated;
		}

		[SecuritySafeCritical]
		internal static Assembly ResolveAssembly(short keyA, int keyB)
		{
			return Assembly.GetExecutingAssembly();
		}

		[SecuritySafeCritical]
		internal static int AddColumn<T0, T1>(T0 columns, T1 column, char keyA, char keyB) where T0 : GridColumnCollection where T1 : GridColumn
		{
			return columns.Add(column);
		}

		[SecuritySafeCritical]
		internal static double[] GetYValues<T0>(T0 point, char keyA, int keyB) where T0 : DataPoint
		{
			return point.YValues;
		}

		[SecuritySafeCritical]
		internal static void BeginGridUpdate<T0>(T0 grid, short keyA, int keyB) where T0 : SuperGridControl
		{
			grid.BeginUpdate();
		}

		[SecuritySafeCritical]
		internal static void EndGridUpdate<T0>(T0 grid, int keyA, short keyB) where T0 : SuperGridControl
		{
			grid.EndUpdate();
		}

		[SecuritySafeCritical]
		internal static void SetSeriesChartType<T0>(T0 series, SeriesChartType chartType, int keyA, char keyB) where T0 : Series
		{
			series.ChartType = chartType;
		}

		internal sealed class SplitterLayout
		{
			internal App.Charting.SpreadChartControl4 Primary;

			internal App.Charting.SpreadChartControl3 Secondary;

			internal ExpandableSplitter Splitter;

			internal SplitterLayout()
			{
			}
		}
	}
}

/*
 * Nested helper types and static one-line wrappers for the Bloomberg import form.
 * DeserializerFactory holds static hooks that hand out JSON deserializers and a key transform.
 * ActionState and LoadContext keep arguments and later pass them to the form's RefreshGridRows and
 * BuildCurrencyRows. ViewState groups portfolio, evaluation and chart state with the form's
 * controls. Every static constructor calls SimulationOptions.RegisterResourceResolver before its
 * type's first use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using Nevron.Chart.WinForm;
using RestSharp.Deserializers;
using calneVo;
using zalneBex;
using galdaLio;
using beeUI;
using galdaLio.Strategies;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
	using galdaLio.Analysis;
	internal sealed partial class BloombergImportForm : MetroForm
	{
		[Serializable]
		internal sealed class DeserializerFactory
		{
			/// <summary>
			/// Assigned only in the static constructor, after the resolver is registered, so any
			/// read of Instance sees a registered resolver.
			/// </summary>
			public static readonly DeserializerFactory Instance;

			public static Func<IDeserializer> PrimaryDeserializer;

			public static Func<IDeserializer> SecondaryDeserializer;

			public static Func<IDeserializer> TertiaryDeserializer;

			public static Func<IDeserializer> QuaternaryDeserializer;

			public static Func<IDeserializer> QuinaryDeserializer;

			public static Func<string, string> KeyTransform;

			[SecuritySafeCritical]
			static DeserializerFactory()
			{
				SimulationOptions.RegisterResourceResolver();
				Instance = new DeserializerFactory();
			}

			/// <summary>
			/// Each of the five Create methods builds a new adapter through
			/// JsonSerializerAdapter.Create; their shapes match the Func&lt;IDeserializer&gt;
			/// fields above.
			/// </summary>
			internal IDeserializer CreatePrimary()
			{
				return JsonSerializerAdapter.Create();
			}

			internal IDeserializer CreateSecondary()
			{
				return JsonSerializerAdapter.Create();
			}

			internal IDeserializer CreateTertiary()
			{
				return JsonSerializerAdapter.Create();
			}

			internal IDeserializer CreateQuaternary()
			{
				return JsonSerializerAdapter.Create();
			}

			internal IDeserializer CreateQuinary()
			{
				return JsonSerializerAdapter.Create();
			}

			/// <summary>
			/// Returns its input unchanged and matches the Func&lt;string, string&gt; shape of
			/// KeyTransform, so it fits there as an identity mapping.
			/// </summary>
			internal string PassThrough(string s)
			{
				return s;
			}
		}

		internal sealed class ActionState
		{
			public BloombergImportForm Owner;

			public List<RateRow> Items;

			public bool Flag;

			/// <summary>
			/// Passes the stored list and flag to the form; Owner must be set first, or this throws
			/// NullReferenceException.
			/// </summary>
			internal void Execute()
			{
				Owner.RefreshGridRows(Items, Flag);
			}

			[SecuritySafeCritical]
			static ActionState()
			{
				SimulationOptions.RegisterResourceResolver();
			}
		}

		internal sealed class LoadContext
		{
			public BloombergImportForm Owner;

			public string Symbol;

			public HashSet<string> Symbols;

			internal void Execute()
			{
				// Runs the currency-row build with the symbol and set captured in the fields, so a
				// caller can fill the fields and hand Execute off as a parameterless callback.
				Owner.BuildCurrencyRows(Symbol, Symbols);
			}

			[SecuritySafeCritical]
			static LoadContext()
			{
				SimulationOptions.RegisterResourceResolver();
			}
		}

		/// <summary>
		/// LayoutKind.Auto lets the runtime reorder these fields, so the struct has no fixed memory
		/// layout for interop.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct ViewState
		{
			internal PortfolioData Portfolio;

			internal ThreadSafeBool IsRunning;

			internal OptionEvaluatorInput EvaluatorInput;

			internal Dictionary<string, List<AnalysisPointData>> AnalysisPointsByKey;

			internal PayoffRange PrimaryPayoffRange;

			internal PayoffRange SecondaryPayoffRange;

			internal PayoffRange TertiaryPayoffRange;

			internal string SelectedName;

			internal string Title;

			internal List<AnalysisMeasureType> MeasureTypes;

			internal Chart3DAxisInput AxisInput;

			internal OptionEvaluatorInput OptionInput;

			internal IContainer Components;

			internal beeTableLayoutPanel LayoutPanel;

			internal ProgressBarX ProgressBar;

			internal System.Windows.Forms.Label StatusLabel;

			internal ButtonX ActionButton;

			internal NChartControl ChartControl;
		}

		[SecuritySafeCritical]
		internal static bool CompareDates(DateTime first, DateTime second, int key, short salt)
		{
			// Strict comparison, so equal dates give false.
			return first < second;
		}

		[SecuritySafeCritical]
		internal static PageSettings GetPageSettings<T0>(T0 document, short key, char salt) where T0 : PrintDocument
		{
			return document.DefaultPageSettings;
		}

		[SecuritySafeCritical]
		internal static string NormalizeText<T0>(T0 text, short key, short salt) where T0 : class
		{
			// A null text, or a T0 that is not a string, becomes null through the as cast, and
			// Trim then throws NullReferenceException.
			return (text as string).Trim();
		}

		[SecuritySafeCritical]
		internal static double ComputeSquareRoot(double value, char key, int salt)
		{
			// Math.Sqrt gives NaN for negative input, for example -4 yields NaN rather than an
			// exception.
			return Math.Sqrt(value);
		}

		[SecuritySafeCritical]
		internal static double GetPositionMultiplier<T0>(T0 security, int key, short salt) where T0 : Security
		{
			return security.PositionMultiplier;
		}

		[SecuritySafeCritical]
		internal static void SetTitleVisibility<T0>(T0 title, bool visible, int key, char salt) where T0 : System.Windows.Forms.DataVisualization.Charting.Title
		{
			title.Visible = visible;
		}

		[SecuritySafeCritical]
		internal static bool IsControlDisposed<T0>(T0 control, int key, int salt) where T0 : Control
		{
			return control.IsDisposed;
		}

		[SecuritySafeCritical]
		internal static void SetTextColorScheme<T0>(T0 style, eColorSchemePart part, char key, char salt) where T0 : ElementStyle
		{
			style.TextColorSchemePart = part;
		}

		[SecuritySafeCritical]
		internal static void SetSeriesSymbolSize<T0>(T0 cell, Size size, int key, int salt) where T0 : LegendCell
		{
			cell.SeriesSymbolSize = size;
		}

		[SecuritySafeCritical]
		internal static IEnumerable GetSelectedRows<T0>(T0 panel, char key, int salt) where T0 : GridPanel
		{
			return panel.SelectedRows;
		}

		[SecuritySafeCritical]
		internal static string JoinValues<T0, T1, T2>(T1 first, T0 second, T2 third, char key, char salt) where T0 : class where T1 : class where T2 : class
		{
			// string.Concat treats null as empty, so an argument that is not a string drops out:
			// "a", an object, "c" yields "ac".
			return string.Concat(first as string, second as string, third as string);
		}

		[SecuritySafeCritical]
		internal static Logger GetDebugLogger(int key, int salt)
		{
			return Logger.Debugger;
		}

		[SecuritySafeCritical]
		internal static void SetFilterImageVisibility<T0>(T0 row, ImageVisibility visibility, char key, char salt) where T0 : GridGroupByRow
		{
			row.FilterImageVisibility = visibility;
		}

		[SecuritySafeCritical]
		internal static bool ApplyHedgeStrategy<T0, T1>(T0 portfolio, T1 strategy, char key, char salt) where T0 : PortfolioData where T1 : class
		{
			// A strategy object that is not a string reaches SetHedgeStrategy as null; the
			// returned bool comes straight from that call.
			return portfolio.SetHedgeStrategy(strategy as string);
		}

		[SecuritySafeCritical]
		internal static void SetFxStrategyFlag<T0>(T0 context, bool isFxStrategy, char key, int salt) where T0 : StrategyContext
		{
			context.IsFXStrategy = isFxStrategy;
		}
	}
}

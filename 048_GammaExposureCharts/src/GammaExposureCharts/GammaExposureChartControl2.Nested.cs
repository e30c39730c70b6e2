/*
 * Supporting members of a WinForms chart control for gamma exposure data: static setup, chart
 * initialization, a load-time reset and four event raisers, plus nested helper classes used as
 * callback targets. Each raiser reads one handler (from the view model, a field or a property)
 * and, only when it is non-null, passes it with the sender and event args to
 * CtlViewGammaExposure.InvokeEventHandler. ChartUpdateState forwards a stored strategy context to
 * its owner. DelegateCache offers a singleton whose methods style annotations, select keys or
 * values, and set label text. EntryValueClosure returns a stored entry's value, and DialogHolder
 * disposes a form once it closes; each of these types calls InitializeResolver in its static
 * constructor before any other setup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using IxroLio.GammaExposure.Classes;
using IxroLio.UI;
using galdaLio.Strategies;

namespace GammaExposureCharts
{
	sealed partial class GammaExposureChartControl2 : AbstractPartControl
	{
		/// <summary>
		/// Runs once per type, before first use; the resolver is initialized before OriginPoint is
		/// assigned (-1, -1).
		/// </summary>
		[SecuritySafeCritical]
		static GammaExposureChartControl2()
		{
			IxroLio.GammaExposure.Resources.CtlViewGammaExposure.InitializeResolver();
			OriginPoint = new System.Drawing.Point(-1, -1);
		}

		void InitializeChart()
		{
			// Chart setup is delegated entirely to SyntheticGexEstimator.RefreshChart, which
			// receives the chart together with fixed arguments.
			SyntheticGexEstimator.RefreshChart(chart, 'Ύ', 1001);
		}

		void HandleLoad()
		{
			// Loading only clears the displayed values, so the control starts from a cleared state
			// rather than leftover readings.
			ClearDisplayValues();
		}

		void RaiseSelectionChanged(object m, System.EventArgs am)
		{
			// The handler is copied to a local first, so the null check and the invocation use the
			// same reference even if the property changes in between; the same pattern is used by
			// the other three raisers.
			var an = viewModel.CallHandler;
			if (an == null)
				return;

			IxroLio.GammaExposure.Views.CtlViewGammaExposure.InvokeEventHandler(an, m, am, 86, 11);
		}

		void RaiseExpiryChanged(object m, System.EventArgs am)
		{
			var an = refreshHandler;
			if (an == null)
				return;

			IxroLio.GammaExposure.Views.CtlViewGammaExposure.InvokeEventHandler(an, m, am, 224, 189);
		}

		void RaiseRefreshRequested(object m, System.EventArgs am)
		{
			var an = viewModel.PutHandler;
			if (an == null)
				return;

			IxroLio.GammaExposure.Views.CtlViewGammaExposure.InvokeEventHandler(an, m, am, 124, 33);
		}

		void RaiseDataRefreshed(object m, System.EventArgs am)
		{
			var an = RefreshHandler;
			if (an == null)
				return;

			IxroLio.GammaExposure.Views.CtlViewGammaExposure.InvokeEventHandler(an, m, am, 813, 880);
		}

		sealed class ChartUpdateState
		{
			internal galdaLio.Strategies.StrategyContext context;
			internal GammaExposureChartControl2 owner;

			/// <summary>
			/// Requires owner to be set beforehand, otherwise this call throws a
			/// NullReferenceException; context is passed as stored, even if null.
			/// </summary>
			internal void RefreshContext()
			{
				owner.ApplyStrategy(context);
			}

			[SecuritySafeCritical]
			static ChartUpdateState()
			{
				IxroLio.GammaExposure.Resources.CtlViewGammaExposure.InitializeResolver();
			}
		}
		[Serializable]
		sealed class DelegateCache
		{
			/// <summary>
			/// The single shared instance is created in the static constructor, so it exists before
			/// any delegate built from its methods is used.
			/// </summary>
			internal static readonly GammaExposureChartControl2.DelegateCache
				Instance;
			internal static System.Action<System.Windows.Forms.DataVisualization.Charting.VerticalLineAnnotation, System.Drawing.Color>
				VerticalLineStyleAction;
			internal static System.Action<System.Windows.Forms.DataVisualization.Charting.TextAnnotation, System.Drawing.Color>
				TextStyleAction;
			internal static System.Func<System.Collections.Generic.KeyValuePair<double, IxroLio.GammaExposure.Classes.GammaExposureData>, double>
				StrikeKeySelector;
			internal static System.Func<double, double>
				PassThroughSelector;
			internal static System.Func<double, double>
				IdentitySelector;
			internal static System.Func<double, double>
				ToDoubleSelector;
			internal static System.Func<System.Collections.Generic.KeyValuePair<double, IxroLio.GammaExposure.Classes.GammaExposureData>, double>
				StrikeKeyValueSelector;
			internal static System.Func<System.Windows.Forms.DataVisualization.Charting.DataPoint, double>
				DataPointYSelector;
			internal static System.Action<System.Windows.Forms.Label, System.Tuple<double, double, string, string>>
				LabelTextAction;

			[SecuritySafeCritical]
			static DelegateCache()
			{
				IxroLio.GammaExposure.Resources.CtlViewGammaExposure.InitializeResolver();
				Instance = new GammaExposureChartControl2.DelegateCache();
			}

			/// <summary>
			/// A null annotation is ignored; otherwise the same color goes through three
			/// SetAnnotationColors calls, becomes the line color, and the shadow is hidden.
			/// </summary>
			internal void ApplyVerticalLineStyle(System.Windows.Forms.DataVisualization.Charting.VerticalLineAnnotation m, System.Drawing.Color am)
			{
				if (m == null)
					return;

				SyntheticGexEstimator.SetAnnotationColors<System.Windows.Forms.DataVisualization.Charting.Annotation>(m, am, 313, 268);
				SyntheticGexEstimator.SetAnnotationColors<System.Windows.Forms.DataVisualization.Charting.Annotation>(m, am, 630, 576);
				SyntheticGexEstimator.SetAnnotationColors<System.Windows.Forms.DataVisualization.Charting.Annotation>(m, am, 249, 206);

				m.LineColor = am;
				m.ShadowColor = System.Drawing.Color.Transparent;
			}

			internal void ApplyTextAnnotationStyle(System.Windows.Forms.DataVisualization.Charting.TextAnnotation m, System.Drawing.Color am)
			{
				if (m == null)
					return;

				// Unlike the vertical-line style, the passed color is used only for the text; the
				// other colors come from GetNamedColor.
				SyntheticGexEstimator.SetAnnotationColors<System.Windows.Forms.DataVisualization.Charting.Annotation>(m, GammaExposureCalculator.GetNamedColor(673, 666), 682, 671);
				SyntheticGexEstimator.SetAnnotationColors<System.Windows.Forms.DataVisualization.Charting.Annotation>(m, GammaExposureCalculator.GetNamedColor(1006, 981), 178, 132);

				m.LineColor = System.Drawing.Color.Transparent;
				m.ShadowColor = System.Drawing.Color.Transparent;

				// FromArgb(255, am) keeps the RGB of am but forces full opacity, e.g. a color with
				// alpha 128 and RGB (200, 50, 50) becomes alpha 255 with the same RGB.
				m.ForeColor = Color.FromArgb(255, am);
			}

			/// <summary>
			/// ReadStrikeKey and GetStrikeKey both return the dictionary key; the three double
			/// methods below return their input unchanged.
			/// </summary>
			internal double ReadStrikeKey(System.Collections.Generic.KeyValuePair<double, IxroLio.GammaExposure.Classes.GammaExposureData> m)
			{
				return m.Key;
			}
			internal double PassThroughDouble(double m)
			{
				return m;
			}
			internal double IdentityValue(double m)
			{
				return m;
			}
			internal double ToDoubleValue(double m)
			{
				return m;
			}
			internal double GetStrikeKey(System.Collections.Generic.KeyValuePair<double, IxroLio.GammaExposure.Classes.GammaExposureData> m)
			{
				return m.Key;
			}
			internal double GetDataPointYValue(System.Windows.Forms.DataVisualization.Charting.DataPoint m)
			{
				// The result is whatever GammaExposureCalculator.GetXValue yields for the data
				// point.
				return GammaExposureCalculator.GetXValue<System.Windows.Forms.DataVisualization.Charting.DataPoint>(m, 635, 516);
			}

			internal void ApplyLabelText(System.Windows.Forms.Label m, System.Tuple<double, double, string, string> am)
			{
				// Returns without change when either the label or the tuple is null; of the tuple
				// only Item3 is used, as the text applied to the label.
				if (m == null)
					return;

				var an = am;
				if (an == null)
					return;

				IxroLio.GammaExposure.Views.CtlViewGammaExposure.ApplyControlNameAndText<string, Control>(m, am.Item3, 517, 604);
			}
		}
		sealed class EntryValueClosure
		{
			internal System.Collections.Generic.KeyValuePair<double, IxroLio.GammaExposure.Classes.GammaExposureData> entry;

			/// <summary>
			/// Both parameters are ignored; the result depends only on the entry field, which must
			/// be assigned before this is called.
			/// </summary>
			internal IxroLio.GammaExposure.Classes.GammaExposureData GetEntryValue(double m, IxroLio.GammaExposure.Classes.GammaExposureData am)
			{
				return entry.Value;
			}

			[SecuritySafeCritical]
			static EntryValueClosure()
			{
				IxroLio.GammaExposure.Resources.CtlViewGammaExposure.InitializeResolver();
			}
		}
		sealed class DialogHolder
		{
			internal System.Windows.Forms.Form closingForm;

			/// <summary>
			/// Sender and args are ignored; the form stored in closingForm is disposed, so that
			/// field must be set before the Closed event fires.
			/// </summary>
			internal void OnFormClosed(object m, System.Windows.Forms.FormClosedEventArgs am)
			{
				SyntheticGexEstimator.DisposeComponent<System.ComponentModel.Component>(closingForm, 746, 709);
			}

			[SecuritySafeCritical]
			static DialogHolder()
			{
				IxroLio.GammaExposure.Resources.CtlViewGammaExposure.InitializeResolver();
			}
		}
	}
}

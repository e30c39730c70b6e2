/*
 * Holds the state for one trade decision: a list of messages, a buy-or-sell side, a threshold and
 * a tolerance. It also offers static one-line helpers that either read or set a single property,
 * or make a single call, on a WinForms control, a grid, a chart, a gauge frame, chart parameters,
 * a logger or a script parameter. The static helpers share no state with the instance fields or
 * with each other.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using beeAnalyzer;
using zalneBex;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Instrumentation;
using StockChartDX;
using StockChartDX.Headers;
using StockChartDX.PriceStyles.Settings;


namespace ChartDialogs
{
	internal sealed class TradeContext
	{
		/// <summary>
		/// Starts as an empty list for each instance, so callers can add to it without a null
		/// check.
		/// </summary>
		public List<string> Messages = new List<string>();

		public jallaLix.ExpertAdvisor.BuyOrSell Side = (jallaLix.ExpertAdvisor.BuyOrSell)2;

		public double Threshold;

		public double Tolerance;

		/// <summary>
		/// Reports only whether the control's window handle exists, not whether it is visible or
		/// enabled.
		/// </summary>
		internal static bool IsControlReady<T0>(T0 control, int key1, int key2) where T0 : Control
		{
			return control.IsHandleCreated;
		}

		internal static void SetShowCheckBox<T0>(T0 container, bool value, char key1, char key2) where T0 : GridContainer
		{
			container.ShowCheckBox = value;
		}

		internal static double GetPercentBoxSize<T0>(T0 parameters, char key1, char key2) where T0 : RenkoParameters
		{
			return parameters.PercentBoxSize;
		}

		internal static float GetBestBidAskLineWidth<T0>(T0 parameters, short key1, int key2) where T0 : HeatmapParameters
		{
			return parameters.BestBidAskLineWidth;
		}

		internal static Thread GetCurrentThread(short key1, short key2)
		{
			return Thread.CurrentThread;
		}

		/// <summary>
		/// Boxes the message to object before calling Logger.Info, so it accepts value types as
		/// well as references.
		/// </summary>
		internal static void WriteLog<T0, T1>(T1 logger, T0 message, short key1, char key2) where T1 : Logger
		{
			logger.Info((object)message);
		}

		internal static void SetParamStep<T0>(T0 param, double step, int key1, char key2) where T0 : beeScripts.Param
		{
			param.ParamStep = step;
		}

		/// <summary>
		/// Casts the name through object to string, so a T1 that is not a string throws
		/// InvalidCastException at runtime.
		/// </summary>
		internal static void ApplyObjectPosition<T0, T1>(T0 chart, T1 objectName, int startIndex, double startValue, int endIndex, double endValue, char key1, char key2) where T0 : StockChartControl where T1 : class
		{
			chart.SetObjectPosition((string)(object)objectName, startIndex, startValue, endIndex, endValue);
		}

		internal static controller GetUiController<T0>(T0 analyzerUi, char key1, char key2) where T0 : beeAnalyzerUI
		{
			// Casts the field through object, so a runtime type that is not controller throws
			// InvalidCastException.
			return (controller)(object)analyzerUi.myUiController;
		}

		internal static void SetHeaderGroup<T0>(T0 header, int group, int key1, char key2) where T0 : CtlHisoricalSeriesHeader
		{
			header.SetGroup(group);
		}

		internal static Color GetDarkGrayColor(char key1, int key2)
		{
			return Color.DarkGray;
		}

		internal static void SetFrameSigmaFocus<T0>(T0 frame, float value, short key1, char key2) where T0 : GaugeFrame
		{
			frame.FrameSigmaFocus = value;
		}

		internal static int AddColumn<T0, T1>(T0 columns, T1 column, char key1, char key2) where T0 : GridColumnCollection where T1 : GridColumn
		{
			// Passes on the int that GridColumnCollection.Add returns for the added column.
			return columns.Add(column);
		}
	}
}

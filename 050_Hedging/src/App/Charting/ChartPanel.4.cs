using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using DataFeed;
using Nevron.UI;

namespace App.Charting
{
	internal sealed partial class ChartPanel : IxroLio.UI.AbstractPartControl
	{
		[System.Security.SecuritySafeCritical]
		internal static void SetListSelectedIndex<T0>(T0 list, int index, short key1, char key2) where T0 : System.Windows.Forms.ListControl
		{
			list.SelectedIndex = index;
		}

		[System.Security.SecuritySafeCritical]
		internal static double GetSecurityUnrealized<T0>(T0 security, int key1, short key2) where T0 : galdaLio.Security
		{
			return security.UnRealized;
		}

		[System.Security.SecuritySafeCritical]
		internal static int GetOptionThresholdCount<T0>(T0 option, int selector, char key) where T0 : galdaLio.Option
		{
			// Only a selector/key pair whose XOR is 125 or 126 reads a real count; any other pair
			// falls through to the fixed value 9.
			switch ((key ^ selector) - 125)
			{
			case 0:
				return option.NumTimesThresholdON;
			case 1:
				return option.NumTimesThresholdOFF;
			default:
				// Callers cannot tell this 9 apart from a real threshold count of 9.
				return 9;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static Point GetCursorPosition(short key1, short key2)
		{
			return System.Windows.Forms.Cursor.Position;
		}

		[System.Security.SecuritySafeCritical]
		internal static int ShowTaskDialog<T0, T1, T2, T3, T4, T5>(T2 caption, T1 heading, string[] buttons, T4 owner, T5 content, T0 footer, bool flag, T3 checkText, short key1, short key2)
	where T0 : class
	where T1 : class
	where T2 : class
	where T3 : class
	where T4 : System.Windows.Forms.IWin32Window
	where T5 : class
		{
			// Each generic argument is cast with "as", so a non-string value reaches the dialog as
			// null.
			return beeUI.beeDialogs.ShowTaskDialog(caption as string, heading as string, buttons, owner, content as string, footer as string, flag, checkText as string);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetDrawZeroLine<T0>(T0 style, bool drawZeroLine, char key1, char key2) where T0 : DevComponents.DotNetBar.MicroCharts.LineMicroChartStyle
		{
			style.DrawZeroLine = drawZeroLine;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetBorderStyle<T0>(T0 border, BorderStyle3D style, char key1, char key2) where T0 : Nevron.UI.WinForm.Controls.NControlBorder
		{
			border.Style = style;
		}

		[System.Security.SecuritySafeCritical]
		internal static int GetExStyle<T0>(T0 createParams, short key1, short key2) where T0 : System.Windows.Forms.CreateParams
		{
			return createParams.ExStyle;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetVisible<T0>(T0 settings, bool visible, int key1, char key2) where T0 : DevComponents.Editors.InputButtonSettings
		{
			settings.Visible = visible;
		}

		private sealed partial class ChartLoadState
		{
			public List<Bar> Bars;

			public Underlying Underlying;

			public ChartSelection Selection;

			public ChartPanel Owner;

			public Option Option;

			public string DateFormat;

			public MethodInvoker Invoker;

			internal void LoadHistory()
			{
				string message;
				// The message from GetHistory is discarded, so a failed load only shows up as null
				// or too few bars.
				Bars = ControlAdder.Ⴐ<Security>(Underlying, 'θ', 971).GetHistory(Selection, out message, Guid.Empty);
			}

			internal void OnHistoryLoaded(Task task)
			{
				// Fewer than three bars, including a null result from the load, leaves the chart
				// undrawn and only sets the second chart title to a message.
				if (Bars == null || Bars.Count < 3)
				{
					ChartHelpers.SetTitleText<Title, string>(HedgeSecuritiesView.GetChartTitles<Chart>(Owner.chart, 226, '¯')[1], IxroLio.Hedging.Views.ctlViewHedging.Ⴗ(6, null, 0, 1760314293)
					, 349, 310);
					return;
				}

				// When this check is true, the load finishes without scheduling any drawing.
				if (ControlAdder.FindControl<Control>(Owner, 203, 252))
				{
					return;
				}

				// The delegate is created once and reused if this state object is completed again.
				if (Invoker == null)
				{
					Invoker = PopulateChart;
				}

				// The chart is filled on the UI thread because this continuation may run on a
				// worker thread; BeginInvoke returns without waiting.
				Owner.BeginInvoke(Invoker);
			}
		}
	}
}

/*
 * Gathers small static helpers and nested state classes for the partial OrderSignalHandler panel.
 * Each helper forwards to one library call or one property read or write: invalid file-name
 * characters, text-to-double parsing, a bar's open price, a size's height, an advisor's symbol, a
 * list-view hit test, a gauge's max pin, a pointer value and a band's read-only flag. The nested
 * classes carry state for callbacks: a shared callbacks instance, a commission calculator, a chart
 * context that checks bar closes and reruns the owner, a name-and-time check, and two holders for
 * grid and signal-panel controls.
 */
using calneVo;
using beeChart;
using jallaLix;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Instrumentation;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security;
using System.Windows.Forms;

namespace Charting
{
	internal sealed partial class OrderSignalHandler : BacktestChartPanel
	{
		[SecuritySafeCritical]
		internal static char[] GetInvalidFileChars(short check, int token)
		{
			return Path.GetInvalidFileNameChars();
		}

		[SecuritySafeCritical]
		internal static bool TryParseValue<T0>(T0 text, ref double result, short check, int token) where T0 : class
		{
			// The cast goes through object because T0 is only constrained to class; a T0 that is
			// not a string throws InvalidCastException here before parsing starts, while null
			// passes the cast.
			return calneVo.Extensions.ToDouble((string)(object)text, out result);
		}

		[SecuritySafeCritical]
		internal static void SetOpenPrice<T0>(T0 bar, double price, char check, char token) where T0 : BarInterface
		{
			bar.Open = price;
		}

		[SecuritySafeCritical]
		internal static int GetHeight(ref Size size, int check, int token)
		{
			return size.Height;
		}

		[SecuritySafeCritical]
		internal static void SetSymbolName<T0, T1>(T0 advisor, T1 symbol, short check, short token) where T0 : ExpertAdvisor where T1 : class
		{
			// The same cast through object applies, so a non-string symbol throws
			// InvalidCastException and a null symbol is stored as null.
			advisor.symbolName = (string)(object)symbol;
		}

		[SecuritySafeCritical]
		internal static ListViewItem HitTestItem<T0>(T0 listView, int x, int y, short check, short token) where T0 : ListView
		{
			// ListView.GetItemAt returns null when no item lies under the point, so callers must
			// handle a null result.
			return listView.GetItemAt(x, y);
		}

		[SecuritySafeCritical]
		internal static GaugePin GetPin<T0>(T0 scale, int check, short token) where T0 : GaugeScale
		{
			return ((GaugeScale)scale).MaxPin;
		}

		[SecuritySafeCritical]
		internal static void SetPointerValue<T0>(T0 pointer, double value, short check, short token) where T0 : GaugePointer
		{
			((GaugePointer)pointer).Value = value;
		}

		[SecuritySafeCritical]
		internal static void SetReadOnly<T0>(T0 band, bool readOnly, int check, char token) where T0 : DataGridViewBand
		{
			band.ReadOnly = readOnly;
		}

		[Serializable]
		internal sealed class Callbacks
		{
			/// <summary>
			/// Instance is built once by the static constructor and shared by all callers;
			/// DateTransform is not assigned in this class, so it stays null until some caller sets
			/// it.
			/// </summary>
			public static readonly OrderSignalHandler.Callbacks Instance;
			public static Func<DateTime, DateTime> DateTransform;

			static Callbacks()
			{
				OrderSignalHandler.Callbacks.Instance = new OrderSignalHandler.Callbacks();
			}

			public Callbacks()
			{
			}

			/// <summary>
			/// The incoming time is not read; the result comes only from
			/// ChartSettingsPanel2.CurrentTimestamp, so any two calls with different arguments
			/// return the same kind of value.
			/// </summary>
			internal DateTime Adjust(DateTime time)
			{
				return ChartSettingsPanel2.CurrentTimestamp('Ż', 'Ď');
			}
		}

		/// <summary>
		/// Owner and Size must both be set before Compute runs, because Compute reads
		/// Owner.settings and would throw on a null Owner.
		/// </summary>
		private sealed class CommissionContext
		{
			public OrderSignalHandler Owner;
			public double Size;

			public CommissionContext()
			{
			}

			internal double Compute(double price, double quantity)
			{
				// Quantity and price vary per call, while Size is fixed by the context, so one
				// context prices every trade at the same size.
				return TradeParams.ComputeCommission<StrategySettings>(this.Owner.settings, price, quantity, this.Size, 1.0, 36, 'c');
			}
		}

		internal sealed class ChartContext
		{
			public ctlChart2 Chart;
			public OrderSignalHandler Owner;

			public ChartContext()
			{
			}

			/// <summary>
			/// The close is wrapped in a nullable double because IsValidPrice takes double?; Chart
			/// must be set first or this throws.
			/// </summary>
			internal bool IsValidBar(BarInterface barInterface)
			{
				return this.Chart.Source.IsValidPrice(new double?(ControllerSelectionForm.GetBarClose<BarInterface>(barInterface, 542, 556)));
			}

			internal void Refresh()
			{
				// Refresh does nothing itself and hands all work to the owner's RunAndReport.
				this.Owner.RunAndReport();
			}
		}

		private sealed class ArgState
		{
			public OrderSignalHandler Owner;
			public string Name;
			public bool Force;

			public ArgState()
			{
			}

			/// <summary>
			/// GetName ignores its argument and returns the stored Name, so Name must be set before
			/// either method is used.
			/// </summary>
			internal bool Matches(string s)
			{
				return beeChart.Resources.ctlSidebarStrategy.CompareStrings<string, string>(s, this.Name, 51, 84);
			}

			internal string GetName(string s)
			{
				return this.Name;
			}

			/// <summary>
			/// The checks run in order: Force wins first, then the IsEarlierThan test against
			/// DateTime.MinValue, and only then the elapsed-time test, which reads the owner's
			/// chartHost.
			/// </summary>
			internal bool IsDue(DateTime time)
			{
				if (this.Force)
				{
					return true;
				}
				if (beeChart.Resources.frmStrategySettings.IsEarlierThan(time, DateTime.MinValue, 195, 199))
				{
					return true;
				}
				TimeSpan elapsed = DataEditorControl.DiffTime(ChartSettingsPanel2.CurrentTimestamp('ͤ', '̑'), this.Owner.chartHost.Ⴀ.Value, '#', ':');
				// The comparison is strict: 5.0 elapsed seconds gives false, while 5.1 gives true.
				return elapsed.TotalSeconds > 5.0;
			}
		}

		/// <summary>
		/// The constructor assigns nothing, so every control field starts as null and Index starts
		/// at 0.
		/// </summary>
		internal sealed class GridContext
		{
			internal ProgressPanel2 Progress;
			internal int Index;
			internal ButtonX FirstButton;
			internal ButtonX SecondButton;
			internal ButtonX ThirdButton;
			internal DataGridViewTextBoxColumn NameColumn;
			internal DataGridViewButtonColumn ActionColumn;
			internal beeTableLayoutPanel Layout;
			internal System.Windows.Forms.Label TitleLabel;
			internal System.Windows.Forms.Label InfoLabel;
			internal OptimizationEstimateControl Estimate;
			internal System.Windows.Forms.ToolTip ToolTip;
			internal beeSuperGrid Grid;

			internal GridContext()
			{
			}
		}

		/// <summary>
		/// Alerts and AlertCounts are concurrent dictionaries keyed by string, which allows updates
		/// from several threads. No field is set in the constructor, so all fields start null and
		/// LastUpdate starts at default(DateTime).
		/// </summary>
		internal sealed class SignalPanelState
		{
			internal ConcurrentDictionary<string, PrinoTec.EasyScript.Alert> Alerts;
			internal List<ChartOrder> Orders;
			internal ConcurrentDictionary<string, int> AlertCounts;
			internal DateTime LastUpdate;
			internal ctlChart2 Chart;
			internal EventHandler<string> MessageReceived;
			internal IContainer Components;
			internal DataGridViewTextBoxColumn NameColumn;
			internal ButtonX Button1;
			internal ButtonX Button2;
			internal ButtonX Button3;
			internal ButtonX Button4;
			internal ButtonX Button5;
			internal ButtonX Button6;
			internal ButtonX Button7;
			internal System.Windows.Forms.Label MessageLabel;
			internal PanelEx HeaderPanel;
			internal GroupPanel FirstGroup;
			internal GroupPanel SecondGroup;
			internal beeCheckBoxList SymbolList;
			internal CheckBoxX EnabledCheckBox;
			internal beeTableLayoutPanel Layout;
			internal TextBoxX FilterTextBox;

			internal SignalPanelState()
			{
			}
		}
	}
}

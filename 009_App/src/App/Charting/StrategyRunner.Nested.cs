// ControllerSelectionForm stands in App.ChartSettings (ChartDialogs holds another version of it).
using ControllerSelectionForm = App.ChartSettings.ControllerSelectionForm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using miraFen;
using jallaLix;
using zalneBex;
using DevComponents.DotNetBar;
using PrinoTec.EasyScript;

namespace App.Charting
{
	internal sealed partial class StrategyRunner : BacktestController2
	{
		internal sealed partial class ChartTimeHelpers
		{
			/// <summary>
			/// Cancelled downloads are dropped without logging, and a failed download is logged
			/// with its exception. Otherwise the trimmed response is compared against an expected
			/// text, and only a mismatch is logged, together with the raw result.
			/// </summary>
			internal void OnDownloadCompleted(object sender, DownloadStringCompletedEventArgs e)
			{
				if (e.Cancelled)
				{
					return;
				}
				if (e.Error != null)
				{
					Logger.Main.Error(miraFen.Resources.frmOptimizeParameter.DecodeString(26, 403852540, 0), e.Error);
					return;
				}
				if (e.Result.Trim() != ValueEventArgs.DecodeString(8, 1311280996, null, 26))
				{
					Logger.Main.ErrorFormat(miraFen.Resources.chartSignal.DecodeStringFromTable(1, 132091480, 'Ý'), e.Result);
				}
			}

			/// <summary>
			/// The argument is not used, so the result comes from BarGridForm.GetNow alone.
			/// </summary>
			internal DateTime ConvertTime(DateTime a)
			{
				return BarGridForm.GetNow(991, 1018);
			}
		}

		/// <summary>
		/// Owner and Chart must both be set before CalculateCost runs, because the calculation
		/// reads the owner's strategy settings and the chart's effective order symbol.
		/// </summary>
		private sealed class BrokerCostCalculator
		{
			public StrategyRunner Owner;

			public ctlChart Chart;

			public BrokerCostCalculator()
			{
			}

			internal double CalculateCost(double a, double c)
			{
				// Both amounts go to the shared cost routine unchanged, along with the symbol's
				// point value and lot size.
				return miraFen.ctlStrategySettingsBrokerCosts.CalculateCosts(Owner.GetStrategySettings(), a, c, Chart.EffectiveOrdersSymbol.PointValue, Chart.EffectiveOrdersSymbol.LotSize, 668, 648);
			}
		}

		/// <summary>
		/// Holds the runner and the script message so that Relay can show the message text on the
		/// runner's chart later, outside the place where the message arrived.
		/// </summary>
		internal sealed class HandlerClosure
		{
			public StrategyRunner Owner;

			public ScriptMessageEventArgs Args;

			public HandlerClosure()
			{
			}

			internal void Relay()
			{
				Owner.ShowChartMessage(ObjectPropertiesDialog.GetMessageText(Args, 934, 962));
			}
		}

		private sealed class CellValueBox
		{
			public string text;

			public CellValueBox()
			{
			}

			/// <summary>
			/// Both arguments are ignored, and the stored text is returned as is. This lets the box
			/// fill a two-string callback slot.
			/// </summary>
			internal string GetText(string a, string c)
			{
				return text;
			}
		}

		private sealed class EntryBox
		{
			public KeyValuePair<string, string> Pair;

			public EntryBox()
			{
			}

			/// <summary>
			/// The same two-string shape as CellValueBox. The arguments are ignored and the
			/// captured pair's value is returned.
			/// </summary>
			internal string GetPairValue(string a, string c)
			{
				return Pair.Value;
			}
		}

		internal sealed class PairValueGetterB
		{
			public KeyValuePair<string, string> Pair;

			public PairValueGetterB()
			{
			}

			internal string GetPairValue(string a, string c)
			{
				return Pair.Value;
			}
		}

		private sealed class ExistingPairBox
		{
			public KeyValuePair<string, string> Pair;

			public ExistingPairBox()
			{
			}

			internal string GetPairValue(string a, string c)
			{
				return Pair.Value;
			}
		}

		private sealed class IncomingPairBox
		{
			public KeyValuePair<string, string> Pair;

			public IncomingPairBox()
			{
			}

			internal string GetPairValue(string a, string c)
			{
				return Pair.Value;
			}
		}

		internal sealed class OrderFilter
		{
			public int RecordId;

			public OrderFilter()
			{
			}

			/// <summary>
			/// A trade passes only when its record equals RecordId and its signal is BUY or SELL.
			/// For example, with RecordId 7, a BUY on record 7 passes, but a BUY on record 8 or any
			/// other signal on record 7 fails.
			/// </summary>
			internal bool IsTradeValid(Trade a)
			{
				if (a.Record != RecordId)
				{
					return false;
				}
				if (a.Signal == SignalType.BUY)
				{
					return true;
				}
				return a.Signal == SignalType.SELL;
			}
		}

		internal sealed class ChartState
		{
			public StrategyRunner Owner;

			public ctlChart Chart;

			public string Caption;

			public ChartState()
			{
			}

			internal void ShowNotification()
			{
				// Shows the runner's notification form with the chart title and this caption.
				EquiVolumeShadowOptionsPanel.SetFrameSigma<string, string, frmSignalNotification>(Owner.notificationForm, Chart.Title, Caption, '¡', '\u0084');
			}
		}

		internal sealed class ChartStepState
		{
			public TradeState Context;

			public StrategyRunner Owner;

			public ChartStepState()
			{
			}

			internal bool IsDifferentSignal(SignalType a)
			{
				// True when the given signal differs from the signal of the context's trade.
				return !(a == Context.Trade.Signal);
			}

			internal SignalType GetSignal(SignalType a)
			{
				return Context.Trade.Signal;
			}
		}

		internal sealed class SignalPredicateHolder
		{
			public bool IsReady;

			public StrategyRunner.ChartStepState Source;

			public SignalPredicateHolder()
			{
			}

			/// <summary>
			/// Returns true at once when IsReady is set or when CompareDates holds for the date
			/// against DateTime.MinValue. Otherwise it measures the time from the engine's last
			/// update to now.
			/// </summary>
			internal bool IsExpired(DateTime a)
			{
				if (IsReady)
				{
					return true;
				}
				if (ParameterOptionsPanel.CompareDates(a, DateTime.MinValue, 'ͤ', '͂'))
				{
					return true;
				}
				TimeSpan c = ControllerSelectionForm.GetElapsed(BarGridForm.GetNow(135, 162), Source.Owner.engine.lastUpdate.Value, 939, 919);
				// The comparison is strict. An elapsed time of exactly 5.0 seconds returns false,
				// and 5.1 seconds returns true.
				return c.TotalSeconds > 5.0;
			}
		}

		internal sealed class AddOrUpdateClosure
		{
			public StrategyRunner.PendingOrder Target;

			public AddOrUpdateClosure()
			{
			}

			/// <summary>
			/// The key and the current value are ignored, so any existing entry is replaced by
			/// Target.
			/// </summary>
			internal StrategyRunner.PendingOrder Resolve(Guid a, StrategyRunner.PendingOrder c)
			{
				return Target;
			}
		}

		private sealed class BacktestErrorReader
		{
			public BacktestErrorArgs Args;

			public BacktestErrorReader()
			{
			}

			internal bool HasError(string a)
			{
				// True when the given text differs from the error text read from Args.
				return a != RenkoStyleEditor.GetErrorText(Args, 8, 0);
			}

			internal string GetErrorMessage(string a)
			{
				return RenkoStyleEditor.GetErrorText(Args, 541, 533);
			}
		}

		/// <summary>
		/// Only holds references to the dialog's container, label, button and panel, and has no
		/// behaviour of its own.
		/// </summary>
		internal sealed class DialogControls
		{
			internal IContainer Container;

			internal Label StatusLabel;

			internal ButtonX OkButton;

			internal PanelEx MainPanel;

			internal DialogControls()
			{
			}
		}
	}
}

/*
 * Hands histogram data to the owning control's window thread, and defines small numeric helpers
 * whose methods fit the Func<DateTime, double, double> shape used by Evaluator.
 */
using beeUI;
using IxroLio.UI;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PortfolioCharts
{
	internal sealed partial class CashFlowChartPanel : global::IxroLio.UI.AbstractPartControl
	{
		private sealed partial class HistogramContext
		{
			internal void PostWhenReady(Task m)
			{
				// When IsReady returns true, nothing is stored or posted.
				if (BackgroundHelpers.IsReady<Control>(this.Owner, 'Ŏ', 'ű'))
				{
					return;
				}
				// Data goes into shared state before the message is posted, so it is already in
				// place when the window handles the message.
				this.Owner.SharedState.Set(this.Data);
				UIExtensions.PostMessage(this.Owner.HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
			}
		}

		private sealed class CashFlowBucket
		{
			public double Offset;

			public double Width;

			public double Bias;

			public Func<DateTime, double, double> Evaluator;

			/// <summary>
			/// The date argument plays no part in the result.
			/// </summary>
			internal double AddBase(DateTime m, double n)
			{
				return n + this.Offset;
			}

			internal double AddWidth(DateTime m, double n)
			{
				return n + this.Width;
			}

			internal double AddScaled(DateTime m, double n)
			{
				return n + this.Bias;
			}

			internal double AddTotal(DateTime m, double n)
			{
				return n + this.Bias;
			}

			internal double AddDelta(DateTime m, double n)
			{
				return n + this.Bias;
			}
		}

		private sealed class DailyTotals
		{
			public double Upper;

			public double Lower;

			/// <summary>
			/// Both arguments are ignored; with Upper 5 and Lower 2 the result is 3.
			/// </summary>
			internal double Span(DateTime m, double n)
			{
				return this.Upper - this.Lower;
			}
		}
	}
}

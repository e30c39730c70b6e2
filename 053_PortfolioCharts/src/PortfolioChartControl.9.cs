/*
 * Helpers nested in the chart control. PartScope.PostMessageContinuation checks in a loop whether
 * the owner is ready, then stores Series in the owner's pending state and posts a message to the
 * owner's window. The other classes each hold one number and add it to a value; the date argument
 * never changes the result. Each static constructor calls ChartPartControl.AttachResourceResolver
 * once, before its type is first used.
 */
using beeUI;
using IxroLio.UI;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PortfolioCharts {
	internal sealed partial class PortfolioChartControl : AbstractPartControl {
		private sealed partial class PartScope {
			internal void PostMessageContinuation(Task task) {
				int i;
				byte[] buffer = SelectionForm.Buffer;
				i = 1;
				while (true) {
					switch (i) {
					case 0:
						return;
					case 1:
						break;
					case 2:
						break;
					case 3:
						return;
					case 4:
						break;
					}
					// A false result ends the loop and leads to the post. A true result picks the
					// next case from table values, and cases 0 and 3 return without posting.
					if (!BackgroundHelpers.IsReady<Control>(this.Owner, 'Ȏ', 'ȱ')) {
						break;
					}
					i = (int)buffer[324] - (int)buffer[217];
				}
				// Set runs first, so the series is already in pendingState when the message is
				// queued.
				this.Owner.pendingState.Set(this.Series);
				// 1025 is WM_USER + 1, with both parameters zero.
				this.Owner.HWND.PostMessage(1025u, IntPtr.Zero, IntPtr.Zero);
			}

			[System.Security.SecuritySafeCritical]
			static PartScope() {
				ChartPartControl.AttachResourceResolver();
			}
		}

		private sealed class OffsetCalculator {
			public double BaseOffset;

			public double Increment;

			public OffsetCalculator()
			{
			}

			internal double AddBaseOffset(DateTime date, double value)
			{
				// For example, value 10 with BaseOffset 2.5 gives 12.5.
				double result = value + this.BaseOffset;
				PayoffChartForm.Separators[373] = (char)((PayoffChartForm.Separators[373] | PayoffChartForm.Separators[271]) & 219u);
				return result;
			}

			internal double AddIncrement(DateTime date, double value)
			{
				return value + this.Increment;
			}

			internal double AddIncrementSum(DateTime date, double value)
			{
				double result = value;
				double increment = this.Increment;
				ExposureSettingsControl.resourceBytes[519] = IxroLio.Portfolio.Resources.Controls.ctlPortfolio.PortfolioBytes[167];
				// This gives the same sum as AddIncrement.
				return result + increment;
			}

			[System.Security.SecuritySafeCritical]
			static OffsetCalculator()
			{
				ChartPartControl.AttachResourceResolver();
			}
		}

		private sealed class OffsetAdder
		{
			public double Offset;

			public OffsetAdder()
			{
			}

			internal double AddOffset(DateTime date, double value)
			{
				return value + this.Offset;
			}

			[System.Security.SecuritySafeCritical]
			static OffsetAdder()
			{
				ChartPartControl.AttachResourceResolver();
			}
		}

		private sealed class ExpiryRow
        {
			public double Weight;

			public ExpiryRow()
			{
			}

			internal double AddWeight(DateTime date, double value)
			{
				// Weight is added, not multiplied: value 4 with Weight 0.5 gives 4.5.
				return value + this.Weight;
			}

			[System.Security.SecuritySafeCritical]
			static ExpiryRow()
			{
				ChartPartControl.AttachResourceResolver();
			}
		}
	}
}

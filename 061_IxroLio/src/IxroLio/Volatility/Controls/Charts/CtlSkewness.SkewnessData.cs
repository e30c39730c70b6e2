/*
 * Samples, saves, loads and clears a skewness snapshot that the chart shows, held in
 * skewnessStatus alongside currentFileName and levelMarker.Enabled. Each public method does its
 * work only on the GUI thread; called from another thread, it posts a window message (1028 to
 * 1031) to the control's handle and returns without doing anything else. Sampling builds a status
 * from the calculator's current one, stamped with the underlying net price, time and days to
 * expiry. Saving samples first when no snapshot exists, and loading can rescale saved strikes to
 * the current price. Each path that gets past its checks ends with RefreshDisplay.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using IxroLio.Tools;
using IxroLio.UI;
using IxroLio.Volatility.Forms;
using VolatilityCharts;

namespace IxroLio.Volatility.Controls.Charts
{
	public partial class CtlSkewness : AbstractPartControl
	{
		public void SampleSkewness()
		{
			try
			{
				// Stops when the control is disposed or when IsControlReady returns true.
				if (base.IsDisposed || IxroLio.Volatility.Resources.ctlImpliedRealTime.IsControlReady<Control>(this, 'J', 78))
				{
					return;
				}
				if (Thread.CurrentThread.ManagedThreadId != this.m_guiThreadID)
				{
					UIExtensions.PostMessage(this.HWND, 1028u, IntPtr.Zero, IntPtr.Zero);
					return;
				}
				// Reads the field once, so the null check and the Status read use the same
				// calculator.
				SkewCalculator calculator = this.skewCalculator;
				SkewnessStatus status = (calculator != null) ? calculator.Status : null;
				if (status == null)
				{
					return;
				}
				// A MinValue or MaxValue expiry counts as no expiry, and nothing is sampled.
				if (this.Selection == null || this.Selection.Expiry == DateTime.MinValue || this.Selection.Expiry == DateTime.MaxValue)
				{
					return;
				}
				// Without a strategy or main underlying, the price stays NaN and the symbol stays
				// empty. A null Symbol gives a null ID, not an empty one.
				double num = double.NaN;
				object symbolId = string.Empty;
				if (this.strategy != null && this.strategy.UserDefinedMainUnderlying != null)
				{
					num = this.strategy.UserDefinedMainUnderlying.GetNetPrice(this.strategy.AnalysisDate, this.Selection.TradingClass, this.Selection.Expiry, this.strategy.UserDefinedMainUnderlying.Last);
					symbolId = this.strategy.UserDefinedMainUnderlying.Symbol?.Identifier;
				}
				DateTime now = DateTime.Now;
				// The result is fractional and is negative once expiry has passed. For example, an
				// expiry 36 hours ahead gives 1.5 days.
				TimeSpan value = this.Selection.Expiry - now;
				double totalDays = value.TotalDays;
				this.skewnessStatus = new SkewnessStatus(status)
				{
					UnderlyingPrice = num,
					SnapshotDateTime = now,
					DaysToExpiry = totalDays,
					SymbolID = (string)symbolId
				};
				this.levelMarker.Enabled = true;
				// The new snapshot does not come from a file, so the file name shown is cleared.
				this.currentFileName = string.Empty;
				this.RefreshDisplay();
			}
			catch (Exception ex)
			{
				// Exceptions are logged and not rethrown. SampleSkewness is the only method here
				// that catches them.
				Logger.Iceberg.Error(ex);
			}
		}

		public void SaveSkewness()
		{
			if (base.IsDisposed || IxroLio.Volatility.Resources.ctlImpliedRealTime.IsControlReady<Control>(this, '±', 181))
			{
				return;
			}
			if (Thread.CurrentThread.ManagedThreadId != this.m_guiThreadID)
			{
				UIExtensions.PostMessage(this.HWND, 1029u, IntPtr.Zero, IntPtr.Zero);
				return;
			}
			if (this.Selection == null || this.Selection.Expiry == DateTime.MinValue || this.Selection.Expiry == DateTime.MaxValue)
			{
				return;
			}
			// The suggested file name stays empty unless the strategy has a main underlying.
			string text = string.Empty;
			if (this.strategy != null && this.strategy.UserDefinedMainUnderlying != null)
			{
				DateTime now = DateTime.Now;
				TimeSpan timeToExpiry = this.Selection.Expiry - now;
				int days = (int)ColorPickerForm.RoundOrCeil(timeToExpiry.TotalDays, 'Ƨ', 'Ǥ');
				// The name is formatted from the security name, the current time and the rounded
				// days to expiry.
				text = string.Format(IxroLio.Volatility.Resources.CtlSkewness.GetTextK(), VolatilityViewSettings.GetSecurityName<Security>(this.strategy.UserDefinedMainUnderlying, 'ß', 'Ä'), now.ToString(IxroLio.Volatility.Properties.Resources.LookupString(5, null, 684263611, typeof(ComparisonRunner.PeriodSnapshot))), days);
			}
			object fileName = Globals.SaveDialog(StringTable.LookupString(2L, 4, 1668618757, null), Global.skewnessFolder, text);
			// An empty or null result from the dialog stops the save.
			if (string.IsNullOrEmpty((string)fileName))
			{
				return;
			}
			if (this.skewnessStatus == null)
			{
				this.SampleSkewness();
			}
			// Sampling can still leave no snapshot, for example with no calculator status, and
			// then nothing is written.
			if (this.skewnessStatus == null)
			{
				return;
			}
			// On failure an error dialog appears and the previous file name is kept. The display
			// refreshes either way.
			if (!this.skewnessStatus.SaveToFile((string)fileName))
			{
				beeDialogs.ShowTaskError("Info", "The skewness status file cannot be saved!", true, null);
			}
			else
			{
				this.currentFileName = Path.GetFileNameWithoutExtension((string)fileName);
			}
			this.RefreshDisplay();
		}

		public void LoadSkewness()
		{
			if (base.IsDisposed || IxroLio.Volatility.Resources.ctlImpliedRealTime.IsControlReady<Control>(this, 'Ϲ', 1021))
			{
				return;
			}
			if (Thread.CurrentThread.ManagedThreadId != this.m_guiThreadID)
			{
				UIExtensions.PostMessage(this.HWND, 1030u, IntPtr.Zero, IntPtr.Zero);
				return;
			}
			// Loading needs a main underlying, because the current net price may be used to
			// rescale strikes.
			if (this.strategy == null || this.strategy.UserDefinedMainUnderlying == null)
			{
				return;
			}
			if (this.Selection == null || this.Selection.Expiry == DateTime.MinValue || this.Selection.Expiry == DateTime.MaxValue)
			{
				return;
			}
			string symbolId = this.strategy.UserDefinedMainUnderlying.Symbol?.Identifier;
			object fileName = VolatilityViewSettings.ShowOpenDialog(StringTable.LookupString(11L, 3, 1668618754, null), Global.skewnessFolder, IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604673242), '·', 896);
			if (string.IsNullOrEmpty(fileName as string))
			{
				return;
			}
			object loaded = IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.LoadSkewnessStatus<string>((string)fileName, 133, 226);
			// Any result that is not a SkewnessStatus, null included, shows an error and leaves
			// the current snapshot as it is.
			if (!(loaded is SkewnessStatus))
			{
				IxroLio.Volatility.Properties.Resources.ShowErrorDialog<string, string, IWin32Window>(IxroLio.Volatility.Properties.Resources.LookupString(6, null, 684263862, typeof(IxroLio.Volatility.Controls.Views.CtlSkewnessSimplifiedView.SelectionCallbacks)), IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762227, 4, 6), true, null, 481, 'Ǖ');
				return;
			}
			SkewnessStatus skewnessStatus = (SkewnessStatus)loaded;
			if (this.simplifiedView.LowerStrip != null)
			{
				this.simplifiedView.LowerStrip.Text = IxroLio.Volatility.Resources.CtlSkewness.GetTextI();
			}
			this.levelMarker.Enabled = true;
			if (ImpliedVolatilityChart2.CompareStringValues(skewnessStatus.SymbolID, symbolId, 217, '\u009A'))
			{
				// When this check fails, the method returns after the strip text and marker have
				// already been changed, but the loaded status is not kept.
				if (!ColorPickerForm.CheckPriceValid(skewnessStatus.UnderlyingPrice, 'æ', 214))
				{
					IxroLio.Volatility.Properties.Resources.ShowErrorDialog<string, string, IWin32Window>("The underlying has been set already!", "Info", true, null, 700, 'ʈ');
					return;
				}
				if (this.simplifiedView.LowerStrip != null)
				{
					this.simplifiedView.LowerStrip.Text = string.Format(IxroLio.Volatility.Resources.CtlSkewness.GetStockVolatilityReferenceText(), skewnessStatus.UnderlyingPrice.ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762278, 8, 12), CultureInfo.InvariantCulture));
				}
				double underlyingPrice = this.strategy.UserDefinedMainUnderlying.GetNetPrice(this.strategy.AnalysisDate, this.Selection.TradingClass, this.Selection.Expiry, this.strategy.UserDefinedMainUnderlying.Last);
				// Strikes keep their ratio to the underlying. A saved call strike of 110 at a
				// price of 100 becomes 132 when the price is now 120.
				skewnessStatus.CallStrike = skewnessStatus.CallStrike / skewnessStatus.UnderlyingPrice * underlyingPrice;
				skewnessStatus.PutStrike = skewnessStatus.PutStrike / skewnessStatus.UnderlyingPrice * underlyingPrice;
				// This must come after both strike lines, because they divide by the saved price.
				skewnessStatus.UnderlyingPrice = underlyingPrice;
				this.levelMarker.Enabled = false;
			}
			// When the symbol comparison returns false, the loaded status is used unchanged with
			// the marker enabled.
			this.skewnessStatus = skewnessStatus;
			this.currentFileName = Path.GetFileNameWithoutExtension((string)fileName);
			this.RefreshDisplay();
		}

		public void ResetSkewness()
		{
			if (base.IsDisposed || IxroLio.Volatility.Resources.ctlImpliedRealTime.IsControlReady<Control>(this, 'ɕ', 593))
			{
				return;
			}
			if (Thread.CurrentThread.ManagedThreadId != this.m_guiThreadID)
			{
				UIExtensions.PostMessage(this.HWND, 1031u, IntPtr.Zero, IntPtr.Zero);
				return;
			}
			// Clears the snapshot and file name. Nothing is written to disk.
			this.skewnessStatus = null;
			this.currentFileName = string.Empty;
			this.RefreshDisplay();
		}
	}
}

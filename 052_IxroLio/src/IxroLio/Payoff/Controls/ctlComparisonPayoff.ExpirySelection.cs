/*
 * Maps expiry combo box selections onto date properties of the calculator, fills expiry combos
 * from strategy contexts and selects a date from code. SetExpiryDate sets exposure.IsLoaded while
 * it changes a selection, and OnComboBoxSelectionChanged returns early while that flag is set, so
 * a selection made from code is not written back into the calculator. Control updates are run on
 * the UI thread with Invoke. The clear methods reset dates to DateTime.MinValue.
 */
using zalneBex;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar.Controls;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace IxroLio.Payoff.Controls
{
	public partial class ctlComparisonPayoff : AbstractPartControl
	{
		#region Form event handlers

		/// <summary>
		/// Each combo is tied to one calculator date; the cases compare references, so a combo
		/// matching none of them falls to default and changes nothing.
		/// </summary>
		private void OnComboBoxSelectionChanged(object sender, EventArgs e)
		{
			try
			{
				if (sender is ComboBoxEx comboBox)
				{
					// True only while SetExpiryDate is changing the selection.
					if (exposure.IsLoaded) return;

					var comboItem = comboBox.SelectedItem as ComboItem;

					if (comboItem == null) return;

					// The item's value must be a DateTime; any other value throws here and the
					// exception is logged.
					var expiryDate = (DateTime)comboItem.Value;

					switch (sender)
					{
						case ComboBoxEx _ when comboBox == exposure.PeriodComboBox:
							calculator.Maturity = expiryDate;
							break;

						case ComboBoxEx _ when comboBox == strategyComboBox:
							calculator.StartDate = expiryDate;
							break;

						case ComboBoxEx _ when comboBox == StrategyComboBox:
							calculator.EndDate = expiryDate;
							break;

						case ComboBoxEx _ when comboBox == expiryComboBox:
							calculator.ValueDate = expiryDate;
							break;

						case ComboBoxEx _ when comboBox == exposure.SymbolComboBox:
							calculator.Delivery = expiryDate;
							break;

						default:
							break;
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}

		/// <summary>
		/// Returns the combo's dates in ascending order; a null combo gives an empty list, and
		/// items that are not ComboItem or whose value is not a DateTime are skipped.
		/// </summary>
		private static List<DateTime> GetExpiryDates(ComboBoxEx e)
		{
			var expiryDates = new List<DateTime>();

			if (e == null)
				return expiryDates;

			foreach (object item in e.Items)
			{
				if (!(item is ComboItem comboItem))
					continue;

				try
				{
					var expiryDate = (DateTime)comboItem.Value;
				
					expiryDates.Add(expiryDate);
				}
				catch
				{
					// fine
				}
			}

			expiryDates.Sort();

			return expiryDates;
		}

		private void ApplyToStrategies(StrategyContext context, List<StrategyContext> contexts)
		{
			var loader = new ComboBoxLoader();
			loader.Owner = this;

			try
			{
				if (IsDisposed) return;

				loader.Dates = new List<DateTime>();

				var loadExpiries = new Action<StrategyContext>(loader.LoadExpiries);
				loadExpiries(context);

				if (contexts != null)
				{
					foreach (var item in contexts)
						loadExpiries(item);
				}

				loader.Dates.Sort();
				loader.Caption = ctlChartsCompound.DecodeStringTable(null, 3, 3L, 925478709);
				loader.SettingIndex = 105;

				// The smallest gap between neighbouring sorted dates picks the caption; for dates
				// twelve hours apart minDays is 0.5, so the second caption is used.
				if (loader.Dates.Count > 1)
				{
					var minDays = double.PositiveInfinity;

					for (var i = 1; i < loader.Dates.Count; i++)
					{
						TimeSpan gap = loader.Dates[i] - loader.Dates[i - 1];
						minDays = Math.Min(minDays, gap.TotalDays);
					}

					if (minDays < 1d)
					{
						Size oldSize = TextRenderer.MeasureText(loader.Caption, Font);

						loader.Caption = ctlXHistoryRiskReward.DecodeString(13, 2, 1851093463);
						Size newSize = TextRenderer.MeasureText(loader.Caption, Font);

						// SettingIndex grows by the change in caption width, so 105 becomes 135
						// when the new text measures 30 pixels wider.
						loader.SettingIndex += newSize.Width - oldSize.Width;
					}
				}

				loader.ApplyAction = new Action<ComboBoxEx>(loader.PopulateComboBox);
				loader.Filter = new Func<ComboBoxEx, bool>(loader.HasDateChanges);

				// ApplySettings runs on the UI thread, and Invoke waits for it to finish.
				Invoke(new MethodInvoker(loader.ApplySettings));
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}

		private void SetExpiryDate(ComboBoxEx e, DateTime m)
		{
			var selection = new DateSelection();
			selection.Owner = this;
			selection.Combo = e;
			selection.Date = m;

			if (IsDisposed) return;

			if (selection.Combo == null) return;

			// A call from another thread is passed to selection.Execute on the UI thread, and
			// nothing more is done here.
			if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
			{
				Invoke(new MethodInvoker(selection.Execute));
				return;
			}

			try
			{
				exposure.IsLoaded = true;

				if (selection.Combo.DroppedDown) return;

				if (selection.Combo.Items.Count < 1) return;

				var expiryDates = GetExpiryDates(selection.Combo);

				if (expiryDates.Count < 1) return;

				// The index found in the sorted list is used as the combo index, so it matches the
				// chosen date only when the items are already in ascending order and each holds a
				// date.
				selection.Date = calneVo.Extensions.FindNearest(expiryDates, selection.Date);
				var index = expiryDates.IndexOf(selection.Date);

				if (index >= 0)
				{
					selection.Combo.SelectedIndex = index;
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				// Reset in finally so that later user selections reach the calculator even after
				// an early return or an exception.
				exposure.IsLoaded = false;
			}
		}

		#endregion Form event handlers

		#region update display
		/// <summary>
		/// Indexes 0 to 3 clear StartDate, EndDate, ValueDate and Delivery; any other value,
		/// negatives included, clears Maturity.
		/// </summary>
		public void ClearExpiryDateForStrategy(int strategyIndex)
		{
			switch (strategyIndex)
			{
				case 0:
					calculator.StartDate = DateTime.MinValue;
					break;

				case 1:
					calculator.EndDate = DateTime.MinValue;
					break;

				case 2:
					calculator.ValueDate = DateTime.MinValue;
					break;

				case 3:
					calculator.Delivery = DateTime.MinValue;
					break;

				default:
					calculator.Maturity = DateTime.MinValue;
					break;
			}
		}

		public void ClearAllExpiriesDates()
		{
			calculator.StartDate = DateTime.MinValue;
			calculator.EndDate = DateTime.MinValue;
			calculator.ValueDate = DateTime.MinValue;
			calculator.Delivery = DateTime.MinValue;
			calculator.Maturity = DateTime.MinValue;
		}
		#endregion Update Display
	}
}

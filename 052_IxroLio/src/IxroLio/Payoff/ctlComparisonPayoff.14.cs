#region Using declarations
using calneVo;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.OpenInterest;
using IxroLio.Payoff.Controls;
using IxroLio.Payoff.Forms;
using IxroLio.Payoff.Resources;
using IxroLio.Tools;
using IxroLio.UI;
using Montecarlo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
#endregion

namespace IxroLio.Payoff
{
	/// <summary>
	/// This class is the user control where the Payoff charts are hold.
	/// </summary>
	public partial class ctlComparisonPayoff : AbstractPartControl
	{
		#region Rendering related functions
		/// <summary>
		/// This function takes the combobox on the user control and puts the dates into a List and returns it.
		/// </summary>
		/// <param name="portfolio">This is the secondary combo that we need to pull the dates from.</param>
		/// <returns>Returns a list of all dates in the given combo.</returns>
private static List<DateTime> GetExpiriesFromComboChoices(ComboBoxEx portfolio)
{
    List<DateTime> _expiryDates = new List<DateTime>();


    if (portfolio == null)
return _expiryDates;

	var items=portfolio.Items.OfType<beeUI.ComboItem>().ToList();
    foreach (beeUI.ComboItem comboItem in items)
    {
        try
        {
            // Items whose Value is not a DateTime throw on the cast and are skipped, so the
            // returned list can be shorter than the combo.
            DateTime dateTime = (DateTime) comboItem.Value;
            _expiryDates.Add(dateTime);
        }
        catch
        {
            continue;
        }
    }

    // The list is sorted by date, so an index in it is not a combo index unless the combo is
    // already sorted.
    _expiryDates.Sort();
return _expiryDates;
}

		/// <summary>
		/// This method takes the given date and finds it's index in the given combo and
		/// selects it in the UI thread
		/// </summary>
		/// <param name="cbo">combo to use</param>
		/// <param name="dateTime">date to find</param>
		private void CheckStripLinesDate(ComboBoxEx cbo, DateTime dateTime)
		{
			if (Disposing || IsDisposed)
				return;

			if (cbo == null)
				return;

			// Called from a non-interface thread, the work is re-posted with BeginInvoke and this
			// call returns at once, so the selection happens later on the thread that owns the
			// combo.
			if (!m_guiThreadID.Equals(Thread.CurrentThread.ManagedThreadId))
			{
				this.BeginInvoke(
					new Action<ComboBoxEx, DateTime>(CheckStripLinesDate), cbo, dateTime);
				return;
			}

			try
			{
				// The flag stays set while SelectedIndex is changed and the finally block always
				// resets it, even on an early return or an exception.
				j.ႰႥ = true;

				if (cbo.IsDisposed)
					return;
				if (cbo.Items.Count < 1)
					return;
				List<DateTime> lExpDates = GetExpiriesFromComboChoices(cbo);
				if (lExpDates.Count < 1)
					return;

				// FindNearest returns a value taken from the list, so IndexOf finds it, and the
				// index matches the combo only when the sorted list has the same order as the
				// combo items.
				dateTime = lExpDates.FindNearest(dateTime);
				int nFind = lExpDates.IndexOf(dateTime);
				if (nFind >= 0)
				{
					cbo.SelectedIndex = nFind;
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				j.ႰႥ = false;
			}
		}

		/// <summary>
		/// Clears the expiry date chosen for the given strategy.
		/// </summary>
		/// <param name="strategyIndex">Index of the strategy whose expiry date is cleared.</param>
		public void ClearExpiryDateForStrategy(int strategyIndex)
		{
			switch (strategyIndex)
			{
				case 0:
					// DateTime.MinValue is the value passed to mark the expiry as cleared.
					ႷႠ.ႳႨ(DateTime.MinValue);
					break;
				case 1:
					ႷႠ.ႳႼ(DateTime.MinValue);
					break;
				case 2:
					ႷႠ.ႰႳ(DateTime.MinValue);
					break;
				case 3:
					ႷႠ.ႰႣ(DateTime.MinValue);
					break;
				// Any index other than 0 to 3, including a negative one, clears the fifth expiry.
				default:
					ႷႠ.ႳႤ(DateTime.MinValue);
					break;
			}
        }

		public void ClearAllExpiriyDates()
		{
			ႷႠ.ႳႨ(DateTime.MinValue);
			ႷႠ.ႳႼ(DateTime.MinValue);
			ႷႠ.ႰႳ(DateTime.MinValue);
			ႷႠ.ႰႣ(DateTime.MinValue);
			ႷႠ.ႳႤ(DateTime.MinValue);
		}
		#endregion Rendering related functions
	}
}

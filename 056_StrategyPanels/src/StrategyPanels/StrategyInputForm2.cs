/*
 * Runs a modal dialog that collects an option series, an expiry date, a volatility and an
 * underlying price, which the caller reads through the four read-only properties after an OK
 * result. The constructor offers only CALL and PUT, sets the expiry to 30 days ahead and sets both
 * numbers to zero. Because of those zeros, OK is refused until the user enters positive values.
 * onClick_OK checks the fields in order, focuses the first invalid one and returns without
 * closing.
 */
using DataFeed;
using DevComponents.DotNetBar.Metro;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Strings = IxroLio.Strategy.Properties.Resources;

namespace StrategyPanels
{
	sealed partial class StrategyInputForm2 : MetroForm
	{
		public StrategyInputForm2(bool fromOpenOrders)
		{
			InitializeComponent();

			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "Strategy.ico");
			if (File.Exists(iconPath))
				this.Icon = new Icon(iconPath);
			Text = fromOpenOrders ? Strings.FRM_ADD_OTC_VANILLA_OPTION_TITLE : Strings.FRM_ADD_OTC_VANILLA_OPTION_TITLE_CHECK;

			combo_Strategies.Items.Clear();
			combo_Strategies.Items.Add(OptionSeries.CALL);
			combo_Strategies.Items.Add(OptionSeries.PUT);
			combo_Strategies.SelectedIndex = 0;

			date_Expiration.Value = DateTime.Now.Date.AddDays(30);
			double_Volatility.Value = 0;
			double_Underlying.Value = 0;

			buttonOK.Click += onClick_OK;
		}

		public OptionSeries SelectedSeries
		{ get { return (OptionSeries)combo_Strategies.SelectedItem; } }

		public DateTime ExpiryDate
		{ get { return date_Expiration.Value.Date; } }

		public double VolatilityValue
		{ get { return double_Volatility.Value; } }

		public double PriceValue
		{ get { return double_Underlying.Value; } }


		void onClick_OK(object sender, EventArgs e)
		{
			if (combo_Strategies.SelectedIndex < 0)
			{
				combo_Strategies.Focus();
				return;
			}

			// The expiry must fall strictly after today, so today's own date is refused.
			if (date_Expiration.Value.Date <= DateTime.Now.Date)
			{
				date_Expiration.Focus();
				return;
			}

			// Nothing below the smallest positive double passes, so zero and negative inputs are
			// refused.
			if (double_Volatility.Value < Double.Epsilon)
			{
				double_Volatility.Focus();
				return;
			}

			if (double_Underlying.Value < Double.Epsilon)
			{
				double_Underlying.Focus();
				return;
			}

			if ((OptionSeries)combo_Strategies.SelectedItem == OptionSeries.NONE)
			{
				combo_Strategies.Focus();
				return;
			}

			DialogResult = DialogResult.OK;
			Close();
		}
	}
}

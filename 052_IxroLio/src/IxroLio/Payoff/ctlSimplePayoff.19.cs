/*
 * Holds part of the payoff control: a check that matches a currency description against the
 * strategy's currency, and the nested class b, which keeps prices, grid bounds and payoff tables
 * behind per-instance locks. Its properties either guard b's own fields or pass reads and writes
 * through to the _settings object.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using calneVo;
using galdaLio;
using IxroLio.OpenInterest;
using IxroLio.Payoff.Resources;
using IxroLio.Tools;
using IxroLio.UI;

namespace IxroLio.Payoff
{
	public partial class ctlSimplePayoff : AbstractPartControl
	{
		/// <summary>
		/// Returns true only when e.Name equals the ISOCurrencyCode of the StrategyContext that the
		/// helper call returns for strategy; string == compares case-sensitively.
		/// </summary>
		private bool IsStrategyCurrency(SymbolManagerConnector.CurrencyDescription e)
		{
			return e.Name == IxroLio.Payoff.Resources.ctlCombinedPayoff.ႠႤ<StrategyContext>(strategy, '1', 22).ISOCurrencyCode;
		}

		private sealed partial class b
		{
			private double _price;
			private double _lastPrice;
			private string _symbol;
			private Tuple<double, double> _range;
			private double[] _xValues;
			private double[] _yValues;
			private double _minimum;
			private double _maximum;
			private double _step;
			private double _volatility;
			private double _interestRate;
			private DateTime _expiration;
			private bool _isExpired;
			private IList<double> _strikes;
			/// <summary>
			/// These tables are public fields outside the lock; as ConcurrentDictionary instances
			/// mapping a double key to a double value, they can still be updated from several
			/// threads.
			/// </summary>
			public ConcurrentDictionary<double, double> ExpirationPayoff;
			public ConcurrentDictionary<double, double> CurrentPayoff;
			public ConcurrentDictionary<double, double> TargetPayoff;
			public ConcurrentDictionary<Security, ConcurrentDictionary<double, double>> SecurityPayoffs;
			public ConcurrentDictionary<double, double> ComparisonPayoff;
			public ConcurrentDictionary<double, double> ShiftedPayoff;
			private frmComparisonPayoffSettings.ႠႳ _settings;

			public double Price
			{
				get
				{
					lock (this)
					{
						return _price;
					}
				}
				set
				{
					lock (this)
					{
						_price = value;
					}
				}
			}

			/// <summary>
			/// PriceShift keeps nothing in b: it reads and writes _settings.Ⴀ under the lock, as do
			/// VolatilityShift, DaysShift and RateShift with their own _settings fields.
			/// </summary>
			public double PriceShift
			{
				get
				{
					lock (this)
					{
						return _settings.Ⴀ;
					}
				}
				set
				{
					lock (this)
					{
						_settings.Ⴀ = value;
					}
				}
			}

			public string SettingsName
			{
				get
				{
					lock (this)
					{
						return _settings.Ⴃ;
					}
				}
			}

			public string SettingsDescription
			{
				get
				{
					lock (this)
					{
						return _settings.Ⴍ;
					}
				}
			}

			public string Symbol
			{
				get
				{
					lock (this)
					{
						return _symbol;
					}
				}
			}

			/// <summary>
			/// Because of the as cast, this returns null when _settings.Ⴈ is not a Tuple&lt;double,
			/// double&gt;, while Range returns b's own _range.
			/// </summary>
			public Tuple<double, double> SettingsRange
			{
				get
				{
					lock (this)
					{
						return _settings.Ⴈ as Tuple<double, double>;
					}
				}
			}

			public Tuple<double, double> Range
			{
				get
				{
					lock (this)
					{
						return _range;
					}
				}
			}

			/// <summary>
			/// Minimum, Maximum and Step each lock on their own, so a reader between setters may
			/// see a new Minimum paired with an old Maximum.
			/// </summary>
			public double Minimum
			{
				get
				{
					lock (this)
					{
						return _minimum;
					}
				}
				set
				{
					lock (this)
					{
						_minimum = value;
					}
				}
			}

			public double Maximum
			{
				get
				{
					lock (this)
					{
						return _maximum;
					}
				}
				set
				{
					lock (this)
					{
						_maximum = value;
					}
				}
			}

			public double Step
			{
				get
				{
					lock (this)
					{
						return _step;
					}
				}
				set
				{
					lock (this)
					{
						_step = value;
					}
				}
			}

			public double VolatilityShift
			{
				get
				{
					lock (this)
					{
						return _settings.Ⴜ;
					}
				}
				set
				{
					lock (this)
					{
						_settings.Ⴜ = value;
					}
				}
			}

			/// <summary>
			/// The base volatility is stored in b, apart from VolatilityShift, which lives in
			/// _settings.
			/// </summary>
			public double Volatility
			{
				get
				{
					lock (this)
					{
						return _volatility;
					}
				}
				set
				{
					lock (this)
					{
						_volatility = value;
					}
				}
			}

			public double DaysShift
			{
				get
				{
					lock (this)
					{
						return _settings.ႳႠ;
					}
				}
				set
				{
					lock (this)
					{
						_settings.ႳႠ = value;
					}
				}
			}

			public double RateShift
			{
				get
				{
					lock (this)
					{
						return _settings.ႳႳ;
					}
				}
				set
				{
					lock (this)
					{
						_settings.ႳႳ = value;
					}
				}
			}

			/// <summary>
			/// Like Volatility, the base rate stays in b while RateShift sits in _settings.
			/// </summary>
			public double InterestRate
			{
				get
				{
					lock (this)
					{
						return _interestRate;
					}
				}
				set
				{
					lock (this)
					{
						_interestRate = value;
					}
				}
			}
		}
	}
}

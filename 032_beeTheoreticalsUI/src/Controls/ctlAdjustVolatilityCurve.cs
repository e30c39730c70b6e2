/*
 * A user control that holds an initial and an editing volatility curve or surface, with a
 * volatility chart and a greeks chart and their legend panels. Most settings, hover indexes,
 * colours and the editing curve live in a shared frmAcquisitionParams.ႥႥ object held in state, and
 * only some live in the control's own fields. The constructor fills in defaults, builds the child
 * controls through ႠႨႠ, forces a window handle, attaches the crosshair strip lines and then loads
 * the underlying price and strikes. Window message 0x401 is routed to ႠႠႷ.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using galdaLio.Underlyings;
using beeTheoreticals;
using beeTheoreticalsUI.Forms;
using beeUI;
using DataFeed;


namespace beeTheoreticalsUI.Controls
{
	public partial class ctlAdjustVolatilityCurve : UserControl
	{
		/// <summary>
		/// Shared state object. EditingCurve, HasCrosshair and IncrementPercent read and write it
		/// rather than fields of this control.
		/// </summary>
		private frmAcquisitionParams.ႥႥ state;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OptionSeries ChainType
		{
			get
			{
				return chainType;
			}
			set
			{
                chainType = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TheoreticalSurface InitialSurface
		{
			get
			{
				return initialSurface;
			}
			set
			{
				// When a different surface is assigned, the cached initialQuotations are set to
				// null so they no longer match the old value. Assigning the same reference keeps
				// the cache.
				if (initialSurface != value)
				{
					initialSurface = value;
					initialQuotations = null;
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TheoreticalSurface EditingSurface
		{
			get
			{
				return editingSurface;
			}
			set
			{
                editingSurface = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TheoreticalCurve InitialCurve
		{
			get
			{
				return initialCurve;
			}
			set
			{
				if (initialCurve != value)
				{
					initialCurve = value;
					initialQuotations = null;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public TheoreticalCurve EditingCurve
		{
			get
			{
				// The editing curve has no field of its own. It is stored in the shared state
				// object.
				return state.ႷႥ;
            }
			set
			{
				state.ႷႥ = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int NumStrikesFromATM
		{
			get
			{
				return numStrikesFromATM;
			}
			set
			{
				numStrikesFromATM = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GreeksChartProperty GreekProperty
		{
			get
			{
				return greekProperty;
			}
			set
			{
				greekProperty = value;
				// Changing the greek calls ႠႷႰ with the range in state.ႰႳ and state.ႰႣ. These
				// start as +infinity and -infinity in the constructor.
				ႠႷႰ(state.ႰႳ, state.ႰႣ);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool LogarithmicScale
		{
			get
			{
				return volatilityChart.ChartAreas[0].AxisY.IsLogarithmic;
			}
			set
			{
				volatilityChart.ChartAreas[0].AxisY.IsLogarithmic = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCrosshair
		{
			get
			{
				return state.Ⴈ;
			}
			set
			{
				// The setter does not write state.Ⴈ directly. The value the getter reads back
				// depends on what ႠႠႼ does with it.
				ႠႠႼ(value);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public double IncrementPercent
		{
			get
			{
				// The increment is stored as a fraction and shown as a percent rounded to one
				// decimal. For example, the default 0.03 reads as 3.0.
				return Math.Round(state.Ⴀ * 100.0, 1);
			}
			set
			{
				// Values below double.Epsilon, which includes zero and negatives, and values above
				// 100 are ignored without an error.
				if (value < double.Epsilon || value > 100.0)
				{
					return;
				}
				// The comparison uses the rounded percent. If the state holds 0.0304, the getter
				// reads 3.0, so setting 3.0 leaves 0.0304 unchanged. Setting 2.5 stores 0.025.
				if (!(Math.Abs(value - IncrementPercent) < double.Epsilon))
				{
					state.Ⴀ = value * 0.01;
				}
			}
		}

		/// <summary>
		/// Wraps base.Handle. It is captured only after CreateHandle has run, so the handle exists
		/// at that point.
		/// </summary>
		private readonly HandleRef controlHandle;

		private Color editingColor;

		private int hoverIndex;

		private StripLine volatilityVerticalLine;

		private StripLine volatilityHorizontalLine;

		private double hoverValue;

		private int greekHoverIndex;

		private StripLine greekVerticalLine;

		private ႰႤႰႨ dragState;

		private ႰႤႰႤ editState;

		/// <summary>
		/// Cache of quotations for the initial curve or surface. It is set to null whenever either
		/// of those changes.
		/// </summary>
		private SortedDictionary<double, TheoreticalQuotation> initialQuotations;

		private double underlyingPrice;

		private OptionSeries chainType;

		private TheoreticalSurface initialSurface;

		private TheoreticalSurface editingSurface;

		private TheoreticalCurve initialCurve;

		private int numStrikesFromATM;

		private List<double> strikes;

		private GreeksChartProperty greekProperty;

		private beeUI.beeSuperGrid grid;

		private Chart volatilityChart;

		private Chart greeksChart;

		private Panel pnlCharts;

		private Panel pnlRangeColor;

		private Panel pnlInitialColor;

		private Label lblInitialCurve;

		private Label lblEditingCurve;

		private Label lblGreeks;

		public event EventHandler<EventArgs> OnEdit;
        private PictureBox pictureBox;

		public ctlAdjustVolatilityCurve(Underlying underlying)
		{
			state = new frmAcquisitionParams.ႥႥ();
			state.Ⴅ = Color.FromArgb(247, 50, 70);
			editingColor = Color.FromArgb(253, 158, 28);
			state.Ⴐ = Color.FromArgb(128, 192, 192, 255);
			state.Ⴗ = Color.FromArgb(128, 255, 255, 192);
			state.Ⴀ = 0.03;
			state.Ⴃ = -1;
			hoverIndex = -1;
			hoverValue = -1.0; 
			state.Ⴄ = -1;
			greekHoverIndex = -1;  
			state.ႰႥ = -1.0;  
			state.ႰႰ = DateTime.MinValue; 
			state.ႰႠ = new SortedDictionary<double, double>();
			state.ႰႨ = new SortedDictionary<double, double>(); 
			state.ႰႳ = double.PositiveInfinity; 
			state.ႰႣ = double.NegativeInfinity;
			state.ႰႭ = 2;  
			chainType = (OptionSeries)67;
			numStrikesFromATM = 1000;  
			strikes = new List<double>();  
			greekProperty = GreeksChartProperty.Delta; 
			ႠႨႠ();

            ႭႷ<Control>(this, 198, 155);
            // A handle is forced here so that controlHandle below captures a real window handle
            // even before the control is shown.
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            controlHandle = new HandleRef(this, base.Handle);

            ႳႨ<Chart>(volatilityChart, 460, 'ƣ');
            ႳႨ<Chart>(greeksChart, 314, 'ŕ');

            ႠႷႠ();
            object h = new CrossHairHelper();
            state.Ⴓ = (CrossHairHelper)h;
            volatilityVerticalLine = volatilityChart.ChartAreas[0].AxisX.StripLines[0];

            volatilityHorizontalLine = volatilityChart.ChartAreas[0].AxisY.StripLines[0];

            // The volatility crosshair lines start with negative offsets (-1 on X and -100 on Y).
            // The greek horizontal line further down uses negative infinity instead.
            volatilityVerticalLine.IntervalOffset = -1.0;
            volatilityHorizontalLine.IntervalOffset = -100.0;

            var k = new CrossHairHelper();
            state.Ⴍ = k;
            greekVerticalLine = greeksChart.ChartAreas[0].AxisX.StripLines[0];

            var l = greeksChart.ChartAreas[0].AxisY.StripLines[0];

            state.Ⴜ = l;

            greekVerticalLine.IntervalOffset = -1.0;
            state.Ⴜ.IntervalOffset = double.NegativeInfinity;

            var t = greeksChart.Titles[1];
            state.ႰႷ = t;

            state.ႰႼ = underlying;
            // With a null underlying, underlyingPrice stays 0 and strikes stays empty.
            if (underlying != null)
            {
                underlyingPrice = 
                    ႳႼ<Security>(underlying, (ProfitLossPrice)2, 727, 719);
                LoadStrikes();
            }
            // Both dictionaries were created empty above, so these calls leave them empty.
            state.ႰႠ.Clear();
            state.ႰႨ.Clear();

            object m = volatilityChart.Series[0];
            object n = volatilityChart.Series[1];

            // Series 0 takes the initial colour and series 1 the editing colour, matching the
            // legend panels set below. A series that is not a Series is skipped.
            var dp1 = (m as Series);
            if (dp1 != null)
            {
                dp1.BorderColor = state.Ⴅ;
                dp1.Color = state.Ⴅ;
            }
            var dp2 = (n as Series);
            if (dp2 != null)
            {
                dp2.BorderColor = editingColor;
                dp2.Color = editingColor;
            }

            pnlInitialColor.BackColor = state.Ⴅ; 
            pnlRangeColor.BackColor = state.Ⴐ; 
            state.ႷႣ.BackColor = editingColor; 
            state.ႷႳ.BackColor = state.Ⴗ;
		}

        protected override void WndProc(ref Message m)
		{
            // Message 0x401 is handled by ႠႠႷ alone and is not passed to the base WndProc.
            if (m.Msg == 0x401)
            {
                ႠႠႷ();
            }
            else
            {
                base.WndProc(ref m);
            }
        }

		private void LoadStrikes()
		{
			// The early return happens before strikes.Clear. If the underlying or the ႣႭ lookup is
			// null, any previously loaded strikes are kept.
			if (state.ႰႼ == null || beeTheoreticalsUI.Properties.Resources.ႣႭ<Underlying>(state.ႰႼ, 'ή', 966) == null)
			{
				return;
			}
			strikes.Clear();
			// Builds one ascending list of distinct strikes across all trading-class expiries. For
			// example, expiries with strikes {90, 100} and {100, 110} give [90, 100, 110].
			foreach (DateTime item in beeTheoreticalsUI.Properties.Resources.ႣႭ<Underlying>(state.ႰႼ, '̏', 871)
                .GetAllTradingClassExpiries())
			{
				foreach (double item2 in beeTheoreticalsUI.Properties.Resources.ႣႭ<Underlying>(state.ႰႼ, 'α', 985)
                    .GetStrikes(item))
				{
					// Duplicates are removed with a linear Contains check before adding. Sorting
					// happens once, after all expiries have been merged.
					if (!strikes.Contains(item2))
					{
						strikes.Add(item2);
					}
				}
			}
			strikes.Sort();
		}
	}
}

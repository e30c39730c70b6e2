/*
 * A chart panel control that keeps its state partly in plain fields and partly in a nested
 * ChartHost object created at the top of the constructor. The constructor builds and styles the
 * chart, chooses bright or dark colors from one integer compared against 127, and attaches the
 * mouse, legend, focus and paint handlers. Dispose releases the two disposable members the host
 * holds. WndProc handles two custom window messages: one refreshes series labels from a shared
 * double, the other repaints the chart.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.UI;
using IxroLio.Volatility.Controls;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Controls.Views;
using IxroLio.Volatility.Forms;
using IxroLio.Volatility.Resources;

namespace ImpliedVolatilityCharts
{
	internal sealed partial class VolatilityChartPanel2 : AbstractPartControl
	{
		private List<double> samples;

		/// <summary>
		/// Like most numeric fields below, this starts as NaN in the constructor rather than zero.
		/// </summary>
		private double lowerBound;

		private double upperBound;

		private bool hasSelection;

		private int selectedIndex;

		private Color defaultColor;

		private int colorIndex;

		private bool isActive;

		private double lowerBound2;

		private double lowerBound3;

		private double lastPrice;

		private double pivotValue;

		private static Color[] brightPalette;

		private static Color[] darkPalette;

		private System.Windows.Forms.Timer refreshTimer;

		private ctlStockVolatility2.ChartHost viewModel;

		/// <summary>
		/// Win32 GetFocus returns the handle of the window with keyboard focus in the calling
		/// thread's message queue, or zero if there is none.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetFocus")]
		private static extern IntPtr GetFocus();

		/// <summary>
		/// Hidden from the property grid and left out of designer-generated code. Setting it to
		/// false also clears the selection, while setting it to true leaves the selection as it is.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsActive
		{
			get
			{
				return isActive;
			}
			set
			{
				isActive = value;
				if (!value)
				{
					ClearSelection();
				}
			}
		}

		public VolatilityChartPanel2()
		{
			// The host is built first because nearly every later step reads or writes its members.
			viewModel = new ctlStockVolatility2.ChartHost
			{
				Ⴄ = new ThreadSafeDouble(double.NaN),
				Ⴀ = new List<OptionChainTradingClassExpirySelection>(),
				Ⴗ = double.NaN,
				Ⴅ = double.NaN
			};
			samples = new List<double>();
			lowerBound = double.NaN;
			upperBound = double.NaN;
			viewModel.Ⴈ = PriceLevelBook.PickColor('ƀ', 411);
			defaultColor = ctlHistoryProbabilityVolatilityCone.ႭႣ(400, 419);
			colorIndex = -1;
			viewModel.Ⴍ = -1;
			isActive = true;
			viewModel.ႣႤ = new Dictionary<Series, Label>();
			lowerBound2 = double.NaN;
			lowerBound3 = double.NaN;
			lastPrice = double.NaN;
			viewModel.ႣႣ = double.NaN;
			viewModel.ႣႠ = double.NaN;
			pivotValue = double.NaN;
			viewModel.ႣႷ = new Random();
			InitializeChartLayout();
			ctlVolatilityCone.ႣႷ<Control>(this, '\u032D', 791);
			// When the check returns false, the native window handle is created now instead of
			// when the control is first shown.
			if (!BinarySerializationExtensions.ReadControlState<Control>(this, 397, 442))
			{
				CreateHandle();
			}
			IVCompareDataSerializationSupport.Ⴃ<Chart>(viewModel.ႣႨ, 667, 'ʋ');
			// The event starts unsignaled and is owned by this control, which disposes it in
			// Dispose.
			viewModel.Ⴓ = new ManualResetEvent(false);
			((Collection<Series>)CtlPriceLevelsView.ႰႨ<Chart>(viewModel.ႣႨ, 618, 554)).Clear();
			CtlSkewnessSimplifiedView.ႨႷ<StripLine>(((Collection<StripLine>)IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.ႨႨ<Axis>(FrmTriggerLevels.Ⴓ<ChartArea>(((Collection<ChartArea>)CtlHistoricalImpliedComparison.Ⴓ<Chart>(viewModel.ႣႨ, 106, 'A'))[0], 'ʯ', 767), 505, 'Ǡ'))[0], double.NegativeInfinity, 567, 527);
			CtlSkewnessSimplifiedView.ႨႷ<StripLine>(((Collection<StripLine>)IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.ႨႨ<Axis>(FrmTriggerLevels.Ⴓ<ChartArea>(((Collection<ChartArea>)CtlHistoricalImpliedComparison.Ⴓ<Chart>(viewModel.ႣႨ, 739, 'ˈ'))[0], 'ă', 339), 313, 'Ġ'))[1], double.NegativeInfinity, 385, 441);
			// Three mouse handlers, a legend customizer, a wheel handler, two event handlers and a
			// pre-paint hook are attached to the same chart.
			CtlSkewness.ႷႰ<Control, MouseEventHandler>(viewModel.ႣႨ, OnChartMouseDown, 160, 227);
			CtlSkewness.ႷႰ<Control, MouseEventHandler>(viewModel.ႣႨ, HandleChartMouseClick, 62, 122);
			viewModel.ႣႨ.CustomizeLegend += OnCustomizeLegend;
			ImpliedVolatilityChartPanel.AddMouseWheelHandler<Control, MouseEventHandler>(viewModel.ႣႨ, OnMouseWheelScroll, 'Β', 937);
			IVCompareDataSerializationSupport.Ⴓ<EventHandler, Control>(viewModel.ႣႨ, OnRefreshFocus, 12, 28);
			IVCompareDataSerializationSupport.Ⴓ<EventHandler, Control>(viewModel.ႣႨ, OnChartEvent, 821, 826);
			CtlSkewness.ႷႰ<Control, MouseEventHandler>(viewModel.ႣႨ, HandleChartMouseDown, 755, 689);
			viewModel.ႣႨ.PrePaint += PaintSelectionLine;
			MetroColorGeneratorParameters parameters = FrmTriggerLevels.Ⴃ(570, 'Ʌ');
			int num3 = ctlImpliedVolatilityStandard.Ⴐ(ImpliedVolatilityChartPanel.GetCanvasColor(ref parameters, 276, 'į'), 'Κ', 'Ξ');
			viewModel.ႣႥ = ((num3 <= 127) ? brightPalette : darkPalette);
			viewModel.Ⴈ = ((num3 <= 127) ? PriceLevelBook.PickColor('Ơ', 443) : SkewnessSettingsForm.GetColor(792, 830));
			defaultColor = ((num3 <= 127) ? ctlHistoryProbabilityVolatilityCone.ႭႣ(143, 188) : SkewnessSettingsForm.GetColor(590, 617));
			Chart chart = viewModel.ႣႨ;
			parameters = FrmTriggerLevels.Ⴃ(104, '\u0017');
			ImpliedVolatilityChartPanel.SetBackColor<Control>(chart, ImpliedVolatilityChartPanel.GetCanvasColor(ref parameters, 600, 'ɣ'), '\u0349', 773);
			parameters = FrmTriggerLevels.Ⴃ(96, '\u001F');
			IxroLio.Volatility.Properties.Resources.Ⴃ<Chart>(chart, ImpliedVolatilityChartPanel.GetCanvasColor(ref parameters, 728, 'ˣ'), 199, 172);
			Control layoutPanel = viewModel.ႣႭ;
			parameters = FrmTriggerLevels.Ⴃ(776, 'ͷ');
			ImpliedVolatilityChartPanel.SetBackColor<Control>(layoutPanel, ImpliedVolatilityChartPanel.GetCanvasColor(ref parameters, 235, 'Ð'), 'Ǟ', 402);
			// Each non-null title first gets the translucent shade. The first title is then
			// recolored with the foreground color, and indexing [0] throws if the chart has no
			// titles.
			foreach (Title item in (Collection<Title>)ctlHistoryProbabilityVolatilityCone.ႭႭ<Chart>(viewModel.ႣႨ, 91, 94))
			{
				if (item != null)
				{
					ctlVolatility.ႥႨ<Title>(item, (num3 > 127) ? CtlSkewnessSimplifiedView.ႭႷ(64, 0, 0, 0, 234, 235) : CtlSkewnessSimplifiedView.ႭႷ(32, 255, 255, 255, 319, 318), 173, 'Ý');
				}
			}
			ctlVolatility.ႥႨ<Title>(((Collection<Title>)ctlHistoryProbabilityVolatilityCone.ႭႭ<Chart>(viewModel.ႣႨ, 377, 380))[0], viewModel.Ⴈ, 670, 'ˮ');
			object obj2 = ctlHistoryProbabilityVolatilityCone.ႭႤ<ChartArea>(((Collection<ChartArea>)CtlHistoricalImpliedComparison.Ⴓ<Chart>(viewModel.ႣႨ, 668, 'ʷ'))[0], '\u0005', 61);
			// The loop casts each element and skips any entry that is not an Axis, such as null.
			// Every axis found gets the foreground color on its lines and labels and defaultColor
			// on its major grid.
			for (int i = 0; i < ((Axis[])obj2).Length; i++)
			{
				object obj3 = ((Axis[])obj2)[i];
				if (obj3 is Axis)
				{
					ImpliedVolatilityChartPanel.StyleAxisColors<Axis>((Axis)obj3, viewModel.Ⴈ, 'ɩ', 554);
					ctlStockVolatility2.Ⴜ<LabelStyle>(ctlStockVolatility2.Ⴐ<Axis>((Axis)obj3, 'ȹ', 526), viewModel.Ⴈ, 'Ɂ', 613);
					ImpliedVolatilityChartPanel.StyleAxisColors<Axis>((Axis)obj3, viewModel.Ⴈ, 'Z', 30);
					ctlImpliedRealTime.Ⴄ<Grid>(CtlPriceLevelsView.ႰႥ<Axis>((Axis)obj3, 783, 778), viewModel.Ⴈ, 224, 'î');
					((Axis)obj3).MajorGrid.LineColor = defaultColor;
				}
			}
			foreach (Legend legend in viewModel.ႣႨ.Legends)
			{
				if (legend != null)
				{
					legend.ForeColor = viewModel.Ⴈ;
					legend.TitleForeColor = viewModel.Ⴈ;
				}
			}
			viewModel.ႣႨ.ChartAreas[0].AxisX.StripLines[0].BorderColor = viewModel.Ⴈ;
			viewModel.ႣႨ.ChartAreas[0].AxisX.StripLines[0].BackColor = viewModel.Ⴈ;
			viewModel.ႣႨ.ChartAreas[0].AxisX.StripLines[0].ForeColor = viewModel.Ⴈ;
			viewModel.ႣႨ.ChartAreas[0].AxisX.StripLines[1].BorderColor = ((num3 <= 127) ? Color.Yellow : Color.Navy);
			viewModel.ႣႨ.ChartAreas[0].AxisX.StripLines[1].BackColor = ((num3 <= 127) ? Color.Yellow : Color.Navy);
			viewModel.ႣႨ.ChartAreas[0].AxisX.StripLines[1].ForeColor = ((num3 <= 127) ? Color.Yellow : Color.Navy);
		}

		/// <summary>
		/// Managed members are released only when disposing is true. Each is set to null after
		/// release, so a second call skips it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (viewModel.Ⴓ != null)
				{
					ImpliedVolatilityChartPanel.DisposeHandle<WaitHandle>(viewModel.Ⴓ, 24, 126);
					viewModel.Ⴓ = null;
				}
				if (viewModel.ႣႰ != null)
				{
					viewModel.ႣႰ.Dispose();
					viewModel.ႣႰ = null;
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// 1025 and 1026 are WM_USER + 1 and WM_USER + 2. Neither is passed on to the base handler.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			uint num2 = (uint)ctlVolatilityCone.ႤႤ(ref m, 91, 94);
			if (num2 == 1025)
			{
				// The value is read from the thread-safe holder when the message arrives, not
				// taken from the message parameters. Labels are updated only when the check on
				// that value passes.
				double value = ctlVolatilityCone.ႣႥ<ThreadSafeDouble>(viewModel.Ⴄ, 233, 242);
				if (IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.ႨႣ(value, 'ȭ', 608))
				{
					UpdateSeriesLabels(value);
				}
				return;
			}
			if (num2 == 1026)
			{
				// Invalidate only marks the chart for repainting, and the paint happens on a later
				// cycle.
				viewModel.ႣႨ.Invalidate();
				return;
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// This only defers to the base implementation.
		/// </summary>
		protected override void INT_AutoSize()
		{
			base.INT_AutoSize();
		}
	}
}

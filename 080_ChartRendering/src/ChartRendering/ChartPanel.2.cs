/*
 * Holds a chart control and drawing object that Attach sets, plus an imbalance parameters object
 * whose two flags back the enabled and show-labels accessors. Its virtual hooks do nothing or
 * return false, for subclasses to override. GetPriceRange reads high and low prices from the
 * attached series when it is a ChartDataLoader with a BarSerie line style. The static helpers each
 * forward one call to a WinForms, threading or D2D object.
 */
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering;

internal partial class ChartPanel
{
	internal sealed class ChartHandle
	{
		internal StockChartControl Chart;
	}

	public StockChartControl Chart;

	public DrawingObject2 Series;

	internal SeriesState Layout;

	internal D2DRect ClipRect;

	internal VolumeProfileCalculator Tools;

	internal D2DRect LabelRect;

	/// <summary>
	/// Each Get/Set pair reads and writes a field of this one instance, so a value set through
	/// SetEnabled or SetShowLabels is returned by the matching getter on the same panel.
	/// </summary>
	private StockChartDX.PriceStyles.Settings.Interfaces.IImbalanceParametersExtensions.ImbalanceParameters parameters = new StockChartDX.PriceStyles.Settings.Interfaces.IImbalanceParametersExtensions.ImbalanceParameters();

	public bool GetEnabled()
	{
		return parameters.Ⴗ;
	}

	protected void SetEnabled(bool A_1)
	{
		parameters.Ⴗ = A_1;
	}

	public bool GetShowLabels()
	{
		return parameters.Ⴓ;
	}

	protected void SetShowLabels(bool A_1)
	{
		parameters.Ⴓ = A_1;
	}

	public virtual void Draw(D2DGraphics A_1, bool A_2 = false)
	{
	}

	/// <summary>
	/// Stores both references without a null check, and GetPriceRange returns NaN results until
	/// both are set.
	/// </summary>
	public virtual void Attach(StockChartControl A_1, DrawingObject2 A_2)
	{
		Chart = A_1;
		Series = A_2;
	}

	public virtual void GetPriceRange(out double A_1, out double A_2)
	{
		// Both outputs start as NaN, so every early return below leaves a defined "no range"
		// result.
		A_2 = (A_1 = double.NaN);
		if (Chart == null)
		{
			return;
		}
		if (Series == null)
		{
			return;
		}
		if (!(Series is ChartDataLoader session))
		{
			return;
		}
		// A negative Chart.ႣႰႰ is reset to zero on the chart itself before it is used as the start
		// index, so the change lasts beyond this call.
		if (Chart.ႣႰႰ < 0)
		{
			Chart.ႣႰႰ = 0;
		}
		if (!(session.GetLineStyle() is BarSerie barSerie))
		{
			return;
		}
		int num = VolumeOverlayParameters.Ⴀ<BarSerieInterface>(barSerie, 685, 'ʁ');
		// The range is read only when num is greater than Chart.ႣႰႰ, so an empty or short series
		// leaves both outputs NaN.
		if (num > Chart.ႣႰႰ)
		{
			int index = VolumeProfileCalculator.SelectSmaller(Chart.ႣႣႨ, num - 1, 'ɤ', 540);
			((BarSerieInterface)barSerie).GetHighestLowest(Chart.ႣႰႰ, index, out A_2, out A_1);
		}
	}

	public virtual void OnInitialize()
	{
	}

	public virtual void OnTick(Tick A_1, int A_2)
	{
	}

	public virtual void OnResize()
	{
	}

	public virtual void OnDetach()
	{
	}

	public virtual void OnReset()
	{
	}

	public virtual bool Validate()
	{
		bool result = false;
		return result;
	}

	public virtual void OnStart()
	{
	}

	public virtual void OnStop()
	{
	}

	public virtual bool CanDrawIn(D2DGraphics A_1, D2DRect A_2)
	{
		return false;
	}

	public virtual bool IsPointOnLine(D2DPoint A_1)
	{
		return false;
	}

	public virtual bool IsPointInside(D2DPoint A_1)
	{
		return false;
	}

	internal static void SetDropDownHeight<T>(T A_0, int A_1, int A_2, short A_3) where T : ComboBoxItem
	{
		A_0.DropDownHeight = A_1;
	}

	internal static int ReadPointY(ref System.Drawing.Point A_0, short A_1, short A_2)
	{
		return A_0.Y;
	}

	internal static Thread GetCurrentThread(int A_0, short A_1)
	{
		return Thread.CurrentThread;
	}

	internal static bool IsShiftPressed<T>(T A_0, short A_1, int A_2) where T : KeyEventArgs
	{
		return A_0.Shift;
	}

	internal static void DrawPolygonShape<T>(T A_0, D2DPoint[] A_1, D2DColor A_2, float A_3, D2DDashStyle A_4, D2DColor A_5, D2DCapStyle A_6, D2DCapStyle A_7, D2DCapStyle A_8, D2DLineJoinStyle A_9, float[] A_10, short A_11, char A_12) where T : D2DGraphics
	{
		A_0.DrawPolygon(A_1, A_2, A_3, A_4, A_5, A_6, A_7, A_8, A_9, A_10);
	}
}

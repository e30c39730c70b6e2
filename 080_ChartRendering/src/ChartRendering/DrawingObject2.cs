/*
 * Base class for chart drawing objects that holds styling, visibility and an AxisScaleCalculator
 * context from which it takes the chart. Subclasses override the virtual draw, hit-test and mouse
 * hooks, and the defaults here do nothing or return false, 0, null or NaN. ConvertCoordinate and
 * CollectPoints delegate to the context only while both context and chart are present. Disposal
 * detaches the context and chart, and the editor state's editing flag marks the object as
 * released.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
	internal class DrawingObject2 : IDisposable
	{
		public void Dispose()
		{
			this.ReleaseResources(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The context must be set before InitializeDefaults, which reads the chart from it;
		/// InitializeDefaults also runs last and resets Text to empty, so only Label keeps uname.
		/// </summary>
		public DrawingObject2(string uname, ObjectType objectType, AxisScaleCalculator stockChart)
		{
			this.Text = uname;
			this.Label = uname;
			this.SetContext(stockChart);
			this.Kind = objectType;
			this.InitializeDefaults();
		}

		public AxisScaleCalculator GetContext()
		{
			return this.Context;
		}

		public void SetContext(AxisScaleCalculator context)
		{
			this.Context = context;
		}

		/// <summary>
		/// Leaves Chart null when there is no context or the context has no chart, and sets a
		/// transparent fill and border, a red solid 1-pixel line and visible, editable, unfilled
		/// state.
		/// </summary>
		public virtual void InitializeDefaults()
		{
			if (this.GetContext() != null && this.GetContext().Chart != null)
			{
				this.Chart = this.GetContext().Chart;
			}
			else
			{
				this.Chart = null;
			}
			this.IsInitialized = true;
			this.FillColor = D2DColor.Transparent;
			this.BorderColor = D2DColor.Transparent;
			this.IsEditable = true;
			this.IsFilled = false;
			this.IsVisible = true;
			this.LineColor = D2DColor.Red;
			this.HighlightColor = D2DColor.LightCyan;
			this.StrokeWidth = 1;
			this.StrokeStyle = LineStyle.Solid;
			this.Text = string.Empty;
			this.IndicatorType = Indicators.NO_INDICATOR;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public virtual void SetChart(StockChartControl stockControl)
		{
			this.Chart = stockControl;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public virtual int GetHandleCount()
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public double ConvertCoordinate(double x)
		{
			if (this.GetContext() == null)
			{
				return double.NaN;
			}
			if (this.Chart == null)
			{
				return double.NaN;
			}
			return this.GetContext().ValueToY(x);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void CollectPoints(ref List<double[]> res)
		{
			if (this.GetContext() == null)
			{
				return;
			}
			if (this.Chart == null)
			{
				return;
			}
			this.GetContext().ProcessSeriesData(ref res);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public virtual void Draw(D2DGraphics d2dg, bool recursive = false)
		{
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public virtual bool HitTest(D2DPoint mse)
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public virtual void OnMouseDown(D2DPoint mse)
		{
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public virtual bool ContainsPoint(D2DPoint mse)
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public virtual void OnMouseMove(D2DPoint mse)
		{
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public virtual bool CanMove(D2DPoint mse)
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public virtual void OnMouseUp(D2DPoint mse)
		{
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public bool IsOdd(int idxInLegend)
		{
			return idxInLegend != 0 && idxInLegend % 2 > 0;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public virtual string GetLabel()
		{
			return this.Label;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public D2DColor GetBorderColor()
		{
			return this.BorderColor;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public D2DColor GetFillColor()
		{
			return this.FillColor;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public D2DColor GetLineColor()
		{
			return this.LineColor;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public int GetStrokeWidth()
		{
			return this.StrokeWidth;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public LineStyle GetStrokeStyle()
		{
			return this.StrokeStyle;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void SetLineColor(D2DColor cl)
		{
			this.LineColor = cl;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void SetStrokeWidth(int nWidth)
		{
			this.StrokeWidth = nWidth;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public virtual D2DColor GetHighlightColor()
		{
			return this.HighlightColor;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public virtual Dictionary<string, string> GetProperties(int idxInLegend)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public virtual List<Tuple<D2DColor, double>> GetColorStops()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public virtual void TryGetBounds(int x, int y, out double xValue, out double yValue)
		{
			xValue = (yValue = double.NaN);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public virtual HashSet<string> GetAliases()
		{
			return new HashSet<string>
			{
				this.Label
			};
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public override string ToString()
		{
			if (ValueHelpers.IsEmptyValue<string>(this.Label, 992, 907))
			{
				return base.ToString();
			}
			return this.Label;
		}

		public bool IsEditing()
		{
			return this.editorState.IsEditing;
		}

		private void SetEditing(bool value)
		{
			this.editorState.IsEditing = value;
		}

		/// <summary>
		/// The editing flag doubles as a released marker: the first call clears the context and
		/// chart and sets the flag, so later calls return at once; an object whose flag is already
		/// set is never released.
		/// </summary>
		protected virtual void ReleaseResources(bool disp)
		{
			if (this.IsEditing())
			{
				return;
			}
			this.SetContext(null);
			this.SetEditing(true);
			this.Chart = null;
		}

		internal StockChartControl Chart;

		protected D2DColor FillColor;

		public int ZIndex;

		public Indicators IndicatorType;

		protected D2DColor HighlightColor;

		protected bool IsHidden;

		protected D2DColor LineColor;

		protected LineStyle StrokeStyle;

		protected int StrokeWidth;

		protected AxisScaleCalculator Context;

		public string Label;

		public bool IsEditable;

		public bool IsFilled;

		public ObjectType Kind;

		public bool IsVisible;

		public string Text;

		protected D2DColor BorderColor;

		public bool IsInitialized;

		/// <summary>
		/// Shared by IsEditing and ReleaseResources; it starts as a fresh EditorState for each
		/// object.
		/// </summary>
		private ITextEditorForm.EditorState editorState = new ITextEditorForm.EditorState();
	}
}

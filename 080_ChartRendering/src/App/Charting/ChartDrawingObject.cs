/*
 * Base class for objects drawn on a stock chart. It holds the shared styling and state (colors,
 * stroke, thickness, visibility, selection, movability), the owning panel cache and the chart
 * control. Its virtual hooks for drawing, hit testing, mouse input and value ranges do nothing or
 * return empty results until a subclass overrides them. The constructor stores the panel first and
 * then runs InitializeDefaults, which takes the chart from that panel. The coordinate and data
 * helpers forward to the panel only while both panel and chart are set, and ReleaseResources
 * clears both references once, guarded by a flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using StockChartDX;
using unvell.D2DLib;

namespace App.Charting
{
    internal class ChartDrawingObject : IDisposable
    {
        internal StockChartControl Chart;

        public bool IsCreated;
        protected D2DColor FillColor;
        public int ZOrder;
        public Indicators Indicator;
        protected D2DColor BorderColor;
        protected bool IsActive;
        protected D2DColor SecondaryColor;
        protected LineStyle StrokeStyle;
        protected int Thickness;
        protected ChartCache Panel;
        public string Name;
        public string Text;
        public bool Selected;
        public bool IsVisible;
        public ObjectType Kind;
        public bool IsMovable;
        protected D2DColor GlowColor;
        /// <summary>
        /// Its IsFlagged value records whether ReleaseResources has already run; GetIsSelected and
        /// SetIsSelected read and write it.
        /// </summary>
        private HeikinAshiRenderer.StateHolder disposeState = new HeikinAshiRenderer.StateHolder();

        public ChartDrawingObject(string objectSoruceCode, ObjectType objType, ChartCache obPanel)
        {
            Text = objectSoruceCode;
            Name = objectSoruceCode;
            // The panel must be set before InitializeDefaults, because that method copies the
            // chart from the panel; InitializeDefaults also empties Text, so only Name keeps the
            // argument after construction.
            SetPanel(obPanel);
            Kind = objType;
            InitializeDefaults();
        }

        public ChartCache GetPanel()
        {
            return Panel;
        }

        public void SetPanel(ChartCache value)
        {
            Panel = value;
        }

        /// <summary>
        /// Resets the object to a transparent fill and glow, a red border, a light cyan secondary
        /// color and a solid 1-pixel stroke, and makes it visible, movable and unselected.
        /// </summary>
        public virtual void InitializeDefaults()
        {
                FillColor = D2DColor.Transparent;
                IsCreated = true;
                GlowColor = D2DColor.Transparent;

                Selected = false;
                IsVisible = true;
                IsMovable = true;
                BorderColor = D2DColor.Red;
                SecondaryColor = D2DColor.LightCyan;

                StrokeStyle = LineStyle.Solid;
                Thickness = 1;
                Text = String.Empty;

                Indicator = Indicators.NO_INDICATOR;
            // Chart follows the panel: if there is no panel, or the panel has no chart, any
            // earlier Chart reference is dropped.
            if (GetPanel()?.Chart != null)
                Chart = GetPanel().Chart;
            else
                Chart = null;
        }

        /// <summary>
        ///     Called when chart control asigned to object
        /// </summary>
        /// <param name="chart"></param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void SetChart(StockChartControl chart)
        {
            Chart = chart;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual int GetLayer()
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double ToPanelCoordinate(double value)
        {
            // Returns NaN instead of a pixel value unless the object is attached to both a panel
            // and a chart, so a NaN result signals a detached object.
            return GetPanel() != null && Chart != null ? GetPanel().ValueToPixel(value) : double.NaN;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void FillData(ref List<double[]> result)
        {
            // Leaves result unchanged when the panel or chart is missing; otherwise the panel
            // fills the list in place.
            if (GetPanel() != null && Chart != null)
                GetPanel().UpdateSeriesData(ref result);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void Draw(D2DGraphics graph, bool forceObjectLine = false)
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual bool HitTest(D2DPoint p)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void OnMouseDown(D2DPoint p)
        {
        }

        /// <summary>
        /// The base mouse handlers do nothing, and those that return a bool report false.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual bool OnMouseMove(D2DPoint p)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void OnMouseUp(D2DPoint p)
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual bool OnMouseDoubleClick(D2DPoint p)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void OnMouseWheel(D2DPoint p)
        {
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool IsOdd(int x)
        {
            // 0, 2 and 4 return false directly; other values use the remainder, so 7 gives 7%2=1
            // and true, while -3 gives -3%2=-1 and false.
            switch (x)
            {
                case 0:
                case 2:
                case 4:
                    return false;
                default:
                    return x%2 > 0;
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual string GetName()
        {
            return Name;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public D2DColor GetFillColor()
        {
            return FillColor;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public D2DColor GetGlowColor()
        {
            return GlowColor;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public D2DColor GetBorderColor()
        {
            return BorderColor;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int GetThickness()
        {
            return Thickness;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public LineStyle GetStrokeStyle()
        {
            return StrokeStyle;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SetBorderColor(D2DColor c)
        {
            BorderColor = c;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SetThickness(int w)
        {
            Thickness = w;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual D2DColor GetSecondaryColor()
        {
            return SecondaryColor;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual  Dictionary<string, string> GetParameters(int index)
        {
            // The base object has no parameters for any index and returns null rather than an
            // empty dictionary.
            return null;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual List<Tuple<D2DColor,double>> GetColorStops()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void GetRange(int startIndex, int endIndex, out double min, out double max)
        {
            // Both bounds come back NaN, meaning the base object has no values between startIndex
            // and endIndex.
            min = max = double.NaN;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual HashSet<string> GetAliases()
        {
            // The only alias is Name itself; a null Name yields a set that holds null.
            return new HashSet<string>{Name};
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override string ToString()
        {
            // Falls back to the type name when Name is null or empty.
            return string.IsNullOrEmpty(Name) ? base.ToString() : Name;
        }

        public bool GetIsSelected()
        {
            // Returns the release flag rather than the Selected field, so it is true once
            // ReleaseResources has run.
            return disposeState.IsFlagged;
        }

        private void SetIsSelected(bool value)
        {
            disposeState.IsFlagged = value;
        }

        protected virtual void ReleaseResources(bool disposing)
        {
            // The flag makes the release run only once, so a second Dispose call returns here
            // without doing anything.
            if (GetIsSelected())
                return;

            SetPanel(null);
            Chart = null;
            SetIsSelected(true);
        }

        public void Dispose()
        {
            ReleaseResources(true);
            GC.SuppressFinalize(this);
        }
    }
}

/*
 * Base object for items drawn on a stock chart. It holds styling, selection and visibility state
 * plus a reference to its ChartObjectStore host, and offers virtual no-op hooks for drawing, hit
 * testing and mouse handling that derived objects can override. The constructor stores the host
 * before calling InitializeDefaults, because that method takes Chart from the host; run in the
 * other order, Chart would be left null. Price-to-pixel conversion and row collection go through
 * the host and do nothing without both a host and a chart. Disposal clears both references once
 * and then records a disposed flag.
 */
using System;
using System.Collections.Generic;
using unvell.D2DLib;
using StockChartDX;

namespace Charting
{
    internal class ChartIndicator2 : IDisposable
    {
        /// <summary>
        /// Casts font with as, so an argument that is not a System.Drawing.Font gives null and
        /// reading FontFamily then throws NullReferenceException.
        /// </summary>
        internal static global::System.Drawing.FontFamily GetFontFamily<T0>(T0 font, int key, int salt) where T0 : class => (font as global::System.Drawing.Font).FontFamily;
        internal static int GetYear(ref global::System.DateTime value, int key, int salt) => value.Year;

        public ChartIndicator2(string title, ObjectType ot, ChartObjectStore host)
        {
            Label = title;
            Name = title;
            SetHost(host);
            Kind = ot;
            // Runs last, so its reset of Label to string.Empty replaces the title assigned above;
            // Name keeps the title.
            InitializeDefaults();		
        }
        internal StockChartControl Chart;
        #region Misc
        protected D2DColor FillColor;
        public int SortOrder;
        public Indicators IndicatorType;
        protected D2DColor SecondaryColor;
        protected bool IsSelected;
        protected D2DColor PrimaryColor;
        protected LineStyle StrokeStyle;
        protected int LineWidth;
        protected ChartObjectStore Host;        
        public string Name;
        public bool IsVisible;
        public bool Selected;
        public ObjectType Kind;
        public bool IsDeletable;
        public string Label;
        protected D2DColor BackgroundColor;
        public bool IsEnabled;
        internal bool IsDirty;
        internal decimal Quantity;
        internal int Priority;
        public ChartObjectStore GetHost()
        {
            return Host;
        }
        public void SetHost(ChartObjectStore value)
        {
            Host = value;
        }
        public virtual void InitializeDefaults()
        {
            IsEnabled = true;
            FillColor = D2DColor.Transparent;
            BackgroundColor = D2DColor.Transparent;
            Selected = false;
            IsVisible = true;
            IsDeletable = true;
            PrimaryColor = D2DColor.Red;
            SecondaryColor = D2DColor.LightCyan;
            LineWidth = 1;
            StrokeStyle = LineStyle.Solid;
            Label = string.Empty;
            IndicatorType = Indicators.NO_INDICATOR;
            // Chart is copied from the host only when the host exists and has a chart; otherwise
            // it is set to null, so an earlier SetChart value is discarded.
            var theArea = GetHost();
            if (theArea?.Chart != null)
                Chart = GetHost().Chart;
            else
                Chart = null;
        }
        public virtual void SetChart(StockChartControl chart)
        {
            Chart = chart;
        }     
        #endregion
        public virtual int GetZOrder()
        {
            return 0;
        }
        #region Rendering
        /// <summary>
        /// Returns NaN instead of a coordinate when either the host or Chart is missing, so callers
        /// should check for NaN before drawing. Otherwise the host's PriceToY does the mapping.
        /// </summary>
        public double ConvertToPixel(double tick)
        {
            if (GetHost() == null)
                return Double.NaN;
            if (Chart == null)
                return Double.NaN;
            return GetHost().PriceToY(tick);
        }
        /// <summary>
        /// Leaves values untouched when the host or Chart is missing; otherwise the host's
        /// ProcessRows may change or replace the list through the ref parameter.
        /// </summary>
        public void CollectPoints(ref List<double[]> values)
        {
            if (GetHost() == null)
                return;
            if (Chart == null)
                return;
            GetHost().ProcessRows(ref values);
        }
        public virtual void Draw(D2DGraphics gr,bool forceRender=false) // graphics context
        {
        }
        #endregion
        #region Events processing
        public virtual bool HitTest(D2DPoint location)
        {
            return false;
        }
        #endregion
        public virtual void OnMouseDown(D2DPoint location)
        {
        }
        #region Events processing
        public virtual bool HandleDoubleClick(D2DPoint location)
        {
            return false;
        }
        public virtual void OnMouseMove(D2DPoint location)
        {
        }
        public virtual bool HitTestHandle(D2DPoint location)
        {
            return false;
        }
        public virtual void OnMouseUp(D2DPoint location)
        {
        }
        #endregion
        protected virtual void ReleaseResources(bool disposing)
        {
            if (GetDisposed())
                return;
            SetHost(null);
            Chart = null;
            SetDisposed(true);
        }
        /// <summary>
        /// A negative odd index gives a remainder of -1 in C#, so it returns false. For example, 3
        /// % 2 is 1 and gives true, but -3 % 2 is -1 and gives false. Zero and even numbers also
        /// give false.
        /// </summary>
        public bool IsOdd(int index)
        {
            if (index == 0)
                return false;
            if (index % 2 > 0) 
                return true;
            return false;
        }
        public virtual string GetDisplayName()
        {
            return Name;
        }
        public D2DColor GetBackgroundColor()
        {
            return BackgroundColor;
        }
        public D2DColor GetFillColor()
        {
            return FillColor;
        }
        public D2DColor GetPrimaryColor()
        {
            return PrimaryColor;
        }
        public int GetLineWidth()
        {
            return LineWidth;
        }
        public LineStyle GetStrokeStyle()
        {
            return StrokeStyle;
        }
        public void SetPrimaryColor(D2DColor value)
        {
            PrimaryColor  = value;
        }
        public void SetLineWidth(int value)
        {
            LineWidth = value;
        }
        public virtual D2DColor GetSecondaryColor()
        {
            return SecondaryColor;
        }
        /// <summary>
        /// The default returns null, so callers must handle a null result for objects that do not
        /// override it.
        /// </summary>
        public virtual Dictionary<string, string> GetProperties(int columnID)
        {
            return null;
        }
        public virtual List<Tuple<D2DColor, double>> GetColorStops()
        {
            return null;
        }
        /// <summary>
        /// Both out values default to NaN, which marks that no range data is available.
        /// </summary>
        public virtual void GetRange(int start, int end, out double trades, out double volume)
        {
            trades = volume = Double.NaN;
        }
        public virtual HashSet<string> GetNameSet()
        {
            // The set holds one entry: the current Name.
            return new HashSet<string>() { Name };
        }
        #region Data members
        public override string ToString()
        {
            // Falls back to object.ToString, which gives the full type name, when Name is null or
            // empty.
            if (string.IsNullOrEmpty(Name))
                return base.ToString();
            return Name;            
        }
        #endregion
        #region IDisposable Members
        
        /// <summary>
        /// The disposed state is kept in the IsEnabled member of this flag object; it is read by
        /// GetDisposed and written by SetDisposed.
        /// </summary>
        private FibonacciTimeZones.ToolFlags disposedState = new FibonacciTimeZones.ToolFlags();
        public bool GetDisposed()
        {
            return disposedState.IsEnabled;
        }
        private void SetDisposed(bool value)
        {
            disposedState.IsEnabled = value;
        }
        public void Dispose()
        {
            // ReleaseResources checks the flag first, so calling Dispose more than once clears the
            // references only on the first call.
            ReleaseResources(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}

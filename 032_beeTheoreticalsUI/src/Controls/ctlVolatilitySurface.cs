#define NEVRON
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using calneVo;
using beeTheoreticals;
using zalneBex;
using beeUI;

#if NEVRON
  using Nevron.Chart;
  using Nevron.Chart.Windows;
  using Nevron.Chart.WinForm;
  using Nevron.GraphicsCore;
  using Nevron.Dom;
  using DevComponents.DotNetBar;
  using beeTheoreticalsUI.Forms;
  using System.ComponentModel;
  using beeTheoreticalsUI.Properties;
  using beeTheoreticalsUI.Resources.Forms;
  using Resources_frmAcquisitionParams = beeTheoreticalsUI.Resources.Forms.frmAcquisitionParams;
  using System.Drawing;
  using System.Runtime.InteropServices;
#endif

namespace beeTheoreticalsUI.Controls
{
  public partial class ctlVolatilitySurface : UserControl
  {
    ThreadSafeObject<Tuple<List<SurfacePoint>, NChart, NTriangulatedSurfaceSeries, double, double>> _lastResult = 
      new ThreadSafeObject<Tuple<List<SurfacePoint>, NChart, NTriangulatedSurfaceSeries, double, double>>(null);
    readonly HandleRef _hWnd;

    bool _isMouseButtonDown = false;
    int _numStrikesFromATM = 1000;
    DataFeed.OptionChain _optionChain = null;
    DateTime _Expiry = DateTime.MinValue;
    string _Title = string.Empty;
    Point _mouseDownPos = new Point(-1, -1);

    public ctlVolatilitySurface()
    {
      InitializeComponent();

      if (!DesignMode)
        CreateHandle();
      _hWnd = new HandleRef(this, Handle);

      HookNevron();
      _textBoxPoints.Text = string.Empty;
      _labelTitle.Text = string.Empty;
      _nevronControl.AutoRefresh = true;
      _nevronControl.BackColor = Color.FromArgb(40, 40, 40);

      _nevronControl.MouseWheel += OnWheel;
      _nevronControl.Controller.Selection.SelectedObjects.Add(_nevronControl.Charts[0]);

      ResetView();
    }

    // Posted from the worker task once a new surface has been computed
    const int WM_SURFACE_READY = 0x0401;

    protected override void WndProc(ref Message m)
    {
      if (m.Msg == WM_SURFACE_READY)
      {
        Tuple<List<SurfacePoint>, NChart, NTriangulatedSurfaceSeries, double, double> data = _lastResult.Set(null);
        if (data != null)
          DrawSurface(data.Item1, data.Item2, data.Item3, data.Item4, data.Item5);

        return;
      }
      base.WndProc(ref m);      
    }

    static void SetLinearScaleConfigurator(NLinearScaleConfigurator scale, Color lineColor, Color gridColor)
    {
      if (scale == null)
        return;

      scale.MajorTickStyle.LineStyle.Color = scale.MinorTickStyle.LineStyle.Color = lineColor;
      scale.RulerStyle.BorderStyle.Color = lineColor;
      scale.RulerStyle.FillStyle = new NColorFillStyle(lineColor);
      scale.MajorGridStyle.LineStyle.Color = gridColor;
      scale.Title.TextStyle = new NTextStyle(new Font(FontFamily.GenericSansSerif, 10.25f, FontStyle.Bold), lineColor);
      ((NStandardScaleConfigurator)scale).LabelStyle.TextStyle = new NTextStyle(new Font(FontFamily.GenericSansSerif, 8.75f, FontStyle.Regular), lineColor);
    }

    public void DrawSurface(TheoreticalSurface surface, double volatilityOffset, double last)
    {
      try
      {
        if (surface == null || last < double.Epsilon)
          return;

        NChart chart = _nevronControl.Charts[0] as NChart;
        NTriangulatedSurfaceSeries series = chart.Series[0] as NTriangulatedSurfaceSeries;
        series.SmoothPalette = true;
        series.ValueFormatter.FormatSpecifier = @"N2";
        series.Values.Clear();
        series.XValues.Clear();
        series.ZValues.Clear();
        double min = double.PositiveInfinity;
        double max = double.NegativeInfinity;
        List<SurfacePoint> points = new List<SurfacePoint>();

        Task.Run(new Action(() =>
        {
          List<double> strikes = GetAllStrikes();
          if (strikes == null)
            return;
          if (strikes.Count > _numStrikesFromATM)
          {
            strikes = strikes.OrderBy(s => Math.Abs(s - last)).ToList();
            strikes = strikes.Take(_numStrikesFromATM).ToList();
            strikes.Sort();
          }

          double[] days;
          if (surface.Curves == null || surface.Curves.Count <= 1)
            days = TheoreticalCurve.DefaultDaysToMaturity;
          else if (_Expiry == DateTime.MinValue)
            days = surface.Curves.Keys.ToArray();
          else
          {
            days = new double[2];
            List<double> curveDays = surface.Curves.Keys.ToList();
            double d1 = curveDays.FindNearest((_Expiry - DateTime.Today).TotalDays);
            double d2 = double.NaN;
            List<double> days3 = curveDays.Where(d => d > d1).ToList();
            if (days3 != null && days3.Count > 0)
            {
              days3.Sort();
              d2 = days3[0];
            }
            if (double.IsNaN(d2))
              return;
            days[0] = d1;
            days[1] = d2;
          }

          foreach (double day in days)
          {
            foreach (double strike in strikes)
            {
              double z = surface.GetBlendedVolatility(day, last, strike, volatilityOffset);
              if (z < min)
                min = z;
              if (z > max)
                max = z;
              points.Add(new SurfacePoint(day, strike, z));
            }
          }
        })).ContinueWith(task =>
        {
          if (IsDisposed || Disposing)
            return;
          _lastResult.Value = new Tuple<List<SurfacePoint>, NChart, NTriangulatedSurfaceSeries, double, double>(points, chart, series, max, min);
          UIExtensions.PostMessage(_hWnd, (uint)WM_SURFACE_READY, IntPtr.Zero, IntPtr.Zero);
        });
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex);
      }
    }

    void DrawSurface(List<SurfacePoint> points, NChart chart, NTriangulatedSurfaceSeries series, double max, double min)
    {
      if (IsDisposed || Disposing)
        return;

      if (points == null || chart == null || series == null)
        return;

      foreach (SurfacePoint t in points)
      {
        series.XValues.Add(t.Days);
        series.ZValues.Add(t.Strike);
        series.Values.Add(t.Volatility);
      }
      series.Palette.Clear();
      series.SmoothPalette = false;

      if (Math.Abs(max - min) < double.Epsilon)
      {
        max *= 1.05;
        min *= 0.95;
      }

      double range = (max - min);
      double divs = range / 6;
      double level = min;

      series.Palette.Add(level, Color.FromArgb(192, Color.Red));
      series.Palette.Add(level += divs, Color.FromArgb(192, Color.Orange));
      series.Palette.Add(level += divs, Color.FromArgb(192, Color.Yellow));
      series.Palette.Add(level += divs, Color.FromArgb(192, Color.Green));

      series.Palette.Add(level += divs, Color.FromArgb(192, Color.Blue));
      series.Palette.Add(level += divs, Color.FromArgb(192, Color.Indigo));
      series.Palette.Add(max, Color.FromArgb(192, Color.Purple));
        
      series.SmoothPalette = true;
      chart.Refresh();
    }

    List<double> GetAllStrikes()
    {
      if (_optionChain == null)
        return null;
      List<double> result = new List<double>();
      foreach (DateTime t in _optionChain.GetAllTradingClassExpiries())
      {
        foreach (double x in _optionChain.GetStrikes(t))
        {
          if (result.Contains(x))
            continue;
          result.Add(x);
        }
      }
      result.Sort();
      return result;
    }

    void OnWheel(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (_nevronControl.Charts.Count < 1) return;

      NChart chart = _nevronControl.Charts[0] as NChart;
      if (chart == null)
        return;
      try
      {
        _isMouseButtonDown = true;
        float zoom = chart.Projection.Zoom + e.Delta / 120 * (chart.Projection.Zoom / 100f) * 10;
        if (zoom < 50)
          zoom = 50;
        else if (zoom > 500)
          zoom = 500;
        if (Math.Abs(zoom - chart.Projection.Zoom) > Single.Epsilon)
          chart.Projection.Zoom = zoom;
      }
      catch
      {
        chart.Projection.Zoom = 100;
      }
      finally
      {
        _isMouseButtonDown = false;
      }
    }

    void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      _isMouseButtonDown = true;
    }

    void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      _isMouseButtonDown = false;
    }

    void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (_isMouseButtonDown) return;
      _mouseDownPos = new Point(e.X, e.Y);
    }

    public void ClearDragMode()
    {
      SetDragTool(null);
    }

    void SetDragTool(NDragTool tool)
    {
      try
      {
        if (_nevronControl.Controller.Tools.Count > 0)
        {
          NDragTool current = _nevronControl.Controller.Tools[0] as NDragTool;
          if (current != null)
            current.Drag -= OnTrackballZoom;
          _nevronControl.Controller.Tools.Clear();
        }
        if (tool != null)
        {
          tool.Drag += OnTrackballZoom;
          _nevronControl.Controller.Tools.Add(tool);
        }
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex);
      }
    }

    void OnTrackballZoom(object sender, EventArgs e)
    {
    }

    // Sets up the chart the constructor and DrawSurface work on: one triangulated surface series
    // with its axes coloured for the dark background.
    void HookNevron()
    {
      NChart chart = _nevronControl.Charts[0] as NChart;
      if (chart.Series.Count == 0)
        chart.Series.Add(new NTriangulatedSurfaceSeries());
      foreach (StandardAxis id in new[] { StandardAxis.PrimaryX, StandardAxis.PrimaryY, StandardAxis.Depth })
        SetLinearScaleConfigurator(chart.Axis(id).ScaleConfigurator as NLinearScaleConfigurator, Color.White, Color.DimGray);
    }

    public void SetDragModeRotate()
    {
      SetDragTool(new NTrackballTool());
    }

    public void SetDragModeZoom()
    {
      SetDragTool(new NZoomTool());
    }

    public void SetDragModePan()
    {
      SetDragTool(new NOffsetTool());
    }

    public void SetPerspective(PredefinedProjection perspective)
    {
      try
      {
        NProjection projection = (_nevronControl.Charts[0] as NChart).Projection;
        if (projection == null) return;

        projection.SetPredefinedProjection(perspective);

        _nevronControl.Refresh();
      }
      catch { }
    }

    public void ResetView()
    {
      SetPerspective((PredefinedProjection)15);
      (_nevronControl.Charts[0] as NChart).Projection.Zoom = 100;
      NLength pos_x = new NLength(10, NRelativeUnit.ParentPercentage);
      NLength pos_y = new NLength(10, NRelativeUnit.ParentPercentage);
      _nevronControl.Charts[0].Location = new NPointL(pos_x, pos_y);
    }

    void OnTimer(object sender, EventArgs e)
    {
      if (_mouseDownPos.X < 0 || _mouseDownPos.Y < 0)
        return;
      Point pos = _mouseDownPos;
      _mouseDownPos = new Point(-1, -1);

      try
      {
        _timer.Enabled = false;
        NHitTestResult hit = _nevronControl.HitTest(pos.X, pos.Y) as NHitTestResult;
        if (hit == null)
          return;
        NSurfaceTriangle triangle = hit.ObjectHit as NSurfaceTriangle;
        if (triangle == null)
        {
          _labelTitle.Text = _Title;
          return;
        }

        NTriangulatedSurfaceSeries series = (_nevronControl.Charts[0] as NChart).Series[0] as NTriangulatedSurfaceSeries;
        if (series == null)
        {
          _labelTitle.Text = _Title;
          return;
        }

        double volatility = ((double)series.Values[triangle.I] + (double)series.Values[triangle.J] + (double)series.Values[triangle.K]) / 3;
        List<double> strikes = new List<double>(3);
        strikes.Add((double)series.ZValues[triangle.I]);
        strikes.Add((double)series.ZValues[triangle.J]);
        strikes.Add((double)series.ZValues[triangle.K]);
        List<double> dayValues = new List<double>(3);
        dayValues.Add((double)series.XValues[triangle.I]);
        dayValues.Add((double)series.XValues[triangle.J]);
        dayValues.Add((double)series.XValues[triangle.K]);
        double strike = strikes.Distinct().Average();
        double days = dayValues.Distinct().Average();

        string text;
        if (string.IsNullOrEmpty(_Title))
          text = string.Format(Resources_frmAcquisitionParams.FormatDaysIVDays, days.ToString(@"N2", System.Globalization.CultureInfo.InvariantCulture), strike.ToString(@"N2"), volatility.ToString(@"N0", System.Globalization.CultureInfo.InvariantCulture));
        else
          text = string.Format(Resources_frmAcquisitionParams.FormatStrikeCallvsIVs, _Title, days.ToString(@"N2", System.Globalization.CultureInfo.InvariantCulture), strike.ToString(@"N2"), volatility.ToString(@"N0", System.Globalization.CultureInfo.InvariantCulture));
        _labelTitle.Text = text;
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex);
      }
      finally
      {
        _timer.Enabled = true;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public int NumStrikesFromATM { get { return _numStrikesFromATM; } set { _numStrikesFromATM = value; } }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public DataFeed.OptionChain OptionChain { get { return _optionChain; } set { _optionChain = value; } }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public DateTime SelectedExpiry { get { return _Expiry; } set { _Expiry = value; } }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public string Title { get { return _Title; } set { _Title = value; _labelTitle.Text = _Title; } }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public string PointsText { get { return _textBoxPoints.Text; } set { _textBoxPoints.Text = value; _textBoxPoints.Visible = !string.IsNullOrEmpty(value); } }

    sealed class SurfacePoint
    {
      public double Days;
      public double Strike;
      public double Volatility;

      public SurfacePoint(double days, double strike, double volatility)
      {
        Days = days;
        Strike = strike;
        Volatility = volatility;
      }
    }
  }
}

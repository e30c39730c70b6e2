/*
 * Interpolates a curve through stored (x, y) points with a cubic spline, keeping the points in a
 * lock-guarded, serializable collection. The points live in a sorted dictionary that every mutator
 * edits under the shared lock, and each edit calls End to drop the cached arrays. Get rebuilds the
 * cache lazily: Start copies the sorted pairs into parallel arrays, and InitYPP solves a
 * tridiagonal system for the second derivative at each knot. The evaluating overload of
 * SplineFixedExtremes then computes the cubic on the enclosing interval. SaveTo and LoadFrom write
 * and read a marker, a format number and the point pairs through a memory buffer passed to
 * LoadSave.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
namespace calneVo
{
  public partial class Spline
  {
    /// <summary>
    /// Knot x values, copied from points in ascending order by Start; null whenever the cache is
    /// invalid.
    /// </summary>
    protected double[] xpoints;
    /// <summary>
    /// Knot y values, index-aligned with xpoints.
    /// </summary>
    protected double[] ypoints;
    /// <summary>
    /// Second derivative of the spline at each knot, produced by InitYPP; null when the cache is
    /// not built or the solve threw.
    /// </summary>
    protected double[] ypp;
    /// <summary>
    /// Number of knots in the cached arrays; End and Start set it to 0 when there is nothing usable
    /// to evaluate.
    /// </summary>
    protected int numPoints;
    /// <summary>
    /// Returns a fresh list of the keys taken under the lock, so callers can enumerate it while
    /// other threads edit the spline.
    /// </summary>
    public List<double> XPoints
    {
      get
      {
        object varLocker_ = locker;
        bool varLocked_ = false;
        try
        {
          Monitor.Enter(varLocker_, ref varLocked_);
          return Enumerable.ToList(points.Keys);
        }
        finally
        {
          if (varLocked_)
            Monitor.Exit(varLocker_);
        }
      }
    }
    /// <summary>
    /// Same value as Size; both count the stored points, not the cached knots.
    /// </summary>
    public int Count
    {
      get
      {
        object varLocker_ = locker;
        bool varLocked_ = false;
        try
        {
          Monitor.Enter(varLocker_, ref varLocked_);
          return points.Count;
        }
        finally
        {
          if (varLocked_)
            Monitor.Exit(varLocker_);
        }
      }
    }
    public int Size
    {
      get
      {
        object varLocker_ = locker;
        bool varLocked_ = false;
        try
        {
          Monitor.Enter(varLocker_, ref varLocked_);
          return points.Count;
        }
        finally
        {
          if (varLocked_)
            Monitor.Exit(varLocker_);
        }
      }
    }
    /// <summary>
    /// Source of truth for the curve: keys are unique x values kept in ascending order, which lets
    /// Start copy them straight into a strictly increasing array.
    /// </summary>
    protected SortedDictionary<double, double> points = new SortedDictionary<double, double>();
    /// <summary>
    /// Guards points and the cached arrays; Monitor is reentrant, so Get can call Start while
    /// already holding it.
    /// </summary>
    protected object locker = new object();
    public Spline()
    {
    }

    /// <summary>
    /// Drops the cache before emptying the points so Get never evaluates arrays built from stale
    /// data.
    /// </summary>
    public virtual void Clear()
    {
      object varLocker_ = locker;
      bool varLocked_ = false;
      try
      {
        Monitor.Enter(varLocker_, ref varLocked_);
        End();
        points.Clear();
      }
      finally
      {
        if (varLocked_)
          Monitor.Exit(varLocker_);
      }
    }

    /// <summary>
    /// Stores or replaces the y for x; an existing key is overwritten, so each x has at most one y.
    /// </summary>
    public virtual void Add(double x, double y)
    {
      object varLocker_ = locker;
      bool varLocked_ = false;
      try
      {
        Monitor.Enter(varLocker_, ref varLocked_);
        End();
        if (points.ContainsKey(x))
          points.Remove(x);
        points[x] = y;
      }
      finally
      {
        if (varLocked_)
          Monitor.Exit(varLocker_);
      }
    }

    /// <summary>
    /// A null argument leaves everything untouched. The dictionary is copied, so later changes to
    /// the caller's instance do not reach this spline.
    /// </summary>
    public virtual void SetPoints(SortedDictionary<double, double> points)
    {
      if (points == null)
        return;
      object varLocker_ = locker;
      bool varLocked_ = false;
      try
      {
        Monitor.Enter(varLocker_, ref varLocked_);
        End();
        this.points = new SortedDictionary<double, double>(points);
      }
      finally
      {
        if (varLocked_)
          Monitor.Exit(varLocker_);
      }
    }

    /// <summary>
    /// Looks up a stored point by exact key match, not by interpolation; any x that is not exactly
    /// a stored key gives NaN.
    /// </summary>
    public virtual double GetPoint(double x)
    {
      double getPointRet = default;
      object varLocker_ = locker;
      bool varLocked_ = false;
      try
      {
        Monitor.Enter(varLocker_, ref varLocked_);
        if (!points.TryGetValue(x, out double point))
          return double.NaN;
        getPointRet = point;
      }
      finally
      {
        if (varLocked_)
          Monitor.Exit(varLocker_);
      }
      return getPointRet;
    }

    /// <summary>
    /// Removing an absent x still invalidates the cache, so the next Get rebuilds it.
    /// </summary>
    public virtual void Remove(double x)
    {
      object varLocker_ = locker;
      bool varLocked_ = false;
      try
      {
        Monitor.Enter(varLocker_, ref varLocked_);
        End();
        if (points.ContainsKey(x))
        {
          points.Remove(x);
        }
      }
      finally
      {
        if (varLocked_)
          Monitor.Exit(varLocker_);
      }
    }

    /// <summary>
    /// Evaluates the interpolated curve at x, rebuilding the cache first if any array is missing.
    /// With fewer than three points, or when the build threw, the arrays stay null and 0.0 is
    /// returned, and the rebuild is tried again on every call. Values outside the knot range come
    /// from the first or last interval's cubic.
    /// </summary>
    public virtual double Get(double x)
    {
      double getRet = default;
      object varLocker_ = locker;
      bool varLocked_ = false;
      try
      {
        Monitor.Enter(varLocker_, ref varLocked_);
        if (xpoints == null || ypoints == null || ypp == null)
          Start();
        if (xpoints == null | ypoints == null | ypp is null)
          return 0.0d;
        if (numPoints < 3)
          return 0.0d;
        // The slope and second derivative that the evaluator also reports are not used here.
        double k = default;
        double hsub = default;
        getRet = SplineFixedExtremes(numPoints, xpoints, x, ypoints, ypp, ref k, ref hsub);
      }
      finally
      {
        if (varLocked_)
          Monitor.Exit(varLocker_);
      }

      return getRet;
    }

    /// <summary>
    /// Runs under the lock even when called from Get, which already holds it.
    /// </summary>
    protected virtual void Start()
    {
      object varLocker_ = locker;
      bool varLocked_ = false;
      try
      {
        Monitor.Enter(varLocker_, ref varLocked_);
        End();
        numPoints = points.Count;
        // Fewer than three points leaves the arrays null, so Get returns 0.0.
        if (numPoints < 3)
        {
          numPoints = 0;
          return;
        }
        xpoints = new double[numPoints];
        ypoints = new double[numPoints];
        int i = 0;
        // SortedDictionary enumerates in ascending key order, giving xpoints the strictly
        // increasing order that SplineFixedExtremes requires.
        var enumerator = points.GetEnumerator();
        try
        {
          while (enumerator.MoveNext())
          {
            var pair = enumerator.Current;
            xpoints[i] = pair.Key;
            ypoints[i] = pair.Value;
            i += 1;
          }
        }
        finally
        {
          enumerator.Dispose();
        }

        InitYPP();
      }
      finally
      {
        if (varLocked_)
          Monitor.Exit(varLocker_);
      }
    }
    /// <summary>
    /// Must be called with the lock held; every mutator calls it so that a later Get rebuilds from
    /// the current points.
    /// </summary>
    protected virtual void End()
    {
      xpoints = null;
      ypoints = null;
      ypp = null;
      numPoints = 0;
    }
    /// <summary>
    /// Boundary codes 0 at both ends give the equations y2[0] = y2[1] and y2[n-1] = y2[n-2]. Any
    /// exception from the solver is swallowed and leaves ypp null, which Get turns into 0.0.
    /// </summary>
    protected virtual void InitYPP()
    {
      try
      {
        ypp = SplineFixedExtremes(numPoints, xpoints, ypoints, 0, 0.0d, 0, 0.0d);
      }
      catch
      {
        ypp = null;
      }
    }


    /// <summary>
    /// Builds and solves the tridiagonal system for the knot second derivatives y2. Row i is stored
    /// in a, with the diagonal at a[3i+1], the coefficient on y2[i+1] at a[3i+3] and the
    /// coefficient on y2[i-1] at a[3i-1]. Each end's code selects 0 for equal second derivatives
    /// across the end interval, 1 for a given first derivative (fird or lastd) and 2 for a given
    /// second derivative. Throws when n &lt; 2, x is not strictly increasing, a code is unknown, or
    /// the solver returns null.
    /// </summary>
    private static double[] SplineFixedExtremes(int n, double[] x, double[] y, int firs, double fird, int lasts, double lastd)
    {
      double[] a;
      double[] b;
      double[] y2;

      if (n <= 1)
        throw new Exception(new StringBuilder().AppendLine().Append("SplineFixedExtremes").AppendLine().Append("Ошибка: n ")
          .Append(n.ToString())
          .Append(" должно быть больше 1")
          .ToString());

      for (int i = 0, loopTo = n - 2; i <= loopTo; i++)
        if (x[i + 1] <= x[i])
          throw new Exception(new StringBuilder().AppendLine().Append("SplineFixedExtremes").AppendLine().Append("Ошибка: x[")
            .Append(i.ToString())
            .Append("] ")
            .Append(x[i].ToString())
            .Append(" и x[")
            .Append((i + 1).ToString())
            .Append("] = ")
            .Append(x[i + 1].ToString())
            .AppendLine()
            .Append(" не монотонно возрастают")
            .ToString());
      a = new double[3 * n];
      b = new double[n];
      if (firs == 0)
      {
        b[0] = 0.0d;
        a[1] = 1.0d;
        a[3] = -1.0d;
      }
      else if (firs == 1)
      {
        b[0] = (y[1] - y[0]) / (x[1] - x[0]) - fird;
        a[1] = (x[1] - x[0]) / 3.0d;
        a[3] = (x[1] - x[0]) / 6.0d;
      }
      else if (firs == 2)
      {
        b[0] = fird;
        a[1] = 1.0d;
        a[3] = 0.0d;
      }
      else
        throw new Exception(new StringBuilder().AppendLine().Append("SplineFixedExtremes").AppendLine()
          .Append("Ошибка: firs")
          .Append(firs.ToString())
          .Append(" отсутствует в case")
          .ToString());

      // Interior rows are the slope-continuity equations: h(i-1)/6 * y2[i-1] + (x[i+1]-x[i-1])/3 *
      // y2[i] + h(i)/6 * y2[i+1] equals the difference of neighbouring slopes. For (0,0), (1,1),
      // (2,4), row 1 is y2[0]/6 + 2*y2[1]/3 + y2[2]/6 = 3 - 1 = 2, and with both end codes 0 the
      // solve gives y2 = [2, 2, 2], the parabola x squared.
      for (int i = 1, loopTo1 = n - 2; i <= loopTo1; i++)
      {
        b[i] = (y[i + 1] - y[i]) / (x[i + 1] - x[i]) - (y[i] - y[i - 1]) / (x[i] - x[i - 1]);
        a[2 + (i - 1) * 3] = (x[i] - x[i - 1]) / 6.0d;
        a[1 + i * 3] = (x[i + 1] - x[i - 1]) / 3.0d;
        a[(i + 1) * 3] = (x[i + 1] - x[i]) / 6.0d;
      }

      if (lasts == 0)
      {
        b[n - 1] = 0.0d;
        a[2 + (n - 2) * 3] = -1.0d;
        a[1 + (n - 1) * 3] = 1.0d;
      }
      else if (lasts == 1)
      {
        b[n - 1] = lastd - (y[n - 1] - y[n - 2]) / (x[n - 1] - x[n - 2]);
        a[2 + (n - 2) * 3] = (x[n - 1] - x[n - 2]) / 6.0d;
        a[1 + (n - 1) * 3] = (x[n - 1] - x[n - 2]) / 3.0d;
      }
      else if (lasts == 2)
      {
        b[n - 1] = lastd;
        a[2 + (n - 2) * 3] = 0.0d;
        a[1 + (n - 1) * 3] = 1.0d;
      }
      else
      {
        var sb = new StringBuilder();
        sb.AppendLine().AppendLine("SplineFixedExtremes");
        sb.AppendLine("Ошибка: lasts " + lasts + " отсутствует в case");
        throw new Exception(sb.ToString());
      }

      // With two points and both end codes 0, the rows are y2[0] - y2[1] = 0 and -y2[0] + y2[1] =
      // 0, which is singular, so the zero solution (a straight line) is set directly.
      if (n == 2 && firs == 0 && lasts == 0)
      {
        y2 = new double[2];
        y2[0] = 0.0d;
        y2[1] = 0.0d;
      }
      else
      {
        y2 = SolveByProgonka(n, a, b);
        if (y2 is null)
        {
          var sb = new StringBuilder();
          sb.AppendLine().AppendLine("SplineFixedExtremes");
          sb.AppendLine("Ошибка: в SolveByProgonka вернулся Nothing");
          throw new Exception(sb.ToString());
        }
      }

      return y2;
    }

    /// <summary>
    /// Evaluates the cubic at xx. kLo is the first interval whose right knot lies beyond xx. When
    /// xx is at or past the last knot, interval n-2 is used; when xx is left of x[1], interval 0 is
    /// used, so outside values are extrapolated. k receives the first derivative, and hsub the
    /// second derivative interpolated linearly between knots.
    /// </summary>
    private static double SplineFixedExtremes(int n, double[] x, double xx, double[] y, double[] y2, ref double k, ref double hsub)
    {
      double getRet;
      double dx;
      double h;
      int kLo;
      if (y is null)
        return 0.0d;
      kLo = n - 2;
      for (int i = 0; i < n - 1; i++)
      {
        if (xx < x[i + 1])
        {
          kLo = i;
          break;
        }
      }

      dx = xx - x[kLo];
      h = x[1 + kLo] - x[kLo];
      // Taylor form about x[kLo]. For the x squared example with xx = 0.5: kLo = 0, dx = 0.5 and h
      // = 1. The linear coefficient is 1 - (2/6 + 2/3) = 0, the quadratic one is 0.5*2 = 1 and the
      // cubic one is 0, giving 0.5*(0 + 0.5*1) = 0.25.
      getRet = y[kLo] + dx * ((y[1 + kLo] - y[kLo]) / h - (y2[1 + kLo] / 6.0d + y2[kLo] / 3.0d) * h + dx * (0.5d * y2[kLo] + dx * ((y2[1 + kLo] - y2[kLo]) / (6.0d * h))));
      k = (y[1 + kLo] - y[kLo]) / h - (y2[1 + kLo] / 6.0d + y2[kLo] / 3.0d) * h + dx * (y2[kLo] + dx * (0.5d * (y2[1 + kLo] - y2[kLo]) / h));
      hsub = y2[kLo] + dx * (y2[1 + kLo] - y2[kLo]) / h;

      return getRet;
    }

    /// <summary>
    /// Tridiagonal Gaussian elimination without pivoting, using the row layout of the system
    /// builder; it overwrites the diagonal entries of a. Returns null if any diagonal is zero
    /// before elimination starts.
    /// </summary>
    private static double[] SolveByProgonka(int n, double[] a, double[] b)
    {
      double[] x;
      double s;
      int i;
      for (i = 0; i < n; i++)
        if (Math.Abs(a[1 + i * 3]) < double.Epsilon)
          return null;
      x = new double[n];
      for (i = 0; i < n; i++)
        x[i] = b[i];
      // Forward sweep: subtracts s times row i-1 from row i to clear the coefficient on y2[i-1],
      // and updates the right-hand side the same way.
      i = 1;
      while (i < n)
      {
        s = a[2 + (i - 1) * 3] / a[1 + (i - 1) * 3];
        a[1 + i * 3] = a[1 + i * 3] - s * a[i * 3];
        x[i] = x[i] - s * x[i - 1];
        i = i + 1;
      }

      // Back substitution from the last row upward; each row now holds only its diagonal and the
      // coefficient on the next unknown.
      x[n - 1] = x[n - 1] / a[1 + (n - 1) * 3];
      for (i = n - 2; i >= 0; i += -1)
        x[i] = (x[i] - a[(i + 1) * 3] * x[i + 1]) / a[1 + i * 3];
      return x;
    }

    /// <summary>
    /// A null writer writes nothing. Points are copied under the lock and serialized outside it, so
    /// writing does not hold the lock. The payload is built in a memory buffer and handed to
    /// LoadSave.Write together with the outer writer.
    /// </summary>
    internal void SaveTo(BinaryWriter writer)
    {
      if (writer is null)
        return;
      var ms = new MemoryStream();
      try
      {
        var bw = new BinaryWriter(ms);
        try
        {
          // Marker value that LoadFrom checks before reading anything else; the 1 that follows is
          // read back but ignored.
          bw.Write(725042477);
          bw.Write(1);
          SortedDictionary<double, double> sortedPoints;
          object varLocker_ = locker;
          bool varLocked_ = false;
          try
          {
            Monitor.Enter(varLocker_, ref varLocked_);
            if (points != null)
            {
              sortedPoints = new SortedDictionary<double, double>(points);
            }
            else
            {
              sortedPoints = new SortedDictionary<double, double>();
            }
          }
          finally
          {
            if (varLocked_)
              Monitor.Exit(varLocker_);
          }

          {
            int pointCount = sortedPoints.Count;
            // Writes the count first, then each pair as two doubles in ascending x order, the
            // layout LoadFrom reads back.
            bw.Write(pointCount);
            var enumerator = sortedPoints.GetEnumerator();
            try
            {
              while (enumerator.MoveNext())
              {
                var pair = enumerator.Current;
                bw.Write(pair.Key);
                bw.Write(pair.Value);
              }
            }
            finally
            {
              enumerator.Dispose();
            }
          }

          LoadSave.Write(writer, ms);
        }
        finally
        {
          if (bw != null)
            ((System.IDisposable)bw).Dispose();
        }
      }
      finally
      {
        if (ms != null)
          ((System.IDisposable)ms).Dispose();
      }
    }

    /// <summary>
    /// Returns null for a null reader or when the marker does not match. Points go straight into
    /// the new instance's dictionary without the lock, since no other thread can see it yet. The
    /// cache stays empty, so the first Get builds it. Duplicate x values make SortedDictionary.Add
    /// throw, and a payload shorter than its count makes the reads throw.
    /// </summary>
    internal static Spline LoadFrom(BinaryReader reader)
    {
      if (reader is null)
        return null;
      var ms = new MemoryStream();
      try
      {
        LoadSave.Read(reader, ms);
        // Rewinds the buffer so reading starts at the first value written into it.
        ms.Seek(0L, SeekOrigin.Begin);
        using (var br = new BinaryReader(ms))
        {
          int num = br.ReadInt32();
          if (num != 725042477)
          {
            return null;
          }

          // Format number written as 1 by SaveTo; skipped without checking.
          br.ReadInt32();
          var spline = new Spline();
          int pointCount = br.ReadInt32();
          for (int i = 0, loopTo = pointCount - 1; i <= loopTo; i++)
          {
            double x = br.ReadDouble();
            double y = br.ReadDouble();
            spline.points.Add(x, y);
          }

          return spline;
        }
      }
      finally
      {
        if (ms != null)
          ((System.IDisposable)ms).Dispose();
      }
    }

  }
}

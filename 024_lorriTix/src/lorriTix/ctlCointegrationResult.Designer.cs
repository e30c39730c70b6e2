using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using lorriTix.Resources.Classes;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms;

using lorriTix;

using App.Charting;

using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace lorriTix
{
    public partial class ctlCointegrationResult
    {
        protected void ClearGrid()
        {
            if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
            {
                Invoke(new MethodInvoker(HandleClearGrid));
                return;
            }
            grd.SuspendLayout();
            grd.PrimaryGrid.Rows.Clear();
            if (PairCache == null)
            {
                PairCache = new System.Collections.Concurrent.ConcurrentDictionary<string, ChartFeedSubscriber>();
            }
            else
            {
                PairCache.Clear();
            }
            if (Pairs != null)
            {
                Pairs.Clear();
            }
            else
            {
                Pairs = new List<CointegrationPair>();
            }
            _filteredResults = Pairs;
            grd.ResumeLayout();
        }

        protected static System.Drawing.Color CalculateColor(double value, double min, double max, int fullScale = 255)
        {
            double ratio;
            double center = (min + max) / 2d;
            if (double.IsInfinity(center) || double.IsNaN(center))
            {
                return frmSpreadGridView.ResolveStatusColor(481, 'Ƌ');
            }
            if (double.IsInfinity(value) || double.IsNaN(value))
            {
                return frmSpreadGridView.ResolveStatusColor(831, '͕');
            }
            if (Math.Abs(value - center) < double.Epsilon)
            {
                return BinaryIoExtensions.GetAlertColor(343, 'ī');
            }
            if (value < center)
            {
                ratio = (value - min) * fullScale / (center - min);
                if (ratio > fullScale)
                {
                    ratio = fullScale;
                }
                if (ratio < 0d)
                {
                    ratio = 0d;
                }
                return System.Drawing.Color.FromArgb(fullScale, (int)Math.Round(ratio), 0);
            }
            ratio = (value - center) * fullScale / (max - center);
            if (ratio > fullScale)
            {
                ratio = fullScale;
            }
            if (ratio < 0d)
            {
                ratio = 0d;
            }
            ratio = fullScale - ratio;
            return System.Drawing.Color.FromArgb((int)Math.Round(ratio), fullScale, 0);
        }

        public static System.Drawing.Color Darken(System.Drawing.Color c) => 
            System.Drawing.Color.FromArgb(c.R - (int)(c.R * 0.2d), c.G - (int)(c.G * 0.2d), c.B - (int)(c.B * 0.2d));
    }
}

using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;

namespace IxroLio.Payoff
{
    partial class ctlXHistoryRiskReward : AbstractPartControl
    {
        private sealed class SimplePayoffChartDisposable : IDisposable
        {
            public ChartArea _chartArea;
            public StripLine _stripLine1;
            public StripLine _stripLine2;
            public StripLine _stripLine3;
            public StripLine _stripLine4;
            public StripLine _stripLine5;
            public StripLine _stripLine6;
            public StripLine _stripLine7;
            public StripLine _stripLine8;
            public StripLine _stripLine9;
            public StripLine _stripLine10;
            public StripLine _stripLine11;
            public StripLine _stripLine12;
            public StripLine _stripLine13;
            public StripLine _stripLine14;
            public Series _seriesFirst;
            public Series _seriesSecond;
            /// <summary>
            /// A Rectangle is a value type, so Free and Reset leave it unchanged.
            /// </summary>
            public Rectangle _bounds;
            public Title _title;
            public beeUI.HorizontalValueMarker _horizontalMarker;
            public beeUI.LastValueMarker _lastValueMarker;
            /// <summary>
            /// Only Free sets this flag; it keeps Free from running twice.
            /// </summary>
            private bool _disposed;

            protected void Free(bool disposing)
            {
                if (_disposed)
                    return;

                // Free drops only this object's references. Unlike Reset, it leaves series points,
                // strip-line offsets and title text as they are on the objects themselves.
                _chartArea = null;
                _stripLine1 = null;
                _stripLine2 = null;
                _stripLine3 = null;
                _stripLine4 = null;
                _stripLine5 = null;
                _stripLine6 = null;
                _stripLine7 = null;
                _stripLine8 = null;
                _stripLine9 = null;
                _stripLine10 = null;
                _stripLine11 = null;
                _stripLine12 = null;
                _stripLine13 = null;
                _seriesFirst = null;
                _seriesSecond = null;
                _title = null;
                _horizontalMarker = null;
                _lastValueMarker = null;
                _disposed = true;
            }
            public void Dispose()
            {
                this.Free(true);
            }
            /// <summary>
            /// With resetAll false the call returns without touching any field.
            /// </summary>
            public void Reset(bool resetAll)
            {
                if (!resetAll)
                    return;

                // Clearing Points keeps each Series object and its settings; only its data points
                // are removed.
                if (_seriesFirst != null)
                    _seriesFirst.Points.Clear();
                if (_seriesSecond != null)
                    _seriesSecond.Points.Clear();

                // Each strip line gets negative infinity as its offset rather than being removed,
                // so the same StripLine objects stay available and can be repositioned later by
                // assigning a new offset.
                if (_stripLine1 != null)
                    _stripLine1.IntervalOffset = double.NegativeInfinity;
                if (_stripLine2 != null)
                    _stripLine2.IntervalOffset = double.NegativeInfinity;
                if (_stripLine3 != null)
                    _stripLine3.IntervalOffset = double.NegativeInfinity;
                if (_stripLine5 != null)
                    _stripLine5.IntervalOffset = double.NegativeInfinity;
                if (_stripLine4 != null)
                    _stripLine4.IntervalOffset = double.NegativeInfinity;
                if (_stripLine6 != null)
                    _stripLine6.IntervalOffset = double.NegativeInfinity;
                if (_stripLine7 != null)
                    _stripLine7.IntervalOffset = double.NegativeInfinity;
                if (_stripLine8 != null)
                    _stripLine8.IntervalOffset = double.NegativeInfinity;
                if (_stripLine9 != null)
                    _stripLine9.IntervalOffset = double.NegativeInfinity;
                if (_stripLine10 != null)
                    _stripLine10.IntervalOffset = double.NegativeInfinity;
                if (_stripLine11 != null)
                    _stripLine11.IntervalOffset = double.NegativeInfinity;
                if (_stripLine12 != null)
                    _stripLine12.IntervalOffset = double.NegativeInfinity;
                if (_stripLine13 != null)
                    _stripLine13.IntervalOffset = double.NegativeInfinity;

                // The text is emptied instead of nulling the title, so the same Title object stays
                // in place for the next fill.
                if (_title != null)
                    _title.Text = string.Empty;
            }
        }
    }
}

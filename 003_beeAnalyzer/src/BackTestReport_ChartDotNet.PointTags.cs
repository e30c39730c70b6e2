/*
 * Tags a chart point with a text label, an optional month number, an open-trade flag and a
 * positive-peak flag. The label, month and open-trade values live in a PointTagData object that
 * each tag owns, and their properties simply forward to it. The peak flag is kept in a private
 * field outside that object. Both constructors start with the peak and open-trade flags false.
 */
using System.Windows.Forms;

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet : BackTestReportBase_Signal
    {
        public partial class TagPerPoints
        {
            private bool _IsPositivePeak;

            /// <summary>
            /// Created together with the tag, so every forwarding property works right after
            /// construction.
            /// </summary>
            private BackTestReport_OrdersStats.PointTagData _pointData = new BackTestReport_OrdersStats.PointTagData();

            public TagPerPoints(string Testo)
            {
                _IsPositivePeak = false;
                _pointData.IsOpenTrade = false;
                _pointData.Testo = Testo;
            }

            /// <summary>
            /// Same as the single-argument constructor, but also stores the month; the other
            /// constructor leaves MonthNumber at whatever PointTagData starts with.
            /// </summary>
            public TagPerPoints(string Testo, int MonthNumber)
            {
                _IsPositivePeak = false;
                _pointData.IsOpenTrade = false;
                _pointData.Testo = Testo;
                _pointData.MonthNumber = MonthNumber;
            }

            public int MonthNumber
            {
                get
                {
                    return _pointData.MonthNumber;
                }

                set
                {
                    _pointData.MonthNumber = value;
                }
            }

            public string Testo
            {
                get
                {
                    return _pointData.Testo;
                }

                set
                {
                    _pointData.Testo = value;
                }
            }

            /// <summary>
            /// Only this flag is held outside _pointData, so it is not carried by the PointTagData
            /// object.
            /// </summary>
            public bool IsPositivePeak
            {
                get
                {
                    return _IsPositivePeak;
                }

                set
                {
                    _IsPositivePeak = value;
                }
            }

            public bool IsOpenTrade
            {
                get
                {
                    return _pointData.IsOpenTrade;
                }

                set
                {
                    _pointData.IsOpenTrade = value;
                }
            }
        }
    }
}

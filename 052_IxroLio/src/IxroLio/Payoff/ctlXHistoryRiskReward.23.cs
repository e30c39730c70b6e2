/*
 * Carries the values shown in the payoff info bar: the cursor zone, a history bar, the payoff
 * format and currency, and the PayoffThisPoint, PayoffAtExpiry and PayoffAtNow numbers. Some
 * properties keep their own fields. HistoryDateTime, HistoryHigh, HistoryLow, HistoryClose and
 * PayoffDistance instead read and write members of _settings, so setting them changes that
 * settings state. Every setter is internal, so code outside the assembly can only read the data.
 * Two static helpers return a mouse event's button and a control's client size.
 */
using System.Drawing;
using System.Windows.Forms;
using IxroLio.UI;

namespace IxroLio.Payoff {
    public partial class ctlXHistoryRiskReward : AbstractPartControl {
        public partial class InfoBarData {
            InfoBarZone _zone;
            double _htOpen;
            string _pfFormat;
            string _pfCurrency;
            double _pPoint;
            double _pl;
            double _pe;
            frmComparisonPayoffSettings.ComparisonPayoffSettingsState _settings;
            public InfoBarZone CursorZone {
                get {
                    return _zone;
                }
                internal set {
                    _zone = value;
                }
            }
            /// <summary>
            /// The date goes into _settings as a string, with no parsing or format check here.
            /// </summary>
            public string HistoryDateTime {
                get {
                    return _settings.Date;
                }
                internal set {
                    _settings.Date = value;
                }
            }
            /// <summary>
            /// Unlike high, low and close, the open value lives in this object's own field rather
            /// than in _settings, so it is not part of that settings state.
            /// </summary>
            public double HistoryOpen {
                get {
                    return _htOpen;
                }
                internal set {
                    _htOpen = value;
                }
            }
            public double HistoryHigh {
                get {
                    return _settings.High;
                }
                internal set {
                    _settings.High = value;
                }
            }
            public double HistoryLow {
                get {
                    return _settings.Low;
                }
                internal set {
                    _settings.Low = value;
                }
            }
            public double HistoryClose {
                get {
                    return _settings.Close;
                }
                internal set {
                    _settings.Close = value;
                }
            }
            public string PayoffFormat {
                get {
                    return _pfFormat;
                }
                internal set {
                    _pfFormat = value;
                }
            }
            public string PayoffCurrency {
                get {
                    return _pfCurrency;
                }
                internal set {
                    _pfCurrency = value;
                }
            }
            public double PayoffThisPoint {
                get {
                    return _pPoint;
                }
                internal set {
                    _pPoint = value;
                }
            }
            /// <summary>
            /// The distance is stored as _settings.Gain, so this property and that settings member
            /// always hold the same value.
            /// </summary>
            public double PayoffDistance {
                get {
                    return _settings.Gain;
                }
                internal set {
                    _settings.Gain = value;
                }
            }
            public double PayoffAtExpiry {
                get {
                    return _pe;
                }
                internal set {
                    _pe = value;
                }
            }
            public double PayoffAtNow {
                get {
                    return _pl;
                }
                internal set {
                    _pl = value;
                }
            }
            /// <summary>
            /// The constraint accepts any MouseEventArgs subtype without a cast; only the button is
            /// returned.
            /// </summary>
            internal static MouseButtons GetMouseButton<T>(T obj) where T : MouseEventArgs {
                return obj.Button;
            }
            /// <summary>
            /// Works for any Control subtype and returns only its ClientSize, the drawable area
            /// inside borders.
            /// </summary>
            internal static Size GetClientSize<T>(T obj) where T : Control {
                return obj.ClientSize;
            }
        }
    }
}

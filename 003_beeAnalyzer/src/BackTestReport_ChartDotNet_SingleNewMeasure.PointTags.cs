/*
 * Defines TagPerPoints, a mutable record of a text label, a month number and two flags. Alongside
 * it sit generic static helpers that each forward a single call to a chart, grid, layout,
 * settings, toolstrip or binding object. The helpers keep no state of their own. MonthNumber is
 * the only property that reads and writes through another object, the _MonthData instance. The
 * static constructor runs before any TagPerPoints member is first used.
 */
#pragma warning disable
using System;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using fenviLin;
using fenviLin.TradingObjects;

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet_SingleNewMeasure : BackTestReportBase_Signal
    {
        /// <summary>
        /// Returns the series' ConsecutiveWinners value; the generic constraint means the cast on
        /// the return line cannot fail, so only a null series throws.
        /// </summary>
        [SecuritySafeCritical]
        internal static double GetConsecutiveWinners<T0>(T0 series, short key1, char key2) where T0 : ConsecutiveWinningSeriesData
        {
            return ((ConsecutiveWinningSeriesData)series).ConsecutiveWinners;
        }

        public partial class TagPerPoints
        {
            private string _Testo;
            private bool _IsPositivePeak = false;
            private bool _isOpenTrade = false;
            /// <summary>
            /// Each tag creates its own _MonthData when constructed, and MonthNumber is kept in
            /// this object's Ⴄ member rather than in a field of its own.
            /// </summary>
            private controller.ႣႷႼႰ.Ⴓ _MonthData = new controller.ႣႷႼႰ.Ⴓ();

            /// <summary>
            /// Runs once, before the first TagPerPoints is created or any of its static members is
            /// used, so the call to BackTestReport_Annual.Ⴀ completes before any helper below runs.
            /// </summary>
            [SecuritySafeCritical]
            static TagPerPoints()
            {
                BackTestReport_Annual.Ⴀ();
            }

            /// <summary>
            /// Leaves MonthNumber at whatever value a new _MonthData carries; use the two-argument
            /// overload or the setter to give the tag a month.
            /// </summary>
            public TagPerPoints(string Testo)
            {
                _Testo = Testo;
            }

            public TagPerPoints(string Testo, int MonthNumber)
            {
                _Testo = Testo;
                this._MonthData.Ⴄ = MonthNumber;
            }

            public int MonthNumber
            {
                get
                {
                    return this._MonthData.Ⴄ;
                }

                set
                {
                    this._MonthData.Ⴄ = value;
                }
            }

            public string Testo
            {
                get
                {
                    return _Testo;
                }

                set
                {
                    _Testo = value;
                }
            }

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
                    return _isOpenTrade;
                }

                set
                {
                    _isOpenTrade = value;
                }
            }

            /// <summary>
            /// The returned Graphics draws onto the given image and must be disposed by the caller.
            /// </summary>
            [SecuritySafeCritical]
            internal static Graphics GetGraphics<T0>(T0 image, short key1, char key2) where T0 : Image
            {
                return Graphics.FromImage((Image)image);
            }

            [SecuritySafeCritical]
            internal static AxisType GetYAxisType<T0>(T0 series, char key1, short key2) where T0 : Series
            {
                return ((Series)series).YAxisType;
            }

            [SecuritySafeCritical]
            internal static float GetPositionCoordinate<T0>(T0 position, char key1, int key2) where T0 : ElementPosition
            {
                // Picks the coordinate from the XOR of the two keys minus 110: key1 'a' (97) with
                // key2 15 gives 97 ^ 15 = 110, so the selector is 0 and X is returned; an XOR of
                // 111 returns Y.
                int selector = (key1 ^ key2) - 110;
                if (selector == 0)
                {
                    return ((ElementPosition)position).X;
                }

                if (selector == 1)
                {
                    return ((ElementPosition)position).Y;
                }

                // Any other key combination falls through to this fixed value rather than
                // throwing, so callers with mismatched keys get this constant instead of a
                // coordinate.
                return 0.30873087f;
            }

            [SecuritySafeCritical]
            internal static void SetStyle<T0>(T0 control, DevComponents.DotNetBar.eDotNetBarStyle style, char key1, short key2) where T0 : DevComponents.DotNetBar.BaseItemControl
            {
                control.Style = style;
            }

            [SecuritySafeCritical]
            internal static void SetTag<T0, T1>(T0 element, T1 tag, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
            {
                ((DevComponents.DotNetBar.SuperGrid.GridElement)element).Tag = (object)tag;
            }

            [SecuritySafeCritical]
            internal static DevComponents.DotNetBar.SuperGrid.GridCellCollection GetCells<T0>(T0 row, short key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridRow
            {
                return ((DevComponents.DotNetBar.SuperGrid.GridRow)row).Cells;
            }

            [SecuritySafeCritical]
            internal static void SetEditorType<T0, T1>(T0 cell, T1 editorType, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell where T1 : Type
            {
                ((DevComponents.DotNetBar.SuperGrid.GridCell)cell).EditorType = (Type)editorType;
            }

            /// <summary>
            /// Returns the index at which the style was placed in the collection.
            /// </summary>
            [SecuritySafeCritical]
            internal static int AddColumnStyle<T0, T1>(T1 styles, T0 style, short key1, int key2) where T0 : ColumnStyle where T1 : TableLayoutColumnStyleCollection
            {
                return ((TableLayoutColumnStyleCollection)styles).Add((ColumnStyle)style);
            }

            [SecuritySafeCritical]
            internal static string GetPeriod<T0>(T0 analysis, int key1, int key2) where T0 : Monthly_PeriodAnalysis_MarketToMarket
            {
                // Period is typed as IComparable<string>, so the as cast returns the string when
                // the value is one, and null for a null period or any other implementation.
                IComparable<string> period = analysis.Period;
                return (object)period as string;
            }

            /// <summary>
            /// Name and value must each be a string or null; any other reference type makes the
            /// casts throw InvalidCastException before the property is set.
            /// </summary>
            [SecuritySafeCritical]
            internal static void SetCustomProperty<T0, T1, T2>(T2 properties, T1 name, T0 value, short key1, char key2) where T0 : class where T1 : class where T2 : DataPointCustomProperties
            {
                ((DataPointCustomProperties)properties).SetCustomProperty((string)(object)name, (string)(object)value);
            }

            /// <summary>
            /// The name must be a string reference or the cast throws InvalidCastException; a
            /// value-type value is boxed and stored under that setting name.
            /// </summary>
            [SecuritySafeCritical]
            internal static void SetSetting<T0, T1, T2>(T0 settings, T2 name, T1 value, short key1, int key2)
                where T0 : System.Configuration.ApplicationSettingsBase
                where T2 : class
            {
                ((System.Configuration.ApplicationSettingsBase)settings)[(string)(object)name] = (object)value;
            }

            /// <summary>
            /// Returns the index at which the item was added to the collection.
            /// </summary>
            [SecuritySafeCritical]
            internal static int AddToolStripItem<T0, T1>(T1 items, T0 item, int key1, int key2) where T0 : ToolStripItem where T1 : ToolStripItemCollection
            {
                return ((ToolStripItemCollection)items).Add((ToolStripItem)item);
            }

            /// <summary>
            /// Returns the binding's FormatString, which controls how the bound value is formatted
            /// for display.
            /// </summary>
            [SecuritySafeCritical]
            internal static string GetFormatString<T0>(T0 binding, short key1, char key2) where T0 : System.Windows.Forms.Binding
            {
                return binding.FormatString;
            }
        }
    }
}

// Static proxies of CtlHistoricalImpliedComparison, moved (lines kept) out of CtlHistoricalImpliedComparison.StaticConstructor.cs so they
// build without the control's instance pieces; AddClickHandler is written from their callers
// (ImpliedVolatilityChart2).
using elbeRen;
using galdaLio;
using galdaLio.Underlyings;
using beeTheoreticals;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using IxroLio.Tools;
using IxroLio.UI;
using PrinoTec.EasyScript;
using System;
using System.Globalization;
using System.Windows.Forms;
using DataFeed;

using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Resources;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Resources;

namespace IxroLio.Volatility.Controls.Comparison
{
    public partial class CtlHistoricalImpliedComparison
    {
        internal static int ReadBufferedInt32<T0>(T0 reader, short key, char seed) where T0 : BinaryReader
        {
            return reader.ReadInt32();
        }

        internal static double ReadFieldValue<T0>(T0 field, char key, int seed) where T0 : TaSdkField
        {
            return field.Value;
        }

        internal static void ApplyBackColor<T0>(T0 control, Color color, short key, int seed) where T0 : Control
        {
            control.BackColor = color;
        }

        internal static double ConvertPixelToAxisValue<T0>(T0 axis, double pixelPosition, char key, char seed) where T0 : Axis
        {
            return axis.PixelPositionToValue(pixelPosition);
        }

        internal static Axis GetChartAxis<T0>(T0 chartArea, short selector, int key) where T0 : ChartArea
        {
            // The XOR of key and selector, minus 7, picks the axis. A result of 0 gives the
            // secondary Y axis and 1 gives the primary one. Any other value returns null, so
            // callers must check before using the axis. For example, key 7 with selector 0 gives
            // 0, which is AxisY2.
            switch ((key ^ selector) - 7)
            {
                case 0:
                    return chartArea.AxisY2;
                case 1:
                    return chartArea.AxisY;
                default:
                    return null;
            }
        }

        internal static StripLinesCollection GetStripLines<T0>(T0 axis, int key, int seed) where T0 : Axis
        {
            return axis.StripLines;
        }

        internal static void SetCancel<T0>(T0 args, bool cancel, int key, short seed) where T0 : CancelEventArgs
        {
            args.Cancel = cancel;
        }

        internal static bool CopyUnderlyingData<T0, T1>(T0 first, T1 second, bool firstFlag, bool secondFlag, short key, int seed)
            where T0 : Underlying
            where T1 : Underlying
        {
            // The two flags are passed straight through to Underlying.CopyDownloadedData in the
            // same order.
            return Underlying.CopyDownloadedData(first, second, firstFlag, secondFlag);
        }

        internal static void ClearCrosshair<T0>(T0 crossHair, char key, int seed) where T0 : CrossHairHelper
        {
            crossHair.Clear();
        }

        internal static TheoreticalSurface GetMergedSurface<T0>(T0 surfaces, int key, int seed) where T0 : TheoreticalSurfacesCollection
        {
            return surfaces.MergedCall;
        }

        internal static int AddLegendCell<T0, T1>(T0 cells, LegendCellType cellType, T1 text, ContentAlignment alignment, short key, int seed)
            where T0 : LegendCellCollection
            where T1 : class
        {
            // The cast through object throws InvalidCastException when T1 is not string. A null
            // reference passes through as a null string.
            return cells.Add(cellType, (string)(object)text, alignment);
        }

        internal static int GetRectangleCoordinate(ref Rectangle rectangle, short selector, short key)
        {
            // Same scheme with an offset of 92. A result of 0 gives X and 1 gives Y. Anything else
            // returns 0, which cannot be told apart from a real coordinate of 0.
            switch ((selector ^ key) - 92)
            {
                case 0:
                    return rectangle.X;
                case 1:
                    return rectangle.Y;
                default:
                    return 0;
            }
        }

        internal static string GetLocalizedString<T0, T1, T2>(T0 resources, T1 name, T2 culture, int key, short seed)
            where T0 : ResourceManager
            where T1 : class
            where T2 : CultureInfo
        {
            // The cast through object throws InvalidCastException unless name is a string.
            return resources.GetString((string)(object)name, culture);
        }

        /// <summary>
        /// OLE Automation dates count days from 30 December 1899. Noon on 1 January 1900 gives 2.5.
        /// </summary>
        internal static double GetOADate(ref DateTime date, int key, char seed)
        {
            return date.ToOADate();
        }

        internal static void SetInputValue<T0>(T0 input, double value, int key, short seed) where T0 : DoubleInput
        {
            input.Value = value;
        }

        internal static void SetInputMinValue<T0>(T0 input, double minValue, int key, short seed) where T0 : DoubleInput
        {
            input.MinValue = minValue;
        }

        internal static void SetTextAlignment<T0>(T0 style, eStyleTextAlignment alignment, char key, int seed) where T0 : ElementStyle
        {
            style.TextAlignment = alignment;
        }
        internal static void AddClickHandler<T0, T1>(T1 item, T0 handler, int key, int seed) where T0 : Delegate where T1 : ToolStripItem => item.Click += (EventHandler)(object)handler;
    }
}

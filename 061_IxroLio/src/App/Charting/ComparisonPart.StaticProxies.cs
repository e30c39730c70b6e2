/*
 * Static generic forwarders on the comparison part, each wrapping one property read or write or
 * one call on a chart, grid, splitter, option calculator, security, type or binary writer, plus
 * volatile reads and writes of an int. No state is shared and no call order is required. The
 * trailing char, short and int parameters are ignored except in SetOptionInputs and
 * SetSplitterColorParts, where they combine by XOR to pick which property receives the value.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using DataFeed;
using calneVo;
using elbeRen;
using galdaLio;

namespace App.Charting
{
    internal sealed partial class ComparisonPart : IxroLio.UI.AbstractPartControl
    {
        [System.Security.SecuritySafeCritical]
        internal static bool IsTextDifferent<TFirst, TSecond>(TFirst first, TSecond second, char keyA, int keyB) where TFirst : class where TSecond : class
        {
            return (string)(object)first != (string)(object)second;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAxisLabelAutoFit<TAxis>(TAxis axis, System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles style, char keyA, char keyB) where TAxis : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            axis.LabelAutoFitStyle = style;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBorderDashStyle<TProperties>(TProperties properties, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle style, int keyA, short keyB) where TProperties : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            properties.BorderDashStyle = style;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetOptionInputs<TCalc>(TCalc calculator, double value, char keyA, int keyB) where TCalc : elbeRen.OptionCalc
        {
            // Worked example: keyA 'A' (65) and keyB 124 give 124 ^ 65 = 61, so the case is 0 and
            // RiskFreeRate is set. keyB 125 gives 60 ^ 1... rather, 125 ^ 65 = 60, which becomes
            // -1, so nothing is set. Any result other than 0 or 1 leaves the calculator unchanged.
            switch ((keyB ^ keyA) - 61)
            {
                case 0:
                    calculator.RiskFreeRate = value;
                    break;
                case 1:
                    calculator.Strike = value;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsSecurityConnected<TSecurity>(TSecurity security, int keyA, int keyB) where TSecurity : galdaLio.Security
        {
            return security.Connected;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetLabelFormat<TStyle>(TStyle style, char keyA, char keyB) where TStyle : System.Windows.Forms.DataVisualization.Charting.LabelStyle
        {
            return style.Format;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetElementTag<TTag, TElement>(TElement element, TTag tag, int keyA, char keyB) where TElement : System.Windows.Forms.DataVisualization.Charting.ChartElement
        {
            // The boxing cast lets any TTag, including value types, be stored in the object-typed
            // Tag.
            element.Tag = (object)tag;
        }

        [System.Security.SecuritySafeCritical]
        internal static IEnumerator GetElementEnumerator<TCollection>(TCollection collection, short keyA, char keyB) where TCollection : System.Windows.Forms.Layout.ArrangedElementCollection
        {
            // Returns the collection's non-generic enumerator, so the caller must cast each
            // element.
            return collection.GetEnumerator();
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetThreadSafeValue<TValue>(TValue holder, short keyA, int keyB) where TValue : calneVo.ThreadSafeDouble
        {
            return holder.Value;
        }

        [System.Security.SecuritySafeCritical]
        internal static void WriteSymbolSelection<TWriter, TSelection>(TWriter writer, TSelection selection, short keyA, char keyB) where TWriter : System.IO.BinaryWriter where TSelection : DataFeed.SymbolSelection
        {
            writer.Write(selection);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSplitterColorParts<TSplitter>(TSplitter splitter, DevComponents.DotNetBar.eColorSchemePart part, char keyA, short keyB) where TSplitter : DevComponents.DotNetBar.ExpandableSplitter
        {
            // Worked example: keyA '\0' with keyB 15 gives case 0, which sets
            // BackColor2SchemePart. keyB 18 gives case 3, which sets HotExpandLineColorSchemePart.
            // Results outside 0 to 3 set nothing.
            switch ((keyA ^ keyB) - 15)
            {
                case 0:
                    splitter.BackColor2SchemePart = part;
                    break;
                case 1:
                    splitter.ExpandLineColorSchemePart = part;
                    break;
                case 2:
                    splitter.HotExpandFillColorSchemePart = part;
                    break;
                case 3:
                    splitter.HotExpandLineColorSchemePart = part;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridColumn GetCellColumn<TCell>(TCell cell, char keyA, char keyB) where TCell : DevComponents.DotNetBar.SuperGrid.GridCell
        {
            return cell.GridColumn;
        }

        [System.Security.SecuritySafeCritical]
        internal static Assembly GetTypeAssembly<TType>(TType type, short keyA, char keyB) where TType : System.Type
        {
            return type.Assembly;
        }

        [System.Security.SecuritySafeCritical]
        internal static int ReadVolatileInt(ref int location, int fallback, short key)
        {
            // fallback and key are unused. The result comes only from Volatile.Read, which keeps
            // later memory reads from moving ahead of this one.
            return Volatile.Read(ref location);
        }

        [System.Security.SecuritySafeCritical]
        internal static void WriteVolatileInt(ref int location, int value, short keyA, short keyB)
        {
            // Volatile.Write keeps earlier memory writes from moving after this store, so a reader
            // that sees the new value also sees them.
            Volatile.Write(ref location, value);
        }

        [System.Security.SecuritySafeCritical]
        internal static int AddYValue<TPoints>(TPoints points, double value, char keyA, int keyB) where TPoints : System.Windows.Forms.DataVisualization.Charting.DataPointCollection
        {
            // AddY appends one point with the given Y value and returns the new point's index in
            // the collection.
            return points.AddY(value);
        }
    }
}

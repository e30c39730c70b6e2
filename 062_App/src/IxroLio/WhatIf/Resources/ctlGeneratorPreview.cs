// Stand-in: the resource class the forward curve files name (IxroLio.WhatIf.Resources.ctlGeneratorPreview)
// is not in the source. It holds the generator preview's state and the small wrappers its callers use; the trailing
// key arguments are obfuscation and are ignored. Its string table is not in the source: ResolveString gives "".
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.WhatIf.Resources
{
    internal static partial class ctlGeneratorPreview
    {
        /// <summary>What the generator preview chart shows and where its marker stands.</summary>
        internal sealed class PreviewState
        {
            internal GeneratorCurve Generator;
            internal ForwardCurve Forward;
            internal Series ChartSeries;
            internal StripLine Strip;
            internal SaveFileDialog SaveDialog;
            internal Color LineColor;
            internal bool ShowLabels;
            internal bool IsActive;
            internal int Index;
            internal double Step;
            internal double Minimum;
            internal double Maximum;
            internal double Spread;
            internal DateTime Date;
        }

        internal static string ResolveString(object assembly, int key1, int key2) => "";

        internal static string GetLocalizedTitle() => "";

        internal static string GetLocalizedText() => "";

        internal static void WriteDouble<T0>(T0 writer, double value, char key1, int key2) where T0 : BinaryWriter => writer.Write(value);

        internal static int ReadInt<T0>(T0 reader, char key1, char key2) where T0 : BinaryReader => reader.ReadInt32();

        internal static double ReadDoubleValue<T0>(T0 reader, char key1, int key2) where T0 : BinaryReader => reader.ReadDouble();

        internal static bool CompareDates(DateTime first, DateTime second, int key1, int key2) => first > second;

        internal static double GetOADate(ref DateTime value, char key1, char key2) => value.ToOADate();

        internal static void ShowControl<T0>(T0 control, int key1, int key2) where T0 : Control => control.Show();

        internal static void RefreshChart<T0>(T0 chart, char key1, int key2) where T0 : Chart => chart.Refresh();

        internal static void SetAxisMaximum<T0>(T0 axis, double value, int key1, int key2) where T0 : Axis => axis.Maximum = value;
    }
}

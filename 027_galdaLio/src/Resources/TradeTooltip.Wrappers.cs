using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Resources
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored. The text table of its decoders and resource texts is not in
    // the source, so they return no text.
    internal partial class TradeTooltip
    {
        internal static T0 ComputeAverage<T0>(T0 source, int periods, int key1, int key2) where T0 : PrinoTec.EasyScript.TaSdkField => (T0)PrinoTec.EasyScript.TechnicalAnalysis.SimpleMovingAverage(source, periods);
        internal static string Ⴃ(string a0, int a1, int a2) => "";
        internal static string GetNote<T0>(SingleRealMarketOrder order, int key1, int key2) => order.Note;
        internal static object GetInvariantCulture(int key1, int key2) => CultureInfo.InvariantCulture;
        internal static bool WaitForValue(calneVo.ThreadSafeLong counter, long value, int timeoutMs, int stepMs) { for (int waited = 0; counter.Value != value; waited += stepMs) { if (waited >= timeoutMs) return false; System.Threading.Thread.Sleep(stepMs); } return true; }
        internal static double Divide<T0, T1>(T0 a, T1 b, int key1, char key2) where T0 : PrinoTec.EasyScript.TaSdkField where T1 : PrinoTec.EasyScript.TaSdkField => a.Value / b.Value;
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Portfolio
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class PortfolioViewCashFlowSettings
    {
        internal static object GetPayoffCurve(elbeRen.OptionCalc calc, double xMin, double xMax, int numSteps, DateTime analysisDate, int key1, char key2) => calc.GetPayoff(xMin, xMax, numSteps, analysisDate);
        internal static bool SymbolsEqual<T0, T1>(T0 a, T1 b, int key1, char key2) where T0 : SymbolSelection where T1 : SymbolSelection => Equals(a, b);
        internal static bool CompareSymbols<T0, T1>(T0 a, T1 b, int key1, char key2) where T0 : SymbolSelection where T1 : SymbolSelection => Equals(a, b);
        internal static bool AreEqual<T0, T1>(T0 a, T1 b, int key1, char key2) where T0 : SymbolSelection where T1 : SymbolSelection => Equals(a, b);
        internal static double[] ComputeDeltas(elbeRen.OptionCalc calc, double priceFrom, double priceTo, int steps, DateTime date) { double[] deltas = new double[steps]; double saved = calc.UnderlyingPrice; DateTime savedDate = calc.AnalysisDate; calc.AnalysisDate = date; for (int i = 0; i < steps; i++) { calc.UnderlyingPrice = steps > 1 ? priceFrom + (priceTo - priceFrom) * i / (steps - 1) : priceFrom; deltas[i] = calc.Delta; } calc.AnalysisDate = savedDate; calc.UnderlyingPrice = saved; return deltas; }
    }
}

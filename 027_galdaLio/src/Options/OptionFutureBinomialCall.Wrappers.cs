using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Options
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class OptionFutureBinomialCall
    {
        internal static double ComputeVolatility<T0>(T0 calc, double targetPrice, bool autoSet, int precision, double lowerBound, double upperBound, double startValue, int key1, int key2) where T0 : elbeRen.OptionCalc => calc.CalculateVolatility(targetPrice, autoSet, precision, lowerBound, upperBound, startValue);
        internal static void SetUnderlyingPrice(elbeRen.OptionCalc calc, double price, char key1, int key2) => calc.UnderlyingPrice = price;
        internal static void LogWarning<T0, T1>(T1 logger, T0 message, int key1, int key2) where T1 : zalneBex.Logger => logger.Warn(message);
        internal static void LogWarning<T0, T1, T2>(T2 logger, T0 format, T1 arg, char key1, char key2) where T2 : zalneBex.Logger => logger.Warn(string.Format((string)(object)format, arg));
    }
}

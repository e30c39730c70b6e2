using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.WhatIf
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class WhatIfPlanItem
    {
        internal static double Ⴃ<T0>(T0 calc, int key1, char key2) where T0 : elbeRen.OptionCalc => calc.Price;
        internal static bool IsSymbolInSession<T0>(T0 symbol, DateTime date, double offset, bool checkHolidays, char key1, int key2) where T0 : SymbolSelection => symbol.IsInSession(date, offset, checkHolidays);
        internal static double GetIntrinsicValue(elbeRen.OptionCalc calc, int key1, char key2) => Math.Max(0.0, calc.Series == OptionSeries.PUT ? calc.Strike - calc.UnderlyingPrice : calc.UnderlyingPrice - calc.Strike);
        internal static double GetTheoreticalPrice(elbeRen.OptionCalc calc, int key1, char key2) => calc.Price;
        internal static double GetPrice(elbeRen.OptionCalc calc, int key1, char key2) => calc.Price;
    }
}

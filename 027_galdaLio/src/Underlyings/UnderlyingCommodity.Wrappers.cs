using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Underlyings
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class UnderlyingCommodity
    {
        internal static string ResolveIdentifier<T0>(T0 pair, int key1, int key2) where T0 : elbeRen.FXPairIdentifier => pair.Identifier;
        internal static int CountIterations(char key1, int key2) => elbeRen.OptionCalc.DEFAULT_NUM_STEPS;
        internal static object GetVolatilityTermStructure(elbeRen.FXPairIdentifier pair, bool create = false) => elbeRen.FXVolatilityTermStructure.GetInstance(pair.Identifier, create);
        internal static object GetFXVolatilityTermStructure(elbeRen.FXPairIdentifier pair, bool create) => elbeRen.FXVolatilityTermStructure.GetInstance(pair.Identifier, create);
    }
}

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
    public partial class WhatIfPlanElement
    {
        internal static double GetPoint<T0>(T0 spline, double x, char key1, char key2) where T0 : calneVo.Spline => spline.GetPoint(x);
        internal static bool ႤႷ(Guid a, Guid b, int key1, char key2) => a == b;
        internal static bool AreIdsEqual(Guid a, Guid b, int key1, char key2) => a == b;
        internal static FrmBaseDOM CreateBookView(SymbolSelection symbol, double last, ref bool existing, char key1, int key2) { existing = false; return null; } // the book window (007 frmBook) is left out of that part's build
    }
}

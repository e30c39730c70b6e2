// The resource resolver UiPropertyHelpers.RegisterResourceResolver attaches: no file of the part holds it. The
// encrypted resource assembly it would hand out is not in the source, so it resolves nothing.
using System;
using System.Reflection;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class CtlRealTimeImpliedVolatility
    {
        internal static Assembly ResolveAssembly(object sender, ResolveEventArgs args) => null;
    }
}

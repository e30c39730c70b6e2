/*
 * Supplies a resolve callback, shaped like a ResolveEventHandler, that passes each request's
 * arguments to ResolveEmbeddedAssembly.
 */
using System;
using System.Reflection;

namespace ForwardTestUi
{
    internal sealed partial class ChartStyleHelper : System.Windows.Forms.UserControl
    {
        internal static Assembly ResolveAssembly(object p, ResolveEventArgs s)
        {
            // The result is cast to Assembly, so a null result passes through unchanged.
            return (Assembly)ResolveEmbeddedAssembly(null, "64348216-3743-4662-9d30-f9b782718e9b", s, 8L, 5, 1, 10763, null);
        }
    }
}

// Members of AssemblyResolver that the symbol grid and the BarChart feed call and the tree does not hold: the flag
// and handler that AttachResourceResolver (AssemblyResolver.ResolverSetup.cs) wires (the flag stands in AssemblyResolver.cs,
// another version's window, left out), the price check in its key-less call form, and the timer proxy.
using System;
using System.Reflection;

namespace SymbolSelection
{
    internal sealed partial class AssemblyResolver
    {
        private static bool isInitialized;

        // No resources live outside their own assemblies here: the request is left to the runtime.
        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs e)
        {
            return null;
        }

        internal static bool HasValidPrice(double price)
        {
            return calneVo.Extensions.IsValidPrice(price);
        }

        internal static void DisposeTimer<T0>(T0 timer, int keyA, int keyB) where T0 : IDisposable
        {
            timer.Dispose();
        }
    }
}

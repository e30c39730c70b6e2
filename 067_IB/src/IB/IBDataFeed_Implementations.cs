/*
 * Supplies an empty, inlining-hinted implementation of creating predefined volatility surfaces, so
 * calling it has no effect.
 */
using System.Windows.Forms;
using DataFeed;

namespace IB
{
    public partial class IBDataFeed : IDataFeed
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void CreatePredefinedVolatilitySurfaces(DataFeed.SymbolSelection selection)
        {
        }
    }
}

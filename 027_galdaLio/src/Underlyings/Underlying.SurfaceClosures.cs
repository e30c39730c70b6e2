/*
 * Two nested helpers for Underlying: CallbackContext.Dispatch passes a range to a listener
 * callback, when one is set, and then records that range, while SurfacePairHolder hands back a
 * stored pair of theoretical surfaces.
 */
using System;

namespace galdaLio.Underlyings
{
    #region Securities Root
    #region Underlying

    /// <summary>
    /// The Underlying security class.
    /// Inherits Security. Represents a tradeable underlying asset.
    /// </summary>
    /// <seealso cref="Security"/>
    public partial class Underlying : Security
    {
        #region Underlying: Callback helpers

        private sealed partial class CallbackContext
        {

            /// <summary>
            /// The callback runs before FirstIndex and Length are updated, so if it throws, the
            /// previous range stays recorded.
            /// </summary>
            internal void Dispatch(string symbol, int count, int firstIndex, int length)
            {
                // Without a listener, nothing is invoked but the range is still stored.
                if (Listener.Callback != null)
                {
                    Listener.Callback.Invoke(symbol, count, firstIndex, length);
                }

                FirstIndex = firstIndex;
                Length = length;
            }
        }

        private sealed class SurfacePairHolder
        {
            public Tuple<beeTheoreticals.TheoreticalSurface, beeTheoreticals.TheoreticalSurface> Surfaces;

            /// <summary>
            /// Returns whatever pair was last assigned to Surfaces, which is null until it is set.
            /// </summary>
            internal Tuple<beeTheoreticals.TheoreticalSurface, beeTheoreticals.TheoreticalSurface> GetSurfaces(string symbol, Tuple<beeTheoreticals.TheoreticalSurface, beeTheoreticals.TheoreticalSurface> current)
            {
                return Surfaces;
            }
        }

        #endregion Underlying: Callback helpers
    }

    #endregion Underlying
    #endregion Securities Root
}

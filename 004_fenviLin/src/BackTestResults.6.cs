/*
 * Exposes the stored _SerieDati series through a read-only property.
 */
using beeScripts;

namespace fenviLin
{
    public partial class BackTestResults
    {
        /// <summary>
        /// Getter only, so callers cannot replace the stored series.
        /// </summary>
        public Serie SerieAssociata => _SerieDati;

    }
}

using System.Collections.Generic;

namespace beeScripts
{
    public partial class StrategyScript
    {
        /// <summary>The script's blocks an optimization runs over (009's estimate counts them). What a block is is not in
        /// the source, so the list stays empty.</summary>
        public List<object> BlocksForOptimization { get; } = new List<object>();
    }
}

using System.Collections.Generic;
using System.Linq;
using calneVo;

namespace galdaLio.Strategies
{
    public partial class StrategyContext
    {
        // Written (its static constructor is not in the source): the column tables CreateGridColumns reads,
        // headers from each property's Display name; no tooltip, numeric or special key lists are in the source.
        static StrategyContext()
        {
            ColumnHeaders = calneVo.Extensions.GetEnumValues<Properties>().Distinct().ToDictionary(p => p, p => p.EnumToString());
            ColumnTooltips = new Dictionary<Properties, string>();
            NumericProperties = new List<Properties>();
            SpecialColumnKeys = new List<Properties>();
        }
    }
}

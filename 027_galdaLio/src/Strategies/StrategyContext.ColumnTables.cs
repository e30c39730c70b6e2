using System.Collections.Generic;
using System.Linq;
using calneVo;

namespace galdaLio.Strategies
{
    public partial class StrategyContext
    {
        // Its static constructor is not in the source: the column tables CreateGridColumns reads,
        // headers from each property's Display name; no tooltip, numeric or special key lists are in the source
        // (NumericProperties is filled by the first context built, below). Only members with a Display name are
        // columns: the chart modes 052's payoff control names (AT_MONEY, PayoffAmount, ...) have none and no getter
        // in PropertiesMap, so no grid, chooser, filter or search (054 reads PropertiesMap for each header) lists them.
        static StrategyContext()
        {
            ColumnHeaders = calneVo.Extensions.GetEnumValues<Properties>().Distinct()
                .Where(p => typeof(Properties).GetField(p.ToString()).IsDefined(typeof(System.ComponentModel.DataAnnotations.DisplayAttribute), false))
                .ToDictionary(p => p, p => p.EnumToString());
            // The tooltip texts are not in the source (an encoded table): each property's tooltip is its header, as
            // CreateGridColumns falls back to, and the chart modes with no header (052's info bar keys) get no text.
            ColumnTooltips = calneVo.Extensions.GetEnumValues<Properties>().Distinct()
                .ToDictionary(p => p, p => ColumnHeaders.TryGetValue(p, out string header) ? header : string.Empty);
            NumericProperties = new List<Properties>();
            SpecialColumnKeys = new List<Properties>();
        }

        // NumericProperties: the properties whose value is a number, as their users read them (the search's result
        // filters and sorts unbox each value as a double, the grids type them 'F'); taken from the first context's getters.
        private void FillNumericProperties()
        {
            lock (ColumnHeaders)
            {
                if (NumericProperties.Count > 0)
                    return;
                NumericProperties = PropertiesMap.Where(p => p.Value() is double).Select(p => p.Key).ToList();
            }
        }
    }
}

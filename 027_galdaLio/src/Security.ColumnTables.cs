using System.Collections.Generic;
using System.Linq;
using calneVo;

namespace galdaLio
{
    public partial class Security
    {
        // Its static constructor is not in the source: the column tables CreateGridColumns reads,
        // headers from the property names; no tooltip, numeric or handler lists are in the source.
        static Security()
        {
            m_propertiesHeaders = Extensions.GetEnumValues<Properties>().Distinct().ToDictionary(p => p, p => p.EnumToString());
            PropertiesTooltips = new Dictionary<Properties, string>();
            NumericProperties = new List<Properties>();
            propertyChangeHandlers = new Dictionary<Properties, PropertyChangeHandler>();
        }
    }
}

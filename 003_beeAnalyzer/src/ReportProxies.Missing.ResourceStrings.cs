using System.Globalization;
using System.Resources;

namespace beeAnalyzer
{
    // The proxy every text accessor of AggregateComparisonColumns
    // (My/Resources/AggregateComparisonColumns.Designer.cs, 27 calls of one shape) returns through: the class's
    // resource manager, the resource name and the culture; it gives that resource's string (as the resources'
    // object proxy GetResourceObject, ChartSettings/SharedHelpers.cs, gives its object). Keys ignored.
    public partial class BackTestReport_AGGREGATE_ChartDotNet_Equity
    {
        public partial class TagPerPoints
        {
            internal static string GetString<T0, T1, T2>(T2 manager, T0 name, T1 culture, int a, int b) where T0 : class where T1 : CultureInfo where T2 : ResourceManager
            {
                return manager.GetString((string)(object)name, culture);
            }
        }
    }
}

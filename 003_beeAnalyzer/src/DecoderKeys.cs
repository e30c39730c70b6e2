// Nested types that the report classes name only as keys of their string
// decoders (typeof(X.k)); no piece declares them.
namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet { internal class s { } }
    public partial class Tools { internal class ag { } }
    public partial class BackTestReport_Monthly { internal class n { } }
    public partial class BackTestReport_ChartDotNet_SingleNewMeasure { internal class y { } }
    public partial class BackTestReport_AGGREGATE_SingleNewMeasure { internal class aa { } }
    public partial class BackTestReport_AGGREGATE_GANTT { internal class v { } }
    public partial class beeAnalyzerUI
    {
        internal class ႣႷႨႰ { }
        internal class ႣႷႤႭ { }
        internal class ႣႷႤႥ { }
        internal class ႣႷႨႣ { }
    }
    public partial class SupportoGrafici { internal class af { } }
    public partial class BackTestReport_AGGREGATE_Comparision { internal class t { } }
    public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari { internal class StringKey { } }
    public partial class BackTestReportBase { internal class f { } }
}

namespace beeAnalyzer.My
{
    internal static partial class MyProject { internal class ႣႷႤႷ { } }
}

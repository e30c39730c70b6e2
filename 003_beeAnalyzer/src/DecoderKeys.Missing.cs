// Types the report classes and the report window name only as keys of their string
// decoders (typeof(X)); no piece declares them.
namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet { internal class ႣႷႨႠ { } }
}

namespace beeAnalyzer.My
{
    internal static partial class MyProject { internal class ႣႷႤႰ<T> { } }
}

namespace ႷႷ
{
    internal sealed class ႠႷႠ { }
    internal sealed class ႠႷႨ { }
    internal sealed class ႠႷႳ { }
    internal sealed class ႠႷႷ { }
    internal sealed class ႼႣ { }
    internal sealed class ႼႰ { }
    internal sealed class ႼႼ { }
}

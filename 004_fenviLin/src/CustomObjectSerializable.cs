// Base class of BackTestResults; not in the source, written from its callers.
namespace fenviLin
{
    public abstract class CustomObjectSerializable
    {
    }
}

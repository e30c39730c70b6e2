namespace SymbolGrid
{
    internal sealed partial class FeedBridge
    {
    }
}

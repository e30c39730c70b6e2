namespace Trading.Helpers
{
    internal sealed partial class BracketOrderForm
    {
    }
}

namespace IxroLio.StrategyEvolution.Resources
{
	// The string table this decoder reads is not in the source: it returns no text.
	internal sealed partial class ResourceHelpers
	{
		internal static string DecodeString(int key1, int key2, int key3)
		{
			return string.Empty;
		}
	}
}

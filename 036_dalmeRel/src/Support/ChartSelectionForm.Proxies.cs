// ChartSelectionForm's proxy members that no file holds, written from their calls (the trailing char/int arguments are
// obfuscation and are ignored).
using DevComponents.DotNetBar.SuperGrid;

namespace Support
{
	internal sealed partial class ChartSelectionForm
	{
		// The embedded-assembly table the resolver reads is not in the source: it finds nothing.
		internal static object ResolveEmbeddedAssembly(object anchor, int keyA, char keyB, int keyC, System.ResolveEventArgs args, int keyD, string resourceId, long keyE)
		{
			return null;
		}

		internal static GridItemsCollection GetContainerRows<T0>(T0 container, int keyA, int keyB) where T0 : GridContainer
		{
			return container.Rows;
		}
	}
}

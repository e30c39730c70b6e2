using System.Security;

namespace App.OptionStrategyEditors
{
    internal sealed partial class UnderlyingDetailsPanel
    {
		[SecuritySafeCritical]
		internal static bool IsEditing<T0>(T0 grid, int seed1, char seed2) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
		{
			return grid.EditorActive;
		}
    }
}

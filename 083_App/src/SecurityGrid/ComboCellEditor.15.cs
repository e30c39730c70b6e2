/*
 * Sets a style's background color-scheme part behind a key check, and caches combo items with an
 * index.
 */
using System.Collections.Generic;

namespace SecurityGrid
{
	internal static partial class ComboCellEditor
	{
		[System.Security.SecuritySafeCritical]
		internal static void ApplyColorScheme<T>(T style, DevComponents.DotNetBar.eColorSchemePart part, int key, short check) where T : DevComponents.DotNetBar.ElementStyle
		{
			// Applies only when check XOR key equals 54, e.g. key 0 with check 54.
			if (((check ^ key) - 54) == 0)
			{
				style.BackColorSchemePart = part;
			}
			// Runs on every call, changing shared table entry 157.
			CharTable.Delimiters[157] = (char)((CharTable.Delimiters[157] ^ check) & 84);
		}

		private sealed class ComboItemCache
		{
			public int ItemIndex;
			public List<beeUI.ComboItem> Items = new List<beeUI.ComboItem>();
		}
	}
}

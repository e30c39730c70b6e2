/*
 * Switches the window's tab strip between a custom-only layout and one that includes the main tab,
 * and stores the chosen mode on the window.
 */
using DevComponents.DotNetBar;

namespace SymbolSelection
{
	internal sealed partial class AssemblyResolver : DataFeed.SymbolSelectionWindow
	{
		private sealed partial class ShowOnlyCustomClosure
		{
			internal void ApplyTabLayout()
			{
				Window.showOnlyCustom = OnlyCustom;
				SubItemsCollection tabs = Window.tabControl.Tabs;
				if (OnlyCustom)
				{
					if (!tabs.Contains(Window.controls.CustomTab))
					{
						tabs.Add(Window.controls.CustomTab);
					}
					// The custom tab is selected before the main tab is removed, so the selection
					// is already off the tab being taken away.
					Window.tabControl.SelectedTab = Window.controls.CustomTab;
					if (tabs.Contains(Window.controls.MainTab))
					{
						tabs.Remove(Window.controls.MainTab);
					}
				}
				else if (!tabs.Contains(Window.controls.MainTab))
				{
					// The main tab goes back in first position; the custom tab is left in place.
					tabs.Insert(0, Window.controls.MainTab);
				}
			}
		}
	}
}

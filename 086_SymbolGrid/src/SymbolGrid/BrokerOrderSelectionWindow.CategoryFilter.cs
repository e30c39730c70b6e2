/*
 * Generic static helpers each set or read one property of a DotNetBar or Windows Forms object, and
 * a nested filter class answers integer membership tests against one of two lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace SymbolGrid
{
	internal sealed partial class BrokerOrderSelectionWindow : DataFeed.SymbolSelectionWindow
	{
		[System.Security.SecuritySafeCritical]
		internal static void SetCollapseVisibility<T0>(T0 panel, bool hideControls, int firstKey, int secondKey) where T0 : DevComponents.DotNetBar.ExpandablePanel
		{
			panel.HideControlsWhenCollapsed = hideControls;
		}

		[System.Security.SecuritySafeCritical]
		internal static DevComponents.DotNetBar.SuperTabItem CreateTabItem<T0, T1>(T0 tabControl, T1 text, char firstKey, int secondKey) where T0 : DevComponents.DotNetBar.SuperTabControl
			where T1 : class
		{
			// CreateTab expects a string, so text is cast through object; a T1 that is not a
			// string throws InvalidCastException, while null passes through.
			object tab = tabControl.CreateTab((string)(object)text);
			// The as cast returns null rather than throwing when the created tab is not a
			// SuperTabItem.
			return tab as DevComponents.DotNetBar.SuperTabItem;
		}

		[System.Security.SecuritySafeCritical]
		internal static System.Windows.Forms.RowStyle GetRowStyle<T0>(T0 rowStyles, int index, char firstKey, char secondKey) where T0 : System.Windows.Forms.TableLayoutRowStyleCollection
		{
			return rowStyles[index];
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetOrderTypeIndex<T0>(T0 parameters, int orderTypeIndex, int firstKey, short secondKey) where T0 : DataFeed.BrokerOrderParameters
		{
			parameters.OrderTypeIndex = orderTypeIndex;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetTabIndex<T0>(T0 control, int tabIndex, char firstKey, char secondKey) where T0 : System.Windows.Forms.Control
		{
			control.TabIndex = tabIndex;
		}

		/// <summary>
		/// Owner and Categories are public fields assigned after construction; each check needs its
		/// list set before it is called.
		/// </summary>
		private sealed class CategoryFilter
		{
			public BrokerOrderSelectionWindow Owner;
			public IList<int> Categories;

			public CategoryFilter()
			{
			}

			internal bool ContainsFilterCategory(int category)
			{
				// This tests the owner's filterCategories list, not this object's Categories.
				return Owner.filterCategories.Contains(category);
			}

			internal bool ContainsListedId(int id)
			{
				// This uses IList.Contains, so it compares by value with no ordering or uniqueness
				// required.
				return this.Categories.Contains(id);
			}
		}
	}
}

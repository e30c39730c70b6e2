/*
 * Static helpers that each read header styles, fetch a column by index, detach a DockTabClosed
 * handler or set a tree view's BoxLength, but only when the XOR of their two key arguments equals
 * a constant fixed per helper. On a mismatch they return null or do nothing, so callers must pass
 * a matching key pair.
 */
using DevComponents.DotNetBar; // Added for Bar, DockTabClosingEventHandler
using DevComponents.DotNetBar.SuperGrid; // Added for GridColumn, GridColumnCollection
using DevComponents.DotNetBar.SuperGrid.Style; // Added for Style related classes
using Nevron.UI.WinForm.Controls; // Added for NTreeViewEx
using System.Security;

namespace beeAnalyzer
{
	public partial class BackTestReport_ChartDotNet_SingleNewMeasure : beeAnalyzer.BackTestReportBase_Signal
	{
		public partial class TagPerPoints
		{
			[SecuritySafeCritical]
			internal static ColumnHeaderVisualStyles GetHeaderStyles<T0>(T0 column, int keyA, int keyB) where T0 : GridColumn
			{
				// For example, keyA 40 and keyB 5 give 40 ^ 5 = 45, so the styles are returned.
				if ((keyA ^ keyB) != 45)
				{
					return null;
				}
				// The 'as' cast yields null when HeaderStyles is not a ColumnHeaderVisualStyles,
				// so a null result can mean either a key mismatch or a different style type.
				return column.HeaderStyles as ColumnHeaderVisualStyles;
			}

			[SecuritySafeCritical]
			internal static void RemoveDockTabClosedHandler<T1>(T1 bar, DockTabClosingEventHandler handler, char keyA,
				int keyB) where T1 : Bar
			{
				if ((keyB ^ keyA) != 116)
				{
					return;
				}
				bar.DockTabClosed -= handler;
			}

			[SecuritySafeCritical]
			internal static GridColumn GetColumn<T0>(T0 columns, int index, int keyA, int keyB)
				where T0 : GridColumnCollection
			{
				if ((keyA ^ keyB) != 124)
				{
					return null;
				}
				return columns[index] as GridColumn;
			}

			[SecuritySafeCritical]
			internal static void SetBoxLength<T0>(T0 treeView,
				int boxLength, char keyA, short keyB)
				where T0 : NTreeViewEx
			{
				// The char keyA and short keyB are both widened to int before the XOR.
				if ((keyB ^ keyA) != 108)
				{
					return;
				}
				treeView.BoxLength = boxLength;
			}
		}
	}
}

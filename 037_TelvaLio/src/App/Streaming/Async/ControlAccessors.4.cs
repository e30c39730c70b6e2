/*
 * Declares a factory that builds an async task builder only when its two arguments match, plus
 * plain holder types that group a grid column with its container, a task awaiter, and the
 * controls, timer and colour of a streaming view; the holder types have no behaviour of their own.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Streaming.Async
{
	internal static partial class ControlAccessors
	{
		[SecuritySafeCritical]
		internal static AsyncTaskMethodBuilder CreateTaskBuilder(short m, char n)
		{
			// The condition holds exactly when m XOR n equals 33, for example m = 1 and n = 32
			// gives 1 ^ 32 = 33.
			if ((m ^ n) - 33 == 0)
			{
				return AsyncTaskMethodBuilder.Create();
			}
			// Any other pair yields the zero-initialized struct rather than one made by Create.
			return default(AsyncTaskMethodBuilder);
		}

		internal sealed class GridColumnContext
		{
			internal IContainer Components;

			internal GridColumn Column;

			internal GridColumnContext()
			{
			}
		}

		/// <summary>
		/// Auto layout lets the runtime order the fields, so this struct must not be passed to
		/// native code expecting a fixed layout.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct AwaiterState
		{
			internal TaskAwaiter Awaiter;
		}

		/// <summary>
		/// Groups every control of the view, its header columns and grid columns in one value-type
		/// record.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct StreamingViewState
		{
			internal TelvaLio.BririRio Bank;
			internal System.Threading.Timer RefreshTimer;
			internal Color AccentColor;
			internal IContainer Components;
			internal PanelEx HeaderPanel;
			internal beeTableLayoutPanel LayoutPanel;
			internal ButtonX ActionButton;
			internal System.Windows.Forms.Label StatusLabel;
			internal DevComponents.AdvTree.ColumnHeader SymbolHeader;
			internal DevComponents.AdvTree.ColumnHeader PriceHeader;
			internal DevComponents.AdvTree.ColumnHeader QuantityHeader;
			internal DevComponents.AdvTree.ColumnHeader TimeHeader;
			internal SuperTabControl Tabs;
			internal SuperTabControlPanel FirstTabPanel;
			internal SuperTabControlPanel SecondTabPanel;
			internal SuperTabItem DetailTab;
			internal PanelEx FooterPanel;
			internal System.Windows.Forms.Label TitleLabel;
			internal ButtonX RefreshButton;
			internal beeSuperGrid Grid;
			internal ButtonX CloseButton;
			internal GridColumn NameColumn;
			internal GridColumn ValueColumn;
			internal GridColumn TotalColumn;
			internal System.Windows.Forms.Label NoteLabel;
			internal GridColumn StatusColumn;
		}
	}
}

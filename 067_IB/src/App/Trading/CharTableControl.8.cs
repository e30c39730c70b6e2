/*
 * Holds generic setters that open or close a date input's popup calendar and set a grid style's
 * border thickness, plus a small object that later loads a stored symbol selection into a control.
 */
using System.Security;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors.DateTimeAdv;

namespace App.Trading
{
	internal sealed partial class CharTableControl : UserControl
	{
		[SecuritySafeCritical]
		internal static void SetPopupCalendarOpen<T0>(T0 input, bool open, char e, int f) where T0 : DateTimeInput
		{
			input.IsPopupCalendarOpen = open;
		}

		[SecuritySafeCritical]
		internal static void ApplyBorderThickness<T0, T1>(T1 style, T0 thickness, short e, int f) where T0 : Thickness where T1 : VisualStyle
		{
			style.BorderThickness = thickness;
		}

		/// <summary>
		/// Keeps a control and a selection together so that Execute can later pass that selection
		/// to the control's LoadSymbol.
		/// </summary>
		private sealed class SymbolEditorContext
		{
			public CharTableControl panel;

			public SymbolSelection selection;

			/// <summary>
			/// Both fields must be assigned before this runs.
			/// </summary>
			internal void Execute()
			{
				panel.LoadSymbol(selection);
			}
		}
	}
}

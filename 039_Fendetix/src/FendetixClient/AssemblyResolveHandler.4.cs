/*
 * Adds to the partial AssemblyResolveHandler two generic accessors, one for a Windows Forms
 * control's height and one for an expandable panel's title style. It also adds two holder types
 * that group references to form inputs and panel widgets. The holders contain fields only and no
 * logic.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;

namespace FendetixClient
{
	internal sealed partial class AssemblyResolveHandler : SymbolManagerConnector.CurrencyDescription
	{
		/// <summary>
		/// Generic over any Control subtype, so callers pass a concrete control without casting;
		/// the result is the control's current Height in pixels.
		/// </summary>
		[SecuritySafeCritical]
		internal static int GetControlHeight<T0>(T0 control, int key, short salt) where T0 : System.Windows.Forms.Control
		{
			return control.Height;
		}

		[SecuritySafeCritical]
		internal static DevComponents.DotNetBar.ItemStyle GetTitleStyle<T0>(T0 panel, int key, short salt) where T0 : DevComponents.DotNetBar.ExpandablePanel
		{
			// TitleStyle is held as object so the as-cast below returns null, rather than
			// throwing, when the value is not an ItemStyle.
			object style = panel.TitleStyle;
			return style as DevComponents.DotNetBar.ItemStyle;
		}

		/// <summary>
		/// As a class, every variable holding a FormControls shares the same instance, unlike
		/// PanelWidgets below, which is copied on each assignment.
		/// </summary>
		internal sealed class FormControls
		{
			internal Fendetix.Fendetix Host;

			internal Color HighlightColor;

			internal beeDoubleInput PriceInput;

			internal System.Windows.Forms.Label StatusLabel;

			internal beeDoubleInput AmountInput;
		}

		/// <summary>
		/// Auto layout lets the runtime order these fields freely, so this struct cannot be
		/// marshaled to unmanaged code.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct PanelWidgets
		{
			/// <summary>
			/// Defaults to false in a default-initialized PanelWidgets.
			/// </summary>
			internal bool IsCollapsed;

			internal ProfitLossPrice ProfitLoss;

			internal System.ComponentModel.IContainer Components;

			internal System.Windows.Forms.Panel MainPanel;

			internal SuperTabControl TabControl;

			internal DevComponents.DotNetBar.SuperGrid.GridColumn NameColumn;

			internal DevComponents.DotNetBar.SuperGrid.GridColumn ValueColumn;

			internal System.Windows.Forms.Label TitleLabel;

			internal ButtonX ActionButton;

			internal beeTableLayoutPanel TableLayout;

			internal System.Windows.Forms.Label HeaderLabel;

			internal System.Windows.Forms.Label SubtitleLabel;

			internal System.Windows.Forms.Label ValueLabel;

			internal System.Windows.Forms.Label NoteLabel;

			internal System.Windows.Forms.Label CaptionLabel;

			internal System.Windows.Forms.Label HintLabel;

			internal System.Windows.Forms.Panel TopPanel;

			internal System.Windows.Forms.Panel BottomPanel;

			internal System.Windows.Forms.Panel LeftPanel;

			internal System.Windows.Forms.Panel RightPanel;

			internal System.Windows.Forms.ContextMenuStrip ContextMenu;

			internal System.Windows.Forms.ToolStripMenuItem ExpandMenuItem;

			internal System.Windows.Forms.ToolStripMenuItem CollapseMenuItem;

			internal System.Windows.Forms.ToolStripMenuItem CopyMenuItem;

			internal System.Windows.Forms.ToolStripMenuItem PasteMenuItem;

			internal System.Windows.Forms.ToolStripMenuItem DeleteMenuItem;

			internal System.Windows.Forms.ToolStripMenuItem RefreshMenuItem;

			internal System.Windows.Forms.Label FooterLabel;
		}
	}
}

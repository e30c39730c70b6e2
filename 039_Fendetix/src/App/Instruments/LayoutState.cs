/*
 * Groups an owner, a colour, a component container and a set of panel, layout, tree-column,
 * connector, button and label controls in one value type.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using beeUI;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;

namespace App.Instruments
{
	/// <summary>
	/// LayoutKind.Auto lets the runtime reorder these fields, so the struct cannot be marshaled to
	/// unmanaged code.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct LayoutState
	{
		internal Fendetix.Fendetix owner;

		internal Color color;

		internal IContainer components;

		internal PanelEx panel;

		internal beeTableLayoutPanel layoutPanel;

		internal DevComponents.AdvTree.ColumnHeader firstColumnHeader;

		internal DevComponents.AdvTree.ColumnHeader secondColumnHeader;

		internal DevComponents.AdvTree.ColumnHeader thirdColumnHeader;

		internal NodeConnector nodeConnector;

		internal ButtonX firstButton;

		internal ButtonX secondButton;

		internal Label label;
	}
}

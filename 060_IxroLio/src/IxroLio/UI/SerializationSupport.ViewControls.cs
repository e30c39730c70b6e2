using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IxroLio.UI
{
  public static partial class SerializationSupport
  {
    internal sealed class ViewControls
    {
      internal List<galdaLio.Security> Securities;
      internal bool IsExpanded;
      internal bool IsSelectionLocked;
      internal EventHandler<galdaLio.Underlyings.Underlying> UnderlyingChanged;
      internal EventHandler<galdaLio.Security> SecurityChanged;
      internal ContextMenuStrip GridContextMenu;
      internal ToolStripMenuItem AddMenuItem;
      internal ToolStripMenuItem EditMenuItem;
      internal ToolStripMenuItem DeleteMenuItem;
      internal ToolStripSeparator MenuSeparator;
      internal ToolStripMenuItem ClearMenuItem;
      internal ToolStripMenuItem RefreshMenuItem;
      internal beeUI.beeTableLayoutPanel MainLayoutPanel;
      internal Panel HeaderPanel;
      internal Panel FooterPanel;
      internal PictureBox LogoPictureBox;
      internal Label StatusLabel;
      internal Panel ContentPanel;
      internal ToolStripMenuItem SortMenuItem;
      internal ToolStripMenuItem FilterMenuItem;
      internal ToolStripMenuItem PrintMenuItem;

      internal ViewControls()
      {
      }
    }
  }
}

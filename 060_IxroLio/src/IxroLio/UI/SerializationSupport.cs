using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace IxroLio.UI
{
  public static class SerializationSupport
  {

    public static void Write(this BinaryWriter bw, WorkflowSerializable t)
    {
      // A null writer writes nothing, not even the flag.
      if (bw != null)
      {
        if (t != null)
        {
          // The flag is inverted: false means an object follows and true means null.
          // ReadWorkflowSerializable relies on this exact meaning.
          bw.Write(false);
          t.SaveBinaryWriter(bw);
        }
        else
          bw.Write(true);
      }
    }

    public static WorkflowSerializable ReadWorkflowSerializable(this BinaryReader br)
    {
      if (br != null)
      {
        // True marks a null written by Write, so nothing more is read for this entry.
        if (br.ReadBoolean())
          return null;
        else
          return WorkflowSerializable.ReadBinaryReader(br);
      }
      else return null;
    }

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

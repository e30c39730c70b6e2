// Missing designer code of ConditionTabsControl, written from its fields and handlers: the condition tab strip and its
// context menu (add, delete, a separator, edit). The menu texts came from resources that are not in the source.
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace RichTextEditing
{
	internal sealed partial class ConditionTabsControl
	{
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			formControls.TabControl = new SuperTabControl();
			contextMenuStrip = new ContextMenuStrip(components);
			formControls.AddMenuItem = new ToolStripMenuItem();
			formControls.RemoveMenuItem = new ToolStripMenuItem();
			toolStripSeparator = new ToolStripSeparator();
			toolStripMenuItem = new ToolStripMenuItem();
			contextMenuStrip.SuspendLayout();
			SuspendLayout();
			contextMenuStrip.Items.AddRange(new ToolStripItem[] { formControls.AddMenuItem, formControls.RemoveMenuItem, toolStripSeparator, toolStripMenuItem });
			formControls.AddMenuItem.Click += addMenuItem_Click;
			formControls.RemoveMenuItem.Click += deleteMenuItem_Click;
			toolStripMenuItem.Click += editMenuItem_Click;
			formControls.TabControl.ContextMenuStrip = contextMenuStrip;
			formControls.TabControl.Dock = DockStyle.Fill;
			formControls.TabControl.MouseDoubleClick += TabControl_MouseDoubleClick;
			RichTextEditor.SetTabAlignment<SuperTabControl>(formControls.TabControl, eTabStripAlignment.Left, 0, 0);
			Controls.Add(formControls.TabControl);
			contextMenuStrip.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}

// Proxy wrappers EditorControl's InitializeComponent calls: not in the source, written from their calls (the trailing
// char/int arguments are obfuscation and are ignored).
using System;
using System.Windows.Forms;

namespace AlertEditor
{
	internal sealed partial class EditorControl
	{
		internal static void AttachClickHandler<T0, T1>(T0 item, T1 handler, char key1, char key2) where T0 : ToolStripItem where T1 : Delegate
			=> item.Click += (EventHandler)(object)handler;

		internal static void AttachComboHandler<T0, T1>(T0 comboBox, T1 handler, char key1, int key2) where T0 : ToolStripComboBox where T1 : Delegate
			=> comboBox.SelectedIndexChanged += (EventHandler)(object)handler;
	}
}

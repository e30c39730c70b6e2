using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using galdaLio.Strategies;

namespace IxroLio.Plugins
{
	/// <summary>
	/// Not in the source: the window the ribbon's strategy plug-in button opens. It lists the
	/// strategy's extensions (the plug-ins 046's loader registered, which the strategy created) one
	/// ctlStrategyExtensionControlPanel row each. With no strategy the window opens with no rows.
	/// </summary>
	public class frmAvailablePlugins : MetroForm
	{
		private FlowLayoutPanel cntExtensions;

		private frmAvailablePlugins(IEnumerable<StrategyExtension> extensions)
		{
			cntExtensions = new FlowLayoutPanel();
			cntExtensions.Dock = DockStyle.Fill;
			cntExtensions.FlowDirection = FlowDirection.TopDown;
			cntExtensions.WrapContents = false;
			cntExtensions.AutoScroll = true;
			Controls.Add(cntExtensions);
			ClientSize = new System.Drawing.Size(630, 300);
			foreach (StrategyExtension extension in extensions)
			{
				ctlStrategyExtensionControlPanel row = new ctlStrategyExtensionControlPanel();
				row.Extension = extension;
				cntExtensions.Controls.Add(row);
			}
		}

		public static void CreateForStrategy(StrategyContext context)
		{
			new frmAvailablePlugins(context == null ? new List<StrategyExtension>() : context.Extensions).Show();
		}
	}
}

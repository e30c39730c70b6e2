// Missing constructor of GeneratorPanel, written from its fields: the designer lays out the panels, and the condition
// tabs (theSettings.Values, which every command uses) fill the conditions panel.
using System.Windows.Forms;
using beeExpertGenerator;

namespace RichTextEditing
{
	internal sealed partial class GeneratorPanel
	{
		public GeneratorPanel()
		{
			theSettings = new PlanningRunner.PanelState();
			InitializeComponent();
			theSettings.Values = new ConditionTabsControl(this);
			theSettings.Values.Dock = DockStyle.Fill;
			theSettings.Panel.Controls.Add(theSettings.Values);
		}
	}
}

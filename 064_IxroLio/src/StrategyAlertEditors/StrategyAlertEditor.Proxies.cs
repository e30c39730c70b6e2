using System.Drawing;
using System.Windows.Forms;

namespace StrategyAlertEditors
{
	internal sealed partial class StrategyAlertEditor : UserControl
	{
		// Proxy wrappers (the panels' canvas colour, a control's text); the key arguments are obfuscation and are ignored.
		internal static Color GetControlDefaultColor(int m, char x)
		{
			return SystemColors.Control;
		}

		internal static void ApplyControlText<T0, T1>(T0 m, T1 x, int y, char z) where T0 : Control where T1 : class
		{
			m.Text = x as string;
		}

		internal static string GetControlText<T0>(T0 m, int x, int y) where T0 : Control
		{
			return m.Text;
		}

		internal static System.Guid GetSecurityId<T0>(T0 m, int x, char y) where T0 : galdaLio.Security
		{
			return m.ID;
		}

		internal static object GetSelectedItem<T0>(T0 m, int x, int y) where T0 : ComboBox
		{
			return m.SelectedItem;
		}

		internal static void SetCheckedState<T0>(T0 m, bool x, int y, int z) where T0 : DevComponents.DotNetBar.Controls.CheckBoxX
		{
			m.Checked = x;
		}

		internal static string GetUserEmail(int m, char x)
		{
			return calneVo.UserInfo.EMail;
		}

		internal static IxroLio.Workflow.WorkflowManager GetWorkflowManager<T0>(T0 m, int x, int y) where T0 : IxroLio.Workflow.WorkflowExtension
		{
			return m.Manager;
		}

		internal static int GetIntervalSeconds<T0>(T0 m, int x, int y) where T0 : IxroLio.Workflow.WorkflowItem
		{
			return m.IntervalSeconds;
		}
}
}

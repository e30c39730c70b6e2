/*
 * Static helpers on the form forward their arguments to other code, covering dialogs, chart and
 * gauge property setters, backtests and expert advisor generation. Besides Dispose, the form's
 * shown members add no logic of their own, and the three task dialog overloads all end in a single
 * call to beeDialogs.ShowTaskDialog.
 */
#region Imports

using DevComponents.DotNetBar.Metro;
using DevComponents.Instrumentation;

using System.Windows.Forms;

using DataFeed;

using PrinoTec.EasyScript;

using miraFen;
using jallaLix;

using beeUI;

#endregion

namespace App.Charting
{

	internal sealed partial class OptimizationForm : MetroForm
	{

		#region Destructor

		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only on an explicit dispose; base.Dispose still
			// runs either way.
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		#endregion

		#region Dialogs

		internal static int ShowTaskDialogWithOwner(string caption, string text, string[] buttons, IWin32Window owner, string footer, string detail, bool flag, string extra)
		{
			return beeDialogs.ShowTaskDialog(caption, text, buttons, owner, footer, detail, flag, extra);
		}

		/// <summary>
		/// keyA and keyB are accepted but not passed on, so this overload behaves exactly like the
		/// eight-argument one.
		/// </summary>
		internal static int ShowTaskDialogWithOwner(string caption, string text, string[] buttons, IWin32Window owner, string footer, string detail, bool flag, string extra, int keyA, int keyB)
		{
			return ShowTaskDialogWithOwner(caption, text, buttons, owner, footer, detail, flag, extra);
		}

		internal static int ShowTaskDialogWithOwner<T0, T1, T2, T3, T4, T5>(T0 caption, T1 text, string[] buttons, T2 owner, T3 footer, T4 detail, bool flag, T5 extra, int keyA, int keyB) where T0 : class where T1 : class where T2 : IWin32Window where T3 : class where T4 : class where T5 : class
		{
			// Each "as" cast turns an argument that is not a string into null rather than
			// throwing, and keyA and keyB are dropped before reaching the eight-argument overload.
			return ShowTaskDialogWithOwner(caption as string, text as string, buttons, owner, footer as string, detail as string, flag, extra as string);
		}

		internal static string ShowSaveDialog(string title, string filter, string fileName)
		{
			return Globals.SaveDialog(title, filter, fileName);
		}

		internal static void SetFolderDescription(FolderBrowserDialog dialog, string description)
		{
			dialog.Description = description;
		}

		internal static void ShowControl(Control control)
		{
			control.Show();
		}

		#endregion

		#region Chart

		internal static void SetChartSelection(ChartTemplate template, ChartSelection selection)
		{
			template.Selection = selection;
		}

		internal static void ApplyBackSigmaScale(GaugeFrame frame, float scale)
		{
			frame.BackSigmaScale = scale;
		}

		#endregion

		#region Backtest

		/// <summary>
		/// The arguments go unchanged to BackTest2Step, and its Trade result is returned as is.
		/// </summary>
		internal static Trade RunBackTest(Script script, StrategyStatus status, BarSerie serie, bool getOrders, int max_orders) { return script.BackTest2Step(status, serie, getOrders, max_orders); }

		internal static ExpertAdvisor GenerateExpertAdvisor(AlertIdentification alert) { return EditorUtils.GenerateExpert(alert); }

		#endregion

	}

}

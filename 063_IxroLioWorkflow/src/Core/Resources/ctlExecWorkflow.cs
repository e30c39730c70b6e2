using System;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Workflow.Core.Resources
{
	// The frame texts' resource file is not in the source: ResourceManager finds no text.
	internal static class ctlExecWorkflow
	{
		internal static readonly System.Resources.ResourceManager ResourceManager = new NoTextResourceManager();

		private sealed class NoTextResourceManager : System.Resources.ResourceManager
		{
			public override string GetString(string name, System.Globalization.CultureInfo culture)
			{
				return null;
			}
		}

		internal static string AddInstrumentCaption => "";
		internal static string AddInstrumentText => "";
		internal static string AddOptionCommand => "";
		internal static string AddFutureCommand => "";

		internal static void SetText<T, C>(C control, T text, int a, int b) where C : Control
		{
			control.Text = text as string;
		}

		internal static void SetValue<T>(T input, int value, int a, char b) where T : DevComponents.Editors.IntegerInput
		{
			input.Value = value;
		}

		internal static void Invalidate<T>(T control, int a, char b) where T : Control
		{
			control.Invalidate();
		}

		// Formats the text with one argument.
		internal static string Format<T, U>(T format, U arg, int a, int b)
		{
			return string.Format(format as string, arg);
		}

		internal static void SetName<T, C>(C control, T name, int a, int b) where C : Control
		{
			control.Name = name as string;
		}

		// The window alerts are built on: the program's first open form.
		internal static object ႠႼ(int a, int b)
		{
			return Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
		}

		internal static string ႭႠ<T>(ref DateTime time, T format, int a, char b)
		{
			return time.ToString(format as string);
		}

		internal static void SetDock<C>(C control, DockStyle dock, int a, int b) where C : Control
		{
			control.Dock = dock;
		}

		internal static GridCell GetCell<G, K, R>(G grid, R row, K column, int a, int b) where G : beeSuperGrid where R : GridRow
		{
			return grid.GetCell(row, column);
		}

		internal static void SetLocation<C>(C control, System.Drawing.Point location, char a, int b) where C : Control
		{
			control.Location = location;
		}

		internal static void Add<S, L>(L styles, S style, int a, int b) where S : ColumnStyle where L : TableLayoutColumnStyleCollection
		{
			styles.Add(style);
		}
	}
}

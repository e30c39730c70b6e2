// Stand-in: the editor frame of ExecWorkflowFlatAll is not in the source. It is the plain base frame, plus the
// proxy wrappers the workflow files call on it.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace IxroLio.Workflow.Edit.Frames
{
    public partial class ctlExecWorkflowFlatAll : ctlWorkflowItemBaseEditor
    {
        public ctlExecWorkflowFlatAll(WorkflowExecutor executor)
            : base(executor)
        {
        }

        internal static byte[] ToByteArray(ref Guid id, int a, int b)
        {
            return id.ToByteArray();
        }

        internal static void SetGradientAngle<S>(S style, int angle, int a, int b) where S : ItemStyle
        {
            style.GradientAngle = angle;
        }

        internal static void SetExpandButtonType<G>(G grid, ExpandButtonType type, int a, char b) where G : SuperGridControl
        {
            grid.PrimaryGrid.ExpandButtonType = type;
        }

        internal static bool Exists<T>(T path, char a, char b) where T : class
        {
            return System.IO.File.Exists(path as string);
        }

        internal static void SetIcon<F, I>(F form, I icon, char a, int b) where F : Form
        {
            form.Icon = icon as Icon;
        }

        internal static Color GetBlack(int a, int b)
        {
            return Color.Black;
        }

        internal static void ႰႥ<H, C>(C control, H handler, char a, int b) where H : Delegate where C : Control
        {
            control.Click += handler as EventHandler;
        }

        internal static Color GetWhite(int a, int b)
        {
            return Color.White;
        }

        internal static GridPanel GetPrimaryGrid<G>(G grid, char a, int b) where G : SuperGridControl
        {
            return grid.PrimaryGrid;
        }

        internal static void SetTextColor<S>(S style, Color color, int a, int b) where S : VisualStyle
        {
            style.TextColor = color;
        }

        internal static void SetTriggerItemStandard<T>(T input, DevComponents.Editors.eTriggerType trigger, int a, char b) where T : DevComponents.Editors.NumericInputBase
        {
            input.TriggerType = trigger;
        }

        internal static int GetValue<T>(T input, int a, char b) where T : DevComponents.Editors.IntegerInput
        {
            return input.Value;
        }

        internal static void Add<L, R>(L styles, R style, char a, int b) where L : TableLayoutRowStyleCollection where R : RowStyle
        {
            styles.Add(style);
        }
    }
}

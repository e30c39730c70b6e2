using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Workflow.Edit.Frames
{
    // Proxy wrappers the workflow files call on this class.
    public partial class ctlExecWorkflowRollingSimple
    {
        // The editor controls a frame's designer creates, held as one unit (ctlExecWorkflowEnableDisableHedge keeps them in
        // m_controls; written from its designer and code, not in the source).
        internal sealed class ControlSet
        {
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal DevComponents.DotNetBar.Controls.GroupPanel GroupPanel;
            internal beeUI.beeTableLayoutPanel OptionsPanel;
            internal DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxEnable;
            internal DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxInfinite;
            internal Label LabelEnable;
            internal DevComponents.DotNetBar.Controls.TextBoxX TextAbbreviation;
        }

        internal static void SetTopMost<F>(F form, bool value, int a, int b) where F : Form
        {
            form.TopMost = value;
        }

        internal static void SetTag<V, E>(E element, V tag, char a, int b) where E : GridElement
        {
            element.Tag = tag;
        }

        internal static void SetFont<F, G>(G grid, F font, char a, int b) where G : SuperGridControl
        {
            grid.Font = font as Font;
        }

        internal static void SetShowTreeLines<P>(P panel, bool value, int a, int b) where P : GridPanel
        {
            panel.ShowTreeLines = value;
        }

        internal static void Write<W, M>(W bw, M ms, int a, int b) where W : BinaryWriter where M : MemoryStream
        {
            LoadSave.Write(bw, ms);
        }

        internal static void Add<L, C>(L controls, C control, int column, int row, char a, char b) where L : TableLayoutControlCollection where C : Control
        {
            controls.Add(control, column, row);
        }

        internal static void Read<M, R>(R br, M ms, int a, int b) where M : MemoryStream where R : BinaryReader
        {
            LoadSave.Read(br, ms);
        }

        internal static bool GetDisposing<C>(C control, int a, int b) where C : Control
        {
            return control.Disposing;
        }

        internal static string Concat<A, B, C>(A first, B second, C third, int a, int b)
        {
            return string.Concat(first, second, third);
        }
    }
}

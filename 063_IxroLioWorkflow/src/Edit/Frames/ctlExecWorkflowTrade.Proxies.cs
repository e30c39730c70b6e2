using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace IxroLio.Workflow.Edit.Frames
{
    // Proxy wrappers the workflow files call on this class.
    public partial class ctlExecWorkflowTrade
    {
        internal static CellVisualStyle ႣႣ<E>(E e, int a, char b) where E : GridGetCellStyleEventArgs
        {
            return e.Style;
        }

        internal static void SetBackColor<P>(P panel, Color color, int a, int b) where P : PanelEx
        {
            panel.BackColor = color;
        }

        internal static void SetColor2<B>(B background, Color color, int a, char b) where B : Background
        {
            background.Color2 = color;
        }

        internal static void SetBorder<S>(S style, eBorderType border, int a, int b) where S : ItemStyle
        {
            style.Border = border;
        }

        internal static uint GetMsg(ref Message m, char a, int b)
        {
            return (uint)m.Msg;
        }

        internal static void SetForeColor<C>(C control, Color color, char a, char b) where C : Control
        {
            control.ForeColor = color;
        }

        internal static MetroColorGeneratorParameters GetMetroColorGeneratorParameters(int a, int b)
        {
            return StyleManager.MetroColorGeneratorParameters;
        }

        internal static Color GetBaseColor(ref MetroColorGeneratorParameters parameters, int a, int b)
        {
            return parameters.BaseColor;
        }
    }
}

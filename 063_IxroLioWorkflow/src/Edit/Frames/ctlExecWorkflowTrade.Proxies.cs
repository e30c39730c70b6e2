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

        internal static void ႣႨ<P>(P panel, Color color, int a, int b) where P : PanelEx
        {
            panel.BackColor = color;
        }

        internal static void ႣႰ<B>(B background, Color color, int a, char b) where B : Background
        {
            background.Color2 = color;
        }

        internal static void ႣႷ<S>(S style, eBorderType border, int a, int b) where S : ItemStyle
        {
            style.Border = border;
        }

        internal static uint ႭႼ(ref Message m, char a, int b)
        {
            return (uint)m.Msg;
        }

        internal static void ႰႠ<C>(C control, Color color, char a, char b) where C : Control
        {
            control.ForeColor = color;
        }

        internal static MetroColorGeneratorParameters ႰႤ(int a, int b)
        {
            return StyleManager.MetroColorGeneratorParameters;
        }

        internal static Color ႰႰ(ref MetroColorGeneratorParameters parameters, int a, int b)
        {
            return parameters.BaseColor;
        }
    }
}

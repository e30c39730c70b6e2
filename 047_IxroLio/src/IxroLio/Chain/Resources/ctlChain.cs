using System;
using System.Windows.Forms;

namespace IxroLio.Chain.Resources
{
    /// <summary>
    /// Holder the chain controls name for their text table and small state records. The table
    /// DecodeString reads is not in the source, so it returns no text.
    /// </summary>
    internal sealed partial class ctlChain
    {
        internal static string DecodeString(object table, int key, object salt, int length)
        {
            return "";
        }

        internal sealed class OptionValuation
        {
            internal galdaLio.Options.Option OptionContract;
            internal double Premium;
        }

        internal sealed class PanelHandles
        {
            internal Control HeaderPanel;
            internal Control FooterPanel;
            internal EventHandler ExpandHandler;
            internal EventHandler CollapseHandler;
        }
    }
}

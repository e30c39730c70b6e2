/*
 * Partial WinForms control deriving from AbstractPartControl; its constructor only builds the
 * control's components.
 */
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using IxroLio.UI;
using galdaLio;
using galdaLio.Strategies;

namespace IxroLio.StrategyEvolution
{
    public partial class ctlStrategyEvolutionSegment : AbstractPartControl
    {
        public ctlStrategyEvolutionSegment()
        {
            // Other constructor code should follow this call, since it creates the child controls.
            InitializeComponent();
        }
    }
}

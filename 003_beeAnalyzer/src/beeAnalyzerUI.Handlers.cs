// The report window's event handlers that its accessors and constructors hook and no
// file holds (each named by the handler field or delegate that hooks it, of that delegate's type). Their bodies are in
// no file and nothing pins which of the window's buttons, tabs and items (no texts, no ribbon layout in any file) each
// serves, so they do nothing, but where a twin says what it does (said at it). The dock manager's closing, item-click,
// removed and popup events go to the named handlers of beeAnalyzerUI.WindowEvents.Designer.cs, its active-container and tab
// change events to those of beeAnalyzerUI.DockTabs.cs.
using System;
using DevComponents.DotNetBar;

namespace beeAnalyzer
{
    public partial class beeAnalyzerUI
    {
        private void ႠႠႣ(object sender, EventArgs e)
        {
        }

        private void ႠႠႤ(object sender, EventArgs e)
        {
        }

        private void ႠႠႭ(object sender, EventArgs e)
        {
        }

        private void ႠႠႰ(object sender, EventArgs e)
        {
        }

        private void ႠႣႠ(object sender, EventArgs e)
        {
        }

        private void ႠႣႣ(object sender, EventArgs e)
        {
        }

        private void ႠႣႤ(object sender, EventArgs e)
        {
        }

        private void ႠႣႨ(object sender, EventArgs e)
        {
        }

        private void ႠႣႭ(object sender, EventArgs e)
        {
        }

        private void ႠႣႰ(object sender, EventArgs e)
        {
        }

        private void ႠႣႳ(object sender, EventArgs e)
        {
        }

        private void ႠႣႼ(object sender, EventArgs e)
        {
        }

        private void ႠႤႣ(object sender, EventArgs e)
        {
        }

        private void ႠႤႨ(object sender, EventArgs e)
        {
        }

        private void ႠႤႭ(object sender, EventArgs e)
        {
        }

        private void ႠႨႠ(object sender, EventArgs e)
        {
        }

        private void ႠႨႤ(object sender, EventArgs e)
        {
        }

        // The dimension switch changed (SetSwitchButtonItem1 hooks its ValueChanged): the shown chart drawn in 2D when
        // it is on, else in 3D, as the other build's TAB_Visibility_ImpostaNumberoOfDimensionGrafico
        // (beeAnalyzerUI.12.Designer.cs, left out) does.
        private void MostraGraps_ImpostaNumberoOfDimensionGrafico(object sender, EventArgs e)
        {
            controller.Graphs.MostraGraps_ImpostaNumberoOfDimensionGrafico(myUiController, GetSwitchButtonItem1().Value ? GraphDimensions._2D : GraphDimensions._3D);
        }

        private void ႠႨႼ(object sender, EventArgs e)
        {
        }

        private void ႠႭႤ(object sender, EventArgs e)
        {
        }

        private void ႠႭႭ(object sender, EventArgs e)
        {
        }

        private void ႠႭႰ(object sender, EventArgs e)
        {
        }

        private void ႠႰႤ(object sender, EventArgs e)
        {
        }

        private void ႠႰႥ(object sender, EventArgs e)
        {
        }

        private void ႠႰႳ(object sender, EventArgs e)
        {
        }

        private void ႠႰႷ(object sender, EventArgs e)
        {
        }

        private void ႠႼႠ(object sender, EventArgs e)
        {
        }

        private void ႠႼႣ(object sender, EventArgs e)
        {
        }

        private void ႠႼႥ(object sender, EventArgs e)
        {
        }

        private void ႠႼႨ(object sender, EventArgs e)
        {
        }

        private void ႠႼႰ(object sender, EventArgs e)
        {
        }

        private void ႠႼႷ(object sender, EventArgs e)
        {
        }

        private void ႠႼႼ(object sender, EventArgs e)
        {
        }

        private void ႭႥႥ(object sender, EventArgs e)
        {
        }

        private void ႭႥႼ(object sender, QatCustomizeDialogEventArgs e)
        {
        }
    }
}

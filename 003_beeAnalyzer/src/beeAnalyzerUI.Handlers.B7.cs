// Written (not in the source): the report window's event handlers that its accessors and constructors hook and no
// file holds (each named by the handler field or delegate that hooks it, of that delegate's type); their bodies are in
// no file, so each does the least its callers need: nothing.
using System;
using DevComponents.DotNetBar;

namespace beeAnalyzer
{
    public partial class beeAnalyzerUI
    {
        private void ႠႠႠ(object sender, EventArgs e)
        {
        }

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

        private void ႠႠႳ(object sender, DockTabClosingEventArgs e)
        {
        }

        private void ႠႠႷ(object sender, DockTabClosingEventArgs e)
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

        private void ႠႤႰ(object sender, ActiveDockContainerChangedEventArgs e)
        {
        }

        private void ႠႤႼ(object sender, DockTabChangeEventArgs e)
        {
        }

        private void ႠႨႠ(object sender, EventArgs e)
        {
        }

        private void ႠႨႤ(object sender, EventArgs e)
        {
        }

        private void ႠႨႷ(object sender, EventArgs e)
        {
        }

        private void ႠႨႼ(object sender, EventArgs e)
        {
        }

        private void ႠႭႠ(object sender, PopupOpenEventArgs e)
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

        private void ႠႭႷ(object sender, ItemRemovedEventArgs e)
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

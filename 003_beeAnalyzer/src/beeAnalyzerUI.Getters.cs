// The report window's control getters that its image setup (ႠႷႤ, beeAnalyzerUI.ButtonImages.Designer.cs)
// and its common setup (InizializzazioneComune, beeAnalyzerUI.xaml.cs) call and no file holds, with no setter anywhere:
// each returns its own field, created in the window's written designer (ႳႥႥ) as a control of the type its callers use;
// and the handlers its accessors hook (beeAnalyzerUI.ControlAccessors.Designer.cs) whose bodies are in no file: they do the least
// their callers need, nothing.
using System;
using DevComponents.DotNetBar;

namespace beeAnalyzer
{
    public partial class beeAnalyzerUI
    {
        private ButtonItem _ႤႥႰ;
        private ButtonItem _ႤႼႼ;
        private ButtonItem _ႠႥႳ;
        private ButtonItem _ႠႥႤ;
        private ButtonItem _ႠႥႭ;
        private ButtonItem _ႠႳႤ;
        private ButtonItem _ႠႳႭ;
        private ButtonItem _ႳႨႭ;
        private ButtonItem _ႳႼႤ;
        private ButtonItem _ႳႼႭ;
        private ButtonItem _ႳႼႰ;
        private ButtonItem _ႷႼႰ;
        private ButtonItem _ႷႤႰ;
        private ButtonItem _ႷႤႼ;
        private ButtonItem _ႷႠႳ;
        private ButtonItem _ႷႠႤ;
        private ButtonItem _ႷႣႰ;
        private ButtonItem _ႷႠႰ;
        private ButtonItem _ႷႭႼ;
        private ButtonItem _ႷႰႭ;
        private ButtonItem _ႤႥႳ;
        private ButtonItem _ႤႥႤ;
        private ButtonItem _ႤႰႼ;
        private ButtonItem _ႤႨႳ;
        private ButtonItem _ႤႨႰ;
        private ButtonItem _ႤႨႼ;
        private ButtonItem _ႤႨႭ;
        private ButtonItem _ႤႼႭ;
        private ButtonItem _ႤႣႤ;
        private ButtonItem _ႤႭႤ;
        private ButtonItem _ႤႭႭ;
        private ButtonItem _ႤႰႳ;
        private ButtonItem _ႤႰႤ;
        private ButtonItem _ႳႭႤ;
        private ButtonItem _ႳႭႭ;
        private ButtonItem _ႳႭႰ;
        private RibbonPanel _ႷႥႤ;
        private RibbonBar _ႳႣႼ;
        private RibbonBar _ႳႰႳ;
        private LabelX _ႳႰႼ;
        private BaseItem _ႳႠႤ;
        private Bar _ႳႳႤ;
        private Bar _ႳႤႳ;
        private DevComponents.DotNetBar.Controls.RichTextBoxEx _ႳႣႤ;

        internal virtual ButtonItem ႤႥႰ()
        {
            return _ႤႥႰ;
        }

        internal virtual ButtonItem ႤႼႼ()
        {
            return _ႤႼႼ;
        }

        internal virtual ButtonItem ႠႥႳ()
        {
            return _ႠႥႳ;
        }

        internal virtual ButtonItem ႠႥႤ()
        {
            return _ႠႥႤ;
        }

        internal virtual ButtonItem ႠႥႭ()
        {
            return _ႠႥႭ;
        }

        internal virtual ButtonItem ႠႳႤ()
        {
            return _ႠႳႤ;
        }

        internal virtual ButtonItem ႠႳႭ()
        {
            return _ႠႳႭ;
        }

        internal virtual ButtonItem ႳႨႭ()
        {
            return _ႳႨႭ;
        }

        internal virtual ButtonItem ႳႼႤ()
        {
            return _ႳႼႤ;
        }

        internal virtual ButtonItem ႳႼႭ()
        {
            return _ႳႼႭ;
        }

        internal virtual ButtonItem ႳႼႰ()
        {
            return _ႳႼႰ;
        }

        internal virtual ButtonItem ႷႼႰ()
        {
            return _ႷႼႰ;
        }

        internal virtual ButtonItem ႷႤႰ()
        {
            return _ႷႤႰ;
        }

        internal virtual ButtonItem ႷႤႼ()
        {
            return _ႷႤႼ;
        }

        internal virtual ButtonItem ႷႠႳ()
        {
            return _ႷႠႳ;
        }

        internal virtual ButtonItem ႷႠႤ()
        {
            return _ႷႠႤ;
        }

        internal virtual ButtonItem ႷႣႰ()
        {
            return _ႷႣႰ;
        }

        internal virtual ButtonItem ႷႠႰ()
        {
            return _ႷႠႰ;
        }

        internal virtual ButtonItem ႷႭႼ()
        {
            return _ႷႭႼ;
        }

        internal virtual ButtonItem ႷႰႭ()
        {
            return _ႷႰႭ;
        }

        internal virtual ButtonItem ႤႥႳ()
        {
            return _ႤႥႳ;
        }

        internal virtual ButtonItem ႤႥႤ()
        {
            return _ႤႥႤ;
        }

        internal virtual ButtonItem ႤႰႼ()
        {
            return _ႤႰႼ;
        }

        internal virtual ButtonItem ႤႨႳ()
        {
            return _ႤႨႳ;
        }

        internal virtual ButtonItem ႤႨႰ()
        {
            return _ႤႨႰ;
        }

        internal virtual ButtonItem ႤႨႼ()
        {
            return _ႤႨႼ;
        }

        internal virtual ButtonItem ႤႨႭ()
        {
            return _ႤႨႭ;
        }

        internal virtual ButtonItem ႤႼႭ()
        {
            return _ႤႼႭ;
        }

        internal virtual ButtonItem ႤႣႤ()
        {
            return _ႤႣႤ;
        }

        internal virtual ButtonItem ႤႭႤ()
        {
            return _ႤႭႤ;
        }

        internal virtual ButtonItem ႤႭႭ()
        {
            return _ႤႭႭ;
        }

        internal virtual ButtonItem ႤႰႳ()
        {
            return _ႤႰႳ;
        }

        internal virtual ButtonItem ႤႰႤ()
        {
            return _ႤႰႤ;
        }

        internal virtual ButtonItem ႳႭႤ()
        {
            return _ႳႭႤ;
        }

        internal virtual ButtonItem ႳႭႭ()
        {
            return _ႳႭႭ;
        }

        internal virtual ButtonItem ႳႭႰ()
        {
            return _ႳႭႰ;
        }

        internal virtual RibbonPanel ႷႥႤ()
        {
            return _ႷႥႤ;
        }

        internal virtual RibbonBar ႳႣႼ()
        {
            return _ႳႣႼ;
        }

        internal virtual RibbonBar ႳႰႳ()
        {
            return _ႳႰႳ;
        }

        internal virtual LabelX ႳႰႼ()
        {
            return _ႳႰႼ;
        }

        internal virtual BaseItem ႳႠႤ()
        {
            return _ႳႠႤ;
        }

        internal virtual Bar ႳႳႤ()
        {
            return _ႳႳႤ;
        }

        internal virtual Bar ႳႤႳ()
        {
            return _ႳႤႳ;
        }

        internal virtual DevComponents.DotNetBar.Controls.RichTextBoxEx ႳႣႤ()
        {
            return _ႳႣႤ;
        }

        // the tree nTreeViewEx1_ItemNotify is hooked on (InizializzazioneComune, beeAnalyzerUI.xaml.cs)
        internal virtual Nevron.UI.WinForm.Controls.NTreeViewEx ႳႨႤ()
        {
            return nTreeViewEx1;
        }

        // The click handlers of the buttons beeAnalyzerUI.ControlAccessors.Designer.cs hooks: their bodies are in no file and what the
        // buttons do (no texts, no ribbon layout in any file) is not pinned, so they do nothing.
        private void ႭႳႤ(object sender, EventArgs e)
        {
        }

        private void ႭႳႠ(object sender, EventArgs e)
        {
        }

        private void ႭႳႰ(object sender, EventArgs e)
        {
        }

        private void ႠႼႤ(object sender, EventArgs e)
        {
        }

        private void ႠႼႭ(object sender, EventArgs e)
        {
        }

        private void ႭႳႥ(object sender, EventArgs e)
        {
        }

        private void ႭႳႷ(object sender, EventArgs e)
        {
        }

        private void ႭႳႳ(object sender, EventArgs e)
        {
        }
    }
}

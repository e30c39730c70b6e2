// The summary report's designer in its plainest form and the members its pieces call
// that no file holds. The constructor (BackTestReport_Summary.cs) calls ႰႠႠ, ႨႣႳ, ႨႣႨ, ႨႣႥ in the place where its
// twin BackTestReport_Time.2.Designer.cs calls InitializeComponent and then its binding setups: ႰႠႠ is the designer
// (the report's binding source, tab control, tabs and panels created and added, Dock only; the labels the bindings name,
// each its own label, created here). ႨႠႳ is the tab control getter (get_SummaryTabControl: the constructor sets its
// SelectedTabIndex). The label getters InitializeDataBindings (BackTestReport_Summary.DataBindings.Designer.cs) and
// BindSummaryLabels (BackTestReport_Summary.LabelBindings.cs) call are in no file and nothing sets them: each returns its own
// label. The decoder tables BackTestReport_Summary.Decoding.cs reads are not in the source (null: its DecodeString is
// called by nothing built).
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace beeAnalyzer
{
    public partial class BackTestReport_Summary
    {
        // The string tables of the decoder in BackTestReport_Summary.Decoding.cs are not in the source.
        private static object ႳႭ, ႳႰ, ႳႨ, ႳႤ, ႳႼ, ႳႣ;

        private MyNRichTextLabel _ႰႰႰ;
        private MyNRichTextLabel _ႰႰႳ;
        private MyNRichTextLabel _ႳႼႳ;
        private MyNRichTextLabel _ႰႰႥ;
        private MyNRichTextLabel _ႰႰႤ;
        private MyNRichTextLabel _ႰႨႤ;
        private MyNRichTextLabel _ႰႨႥ;
        private MyNRichTextLabel _ႰႨႳ;
        private MyNRichTextLabel _ႰႷႼ;
        private MyNRichTextLabel _ႰႳႰ;
        private MyNRichTextLabel _ႰႥႼ;
        private MyNRichTextLabel _ႰႳႥ;
        private MyNRichTextLabel _ႰႳႳ;
        private MyNRichTextLabel _ႰႣႥ;
        private MyNRichTextLabel _ႰႣႳ;
        private MyNRichTextLabel _ႰႣႰ;
        private MyNRichTextLabel _ႰႰႼ;
        private MyNRichTextLabel _ႰႷႤ;
        private MyNRichTextLabel _ႰႷႥ;
        private MyNRichTextLabel _ႰႷႳ;
        private MyNRichTextLabel _ႰႷႰ;
        private MyNRichTextLabel _ႰႥႥ;
        private MyNRichTextLabel _ႰႨႼ;
        private MyNRichTextLabel _ႰႥႰ;
        private MyNRichTextLabel _ႳႼႥ;
        private MyNRichTextLabel _ႰႭႤ;
        private MyNRichTextLabel _ႰႭႳ;
        private MyNRichTextLabel _ႰႤႼ;
        private MyNRichTextLabel _ႰႤႳ;
        private MyNRichTextLabel _ႰႤႥ;

        internal virtual SuperTabControl ႨႠႳ() => get_SummaryTabControl();

        internal virtual MyNRichTextLabel ႰႰႰ() => _ႰႰႰ;
        internal virtual MyNRichTextLabel ႰႰႳ() => _ႰႰႳ;
        internal virtual MyNRichTextLabel ႳႼႳ() => _ႳႼႳ;
        internal virtual MyNRichTextLabel ႰႰႥ() => _ႰႰႥ;
        internal virtual MyNRichTextLabel ႰႰႤ() => _ႰႰႤ;
        internal virtual MyNRichTextLabel ႰႨႤ() => _ႰႨႤ;
        internal virtual MyNRichTextLabel ႰႨႥ() => _ႰႨႥ;
        internal virtual MyNRichTextLabel ႰႨႳ() => _ႰႨႳ;
        internal virtual MyNRichTextLabel ႰႷႼ() => _ႰႷႼ;
        internal virtual MyNRichTextLabel ႰႳႰ() => _ႰႳႰ;
        internal virtual MyNRichTextLabel ႰႥႼ() => _ႰႥႼ;
        internal virtual MyNRichTextLabel ႰႳႥ() => _ႰႳႥ;
        internal virtual MyNRichTextLabel ႰႳႳ() => _ႰႳႳ;
        internal virtual MyNRichTextLabel ႰႣႥ() => _ႰႣႥ;
        internal virtual MyNRichTextLabel ႰႣႳ() => _ႰႣႳ;
        internal virtual MyNRichTextLabel ႰႣႰ() => _ႰႣႰ;
        internal virtual MyNRichTextLabel ႰႰႼ() => _ႰႰႼ;
        internal virtual MyNRichTextLabel ႰႷႤ() => _ႰႷႤ;
        internal virtual MyNRichTextLabel ႰႷႥ() => _ႰႷႥ;
        internal virtual MyNRichTextLabel ႰႷႳ() => _ႰႷႳ;
        internal virtual MyNRichTextLabel ႰႷႰ() => _ႰႷႰ;
        internal virtual MyNRichTextLabel ႰႥႥ() => _ႰႥႥ;
        internal virtual MyNRichTextLabel ႰႨႼ() => _ႰႨႼ;
        internal virtual MyNRichTextLabel ႰႥႰ() => _ႰႥႰ;
        internal virtual MyNRichTextLabel ႳႼႥ() => _ႳႼႥ;
        internal virtual MyNRichTextLabel ႰႭႤ() => _ႰႭႤ;
        internal virtual MyNRichTextLabel ႰႭႳ() => _ႰႭႳ;
        internal virtual MyNRichTextLabel ႰႤႼ() => _ႰႤႼ;
        internal virtual MyNRichTextLabel ႰႤႳ() => _ႰႤႳ;
        internal virtual MyNRichTextLabel ႰႤႥ() => _ႰႤႥ;

        private void ႰႠႠ()
        {
            components = new System.ComponentModel.Container();
            Set_ReportForMonthBindingSource(new BindingSource(components));
            ႥႣႨ = new SuperTabControl();
            ႥႣႷ = new SuperTabControlPanel();
            ႥႣႤ = new PanelEx();
            ႥႣႣ = new SuperTabItem();
            ႥႣႠ = new PanelEx();
            ႥႣႭ = new SuperTabItem();
            ႥႰႳ = new PanelEx();
            ႥႰႥ = new SuperTabItem();
            _ႰႰႰ = new MyNRichTextLabel();
            _ႰႰႳ = new MyNRichTextLabel();
            _ႳႼႳ = new MyNRichTextLabel();
            _ႰႰႥ = new MyNRichTextLabel();
            _ႰႰႤ = new MyNRichTextLabel();
            _ႰႨႤ = new MyNRichTextLabel();
            _ႰႨႥ = new MyNRichTextLabel();
            _ႰႨႳ = new MyNRichTextLabel();
            _ႰႷႼ = new MyNRichTextLabel();
            _ႰႳႰ = new MyNRichTextLabel();
            _ႰႥႼ = new MyNRichTextLabel();
            _ႰႳႥ = new MyNRichTextLabel();
            _ႰႳႳ = new MyNRichTextLabel();
            _ႰႣႥ = new MyNRichTextLabel();
            _ႰႣႳ = new MyNRichTextLabel();
            _ႰႣႰ = new MyNRichTextLabel();
            _ႰႰႼ = new MyNRichTextLabel();
            _ႰႷႤ = new MyNRichTextLabel();
            _ႰႷႥ = new MyNRichTextLabel();
            _ႰႷႳ = new MyNRichTextLabel();
            _ႰႷႰ = new MyNRichTextLabel();
            _ႰႥႥ = new MyNRichTextLabel();
            _ႰႨႼ = new MyNRichTextLabel();
            _ႰႥႰ = new MyNRichTextLabel();
            _ႳႼႥ = new MyNRichTextLabel();
            _ႰႭႤ = new MyNRichTextLabel();
            _ႰႭႳ = new MyNRichTextLabel();
            _ႰႤႼ = new MyNRichTextLabel();
            _ႰႤႳ = new MyNRichTextLabel();
            _ႰႤႥ = new MyNRichTextLabel();
            SuspendLayout();
            ႥႣႨ.Dock = DockStyle.Fill;
            ႥႣႨ.Controls.Add(ႥႣႷ);
            ႥႣႨ.Tabs.AddRange(new BaseItem[] { ႥႣႣ, ႥႣႭ, ႥႰႥ });
            ႥႣႷ.Dock = DockStyle.Fill;
            ႥႣႷ.Controls.Add(ႥႣႤ);
            ႥႣႤ.Dock = DockStyle.Fill;
            ႥႣႤ.Controls.Add(_ႰႰႰ);
            ႥႣႤ.Controls.Add(_ႰႰႳ);
            ႥႣႤ.Controls.Add(_ႳႼႳ);
            ႥႣႤ.Controls.Add(_ႰႰႥ);
            ႥႣႤ.Controls.Add(_ႰႰႤ);
            ႥႣႤ.Controls.Add(_ႰႨႤ);
            ႥႣႤ.Controls.Add(_ႰႨႥ);
            ႥႣႤ.Controls.Add(_ႰႨႳ);
            ႥႣႤ.Controls.Add(_ႰႷႼ);
            ႥႣႤ.Controls.Add(_ႰႳႰ);
            ႥႣႤ.Controls.Add(_ႰႥႼ);
            ႥႣႤ.Controls.Add(_ႰႳႥ);
            ႥႣႤ.Controls.Add(_ႰႳႳ);
            ႥႣႤ.Controls.Add(_ႰႣႥ);
            ႥႣႤ.Controls.Add(_ႰႣႳ);
            ႥႣႤ.Controls.Add(_ႰႣႰ);
            ႥႣႤ.Controls.Add(_ႰႰႼ);
            ႥႣႤ.Controls.Add(_ႰႷႤ);
            ႥႣႤ.Controls.Add(_ႰႷႥ);
            ႥႣႤ.Controls.Add(_ႰႷႳ);
            ႥႣႤ.Controls.Add(_ႰႷႰ);
            ႥႣႤ.Controls.Add(_ႰႥႥ);
            ႥႣႤ.Controls.Add(_ႰႨႼ);
            ႥႣႤ.Controls.Add(_ႰႥႰ);
            ႥႣႤ.Controls.Add(_ႳႼႥ);
            ႥႣႤ.Controls.Add(_ႰႭႤ);
            ႥႣႤ.Controls.Add(_ႰႭႳ);
            ႥႣႤ.Controls.Add(_ႰႤႼ);
            ႥႣႤ.Controls.Add(_ႰႤႳ);
            ႥႣႤ.Controls.Add(_ႰႤႥ);
            Controls.Add(ႥႣႨ);
            ResumeLayout(false);
        }

        // Not pinned by any caller: the constructor's three calls after the designer (its twin's binding setups; the
        // plain InitializeDataBindings binds to property names its decoder gives, and no table is in the source).
        private void ႨႣႳ() { }
        private void ႨႣႨ() { }
        private void ႨႣႥ() { }
    }
}

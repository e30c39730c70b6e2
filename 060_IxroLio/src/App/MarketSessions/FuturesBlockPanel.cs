/*
 * Shows a scrollable stack of collapsible blocks, one per futures symbol in a SymbolSelection.
 * InitializeComponent creates a PanelEx host and stores it in controlHolder.Ⴅ. BuildFuturesBlocks
 * then wraps each symbol's ctlInfoFutureBlock in an ExpandablePanel inside a Panel and adds it to
 * that host. It grows each Panel to fit the block's IdealHeight and sets the host's
 * AutoScrollMinSize from the summed heights.
 */
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;

namespace App.MarketSessions
{
    internal sealed class FuturesBlockPanel : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        internal static byte[] LookupBytes;
        /// <summary>
        /// Holds the host PanelEx in its Ⴅ field, which InitializeComponent assigns and
        /// BuildFuturesBlocks adds every outer Panel to.
        /// </summary>
        private IxroLio.UI.Forms.Chain.FrmCustomFilterExpiries.ExpiryFilterState controlHolder = new IxroLio.UI.Forms.Chain.FrmCustomFilterExpiries.ExpiryFilterState();

        public FuturesBlockPanel()
        {
            // Must run before BuildFuturesBlocks, which dereferences controlHolder.Ⴅ.
            InitializeComponent();
        }

        public void BuildFuturesBlocks(SymbolSelection selection)
        {
            // Returns with nothing built when FuturesData is null or empty, or when the first call
            // returns true. The null check must come before Count, or an empty selection would
            // throw.
            if (IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႠႤ<SymbolSelection, SymbolSelection>(selection, null, 'z', '\u001E') || selection.FuturesData == null || selection.FuturesData.Count < 1)
            {
                return;
            }

            // Running total of outer panel heights for this call only; it starts at zero, and
            // panels already on the host are neither removed nor counted.
            int num = 0;
            foreach (FuturesSymbol current in selection.FuturesData)
            {
                ctlInfoFutureBlock ctlInfoFutureBlock = new ctlInfoFutureBlock();
                IxroLio.UI.Forms.Securities.frmSelectOptions.ႰႨ<Control>(ctlInfoFutureBlock, DockStyle.Fill, 814, '\u037A');
                ctlInfoFutureBlock ctlInfoFutureBlock2 = ctlInfoFutureBlock;
                IxroLio.UI.SerializationSupport.ႷႥ<FuturesSymbol, SymbolSelection, ctlInfoFutureBlock>(ctlInfoFutureBlock2, selection, current, 958, 1011);
                Panel panel = new Panel();
                IxroLio.UI.Resources.FrmAnalysisOutputSetup.ႭႭ<Control>(panel, BrokerAccountsPanel.GetStatusColor(742, 718), 113, 75);
                IxroLio.UI.Forms.Securities.frmSelectOptions.ႰႨ<Control>(panel, DockStyle.Top, 170, '\u00FE');
                MemberResolver.ႷႷ<Control>(panel, new System.Windows.Forms.Padding(8), 993, 896);
                Panel panel2 = panel;
                ExpandablePanel expandablePanel = new ExpandablePanel();
                IxroLio.UI.Forms.Securities.frmSelectOptions.ႰႨ<Control>(expandablePanel, DockStyle.Fill, 231, '\u00B3');
                IxroLio.UI.Resources.ctlStrategyTrades.Ⴅ<PanelEx>(expandablePanel, IxroLio.UI.Forms.Security_Editors.frmEditUnderlying.ႥႰ('\u0266', 577), '\u00E7', 'ë');
                IxroLio.UI.Forms.Portfolio.FrmPortfolioHistorySettings.ႥႤ<PanelEx>(expandablePanel, eDotNetBarStyle.StyleManagerControlled, '\u027D', 517);
                ResourceApplier.ႨႷ<ExpandablePanel>(expandablePanel, true, 661, '\u02B5');
                ExpandablePanel expandablePanel2 = expandablePanel;
                IxroLio.UI.AbstractPartControl.Ⴍ<ItemStyle>(IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴜ<PanelEx>(expandablePanel2, 284, '\u015C'), StringAlignment.Center, 232, 234);
                IxroLio.UI.Forms.Securities.frmSelectOptions.ႨႥ<ColorEx>(FuturesTermStructureControl.GetItemBackColor<ItemStyle>(IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴜ<PanelEx>(expandablePanel2, 766, '\u02BE'), 155, 237), eColorSchemePart.PanelBackground, 83, 'W');
                IxroLio.UI.Resources.ctlStrategyMixedLegs.Ⴄ<ItemStyle>(IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴜ<PanelEx>(expandablePanel2, 285, '\u015D'), eBorderType.SingleLine, 758, '\u02C9');
                IxroLio.UI.Forms.Securities.frmSelectOptions.ႨႥ<ColorEx>(ShortPutExerciseForm.GetForeColor<ItemStyle>(IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴜ<PanelEx>(expandablePanel2, 834, '\u0302'), '\u03D1', '\u03ED'), eColorSchemePart.ItemText, 731, '\u02DF');
                IxroLio.UI.Forms.Security_Editors.frmEditUnderlying.ႥႣ<ItemStyle>(IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴜ<PanelEx>(expandablePanel2, 496, '\u01B0'), 90, 285, 270);
                IxroLio.UI.AbstractPartControl.Ⴍ<ItemStyle>(IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႥ<ExpandablePanel>(expandablePanel2, '\u017A', 294), StringAlignment.Center, 509, 511);
                FuturesTermStructureControl.GetItemBackColor<ItemStyle>(IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႥ<ExpandablePanel>(expandablePanel2, '\u00E1', 189), 249, 143).ColorSchemePart = eColorSchemePart.PanelBackground;
                expandablePanel2.TitleStyle.Border = eBorderType.RaisedInner;
                expandablePanel2.TitleStyle.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
                expandablePanel2.TitleStyle.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
                expandablePanel2.TitleStyle.GradientAngle = 90;
                // The title is copied from the block after the block has been given the selection
                // and symbol.
                expandablePanel2.TitleText = ctlInfoFutureBlock2.Title;
                expandablePanel2.Expanded = true;
                panel2.Controls.Add(expandablePanel2);
                // The outer panel joins the host before the block joins the expandable panel, so
                // the whole chain is attached when ClientSize is read below.
                controlHolder.Ⴅ.Controls.Add(panel2);
                expandablePanel2.Controls.Add(ctlInfoFutureBlock2);
                Size clientSize = expandablePanel2.ClientSize;
                int height = clientSize.Height;
                // Grows the outer panel so the expandable panel's client area can hold the block,
                // plus 24 pixels. For example, IdealHeight 200 and client height 100 give 124
                // extra pixels. A negative result shrinks the panel.
                int num2 = ctlInfoFutureBlock2.IdealHeight - height + 0x18;
                panel2.Height += num2;
                num += panel2.Height;
            }
            // The width is fixed at 300. The 8 extra pixels pad the bottom, so panels totalling
            // 500 give a scroll height of 508.
            controlHolder.Ⴅ.AutoScrollMinSize = new Size(300, num + 8);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container is released here; child controls are released by the
            // base call.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            PanelEx panelEx = new PanelEx();
            controlHolder.Ⴅ = panelEx;
            IxroLio.UI.Forms.Securities.frmShortPutExercise.ႨႤ<Control>(this, '\u01E9', 481);
            IxroLio.UI.Resources.ctlStrategyTrades.Ⴅ<PanelEx>(controlHolder.Ⴅ, Color.Empty, '\u01EE', '\u01E2');
            IxroLio.UI.Forms.Portfolio.FrmPortfolioHistorySettings.ႥႤ<PanelEx>(controlHolder.Ⴅ, eDotNetBarStyle.StyleManagerControlled, '\u016B', 275);
            IxroLio.UI.Resources.ctlStrategyTrades.Ⴅ<PanelEx>(controlHolder.Ⴅ, Color.Empty, '(', '#');
            IxroLio.UI.Forms.Securities.frmSelectOptions.ႰႨ<Control>(controlHolder.Ⴅ, DockStyle.Fill, 459, '\u019F');
            ResourceApplier.ႰႳ<Control>(controlHolder.Ⴅ, new Point(0, 0), 200, 228);
            IxroLio.UI.Forms.Security_Editors.frmEditOption.ႤႰ<Control, string>(controlHolder.Ⴅ, MemberResolver.ႥႠ(7, typeof(IxroLio.UI.Forms.Chain.frmCustomFilterStrikes.ႳႨႣ), 1284320912), 670, '\u029E');
            IxroLio.UI.SerializationSupport.ႥႭ<Control>(controlHolder.Ⴅ, new Size(934, 510), 798, 892);
            IxroLio.UI.AbstractPartControl.Ⴍ<ItemStyle>(IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴜ<PanelEx>(controlHolder.Ⴅ, 50, 'r'), StringAlignment.Center, 183, 181);
            IxroLio.UI.Forms.Securities.frmSelectOptions.ႨႥ<ColorEx>(FuturesTermStructureControl.GetItemBackColor<ItemStyle>(IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴜ<PanelEx>(controlHolder.Ⴅ, 852, '\u0314'), 190, 200), eColorSchemePart.PanelBackground, 250, '\u00FE');
            IxroLio.UI.Resources.ctlStrategyMixedLegs.Ⴄ<ItemStyle>(IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴜ<PanelEx>(controlHolder.Ⴅ, 500, '\u01B4'), eBorderType.SingleLine, 949, '\u038A');
            IxroLio.UI.Forms.Securities.frmSelectOptions.ႨႥ<ColorEx>(ShortPutExerciseForm.GetBorderColor<ItemStyle>(IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴜ<PanelEx>(controlHolder.Ⴅ, 970, '\u038A'), 472, '\u01F0'), eColorSchemePart.PanelBorder, 871, '\u0363');
            ShortPutExerciseForm.GetForeColor<ItemStyle>(IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴜ<PanelEx>(controlHolder.Ⴅ, 346, '\u011A'), '\u039E', '\u03A2').ColorSchemePart = eColorSchemePart.PanelText;
            this.controlHolder.Ⴅ.Style.GradientAngle = 90;
            controlHolder.Ⴅ.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(7f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(controlHolder.Ⴅ);
            this.DoubleBuffered = true;
            this.Font = new Font(IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴃ(574576406, 4, 7L), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            base.Name = MarketSessionsGrid.DecodeString(1363788773, 8, 5);
            base.Size = new Size(934, 510);
            base.ResumeLayout(false);
        }
    }
}

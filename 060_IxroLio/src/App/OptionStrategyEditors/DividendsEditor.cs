/*
 * User control that keeps an underlying and a strategy context while its designer-built inputs are
 * shown. The constructor builds the controls, stores both references, then updates the screen
 * values. Dispose releases the designer components and drops both references.
 */
using System.Windows.Forms;

using galdaLio.Strategies;
using galdaLio.Underlyings;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using beeUI;

namespace App.OptionStrategyEditors
{
    internal sealed partial class DividendsEditor : UserControl
    {
        private Underlying underlying;
        private IxroLio.UI.Resources.frmEditDividends.SupportingGlobals data = new IxroLio.UI.Resources.frmEditDividends.SupportingGlobals();

        #region Creator

        public DividendsEditor(ref Underlying u, ref StrategyContext ctx)
        {
            // Create controls
            InitializeComponent();

            // Store globals
            underlying = u;
            data.ctx = ctx;

            // Update screen values
            UpdateControlValues();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }

            // These run whether or not disposing is true, so the control stops holding the
            // underlying and the context either way.
            underlying = null;
            data.ctx = null;

            base.Dispose(disposing);
        }

        #endregion

    }
}

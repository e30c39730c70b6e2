/*
 * Shows the name of the strategy context's user-defined main underlying and lets the user edit
 * that underlying's dividends in a dialog. Accepted edits are held in parts until ApplyDividends
 * copies them into the underlying, so callers must invoke it for edits to take effect. Setting
 * Context refreshes the label, and Dispose drops the held context and dividends.
 */
using IxroLio.UI.Forms.Security_Editors;
using renlaVel;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace StrategyPanels
{
    internal sealed partial class StrategyEditorControl : UserControl
    {
        public StrategyEditorControl()
        {
            this.InitializeComponent();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StrategyContext Context
        {
            get { return this.parts.Context; }
            // The label is refreshed after assignment so it matches the new context; a null
            // context leaves it empty.
            set { this.parts.Context = value; this.UpdateUnderlyingLabel(); }
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null) this.components.Dispose();
				this.components = null;
				this.parts.Context = null;
				this.parts.Dividends = null;
			}
			base.Dispose(disposing);
        }

        private void UpdateUnderlyingLabel()
        {
			// Stays empty when there is no context or no main underlying.
			string underlyingName = string.Empty;
            if (this.parts.Context != null && this.parts.Context.UserDefinedMainUnderlying != null)
                underlyingName = this.parts.Context.UserDefinedMainUnderlying.Name;

            this.underlyingLabel.Text = underlyingName;
        }

        private void EditDividendsButton_Click(object sender, EventArgs e)
        {
            Dividends dividends = null;
            if (this.parts.Context != null)
            {
                Underlying underlying = this.parts.Context.UserDefinedMainUnderlying;
                if (underlying != null)
                {
                    // The first edit starts from dividends built from the underlying's own; later
                    // edits reuse the pending object so earlier accepted changes carry over.
                    if (this.parts.Dividends == null)
                        dividends = new Dividends(underlying.Dividends);
                    else
                        dividends = this.parts.Dividends;

                    // The pending field is only reassigned when the dialog returns OK.
                    using (var form = new frmEditDividends(ref dividends, underlying.Name))
                        if (form.ShowDialog() == DialogResult.OK)
                            this.parts.Dividends = dividends;
                }
            }
        }

        /// <summary>
        /// Does nothing without a context, an underlying or accepted edits, and leaves the pending
        /// dividends in place afterwards.
        /// </summary>
        public void ApplyDividends()
        {
            if (this.parts.Context != null)
            {
                Underlying underlying = this.parts.Context.UserDefinedMainUnderlying;
                if (underlying != null)
                    if (this.parts.Dividends != null)
                        underlying.Dividends.CopyFrom(this.parts.Dividends);
            }
        }
    }
}

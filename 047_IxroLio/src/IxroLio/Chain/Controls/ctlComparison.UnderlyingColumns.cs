/*
 * Pushes the strike list picked in a filter form to the owner's main chain, to the detached chain
 * when one exists, and to the comparison form, then starts strategy recalculation; a small holder
 * keeps the chain that DetachChain returns, and an enum names the underlying columns.
 */
using System;
using System.Collections.Generic;
using IxroLio.Chain.Forms;
using IxroLio.UI;
using IxroLio.UI.Forms.Chain;

namespace IxroLio.Chain.Controls
{
    public partial class ctlComparison : AbstractPartControl
    {
        private sealed partial class CustomFilterStrikesContext
        {

            internal void ApplyCustomFilterStrikes(object sender, EventArgs e)
            {
                // The selection is copied before the form closes, and a null selection stays null
                // for every target.
                List<double> strikes = Form.SelectedStrikes != null
                    ? new List<double>(Form.SelectedStrikes)
                    : null;

                Form.Close();

                Owner.chain.SetCustomFilterStrikes(strikes);

                FrmExtendedChain detachedChain = Owner.m_detachedChain;
                if (detachedChain != null)
                    detachedChain.chain.SetCustomFilterStrikes(strikes);

                if (Owner.comparisonForm != null)
                    Owner.comparisonForm.CustomFilterStrikes = strikes;

                // Runs after all three targets hold the new strikes.
                Owner.StartRecalculateStrategies();
            }
        }

        private sealed class DetachChainCapture
        {
            public ctlComparison Owner;
            public FrmExtendedChain DetachedChain2;

            internal void CaptureDetachedChain()
            {
                DetachedChain2 = Owner.DetachChain();
            }
        }

        protected enum UnderlyingColumns
        {
            NAME,
            AVGPRICE,
            QTY,
            PROFIT_LOSS,
            REALIZED,
        }

    }    
}

/*
 * Nested helper types for the comparison payoff control. They refresh the expiry combo boxes,
 * carry a combo box and date into SelectExpiry, group the controls of one comparison item, and
 * hold a single flag. The refresh acts on the comparison panel and then on the five expiry combos.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using calneVo;
using galdaLio;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.Tools;
using IxroLio.UI;

#endregion

namespace IxroLio.Payoff
{
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        private sealed partial class ExpiryRefreshState
        {
            internal void RefreshExpiryCombos()
            {
                // The whole refresh is skipped when the check on cmbExpiry1 fails, so the panel
                // call and all five combo calls are left out.
                if (!Ⴅ.Invoke(Ⴈ.expiryPanel.cmbExpiry1))
                    return;

                global::ႳႨ.ႭႰ.ႥႼ<Control>(Ⴈ.pnlComparison, Ⴍ, 'Ģ', 278);
                // All five combos get the same call in this fixed order, with cmbExpiryMain placed
                // between the third and fourth panel combos.
                ba.Invoke(Ⴈ.expiryPanel.cmbExpiry1);
                ba.Invoke(Ⴈ.expiryPanel.cmbExpiry2);
                ba.Invoke(Ⴈ.expiryPanel.cmbExpiry3);
                ba.Invoke(Ⴈ.cmbExpiryMain);
                ba.Invoke(Ⴈ.expiryPanel.cmbExpiry4);
            }
        }

        /// <summary>
        /// Bundles the arguments for a deferred SelectExpiry call. Owner must be set before Select
        /// runs, since it is dereferenced there.
        /// </summary>
        private sealed class ExpirySelection
        {
            public ctlComparisonPayoff owner;
            public DevComponents.DotNetBar.Controls.ComboBoxEx comboBox;
            public System.DateTime date;

            internal void Select()
            {
                this.owner.SelectExpiry(this.comboBox, this.date);
            }
        }

        /// <summary>
        /// Keeps the check boxes, panels and labels of one comparison item together so they can be
        /// reached through one reference.
        /// </summary>
        internal sealed class ComparisonItemControls
        {
            internal List<CheckBoxX> checkBoxes;
            internal Panel outerPanel;
            internal Panel innerPanel;
            internal Panel footerPanel;
            internal Label titleLabel;
            internal Label valueLabel;
        }

        /// <summary>
        /// Auto layout lets the runtime order the fields, so this struct cannot be marshalled to
        /// unmanaged code. A default instance has IsSet false.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)] internal struct ComparisonFlag
        {
            internal Boolean IsSet;
        }
    }
}

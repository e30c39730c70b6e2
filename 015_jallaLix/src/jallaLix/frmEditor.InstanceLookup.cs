/*
 * Small helpers for the editor form: two compare another editor with this instance by reference,
 * and the rest wrap the form's own show, hide, raise and close calls.
 */
using calneVo;
using DevComponents.DotNetBar;
using FastColoredTextBoxNS;
using System.Collections.Generic;
using System.Windows.Forms;

namespace jallaLix
{
    public partial class frmEditor : DevComponents.DotNetBar.RibbonForm
    {
        private bool IsSameEditor(frmEditor form)
        {
            // Compares identity only, so any overridden Equals is not used.
            return ReferenceEquals(this, form);
        }
        private frmEditor FindOtherEditor(frmEditor form)
        {
            // Returns null for this instance and the given form otherwise, so a null argument also
            // yields null.
            return IsSameEditor(form) ? null : form;
        }
        private void RaiseWindow()
        {
            BringToFront();
        }
        private void DisplayEditor()
        {
            Show();            
        }
        private void HideEditor()
        { 
            Hide();
        }
        private void CloseEditor()
        {
            Close();
        }
    }
}

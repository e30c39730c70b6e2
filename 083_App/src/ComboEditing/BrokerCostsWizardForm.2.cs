/*
 * Rearranges the wizard's page list, only while costsPage is selected, so that the pages that
 * follow depend on activeCheckBox and brokerCosts.ႰႰ.
 */
using System.ComponentModel;
using DevComponents.DotNetBar.Metro;

namespace ComboEditing
{
    internal sealed partial class BrokerCostsWizardForm : MetroForm
    {
        private void UpdateWizardPages(object sender, CancelEventArgs e)
        {
            if (wizard.SelectedPage != costsPage)
            {
                return;
            }

            // A checked activeCheckBox removes both brokerCosts pages and leaves anchorPage as it
            // is.
            if (activeCheckBox.Checked)
            {
                wizard.WizardPages.Remove(brokerCosts.Ⴐ);
                wizard.WizardPages.Remove(brokerCosts.Ⴍ);
                return;
            }

            // The IndexOf checks stop a page from being inserted twice, and index 1 is the slot
            // right after the first page.
            if (wizard.WizardPages.IndexOf(anchorPage) < 0)
            {
                wizard.WizardPages.Insert(1, anchorPage);
            }

            if (!brokerCosts.ႰႰ.Checked)
            {
                return;
            }

            // Here anchorPage gives way to Ⴐ at index 1, followed by Ⴍ at index 2.
            wizard.WizardPages.Remove(anchorPage);

            if (wizard.WizardPages.IndexOf(brokerCosts.Ⴐ) < 0)
            {
                wizard.WizardPages.Insert(1, brokerCosts.Ⴐ);
            }

            if (wizard.WizardPages.IndexOf(brokerCosts.Ⴍ) < 0)
            {
                wizard.WizardPages.Insert(2, brokerCosts.Ⴍ);
            }
        }
    }
}

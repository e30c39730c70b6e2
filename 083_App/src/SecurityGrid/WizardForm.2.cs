/*
 * Reorders the wizard's page list, from the overlay panel's second page, according to two check
 * boxes.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Collections.Generic;
using beeDB;
using zalneBex;
using SymbolManagerConnector;
using SymbolManagerConnector2;
using SymbolManager2.Resources.Classes;
using SymbolManager2.Resources.Classes.Cells.Financial;
using SymbolManager2.Resources.Functions;
using Utilities;

namespace SecurityGrid {
    internal sealed partial class WizardForm : DevComponents.DotNetBar.Metro.MetroForm {
        /// <summary>
        /// Removing before inserting, and inserting only absent pages, keeps repeated calls from
        /// duplicating pages; the event is never cancelled.
        /// </summary>
        private void UpdateWizardPages(object sender, System.ComponentModel.CancelEventArgs e) {
            if (wizard.SelectedPage != overlayPanel.SecondPage) {
                return;
            }
            if (checkBoxSecondary.Checked) {
                wizard.WizardPages.Remove(dataPage);
                wizard.WizardPages.Remove(overlayPanel.ThirdPage);
                if (wizard.WizardPages.IndexOf(overlayPanel.FirstPage) < 0) {
                    wizard.WizardPages.Insert(1, overlayPanel.FirstPage);
                }
            }
            // When both boxes are checked this branch runs last, so the data page (index 1) and
            // third overlay page (index 2) win.
            if (!activeCheckBox.Checked) {
                return;
            }
            wizard.WizardPages.Remove(overlayPanel.FirstPage);
            if (wizard.WizardPages.IndexOf(dataPage) < 0) {
                wizard.WizardPages.Insert(1, dataPage);
            }
            // Inserted after the data page, so it lands right behind it.
            if (wizard.WizardPages.IndexOf(overlayPanel.ThirdPage) < 0) {
                wizard.WizardPages.Insert(2, overlayPanel.ThirdPage);
            }
        }
    }
}

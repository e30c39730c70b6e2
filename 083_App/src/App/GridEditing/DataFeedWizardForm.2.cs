/*
 * Rearranges the wizard's pages in a cancelable event handler, acting only while the connection
 * page is selected. Two check boxes decide whether the data source's first page, or its second
 * page plus the grid page, follow that page.
 */
using SymbolManager2.Editors;
using SymbolManager2.Resources.Forms;
using System.ComponentModel;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;

namespace App.GridEditing
{
	internal sealed partial class DataFeedWizardForm : MetroForm
	{
		private void RearrangeWizardPages(object sender, CancelEventArgs e)
		{
			// Any other selected page leaves the page list untouched.
			if (PurchaseOrderForm2.GetSelectedWizardPage<Wizard>(this.mainWizard, 356, 337) != this.connectionPage)
			{
				return;
			}
			// Removes the second page and grid page, then inserts the first page at index 1 only
			// if absent, so repeated runs add no duplicates.
			if (FuturesForm.GetChecked<CheckBoxX>(this.dataSource.EnabledCheck, 470, 440))
			{
				BrokerSymbolForm.RemoveWizardPage<WizardPageCollection, WizardPage>(FormCategories.GetWizardPages<Wizard>(this.mainWizard, 633, 583), this.dataSource.SecondPage, '\u035D', 804);
				BrokerSymbolForm.RemoveWizardPage<WizardPageCollection, WizardPage>(FormCategories.GetWizardPages<Wizard>(this.mainWizard, 156, 162), this.gridPage, '\u0184', 509);
				if (OptionsPanel.FindPageIndex<WizardPageCollection, WizardPage>(FormCategories.GetWizardPages<Wizard>(this.mainWizard, 749, 723), this.dataSource.FirstPage, '\u00B6', 179) < 0)
				{
					FormIBContractID.InsertWizardPage<WizardPageCollection, WizardPage>(FormCategories.GetWizardPages<Wizard>(this.mainWizard, 906, 948), 1, this.dataSource.FirstPage, '\u0343', 887);
				}
			}
			// This check is independent of the first; with both boxes checked it runs last, so the
			// final order is first page removed, second page at 1, grid page at 2.
			if (FuturesForm.GetChecked<CheckBoxX>(this.enableCheckBox, 411, 501))
			{
				FormCategories.GetWizardPages<Wizard>(this.mainWizard, 265, 311).Remove(this.dataSource.FirstPage);
				if (this.mainWizard.WizardPages.IndexOf(this.dataSource.SecondPage) < 0)
				{
					this.mainWizard.WizardPages.Insert(1, this.dataSource.SecondPage);
				}
				if (this.mainWizard.WizardPages.IndexOf(this.gridPage) < 0)
				{
					// Index 2 places the grid page right after the second page inserted at index
					// 1.
					this.mainWizard.WizardPages.Insert(2, this.gridPage);
				}
			}
		}
	}
}

/*
 * Handlers for double-valued SuperGrid cells: one prepares the double input editor when editing
 * starts, one writes the edited value back to the cell, and one formats the displayed text with
 * invariant culture. Two checkbox handlers keep enableCheckBox the inverse of
 * dataSource.EnabledCheck. Each detaches the opposite handler while it sets the other box, so the
 * pair does not trigger each other endlessly.
 */
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using System;
using System.ComponentModel;
using System.Globalization;
using SymbolManager2.Resources.Forms;
using beeUI;

namespace App.GridEditing
{
	internal sealed partial class DataFeedWizardForm : MetroForm
	{
		private void ConfigureDoubleEditor(object sender, GridEditEventArgs e)
		{
			// Missing args, cell or editor leave the editor unconfigured.
			if (e == null || e.GridCell == null || e.EditControl == null)
			{
				return;
			}
			beeGridDoubleInputEditControl editor = e.EditControl as beeGridDoubleInputEditControl;
			if (!(editor is beeGridDoubleInputEditControl))
			{
				return;
			}
			OptionsPanel.ApplyInputRange<DoubleInput>(editor, -1.0, 15, '>');
			OptionsPanel.ApplyInputRange<DoubleInput>(editor, double.PositiveInfinity, 351, 'ŭ');
			double num = 0.0;
			if (e.GridCell.Value != null)
			{
				try
				{
					// Unboxing throws unless the cell holds a boxed double, so a boxed int or
					// string falls back to 0.0.
					num = (double)e.GridCell.Value;
				}
				catch
				{
					num = 0.0;
				}
			}
			((GridDoubleInputEditControl)editor).EditorValue = num;
			((DoubleInput)editor).Value = num;
			// The digit count from GetDecimalDigits plus one is appended to the decoded format
			// prefix, so the editor shows one more digit than that count.
			int digits = calneVo.Extensions.GetDecimalDigits(num) + 1;
			((NumericInputBase)editor).DisplayFormat = FormWizardCommissioni.DecodeString(235224485, 'Ò', 5) + digits.ToString();
		}

		private void CommitDoubleEdit(object sender, GridEditEventArgs e)
		{
			if (e == null || e.EditControl == null || e.EditControl.EditorValue == null || e.GridCell == null)
			{
				return;
			}
			beeGridDoubleInputEditControl beeGridDoubleInputEditControl = e.EditControl as beeGridDoubleInputEditControl;
			if (!(beeGridDoubleInputEditControl is beeGridDoubleInputEditControl))
			{
				return;
			}
			// The editor's value is copied to the cell, and leaving Cancel false lets the edit
			// finish.
			e.GridCell.Value = ((GridDoubleInputEditControl)beeGridDoubleInputEditControl).EditorValue;
			((CancelEventArgs)e).Cancel = false;
		}

		private void FormatDoubleCell(object sender, GridGetCellFormattedValueEventArgs e)
		{
			if (e == null || e.GridCell == null || e.GridCell.Value == null)
			{
				return;
			}
			double num = 0.0;
			try
			{
				// The same unboxing fallback to 0.0 applies as in ConfigureDoubleEditor.
				num = (double)e.GridCell.Value;
			}
			catch
			{
				num = 0.0;
			}
			int decimals = SymbolLegendForm.GetDecimalPlaces(num, 137, 188);
			e.FormattedValue = num.ToString(FormWizardCommissioni.DecodeString(235224481, ']', 1) + decimals.ToString(), CultureInfo.InvariantCulture);
		}

		private void WireEnableCheckBox(object sender, EventArgs e)
		{
			// Detaching first stops this assignment from raising SyncCheckBoxState, which would
			// write back to EnabledCheck.
			enableCheckBox.CheckedChanged -= new EventHandler(SyncCheckBoxState);
			enableCheckBox.Checked = !dataSource.EnabledCheck.Checked;
			enableCheckBox.CheckedChanged += new EventHandler(SyncCheckBoxState);
		}

		private void SyncCheckBoxState(object sender, EventArgs e)
		{
			dataSource.EnabledCheck.CheckedChanged -= new EventHandler(WireEnableCheckBox);
			dataSource.EnabledCheck.Checked = !enableCheckBox.Checked;
			dataSource.EnabledCheck.CheckedChanged += new EventHandler(WireEnableCheckBox);
		}

		protected override void Dispose(bool disposing)
		{
			// The designer container is released only on explicit disposal, not on finalization.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}

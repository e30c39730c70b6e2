/*
 * Reveals an optional row on the confirmation form and grows the form to fit: a value goes into a
 * control's Tag, the row gets 28 pixels, the control is shown, and StepIndex, the running height,
 * rises by 28 before resizing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.Metro;

namespace DataFeed;

public partial class FrmOrderConfirmation : MetroForm
{
	[StructLayout(LayoutKind.Auto)]
	internal struct LayoutControls
	{
		internal string SymbolText;

		internal SymbolSelection SymbolPicker;

		internal FuturesSymbol FuturesSymbolValue;

		internal beeTableLayoutPanel ContentPanel;

		internal Label HeaderLabel;

		internal Label PriceLabel;

		internal Label QuantityLabel;

		internal Label TotalLabel;
	}

	private sealed class FormSizeAdjuster
	{
		public List<string> Names;

		public FormWrapper Wrapper;

		internal void ApplyMinimumSize()
		{
			FrmOrderConfirmation form = Wrapper.Form;
			form.SecurityInfo.DetailControl.Tag = Names;
			form.layoutPanel.RowStyles[9].Height = 28f;
			form.SecurityInfo.DetailControl.Visible = true;
			// Must come before the resize, because StepIndex becomes both the new height and the
			// minimum height.
			form.StepIndex += 28;
			global::System.Drawing.Size size = form.Size;
			// Width never drops below 450: a 380-wide form becomes 450, a 600-wide one stays 600.
			int w = Math.Max(size.Width, 450);
			form.Size = new global::System.Drawing.Size(w, form.StepIndex);
			form.MinimumSize = new global::System.Drawing.Size(w, form.StepIndex);
		}
	}

	internal sealed partial class FormSizeState
	{
		internal void ApplyLayout()
		{
			FrmOrderConfirmation form = Holder.Holder.Form;
			form.CancelButton.Tag = Margins;
			// Same steps as ApplyMinimumSize, applied to row 10 and the cancel button.
			form.layoutPanel.RowStyles[10].Height = 28f;
			form.CancelButton.Visible = true;
			form.StepIndex += 28;
			global::System.Drawing.Size size = form.Size;
			int w = Math.Max(size.Width, 450);
			form.Size = new global::System.Drawing.Size(w, form.StepIndex);
			form.MinimumSize = new global::System.Drawing.Size(w, form.StepIndex);
		}
	}
}

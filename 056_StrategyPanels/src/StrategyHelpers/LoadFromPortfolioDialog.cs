/*
 * A modal dialog that collects an option series, an expiration date, a price step and a price
 * offset, and returns them through accessor methods. The constructor fills the series list and
 * sets defaults. The OK click checks each field in turn and focuses the first invalid one. Only
 * when every check passes does it set DialogResult.OK and close, so callers should read the
 * accessors after that result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DataFeed;
using galdaLio;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors.DateTimeAdv;
using beeUI;
using IxroLio.Strategy.Resources.Forms;

namespace StrategyHelpers
{
	internal sealed partial class LoadFromPortfolioDialog : MetroForm
	{
		private PanelEx panel;
		private beeTableLayoutPanel tableLayout;
		private Label lblSeries;
		private ComboBoxEx cmbSeries;
		private beeDoubleInput dblPriceStep;
		private beeDoubleInput dblPriceOffset;
		private Label lblExpiration;
		private DateTimeInput dtiExpiration;
		private ControlSet dialogButtons;

		/// <summary>
		/// Runs once per application domain, before the first instance is constructed.
		/// </summary>
		static LoadFromPortfolioDialog()
		{
			StrategyEntryForm.AttachResourceResolver();
		}

		public LoadFromPortfolioDialog(bool useStrategyTitle)
		{
			InitializeComponent();
			var iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StrategyPanel.ResolveString(typeof(IxroLio.Strategy.Forms.Settings.frmStrategySettings), 509906228, null, 8), StrategyPanel.ResolveString(typeof(StrategyPanel3.AsyncLoadContext), 509906215, null, 3));
			// If no file exists at the built path, the form keeps its default icon.
			if (File.Exists(iconPath)) {Icon = new Icon(iconPath);}
			Text = useStrategyTitle ? StrategyPanel.ResolveString(typeof(IxroLio.Strategy.Resources.Forms.frmStrategySettings), 509906341, null, 2) : StrategyPanel.ResolveString(typeof(IxroLio.Strategy.Controls.Basket.ctlBasket.BasketState), 509906355, null, 1);
			cmbSeries.Items.Clear();
			cmbSeries.Items.Add(OptionSeries.CALL);
			cmbSeries.Items.Add(OptionSeries.PUT);
			// Index 0 is CALL, so a new dialog starts on the call series.
			cmbSeries.SelectedIndex = 0;
			// The time of day is dropped, so the default is midnight 30 days ahead.
			dtiExpiration.Value = DateTime.Now.Date.AddDays(30);
			// Step and offset start at zero, which the OK handler rejects, so both must be changed
			// before the dialog can be accepted.
			dblPriceStep.Value = 0.0;
			dblPriceOffset.Value = 0.0;
			dialogButtons.OkButton.Click += btnOk_Click;
		}

		public DataFeed.OptionSeries SelectedSeries()
		{
			// With no selection, SelectedItem is null and this unboxing cast throws.
			return (OptionSeries)cmbSeries.SelectedItem;
		}

		public DateTime ExpirationDate()
		{
			return dtiExpiration.Value.Date;
		}

		public double PriceStep() { return dblPriceStep.Value; }

		public double PriceOffset() { return dblPriceOffset.Value; }

		private void btnOk_Click(object sender, EventArgs e)
		{
			if (cmbSeries.SelectedIndex < 0)
			{
				cmbSeries.Focus();
				return;
			}

			// Only dates are compared, so today passes and any earlier day fails.
			if (dtiExpiration.Value.Date < DateTime.Now.Date)
			{
				dtiExpiration.Focus();
				return;
			}
			// double.Epsilon is the smallest positive double, so this rejects zero and negatives:
			// 0.0 fails, 0.01 passes.
			if (dblPriceStep.Value < double.Epsilon)
			{
				dblPriceStep.Focus();
				return;
			}
			if (dblPriceOffset.Value < double.Epsilon)
			{
				dblPriceOffset.Focus();
				return;
			}
			if ((OptionSeries)cmbSeries.SelectedItem == OptionSeries.NONE)
			{
				cmbSeries.Focus();
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			// Only the container held in the control set is disposed here. The base call handles
			// the form itself.
			if (disposing && dialogButtons.Components != null) { dialogButtons.Components.Dispose(); }
			base.Dispose(disposing);
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct ControlSet
		{
			internal Color BackColor;
			internal Color BorderColor;
			internal HashSet<Security> SecurityCache;
			internal IContainer Components;
			internal beeTableLayoutPanel TableLayout;
			internal Label InfoLabel;
			internal beeSuperGrid Grid;
			internal ButtonX CancelButton;
			internal ButtonX OkButton;
			internal GridColumn NameColumn;
			internal GridColumn ValueColumn;
			internal GridColumn StatusColumn;
		}
	}
}

/*
 * Builds a grid panel that lists the cost and value fields of one not-booked transaction detail as
 * title/value rows. The columns are set up first by MarginGridBuilder.BuildColumns. Each field
 * that has a value then becomes one GridRowBuilder with its number formatted to two decimals. The
 * finished list goes to GridRowBuilder.Populate in a single call at the end. A null detail gives a
 * grid with columns but no rows.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using beeUI;

namespace App.SymbolSelection;

/// <summary>
/// Represents the actual grid.
/// </summary>
internal sealed class NotBookedDetailsPanel : GridPanel
{
	/// <summary>
	/// Everything happens in the constructor, so a panel shows one fixed snapshot of the detail it
	/// was created with.
	/// </summary>
	public NotBookedDetailsPanel(SaxoBank.TransactionsNotBookedDetail RVGC, string sSymbol)
	{
		// Columns are built before the null check, so even a missing detail yields a grid with
		// headers.
		MarginGridBuilder.BuildColumns(this);
		// A null detail returns early and Populate is never called, so no rows are added.
		if (RVGC == null)
		{
			return;
		}
		// Rows are collected here in a fixed field order and handed over together, rather than
		// added to the grid one at a time.
		List<GridRowBuilder> list = new List<GridRowBuilder>();
		// Every field is nullable and is skipped when it has no value, so the row count ranges
		// from zero to sixteen. A zero value is still shown.
		if (RVGC.Accrual.HasValue)
		{
			// "N2" with the invariant culture always uses a comma group separator and a dot
			// decimal point, whatever the user's locale: 1234.5 becomes "1,234.50" and -0.004
			// becomes "-0.00".
			list.Add(new GridRowBuilder
			{
				Title = "Accrual",
				Value = RVGC.Accrual.Value.ToString("N2", CultureInfo.InvariantCulture),
				Key = ""
			});
		}
		// Key is stored as a literal string next to each row; it is not computed from the detail.
		if (RVGC.AdditionalTransactionCost.HasValue)
		{
			list.Add(new GridRowBuilder
			{
				Title = "AdditionalTransactionCost",
				Value = RVGC.AdditionalTransactionCost.Value.ToString("N2", CultureInfo.InvariantCulture),
				Key = "RVGC.AdditionalTransactionCost.Currency"
			});
		}
		if (RVGC.BondValue.HasValue)
		{
			list.Add(new GridRowBuilder
			{
				Title = "BondValue",
				Value = RVGC.BondValue.Value.ToString("N2", CultureInfo.InvariantCulture),
				Key = ""
			});
		}
		if (RVGC.CashDeposit.HasValue)
		{
			list.Add(new GridRowBuilder
			{
				Title = "CashDeposit",
				Value = RVGC.CashDeposit.Value.ToString("N2", CultureInfo.InvariantCulture),
				Key = "CurrentLimitModel"
			});
		}
		if (RVGC.CashReservation.HasValue)
		{
			list.Add(new GridRowBuilder
			{
				Title = "CashReservation",
				Value = RVGC.CashReservation.Value.ToString("N2", CultureInfo.InvariantCulture),
				Key = "RVGC.AdditionalTransactionCost.Currency"
			});
		}
		if (RVGC.CashWithdrawal.HasValue)
		{
			list.Add(new GridRowBuilder
			{
				Title = "CashWithdrawal",
				Value = RVGC.CashWithdrawal.Value.ToString("N2", CultureInfo.InvariantCulture),
				Key = ""
			});
		}
		if (RVGC.CertificatesValue.HasValue)
		{
			list.Add(new GridRowBuilder
			{
				Title = "CertificatesValue",
				Value = RVGC.CertificatesValue.Value.ToString("N2", CultureInfo.InvariantCulture),
				Key = "CurrentLimitModel"
			});
		}
		if (RVGC.Commission.HasValue)
		{
			list.Add(new GridRowBuilder
			{
				Title = "Commission",
				Value = RVGC.Commission.Value.ToString("N2", CultureInfo.InvariantCulture),
				Key = ""
			});
		}
		if (RVGC.ExchangeFee.HasValue)
		{
			list.Add(new GridRowBuilder
			{
				Title = "ExchangeFee",
				Value = RVGC.ExchangeFee.Value.ToString("N2", CultureInfo.InvariantCulture),
				Key = "RVGC.AdditionalTransactionCost.Currency"
			});
		}
		if (RVGC.ExternalCharges.HasValue)
		{
			list.Add(new GridRowBuilder
			{
				Title = "ExternalCharges",
				Value = RVGC.ExternalCharges.Value.ToString("N2", CultureInfo.InvariantCulture),
				Key = "ShareValue"
			});
		}
		if (RVGC.FundsReservedByOrder.HasValue)
		{
			list.Add(new GridRowBuilder
			{
				Title = "FundsReservedByOrder",
				Value = RVGC.FundsReservedByOrder.Value.ToString("N2", CultureInfo.InvariantCulture),
				Key = ""
			});
		}
		if (RVGC.LeveragedKnockOutProductsValue.HasValue)
		{
			list.Add(new GridRowBuilder
			{
				Title = "LeveragedKnockOutProductsValue",
				Value = RVGC.LeveragedKnockOutProductsValue.Value.ToString("N2", CultureInfo.InvariantCulture),
				Key = "OptionPremium"
			});
		}
		if (RVGC.MutualFundValue.HasValue)
		{
			list.Add(new GridRowBuilder
			{
				Title = "MutualFundValue",
				Value = RVGC.MutualFundValue.Value.ToString("N2", CultureInfo.InvariantCulture),
				Key = "ShareValue"
			});
		}
		if (RVGC.OptionPremium.HasValue)
		{
			list.Add(new GridRowBuilder
			{
				Title = "OptionPremium",
				Value = RVGC.OptionPremium.Value.ToString("N2", CultureInfo.InvariantCulture),
				Key = ""
			});
		}
		if (RVGC.ShareValue.HasValue)
		{
			list.Add(new GridRowBuilder
			{
				Title = "ShareValue",
				Value = RVGC.ShareValue.Value.ToString("N2", CultureInfo.InvariantCulture),
				Key = ""
			});
		}
		if (RVGC.StampDuty.HasValue)
		{
			list.Add(new GridRowBuilder
			{
				Title = "StampDuty",
				Value = RVGC.StampDuty.Value.ToString("N2", CultureInfo.InvariantCulture),
				Key = "StampDuty"
			});
		}
		if (RVGC.WarrantPremium.HasValue)
		{
			list.Add(new GridRowBuilder
			{
				Title = "WarrantPremium",
				Value = RVGC.WarrantPremium.Value.ToString("N2", CultureInfo.InvariantCulture),
				Key = ""
			});
		}
		// This runs once, after every present field has been added, and fills the already-built
		// columns with the collected rows.
		GridRowBuilder.Populate(list, this);
	}

	/// <summary>
	/// Holds references to a container, a host panel and a button. Its constructor assigns nothing,
	/// so every field stays null until code outside the constructor sets it.
	/// </summary>
	internal sealed class DesignControls
	{
		internal System.ComponentModel.IContainer Components;

		internal DevComponents.DotNetBar.PanelEx HostPanel;

		internal DevComponents.DotNetBar.ButtonX ActionButton;

		internal DesignControls()
		{
		}
	}
}

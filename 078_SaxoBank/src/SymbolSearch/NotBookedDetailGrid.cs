/*
 * Builds a SuperGrid panel that lists the amounts of a not booked transaction detail, one row per
 * amount that is present. The constructor first sets up the panel's columns through
 * AccountGridBuilder.BuildColumns. It then checks each nullable amount on the detail in a fixed
 * sequence and adds a GridItemSource with a name key, the formatted value and a code. Finally it
 * passes the collected list to GridItemSource.PopulateGrid to fill this panel.
 */
using System.Collections.Generic;
using System.Globalization;
using SaxoBank;
using GridPanel = DevComponents.DotNetBar.SuperGrid.GridPanel;

namespace SymbolSearch
{
  /// <summary>
  /// Grid panel listing the amounts of a not booked transaction detail.
  /// </summary>
  internal sealed class NotBookedDetailGrid : GridPanel
  {
    public NotBookedDetailGrid(TransactionsNotBookedDetail position, string isocode)
    {
      // Columns are built before the null check, so a null detail still gives a panel with its
      // columns set up but no rows added.
      AccountGridBuilder.BuildColumns(this);
      if (position == null) return;

      // Entries are appended in the order of the checks below. An amount without a value is
      // skipped entirely, not added as a blank or zero entry.
      var detail = new List<GridItemSource>();

      // Each value uses the "F" format with the invariant culture, which gives two decimals and a
      // dot separator whatever the user's locale. For example, 1234.5 becomes "1234.50" and 7
      // becomes "7.00".
      if (position.Accrual.HasValue)
        detail.Add(new GridItemSource { Name = "lblAccrual", Value = position.Accrual.Value.ToString("F", CultureInfo.InvariantCulture), Code = "Forex" });
      if (position.AdditionalTransactionCost.HasValue)
        detail.Add(new GridItemSource { Name = "FrmOrderCtl_AdditionalTransactionCost", Value = position.AdditionalTransactionCost.Value.ToString("F", CultureInfo.InvariantCulture), Code = "Forex" });
      if (position.BondValue.HasValue)
        detail.Add(new GridItemSource { Name = "FrmOrderCtl_BondValue", Value = position.BondValue.Value.ToString("F", CultureInfo.InvariantCulture), Code = "Forex" });
      // The Name and Code pairs differ from row to row. Each branch carries its own pair, so a
      // change to one amount's entry leaves the others as they are.
      if (position.CashDeposit.HasValue)
        detail.Add(new GridItemSource { Name = "Deposit", Value = position.CashDeposit.Value.ToString("F", CultureInfo.InvariantCulture), Code = "OptionsWarrant" });
      if (position.CashReservation.HasValue)
        detail.Add(new GridItemSource { Name = "FrmOrderCtl_CashReservation", Value = position.CashReservation.Value.ToString("F", CultureInfo.InvariantCulture), Code = "Forex" });
      if (position.CashWithdrawal.HasValue)
        detail.Add(new GridItemSource { Name = "Withdrawal", Value = position.CashWithdrawal.Value.ToString("F", CultureInfo.InvariantCulture), Code = "Forex" });
      if (position.CertificatesValue.HasValue)
        detail.Add(new GridItemSource { Name = "FrmOrderCtl_CertificatesValue", Value = position.CertificatesValue.Value.ToString("F", CultureInfo.InvariantCulture), Code = "Forex" });
      if (position.Commission.HasValue)
        detail.Add(new GridItemSource { Name = "lblCommission", Value = position.Commission.Value.ToString("F", CultureInfo.InvariantCulture), Code = "ForexOptions" });
      if (position.ExchangeFee.HasValue)
        detail.Add(new GridItemSource { Name = "FrmOrderCtl_ExchangeFee", Value = position.ExchangeFee.Value.ToString("F", CultureInfo.InvariantCulture), Code = "TradingStatus" });
      if (position.ExternalCharges.HasValue)
        detail.Add(new GridItemSource { Name = "lblExternalCharges", Value = position.ExternalCharges.Value.ToString("F", CultureInfo.InvariantCulture), Code = "Forex" });
      if (position.FundsReservedByOrder.HasValue)
        detail.Add(new GridItemSource { Name = "lblFundsReservedByOrder", Value = position.FundsReservedByOrder.Value.ToString("F", CultureInfo.InvariantCulture), Code = "Forex" });
      if (position.LeveragedKnockOutProductsValue.HasValue)
        detail.Add(new GridItemSource { Name = "FrmOrderCtl_LeveragedKnockoutProductsValue", Value = position.LeveragedKnockOutProductsValue.Value.ToString("F", CultureInfo.InvariantCulture), Code = "TraderWarrant" });
      if (position.MutualFundValue.HasValue)
        detail.Add(new GridItemSource { Name = "FrmOrderCtl_MutualFundValue", Value = position.MutualFundValue.Value.ToString("F", CultureInfo.InvariantCulture), Code = "TraderWarrant" });
      if (position.OptionPremium.HasValue)
        detail.Add(new GridItemSource { Name = "Premium", Value = position.OptionPremium.Value.ToString("F", CultureInfo.InvariantCulture), Code = "OptionsWarrant" });
      if (position.ShareValue.HasValue)
        detail.Add(new GridItemSource { Name = "FrmOrderCtl_ShareValue", Value = position.ShareValue.Value.ToString("F", CultureInfo.InvariantCulture), Code = "MutualFund" });
      if (position.StampDuty.HasValue)
        detail.Add(new GridItemSource { Name = "FrmOrderCtl_StampDuty", Value = position.StampDuty.Value.ToString("F", CultureInfo.InvariantCulture), Code = "Forex" });
      if (position.WarrantPremium.HasValue)
        detail.Add(new GridItemSource { Name = "FrmOrderCtl_WarrantPremium", Value = position.WarrantPremium.Value.ToString("F", CultureInfo.InvariantCulture), Code = "OptionsWarrant" });

      // This runs even when no amount had a value, so PopulateGrid may receive an empty list. It
      // fills this panel, whose columns were already built at the start of the constructor.
      GridItemSource.PopulateGrid(detail, this);
    }
  }
}

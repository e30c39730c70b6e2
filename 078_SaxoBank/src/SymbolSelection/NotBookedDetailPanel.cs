/*
 * Turns a transaction-not-booked detail record into rows of a SuperGrid panel, one row for each
 * amount that is present. The constructor sets up the panel's columns first, then checks each
 * nullable amount on the record in a fixed sequence, builds a GridItem with a looked-up name, a
 * formatted value and a looked-up summary, and collects the items in a list. The finished list is
 * handed to GridItem.PopulateGrid together with this panel, so the rows only reach the grid at the
 * end of construction.
 */
namespace SymbolSelection
{
 /// <summary>
 /// A grid panel whose whole content is fixed by its constructor; nothing in this class changes the
 /// rows afterwards.
 /// </summary>
 internal sealed class NotBookedDetailPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
{
    internal static char[] Separators;

    /// <summary>
    /// c is the detail record whose amounts become rows, and d is passed as the first argument to
    /// the keyed text lookups for the certificates value name, the external charges summary and the
    /// warrant premium name.
    /// </summary>
    public NotBookedDetailPanel(SaxoBank.TransactionsNotBookedDetail c, string d)
    {
        // Columns are configured before the null check, so a null record still gives a panel with
        // its columns set up but with no rows.
        AccountGridBuilder.ConfigureColumns(this);

        // With no record there is nothing to list, and the constructor leaves before PopulateGrid
        // is called.
        if (c == null)
        {
            return;
        }

        // The list keeps rows in the order of the checks below. For example, if only Commission
        // and StampDuty have values, it holds two items with Commission first and StampDuty
        // second. An amount with no value produces no row at all, rather than a row with an empty
        // value.
        var list = new System.Collections.Generic.List<GridItem>();

        //add transaction details
        if (c.Accrual.HasValue) (list as System.Collections.Generic.List<GridItem>).Add(new GridItem
        {
            Name = ResourceLookup.GetText(8, 370978008, 26, null),
            Value = c.Accrual.Value.ToString(AccountDetailsControl.LookupString(null, 7, 5, 20550111), (AccountSettingsControl.GetCulture('ʒ', 'ʼ'))),
            Summary = LoginForm.GetCachedString(1243748500, 12, 7)
        });
        // Each row follows the same shape as the accrual row above it. The value's ToString gets
        // both a format string and a culture from lookups, so the text depends on those results
        // and not on the current thread culture.
        if (c.AdditionalTransactionCost.HasValue) (list as System.Collections.Generic.List<GridItem>).Add(new GridItem
        {
            Name = FeedChecks.LookupText(typeof(QuoteSubscriptionManager.OrderCapture), 1, 1091100432),
            Value = c.AdditionalTransactionCost.Value.ToString(AccountDetailsControl.LookupString(null, 0, 30, 20550104), (AccountSettingsControl.GetCulture('b', 'L'))),
            Summary = MarketOrderPanel.GetCachedText(typeof(AccountBalanceDialog), 350955722, 2)
        });
        if (c.BondValue.HasValue) (list).Add(new GridItem
        {
            Name = MarketOrderPanel.GetCachedTextAlt(3, 'í', null, 410855851),
            Value = c.BondValue.Value.ToString(AccountDetailsControl.LookupString(null, 2, 31, 20550106), (AccountSettingsControl.GetCulture('̥', '̋'))),
            Summary = AccountSettingsControl.LookupText(7, 2, 15L, 1524628774)
        });
        if (c.CashDeposit.HasValue) (list).Add(new GridItem
        {
            Name = ColumnHelpers.GetText(null, 8, typeof(SymbolSelectionForm.InstrumentFilter), 56603792),
            Value = c.CashDeposit.Value.ToString(AccountDetailsControl.LookupString(null, 2, 14, 20550106), (AccountSettingsControl.GetCulture('ϕ', 'ϻ'))),
            Summary = ResourceLookup.GetText(8, 370978002, 26, null)
        });
        if (c.CashReservation.HasValue) (list).Add(new GridItem
        {
            Name = AccountDetailsControl.LookupString(null, 0, 11, 20550099),
            Value = c.CashReservation.Value.ToString(AccountDetailsControl.LookupString(null, 4, 5, 20550108), (AccountSettingsControl.GetCulture('̏', '̡'))),
            Summary = FeedChecks.LookupText(typeof(SaxoBank.CurrencyDescription), 6, 1091100425)
        });
        if (c.CashWithdrawal.HasValue) (list).Add(new GridItem
        {
            Name = ResourceLookup.GetTypeText(8, null, typeof(SaxoBank.ActivityRequest), 393606987),
            Value = c.CashWithdrawal.Value.ToString(AccountDetailsControl.LookupString(null, 5, 15, 20550109), (AccountSettingsControl.GetCulture('\u0382', 'ά'))),
            Summary = MarketOrderPanel.GetCachedTextAlt(3, 'i', null, 410855846)
        });
        // Here the name text comes from a lookup keyed by the constructor argument d rather than
        // by a type or a fixed set of numbers.
        if (c.CertificatesValue.HasValue) (list).Add(new GridItem
        {
            Name = ResourceLookup.GetKeyedText(d, 1, 378717456),
            Value = c.CertificatesValue.Value.ToString(AccountDetailsControl.LookupString(null, 8, 15, 20550096), (AccountSettingsControl.GetCulture('á', 'Ï'))),
            Summary = ColumnHelpers.GetText(null, 0, typeof(AccountBalancePanel.BalanceRowBuilder), 56603799)
        });
        if (c.Commission.HasValue) (list as System.Collections.Generic.List<GridItem>).Add(new GridItem
        {
            Name = LoginForm.GetCachedString(1243748512, 4, 7),
            Value = c.Commission.Value.ToString(AccountDetailsControl.LookupString(null, 0, 6, 20550104), (AccountSettingsControl.GetCulture('{', 'U'))),
            Summary = AccountDetailsControl.LookupString(null, 2, 24, 20550084)
        });
        if (c.ExchangeFee.HasValue) (list as System.Collections.Generic.List<GridItem>).Add(new GridItem
        {
            Name = MarketOrderPanel.GetCachedText(typeof(ExposureGridPanel), 350955652, 4),
            Value = c.ExchangeFee.Value.ToString(AccountDetailsControl.LookupString(null, 0, 15, 20550104), (AccountSettingsControl.GetCulture('Ζ', 'θ'))),
            Summary = ResourceLookup.GetTypeText(8, null, typeof(SaxoBank.SaxoBank.ExchangeFeeResource), 393607001)
        });
        if (c.ExternalCharges.HasValue) (list as System.Collections.Generic.List<GridItem>).Add(new GridItem
        {
            Name = AccountSettingsControl.LookupText(1, 14, 9L, 1524628759),
            Value = c.ExternalCharges.Value.ToString(AccountDetailsControl.LookupString(null, 3, 7, 20550107), (AccountSettingsControl.GetCulture('ŀ', 'Ů'))),
            Summary = ResourceLookup.GetKeyedText(d, 7, 378717443)
        });
        // Only the HasValue check decides whether a row appears, so a zero amount that is present
        // still gets its own row.
        if (c.FundsReservedByOrder.HasValue) (list as System.Collections.Generic.List<GridItem>).Add(new GridItem
        {
            Name = ResourceLookup.GetText(5, 370977942, 29, null),
            Value = c.FundsReservedByOrder.Value.ToString(AccountDetailsControl.LookupString(null, 3, 12, 20550107), (AccountSettingsControl.GetCulture('ͅ', 'ͫ'))),
            Summary = LoginForm.GetCachedString(1243748570, 9, 8)
        });
        if (c.LeveragedKnockOutProductsValue.HasValue) (list as System.Collections.Generic.List<GridItem>).Add(new GridItem
        {
            Name = FeedChecks.LookupText(typeof(SaxoBank.Resources.SaxoBank), 1, 1091100491),
            Value = c.LeveragedKnockOutProductsValue.Value.ToString(AccountDetailsControl.LookupString(null, 5, 16, 20550109), (AccountSettingsControl.GetCulture('˩', 'ˇ'))),
            Summary = MarketOrderPanel.GetCachedText(typeof(SaxoBank.SaxoBank.LeveragedKnockOutResource), 350955674, 5)
        });
        if (c.MutualFundValue.HasValue) (list as System.Collections.Generic.List<GridItem>).Add(new GridItem
        {
            Name = MarketOrderPanel.GetCachedTextAlt(8, 'è', null, 410855913),
            Value = c.MutualFundValue.Value.ToString(AccountDetailsControl.LookupString(null, 4, 25, 20550108), (AccountSettingsControl.GetCulture('\u0378', '͖'))),
            Summary = AccountSettingsControl.LookupText(0, 8, 6L, 1524628843)
        });
        if (c.OptionPremium.HasValue) (list).Add(new GridItem
        {
            Name = ColumnHelpers.GetText(null, 1, typeof(SaxoBank.ManagementType), 56603848),
            Value = c.OptionPremium.Value.ToString(AccountDetailsControl.LookupString(null, 7, 30, 20550111), (AccountSettingsControl.GetCulture('\u000E', ' '))),
            Summary = ResourceLookup.GetText(5, 370977928, 16, null)
        });
        if (c.ShareValue.HasValue) (list).Add(new GridItem
        {
            Name = AccountDetailsControl.LookupString(null, 6, 15, 20550027),
            Value = c.ShareValue.Value.ToString(AccountDetailsControl.LookupString(null, 2, 15, 20550106), (AccountSettingsControl.GetCulture('̡', '̏'))),
            Summary = FeedChecks.LookupText(typeof(QuoteSubscriptionManager.DialogContext), 7, 1091100566)
        });
        if (c.StampDuty.HasValue) (list as System.Collections.Generic.List<GridItem>).Add(new GridItem
        {
            Name = ResourceLookup.GetTypeText(7, null, typeof(SaxoBank.SaxoBank.StampDutyResource), 393606927),
            Value = c.StampDuty.Value.ToString(AccountDetailsControl.LookupString(null, 0, 13, 20550104), (AccountSettingsControl.GetCulture('ǫ', 'ǅ'))),
            Summary = MarketOrderPanel.GetCachedTextAlt(8, 'j', null, 410855933)
        });
        // This is the only row formatted with CultureInfo.InvariantCulture instead of a culture
        // from AccountSettingsControl.GetCulture, so its separators do not follow the culture used
        // by the other rows.
        if (c.WarrantPremium.HasValue) (list).Add(new GridItem
        {
            Name = ResourceLookup.GetKeyedText(d, 7, 378717508),
            Value = c.WarrantPremium.Value.ToString(AccountDetailsControl.LookupString(null, 5, 1, 20550109), (System.Globalization.CultureInfo.InvariantCulture)),
            Summary = ColumnHelpers.GetText(null, 8, typeof(AccountGridBuilder), 56603890)
        });
        // The collected rows go to the grid only here, after every amount has been checked. If
        // none of the amounts has a value, the list passed in is empty.
        GridItem.PopulateGrid(list as System.Collections.Generic.List<GridItem>, this);

    }
}
}

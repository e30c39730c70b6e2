/*
 * Loads one account balance snapshot over REST and shows it in a read-only tree grid. The
 * constructor makes sure the window handle exists, starts a background task that sends a single
 * GET through the supplied RestClient, and then sets up the grid. The task turns the JSON body
 * into BalanceDetails and passes it to RefreshGrid, which calls itself again on the UI thread
 * before it builds any rows. Each non-null field becomes one AccountDetailRow holding a label, a
 * formatted value and tooltip text, or a nested SubSet panel for structured fields, and the list
 * is handed to AccountDetailRow.FillGrid. The cell tooltip handler later reads that text back from
 * the hovered row's Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using Newtonsoft.Json;
using RestSharp;
using SaxoBank;
using AccountDetailRow = App.Streaming.BenchmarkRow;

namespace App.Streaming
{
    internal sealed partial class BalanceDetailsControl : UserControl
    {
        /// <summary>
        /// Container released in Dispose, which uses a null-conditional call, so a container that
        /// was never assigned is tolerated.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Tree grid that receives every balance row; RefreshGrid touches it only on the UI thread.
        /// </summary>
        private beeSuperGrid dgAccountBalance;
        private GridColumn valueColumn;

        /// <summary>
        /// When c is null no fetch is started, so the grid stays empty and shows its NoRowsText.
        /// </summary>
        public BalanceDetailsControl(RestClient c)
        {
            InitializeComponent();

            // The handle must exist before the background task calls InvokeRequired. Without a
            // handle, InvokeRequired reports false on any thread, and RefreshGrid would then build
            // rows on the worker thread instead of marshalling.
            CreateControl();
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            // Reading Handle also forces the handle to be created, so by the next line the control
            // is bound to the current thread.
            _ = Handle;

            if (c != null)
            {
                // Runs the request on a pool thread so the constructor does not wait on the
                // network. FetchBalanceDetails catches its own exceptions, so the returned task is
                // not observed. RefreshGrid marshals back with Invoke, so rows can only be added
                // once this thread pumps messages. When the constructor runs on the UI thread,
                // that means after the grid setup below has finished.
                Task.Factory.StartNew(()=> FetchBalanceDetails(c), TaskCreationOptions.AttachedToParent);
            }

            dgAccountBalance.Font = Font;
            dgAccountBalance.ExpandButtonType = ExpandButtonType.Square;
            dgAccountBalance.PrimaryGrid.ShowRowHeaders = false;
            dgAccountBalance.PrimaryGrid.ShowTreeButton = true;
            dgAccountBalance.PrimaryGrid.ShowTreeButtons = true;
            dgAccountBalance.PrimaryGrid.ShowTreeLines = true;
            dgAccountBalance.PrimaryGrid.AllowEdit = false;
            dgAccountBalance.PrimaryGrid.ReadOnly = true;
            dgAccountBalance.PrimaryGrid.MultiSelect = false;
            dgAccountBalance.AllowDrop = false;
            // Text shown while the grid has no rows: before the fetch completes, and also after a
            // non-OK response or a failed fetch, since neither of those adds rows.
            dgAccountBalance.PrimaryGrid.NoRowsText = Resources.Variables_ERROR;
            // Tooltips come from the row objects, not from cell contents; see
            // DgAccountBalanceOnGetCellToolTip.
            dgAccountBalance.GetCellToolTip += DgAccountBalanceOnGetCellToolTip;
        }

        /// <summary>
        /// Runs on the background task. It ends either by returning early on a non-OK status or by
        /// passing a result, possibly null, to RefreshGrid.
        /// </summary>
        private void FetchBalanceDetails(RestClient client)
        {
            BalanceDetails result;
            try
            {
                // One GET to the resource path given by the literal, sent through the caller's
                // client and its configuration.
                RestRequest request = new RestRequest("BALANCES_RESOURCE", Method.GET);
                IRestResponse response = client.Execute(request);
                // Any status other than 200 ends the fetch here: nothing is logged and RefreshGrid
                // is never called.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    return;
                }

                // A body that cannot be parsed as BalanceDetails throws, and that lands in the
                // catch below.
                result = JsonConvert.DeserializeObject<BalanceDetails>(response.Content);
            }
            catch (Exception ex)
            {
                Logger.DFSaxo.Error(ex);
                // A null result makes RefreshGrid return at once, so after a failure the grid
                // keeps whatever it already showed.
                result = null;
            }

            // Still on the worker thread here; RefreshGrid does the switch to the UI thread
            // itself.
            RefreshGrid(result);
        }

        /// <summary>
        /// Entered twice: first from the worker thread, and then from the UI thread through Invoke.
        /// The null and disposal checks therefore run on both passes, and only the UI pass builds
        /// rows.
        /// </summary>
        private void RefreshGrid(BalanceDetails result)
        {
            try
            {
                if (result == null)
                {
                    return;
                }

                // Skips the UI work when the control has been closed while the request was still
                // running.
                if (IsDisposed || Disposing)
                {
                    return;
                }

                if (InvokeRequired)
                {
                    // Invoke blocks the worker thread until the UI pass returns. On that pass
                    // InvokeRequired is false, so execution falls through to the row building.
                    Invoke(new MethodInvoker(() => RefreshGrid(result)));
                    return;
                }

                // Rows are added in the fixed order of the checks below, and absent (null) fields
                // simply produce no row.
                List<AccountDetailRow> lst = new List<AccountDetailRow>();

                if (result.AccountFundingLimit != null)
                {
                    // Nullable decimals use the "N" format, which gives group separators and the
                    // culture's default number of decimals. For example, 1234567.891 becomes
                    // 1,234,567.89 under en-US.
                    lst.Add(new AccountDetailRow { Key = Resources.FrmProperties_AccountFundingLimit, Value = ((decimal)result.AccountFundingLimit).ToString("N"), Tooltip =Resources.CtlAccountBalance_AccountFundingLimitPT});
                }

                if (result.AccountNetFundedAmount != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_AccountNetFundedAmount, Value = ((decimal)result.AccountNetFundedAmount).ToString("N"), Tooltip = Resources.CtlAccountBalance_AccountNetFundedAmountpt });
                }

                if (result.AccountRemainingFunding != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_AccountRemainingFunding, Value = ((decimal)result.AccountRemainingFunding).ToString("N"), Tooltip = Resources.CtlAccountBalance_AccountRemainingFundingpt });
                }

                if (result.AccountValueProtectionLimit != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_AccountValueProtectionLimit, Value = ((decimal)result.AccountValueProtectionLimit).ToString("N"), Tooltip = Resources.CtlAccountBalance_AccountValueProtectionLimitpt });
                }

                if (result.CalculationReliability != null)
                {
                    // Formatted with the value's own ToString, not with a number format string.
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_CalculationReliability, Value = result.CalculationReliability.Value.ToString(), Tooltip = Resources.CtlAccountBalance_CalculationReliabilitypt });
                }

                if (result.CashAvailableForTrading != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_CashAvailableForTrading, Value = ((decimal)result.CashAvailableForTrading).ToString("N"), Tooltip = Resources.CtlAccountBalance_CashAvailableForTradingpt });
                }

                if (result.CashAvailableForWithdrawal != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_CashAvailableForWithdrawal, Value = ((decimal)result.CashAvailableForWithdrawal).ToString("N"), Tooltip = Resources.CtlAccountBalance_CashAvailableForWithdrawalpt });
                }

                if (result.CashBalance != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_CashBalance, Value = ((decimal)result.CashBalance).ToString("N"), Tooltip = Resources.CtlAccountBalance_CashBalancept });
                }

                if (result.CashBlocked != null)
                {
                    // Passing CurrentCulture gives the same text as the plain "N" calls used by
                    // the other rows.
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_CashBlocked, Value = ((decimal)result.CashBlocked).ToString("N", CultureInfo.CurrentCulture), Tooltip = Resources.CtlAccountBalance_CashBlockedpt });
                }

                if (result.ChangesScheduled != null)
                {
                    // Booleans are shown as the localized Yes or No resource strings, not as True
                    // or False.
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_ChangesScheduled, Value = ((bool)result.ChangesScheduled) ? Resources.CtlAccountBalance_Yes : Resources.CtlAccountBalance_No, Tooltip = Resources.CtlAccountBalance_ChangesScheduledpt });
                }

                if (result.ClosedPositionsCount != null)
                {
                    // Counts are cast to long and printed without group separators, so 12345 stays
                    // "12345".
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_ClosedPositionsCount, Value = ((long)result.ClosedPositionsCount).ToString(), Tooltip = Resources.CtlAccountBalance_ClosedPositionsCountpt });
                }

                if (result.CollateralAvailable != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_CollateralAvailable, Value = ((decimal)result.CollateralAvailable).ToString("N"), Tooltip = Resources.CtlAccountBalance_CollateralAvailablept });
                }

                if (result.CollateralCreditLine != null)
                {
                    // Structured fields become rows with a nested SubSet and no Value or Tooltip
                    // of their own. Their tooltip text is passed to the nested table's constructor
                    // instead.
                    lst.Add(new AccountDetailRow { SubSet = new IntTable(result.CollateralCreditLine, Resources.CtlAccountBalance_CollateralCreditLinept), Key = Resources.CtlAccountBalance_CollateralCreditLine});
                }

                if (result.CollateralCreditValue != null)
                {
                    lst.Add(new AccountDetailRow { SubSet = new IntTable(result.CollateralCreditValue, Resources.CtlAccountBalance_CollateralCreditValuept), Key = Resources.CtlAccountBalance_CollateralCreditValue });
                }

                if (result.CollateralLoan != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_CollateralLoan, Value = ((decimal)result.CollateralLoan).ToString("N"), Tooltip = Resources.CtlAccountBalance_CollateralLoanpt });
                }

                if (result.CorporateActionUnrealizedAmounts != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_CorporateActionUnrealizedAmounts, Value = ((decimal)result.CorporateActionUnrealizedAmounts).ToString("N"), Tooltip = Resources.CtlAccountBalance_CorporateActionUnrealizedAmountspt });
                }

                if (result.CostToClosePositions != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_CostToClosePositions, Value = ((decimal)result.CostToClosePositions).ToString("N"), Tooltip = Resources.CtlAccountBalance_CostToClosePositionspt });
                }

                if (result.CreditLine != null)
                {
                    lst.Add(new AccountDetailRow { SubSet = new IntTable(result.CreditLine, Resources.CtlAccountBalance_CreditLinept), Key = Resources.CtlAccountBalance_CreditLine });
                }

                // IsNullOrEmpty also skips an empty currency string, not only a missing one.
                if (string.IsNullOrEmpty(result.Currency) == false)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.Chart_Currency, Value = result.Currency, Tooltip= Resources.CtlAccountBalance_Currencypt });
                }

                if (result.CurrencyDecimals != null)
                {
                    // CurrencyDecimals is only displayed here; it has no effect on the "N"
                    // formatting of the amounts.
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_CurrencyDecimals, Value = ((long)result.CurrencyDecimals).ToString(), Tooltip = Resources.CtlAccountBalance_CurrencyDecimalspt });
                }

                if (result.FirstFundingDate != null)
                {
                    // The "s" pattern is the fixed sortable form yyyy-MM-ddTHH:mm:ss. Its layout
                    // does not change with culture, even though CurrentCulture is passed.
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_FirstFundingDate, Value = ((DateTime)result.FirstFundingDate).ToString("s", CultureInfo.CurrentCulture), Tooltip = Resources.CtlAccountBalance_FirstFundingDatept });
                }

                if (result.InitialMargin != null)
                {
                    // InitialMargin is the only field wrapped in IndexTable rather than IntTable.
                    lst.Add(new AccountDetailRow { SubSet = new IndexTable(result.InitialMargin, Resources.CtlAccountBalance_InitialMarginpt), Key = Resources.CtlAccountBalance_InitialMargin });
                }

                if (result.IntradayMarginDiscount != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_IntradayMarginDiscount, Value = ((decimal)result.IntradayMarginDiscount).ToString("N"), Tooltip = Resources.CtlAccountBalance_IntradayMarginDiscountpt });
                }

                if (result.IsPortfolioMarginModelSimple != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_IsPortfolioMarginModelSimple, Value = ((bool)result.IsPortfolioMarginModelSimple) ? Resources.CtlAccountBalance_Yes : Resources.CtlAccountBalance_No, Tooltip = Resources.CtlAccountBalance_IsPortfolioMarginModelSimplept  });
                }

                if (result.MarginAvailableForTrading != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_MarginAvailableForTrading, Value = ((decimal)result.MarginAvailableForTrading).ToString("N"), Tooltip = Resources.CtlAccountBalance_MarginAvailableForTradingpt });
                }

                if (result.MarginCollateralNotAvailable != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_MarginCollateralNotAvailable, Value = ((decimal)result.MarginCollateralNotAvailable).ToString("N"), Tooltip = Resources.CtlAccountBalance_MarginCollateralNotAvailablept });
                }

                if (result.MarginExposureCoveragePct != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_MarginExposureCoveragePct, Value = ((decimal)result.MarginExposureCoveragePct).ToString("N"), Tooltip = Resources.CtlAccountBalance_MarginExposureCoveragePctpt });
                }

                if (result.MarginNetExposure != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_MarginNetExposure, Value = ((decimal)result.MarginNetExposure).ToString("N"), Tooltip = Resources.CtlAccountBalance_MarginNetExposurept });
                }

                // A MarginOverview with null or zero-length Groups adds no row at all, not even an
                // empty titled panel.
                if (result.MarginOverview != null && result.MarginOverview.Groups != null && result.MarginOverview.Groups.Length > 0)
                {
                    // Panel with a visible title, 28 pixels high, that acts as the parent for one
                    // child row per margin group.
                    GridPanel marginOverviewTitle = new GridPanel();
                    marginOverviewTitle.Title.Text = Resources.CtlAccountBalance_MarginOverviewGroupspt;
                    marginOverviewTitle.Title.Visible = true;
                    marginOverviewTitle.Title.RowHeight = 28;

                    // The panel is added to the list before its rows are filled. The list holds
                    // the same object, so the rows added below still appear under it.
                    lst.Add(new AccountDetailRow { SubSet = marginOverviewTitle, Key = Resources.CtlAccountBalance_MarginOverviewGroups});

                    foreach (MarginOverviewGroup marginOverviewGroup in result.MarginOverview.Groups)
                    {
                        // One MarginOverviewPanel per group, in array order, each given an empty
                        // second argument.
                        marginOverviewTitle.Rows.Add(new MarginOverviewPanel(marginOverviewGroup, string.Empty));
                    }
                }

                if (result.MarginUsedByCurrentPositions != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_MarginUsedByCurrentPositions, Value = ((decimal)result.MarginUsedByCurrentPositions).ToString("N"), Tooltip = Resources.CtlAccountBalance_MarginUsedByCurrentPositionspt });
                }

                if (result.MarginUtilizationPct != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_MarginUtilizationPct, Value = ((decimal)result.MarginUtilizationPct).ToString("N"), Tooltip = Resources.CtlAccountBalance_MarginUtilizationPctpt });
                }

                if (result.NetEquityForMargin != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_NetEquityForMargin, Value = ((decimal)result.NetEquityForMargin).ToString("N"), Tooltip = Resources.CtlAccountBalance_NetEquityForMarginpt });
                }

                if (result.NetPositionsCount != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_NetPositionsCount, Value = ((long)result.NetPositionsCount).ToString(), Tooltip = Resources.CtlAccountBalance_NetPositionsCountpt });
                }

                if (result.NonMarginPositionsValue != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_NonMarginPositionsValue, Value = ((decimal)result.NonMarginPositionsValue).ToString("N"), Tooltip = Resources.CtlAccountBalance_NonMarginPositionsValuept });
                }

                if (result.OpenIpoOrdersCount != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_OpenIpoOrdersCount, Value = ((long)result.OpenIpoOrdersCount).ToString(), Tooltip = Resources.CtlAccountBalance_OpenIpoOrdersCountpt });
                }

                if (result.OpenPositionsCount != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_OpenPositionsCount, Value = ((long)result.OpenPositionsCount).ToString(), Tooltip = Resources.CtlAccountBalance_OpenPositionsCountpt });
                }

                if (result.OptionPremiumsMarketValue != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_OptionPremiumsMarketValue, Value = ((decimal)result.OptionPremiumsMarketValue).ToString("N"), Tooltip = Resources.CtlAccountBalance_OptionPremiumsMarketValuept });
                }

                if (result.OrdersCount != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_OrdersCount, Value = ((long) result.OrdersCount).ToString(), Tooltip = Resources.CtlAccountBalance_OrdersCountpt });
                }

                if (result.OtherCollateral != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_OtherCollateral, Value = ((decimal)result.OtherCollateral).ToString("N"), Tooltip = Resources.CtlAccountBalance_OtherCollateralpt });
                }

                if (result.SettlementLine != null)
                {
                    lst.Add(new AccountDetailRow { SubSet = new IntTable(result.SettlementLine, Resources.CtlAccountBalance_SettlementLinept), Key = Resources.CtlAccountBalance_SettlementLine});
                }

                if (result.SettlementValue != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_SettlementValue, Value = ((decimal)result.SettlementValue).ToString("N"), Tooltip = Resources.CtlAccountBalance_SettlementValuept });
                }

                if (result.SpendingPower != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_SpendingPower, Value = ((decimal)result.SpendingPower).ToString("N"), Tooltip = Resources.CtlAccountBalance_SpendingPowerpt });
                }

                if (result.TotalRiskLine != null)
                {
                    lst.Add(new AccountDetailRow { SubSet = new IntTable(result.TotalRiskLine, Resources.CtlAccountBalance_TotalRiskLinept), Key = Resources.CtlAccountBalance_TotalRiskLine});
                }

                if (result.TotalValue != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_TotalValue, Value = ((decimal)result.TotalValue).ToString("N"), Tooltip = Resources.CtlAccountBalance_TotalValuept });
                }

                if (result.TradingLine != null)
                {
                    lst.Add(new AccountDetailRow { SubSet = new IntTable(result.TradingLine, Resources.CtlAccountBalance_TradingLinept), Key = Resources.CtlAccountBalance_TradingLine });

                }

                if (result.TransactionsNotBooked != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_TransactionsNotBooked, Value = ((decimal)result.TransactionsNotBooked).ToString("N"), Tooltip = Resources.CtlAccountBalance_TransactionsNotBookedpt });
                }

                if (result.TransactionsNotBookedDetail != null)
                {
                    // The detail object is handed whole to NotBookedDetailPanel, with the generic
                    // Detail resource string as its second argument.
                    lst.Add(new AccountDetailRow { SubSet = new NotBookedDetailPanel(result.TransactionsNotBookedDetail, Resources.Resource_Detail), Key = Resources.CtlAccountBalance_TransactionsNotBookedDetail });
                }

                if (result.TriggerOrdersCount != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_TriggerOrdersCount, Value = ((long)result.TriggerOrdersCount).ToString(), Tooltip = Resources.CtlAccountBalance_TriggerOrdersCountpt });
                }

                if (result.UnrealizedMarginClosedProfitLoss != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_UnrealizedMarginClosedProfitLoss, Value = ((decimal)result.UnrealizedMarginClosedProfitLoss).ToString("N"), Tooltip = Resources.CtlAccountBalance_UnrealizedMarginClosedProfitLosspt });
                }

                if (result.UnrealizedMarginOpenProfitLoss != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_UnrealizedMarginOpenProfitLoss, Value = ((decimal)result.UnrealizedMarginOpenProfitLoss).ToString("N"), Tooltip = Resources.CtlAccountBalance_UnrealizedMarginOpenProfitLosspt });
                }

                if (result.UnrealizedMarginProfitLoss != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_UnrealizedMarginProfitLoss, Value = ((decimal)result.UnrealizedMarginProfitLoss).ToString("N"), Tooltip = Resources.CtlAccountBalance_UnrealizedMarginProfitLosspt });
                }

                if (result.UnrealizedPositionsValue != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_UnrealizedPositionsValue, Value = ((decimal)result.UnrealizedPositionsValue).ToString("N"), Tooltip = Resources.CtlAccountBalance_UnrealizedPositionsValuept });
                }

                if (result.VariationMargin != null)
                {
                    // This row and the next two are formatted with the invariant culture. For
                    // example, 1234.5 is always shown as 1,234.50, while the rows above follow the
                    // user's culture and would read 1.234,50 under de-DE.
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_VariationMargin, Value = ((decimal)result.VariationMargin).ToString("N", CultureInfo.InvariantCulture), Tooltip = Resources.CtlAccountBalance_VariationMarginpt });
                }

                if (result.VariationMarginCashBalance != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_VariationMarginCashBalance, Value = ((decimal)result.VariationMarginCashBalance).ToString("N", CultureInfo.InvariantCulture), Tooltip = Resources.CtlAccountBalance_VariationMarginCashBalancept });
                }

                if (result.VariationMarginThreshold != null)
                {
                    lst.Add(new AccountDetailRow { Key = Resources.CtlAccountBalance_VariationMarginThreshold, Value = ((decimal)result.VariationMarginThreshold).ToString("N", CultureInfo.InvariantCulture), Tooltip = Resources.CtlAccountBalance_VariationMarginThresholdpt });
                }

                // Hands the complete list to the static FillGrid together with the grid's primary
                // panel. This call is what actually populates the grid.
                AccountDetailRow.FillGrid(lst, dgAccountBalance.PrimaryGrid);
            }
            catch (Exception ex)
            {
                // Any exception raised while building rows or filling the grid is logged here and
                // not rethrown, so the grid is left as it was.
                Logger.DFSaxo.Error(ex);
            }
        }

        /// <summary>
        /// Shows tooltips only for rows whose Tag is an AccountDetailRow, and suppresses them for
        /// every other row.
        /// </summary>
        private void DgAccountBalanceOnGetCellToolTip(object sender, GridGetCellToolTipEventArgs e)
        {
            if (e == null) return;
            // Cancelled by default, so rows without such a Tag, or hovers with no cell, show no
            // tooltip.
            e.Cancel = true;
            if (e.GridCell?.GridRow?.Tag is AccountDetailRow dic)
            {
                // Rows built with a SubSet leave Tooltip unset, so this assigns whatever value the
                // row holds.
                e.ToolTip = dic.Tooltip;
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Disposes the container only on an explicit Dispose, not when called from a finalizer.
        /// The base class then disposes the child controls and the handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}

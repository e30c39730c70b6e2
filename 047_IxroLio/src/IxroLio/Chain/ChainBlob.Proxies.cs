// Proxy members the chain controls (ctlChain, ctlComparison, OptionChainGridControl,
// WhatIfPlannerPanel, ctlQuickComparison) call and no file holds. Each does what its name, its arguments and the
// call site say; the trailing key arguments are obfuscation (a key-switched one names the keys its sites pin).
// The designer setters follow the order of the same grid set-up written plainly elsewhere in the tree
// (002 ctlPortfolio.InitializeComponent: ColumnHeader.RowHeight 40, DefaultRowHeight 24, RowHeaderIndexOffset 1, RowHeaderWidth 40,
// ShowRowDirtyMarker false, VirtualRowHeight 24).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace IxroLio.Chain.Controls
{
    public partial class WhatIfSettings
    {
        internal static double GetTheoreticalPrice<T0>(T0 quotation, char key, int salt) where T0 : beeTheoreticals.TheoreticalQuotation
        {
            return quotation.Price;
        }

        internal static double GetQuoteVolatility<T0>(T0 quotation, char key, int salt) where T0 : beeTheoreticals.TheoreticalQuotation
        {
            return quotation.ImplVolatility;
        }

        internal static bool CanEdit(calneVo.UserPermissions permission)
        {
            return calneVo.UserInfo.HasPermission(permission);
        }

        // what-if quantities are whole contracts when the symbol gives no block size
        internal static double RoundQuantity(double quantity)
        {
            return Math.Round(quantity);
        }

        internal static void SetReferenceBid<T0>(T0 security, double bid, char key, int salt) where T0 : galdaLio.Security
        {
            security.Bid = bid;
        }

        // the strategies grid's row header width (set after ReadOnly, as the designers set RowHeaderWidth)
        internal static void SetGridPanelValue(GridPanel panel, int value, int key, int salt)
        {
            panel.RowHeaderWidth = value;
        }

        internal static void SetExpressionColor<T0>(T0 colors, Color color, int key, int salt) where T0 : ExpressionColors
        {
            colors.SysFunction = color;
        }

        internal static void SetColumnHeaderHeight<T0>(T0 header, int height, int key, int salt) where T0 : GridColumnHeader
        {
            header.RowHeight = height;
        }

        internal static void SetPanelWidth<T0>(T0 panel, int width, int key, int salt) where T0 : GridPanel
        {
            panel.RowHeaderWidth = width;
        }

        internal static void SetPanelFlag<T0>(T0 panel, bool value, char key, int salt) where T0 : GridPanel
        {
            panel.ShowRowDirtyMarker = value;
        }

        // These bodies are not pinned by any caller: the static constructor's and the reset timer's calls.
        internal static void Initialize()
        {
        }

        internal static void Reset(int key, int salt)
        {
        }
    }

    public partial class ctlQuickComparison
    {
        // The designers' SuspendLayout (its ResumeLayout is RefreshGridLayout).
        internal static void SuspendAndInvalidate<T0>(T0 control, char key, int salt) where T0 : Control
        {
            control.SuspendLayout();
        }

        internal static void SuspendAndInvalidate(Control control)
        {
            control.SuspendLayout();
        }

        internal static void AutoSizeControl(IxroLio.UI.AbstractPartControl part, int key, int salt)
        {
            part.ImmediateAutoSize();
        }

        internal static void SetContainerActive<T0>(T0 row, bool active, int key, int salt) where T0 : GridContainer
        {
            (row as GridRow)?.SetActive(active);
        }
    }

    public partial class CtlSimpleChain
    {
        internal static void ApplyLabelMarkup(DevComponents.DotNetBar.LabelX label, bool enable, int key, int salt)
        {
            label.EnableMarkup = enable;
        }
    }

    internal static partial class ChainHelpers
    {
        internal static void SetCurrentStrategyIndex<T0>(T0 payoff, int index, int key, int salt) where T0 : IxroLio.Payoff.Controls.ctlComparisonPayoff
        {
            payoff.CurrentStrategyIndex = index;
        }

        internal static void SetControlLayout(Control control, int width)
        {
            control.Width = width;
        }

        // The moneyness modes that take their forward from the put/call parity calculator.
        internal static bool UsesParityCalculator(this StrategyMoneynessMode mode)
        {
            return mode == StrategyMoneynessMode.PUT_CALL_PARITY || mode == StrategyMoneynessMode.THEORETICAL_DIVIDENDS;
        }

        // This body is not pinned by any caller: false sends the comparison's copy down its own path
        // (its download stopped, a chain built from the main strategy's).
        internal static bool CopyUnderlyingData(Underlying target, Underlying source, bool copyQuotes, bool copyChain, char key, int salt)
        {
            return false;
        }
    }
}

namespace IxroLio.Chain.Forms
{
    using IxroLio.Chain.Controls;

    internal sealed partial class frmQuickComparison
    {
        internal static void SetCellTextColor<T0>(T0 cell, Color color, int key, int salt) where T0 : GridCell
        {
            cell.CellStyles.Default.TextColor = color;
        }

        internal static int GetChainCount<T0>(T0 chain, int key, int salt) where T0 : DataFeed.OptionChain
        {
            return chain.OptionsCount;
        }

        internal static double RoundToBlockSize(double quantity, double blockSize)
        {
            return Math.Round(quantity / blockSize) * blockSize;
        }

        internal static int GetSizeExtent(ref Size size)
        {
            return size.Width;
        }

        internal static void RefreshGridLayout(Control control)
        {
            control.ResumeLayout();
        }

        internal static void SetPanelIndexOffset<T0>(T0 panel, int offset, int key, char salt) where T0 : GridPanel
        {
            panel.RowHeaderIndexOffset = offset;
        }

        internal static void SetPanelRowHeight<T0>(T0 panel, int height, int key, int salt) where T0 : GridPanel
        {
            panel.VirtualRowHeight = height;
        }

        // These bodies are not pinned by any caller.
        internal static bool MakeQuickComparison(Underlying underlying, string tradingClass, DateTime expiry, ref double ce, ref double cf, ref bool cg)
        {
            return false;
        }

        internal static double GetVolatilityOffset<T0>(T0 option, char key, char salt) where T0 : Option
        {
            return 0.0;
        }

        // ctlComparison.StrategyClearing hands it the option's P&L price value, which has no setter on Security.
        internal static void SetSecurityValue<T0>(T0 security, double value, int key, int salt) where T0 : galdaLio.Security
        {
        }
    }

    public partial class FrmExtendedChain
    {
        internal static bool GetGridExpandedVisible<T0>(T0 row, int key, char salt) where T0 : GridContainer
        {
            return row.Rows.Count > 0;
        }

        internal static void ClearExpiryDate<T0>(T0 payoff, int strategyIndex, int key, int salt) where T0 : IxroLio.Payoff.Controls.ctlComparisonPayoff
        {
            payoff.ClearExpiryDateForStrategy(strategyIndex);
        }
    }
}

namespace IxroLio.Chain.Resources
{
    using galdaLio.Strategies;

    internal sealed partial class ctlChain
    {
        internal static bool UsesParityCalculator(StrategyMoneynessMode mode, int key, char salt)
        {
            return IxroLio.Chain.Controls.ChainHelpers.UsesParityCalculator(mode);
        }
    }

    internal sealed partial class ctlComparison
    {
        // key ^ salt: 39 takes the handler off the strategy, 40 puts it on (ctlChain.Properties's two sites).
        internal static void UpdateOptionSetPricesHandler(StrategyContext strategy, StrategyContext.OnOptionSetPricesDelegate handler, int key, char salt)
        {
            switch (key ^ salt)
            {
                case 39: strategy.OnOptionSetPrices -= handler; break;
                case 40: strategy.OnOptionSetPrices += handler; break;
            }
        }

        internal static void ResetPayoffZoom<T0>(T0 payoff, char key, char salt) where T0 : IxroLio.Payoff.Controls.ctlComparisonPayoff
        {
            payoff.ResetXZoom();
        }

        internal static void PrintPayoffChart<T0>(T0 payoff, int key, char salt) where T0 : IxroLio.Payoff.Controls.ctlComparisonPayoff
        {
            payoff.PrintPayoff();
        }
    }

    internal sealed partial class FrmMissingUnderlyingPrice
    {
        internal static void SetAutoSizeRequired<T0>(T0 part, bool value, int key, int salt) where T0 : IxroLio.UI.AbstractPartControl
        {
            part.AutoSizeRequired = value;
        }
    }
}

namespace OptionChainGrid
{
    public partial class WhatIfPlannerForm
    {
        internal static double GetParityDifference(galdaLio.Options.PutCallParity.PutCallParityResults results, int key, int salt)
        {
            return results.LastToParityDifference;
        }

        // A control whose handle lives on another thread takes its work through Invoke.
        internal static bool IsControlReady(Control control, int key, int salt)
        {
            return control.InvokeRequired;
        }
    }

    internal sealed partial class PropertyGridCell
    {
        internal static void ResetAbortFlag<T0>(T0 underlying, char key, char salt) where T0 : Underlying
        {
            underlying.ClearAbortDownloadFlag();
        }

        // This body is not pinned by any caller.
        internal static void ZeroOption(Option option, bool value, char key, int salt)
        {
        }
    }
}

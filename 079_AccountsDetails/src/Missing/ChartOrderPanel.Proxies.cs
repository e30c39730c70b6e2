// Obfuscator proxies and resource strings the feed's chart order panel (DataImport/ChartOrderPanel.cs) calls,
// written from its calls in the classes the calls name, each doing what its name, arguments and the same-shaped
// proxies of 038's order entry panel show; where a proxy selects by its keys, the selector is (keyA XOR keyB)
// minus the base, as in the built proxies; the types named only as decoder keys (typeof arguments of a decoder
// whose table is not in the source) carry nothing but their names; other trailing char/int arguments are obfuscation and are ignored.
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using DevComponents.Editors;
using XRemoting.Data;

namespace DataImport
{
    internal sealed partial class AccountTabsControl
    {
        internal sealed class FormLaunchContext { }

        /// <summary>
        /// (keyA XOR keyB) 117 creates the control (its handle exists before the caller goes on); every other key pair
        /// suspends its layout, as the designer does.
        /// </summary>
        internal static void PrepareControl<T0>(T0 control, int keyA, int keyB) where T0 : Control
        {
            if ((keyA ^ keyB) - 117 == 0)
            {
                control.CreateControl();
            }
            else
            {
                control.SuspendLayout();
            }
        }

        /// <summary>
        /// (keyA XOR keyB) 115 suspends the layout (designer code); every other key pair lays the control out again
        /// (a panel just shown, or its controls moved).
        /// </summary>
        internal static void ToggleControlVisibility<T0>(T0 control, int keyA, int keyB) where T0 : Control
        {
            if ((keyA ^ keyB) - 115 == 0)
            {
                control.SuspendLayout();
            }
            else
            {
                control.PerformLayout();
            }
        }

        internal static int ColorLuminance(Color color, int keyA, int keyB)
        {
            return color.Luminance();
        }

        internal static string GetCustomerCode(DerivateAccount account, int keyA, int keyB)
        {
            return account.CustomerCode;
        }

        internal static string GetDerivateAccountId(DerivateAccount account, int keyA, int keyB)
        {
            return account.IdDerivateAccount;
        }

        internal static string GetCashAccountAlias(CashAccount account, int keyA, int keyB)
        {
            return account.Alias;
        }
    }

    internal sealed partial class SymbolGridControl
    {
        internal sealed partial class FilterContext { }
    }

    internal static partial class ControlFinder
    {
        internal static Color GetTextColor(int keyA, int keyB)
        {
            return Color.Black;
        }

        internal static void RefreshInput<T0>(T0 input, int keyA, int keyB) where T0 : IntegerInput
        {
            input.Refresh();
        }
    }

    internal sealed partial class StrategyOrderEditor
    {
        internal static DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters GetMetroColorParameters(int keyA, int keyB)
        {
            return DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
        }

        // Whether the trader ticked "don't show again" in the last task dialog.
        internal static bool GetDontShowAgain(int keyA, int keyB)
        {
            return beeUI.beeDialogs.DontShowAgain;
        }
    }

    internal sealed partial class SymbolDetailsPanel
    {
        internal static string GetBondAccountId(BondAccount account, int keyA, int keyB)
        {
            return account.Id;
        }
    }

    internal sealed partial class ProgressForm
    {
        internal sealed class UpdateInvoker { }

        internal static string GetAccountAlias(BondAccount account, int keyA, int keyB)
        {
            return account.Alias;
        }
    }
}

namespace AccountsDetails
{
    internal sealed partial class FileImporter
    {
        internal sealed class CallbackHolder { }
        internal sealed class PriceRecord { }
    }

    static partial class SymbolCache
    {
        internal sealed class SymbolRecord { }
    }

    internal sealed partial class SymbolSelectionForm
    {
        internal sealed class CategoryFilterContext { }

        /// <summary>
        /// The order panel's colours: (keyA XOR keyB) minus 82: 0 Transparent (its layout panels), 1 Coral (the sell
        /// button's hover, as 038's order entry panel); anything else the empty colour.
        /// </summary>
        internal static Color GetColor(int keyA, int keyB)
        {
            switch ((keyA ^ keyB) - 82)
            {
                case 0:
                    return Color.Transparent;
                case 1:
                    return Color.Coral;
                default:
                    return default(Color);
            }
        }

        internal static string GetCashAccountId(CashAccount account, int keyA, int keyB)
        {
            return account.IdCashAccount;
        }

        // Shows or hides the control (the order panel's side panels).
        internal static void ApplyControlFlags<T0>(T0 control, bool value, int keyA, int keyB) where T0 : Control
        {
            control.Visible = value;
        }
    }

    internal sealed partial class NamedEntry
    {
        internal static string GetCustomizedAlias(Dossier dossier, int keyA, int keyB)
        {
            return dossier.CustomizedAliasDossier;
        }
    }
}

namespace OblaRel
{
    public partial class OblaRel
    {
        internal sealed class CurrencyLabelKey { }
        internal sealed class DisplayTextKey { }
        internal sealed class DossierTextKey { }
    }

    public partial class ctlBookSettings
    {
        internal static bool IsBracketWarningHidden(int keyA, int keyB)
        {
            return beeSettings.Zenvirel.DontShowBracketWarning;
        }
    }
}

namespace OblaRel.Resources
{
    internal sealed partial class Zenvirel
    {
        /// <summary>
        /// The order button colours (the same as 038's order entry panel): (keyA XOR keyB) minus 118: 0 White,
        /// 3 Green, 4 PaleGreen; anything else the empty colour.
        /// </summary>
        internal static Color GetThemeColor(int keyA, int keyB)
        {
            switch ((keyA ^ keyB) - 118)
            {
                case 0:
                    return Color.White;
                case 3:
                    return Color.Green;
                case 4:
                    return Color.PaleGreen;
                default:
                    return default(Color);
            }
        }

        internal static string GetDossierId(Dossier dossier, int keyA, int keyB)
        {
            return dossier.IdDossier;
        }

        // The chart order panel's strings, read under their names; the .resx is not in the source.
        internal static string BracketModeTraditional() => ResourceManager.GetString(nameof(BracketModeTraditional), resourceCulture);
        internal static string BracketModeOco() => ResourceManager.GetString(nameof(BracketModeOco), resourceCulture);
        internal static string BuyButtonText() => ResourceManager.GetString(nameof(BuyButtonText), resourceCulture);
        internal static string SellButtonText() => ResourceManager.GetString(nameof(SellButtonText), resourceCulture);
        internal static string BracketWarningTitle() => ResourceManager.GetString(nameof(BracketWarningTitle), resourceCulture);
        internal static string BracketWarningText() => ResourceManager.GetString(nameof(BracketWarningText), resourceCulture);
        internal static string BracketWarningConfirm() => ResourceManager.GetString(nameof(BracketWarningConfirm), resourceCulture);
        internal static string BracketWarningCancel() => ResourceManager.GetString(nameof(BracketWarningCancel), resourceCulture);
        internal static string BracketErrorTitle() => ResourceManager.GetString(nameof(BracketErrorTitle), resourceCulture);
        internal static string BracketErrorText() => ResourceManager.GetString(nameof(BracketErrorText), resourceCulture);
        internal static string StopLossAmountLabel() => ResourceManager.GetString(nameof(StopLossAmountLabel), resourceCulture);
        internal static string TakeProfitAmountLabel() => ResourceManager.GetString(nameof(TakeProfitAmountLabel), resourceCulture);
        internal static string StopLossPriceLabel() => ResourceManager.GetString(nameof(StopLossPriceLabel), resourceCulture);
        internal static string TakeProfitPriceLabel() => ResourceManager.GetString(nameof(TakeProfitPriceLabel), resourceCulture);

        // The OCO pair's error title and text (OcoOrderPair.cs), under the names the obfuscator gave them.
        internal static string ႤႣႠ() => ResourceManager.GetString(nameof(ႤႣႠ), resourceCulture);
        internal static string ႼႼ() => ResourceManager.GetString(nameof(ႼႼ), resourceCulture);
    }
}

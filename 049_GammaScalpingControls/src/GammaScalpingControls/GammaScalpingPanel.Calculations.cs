/*
 * Static one-line forwarders that each read or set one property, or make one call, on
 * DevComponents grid, editor and panel controls, WinForms list and layout controls, a resource
 * manager, and galdaLio trade and strategy settings objects. No method keeps state, so they can be
 * called in any order. Each getter returns the member's value as is, and each setter writes the
 * given value.
 */
namespace GammaScalpingControls
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Windows.Forms;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.Editors;

    internal sealed partial class GammaScalpingPanel : IxroLio.UI.AbstractPartControl
    {
        internal sealed partial class Calculations
        {
            /// <summary>
            /// Returns whatever form beeUI.beeDialogs.ShowTaskMessage gives back; title, message,
            /// flag and owner are passed on unchanged.
            /// </summary>
            internal static Form ShowTaskDialog(string title, string message, bool flag, IWin32Window owner)
            {
                return beeUI.beeDialogs.ShowTaskMessage(title, message, flag, owner);
            }

            internal static GridPanel GetPrimaryGridPanel(SuperGridControl grid)
            {
                return grid.PrimaryGrid;
            }

            internal static GridColumnCollection GetGridColumns(GridPanel panel)
            {
                return panel.Columns;
            }

            internal static GridColumn GetGridColumn(beeUI.GenericColumnTag tag)
            {
                // Because of the `as` cast, a column object that is not a GridColumn yields null
                // instead of throwing, so callers must check the result for null.
                return (object)tag.GetColum() as GridColumn;
            }

            internal static object GetCellValue(GridCell cell)
            {
                return cell.Value;
            }

            internal static TableLayoutControlCollection GetTableControls(TableLayoutPanel panel)
            {
                return panel.Controls;
            }

            /// <summary>
            /// One bool picks which property receives the value. When setShowUpDown is true, only
            /// ShowUpDown is set; otherwise only AllowEmptyState is set. For example, (input, true,
            /// false) sets AllowEmptyState to true and leaves ShowUpDown as it was.
            /// </summary>
            internal static void ApplyNumericInputOptions(NumericInputBase input, bool value, bool setShowUpDown)
            {
                if (setShowUpDown)
                {
                    input.ShowUpDown = value;
                }
                else
                {
                    input.AllowEmptyState = value;
                }
            }

            internal static ElementStyle GetBackgroundStyle(VisualControlBase control)
            {
                return control.BackgroundStyle;
            }

            internal static InputButtonSettings GetButtonSettings(NumericInputBase input)
            {
                return input.ButtonFreeText;
            }

            internal static void SetInputAlignment(VisualControlBase control, DevComponents.Editors.eHorizontalAlignment alignment)
            {
                control.InputHorizontalAlignment = alignment;
            }

            internal static void SetDisplayMember(ListControl list, string displayMember)
            {
                list.DisplayMember = displayMember;
            }

            internal static void SetSysFunctionColor(ExpressionColors colors, Color color)
            {
                colors.SysFunction = color;
            }

            /// <summary>
            /// The flag picks the quantity: true returns FinalPortfolioQuantity and false returns
            /// Quantity.
            /// </summary>
            internal static double GetSuggestedQuantity(galdaLio.OnGammaScalpingSuggestedTradeEventArgs trade, bool finalPortfolio)
            {
                return finalPortfolio ? trade.FinalPortfolioQuantity : trade.Quantity;
            }

            internal static DataFeed.SymbolSelection GetSymbolSelection(galdaLio.OnGammaScalpingSuggestedTradeEventArgs trade)
            {
                return trade.Symbol;
            }

            internal static void SetColorSchemeStyle(PanelEx panel, DevComponents.DotNetBar.eDotNetBarStyle style)
            {
                panel.ColorSchemeStyle = style;
            }

            /// <summary>
            /// ResourceManager.GetString returns null when no resource has this name, and a null
            /// culture means the current UI culture is used.
            /// </summary>
            internal static string GetLocalizedString(ResourceManager resources, string name, CultureInfo culture)
            {
                return resources.GetString(name, culture);
            }

            internal static void SetMoneynessMode(galdaLio.Strategies.StrategySettings settings, galdaLio.Strategies.StrategyMoneynessMode mode)
            {
                settings.MoneynessMode = mode;
            }
        }
    }
}

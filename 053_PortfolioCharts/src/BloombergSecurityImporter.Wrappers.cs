/*
 * Small static helpers each set or read one member on a constrained control, event-args or model
 * type, so callers can reach those members through a method call. Most forward straight to that
 * member. ApplyVisibility instead uses its two extra arguments to choose which property it sets.
 * Three nested holder classes only store references: a currency-name predicate for dictionary
 * lookups, a bundle of timers, flags and tab panels, and a colour-options panel's widgets.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using calneVo;
using galdaLio;
using SymbolManagerConnector;
using galdaLio.Strategies;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class BloombergSecurityImporter : SecurityPricer
    {
        internal static void ApplyColumnSpan<T0, T1>(T0 panel, T1 control, int span, int key, short salt) where T0 : TableLayoutPanel where T1 : Control
        {
            panel.SetColumnSpan(control, span);
        }

        internal static void ApplyZoom<T0>(T0 projection, float zoom, short key, char salt) where T0 : Nevron.GraphicsCore.NProjection
        {
            projection.Zoom = zoom;
        }

        internal static SuperTabMenuBox FindMenuBox<T0>(T0 box, int key, short salt) where T0 : SuperTabControlBox
        {
            return box.MenuBox;
        }

        internal static void ApplyVisibility<T0>(T0 item, bool value, short key, int salt) where T0 : BaseItem
        {
            // The two extra arguments pick the target: their XOR minus 19 gives 0 to set
            // GlobalItem and 1 to set Visible, and any other result leaves the item unchanged. For
            // example, key 20 and salt 0 give 1, so Visible is set; key 16 and salt 2 give 18
            // minus 19, which is -1, so nothing is set.
            int selector = (key ^ salt) - 19;
            if (selector == 0)
                item.GlobalItem = value;
            else if (selector == 1)
                item.Visible = value;
        }

        internal static void ApplyCancel<T0>(T0 args, bool cancel, short key, int salt) where T0 : CancelEventArgs
        {
            args.Cancel = cancel;
        }

        internal static DataFeed.OptionSeries FindOptionSeries<T0>(T0 option, int key, short salt) where T0 : galdaLio.Options.Option
        {
            return option.Series;
        }

        internal static void ApplySettingsMenuVisible<T0>(T0 control, bool visible, int key, char salt) where T0 : IxroLio.Payoff.Controls.ctlXHistoryRiskReward
        {
            control.SettingsMenuVisible = visible;
        }

        internal static GridColumn FindGridColumn<T0>(T0 args, char key, short salt) where T0 : GridColumnEventArgs
        {
            return args.GridColumn;
        }

        internal static VARConfidenceLevel FindVarConfidence<T0>(T0 portfolio, int key, int salt) where T0 : PortfolioData
        {
            return portfolio.ValueAtRiskConfidenceLevel;
        }

        internal static void ApplyShowUpDown<T0>(T0 input, bool show, char key, short salt) where T0 : NumericInputBase
        {
            input.ShowUpDown = show;
        }

        /// <summary>
        /// Holds the currency name to look for, so that Matches can act as a predicate over pairs
        /// of id and CurrencyDescription. CurrencyName must be set before Matches is called.
        /// </summary>
        internal sealed class CurrencyMatchFilter
        {
            public string CurrencyName;

            internal bool Matches(KeyValuePair<int, CurrencyDescription> pair)
            {
                // An entry with no description never matches, and returning here also keeps the
                // Name access below from throwing.
                if (pair.Value == null)
                    return false;
                // The name comparison itself is delegated to PortfolioTabsControl.AreStringsEqual.
                return PortfolioTabsControl.AreStringsEqual<string, string>(pair.Value.Name, CurrencyName, 464, 445);
            }
        }

        /// <summary>
        /// Keeps a threading timer, a Windows Forms timer, two ThreadSafeBool flags, data and
        /// strategy references and the related tabs and panels together, so they can be passed
        /// around as one object. The constructor assigns nothing, so every field is null until a
        /// caller fills it in.
        /// </summary>
        internal sealed class TimerState
        {
            internal System.Threading.Timer RefreshTimer;
            internal SeriesAccessor DataProvider;
            internal AxisAccess Pricer;
            internal StrategyContext Strategy;
            internal ThreadSafeBool IsRunning;
            internal ThreadSafeBool IsBusy;
            internal IContainer Components;
            internal GridPartControl PanelStateHolder;
            internal SuperTabControlPanel MainTabPanel;
            internal SuperTabItem MainTab;
            internal SuperTabControlPanel SummaryTabPanel;
            internal SuperTabControlPanel ChartTabPanel;
            internal SuperTabItem ChartTab;
            internal PanelEx HeaderPanel;
            internal PanelEx FooterPanel;
            internal PanelEx LeftPanel;
            internal PanelEx RightPanel;
            internal SuperTabItem SummaryTab;
            internal System.Windows.Forms.Timer UiTimer;
            internal SuperTabItem HelpTab;

            internal TimerState()
            {
            }
        }

        /// <summary>
        /// Groups the labels, colour pickers, width input and container of one colour-options
        /// panel. Like TimerState, it starts with every field null and carries no logic of its own.
        /// </summary>
        internal sealed class ColorOptionsGroup
        {
            internal IContainer Components;
            internal Label TitleLabel;
            internal Label ValueLabel;
            internal Label HintLabel;
            internal Label CaptionLabel;
            internal PanelEx ColorPanel;
            internal ColorPickerButton ForeColorButton;
            internal ColorPickerButton BackColorButton;
            internal ColorPickerButton BorderColorButton;
            internal ColorPickerButton HighlightColorButton;
            internal ColorPickerButton ShadowColorButton;
            internal IntegerInput WidthInput;

            internal ColorOptionsGroup()
            {
            }
        }
    }
}

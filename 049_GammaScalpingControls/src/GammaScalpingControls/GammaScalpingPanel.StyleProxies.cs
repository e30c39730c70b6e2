/*
 * Static generic helpers that each forward one property assignment, property read or method call
 * to the object passed as the first argument. Callers use them to set control styles and
 * shortcuts, read grid, chart and control values, fetch strategy and trade text, and format
 * strings. The helpers keep no state and do not call one another, so they can be used in any
 * order. The nested holder class collects references to labels, buttons, a combo box, a grid, a
 * timer and an async result in one object of plain fields.
 */
namespace GammaScalpingControls
{
    internal sealed partial class GammaScalpingPanel : IxroLio.UI.AbstractPartControl
    {
        internal sealed partial class AssemblyResolver
        {
            /// <summary>
            /// Passes the control and the settings flags unchanged to the style manager's
            /// SetEnableAmbientSettings; any effect on the control comes from the manager.
            /// </summary>
            internal static void ApplyAmbientSettings<T0, T1>(T0 styleManager, T1 control, DevComponents.DotNetBar.eAmbientSettings settings, char key, short salt)
                where T0 : DevComponents.DotNetBar.StyleManagerAmbient
                where T1 : System.Windows.Forms.Control
            {
                styleManager.SetEnableAmbientSettings(control, settings);
            }

            internal static void SetButtonShortcut<T0>(T0 button, DevComponents.DotNetBar.eShortcut shortcut, int key, int salt)
                where T0 : DevComponents.Editors.InputButtonSettings
            {
                button.Shortcut = shortcut;
            }

            internal static void SetPopupStyle<T0>(T0 popup, DevComponents.DotNetBar.eDotNetBarStyle style, char key, int salt)
                where T0 : DevComponents.DotNetBar.PopupItemControl
            {
                popup.Style = style;
            }

            internal static void SetComboDropDownStyle<T0>(T0 comboBox, System.Windows.Forms.ComboBoxStyle style, char key, char salt)
                where T0 : System.Windows.Forms.ComboBox
            {
                comboBox.DropDownStyle = style;
            }

            /// <summary>
            /// Hands back whatever object the grid's FilterExprColors property returns, so callers
            /// can read or adjust the filter expression colours through it.
            /// </summary>
            internal static DevComponents.DotNetBar.SuperGrid.ExpressionColors GetFilterExpressionColors<T0>(T0 grid, int key, int salt)
                where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
            {
                return grid.FilterExprColors;
            }

            internal static string GetTradeDescription<T0>(T0 args, short key, int salt)
                where T0 : galdaLio.OnGammaScalpingSuggestedTradeEventArgs
            {
                return args.TradeDescription;
            }

            /// <summary>
            /// Calls GetSuggestedName on the strategy each time, so the text reflects the
            /// strategy's state at the moment of the call.
            /// </summary>
            internal static string GetSuggestedNameText<T0>(T0 strategy, short key, int salt)
                where T0 : galdaLio.Strategies.StrategyContext
            {
                return strategy.GetSuggestedName();
            }

            internal static string GetSymbolName<T0>(T0 selection, char key, short salt)
                where T0 : DataFeed.SymbolSelection
            {
                return selection.Name;
            }

            /// <summary>
            /// The format is typed only as a reference type, so the cast through object throws
            /// InvalidCastException unless it is a string. A null format makes string.Format throw
            /// ArgumentNullException. Arguments fill the placeholders in order arg0, arg1, arg2;
            /// for example "{0}-{1}-{2}" with 1, "a", 2 gives "1-a-2".
            /// </summary>
            internal static string FormatText<T0, T1, T2, T3>(T1 format, T2 arg0, T0 arg1, T3 arg2, char key, char salt)
                where T1 : class
            {
                return string.Format((string)(object)format, arg0, arg1, arg2);
            }

            internal static void SetLabelAutoEllipsis<T0>(T0 label, bool autoEllipsis, char key, char salt)
                where T0 : System.Windows.Forms.Label
            {
                label.AutoEllipsis = autoEllipsis;
            }

            /// <summary>
            /// Assigns through the part's Strategy property, so anything that setter does runs
            /// here.
            /// </summary>
            internal static void SetPartStrategy<T0, T1>(T0 part, T1 strategy, int key, int salt)
                where T0 : IxroLio.UI.AbstractPartControl
                where T1 : galdaLio.Strategies.StrategyContext
            {
                part.Strategy = strategy;
            }

            internal static bool HasCrosshairEnabled<T0>(T0 charts, char key, short salt)
                where T0 : IxroLio.Payoff.Controls.ctlChartsCompound
            {
                return charts.HasCrosshair;
            }

            /// <summary>
            /// Reads Height as the control currently reports it, which reflects any docking or
            /// layout that has already been applied.
            /// </summary>
            internal static int GetControlHeight<T0>(T0 control, int key, char salt)
                where T0 : System.Windows.Forms.Control
            {
                return control.Height;
            }

            /// <summary>
            /// Suspend and resume run back to back with nothing between them, so the net effect is
            /// whatever ResumeChain does right after a suspend.
            /// </summary>
            internal static void SuspendAndResumeChain<T0>(T0 chain, short key, char salt)
                where T0 : IxroLio.Chain.Controls.CtlSimpleChain
            {
                chain.SuspendChain();
                chain.ResumeChain();
            }

            /// <summary>
            /// Sets eleven colour properties to one colour, covering both the normal and the hot
            /// (hover) variants, so those states look the same. The primary BackColor is not
            /// touched and keeps its own value.
            /// </summary>
            internal static void ApplyExpandableSplitterColors<T0>(T0 splitter, System.Drawing.Color color, char key, char salt)
                where T0 : DevComponents.DotNetBar.ExpandableSplitter
            {
                splitter.BackColor2 = color;
                splitter.ExpandFillColor = color;
                splitter.ExpandLineColor = color;
                splitter.GripDarkColor = color;
                splitter.GripLightColor = color;
                splitter.HotBackColor = color;
                splitter.HotBackColor2 = color;
                splitter.HotExpandFillColor = color;
                splitter.HotExpandLineColor = color;
                splitter.HotGripDarkColor = color;
                splitter.HotGripLightColor = color;
            }

            /// <summary>
            /// Plain holder with no behaviour. Until assigned, the references stay null, Counter is
            /// 0 and AccentColor is the default Color, which is Color.Empty.
            /// </summary>
            internal sealed class ControlBundle
            {
                internal System.IAsyncResult PendingResult;
                internal System.Threading.Timer RefreshTimer;
                internal int Counter;
                internal System.Drawing.Color AccentColor;
                internal System.Windows.Forms.Label TitleLabel;
                internal System.Windows.Forms.Label SubtitleLabel;
                internal System.Windows.Forms.Label ValueLabel;
                internal System.Windows.Forms.Label StatusLabel;
                internal System.Windows.Forms.Label NoteLabel;
                internal System.Windows.Forms.Label DetailLabel;
                internal System.Windows.Forms.Label BidLabel;
                internal DevComponents.DotNetBar.Controls.ComboBoxEx SymbolComboBox;
                internal System.Windows.Forms.Label EntryLabel;
                internal System.Windows.Forms.Label ExitLabel;
                internal System.Windows.Forms.Label StrikeLabel;
                internal System.Windows.Forms.Label ExpiryLabel;
                internal System.Windows.Forms.Label PremiumLabel;
                internal System.Windows.Forms.Label DeltaLabel;
                internal System.Windows.Forms.Label GammaLabel;
                internal System.Windows.Forms.Label ThetaLabel;
                internal System.Windows.Forms.Label VegaLabel;
                internal DevComponents.DotNetBar.SuperGrid.SuperGridControl SuggestionGrid;
                internal System.Windows.Forms.Label ChainLabel;
                internal System.Windows.Forms.Label SpotLabel;
                internal System.Windows.Forms.Label VolumeLabel;
                internal DevComponents.DotNetBar.ButtonX ApplyButton;
                internal DevComponents.DotNetBar.ButtonX ResetButton;
                internal DevComponents.DotNetBar.ButtonX CloseButton;
                internal System.Windows.Forms.Label ErrorLabel;
                internal System.Windows.Forms.Label MessageLabel;

                internal ControlBundle()
                {
                }
            }
        }
    }
}

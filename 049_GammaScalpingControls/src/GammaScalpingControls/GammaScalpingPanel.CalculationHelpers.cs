/*
 * Supplies small static helpers for the gamma-scalping panel that each read or assign one property
 * of a type, underlying, chain, control or splitter through a generically constrained parameter.
 * It also groups the controls, colors and event arguments of a suggested-trade view and of a
 * strategy layout into two field-only classes, and names three table columns with display names.
 * The helpers keep no state, so they can be called in any order.
 */
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using IxroLio.Chain.Controls;
using IxroLio.Payoff.Controls;
using IxroLio.Strategy.UI;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace GammaScalpingControls
{
    internal sealed partial class GammaScalpingPanel : AbstractPartControl
    {
        internal sealed partial class Calculations
        {
            internal sealed partial class ControlHelpers
            {
                /// <summary>
                /// Returns the assembly that defines the given type; the constraint accepts Type or
                /// any subclass of it.
                /// </summary>
                internal static Assembly ResolveAssembly<T0>(T0 type, char tag1, char tag2) where T0 : Type
                {
                    return type.Assembly;
                }

                /// <summary>
                /// Reads IsDownloadingChain at the moment of the call, so a caller polling this
                /// sees the flag's current value rather than a cached one.
                /// </summary>
                internal static bool HasDownloadingChain<T0>(T0 underlying, char tag1, char tag2) where T0 : Underlying
                {
                    return underlying.IsDownloadingChain;
                }

                /// <summary>
                /// Passes the expiry selection straight to the chain's SingleExpiry setter with no
                /// null check of its own.
                /// </summary>
                internal static void SetSingleExpiry<T0, T1>(T1 chain, T0 expiry, int tag1, char tag2)
                    where T0 : OptionChainTradingClassExpirySelection
                    where T1 : CtlSimpleChain
                {
                    chain.SingleExpiry = expiry;
                }

                /// <summary>
                /// Location is the control's top-left corner in its parent's client coordinates, as
                /// Windows Forms defines it.
                /// </summary>
                internal static void SetLocation<T0>(T0 control, Point location, char tag1, int tag2) where T0 : Control
                {
                    control.Location = location;
                }

                /// <summary>
                /// TabStop decides whether the splitter can take focus with the Tab key.
                /// </summary>
                internal static void SetTabStop<T0>(T0 splitter, bool tabStop, short tag1, int tag2) where T0 : Splitter
                {
                    splitter.TabStop = tabStop;
                }

                /// <summary>
                /// Only holds references: the constructor assigns nothing, so each field starts
                /// null or Color.Empty until code elsewhere fills it.
                /// </summary>
                internal sealed class SuggestedTradeViewControls
                {
                    internal OnGammaScalpingSuggestedTradeEventArgs SuggestedTradeArgs;
                    internal Color ForeColor;
                    internal Color BackColor;
                    internal IContainer Components;
                    internal DevComponents.DotNetBar.PanelEx HeaderPanel;
                    internal beeTableLayoutPanel LayoutPanel;
                    internal System.Windows.Forms.Label TitleLabel;
                    internal System.Windows.Forms.Label StatusLabel;
                    internal System.Windows.Forms.Label ValueLabel;
                    internal ImageList IconList;

                    internal SuggestedTradeViewControls()
                    {
                    }
                }

                /// <summary>
                /// IsExpanded starts false and every reference field null until assigned.
                /// </summary>
                internal sealed class StrategyLayoutControls
                {
                    internal EventHandler SelectionChangedHandler;
                    internal bool IsExpanded;
                    internal IContainer Container;
                    internal CtlStrategyPropertiesHorizontal PropertiesView;
                    internal DevComponents.DotNetBar.ExpandableSplitter ExpandSplitter;
                    internal System.Windows.Forms.Panel ContentPanel;
                    internal DevComponents.DotNetBar.Controls.ComboBoxEx ChainSelector;
                    internal CtlStrategyDataCompound StrategyDataView;
                    internal ctlChartsCompound ChartsView;

                    internal StrategyLayoutControls()
                    {
                    }
                }
            }
        }

        private enum ColumnId : int
        {
            /// <summary>
            /// Each Display Name gives a column's header text; this one puts an HTML line break
            /// between its two words.
            /// </summary>
            [Display(Name = "Level<br/>Number")]
            LevelNumber,
            [Display(Name = "Call")]
            Call,
            [Display(Name = "Put")]
            Put
        }
    }
}

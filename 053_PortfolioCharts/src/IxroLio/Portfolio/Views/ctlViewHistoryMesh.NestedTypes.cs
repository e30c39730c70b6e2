/*
 * Nested helper types for a portfolio history view. One filters keyed strategy contexts, one
 * redraws a history data chart, one drops a history form from the owning control's list when that
 * form closes, and one holds references to the view's labels, color pickers and day input. A
 * generic helper sets whether a color dialog opens fully.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using galdaLio.Strategies;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using IxroLio.UI;
using IxroLio.UI.Controls;
using PortfolioCharts;
using IxroLio.Portfolio.Resources.Forms;
using IContainer = System.ComponentModel.IContainer;

namespace IxroLio.Portfolio.Views
{
    public partial class ctlViewHistoryMesh : AbstractPartControl
    {
        internal static void ConfigureColorDialog<T0>(T0 dialog, bool fullOpen, char key, int seed) where T0 : ColorDialog
        {
            dialog.FullOpen = fullOpen;
        }

        [Serializable]
        internal sealed class StrategyFilters
        {
            /// <summary>
            /// Shared instance; the two delegate fields below are null until something assigns
            /// them.
            /// </summary>
            public static readonly StrategyFilters Instance = new StrategyFilters();
            public static Func<KeyValuePair<string, StrategyContext>, bool> ActiveFilter;
            public static Func<KeyValuePair<string, StrategyContext>, bool> InactiveFilter;

            /// <summary>
            /// A null context fails; otherwise the entry passes only when HasStrategyAlerts returns
            /// false for these arguments.
            /// </summary>
            internal bool PassesFirstFilter(KeyValuePair<string, StrategyContext> entry)
            {
                if (entry.Value == null)
                    return false;
                return !PortfolioHistoryControl.HasStrategyAlerts<StrategyContext>(entry.Value, 105, '|');
            }

            /// <summary>
            /// Same rule as the first filter, checked with a different number and character
            /// argument.
            /// </summary>
            internal bool PassesSecondFilter(KeyValuePair<string, StrategyContext> entry)
            {
                if (entry.Value == null)
                    return false;
                return !PortfolioHistoryControl.HasStrategyAlerts<StrategyContext>(entry.Value, 120, 'm');
            }
        }

        private sealed class ChartRefresher
        {
            public CtlPortfolioHistoryDataChart Chart;

            /// <summary>
            /// Chart must be set before this runs, since it is the part passed to RedrawPart.
            /// </summary>
            internal void RefreshChart()
            {
                PortfolioDashboard.RedrawPart<AbstractPartControl>(Chart, 941, 927);
            }
        }

        internal sealed class ChartWindowHost
        {
            public ctlViewHistoryMesh Owner;
            public PortfolioHistoryForm Item;

            /// <summary>
            /// Owner and Item must be set before this handler is attached; the closing form is
            /// removed from the owner's list, and nothing happens if that list is null.
            /// </summary>
            internal void OnFormClosing(object sender, FormClosingEventArgs e)
            {
                if (Owner.historyEntries != null)
                    Owner.historyEntries.Remove(Item);
            }
        }

        internal sealed class ViewControls
        {
            internal IContainer components;
            internal Label HedgeLabel;
            internal Label PriceLabel;
            internal Label ValueLabel;
            internal Label NoteLabel;
            internal PanelEx ColorPanel;
            internal ColorPickerButton LongColorPicker;
            internal ColorPickerButton ShortColorPicker;
            internal ColorPickerButton NeutralColorPicker;
            internal ColorPickerButton BackColorPicker;
            internal IntegerInput DaysInput;

            internal ViewControls()
            {
            }
        }
    }
}

/*
 * Keeps ribbon buttons and a search box in step with the filter settings of a news reader or an
 * order manager. BacktestView.ApplyFilter2 first clears all five news filter buttons, then sets
 * the one that matches the reader's filter type and copies the reader's last search text.
 * ClearChecks does only the clearing step. AboutTab.ApplyOrderFilters reads one value from the
 * order manager for each button and pushes it to that button. Every button or box reference is
 * checked for null first, and a null one is skipped.
 */
using garraTra;
using brameDor;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using DataFeed;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed partial class BacktestView
        {
            /// <summary>
            /// A null reader returns at once and changes nothing. The five clearing calls run
            /// before the switch, so a button set for an earlier filter does not stay set beside
            /// the new one.
            /// </summary>
            public void ApplyFilter2(NewsReader newsReader)
            {
                if (newsReader == null)
                {
                    return;
                }

                if (ShowAllItem != null)
                {
                    RibbonStockScanner.ApplyButtonCheckState(ShowAllItem, false, 165, 'é');
                }
                if (ShowUnreadItem != null)
                {
                    RibbonStockScanner.ApplyButtonCheckState(ShowUnreadItem, false, 768, '͌');
                }
                if (ShowStarredItem != null)
                {
                    RibbonStockScanner.ApplyButtonCheckState(ShowStarredItem, false, 414, 'ǒ');
                }
                if (ShowRecentItem != null)
                {
                    RibbonStockScanner.ApplyButtonCheckState(ShowRecentItem, false, 433, 'ǽ');
                }
                if (ShowArchivedItem != null)
                {
                    RibbonStockScanner.ApplyButtonCheckState(ShowArchivedItem, false, 982, 'Κ');
                }

                // Unread and New both target ShowUnreadItem: Unread goes through
                // ApplyButtonCheckState and New sets Checked directly. No case targets
                // ShowStarredItem, so a filter type not listed here gives none of the five buttons
                // a true value.
                switch (brameDor.frmAbout.GetNewsFilterType(newsReader, 82, 3))
                {
                    case NewsReader.FilterType.Unread:
                        if (ShowUnreadItem != null)
                        {
                            RibbonStockScanner.ApplyButtonCheckState(ShowUnreadItem, true, 430, 'Ǣ');
                        }
                        break;
                    case NewsReader.FilterType.New:
                        if (ShowUnreadItem != null)
                        {
                            ShowUnreadItem.Checked = true;
                        }
                        break;
                    case NewsReader.FilterType.Recent:
                        if (ShowRecentItem != null)
                        {
                            RibbonStockScanner.ApplyButtonCheckState(ShowRecentItem, true, 441, 'ǵ');
                        }
                        break;
                    case NewsReader.FilterType.All:
                        if (ShowAllItem != null)
                        {
                            ShowAllItem.Checked = true;
                        }
                        break;
                    case NewsReader.FilterType.Archived:
                        if (ShowArchivedItem != null)
                        {
                            RibbonStockScanner.ApplyButtonCheckState(ShowArchivedItem, true, 937, 'ϥ');
                        }
                        break;
                }

                // This runs whether or not the switch matched a case, so the search box always
                // shows the reader's LastSearchText when the box exists.
                if (SearchBox != null)
                {
                    SearchBox.Text = newsReader.LastSearchText;
                }
            }

            /// <summary>
            /// Repeats the clearing steps at the start of ApplyFilter2 but leaves SearchBox alone.
            /// The first three buttons are cleared through ApplyButtonCheckState, while
            /// ShowRecentItem and ShowArchivedItem have Checked set to false directly.
            /// </summary>
            public void ClearChecks()
            {
                if (ShowAllItem != null)
                {
                    RibbonStockScanner.ApplyButtonCheckState(ShowAllItem, false, 300, 'Š');
                }
                if (ShowUnreadItem != null)
                {
                    RibbonStockScanner.ApplyButtonCheckState(ShowUnreadItem, false, 21, 'Y');
                }
                if (ShowStarredItem != null)
                {
                    RibbonStockScanner.ApplyButtonCheckState(ShowStarredItem, false, 276, 'Ř');
                }
                if (ShowRecentItem != null)
                {
                    ShowRecentItem.Checked = false;
                }
                if (ShowArchivedItem != null)
                {
                    ShowArchivedItem.Checked = false;
                }
            }
        }

        /// <summary>
        /// Holds one ribbon tab reference and has no behaviour of its own.
        /// </summary>
        internal sealed class ChartOptions2
        {
            public RibbonTabItem RibbonTab;
        }

        internal sealed class AboutTab
        {
            /// <summary>
            /// A null manager returns without touching any button. The mapping is as follows:
            /// CancelItem takes IsStatusFilterActive, ModifyItem takes GetEditableState,
            /// PendingItem takes GetStatusFilterFilled, and FilledItem takes
            /// GetStatusFilterCancelled. StatusRejectedItem and LegendItem copy
            /// StatusFilterRejected and LegendVisible directly. Each call is independent, so the
            /// order of the steps does not matter.
            /// </summary>
            public void ApplyOrderFilters(ctlBaseOrderManager orderManager)
            {
                if (orderManager == null)
                {
                    return;
                }

                if (CancelItem != null)
                {
                    RibbonStockScanner.ApplyButtonCheckState(CancelItem, CtlSettingsSpeech.IsStatusFilterActive(orderManager, 'ć', 383), 596, 'Ș');
                }
                if (ModifyItem != null)
                {
                    RibbonStockScanner.ApplyButtonCheckState(ModifyItem, RibbonOverSpreadWatchlist.GetEditableState(orderManager, 975, 'Ξ'), 204, '\u0080');
                }
                if (PendingItem != null)
                {
                    RibbonStockScanner.ApplyButtonCheckState(PendingItem, RibbonIcebergStrategyWhatIf.GetStatusFilterFilled(orderManager, 513, 574), 634, 'ȶ');
                }
                if (FilledItem != null)
                {
                    FilledItem.Checked = MainWindowWorkspace.GetStatusFilterCancelled(orderManager, 'Ĉ', 295);
                }
                if (StatusRejectedItem != null)
                {
                    StatusRejectedItem.Checked = orderManager.StatusFilterRejected;
                }
                if (LegendItem != null)
                {
                    LegendItem.Checked = orderManager.LegendVisible;
                }
            }

            public RibbonTabItem OrdersTab;

            /// <summary>
            /// RejectedItem and AcceptedItem are declared beside the filter buttons but
            /// ApplyOrderFilters never reads or sets them.
            /// </summary>
            public ButtonItem RejectedItem;

            public ButtonItem AcceptedItem;

            public ButtonItem CancelItem;

            public ButtonItem ModifyItem;

            public ButtonItem PendingItem;

            public ButtonItem FilledItem;

            public ButtonItem StatusRejectedItem;

            public ButtonItem LegendItem;
        }

        internal sealed partial class ChartGalleryControl
        {
            /// <summary>
            /// The class holds only references to one ribbon tab, one bar, its buttons and two
            /// numeric inputs. Nothing here sets or reads them.
            /// </summary>
            public RibbonTabItem ControlsTab;

            public RibbonBar ControlsBar;

            public ButtonItem ControlsItemA;

            public ButtonItem ControlsItemB;

            public ButtonItem ControlsItemC;

            public ButtonItem ControlsItemD;

            public ButtonItem ControlsItemE;

            public ButtonItem AlertsItem;

            public ButtonItem ControlsItemG;

            public ButtonItem ControlsItemH;

            public ButtonItem ControlsItemI;

            public ButtonItem ConfirmItem;

            public ButtonItem ControlsItemK;

            /// <summary>
            /// QuantityInput and PriceInput are beeUI.beeDoubleInput controls, unlike the
            /// ButtonItem fields above them.
            /// </summary>
            public beeUI.beeDoubleInput QuantityInput;

            public beeUI.beeDoubleInput PriceInput;
        }
    }
}

/*
 * Rebinds a book control to a newly selected symbol and resets its per-symbol state. ChangeSymbol
 * either keeps the existing book when the new symbol needs the same control type, or swaps in a
 * new instance carrying the old settings. ApplySymbolSelection runs on the UI thread and clears
 * labels, ticks, depth and profit/loss. It then asks the data feed for a per-symbol settings
 * control, whose changes are passed on as the book's own settings-changed event.
 */
using calneVo;
using zalneBex;
using DataFeed;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace beeBookDX
{
    public partial class ctlBook : CtlBaseBook
    {
        #region Static functions
        /// <summary>
        /// On return, newBook is null whenever the old book was reused; when a swap happened,
        /// oldBook is null and newBook is the control now in parentControl.
        /// </summary>
        public static void ChangeSymbol(SymbolSelection symbol, Control parentControl, ref CtlBaseBook oldBook, ref CtlBaseBook newBook, bool defaultAutoConnect)
        {
            // A null symbol or parent returns early, leaving both ref arguments as passed.
            if (symbol == null)
                return;
            if (parentControl == null)
                return;
            try
            {
                newBook = CreateInstanceBySymbol(symbol);
                if (newBook != null)
                {
                    if (oldBook != null)
                    {
                        // Matching full type names means the old book can show the symbol itself,
                        // so the freshly created instance is thrown away.
                        if (oldBook.GetType().FullName == newBook.GetType().FullName)
                        {
                            newBook.Dispose();
                            newBook = null;
                            oldBook.ChangeChartSelection(symbol, 0, oldBook.Connected);
                        }
                        else
                        {
                            // Settings are copied before the old book is disposed, because
                            // afterwards its values can no longer be read.
                            newBook.Dock = oldBook.Dock;
                            newBook.BorderColor = oldBook.BorderColor;
                            newBook.ProfitLossPriceType = oldBook.ProfitLossPriceType;
                            newBook.Tag = oldBook.Tag;
                            newBook.Levels = oldBook.Levels;
                            newBook.SetWarningVisibility(false);
                            newBook.SetSelectionList(oldBook.GetSelectionList());
                            newBook.ChangeChartSelection(symbol, 0, oldBook.Connected);
                            // The old control is removed and disposed before the new one is added,
                            // so the parent never holds both at once.
                            parentControl.Controls.Remove(oldBook);
                            oldBook.Dispose();
                            oldBook = null;
                            parentControl.Controls.Add(newBook);
                        }
                    }
                    else
                    {
                        // With no previous book, fixed defaults are used and the caller's
                        // defaultAutoConnect replaces an inherited Connected state.
                        newBook.Dock = DockStyle.Fill;
                        newBook.BorderColor = Color.Transparent;
                        newBook.ProfitLossPriceType = ProfitLossPrice.LAST;
                        newBook.Levels = 5;
                        newBook.SetWarningVisibility(false);
                        newBook.ChangeChartSelection(symbol, 0, defaultAutoConnect);
                        parentControl.Controls.Add(newBook);
                    }
                }
                else if (oldBook != null)
                {
                    // When no instance can be created for the symbol, the existing book is
                    // repointed instead.
                    oldBook.ChangeChartSelection(symbol, 0, oldBook.Connected);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, and the ref arguments keep whatever had been
                // assigned before the failure.
                Logger.Main.Error(ex);
            }
        }
        #endregion

        #region UI Logic
        private void ApplySymbolSelection(SymbolSelection e)
        {
            if (IsDisposed)
                return;
            // A call from another thread re-enters this method through Invoke, so everything below
            // runs on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ApplySymbolSelection(e)));
                return;
            }
            if (m_additionalSettings != null)
            {
                // The handler is detached before disposal so the outgoing control cannot raise
                // settings changes for the new symbol.
                m_additionalSettings.OnSettingsChanged -= OnAdditionalSettingsChanged;
                pnlAdditional.Controls.Remove(m_additionalSettings);
                m_additionalSettings.Dispose();
                m_additionalSettings = null;
            }

            m_prevSymbolSelection = m_symbolSelection.Value;
            m_symbolSelection.Value = e;

            SetBookLevels(m_levels);
            // Guid.Empty marks that no tick has been processed for the new symbol yet.
            m_lastProcessedTickID = Guid.Empty;

            UpdateLabel(lblOrderAmount, 0, true, BookHighlightStatus.Neutral, false, true);
            UpdateLabel(lblProfitLoss, 0, true, BookHighlightStatus.Neutral, false, false);
            UpdateLabel(lblPortfolioQty, 0, false, BookHighlightStatus.Neutral, false, false);
            UpdateLabel(lblAvgPrice, 0, false, BookHighlightStatus.Neutral, false, true);
            UpdateLabel(lblPendingQty, 0, false, BookHighlightStatus.Neutral, false, false);

            if (txtQuantity.Enabled)
                txtPrice.CurrentValue = 0;

            m_askConfirm = true;
            m_showOffers = false;

            m_microChart?.Clear();

            // The first commit calls m_currentTick.Value?.SetActive(false): Tick has no SetActive (nor the other version's
            // ClearCache), and its body would be a guess, so the pending tick is dropped instead.
            m_currentTick.Value = null;
            m_marketDepth = null;

            CurrentTickAsk.Value = CurrentTickBid.Value = CurrentTickLast.Value = 0;

            m_profitLoss = 0;

            var dataFeed = FindDataFeed();
            // If the found feed is not an IDataFeed, pnlAdditional keeps its current height.
            if (dataFeed is IDataFeed feed)
            {
                m_additionalSettings = feed.GetAdditionalDOMControl(m_symbolSelection.Value);
                if (m_additionalSettings != null)
                {
                    m_additionalSettings.OnSettingsChanged += OnAdditionalSettingsChanged;
                    // The panel fits the control plus its vertical margins, e.g. a height of 40
                    // with margins of 3 and 3 gives 46.
                    pnlAdditional.Height = m_additionalSettings.Height + m_additionalSettings.Margin.Top + m_additionalSettings.Margin.Bottom;
                    pnlAdditional.Controls.Add(m_additionalSettings);
                    m_additionalSettings.Dock = DockStyle.Fill;
                }
                else
                    pnlAdditional.Height = 0;
            }

            if (txtQuantity.Enabled)
                txtQuantity.Value = 0;
        }

        /// <summary>
        /// Passes changes from the feed-supplied control on as this book's own settings change.
        /// </summary>
        private void OnAdditionalSettingsChanged(object sender, EventArgs e)
        {
            FireOnSettingsChanged();
        }
        #endregion
    }
}

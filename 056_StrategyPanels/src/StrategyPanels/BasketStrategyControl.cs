/*
 * Lets the user pick one strategy mode from five check boxes and shows the matching editor in a
 * single layout cell. The constructor builds four child controls once, and SetViewMode swaps them
 * in and out of trgLayout. Each box carries its mode in Tag. Setting Context hands the same
 * context to every child and then shows the mode stored in the settings. ValidateInputs and
 * ApplyChanges read the mode from the boxes rather than the settings, and ApplyChanges writes it
 * back and asks the matching child to apply its edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using galdaLio.Strategies;
using DevComponents.DotNetBar.Controls;
using StrategySettings = galdaLio.Strategies.StrategySettings;

namespace StrategyPanels
{
    internal sealed partial class BasketStrategyControl : UserControl
    {
        /// <summary>
        /// True only while SetViewMode is changing Checked values; InquirySender returns early
        /// while it is set, so those programmatic changes do not re-enter SetViewMode.
        /// </summary>
        private bool _constructionInProgress;

        /// <summary>
        /// The child views are owned here but sit in trgLayout only while their mode is shown; at
        /// most one of them is in the cell at a time.
        /// </summary>
        private SecurityBasketControl _ctlStrategyBasket;

        /// <summary>
        /// Imbalances and stats are both StrategyView; only the switch statements in SetViewMode
        /// and ApplyChanges decide which mode each one serves.
        /// </summary>
        private StrategyView _ctlStrategyImbalances;

        private StrategyView _ctlStrategyStats;

        private StrategyEditorControl _ctlStrategyLegs;

        /// <summary>
        /// The five mode boxes, walked by SetViewMode so that only the box whose Tag matches the
        /// mode ends up checked.
        /// </summary>
        private List<CheckBoxX> _checkBoxes;

        private StrategyContext _context;

        public BasketStrategyControl()
        {
            // All four children share Dock.Fill and zero margin, so whichever one is added fills
            // the cell completely.
            _ctlStrategyBasket = new SecurityBasketControl
            {
                Margin = new Padding(0),
                Dock = DockStyle.Fill,
                TabIndex = 70
            };
            _ctlStrategyImbalances = new StrategyView
            {
                Margin = new Padding(0),
                Dock = DockStyle.Fill,
                TabIndex = 70
            };
            _ctlStrategyStats = new StrategyView
            {
                Margin = new Padding(0),
                Dock = DockStyle.Fill,
                TabIndex = 70
            };
            _ctlStrategyLegs = new StrategyEditorControl
            {
                Margin = new Padding(0),
                Dock = DockStyle.Fill,
                TabIndex = 70
            };

            _checkBoxes = new List<CheckBoxX>();

            InitializeComponent();

            // Each Tag is the mode its box selects, and InquirySender and SetViewMode read it.
            // GetMoneynessMode hard-codes the same pairs, so a Tag changed here must also change
            // there.
            chkBasketTrades.Tag = StrategyMoneynessMode.FUTURE;
            chkImbalances.Tag = StrategyMoneynessMode.PUT_CALL_PARITY;
            chkStats.Tag = StrategyMoneynessMode.THEORETICAL_DIVIDENDS;
            chkLegs.Tag = StrategyMoneynessMode.UNDERLYING_WITH_DIVIDENDS;
            chkTrades.Tag = StrategyMoneynessMode.UNDERLYING_NO_DIVIDENDS;

            _checkBoxes.Add(chkBasketTrades);
            _checkBoxes.Add(chkImbalances);
            _checkBoxes.Add(chkStats);
            _checkBoxes.Add(chkLegs);
            _checkBoxes.Add(chkTrades);

            // Without the permission, the imbalances box is hidden and its row collapsed. It stays
            // in _checkBoxes, so a stored PUT_CALL_PARITY mode can still check it through
            // SetViewMode.
            if (!UserInfo.HasPermission(UserPermissions.ADVANCED_PUT_CALL_PARITY))
            {
                chkImbalances.Visible = false;
                // A negative row means the box has no row assigned, and indexing RowStyles with it
                // would throw.
                int row = _optionsLayoutPanel.GetRow(chkImbalances);
                if (row >= 0)
                {
                    _optionsLayoutPanel.RowStyles[row].Height = 0f;
                }

                // With the imbalances row hidden, the stats box takes over its caption. Its tag
                // stays THEORETICAL_DIVIDENDS, so it still selects the stats view.
                chkStats.Text = chkImbalances.Text;
            }
        }

        /// <summary>
        ///     Gets or sets the current strategy context.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public StrategyContext Context
        {
            get => _context;
            set
            {
                // The one instance goes to all four children, with the basket taking it through
                // Strategy, and RefreshView then shows the view stored in its settings. Assigning
                // null clears every child and falls back to the legs view.
                _context = value;
                _ctlStrategyLegs.Context = value;
                _ctlStrategyBasket.Strategy = value;
                _ctlStrategyImbalances.Context = value;
                _ctlStrategyStats.Context = value;
                RefreshView();
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the child currently shown is in trgLayout.Controls, so the base disposal
                // would not reach the other three; each is disposed here. Nulling each field makes
                // a second Dispose call skip the work.
                if (_ctlStrategyLegs != null)
                {
                    _ctlStrategyLegs.Dispose();
                    _ctlStrategyLegs = null;
                }

                if (_ctlStrategyBasket != null)
                {
                    _ctlStrategyBasket.Dispose();
                    _ctlStrategyBasket = null;
                }

                if (_ctlStrategyImbalances != null)
                {
                    _ctlStrategyImbalances.Dispose();
                    _ctlStrategyImbalances = null;
                }

                if (_ctlStrategyStats != null)
                {
                    _ctlStrategyStats.Dispose();
                    _ctlStrategyStats = null;
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                _context = null;

                if (_checkBoxes != null)
                {
                    _checkBoxes.Clear();
                    _checkBoxes = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        ///     Shows the view that matches the mode stored in the strategy settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void RefreshView()
        {
            // A null context or null settings falls back to UNDERLYING_WITH_DIVIDENDS, so clearing Context still
            // leaves the legs editor visible.
            StrategyMoneynessMode mode =
                _context?.Settings?.MoneynessMode ??
                StrategyMoneynessMode.UNDERLYING_WITH_DIVIDENDS;
            SetViewMode(mode);
        }

        /// <summary>
        ///     Determines whether the selected view has what it needs to be applied.
        /// </summary>
        /// <returns>true if the inputs are valid; otherwise, false.</returns>
        public bool ValidateInputs()
        {
            try
            {
                // The mode comes from the check boxes the user ticked, not from the stored
                // settings.
                StrategyMoneynessMode mode = GetMoneynessMode();

                // Both StrategyView modes need at least one selected expiry. Every other mode,
                // including UNDERLYING_NO_DIVIDENDS, is always valid.
                if (mode == StrategyMoneynessMode.PUT_CALL_PARITY) return _ctlStrategyImbalances.HasSelectedExpiries();
                if (mode == StrategyMoneynessMode.THEORETICAL_DIVIDENDS) return _ctlStrategyStats.HasSelectedExpiries();
                return true;
            }
            catch (Exception exception)
            {
                // Any exception is logged and counts as invalid input.
                Logger.Iceberg.Error(exception);
                return false;
            }
        }

        /// <summary>
        ///     Stores the selected mode in the strategy settings and applies the selected view.
        /// </summary>
        public void ApplyChanges()
        {
            try
            {
                StrategySettings settings = _context?.Settings;
                // Without a context or settings, nothing is stored or applied.
                if (settings == null) return;

                StrategyMoneynessMode mode = GetMoneynessMode();

                // Leaving the alternative underlying mode (FUTURE) clears the user-defined main underlying. The check reads the stored mode
                // before it is overwritten below, so the order of these two steps matters.
                if (_context.Settings.MoneynessMode == StrategyMoneynessMode.FUTURE &&
                    mode != StrategyMoneynessMode.FUTURE)
                {
                    _context.SetMainUnderlying(null);
                }

                _context.Settings.MoneynessMode = mode;

                // Only the child for the chosen mode is asked to apply, so edits in the hidden
                // views are not applied. Example: stored FUTURE, chkLegs checked gives
                // SetMainUnderlying(null), the mode stored as UNDERLYING_WITH_DIVIDENDS, then
                // ApplyDividends.
                switch (mode)
                {
                    case StrategyMoneynessMode.UNDERLYING_WITH_DIVIDENDS:
                        _ctlStrategyLegs.ApplyDividends();
                        break;
                    case StrategyMoneynessMode.FUTURE:
                        _ctlStrategyBasket.ApplySelectedUnderlying();
                        break;
                    case StrategyMoneynessMode.PUT_CALL_PARITY:
                        _ctlStrategyImbalances.RebuildUnderlyingExpiries();
                        break;
                    case StrategyMoneynessMode.THEORETICAL_DIVIDENDS:
                        _ctlStrategyStats.RebuildUnderlyingExpiries();
                        break;
                }
            }
            catch (Exception exception)
            {
                // The exception is swallowed after logging, and steps already done remain, such as
                // the mode written to the settings.
                Logger.Iceberg.Error(exception);
            }
        }

        /// <summary>
        ///     Switches the view when one of the mode check boxes gets checked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void InquirySender(object sender, EventArgs e)
        {
            try
            {
                // Skips the Checked changes that SetViewMode makes itself.
                if (_constructionInProgress) return;

                CheckBoxX checkBox = sender as CheckBoxX;
                if (checkBox == null) return;

                if (checkBox.Tag == null) return;

                // Events from a box being unchecked are ignored; the view switches only when a box
                // becomes checked, and SetViewMode then unchecks the rest.
                if (!checkBox.Checked) return;

                object value = checkBox.Tag;
                // A Tag of any other type is ignored rather than cast.
                if (!(value is StrategyMoneynessMode)) return;

                SetViewMode((StrategyMoneynessMode)value);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Reads the check boxes directly instead of their Tags, with the mode for each box written
        /// out below.
        /// </summary>
        private StrategyMoneynessMode GetMoneynessMode()
        {
            StrategyMoneynessMode mode;
            try
            {
                // The first checked box wins, in this order. When none is checked, or reading
                // fails, the result falls back to UNDERLYING_WITH_DIVIDENDS, the same default RefreshView uses.
                if (chkBasketTrades.Checked)
                {
                    mode = StrategyMoneynessMode.FUTURE;
                }
                else if (chkImbalances.Checked)
                {
                    mode = StrategyMoneynessMode.PUT_CALL_PARITY;
                }
                else if (chkStats.Checked)
                {
                    mode = StrategyMoneynessMode.THEORETICAL_DIVIDENDS;
                }
                else if (chkLegs.Checked)
                {
                    mode = StrategyMoneynessMode.UNDERLYING_WITH_DIVIDENDS;
                }
                else if (chkTrades.Checked)
                {
                    mode = StrategyMoneynessMode.UNDERLYING_NO_DIVIDENDS;
                }
                else
                {
                    mode = StrategyMoneynessMode.UNDERLYING_WITH_DIVIDENDS;
                }
            }
            catch (Exception value)
            {
                Logger.Iceberg.Error(value);
                mode = StrategyMoneynessMode.UNDERLYING_WITH_DIVIDENDS;
            }

            return mode;
        }

        /// <summary>
        /// Syncs the boxes to the mode, then replaces whatever is in the layout cell with that
        /// mode's view. Example: PUT_CALL_PARITY leaves only chkImbalances checked and puts
        /// _ctlStrategyImbalances in the cell.
        /// </summary>
        private void SetViewMode(StrategyMoneynessMode mode)
        {
            try
            {
                // The finally clears the flag even if a box throws; otherwise every later click
                // would be ignored.
                _constructionInProgress = true;
                try
                {
                    foreach (CheckBoxX box in _checkBoxes)
                    {
                        // A box with no Tag is left as it is; a Tag of another type would make the
                        // cast below throw, and that is caught and logged.
                        if (box.Tag == null) continue;

                        bool isSelected = (StrategyMoneynessMode)box.Tag == mode;
                        // Only boxes whose state differs are written.
                        if (box.Checked != isSelected)
                        {
                            box.Checked = isSelected;
                        }
                    }
                }
                finally
                {
                    _constructionInProgress = false;
                }

                // All four children are detached first, so the cell never holds two views.
                // Removing a child does not dispose it; Dispose does that.
                if (trgLayout.Controls.Contains(_ctlStrategyLegs))
                {
                    trgLayout.Controls.Remove(_ctlStrategyLegs);
                }

                if (trgLayout.Controls.Contains(_ctlStrategyBasket))
                {
                    trgLayout.Controls.Remove(_ctlStrategyBasket);
                }

                if (trgLayout.Controls.Contains(_ctlStrategyImbalances))
                {
                    trgLayout.Controls.Remove(_ctlStrategyImbalances);
                }

                if (trgLayout.Controls.Contains(_ctlStrategyStats))
                {
                    trgLayout.Controls.Remove(_ctlStrategyStats);
                }

                // UNDERLYING_NO_DIVIDENDS has no case here or in ApplyChanges, so that mode leaves the cell empty
                // and applies nothing.
                switch (mode)
                {
                    case StrategyMoneynessMode.UNDERLYING_WITH_DIVIDENDS:
                        trgLayout.Controls.Add(_ctlStrategyLegs, 0, 0);
                        break;
                    case StrategyMoneynessMode.FUTURE:
                        trgLayout.Controls.Add(_ctlStrategyBasket, 0, 0);
                        break;
                    case StrategyMoneynessMode.PUT_CALL_PARITY:
                        trgLayout.Controls.Add(_ctlStrategyImbalances, 0, 0);
                        break;
                    case StrategyMoneynessMode.THEORETICAL_DIVIDENDS:
                        trgLayout.Controls.Add(_ctlStrategyStats, 0, 0);
                        break;
                }
            }
            catch (Exception ex)
            {
                // An exception after the removals are done leaves the cell empty until the next
                // mode change.
                Logger.Iceberg.Error(ex);
            }
        }
    }
}

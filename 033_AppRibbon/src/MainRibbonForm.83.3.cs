/*
 * These nested helpers of the ribbon form pass ribbon control events on to the active
 * implied-comparison chart control or the portfolio control. Most handlers ask the owning form for
 * the current control, return early when it is missing, and then push the ribbon's value into it.
 * Each helper holds its ribbon items and owner in public fields, and these must be set before its
 * handlers run. Expiry combo changes build an input through StatusPanel and then fill the alert
 * panel's inputs on the form's UI thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DataFeed;
using DataFeed.DxFeed;
using galdaLio;
using dalmeRel;
using IxroLio.Portfolio;
using IxroLio.Volatility.Controls.Charts;

namespace App.Ribbon
{
    sealed partial class MainRibbonForm : RibbonForm
    {
        private sealed partial class ActionButtons
        {
            /// <summary>
            /// Picks a data feed for the chart's primary symbol and lets the user select symbols
            /// from it. The first selection becomes the chart's second symbol, and its name is
            /// shown on SecondaryItem. If no feed comes back, or nothing is selected, the chart is
            /// left unchanged.
            /// </summary>
            internal void OnSymbolSelect2(object sender, EventArgs e)
            {
                var ctl = Host.GetImpliedCompare() as ctlImpliedCompare;
                if (ctl == null || ctl.IsDisposed || ctl.Disposing)
                    return;
                var selFeed = WelcomePanel.SelectDataFeed(ctl.Symbol, 'Y', 'p');
                if (selFeed is IDataFeed)
                {
                    var sels = (selFeed as IDataFeed).SelectSymbols(SymbolSelectionFlags.MultipleSelection, "Select symbol", null);
                    // The result is treated as a List<SymbolSelection>. Multiple selection is
                    // allowed, but only the first entry is used.
                    if (sels != null && (sels as List<SymbolSelection>).Count > 0 && (sels as List<SymbolSelection>)[0] != null)
                    {
                        ctl.Symbol2 = (sels as List<SymbolSelection>)[0];
                        SecondaryItem.Text = (sels as List<SymbolSelection>)[0].Name;
                        SecondaryItem.Refresh();
                    }
                }
            }
        }

        private sealed class PeriodicityOptions
        {
            public ComboBoxItem PeriodicityBox;
            public ComboBoxItem NumBarsBox;
            public MainRibbonForm Owner;

            /// <summary>
            /// Only applies the selection when the combo's selected item is a PeriodicityPair. Any
            /// other item, or none, keeps the chart's current time frame.
            /// </summary>
            internal void OnTimeFrameChanged(object sender, EventArgs e)
            {
                var ctl = Owner.GetImpliedCompare() as ctlImpliedCompare;
                if (ctl == null || ctl.IsDisposed || ctl.Disposing)
                    return;
                var per = PeriodicityBox.SelectedItem as PeriodicityPair;
                if (per is PeriodicityPair)
                    ctl.TimeFrame = per;
            }

            internal void OnNumBarsChanged(object sender, EventArgs e)
            {
                var ctl = Owner.GetImpliedCompare() as ctlImpliedCompare;
                if (ctl == null || ctl.IsDisposed || ctl.Disposing)
                    return;
                // The selected item is unboxed as an int. A null or non-int item throws, and the
                // catch leaves x at -1. Only positive counts reach NumBars, so a selected 0 also
                // keeps the current value.
                int x = -1;
                try
                {
                    x = (int)NumBarsBox.SelectedItem;
                }
                catch { x = -1; }
                if (x > 0) ctl.NumBars = x;
            }
        }

        private sealed class CrosshairHandler
        {
            public ButtonItem CrosshairButton;
            public MainRibbonForm Owner;

            internal void OnCrosshairToggled(object sender, EventArgs e)
            {
                var ctl = Owner.GetImpliedCompare() as ctlImpliedCompare;
                if (ctl == null || ctl.IsDisposed || ctl.Disposing)
                    return;
                // The button is toggled here by hand, not by the ribbon, and the chart mirrors its
                // new state. Without a live chart control the early return leaves the button
                // unchanged.
                CrosshairButton.Checked = !CrosshairButton.Checked;
                ctl.HasCrosshair = CrosshairButton.Checked;
            }
        }

        private sealed class ControlContext
        {
            public Control TargetControl;
            public MainRibbonForm Owner;

            /// <summary>
            /// Replaces Owner with the form found for TargetControl, so TargetControl must be set
            /// first.
            /// </summary>
            internal void RefreshOwner()
            {
                Owner = MainRibbonForm.FindOwnerForm(TargetControl);
            }
        }

        private sealed class WatchlistLoader
        {
            public MainRibbonForm Owner;
            public ctlWatchlist Watchlist;

            internal void LoadWatchlist()
            {
                // Stores the control the owner creates, replacing any earlier reference.
                Watchlist = Owner.CreateWatchlistControl();
            }
        }

        private sealed class DataManagerRef
        {
            public MainRibbonForm Owner;
            public ctlWatchlist watchlist;

            internal void CaptureWatchlist()
            {
                // Keeps the owner's newly created virtual watchlist control in the watchlist
                // field.
                watchlist = Owner.CreateVirtualWatchlistControl();
            }
        }

        private sealed class ConfigSection
        {
            public MainRibbonForm Owner;
            public IDataFeed DataFeed;
            public bool UseCache;
            public Action<object> OpenOrderManagerHandler;
            public ctlBaseOrderManager.OnOpenDOMDelegate OpenDomCallback;

            /// <summary>
            /// Passes the configured feed and cache flag straight to the owner.
            /// </summary>
            internal void RequestFeed()
            {
                Owner.BindDataFeed(DataFeed, UseCache);
            }

            /// <summary>
            /// Opens the symbol's window through SymbolSearcher. Nothing more happens unless the
            /// result is a FrmBaseDOM that was not already shown.
            /// </summary>
            internal void OnSymbolSelected(object sender, SymbolSelection selection)
            {
                bool alreadyShown = false;
                var fm = SymbolSearcher.ShowDialog(selection, 0d, ref alreadyShown);
                var dom = fm as FrmBaseDOM;
                if (dom == null || alreadyShown)
                    return;
                // The handler is assigned lazily and then reused, so every DOM opened later shares
                // the same callback. Unless one was set earlier, that callback is
                // OnOrderManagerOpened.
                if (OpenOrderManagerHandler == null)
                    OpenOrderManagerHandler = OnOrderManagerOpened;
                dom.OnOpenOrderManager = OpenOrderManagerHandler;
                dom.StartPosition = FormStartPosition.WindowsDefaultLocation;
                dom.Show();
            }

            /// <summary>
            /// Rebinds the owner with no feed and caching on, whatever argument the DOM passes.
            /// </summary>
            internal void OnOrderManagerOpened(object p)
            {
                Owner.BindDataFeed(null, true);
            }
        }

        private sealed class ButtonsSyncHandler
        {
            public ComboBoxItem FirstBox;
            public ComboBoxItem SecondBox;
            public MainRibbonForm Owner;

            /// <summary>
            /// Each change builds a fresh binder that captures its own input. BeginInvoke queues
            /// the binding, so this handler returns before the panel is updated.
            /// </summary>
            internal void OnFirstBoxChanged(object sender, EventArgs e)
            {
                var binder = new OptionInputBinder();
                binder.Handlers = this;
                binder.Input = StatusPanel.BuildExpiryInput(FirstBox.SelectedIndex, Owner.GetPortfolio() as ctlIxroLioPortfolio);
                if (binder.Input != null)
                    Owner.BeginInvoke(new MethodInvoker(binder.BindOptionInputs));
            }

            /// <summary>
            /// Unlike the first box, Invoke blocks until the secondary inputs are bound.
            /// </summary>
            internal void OnSecondBoxChanged(object sender, EventArgs e)
            {
                var binder = new SecondaryInputBinder();
                binder.Handlers = this;
                binder.Input = StatusPanel.BuildExpiryInput(SecondBox.SelectedIndex, Owner.GetPortfolio() as ctlIxroLioPortfolio);
                if (binder.Input != null)
                    Owner.Invoke(new MethodInvoker(binder.BindSecondaryInputs));
            }
        }

        private sealed class OptionInputBinder
        {
            public OptionEvaluatorInput Input;
            public ButtonsSyncHandler Handlers;

            /// <summary>
            /// Minimum and Maximum fill the numeric inputs and are then read again as OLE
            /// Automation dates. FromOADate throws for values outside its range, and the empty
            /// catch then leaves the date inputs as they were, though the first date may already
            /// have been set. The call panel's visibility is applied either way.
            /// </summary>
            internal void BindOptionInputs()
            {
                var panel = Handlers.Owner.AlertPanel;
                panel.ValueInput.Value = Input.Minimum;
                panel.StepInput.Value = Input.Maximum;
                try
                {
                    panel.StartDateInput.Value = DateTime.FromOADate(Input.Minimum);
                    panel.EndDateInput.Value = DateTime.FromOADate(Input.Maximum);
                }
                catch
                {
                }
                panel.ApplyCallPanelVisibility();
            }
        }

        private sealed class SecondaryInputBinder
        {
            public OptionEvaluatorInput Input;
            public ButtonsSyncHandler Handlers;

            /// <summary>
            /// Mirrors BindOptionInputs for the minimum and maximum inputs and their dates, then
            /// applies the put panel's visibility.
            /// </summary>
            internal void BindSecondaryInputs()
            {
                var panel = Handlers.Owner.AlertPanel;
                panel.MinimumInput.Value = Input.Minimum;
                panel.MaximumInput.Value = Input.Maximum;
                try
                {
                    panel.MinimumDateInput.Value = DateTime.FromOADate(Input.Minimum);
                    panel.ExpiryDateInput.Value = DateTime.FromOADate(Input.Maximum);
                }
                catch
                {
                }
                panel.ApplyPutPanelVisibility();
            }
        }

        private sealed partial class ButtonGroupState
        {
            public ButtonItem FirstButton;
            public ButtonItem DragButton;
            public ButtonItem ThirdButton;
            public MainRibbonForm OwnerForm;

            /// <summary>
            /// Toggles the first button and always unchecks the other two, so at most one of the
            /// three is checked. When the first button is checked, the 3D chart gets the rotate
            /// tool. Otherwise its drag mode is cleared.
            /// </summary>
            internal void OnToolbarStateChanged(object sender, EventArgs e)
            {
                var ctl = OwnerForm.GetPortfolio() as ctlIxroLioPortfolio;
                if (ctl == null)
                    return;
                FirstButton.Checked = !FirstButton.Checked;
                DragButton.Checked = false;
                ThirdButton.Checked = false;
                if (FirstButton.Checked)
                    ctl.Analysis_Chart3D_SetRotateTool();
                else
                    ctl.Analysis_Chart3D_ClearDragMode();
            }
        }
    }
}

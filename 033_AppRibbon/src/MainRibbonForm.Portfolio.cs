/*
 * Helper classes of the main ribbon form that each carry a few fields into a method later run as a
 * delegate or event handler. SelectionState.BuildInputs derives an evaluator input range from the
 * analysis menu choice and queues MaximumUpdater through BeginInvoke to apply it. LoadState reads
 * portfolio files, falling back to a byte-list format, and uses Invoke to change the cursor and
 * build docked portfolio views on the form's thread, skipping that work once the form is disposed.
 * PortfolioAsyncRunner saves a portfolio and always releases its guard.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using calneVo;
using zalneBex;
using galdaLio;
using brameDor.Resources.Forms.Ribbon;

using IxroLio.Portfolio;
using IxroLio.Tools;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private sealed partial class SelectionState
        {
            /// <summary>
            /// An input is built only when the evaluator index in the analysis menu matches the
            /// current Selection; any other pair leaves Input null and nothing is queued. For
            /// example, index 0 with an underlying price of 100 gives a range from 90 to 110,
            /// rounded to 5 decimals.
            /// </summary>
            internal void BuildInputs()
            {
                MaximumUpdater updater = new MaximumUpdater();
                updater.Builder = this;
                // Null means no case matched, which the check after the switch relies on.
                updater.Input = null;

                switch (Owner.AnalysisMenu.EvaluatorItem.SelectedIndex)
                {
                    case 0:
                        if (Selection == DataSelectionItem.UnderlyingPrice)
                        {
                            OptionEvaluatorInput input = new OptionEvaluatorInput();
                            input.InputParameter = InputParameterType.UnderlyingPrice;
                            input.Minimum = Math.Round(Evaluator.OptionCalc.UnderlyingPrice * 0.9, 5);
                            input.Maximum = Math.Round(Evaluator.OptionCalc.UnderlyingPrice * 1.1, 5);
                            updater.Input = input;
                        }
                        break;
                    case 1:
                        // Both the days and the expiration date selections map to the
                        // DaysToExpiration parameter, ranging from zero to the evaluator's current
                        // days remaining.
                        if (Selection == DataSelectionItem.DaysToExpiration || Selection == DataSelectionItem.ExpirationDate)
                        {
                            OptionEvaluatorInput input = new OptionEvaluatorInput();
                            input.InputParameter = InputParameterType.DaysToExpiration;
                            input.Minimum = 0d;
                            input.Maximum = Convert.ToDouble(Evaluator.DaysToExpiration);
                            updater.Input = input;
                        }
                        break;
                    case 2:
                        // A volatility of 0.2 gives a range from 0.1 to 0.3, rounded to 3
                        // decimals.
                        if (Selection == DataSelectionItem.Volatility)
                        {
                            OptionEvaluatorInput input = new OptionEvaluatorInput();
                            input.InputParameter = InputParameterType.Volatility;
                            input.Minimum = Math.Round(Evaluator.Volatility * 0.5, 3);
                            input.Maximum = Math.Round(Evaluator.Volatility * 1.5, 3);
                            updater.Input = input;
                        }
                        break;
                    case 3:
                        // A rate of 0.04 gives a range from 0.02 to 0.06, rounded to 2 decimals.
                        if (Selection == DataSelectionItem.RiskFreeRate)
                        {
                            updater.Input = new OptionEvaluatorInput()
                            {
                                InputParameter = InputParameterType.RiskFreeRate,
                                Minimum = Math.Round(Evaluator.RiskFreeRate * 0.5, 2),
                                Maximum = Math.Round(Evaluator.RiskFreeRate * 1.5, 2)
                            };
                        }
                        break;
                }

                // BeginInvoke queues the update on the form's message loop and returns without
                // waiting, so the updater object carries Builder and Input until it runs.
                if (updater.Input != null)
                    Owner.BeginInvoke(new MethodInvoker(updater.UpdateMaximum));
            }
        }

        /// <summary>
        /// Sets the evaluator input first, then copies Minimum and Maximum into the menu's initial
        /// and maximum value inputs. It needs a non-null Input, which BuildInputs ensures before
        /// queueing it.
        /// </summary>
        private sealed class MaximumUpdater
        {
            public OptionEvaluatorInput Input;
            public SelectionState Builder;

            internal void UpdateMaximum()
            {
                Builder.Evaluator.EvaluatorInput = Input;
                Builder.Owner.AnalysisMenu.InitialValueInput.Value = Input.Minimum;
                Builder.Owner.AnalysisMenu.MaximumValueInput.Value = Input.Maximum;
            }
        }

        /// <summary>
        /// Holds a grouping period for an event handler, which applies it to the current portfolio
        /// control and does nothing if there is none.
        /// </summary>
        private sealed class ItemClickContext
        {
            public int Period;
            public MainRibbonForm Host;

            internal void HandlePortfolioChanged(object sender, EventArgs e)
            {
                ctlIxroLioPortfolio portfolio = Host.GetPortfolioControl();
                if (portfolio == null)
                    return;

                portfolio.SetGroupingPeriod(Period);
            }
        }

        /// <summary>
        /// State shared by the load callbacks. Host must be set for all of them, and
        /// LoadPortfolioFiles also needs Loaded, FilePaths, OnLoaded and OnFinished.
        /// </summary>
        private sealed class LoadState
        {
            public MainRibbonForm Host;
            public string portfolioName;
            public Action Loaded;
            public string[] FilePaths;
            public Action<PortfolioData> OnLoaded;
            public Action OnFinished;

            internal void ApplyPortfolioName()
            {
                Host.LoadPortfolioFolder(portfolioName);
            }

            internal void InvalidateOnHost()
            {
                // Invoke is skipped on a disposed or disposing form. Otherwise it blocks until
                // RedrawHost has run on the form's thread.
                if (Host.IsDisposed || Host.Disposing)
                    return;

                Host.Invoke(new MethodInvoker(RedrawHost));
            }

            /// <summary>
            /// Invalidate followed by Update repaints at once, so the wait cursor and redraw appear
            /// before the caller continues.
            /// </summary>
            internal void RedrawHost()
            {
                Host.Cursor = Cursors.WaitCursor;
                Host.Invalidate();
                Host.Update();
            }

            internal void UpdateOnHost()
            {
                if (Host.IsDisposed || Host.Disposing)
                    return;

                Host.Invoke(new MethodInvoker(RefreshHost));
            }

            internal void RefreshHost()
            {
                // Restores the default cursor and repaints at once, the counterpart of RedrawHost.
                Host.Cursor = Cursors.Default;
                Host.Invalidate();
                Host.Update();
            }

            internal void ShowPortfolio(PortfolioData portfolio)
            {
                PortfolioViewBuilder builder = new PortfolioViewBuilder();
                builder.Loader = this;
                builder.Portfolio = portfolio;

                // The view is built synchronously on the form's thread, and only while the form is
                // alive.
                if (Host.IsDisposed || Host.Disposing)
                    return;

                Host.Invoke(new MethodInvoker(builder.BuildPortfolioView));
            }

            internal void LoadPortfolioFiles()
            {
                // Loaded runs before the try block, so OnFinished is reached only after Loaded has
                // returned.
                Loaded();
                try
                {
                    foreach (string path in FilePaths)
                    {
                        object portfolio = null;

                        // Missing files are skipped without logging.
                        if (!File.Exists(path))
                            continue;

                        // The timestamp is read before loading and handed to the stream loader in
                        // the fallback path.
                        DateTime lastWrite = File.GetLastWriteTime(path);
                        try
                        {
                            // An exception here is treated like a null result, so the byte-list
                            // fallback is tried next.
                            portfolio = PortfolioData.LoadFromFile(path);
                        }
                        catch
                        {
                            portfolio = null;
                        }

                        if (portfolio == null)
                        {
                            Logger.Iceberg.Info(path);

                            object data = LoadSave.LoadFromFile<List<byte>>(path);
                            // If the fallback returns anything other than a byte list, portfolio
                            // stays null and the file is skipped.
                            if (data is List<byte>)
                                portfolio = PortfolioData.LoadFromStream(data as List<byte>, true, lastWrite);
                        }

                        // Each file that yields a PortfolioData produces one OnLoaded call.
                        if (portfolio is PortfolioData)
                            OnLoaded((PortfolioData)portfolio);
                    }

                    // Reached only when every file was processed without an uncaught exception.
                    CloseAllWindows();
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                }
                finally
                {
                    OnFinished();
                }
            }
        }

        private sealed class PortfolioViewBuilder
        {
            public PortfolioData Portfolio;
            public LoadState Loader;

            /// <summary>
            /// Wraps the loaded data in a new portfolio control filling its dock item. The
            /// control's name is the title, or the default title when that name is null or empty.
            /// The control is docked as a document keyed by the portfolio ID, and the form is then
            /// repainted.
            /// </summary>
            internal void BuildPortfolioView()
            {
                ctlIxroLioPortfolio portfolio = new ctlIxroLioPortfolio(Portfolio);
                portfolio.Dock = DockStyle.Fill;
                portfolio.ActivePortfolioChanged += new EventHandler(OnPortfolioActivated);

                string title = portfolio.PortfolioName;
                if (string.IsNullOrEmpty(title))
                    title = RibbonIcebergPortfolio.DefaultTitle;

                Loader.Host.CreateDockItem(portfolio, title, DockSide.Document, Portfolio.ID);
                Loader.Host.Invalidate();
                Loader.Host.Update();
            }
        }

        private sealed class PortfolioDataApplier
        {
            public MainRibbonForm Host;
            public PortfolioData Portfolio;

            /// <summary>
            /// Passes the stored portfolio to the form's refresh.
            /// </summary>
            internal void ApplyToPortfolio()
            {
                Host.RefreshPortfolio(Portfolio);
            }
        }

        private sealed class PortfolioAsyncRunner
        {
            public ctlIxroLioPortfolio Control;
            public string Name;
            public PortfolioGuard Guard;

            /// <summary>
            /// Saves under Name and logs any failure. The finally block releases Guard whether or
            /// not the save succeeded.
            /// </summary>
            internal void RunSafely()
            {
                try
                {
                    Control.SavePortfolio(Name);
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                }
                finally
                {
                    PortfolioGuard.Release(Guard);
                }
            }
        }

        private sealed class SpeechImageGroupD
        {
            public string Text;

            /// <summary>
            /// Both methods ignore their arguments and return the stored Text.
            /// </summary>
            internal string ResolveText(SuspendedStrategyData data, string value)
            {
                return Text;
            }

            internal string ReturnText(SuspendedStrategyData data, string value)
            {
                return Text;
            }
        }

        private sealed class PortfolioLabelCache
        {
            public string Label;

            /// <summary>
            /// Both methods ignore their arguments and return the stored Label.
            /// </summary>
            internal string ResolveLabel(SuspendedStrategyData data, string value)
            {
                return Label;
            }

            internal string ResolveAndMark(SuspendedStrategyData data, string value)
            {
                return Label;
            }
        }
    }
}

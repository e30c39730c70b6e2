/*
 * Builds option-evaluator sweep ranges and loads portfolio files into docked views, using small
 * capture classes whose fields hold the state that ribbon event handlers and invoked delegates
 * need. RunEvaluator reads the model combo and the current Selection; only for matching pairs does
 * it build an OptionEvaluatorInput, which EvaluatorInputUpdater then applies on the UI thread.
 * PortfolioOpenContext.LoadFiles reads each path, with a raw-byte fallback, and raises
 * PortfolioLoaded per portfolio. ShowPortfolio marshals a PortfolioLoader onto the form's thread,
 * and the loader builds the docked portfolio control and routes its open events back into the same
 * context.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using calneVo;
using elbeRen;
using galdaLio;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;
using IxroLio.Tools;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private sealed partial class EvaluatorContext
        {
            /// <summary>
            /// Picks which evaluator parameter to sweep from the model combo index, and builds a
            /// range only when Selection matches that index; any other pairing leaves Input null so
            /// nothing is posted.
            /// </summary>
            internal void RunEvaluator()
            {
                EvaluatorInputUpdater updater = new EvaluatorInputUpdater();
                updater.State = this;
                updater.Input = null;
                switch (Form.SpreadInput.ModelComboItem.SelectedIndex)
                {
                    case 0:
                        {
                            // Index 0 needs Selection 3: the value read for the minimum is scaled
                            // by 0.9 and the one for the maximum by 1.1, each rounded to 5
                            // decimals, so a value of 100 gives 90 and 110.
                            if (Selection == (DataSelectionItem)3)
                            {
                                OptionEvaluatorInput optionEvaluatorInput = new OptionEvaluatorInput();
                                optionEvaluatorInput.InputParameter = (InputParameterType)0;
                                optionEvaluatorInput.Minimum = System.Math.Round(RibbonIcebergStrategyComparison.ႨႣ<OptionCalc>(frmOptimizeParameter.ႠႷ<ctlOptionEvaluator>(Evaluator, 882, 854), 'Ȋ', 555) * 0.9, 5);
                                optionEvaluatorInput.Maximum = System.Math.Round(RibbonIcebergStrategyComparison.ႨႣ<OptionCalc>(frmOptimizeParameter.ႠႷ<ctlOptionEvaluator>(Evaluator, 654, 682), 'ͻ', 858) * 1.1, 5);
                                updater.Input = optionEvaluatorInput;
                            }
                            break;
                        }
                    case 1:
                        {
                            // Index 1 accepts Selection 5 or 6 and sweeps from zero up to a value
                            // read from Evaluator.
                            if (Selection == (DataSelectionItem)5 || Selection == (DataSelectionItem)6)
                            {
                                OptionEvaluatorInput optionEvaluatorInput2 = new OptionEvaluatorInput();
                                optionEvaluatorInput2.InputParameter = (InputParameterType)1;
                                optionEvaluatorInput2.Minimum = 0.0;
                                optionEvaluatorInput2.Maximum = frmDataLogin.Ⴜ(RibbonIcebergStrategyTrades.Ⴜ<ctlOptionEvaluator>(Evaluator, 574, 'ɽ'), 222, 'Ö');
                                updater.Input = optionEvaluatorInput2;
                            }
                            break;
                        }
                    case 2:
                        {
                            // Index 2 needs Selection 9: half to one and a half times the current
                            // volatility, rounded to 3 decimals, so 0.2 gives 0.1 to 0.3.
                            if (Selection == (DataSelectionItem)9)
                            {
                                OptionEvaluatorInput optionEvaluatorInput3 = new OptionEvaluatorInput();
                                optionEvaluatorInput3.InputParameter = (InputParameterType)2;
                                optionEvaluatorInput3.Minimum = System.Math.Round(Evaluator.Volatility * 0.5, 3);
                                optionEvaluatorInput3.Maximum = System.Math.Round(Evaluator.Volatility * 1.5, 3);
                                updater.Input = optionEvaluatorInput3;
                            }
                            break;
                        }
                    case 3:
                        {
                            // Index 3 needs Selection 7: the risk-free rate scaled by 0.5 and 1.5
                            // and rounded to 2 decimals, so 0.04 gives 0.02 to 0.06.
                            if (Selection == (DataSelectionItem)7)
                            {
                                updater.Input = new OptionEvaluatorInput
                                {
                                    InputParameter = (InputParameterType)3,
                                    Minimum = System.Math.Round(Evaluator.RiskFreeRate * 0.5, 2),
                                    Maximum = System.Math.Round(Evaluator.RiskFreeRate * 1.5, 2)
                                };
                            }
                            break;
                        }
                }
                // BeginInvoke posts the update to the form's thread without waiting, so
                // RunEvaluator returns before the controls change.
                if (updater.Input != null)
                {
                    Form.BeginInvoke(new MethodInvoker(updater.ApplyInputToUi));
                }
            }
        }

        /// <summary>
        /// Carries the chosen input and the evaluator context into the posted delegate; it is only
        /// posted when Input is set, so ApplyInputToUi sees a non-null Input.
        /// </summary>
        private sealed class EvaluatorInputUpdater
        {
            public OptionEvaluatorInput Input;

            public EvaluatorContext State;

            /// <summary>
            /// Hands the input to the evaluator through a helper, then writes Minimum into
            /// VolatilityInput and Maximum into MaxPriceInput.
            /// </summary>
            internal void ApplyInputToUi()
            {
                FrmSettings.ႤႠ<ctlOptionEvaluator, OptionEvaluatorInput>(State.Evaluator, Input, 114, '-');
                State.Form.SpreadInput.VolatilityInput.Value = Input.Minimum;
                ((DevComponents.Editors.DoubleInput)State.Form.SpreadInput.MaxPriceInput).Value = Input.Maximum;
            }
        }

        /// <summary>
        /// Captures a mode number for a ribbon click handler, so one handler class serves several
        /// items with different modes.
        /// </summary>
        private sealed class ItemClickContext
        {
            public int Mode;

            public MainRibbonForm Form;

            /// <summary>
            /// Does nothing when no portfolio control is open; otherwise passes the captured Mode
            /// along with the portfolio control.
            /// </summary>
            internal void OnClick(object p, System.EventArgs @as)
            {
                ctlIxroLioPortfolio portfolio = Form.GetPortfolioControl();
                if (portfolio == null)
                {
                    return;
                }
                CtlSettingsSpeech.ႰႣ<ctlIxroLioPortfolio>(portfolio, Mode, 58, 67);
            }
        }

        /// <summary>
        /// Captures a file name so a parameterless delegate can open the portfolio dialog for it.
        /// </summary>
        private sealed class FileOpener
        {
            public MainRibbonForm Form;

            public System.String FileName;

            internal void OpenFile()
            {
                Form.ShowOpenPortfolioDialog(FileName);
            }
        }

        /// <summary>
        /// Shared state for one batch of portfolio files; the invoker and handler fields are
        /// created lazily and cached so later calls reuse the same delegate instances.
        /// </summary>
        private sealed class PortfolioOpenContext
        {
            public MainRibbonForm Form;

            public System.String[] Files;

            public System.Action OnDone;

            public System.Action<PortfolioData> PortfolioLoaded;

            public System.Action FinishedCallback;

            public System.Windows.Forms.MethodInvoker RefreshInvoker;

            public System.Windows.Forms.MethodInvoker InvalidateInvoker;

            public System.EventHandler<string> FileOpenedHandler;

            public System.EventHandler<PortfolioData> PortfolioOpenedHandler;

            internal void OpenFiles()
            {
                Form.OpenPortfolioFiles(Files);
            }

            /// <summary>
            /// Returns without touching the form when either check on Form reports true; otherwise
            /// runs RedrawControl synchronously on the form's thread through Invoke.
            /// </summary>
            internal void ScheduleRedraw()
            {
                if (RibbonIcebergStrategyGeneral.Ⴃ<Control>(Form, 71, 59) || RibbonTPO.Ⴐ<Control>(Form, 512, 516))
                {
                    return;
                }
                Form.Invoke(RefreshInvoker ?? (RefreshInvoker = new System.Windows.Forms.MethodInvoker(RedrawControl)));
            }

            /// <summary>
            /// Sets the form's cursor, then Invalidate followed by Update forces an immediate
            /// repaint instead of waiting for the next paint message.
            /// </summary>
            internal void RedrawControl()
            {
                ThemePickerControl.SetControlCursor<Control, Cursor>(Form, frmMainImages.ႰႣ(764, 737), 893, '\u0323');
                Form.Invalidate();
                Form.Update();
            }

            /// <summary>
            /// Same guard and Invoke pattern as ScheduleRedraw, but runs InvalidateControl, which
            /// sets the default cursor.
            /// </summary>
            internal void ScheduleInvalidate()
            {
                if (RibbonIcebergStrategyGeneral.Ⴃ<Control>(Form, 645, 761) || RibbonTPO.Ⴐ<Control>(Form, 770, 774))
                {
                    return;
                }
                Form.Invoke(InvalidateInvoker ?? (InvalidateInvoker = new System.Windows.Forms.MethodInvoker(InvalidateControl)));
            }

            internal void InvalidateControl()
            {
                ThemePickerControl.SetControlCursor<Control, Cursor>(Form, global::App.Ribbon.SettingsPanel.GetDefaultCursor(944, 936), 252, '¢');
                Form.Invalidate();
                Form.Update();
            }

            /// <summary>
            /// A fresh PortfolioLoader is made per call so each invoked delegate carries its own
            /// portfolio; nothing is invoked when the guard on Form reports true.
            /// </summary>
            internal void ShowPortfolio(PortfolioData p)
            {
                PortfolioLoader loader = new PortfolioLoader();
                loader.Parent = this;
                loader.Portfolio = p;
                if (RibbonIcebergStrategyGeneral.Ⴃ<Control>(Form, 325, 313) || RibbonTPO.Ⴐ<Control>(Form, 727, 723))
                {
                    return;
                }
                Form.Invoke(new System.Windows.Forms.MethodInvoker(loader.LoadPortfolio));
            }

            internal void OnFileOpened(object p, string @as)
            {
                Form.OpenPortfolioFiles(new System.String[]
                {
                    @as
                });
            }

            internal void OnPortfolioOpened(object p, PortfolioData @as)
            {
                Form.ShowPortfolio(@as);
            }

            /// <summary>
            /// Reads every path in Files; errors escaping the loop are logged, and FinishedCallback
            /// runs in the finally block whether loading succeeds or fails.
            /// </summary>
            internal void LoadFiles()
            {
                // OnDone is handed to a helper before any file is read.
                brameDor.FormGlobalLayout.Ⴐ<System.Action>(OnDone, 'ʃ', 699);
                try
                {
                    System.String[] array = Files;
                    for (int num = 0; num < array.Length; num++)
                    {
                        string text = array[num];
                        object obj = null;
                        // Paths for which IsFilePresent returns false are skipped without logging.
                        if (!PowerSavingsPanel.IsFilePresent<string>(text, 391, 421))
                        {
                            continue;
                        }
                        // The file date is taken before loading so the byte-stream fallback can
                        // pass it to LoadFromStream.
                        System.DateTime fileDate = FrmSettings.ႤႤ<string>(text, 400, 500);
                        try
                        {
                            // Any exception from the first load is swallowed and treated as no
                            // result, which sends the file down the fallback path.
                            obj = frmDataLogin.ႰႣ<string>(text, 160, 251);
                        }
                        catch
                        {
                            obj = null;
                        }
                        // Fallback: a result that is not PortfolioData is logged with the path,
                        // then the file is reread as a byte list and parsed from that stream.
                        if (!(obj is PortfolioData))
                        {
                            Aphorisms.ႠႣ<zalneBex.Logger, object, string>(Program.ResolveLogger('ȩ', 'Ȳ'), FeedConnection.DecodeString(307720155, null, 1), text, 698, 762);
                            List<byte> bytes = LoadSave.LoadFromFile<List<byte>>(text);
                            if (bytes != null)
                            {
                                obj = PortfolioData.LoadFromStream(bytes, true, fileDate);
                            }
                        }
                        // Only a PortfolioData result reaches PortfolioLoaded; a file failing both
                        // loads is dropped silently.
                        if (obj is PortfolioData)
                        {
                            PortfolioLoaded.Invoke(obj as PortfolioData);
                        }
                    }
                    // Runs once after all files, and is skipped when the loop throws.
                    MainRibbonForm.CloseRegisteredWindows();
                }
                catch (System.Exception ex)
                {
                    zalneBex.Logger.Iceberg.Error(ex);
                }
                finally
                {
                    FinishedCallback.Invoke();
                }
            }
        }

        /// <summary>
        /// Runs on the form's thread via Invoke and turns one PortfolioData into a docked, filled
        /// portfolio view.
        /// </summary>
        private sealed class PortfolioLoader
        {
            public PortfolioData Portfolio;

            public MainRibbonForm.PortfolioOpenContext Parent;

            internal void LoadPortfolio()
            {
                ctlIxroLioPortfolio portfolioControl = new ctlIxroLioPortfolio(Portfolio);
                portfolioControl.Dock = DockStyle.Fill;
                if (portfolioControl == null)
                {
                    return;
                }
                brameDor.SplashScreen.ႨႷ<System.EventHandler, ctlIxroLioPortfolio>(portfolioControl, new System.EventHandler(MainRibbonForm.OnPortfolioChanged), 'À', 221);
                // Reuses the parent's cached handlers, so every view opened from one context
                // shares the same delegate instances, and nested opens feed back into
                // OpenPortfolioFiles or ShowPortfolio.
                portfolioControl.OnOpenPortfolioFile += Parent.FileOpenedHandler ?? (Parent.FileOpenedHandler = new System.EventHandler<string>(Parent.OnFileOpened));
                portfolioControl.OnOpenPortfolioObject += Parent.PortfolioOpenedHandler ?? (Parent.PortfolioOpenedHandler = new System.EventHandler<PortfolioData>(Parent.OnPortfolioOpened));
                System.String text = ThemePickerControl.GetPortfolioTitle<ctlIxroLioPortfolio>(portfolioControl, 491, 422);
                // An empty title is replaced by a fallback text so the dock item always has a
                // caption.
                if (LanguageSelectorControl.IsNullOrEmptyText<string>(text, 164, 'å'))
                {
                    text = RibbonIcebergPortfolio.ႼႰ();
                }
                // The dock item is created with view mode 14 and keyed by the portfolio's ID, then
                // the form is repainted at once.
                Parent.Form.CreateDockItem(portfolioControl, text, (MainRibbonForm.ViewMode)14, Portfolio.ID);
                Parent.Form.Invalidate();
                Parent.Form.Update();
            }
        }

        /// <summary>
        /// Captures an owner form and a portfolio for delegates; SavePortfolio shows the captured
        /// portfolio rather than writing it anywhere.
        /// </summary>
        private sealed class PortfolioDataContext
        {
            public MainRibbonForm Owner;

            public PortfolioData Portfolio;

            internal void SavePortfolio()
            {
                Owner.ShowPortfolio(Portfolio);
            }

            /// <summary>
            /// Wraps the single selected path in an array so it goes through the same multi-file
            /// open path.
            /// </summary>
            internal void OnFileNameSelected(object p, System.String @as)
            {
                Owner.OpenPortfolioFiles(new System.String[]
                {
                    @as
                });
            }

            internal void OnPortfolioSelected(object p, PortfolioData @as)
            {
                Owner.ShowPortfolio(@as);
            }
        }

        private sealed partial class PortfolioFileInfo
        {
            /// <summary>
            /// The open portfolio view this entry describes, with its file path and unsaved-changes
            /// flag.
            /// </summary>
            public ctlIxroLioPortfolio Portfolio;

            public string Path;

            public bool IsDirty;

            public ExceptionPolicy Options;
        }
    }
}

/*
 * Acts on the strategy entries selected in the grid. The four list handlers copy the `strategies`
 * reference into a local before calling `ResetState`, so they loop over the list held before the
 * reset. Entries with a live context are opened, or saved as a copy under a new name. Entries
 * without one are treated by `Title` as a file path, which is opened or copied into
 * `IxroLio.UI.Global.strategyFolder`. Saving and copying pick the first file name not yet in that
 * folder, write it, then raise `FireOnOpenStrategy` with the new path. The redraw handlers combine
 * per-item results and set `m_fullRedrawRequired` when any item reports true.
 */
namespace PortfolioCharts
{
    internal sealed partial class GridPartControl : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Finds the portfolio key stored for `m`, then either asks the application to open the
        /// strategy under that key or logs an error with the strategy's name. Any exception is
        /// logged instead of propagating.
        /// </summary>
        private void OpenStrategy(galdaLio.Strategies.StrategyContext m)
        {
            try
            {
                if (m == null)
                {
                    return;
                }

                string key = string.Empty;
                // Enumerates a copy of `Portfolio.Strategies`, so changes to that dictionary
                // during the loop do not affect the enumeration.
                System.Collections.Generic.Dictionary<string, galdaLio.Strategies.StrategyContext> portfolioStrategies = new System.Collections.Generic.Dictionary<string, galdaLio.Strategies.StrategyContext>(controls.Portfolio.Strategies);
                foreach (System.Collections.Generic.KeyValuePair<string, galdaLio.Strategies.StrategyContext> pair in portfolioStrategies)
                {
                    // Matches the value against `m` with `==`. The first matching pair wins, and
                    // if none matches, `key` stays `string.Empty`.
                    if (pair.Value == m)
                    {
                        key = pair.Key;
                        break;
                    }
                }

                // When this check on `key` returns false, the open event is raised and the method
                // returns. When it returns true, control falls through to the error log below.
                if (!IxroLio.Portfolio.Resources.Controls.ctlExpositionByExpiryHistogram.Ⴄ<string>(key, '»', 'î'))
                {
                    // Passes `null` as the owner, unlike the other open paths, which pass the
                    // control's form.
                    IxroLio.UI.GlobalEvents.FireOnOpenStrategy(null, key, true);
                    return;
                }

                SecurityFactory.LogErrorFormat<zalneBex.Logger, string, object>(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.GetDebugger(360, 351), IxroLio.Portfolio.Properties.Resources.DecodeString(6, 1854806886, 4L), TextDecoder.GetStrategyName<galdaLio.Strategies.StrategyContext>(m, 96, 'y'), 563, 512);
            }
            catch (System.Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Writes a copy of `m` to a free path in the strategy folder under a fresh name and `ID`,
        /// then raises the open event for that copy. The in-memory strategy keeps its own name and
        /// `ID`.
        /// </summary>
        private void SaveStrategy(galdaLio.Strategies.StrategyContext m)
        {
            try
            {
                if (m == null)
                {
                    return;
                }

                string fileName = string.Empty;
                // When the check on the strategy name returns true, the name is built from the
                // main underlying's symbol and a timestamp, or from a fixed prefix and a
                // timestamp. Otherwise the strategy's own name is used.
                if (IxroLio.Portfolio.Resources.Controls.ctlExpositionByExpiryHistogram.Ⴄ<string>(TextDecoder.GetStrategyName<galdaLio.Strategies.StrategyContext>(m, 778, '̓'), 'π', 'Ε'))
                {
                    galdaLio.Security security = SuspendedContextPair.GetMainUnderlying<galdaLio.Strategies.StrategyContext>(m, 812, 831);
                    System.DateTime now;
                    // A `null` security also fails this type test and so takes the prefix branch.
                    if (security is galdaLio.Underlyings.Underlying)
                    {
                        string symbol = IxroLio.Portfolio.Views.ctlViewHistoryMesh.GetName<galdaLio.Security>(security as galdaLio.Underlyings.Underlying, 'ņ', 344);
                        string separator = BloombergSecurityImporter.DecodeString('Î', 790972791, null, 8);
                        now = PortfolioTabsControl.GetTimestamp(563, 'ȟ');
                        fileName = BloombergImportForm.JoinValues<string, string, string>(symbol, separator, CollectionHelpers.Ⴗ<string>(ref now, TextDecoder.LookupString(1020528886, 5, 3), '̡', 794), '͉', 'ͼ');
                    }
                    else
                    {
                        string prefix = ReflectionHelper.ႥႷ(8, 8, typeof(SeriesAccessor), 27350386);
                        now = PortfolioTabsControl.GetTimestamp(953, 'Ε');
                        fileName = CorrelationSettingsControl.BuildFileName<string, string>(prefix, CollectionHelpers.Ⴗ<string>(ref now, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴄ(1, 6, 456479835), 'W', 108), 'Ȟ', 'ȵ');
                    }
                }
                else
                {
                    fileName = TextDecoder.GetStrategyName<galdaLio.Strategies.StrategyContext>(m, 668, 'ʅ');
                }

                // The base name is normalized and extended with a fixed suffix before the
                // uniqueness search.
                fileName = CorrelationSettingsControl.BuildFileName<string, string>(BloombergImportForm.NormalizeText<string>(fileName, 860, 862), ChartPartControl3.DecodeString(4, typeof(CashFlowChartPart.DelegateCache), typeof(IxroLio.Portfolio.Views.ctlViewHistoryMesh.ႳႳႰ), 1105043899), 'ɇ', 'ɬ');

                int index = 1;
                string path;
                while (true)
                {
                    // The first candidate uses a format without a number, and later candidates
                    // include `index`. For example, if candidates 1 and 2 already exist, the loop
                    // ends with `index` 3.
                    if (index == 1)
                    {
                        path = IxroLio.Portfolio.Import.CsvImport.Format<string, object>(IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.ႠႣ(), fileName, 'ǝ', 'Ɯ');
                    }
                    else
                    {
                        path = PortfolioSettingsPanel3.FormatText<string, object, object>(IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.ႠႰ(), index.ToString(), fileName, 64, 19);
                    }

                    // Each candidate is joined to the strategy folder before its existence is
                    // checked, so uniqueness is tested against that folder only.
                    path = PortfolioSettingsPanel2.CombinePaths<string, string>(IxroLio.UI.Global.strategyFolder, path, 819, 828);
                    if (!StrategyChartPart.FileExists<string>(path, 'ǿ', 389))
                    {
                        break;
                    }

                    index++;
                }

                fileName = path;
                ChartPartControl2.LogDebug<zalneBex.Logger, object>(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.GetDebugger(594, 613), CorrelationSettingsControl.BuildFileName<string, string>(ReflectionHelper.ႥႷ(8, 7, typeof(SimulationChartPanel2), 27349633), fileName, 'ϫ', 'π'), 'ʳ', 645);

                // `Name` and `ID` are saved here and restored after `SaveToFile`. This lets the
                // file carry its own stem as its name and a new `Guid`, while the open strategy is
                // left as it was.
                System.Guid originalId = m.ID;
                string originalName = m.Name;
                m.Name = System.IO.Path.GetFileNameWithoutExtension(fileName);
                m.ID = System.Guid.NewGuid();
                bool saved = m.SaveToFile(fileName, galdaLio.Strategies.StrategyContext.DEFAULT_SAVE_VERIFY, true, true);
                // The restore happens whether or not the save succeeded.
                m.Name = originalName;
                m.ID = originalId;

                // On failure, the error from `LoadSave.GetLastException` is logged, an error
                // dialog is shown, and no open event is raised.
                if (!saved)
                {
                    zalneBex.Logger.Iceberg.Error(BloombergSecurityImporter.DecodeString('\u0099', 790973416, null, 0), calneVo.LoadSave.GetLastException());
                    beeUI.beeDialogs.ShowTaskError(IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.ႳႥ(), IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.ႠႼ(), true, this);
                    return;
                }

                // The open event is raised only when the control sits on a form.
                System.Windows.Forms.Form owner = base.FindForm();
                if (owner != null)
                {
                    IxroLio.UI.GlobalEvents.FireOnOpenStrategy(owner, fileName, true);
                }
            }
            catch (System.Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Copies the strategy file at path `m` into the strategy folder under a free name. It
        /// rewrites the copy with that name and a new `ID`, then asks the application to open it.
        /// Any exception is logged.
        /// </summary>
        private void OpenStrategyFile(string m)
        {
            try
            {
                // This check on `m` returns early when true, the opposite of how `OpenStrategy`
                // uses the same check.
                if (IxroLio.Portfolio.Resources.Controls.ctlExpositionByExpiryHistogram.Ⴄ<string>(m, '̌', '͙'))
                {
                    return;
                }

                // A source file that does not exist ends the method without any message.
                if (!StrategyChartPart.FileExists<string>(m, '͔', 814))
                {
                    return;
                }

                // The stem of the source path is the base name, normalized and given a fixed
                // suffix as in `SaveStrategy`.
                string fileName = PortfolioSettingsPanel.GetFileStem<string>(m, 791, '̐');
                fileName = CorrelationSettingsControl.BuildFileName<string, string>(BloombergImportForm.NormalizeText<string>(fileName, 927, 925), ChartPartControl3.DecodeString(2, typeof(MouseArgsHelper), typeof(PortfolioChartControl2.ChartDisplayMode), 1105043901), 'ω', 'Ϣ');

                int index = 1;
                string path;
                while (true)
                {
                    if (index == 1)
                    {
                        path = IxroLio.Portfolio.Import.CsvImport.Format<string, object>(IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.ႠႣ(), fileName, 'Ŏ', 'ď');
                    }
                    else
                    {
                        path = PortfolioSettingsPanel3.FormatText<string, object, object>(IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.ႠႰ(), index.ToString(), fileName, 723, 640);
                    }

                    path = PortfolioSettingsPanel2.CombinePaths<string, string>(IxroLio.UI.Global.strategyFolder, path, 496, 511);
                    if (!StrategyChartPart.FileExists<string>(path, 'ʼ', 710))
                    {
                        break;
                    }

                    index++;
                }

                fileName = path;
                ChartPartControl2.LogDebug<zalneBex.Logger, object>(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.GetDebugger(142, 185), CorrelationSettingsControl.BuildFileName<string, string>(ReflectionHelper.ႥႷ(1, 1, typeof(ArgumentChecker.ႳႳႨ), 27349639), fileName, 'à', 'Ë'), 'Ƴ', 389);

                // Copies the source into the chosen path, and from here on only the copy is
                // edited.
                ChartPartControl2.CopyFile<string, string>(m, fileName, true, 'Ϧ', 1002);
                object opened = galdaLio.Strategies.StrategiesManagement.OpenStrategyFile(fileName, false);
                // Only a `StrategyContext` result is renamed and given a new `ID`. Otherwise the
                // copied file keeps its stored name and `ID`, but the open event below still
                // fires.
                if (opened is galdaLio.Strategies.StrategyContext)
                {
                    galdaLio.Strategies.StrategyContext strategy = (galdaLio.Strategies.StrategyContext)opened;
                    // Download is aborted, and the strategy is renamed, re-identified, saved and
                    // closed in this order. The file is then reopened through the event.
                    strategy.AbortDownloadData();
                    strategy.Name = System.IO.Path.GetFileNameWithoutExtension(fileName);
                    strategy.ID = System.Guid.NewGuid();
                    strategy.SaveToFile(fileName, galdaLio.Strategies.StrategyContext.DEFAULT_SAVE_VERIFY, true, true);
                    galdaLio.Strategies.StrategiesManagement.CloseStrategyFile(strategy);
                }

                System.Windows.Forms.Form owner = base.FindForm();
                if (owner != null)
                {
                    IxroLio.UI.GlobalEvents.FireOnOpenStrategy(owner, fileName, true);
                }
            }
            catch (System.Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Entries with a live context go to `OpenStrategy`. For the rest, `Title` is checked and
        /// must name an existing file before the open request is raised with the form found for
        /// this control.
        /// </summary>
        private void OpenSelectedStrategies(object m, System.EventArgs as_)
        {
            System.Collections.Generic.List<SuspendedContextPair> selected = strategies;
            this.ResetState();
            if (selected == null)
            {
                return;
            }

            foreach (SuspendedContextPair item in selected)
            {
                if (item == null)
                {
                    continue;
                }

                if (item.GetContext() != null)
                {
                    OpenStrategy(item.GetContext());
                    continue;
                }

                // Entries whose `Title` passes this check are skipped without opening.
                if (IxroLio.Portfolio.Resources.Controls.ctlExpositionByExpiryHistogram.Ⴄ<string>(item.Title, '̂', '͗'))
                {
                    continue;
                }

                if (!StrategyChartPart.FileExists<string>(item.Title, 'I', 51))
                {
                    continue;
                }

                // The owner form is looked up again for each entry, and if none is found, that
                // entry is skipped.
                object owner = CollectionHelpers.FindForm<System.Windows.Forms.Control>(this, 148, 145);
                if (owner != null)
                {
                    CorrelationSettingsControl.RaiseOpenStrategy<object, string>(owner, item.Title, true, 175, 140);
                }
            }
        }

        /// <summary>
        /// Entries with a live context are saved as copies through `SaveStrategy`. All others are
        /// passed by `Title` to `OpenStrategyFile`, which does its own path checks.
        /// </summary>
        private void ProcessSelectedStrategies(object m, System.EventArgs as_)
        {
            System.Collections.Generic.List<SuspendedContextPair> selected = this.strategies;
            this.ResetState();
            if (selected == null)
            {
                return;
            }

            foreach (SuspendedContextPair item in selected)
            {
                if (item == null)
                {
                    continue;
                }

                if (item.GetContext() != null)
                {
                    SaveStrategy(item.GetContext());
                }
                else
                {
                    OpenStrategyFile(item.Title);
                }
            }
        }

        /// <summary>
        /// Only entries with a live context for which `IsRecalcPending` is false are passed by
        /// `Title` to `ShutdownStrategy`. A full redraw is flagged if any call returns true.
        /// </summary>
        private void RedrawIfChanged(object m, System.EventArgs as_)
        {
            System.Collections.Generic.List<SuspendedContextPair> selected = strategies;
            this.ResetState();
            if (selected == null)
            {
                return;
            }

            bool changed = false;
            foreach (SuspendedContextPair item in selected)
            {
                if (item == null || item.GetContext() == null)
                {
                    continue;
                }

                if (CurrencyRateControl.IsRecalcPending(item.GetContext(), 911, 917))
                {
                    continue;
                }

                // `|=` on `bool` always evaluates the right side, so every eligible entry is
                // processed even after one returns true.
                changed |= IxroLio.Portfolio.Resources.Controls.ctlPortfolio.ShutdownStrategy<string>(item.Title, 'ή', 'ν');
            }

            if (changed)
            {
                // These handlers only ever set the flag to true and never clear it.
                m_fullRedrawRequired = true;
            }
        }

        /// <summary>
        /// Only entries with suspended data are passed by `Title` to `IsStrategyResumed`. A full
        /// redraw is flagged when any call returns true, and `|=` keeps every call running.
        /// </summary>
        private void RedrawAfterUpdate(object m, System.EventArgs as_)
        {
            System.Collections.Generic.List<SuspendedContextPair> selected = strategies;
            this.ResetState();
            if (selected == null)
            {
                return;
            }

            bool changed = false;
            foreach (SuspendedContextPair item in selected)
            {
                if (item == null || item.GetSuspendedData() == null)
                {
                    continue;
                }

                changed |= HedgeChartControl.IsStrategyResumed<string>(item.Title, 896, 'ψ');
            }

            if (changed)
            {
                m_fullRedrawRequired = true;
            }
        }

        /// <summary>
        /// Resets the state first, then calls `ChooseColumns`.
        /// </summary>
        private void HandleRefresh(object m, System.EventArgs as_)
        {
            this.ResetState();
            ChooseColumns();
        }
    }
}

/*
 * Tracks the dates computed for each file node in the import dialog, shows them in the node's
 * cells and in the date inputs, and turns the user's tree selection into symbol selections or an
 * import when they confirm. UpdateNodeDates writes the date values, validity flags and completion
 * flag onto a node's MetaFileTag. ShowTagDates later reads those fields to fill and enable the
 * start and end inputs. onClickNode stores the clicked node in NodoSelezionato, which
 * ConfirmSelection reads when only one selection is allowed. The ImportCompleted event keeps its
 * handler list in the importCompletedHandler field and updates it with compare-and-swap loops.
 */
using System.Runtime.CompilerServices;
using System.Threading;

namespace MetaStockDataFeed
{
    public partial class MetastockImporter_ : global::DataFeed.SymbolSelectionWindow
    {
        /// <summary>
        /// DateTime.MaxValue marks a bound for which no date was found. Any other value is stored
        /// on the tag, flagged valid, and written to a cell as text in the application culture's
        /// short date pattern. The start date goes in the date column's cell and the end date in
        /// the period column's cell, each found by its DisplayIndex. For example, a start of
        /// MaxValue flags the start invalid, and that cell shows the localized text instead of a
        /// date.
        /// </summary>
        private void UpdateNodeDates(global::System.DateTime dataDefaultStart, global::System.DateTime dataDefaultEnd, global::MetaStockDataFeed.MetaFileTag MTag, global::DevComponents.AdvTree.Node nx)
        {
            if (global::System.DateTime.Compare(dataDefaultStart, global::System.DateTime.MaxValue) != 0)
            {
                MTag.Calculated_StartDate_isValid = true;
                MTag.Calculated_StartDate = dataDefaultStart;
                nx.Cells[this.GetDateColumn().DisplayIndex].Text = dataDefaultStart.ToString(My.MyProject.Application.Culture.DateTimeFormat.ShortDatePattern);
            }
            else
            {
                // Clearing this flag makes ShowTagDates disable the start input for this node.
                MTag.Calculated_StartDate_isValid = false;
                nx.Cells[this.GetDateColumn().DisplayIndex].Text = My.Resources.MetaStockDataFeed.LocalizedString10();
            }

            if (global::System.DateTime.Compare(dataDefaultEnd, global::System.DateTime.MaxValue) != 0)
            {
                MTag.Calculated_EndDate_isValid = true;
                MTag.Calculated_EndDate = dataDefaultEnd;
                nx.Cells[this.GetPeriodColumn().DisplayIndex].Text = dataDefaultEnd.ToString(My.MyProject.Application.Culture.DateTimeFormat.ShortDatePattern);
            }
            else
            {
                // Only the cell text changes here, so Calculated_EndDate_isValid and
                // Calculated_EndDate keep whatever values the tag already held.
                nx.Cells[this.GetPeriodColumn().DisplayIndex].Text = My.Resources.MetaStockDataFeed.LocalizedString10();
            }

            // This is set after both dates are stored. When ShowTagDates sees it as true, it
            // therefore reads dates that have already been written.
            MTag.AsynkCalcIsEnd = true;
        }

        /// <summary>
        /// The two type switches run one after the other. A MetaFileTag node becomes the selection,
        /// its dates are shown, and the help button is enabled. A Portfolio node becomes the
        /// selection with both date inputs disabled and the help button off. Any other tag,
        /// including null, matches neither pattern and leaves the current selection and controls
        /// unchanged.
        /// </summary>
        public void onClickNode(global::DevComponents.AdvTree.Node nod)
        {
            switch (nod.Tag)
            {
                case global::MetaStockDataFeed.MetaFileTag x_Tag:
                    {
                        this.NodoSelezionato = nod;
                        ShowTagDates(x_Tag);
                        this.get_HelpButton().Enabled = true;
                        break;
                    }

                default:
                    {
                        break;
                    }
            }

            switch (nod.Tag)
            {
                case global::torraNix.Portfolio _:
                    {
                        this.NodoSelezionato = nod;
                        // Passing null makes ShowTagDates disable both date inputs and return at
                        // once.
                        ShowTagDates(null);
                        this.get_HelpButton().Enabled = false;
                        break;
                    }

                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Both inputs are enabled only once the node's date calculation has finished. After that,
        /// an invalid date disables its own input again. For example, if the calculation has
        /// finished, the start is valid and the end is invalid, the start input is enabled and
        /// shows Calculated_StartDate, while the end input is disabled.
        /// </summary>
        private void ShowTagDates(global::MetaStockDataFeed.MetaFileTag TagNodeSelected)
        {
            if (TagNodeSelected is null)
            {
                this.get_StartDateInput().Enabled = false;
                this.get_EndDateInput().Enabled = false;
                return;
            }

            if (TagNodeSelected.AsynkCalcIsEnd)
            {
                this.get_StartDateInput().Enabled = true;
                this.get_EndDateInput().Enabled = true;
            }
            else
            {
                this.get_StartDateInput().Enabled = false;
                this.get_EndDateInput().Enabled = false;
            }

            if (TagNodeSelected.Calculated_StartDate_isValid)
            {
                // If the input throws when given the stored date, the catch assigns a fallback
                // value. The Visual Basic ProjectData calls record the error and then clear it.
                try
                {
                    this.get_StartDateInput().Value = TagNodeSelected.Calculated_StartDate;
                }
                catch (global::System.Exception ex)
                {
                    global::Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                    this.get_StartDateInput().Value = global::Microsoft.VisualBasic.CompilerServices.Conversions.ToDate(My.MyProject.Application.Culture.DateTimeFormat.ShortDatePattern);
                    global::Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                }

                try
                {
                    this.get_StartDateInput().Value = TagNodeSelected.Calculated_StartDate;
                }
                catch (global::System.Exception ex3)
                {
                    global::Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex3);
                    this.get_StartDateInput().Value = global::Microsoft.VisualBasic.CompilerServices.Conversions.ToDate(My.MyProject.Application.Culture.DateTimeFormat.ShortDatePattern);
                    global::Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                }
            }
            else
            {
                this.get_StartDateInput().Enabled = false;
            }

            if (TagNodeSelected.Calculated_EndDate_isValid)
            {
                // MaxDate is set before Value, so the end input cannot be moved past the last date
                // found for the file.
                try
                {
                    this.get_EndDateInput().MaxDate = TagNodeSelected.Calculated_EndDate;
                }
                catch (global::System.Exception ex5)
                {
                    global::Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex5);
                    this.get_EndDateInput().MaxDate = global::Microsoft.VisualBasic.CompilerServices.Conversions.ToDate(My.MyProject.Application.Culture.DateTimeFormat.ShortDatePattern);
                    global::Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                }

                try
                {
                    this.get_EndDateInput().Value = TagNodeSelected.Calculated_EndDate;
                }
                catch (global::System.Exception ex7)
                {
                    global::Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex7);
                    this.get_EndDateInput().MaxDate = global::Microsoft.VisualBasic.CompilerServices.Conversions.ToDate(My.MyProject.Application.Culture.DateTimeFormat.ShortDatePattern);
                    global::Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                }
            }
            else
            {
                this.get_EndDateInput().Enabled = false;
            }
        }

        private void HandleNoOp(object sender, global::System.EventArgs e)
        {
        }

        /// <summary>
        /// The interval and type combo values are converted to integers, and each stays -1 when
        /// nothing is selected. In multi-leg mode with multiple support, every selected file node
        /// under a portfolio adds one SymbolSelection. Without multiple support, only
        /// NodoSelezionato is used. Outside multi-leg mode, ImportSeries runs instead. In every
        /// branch the dialog then closes with OK, even if no selection was added.
        /// </summary>
        private void ConfirmSelection(object sender, global::System.EventArgs e)
        {
            int tick_price = -1;
            global::beeUI.ComboItem selectedItem = (global::beeUI.ComboItem)this.get_IntervalComboBox().SelectedItem;
            if (!(selectedItem is null))
            {
                tick_price = global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(selectedItem.Value);
            }

            int costi_ID = -1;
            selectedItem = (global::beeUI.ComboItem)this.get_TypeComboBox().SelectedItem;
            if (!(selectedItem is null))
            {
                costi_ID = global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(selectedItem.Value);
            }

            if (this.controlStore.IsMultiLeg)
            {
                if (base.SupportMultiple)
                {
                    foreach (global::DevComponents.AdvTree.Node portGroup in this.get_SymbolTree().Nodes)
                    {
                        // Only top-level nodes whose tag is a Portfolio are scanned, and only
                        // their direct children. Deeper nodes are never visited.
                        if (!(portGroup.Tag is global::torraNix.Portfolio))
                            continue;
                        foreach (global::DevComponents.AdvTree.Node node in portGroup.Nodes)
                        {
                            if (!node.IsSelected)
                                continue;
                            switch (node.Tag)
                            {
                                case global::MetaStockDataFeed.MetaFileTag fileTag:
                                    {
                                        // The meta value is cast to Metafile at each use, so a
                                        // value of any other type throws InvalidCastException and
                                        // stops the confirmation.
                                        object x_Tag = fileTag.meta;
                                        global::DataFeed.SymbolSelection itemPath = new global::DataFeed.SymbolSelection();
                                        itemPath.DataFeed = this.controlStore.FeedSource.DataFeedName;
                                        itemPath.Name = ((global::torraNix.Metafile)x_Tag).Name;
                                        itemPath.Symbol = ((global::torraNix.Metafile)x_Tag).Symbol;
                                        var psPath = (global::torraNix.Portfolio)portGroup.Tag;
                                        // The local symbol is the portfolio's folder joined with
                                        // the metafile's file name, for example a folder path plus
                                        // the file name stored in that metafile.
                                        itemPath.LocalSymbol = global::System.IO.Path.Combine(psPath.Path, ((global::torraNix.Metafile)x_Tag).FileName);
                                        // Every leg gets the same point value, lot size, tick ID
                                        // and broker cost ID, taken from the dialog's inputs.
                                        itemPath.PointValue = this.get_PriceInput().Value;
                                        itemPath.LotSize = this.get_VolumeInput().Value;
                                        itemPath.TickID = tick_price;
                                        itemPath.BrokerCostsID = costi_ID;
                                        base.MultipleSelection.Add(itemPath);
                                        break;
                                    }

                                default:
                                    {
                                        break;
                                    }
                            }
                        }
                    }
                }
                else if (!(this.NodoSelezionato is null))
                {
                    switch (this.NodoSelezionato.Tag)
                    {
                        case global::MetaStockDataFeed.MetaFileTag fileTag:
                            {
                                object x_Tag = fileTag.meta;
                                global::DevComponents.AdvTree.Node parentNode = this.NodoSelezionato.Parent;
                                // A selection is created only when the node's parent is a
                                // portfolio. Otherwise Selection keeps its previous value and
                                // nothing is added.
                                if (parentNode.Tag is global::torraNix.Portfolio psPath)
                                {
                                    base.Selection = new global::DataFeed.SymbolSelection();
                                    base.Selection.DataFeed = this.controlStore.FeedSource.DataFeedName;
                                    base.Selection.LocalSymbol = global::System.IO.Path.Combine(psPath.Path, ((global::torraNix.Metafile)x_Tag).FileName);
                                    base.Selection.Name = (x_Tag as global::torraNix.Metafile).Name;
                                    base.Selection.Symbol = ((global::torraNix.Metafile)x_Tag).Symbol;
                                    base.Selection.PointValue = this.get_PriceInput().Value;
                                    base.Selection.LotSize = this.get_VolumeInput().Value;
                                    base.Selection.TickID = tick_price;
                                    base.Selection.BrokerCostsID = costi_ID;
                                    // The single selection is stored in Selection and is also
                                    // appended to MultipleSelection.
                                    base.MultipleSelection.Add(base.Selection);
                                }

                                break;
                            }

                        default:
                            {
                                break;
                            }
                    }
                }
            }
            else
            {
                ImportSeries();
            }

            base.DialogResult = global::System.Windows.Forms.DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// The add accessor reads the current handler list and builds a new list that includes the
        /// value. CompareExchange publishes the new list only if the field still holds the list
        /// that was read. If another thread changed the field in between, the loop retries with the
        /// newer list, so handlers added at the same time are not lost.
        /// </summary>
        public event MetastockImporter_.ImportCompletedEventHandler ImportCompleted
        {
            add
            {
                MetastockImporter_.ImportCompletedEventHandler importCompletedEvent = this.importCompletedHandler;
                MetastockImporter_.ImportCompletedEventHandler claleAndler;
                do
                {
                    claleAndler = importCompletedEvent;
                    MetastockImporter_.ImportCompletedEventHandler value2 = (MetastockImporter_.ImportCompletedEventHandler)global::System.Delegate.Combine(claleAndler, value);
                    importCompletedEvent = Interlocked.CompareExchange(ref this.importCompletedHandler, value2, claleAndler);
                }
                while (importCompletedEvent != (object)claleAndler);
            }

            remove
            {
                MetastockImporter_.ImportCompletedEventHandler importCompletedEvent = this.importCompletedHandler;
                MetastockImporter_.ImportCompletedEventHandler claleAndler;
                do
                {
                    claleAndler = importCompletedEvent;
                    // Delegate.Remove drops the last occurrence of the value. If the value is not
                    // in the list, the list is returned unchanged, and removing the only handler
                    // leaves null.
                    MetastockImporter_.ImportCompletedEventHandler value2 = (MetastockImporter_.ImportCompletedEventHandler)global::System.Delegate.Remove(claleAndler, value);
                    importCompletedEvent = Interlocked.CompareExchange(ref this.importCompletedHandler, value2, claleAndler);
                }
                while (importCompletedEvent != (object)claleAndler);
            }
        }
    }
}

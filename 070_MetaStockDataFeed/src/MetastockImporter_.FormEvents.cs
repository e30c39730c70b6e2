/*
 * Handles the symbol selection window's events and turns the selected metafile node into a bar
 * series. ImportSeries reads the bars of the metafile on the selected node, keeps those dated
 * within the start and end date inputs, appends them to a new BarSerie and passes it with the
 * symbol to importCompletedHandler. Clicking a node tagged with a MetaFileTag passes it to
 * onClickNode and then confirms the selection. On load, a queued action either reselects the
 * stored directory and filter or clears them, depending on isImporting. Exceptions in tree refresh
 * and selection restore are caught and discarded.
 */
namespace MetaStockDataFeed
{
    public partial class MetastockImporter_ : global::DataFeed.SymbolSelectionWindow
    {
        /// <summary>
        /// Stops early in three cases: with no selected node it shows the localized message, with
        /// an untagged node it returns silently, and with a tag that is not a MetaFileTag it shows
        /// the same message.
        /// </summary>
        private void ImportSeries()
        {
            global::DataFeed.BarSerieInterface barSerie = new global::DataFeed.BarSerie();
            if ((NodoSelezionato == null))
            {
                global::System.Windows.Forms.MessageBox.Show(global::MetaStockDataFeed.My.Resources.MetaStockDataFeed.LocalizedString02());
                return;
            }

            if ((NodoSelezionato.Tag == null))
                return;

            if ((NodoSelezionato.Tag is global::MetaStockDataFeed.MetaFileTag))
            {
                object metafile = ((global::MetaStockDataFeed.MetaFileTag)NodoSelezionato.Tag).meta;
                // Both bounds are inclusive and compare full DateTime values, so a bar dated
                // exactly on the start or end input value is kept; with start 1 Jan and end 31
                // Jan, a bar at 31 Jan 00:00 stays in.
                object barList = global::System.Linq.Enumerable.ToList(global::System.Linq.Enumerable.Where(((global::torraNix.Metafile)metafile).GetBarSerie(false).GetItems(), metastockBar => (metastockBar.Date.CompareTo(get_StartDateInput().Value) >= 0) && (global::System.DateTime.Compare(metastockBar.Date, get_EndDateInput().Value) <= 0)));
                ((global::DataFeed.BarSerie)barSerie).Append((global::System.Collections.Generic.List<global::DataFeed.BarInterface>)barList);

                // The event fires only when a handler is attached; otherwise the filtered series
                // is built and then dropped.
                if ((importCompletedHandler != null))
                    importCompletedHandler(this, new GeneraBarSeriesCompletedEventArg((global::DataFeed.BarSerie)barSerie, ((global::torraNix.Metafile)metafile).GetSymbol));
            }
            else
                global::System.Windows.Forms.MessageBox.Show(global::MetaStockDataFeed.My.Resources.MetaStockDataFeed.LocalizedString02());
        }

        private void OnFormClosed(object e, global::System.Windows.Forms.FormClosedEventArgs v)
        {
            isInitialized = true;
        }

        private void OnLoad(object e, global::System.EventArgs v)
        {
            // When isImporting is set, the stored directory and filter are used to reselect a
            // node; otherwise both are cleared. Refresh runs whether or not reselection threw.
            global::System.Action restoreSelection = () =>
                        {
                            try
                            {
                                if (isImporting)
                                {
                                    SelectSpecificNode(currentDirectory, currentFilter);
                                }
                                else
                                {
                                    currentDirectory = string.Empty;
                                    currentFilter = string.Empty;
                                }
                            }
                            catch (global::System.Exception ex)
                            {
                                // Setting and at once clearing the project error discards the
                                // exception, so a failed reselection does not stop loading.
                                global::Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                                global::Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
                            }
                            this.Refresh();
                        };

            postLoadingActions.Add(restoreSelection);

            RunPostLoadingActions();
        }

        private void OnAfterLoad(object e, global::System.EventArgs v)
        {
        }

        private void OnBeforeClose(object e, global::System.EventArgs v)
        {
        }

        private void OnPreviewChanged(object e, global::System.EventArgs v)
        {
        }

        private void OnExpandAllClick(object e, global::System.EventArgs v)
        {
            get_SymbolTree().ExpandAll();
        }

        private void OnCollapseAllClick(object e, global::System.EventArgs v)
        {
            get_SymbolTree().CollapseAll();
        }

        private void OnTreeNodeClick(object e, global::DevComponents.AdvTree.TreeNodeMouseEventArgs v)
        {
            global::DevComponents.AdvTree.Node selectedNode = get_SymbolTree().SelectedNode;
            // Only nodes tagged with a MetaFileTag are handled; other nodes are ignored.
            // ConfirmSelection is called with null sender and arguments.
            if ((selectedNode.Tag is global::MetaStockDataFeed.MetaFileTag))
            {
                onClickNode(selectedNode);
                ConfirmSelection(null, null);
            }
        }

        private void OnRefreshTree(object e, global::System.EventArgs v)
        {
            try
            {
                // An empty tree is skipped; otherwise the first root node is handled as if clicked
                // and the layout is repainted.
                if (get_SymbolTree().Nodes.Count > 0)
                {
                    global::DevComponents.AdvTree.Node firstNode = get_SymbolTree().Nodes[0];
                    onClickNode(firstNode);
                    get_MainLayout().Refresh();
                }
            }
            catch (global::System.Exception ex)
            {
                global::Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                global::Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }

        }

        private void InitializeSelection(global::DataFeed.SymbolSelection symbol)
        {
            base.Initialize(symbol);
        }

        public delegate void ImportCompletedEventHandler(object sender, GeneraBarSeriesCompletedEventArg e);

        public class GeneraBarSeriesCompletedEventArg : global::System.EventArgs
        {
            public global::DataFeed.BarSerie BarSerie;
            /// <summary>
            /// The constructor always overwrites this default with its argument, which may be null.
            /// </summary>
            public string Symbol = string.Empty;

            public GeneraBarSeriesCompletedEventArg(global::DataFeed.BarSerie BarSerie, string Symbol)
            {
                this.BarSerie = BarSerie;
                // A null series is replaced by an empty BarSerie, so handlers receive a non-null
                // series.
                if (((object)this.BarSerie == null))
                    this.BarSerie = new global::DataFeed.BarSerie();

                this.Symbol = Symbol;
            }
        }
    }
}

/*
 * Shows or hides chart series when a custom legend cell is clicked, depending on whether the
 * clicked tag acts as Solo, Visualizza or VisualizzaTUTTO. Each legend item holds tags of this
 * same class in its cells. EseguiAzione walks the legend's custom items through those tags,
 * changing each one's series Enabled flag, its _Cheked state and its cell image.
 * _Last_cella_solo_cheked records the active Solo cell, and while it is set, Visualizza and
 * VisualizzaTUTTO clicks do nothing. Changes to many series are batched between SuspendUpdates and
 * ResumeUpdates, and the axes are rescaled at the end.
 */
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using beeScripts;
using fenviLin;
using Microsoft.VisualBasic;

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_ChartDotNet_Equity : BackTestReportBase_Aggregate
    {
        public partial class TagPerLegendAggregateChart
        {
            /// <summary>
            /// Runs on the clicked tag but may change every legend item's tag. The result depends
            /// on this tag's _Cheked value and on whether a Solo cell is already recorded.
            /// </summary>
            public void EseguiAzione()
            {
                switch (@_TipoDiAzione)
                {
                    case TipoDiAzione.Solo:
                        {
                            // Clicking the active Solo cell ends solo mode. Each series goes back
                            // to the _Cheked state of the tag in its item's Cells[1], so a series
                            // hidden by solo reappears only if its Visualizza toggle was on.
                            if (@_Cheked)
                            {
                                #region resetto stato
                                @_cella_solo.Image = @_file_UnChecked;
                                @_Cheked = false;
                                @_serie.Enabled = false;
                                _Last_cella_solo_cheked = null;

                                #region resetto le serie
                                foreach (LegendItem legendItem in @_legend.CustomItems)
                                {
                                    TagPerLegendAggregateChart t = (TagPerLegendAggregateChart)legendItem.Cells[1].Tag;
                                    // Some tags may have no series, and the null check skips them.
                                    // Alpha 0 makes the Visualizza cell transparent again,
                                    // removing the tint added when solo started.
                                    if (t._serie != null)
                                    {
                                        t._serie.Enabled = t._Cheked;
                                    }
                                    t._cella_Visualizza.BackColor = Color.FromArgb(0, 0, 0, 0);
                                }
                                #endregion
                                #endregion
                            }
                            else
                            {
                                // Starting solo tints every Visualizza cell semi-transparent red
                                // (alpha 125). This marks those toggles as inactive while solo is
                                // on.
                                foreach (LegendItem legendItem in @_legend.CustomItems)
                                {
                                    TagPerLegendAggregateChart t = (TagPerLegendAggregateChart)legendItem.Cells[1].Tag;
                                    t._cella_Visualizza.BackColor = Color.FromArgb(125, 255, 0, 0);
                                }
                                @_Cheked = true;

                                // Another Solo cell is already active, so only its series is
                                // swapped for this one; the other series were hidden when solo
                                // began. Example: solo on B, then solo on C, disables B, enables C
                                // and records C's cell.
                                if (_Last_cella_solo_cheked != null)
                                {
                                    #region lascio presente solo l'ultimo di solo
                                    TagPerLegendAggregateChart _cella_solo_Tag = ((TagPerLegendAggregateChart)@_Last_cella_solo_cheked.Tag);
                                    _Last_cella_solo_cheked.Image = _file_UnChecked;
                                    _cella_solo_Tag._Cheked = false;

                                    // Updates are suspended on the previous tag's chart so the
                                    // disable and the enable appear as one redraw.
                                    _cella_solo_Tag._chart.Series.SuspendUpdates();
                                    _cella_solo_Tag._serie.Enabled = false;

                                    _cella_solo.Image = _file_Checked;
                                    @_serie.Enabled = true;
                                    _Last_cella_solo_cheked = _cella_solo;
                                    _cella_solo_Tag._chart.Series.ResumeUpdates();
                                    #endregion
                                }
                                else
                                {
                                    #region visualizzo solo il suo
                                    // First solo: recording the cell here is what makes later
                                    // Visualizza and VisualizzaTUTTO clicks return early.
                                    _Last_cella_solo_cheked = _cella_solo;
                                    _cella_solo.Image = _file_Checked;

                                    _chart.Series.SuspendUpdates();

                                    foreach (LegendItem legendItem in @_legend.CustomItems)
                                    {
                                        // The Cells[2] tag is type-checked before the cast, so
                                        // items whose third cell holds something else are skipped.
                                        if ((legendItem.Cells[2].Tag is TagPerLegendAggregateChart))
                                        {
                                            TagPerLegendAggregateChart t = (TagPerLegendAggregateChart)legendItem.Cells[2].Tag;
                                            if (t == this)
                                            { t._serie.Enabled = true; }
                                            else
                                            {
                                                // Reaching a VisualizzaTUTTO tag stops the whole
                                                // loop, so items listed after it keep their current
                                                // Enabled state. Example: with items A, then a
                                                // VisualizzaTUTTO item, then B, solo on A leaves B
                                                // unchanged.
                                                if (t._TipoDiAzione == TipoDiAzione.VisualizzaTUTTO)
                                                {
                                                    break;
                                                }

                                                t._serie.Enabled = false;
                                            }
                                        }
                                    }
                                    _chart.Series.ResumeUpdates();
                                    #endregion
                                }
                            }
                        }

                        break;
                    case TipoDiAzione.Visualizza:
                        {
                            //se è solo checked
                            if (_Last_cella_solo_cheked != null)
                            {
                                // This return also skips the axis rescale at the end of the
                                // method, so the chart is left exactly as it was.
                                return;
                            }

                            // A plain toggle of this tag's own series, image and flag; no other
                            // legend item is touched.
                            if (_Cheked)
                            {
                                #region disattiva

                                //se arriviamo qui l'altro tag è disabilitato
                                @_serie.Enabled = false;
                                _cella_Visualizza.Image = @_file_UnChecked;
                                @_Cheked = false;
                                #endregion
                            }
                            else
                            {
                                #region attiva
                                @_serie.Enabled = true;
                                _Cheked = true;
                                _cella_Visualizza.Image = _file_Checked;
                                #endregion
                            }
                        }

                        break;
                    case TipoDiAzione.VisualizzaTUTTO:
                        {
                            if (_Last_cella_solo_cheked != null)
                            {
                                return;
                            }

                            if (_Cheked)
                            {
                                #region disattiva tutto

                                _Cheked = false;
                                _cella_Visualizza.Image = _file_UnChecked;

                                _chart.Series.SuspendUpdates();

                                // Every other tag is forced off, whatever its previous state. The
                                // clicked tag's own series is skipped, and only its flag and image
                                // change.
                                foreach (LegendItem legendItem in @_legend.CustomItems)
                                {
                                    TagPerLegendAggregateChart t = (TagPerLegendAggregateChart)legendItem.Cells[1].Tag;
                                    if (t != this)
                                    {
                                        t._serie.Enabled = false;
                                        t._Cheked = false;
                                        t._cella_Visualizza.Image = _file_UnChecked;
                                    }
                                }

                                _chart.Series.ResumeUpdates();
                                #endregion
                            }
                            else
                            {
                                #region attiva tutto

                                _Cheked = true;
                                _cella_Visualizza.Image = _file_Checked;

                                _chart.Series.SuspendUpdates();
                                // The reverse of the branch above: every other series is switched
                                // on and its Visualizza cell shows checked, whatever its state was
                                // before.
                                foreach (LegendItem legendItem in @_legend.CustomItems)
                                {
                                    TagPerLegendAggregateChart t = (TagPerLegendAggregateChart)legendItem.Cells[1].Tag;
                                    if (t != this)
                                    {
                                        t._serie.Enabled = true;
                                        t._Cheked = true;
                                        t._cella_Visualizza.Image = _file_Checked;
                                    }
                                }

                                _chart.Series.ResumeUpdates();
                                #endregion
                            }
                        }

                        break;
                }
                //ributta tutto e ricalcola
                _chart.ChartAreas[0].RecalculateAxesScale();
            }
        }
    }
}

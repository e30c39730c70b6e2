/*
 * Wires the scanner control's Add, Edit and Remove buttons to their condition operations, creates
 * the shared instance list once for the type, and defines a grid button editor whose click hands
 * its cell's row to the enclosing scanner. The editor starts from the cell's SuperGrid and climbs
 * the parent chain until it meets a ctlScanner, then calls LoadRowData with that row.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using lorreRia;
using zalneBex;
using jallaLix;
using beeUserFunctionManager;
using System.Linq.Expressions;

namespace garraTra
{
    public partial class ctlScanner : UserControl
    {
        private void AddButtonClick(object sender, EventArgs e)
        {
            this.AddCondition();
        }

        private void EditButtonClick(object sender, EventArgs e)
        {
            this.EditCondition();
        }

        private void RemoveButtonClick(object sender, EventArgs e)
        {
            this.RemoveCondition();
        }

        /// <summary>
        /// Runs once before the type is first used, so the static instances list exists before any
        /// ctlScanner is constructed.
        /// </summary>
        static ctlScanner()
        {
            instances = new List<ctlScanner>();
        }

        private sealed class GridColumnKind : GridButtonXEditControl
        {
            public GridColumnKind() : base()
            {
                global::FeedReader.VirtualListView.GetCellVisualStyle<GridButtonXEditControl>(this, true, 'Ϯ', 933);
                this.Click += OnEditorClick;
            }

            /// <summary>
            /// Does nothing when the editor has no cell, the cell has no row, or no ctlScanner is
            /// found above the grid.
            /// </summary>
            private void OnEditorClick(object sender, EventArgs e)
            {
                if ((this.EditorCell != null))
                {
                    if ((this.EditorCell.GridRow != null))
                    {
                        UserControl txset = FindScannerAncestor(this.EditorCell.SuperGrid);
                        if ((txset is ctlScanner))
                        {
                            ((ctlScanner)txset).LoadRowData(this.EditorCell.GridRow);
                        }
                    }
                }
            }

            /// <summary>
            /// Recursive walk that returns w itself if it is a scanner and otherwise tries its
            /// Parent. A null start, or reaching a control with no parent, yields null.
            /// </summary>
            private ctlScanner FindScannerAncestor(Control w)
            {
                if ((w is null))
                {
                    return null;
                }
                else
                {
                    object z = w as ctlScanner;
                    if ((z != null))
                    {
                        return (ctlScanner)z;
                    }
                    else
                    {
                        Control z1 = w.Parent;
                        if ((z1 != null))
                        {
                            return FindScannerAncestor(z1);
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }
        }

    }
}

/*
 * Renders a read-only grid cell for a what-if planner as an image: the cell holds either scenario
 * data (price date, value date, title, settings text) or a plain hint, and a nested label control
 * turns that data into marked-up text, draws it to a bitmap and paints the bitmap into the cell's
 * content bounds. The grid sees the label as the cell's render control through
 * IGridCellEditControl, and every edit hook refuses or ignores input. GetProposedSize and
 * CellRender build the same text, split it on one separator and measure it, sharing one cached
 * size. The file also declares three small holder types for menu, pricing and container data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Chain.Controls;
using CellVisualStyle = DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle;

namespace OptionChainGrid
{
    internal sealed partial class PropertyGridCell : GridCell
    {
        /// <summary>
        /// Chooses which text the cell shows; the renderer only handles Scenario and Hint, and any
        /// other value leaves the text empty.
        /// </summary>
        private CellKind _kind;
        private string _title;
        private string _hint;
        private Color _fillColor;
        private Color _borderColor;
        /// <summary>
        /// Holds the price date, value date and settings text that the Scenario layout reads
        /// through the getters below.
        /// </summary>
        private WhatIfSettings.SettingsValues _settings = new WhatIfSettings.SettingsValues();

        /// <summary>
        /// Starts as a Hint cell with empty strings, both dates at DateTime.MinValue and Empty
        /// colors, so a new cell renders an empty hint and uses the default colors.
        /// </summary>
        public PropertyGridCell()
        {
            _kind = CellKind.Hint;
            // With both dates equal, a Scenario cell built from these defaults shows a day span of
            // 0.
            _settings.ValueDate = _settings.PriceDate = DateTime.MinValue;
            _title = _settings.SettingsText = _hint = string.Empty;
            _fillColor = Color.Empty;
            _borderColor = Color.Empty;
            // Makes the grid create a CellEditorLabel to render this cell.
            RenderType = typeof(CellEditorLabel);
        }

        public CellKind GetCellKind()
        {
            return _kind;
        }

        public DateTime GetPriceDate()
        {
            return _settings.PriceDate;
        }

        public DateTime GetValueDate()
        {
            return _settings.ValueDate;
        }

        public string GetTitle()
        {
            return _title;
        }

        public string GetSettingsText()
        {
            return _settings.SettingsText;
        }

        public string GetHint()
        {
            return _hint;
        }

        public Color GetFillColor()
        {
            return _fillColor;
        }

        public Color GetBorderColor()
        {
            return _borderColor;
        }

        /// <summary>
        /// When a grid is attached and WhatIfPlannerForm.IsControlReady accepts it, the call is
        /// handed to the grid's thread with Invoke and this pass returns at once. Otherwise the
        /// render label is disposed before the base cell.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SuperGridControl grid = SuperGrid;
            if (grid != null && WhatIfPlannerForm.IsControlReady(grid, 617, 576))
            {
                grid.Invoke(new MethodInvoker(() => Dispose(disposing)));
                return;
            }

            // RenderControl may hold something other than a CellEditorLabel, so the cast is
            // checked before disposing.
            CellEditorLabel editor = RenderControl as CellEditorLabel;
            if (editor != null)
                editor.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Scenario and Hint select the two text layouts built in CellRender and GetProposedSize.
        /// </summary>
        public enum CellKind
        {
            Scenario = 0,
            Hint = 1
        }

        /// <summary>
        /// Label used as the cell's render control. It draws itself to a cached bitmap and then
        /// paints that bitmap into the grid; it never opens a real edit session.
        /// </summary>
        private sealed class CellEditorLabel : LabelX, IGridCellEditControl
        {
            /// <summary>
            /// Changes only through the EditorValueChanged setter or through a reset in
            /// InitializeContext.
            /// </summary>
            bool _editorValueChanged;
            /// <summary>
            /// Style passed by the grid in InitializeContext; while it is null, CellRender takes
            /// its background from a status color.
            /// </summary>
            CellVisualStyle _cellStyle;
            /// <summary>
            /// Keeps the bound cell, the cached bitmap, the editor panel and the last measured text
            /// size. A size of Size.Empty tells GetProposedSize to measure again.
            /// </summary>
            ctlWhatIfPlanner.CellDisplay _dataCell = new ctlWhatIfPlanner.CellDisplay();

            public CellEditorLabel()
            {
                _dataCell.CellSize = Size.Empty;

                this.BackColor = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.GetStatusColor(607, 630);
                CtlSimpleChain.ApplyLabelMarkup(this, true, 735, 743);
                this.Margin = new System.Windows.Forms.Padding(0);
                this.Padding = new System.Windows.Forms.Padding(0);
            }

            /// <summary>
            /// Turns each of R, G and B into text with its own decoded format and places the three
            /// pieces into a decoded template. Alpha is dropped. The result is the color part of
            /// the markup built in CellRender.
            /// </summary>
            private static string FormatColor(Color color)
            {
                string format = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175912, 2);
                string red = color.R.ToString(ctlQuickComparison.DecodeString(966056151, null, 1));
                string green = color.G.ToString(ctlQuickComparison.DecodeString(966056148, null, 2));
                return string.Format(format, red, green, color.B.ToString(ctlQuickComparison.DecodeString(966056145, null, 7)));
            }

            #region IGridCellEditControl Members

            public bool CanInterrupt
            {
                get
                {
                    return true;
                }
            }

            public CellEditMode CellEditMode
            {
                get
                {
                    return CellEditMode.NonModal;
                }
            }

            public GridCell EditorCell
            {
                get
                {
                    return _dataCell.Cell;
                }
                set
                {
                    _dataCell.Cell = value;
                }
            }

            /// <summary>
            /// Setting a new bitmap disposes the previous one. CellRender depends on this when it
            /// swaps bitmaps after a resize, so old bitmaps do not pile up.
            /// </summary>
            public Bitmap EditorCellBitmap
            {
                get
                {
                    return _dataCell.Thumbnail;
                }
                set
                {
                    if (_dataCell.Thumbnail != null)
                        _dataCell.Thumbnail.Dispose();

                    _dataCell.Thumbnail = value;
                }
            }

            public string EditorFormattedValue
            {
                get
                {
                    return string.Empty;
                }
            }

            public EditorPanel EditorPanel
            {
                get
                {
                    return _dataCell.Editor;
                }
                // Disposes the previous panel before storing the new one, so the label owns
                // whatever panel it holds.
                set
                {
                    if (_dataCell.Editor != null)
                        _dataCell.Editor.Dispose();

                    _dataCell.Editor = value;
                }
            }

            /// <summary>
            /// The label carries no value: reads return null and writes are ignored.
            /// </summary>
            public object EditorValue
            {
                get
                {
                    return null;
                }
                set
                {
                }
            }

            public bool EditorValueChanged
            {
                get
                {
                    return _editorValueChanged;
                }
                // Only a real change is recorded. A switch from false to true marks the bound cell
                // dirty once, and setting true again does not notify a second time.
                set
                {
                    if (_editorValueChanged == value)
                        return;

                    _editorValueChanged = value;
                    if (value && EditorCell != null)
                        EditorCell.SetEditorDirty(this);
                }
            }

            public Type EditorValueType
            {
                get
                {
                    return typeof(GridDoubleInputEditControl);
                }
            }

            public StretchBehavior StretchBehavior
            {
                get
                {
                    return StretchBehavior.Both;
                }
            }

            public bool SuspendUpdate { get; set; }

            public ValueChangeBehavior ValueChangeBehavior
            {
                get
                {
                    return ValueChangeBehavior.InvalidateRender;
                }
            }

            #endregion // IGridCellEditControl Members

            /// <summary>
            /// The edit methods return false, so the grid never enters or leaves an edit state
            /// through this control.
            /// </summary>
            public bool BeginEdit(bool enterParentOnSpawn)
            {
                return false;
            }

            public bool CancelEdit()
            {
                return false;
            }

            public void CellKeyDown(KeyEventArgs args)
            {
            }

            /// <summary>
            /// Draws the cell. It takes a size from the content bounds, picks colors, builds the
            /// text for the cell kind, measures it into the shared size cache, and renders the
            /// label to a bitmap that is then drawn onto g. Any exception is written to the console
            /// and stops the drawing without reaching the grid.
            /// </summary>
            public void CellRender(Graphics g)
            {
                try
                {
                    // Leaves without drawing when the bound cell is not a PropertyGridCell or
                    // there is no Graphics.
                    PropertyGridCell parentCell = EditorCell as PropertyGridCell;
                    if (!(parentCell is PropertyGridCell))
                        return;

                    if (g == null)
                        return;

                    Rectangle grect = parentCell.ContentBounds;
                    // The helper may change the rectangle it receives by reference, so the bounds
                    // are read again before the height is computed.
                    int cellWidth = CtlSimpleChain.ComputeRectangleKey(ref grect, 440, '\u01A2') + 1;
                    grect = parentCell.ContentBounds;
                    int cellHeight = CtlSimpleChain.ComputeRectangleKey(ref grect, 788, '\u030F') + 1;

                    // The helper result is increased by one, so a helper result of 0 gives 1 and
                    // the cell is skipped. Only sizes of at least 2 by 2 are drawn.
                    if (cellWidth < 2 || cellHeight < 2)
                        return;

                    // A new bitmap is made only when none exists or the size differs. For example,
                    // a cell growing from 80x20 to 100x20 gets a new bitmap, and the
                    // EditorCellBitmap setter disposes the old one.
                    if (_dataCell.Thumbnail == null || _dataCell.Thumbnail.Width != cellWidth || _dataCell.Thumbnail.Height != cellHeight)
                        EditorCellBitmap = new Bitmap(cellWidth, cellHeight);

                    string colorText = string.Empty;
                    Color cellBackgroundColor = _cellStyle != null
                        ? ChainHelpers.GetBackgroundColor(_cellStyle.Background, 611, '\u025A')
                        : IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.GetStatusColor(772, 813);
                    // A fill color on the cell overrides the background taken from the style or
                    // the fallback.
                    if (parentCell.GetFillColor() != Color.Empty)
                        cellBackgroundColor = parentCell.GetFillColor();

                    if (parentCell.GetBorderColor() != Color.Empty)
                        colorText = FormatColor(parentCell.GetBorderColor());

                    // With no border color, the text color follows the background brightness.
                    // Backgrounds brighter than 127 get one decoded color and darker ones get
                    // another, so the text stays readable against the fill.
                    if (WhatIfPlannerForm.IsBlankText(colorText, 944, '\u03F2'))
                    {
                        if (IxroLio.Chain.Forms.frmQuickComparison.GetBrightness(cellBackgroundColor, 900, 1010) > 127)
                            colorText = IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286957, null, 4);
                        else
                            colorText = ctlQuickComparison.DecodeString(966056148, null, 7);
                    }

                    // Keeps the label on the grid's default font family and size, always in
                    // Regular style, so measured and drawn text match the grid.
                    Font gridFont = parentCell.SuperGrid.DefaultVisualStyles.CellStyles.Default.Font;
                    if (gridFont != null && (gridFont.FontFamily != this.Font.FontFamily || gridFont.Size != this.Font.Size))
                        this.Font = new Font(gridFont, FontStyle.Regular);

                    string cellString = string.Empty;
                    CellKind kind = parentCell.GetCellKind();
                    if (kind == CellKind.Scenario)
                    {
                        // TimeSpan.Days gives whole days only. A price date 7 days and 5 hours
                        // after the value date gives 7, and a price date 2 days before it gives
                        // -2.
                        TimeSpan span = parentCell.GetPriceDate() - parentCell.GetValueDate();
                        // The settings text is added as a fourth format argument only when it is
                        // not blank; otherwise the three-argument template is used.
                        if (WhatIfPlannerForm.IsBlankText(parentCell.GetSettingsText(), 673, '\u02E3'))
                        {
                            cellString = string.Format(
                                IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175919, 8),
                                parentCell.GetPriceDate().ToString(ctlQuickComparison.DecodeString(966056157, null, 4)),
                                span.Days.ToString(),
                                parentCell.GetTitle());
                        }
                        else
                        {
                            cellString = string.Format(
                                WhatIfSettings.DecodeString(8L, 1052198706, 1),
                                new object[]
                                {
                                    parentCell.GetPriceDate().ToString(ctlQuickComparison.DecodeString(966056152, null, 1)),
                                    span.Days.ToString(),
                                    parentCell.GetTitle(),
                                    parentCell.GetSettingsText()
                                });
                        }
                    }
                    else if (kind == CellKind.Hint)
                    {
                        cellString = parentCell.GetHint();
                    }

                    // Splits on a decoded separator with StringSplitOptions.None, so empty
                    // segments count as lines. Text with no separator gives one segment.
                    string[] optionsSelected = cellString.Split(
                        new string[] { IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175883, 0) },
                        StringSplitOptions.None);

                    if (optionsSelected.Length == 0)
                    {
                        _dataCell.CellSize = TextRenderer.MeasureText(calneVo.Extensions.StripHTMLTags(cellString, '\0'), this.Font);
                    }
                    else
                    {
                        // Width is that of the widest segment after HTML tags are removed. Height
                        // is the font height times the number of segments, rounded. For example, 3
                        // segments at a font height of 15.4 give 46.2, which rounds to 46.
                        Size sizeF = Size.Empty;
                        for (int index = 0; index < optionsSelected.Length; index++)
                        {
                            Size measuredText = TextRenderer.MeasureText(calneVo.Extensions.StripHTMLTags(optionsSelected[index], '\0'), this.Font);
                            if (measuredText.Width > sizeF.Width)
                                sizeF.Width = measuredText.Width;
                        }

                        sizeF.Height = (int)Math.Round((double)(this.Font.GetHeight() * optionsSelected.Length));
                        // Writing the size here means the next GetProposedSize call returns this
                        // measurement instead of measuring again.
                        _dataCell.CellSize = sizeF;
                    }

                    // Wraps the text in markup together with the chosen color, for the label's
                    // markup renderer.
                    string formattedValue = string.Format(ctlQuickComparison.DecodeString(966056142, null, 4), colorText, cellString);

                    this.BackColor = cellBackgroundColor;
                    this.Width = cellWidth;
                    this.Height = cellHeight;
                    this.Text = formattedValue;
                    // The label is sized to the cell and rendered off-screen into the cached
                    // bitmap. The bitmap is then drawn one pixel up and left of the content
                    // bounds.
                    this.DrawToBitmap(_dataCell.Thumbnail, new Rectangle(0, 0, cellWidth, cellHeight));

                    g.DrawImage(_dataCell.Thumbnail, new Point(parentCell.ContentBounds.X - 1, parentCell.ContentBounds.Y - 1));
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }

            public bool EndEdit()
            {
                return false;
            }

            /// <summary>
            /// Returns the cached size whenever one exists, so a size set once by this method or by
            /// CellRender is reused until the cache becomes Size.Empty again. Otherwise it builds
            /// and measures the same text as CellRender, stores the size and returns it. A cell
            /// that is not a PropertyGridCell gets Size.Empty and nothing is cached.
            /// </summary>
            public Size GetProposedSize(Graphics g, GridCell cell, CellVisualStyle cellStyle, Size proposedSize)
            {
                if (_dataCell.CellSize != Size.Empty)
                    return _dataCell.CellSize;

                PropertyGridCell parentCell = EditorCell as PropertyGridCell;
                if (!(parentCell is PropertyGridCell))
                    return Size.Empty;

                Font parentFont = parentCell.SuperGrid.DefaultVisualStyles.CellStyles.Default.Font;
                if (parentFont != null && (parentFont.FontFamily != this.Font.FontFamily || parentFont.Size != this.Font.Size))
                    this.Font = new Font(parentFont, FontStyle.Regular);

                string cellString = string.Empty;
                CellKind kind = parentCell.GetCellKind();
                if (kind == CellKind.Scenario)
                {
                    TimeSpan span = parentCell.GetPriceDate() - parentCell.GetValueDate();
                    if (WhatIfPlannerForm.IsBlankText(parentCell.GetSettingsText(), 462, '\u018C'))
                    {
                        cellString = string.Format(
                            IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175906, 5),
                            parentCell.GetPriceDate().ToString(ctlQuickComparison.DecodeString(966056155, null, 2)),
                            span.Days.ToString(),
                            parentCell.GetTitle());
                    }
                    else
                    {
                        cellString = string.Format(
                            WhatIfSettings.DecodeString(1L, 1052198715, 8),
                            new object[]
                            {
                                parentCell.GetPriceDate().ToString(ctlQuickComparison.DecodeString(966056159, null, 6)),
                                span.Days.ToString(),
                                parentCell.GetTitle(),
                                parentCell.GetSettingsText()
                            });
                    }
                }
                else if (kind == CellKind.Hint)
                {
                    cellString = parentCell.GetHint();
                }

                string[] optionsSelected = cellString.Split(
                    new string[] { IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215175886, 5) },
                    StringSplitOptions.None);

                if (optionsSelected.Length == 0)
                {
                    _dataCell.CellSize = TextRenderer.MeasureText(calneVo.Extensions.StripHTMLTags(cellString, '\0'), this.Font);
                    return _dataCell.CellSize;
                }

                Size sizeF = Size.Empty;
                for (int index = 0; index < optionsSelected.Length; index++)
                {
                    Size measuredImagesSelectedText = TextRenderer.MeasureText(calneVo.Extensions.StripHTMLTags(optionsSelected[index], '\0'), this.Font);
                    if (measuredImagesSelectedText.Width > sizeF.Width)
                        sizeF.Width = measuredImagesSelectedText.Width;
                }

                sizeF.Height = (int)Math.Round((double)(this.Font.GetHeight() * optionsSelected.Length));
                _dataCell.CellSize = sizeF;

                return _dataCell.CellSize;
            }

            /// <summary>
            /// The grid calls this to bind the label to a cell and style. It clears the changed
            /// flag directly, without the setter, so the cell is not marked dirty.
            /// </summary>
            public void InitializeContext(GridCell cell, CellVisualStyle cellStyle)
            {
                this.EditorCell = cell;
                _cellStyle = cellStyle;
                _editorValueChanged = false;
            }

            public void OnCellMouseDown(MouseEventArgs args)
            {
            }

            public void OnCellMouseEnter(EventArgs args)
            {
            }

            public void OnCellMouseLeave(EventArgs args)
            {
            }

            public void OnCellMouseMove(MouseEventArgs args)
            {
            }

            public void OnCellMouseUp(MouseEventArgs args)
            {
            }

            /// <summary>
            /// Claims a key only when the grid does not want it.
            /// </summary>
            public bool WantsInputKey(Keys key, bool dataGridViewWantsInputKey)
            {
                return !dataGridViewWantsInputKey;
            }
        }

        /// <summary>
        /// Holds a plan item together with its context menu and its edit and delete entries; this
        /// file only declares the fields.
        /// </summary>
        internal sealed class ContextMenuHolder
        {
            internal galdaLio.WhatIf.WhatIfPlanItem planItem;
            internal ContextMenuStrip contextMenu;
            internal ToolStripMenuItem editMenuItem;
            internal ToolStripMenuItem deleteMenuItem;

            internal ContextMenuHolder()
            {
            }
        }

        /// <summary>
        /// Plain record of pricing inputs (color, flags, price, quantity, strike, call or put,
        /// symbol selection) with no behavior of its own.
        /// </summary>
        internal sealed class PricingState
        {
            internal Color color;
            internal bool isEnabled;
            internal bool isActive;
            internal double price;
            internal int quantity;
            internal double strike;
            internal bool isCall;
            internal DataFeed.SymbolSelection selection;

            internal PricingState()
            {
            }
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime order these fields freely, so the struct must not be
        /// passed to native code that expects a fixed layout.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct ContainerState
        {
            internal HandleRef handle;
            internal IContainer components;
            internal PanelEx panel;
        }
    }
}

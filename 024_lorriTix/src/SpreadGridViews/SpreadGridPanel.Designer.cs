namespace SpreadGridViews
{
    using lorriTix;
    using lorriTix.Resources.Classes;
    using lorriTix.Resources.Controls;
    using lorriTix.Resources.Forms;
    using beeUI;
    using DataFeed;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    internal sealed partial class SpreadGridPanel : GridPanel
    {
        /// <summary>
        /// Create a custom grid
        /// </summary>
        public SpreadGridPanel(GridElement c = null)
        {
            InitializeComponent(c);
            ctlCointegrationResult_it.SetPanelOption(this, true, '\u0007', '\u0011');
            frmSpreadSymbols.SetPanelOption(this, false, 143, 211);
            FrmRealMarketSettingsHeaders.SetContainerOption(this, true, 836, 814);
            DateConverter.SetPanelOption(this, false, 281, 'Ś');
            lorriTix.frmSpreadGridView.GetHeaderElement(this, 10, 's').Visible = false;
            this.ExpandButtonType = ExpandButtonType.Square;
            this.ShowTreeButton = false;
            this.ShowTreeButtons = false;
            this.ShowTreeLines = false;
        }

        private void InitializeComponent(GridElement c)
        {
            List<GenericColumnTag> e = new List<GenericColumnTag>
            {
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    columnID = ColumnId.Symbol,
                    HeaderText = ResourceKeyFactory.GetText(5, 'x', typeof(frmOverspreadNotification.TextContext), 2017122795),
                    ReadOnly = true
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnId.Price,
                    HeaderText = CtlPairsPortfolio_it.GetText(0, null, 1851837734, '\u0005'),
                    ReadOnly = true
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnId.CloseTime,
                    HeaderText = ResourceKeyFactory.GetText(0, 'l', typeof(CointegrationResultForm.ProgressTextContext), 2017122773),
                    ReadOnly = true
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnId.Value,
                    HeaderText = CtlPairsPortfolio_it.GetText(7, null, 1851837775, 'Ú'),
                    ReadOnly = true,
                    CellType = typeof(CurrencyGridCell)
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnId.ProfitLoss,
                    HeaderText = FrmRealMarketSettingsHeaders.GetText(null, 648955469, 28, 1),
                    ReadOnly = true,
                    CellType = typeof(CurrencyGridCell)
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    columnID = ColumnId.Status,
                    HeaderText = ctlSpreadViewTechnical.GetText(0, null, 413882272),
                    ReadOnly = true,
                    IsVisible = false
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    columnID = ColumnId.Comment,
                    HeaderText = ctlSpreadViewStrategy_it.GetText('*', null, 427993578, 5),
                    IsVisible = false
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    columnID = ColumnId.OpenTime,
                    HeaderText = CointegrationPair_it.GetResourceText(null, 1677996613, 8),
                    ReadOnly = true,
                    IsVisible = false
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnId.Quantity,
                    HeaderText = FrmRealMarketSettingsHeaders.GetText(null, 648955500, 5, 5),
                    ReadOnly = true,
                    IsVisible = false
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    columnID = ColumnId.LimitPriceType,
                    HeaderText = ctlSpreadViewStrategy_it.GetText('\u0099', null, 427993555, 4),
                    ReadOnly = true,
                    IsVisible = false
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnId.StopPrice,
                    HeaderText = ctlSpreadViewControl.GetText(1438618438, null, 1),
                    ReadOnly = true,
                    IsVisible = false
                }
            };

            Font p = null;
            if (c != null && ctlSpreadViewStatistical_it.GetSuperGrid(c, 'Ȳ', 'ȿ') != null)
            {
                Form form = CointegrationResultForm.FindParentForm(ctlSpreadViewStatistical_it.GetSuperGrid(c, '\u0086', '\u008B'), '˾', 699);
                if (form != null)
                {
                    p = QQResult.GetFont(form, 371, 336);
                }
            }

            #region create the columns
            if (p == null)
            {
                // Create the panel font
                Font panelFont = new Font(MainRibbonForm.ReadTableString('ù', 1958736192, 3), 9.0F, FontStyle.Regular);
                {
                    GenericColumnTag.CreateColumns(this, e, panelFont);
                    lorriTix.Resources.Classes.Filters.ApplyFont(this, panelFont, 580, 522);
                }
                return;
            }

            GenericColumnTag.CreateColumns(this, e, p);
            #endregion create the columns

            GridStyle.SetGridPanelStyle(this, p);
        }

        #region methods

        public void LoadRows(SpreadPosition c)
        {
            // Add the items to the grid
            BeginDataUpdate();
            try
            {
                CellValueSetter.ClearRows(this, 806, 769);

                if (c == null)
                {
                    return;
                }

                object e = c.GetLegs();

                if (e is IList<PairOrderPosition> &&
                    (e as IList<PairOrderPosition>).Count >= 1)
                {
                    foreach (PairOrderPosition t in from i in (IList<PairOrderPosition>)e orderby i.CloseTime() descending select i)
                    {
                        if (t == null)
                        {
                            continue;
                        }
                        GridRow v = new GridRow();
                        ctlCointegrationResult_it.SetElementTag(v, t, 65, 76);
                        GridHelper.InitializeRow(v, this, 'ȡ', 'ȁ');
                        Rows.Add(v);

                        UpdateRow(v, t);
                    }

                }
            }
            catch (Exception x)
            {
                zalneBex.Logger.Overspread.Error(x);
            }
            finally
            {
                base.EndDataUpdate();
            }
        }

        public void PopulateRows(SpreadPosition c)
        {
            // Add the items to the grid
            BeginDataUpdate();
            try
            {
                if (c == null)
                {
                    return;
                }

                object e = c.GetLegs();

                if (e is IList<PairOrderPosition> &&
                    (e as IList<PairOrderPosition>).Count >= 1)
                {
                    foreach (PairOrderPosition t in from i in (IList<PairOrderPosition>)e orderby i.CloseTime() descending select i)
                    {
                        if (t == null)
                        {
                            continue;
                        }
                        var v = FindRow(t);
                        if (!(v is GridRow))
                        {
                            v = new GridRow();
                            ctlCointegrationResult_it.SetElementTag(v, t, 339, 350);
                            GridHelper.InitializeRow(v, this, '̈', '̨');
                            Rows.Add(v);
                        }

                        UpdateRow(v, t);
                    }
                }
            }
            catch (Exception x)
            {
                zalneBex.Logger.Overspread.Error(x as Exception);
            }
            finally
            {
                base.EndDataUpdate();
            }
        }

        /// <summary>
        /// Fill the visible cells of a row with the values of an order
        /// </summary>
        private void UpdateRow(GridRow g, PairOrderPosition r)
        {
            if (g == null || r == null)
            {
                return;
            }

            foreach (GridColumn c in Columns)
            {
                if (c == null || !frmOverspreadNotification.IsElementVisible(c, 807, '͚'))
                {
                    continue;
                }

                var cell = CointegrationParams.GetCell(lorriTix.Resources.Forms.frmSpreadGridView.GetCells(g, 'ǥ', 408), c, 289, 282) as GridCell;

                if (cell == null)
                {
                    continue;
                }

                var h = cell as CurrencyGridCell;
                if (h is CurrencyGridCell)
                {
                    string currencyCode = r.CurrencyCode();
                    if (!MainForm.Scanner.IsEmpty(currencyCode, 411, 'ƕ'))
                    {
                        CellValueSetter.SetCurrencyCode(h, currencyCode, 'ƶ', 'Ƙ');
                    }
                }

                GenericColumnTag columnTag = PairEditDialog.GetGridElementTag(c, 'W', 102) as GenericColumnTag;
                if (columnTag is GenericColumnTag)
                {
                    try
                    {
                        switch ((ColumnId)columnTag.columnID)
                        {
                            case ColumnId.Symbol:
                                {
                                    lorriTix.ctlSpreadViewStatistical.SetCellValue(cell, r.Symbol(), 926, 'ς');
                                    break;
                                }
                            case ColumnId.Price:
                                {
                                    lorriTix.ctlSpreadViewStatistical.SetCellValue(cell, r.Price(), 438, 'Ǫ');
                                    break;
                                }
                            case ColumnId.CloseTime:
                                {
                                    DateTime closeTime = r.CloseTime();
                                    lorriTix.ctlSpreadViewStatistical.SetCellValue(cell, ctlCointegrationResult.FormatDate(ref closeTime, FrmRealMarketSettingsHeaders.GetText(null, 648955517, 14, 3), 704, 646), 978, 'Ύ');
                                    break;
                                }
                            case ColumnId.Value:
                                {
                                    lorriTix.ctlSpreadViewStatistical.SetCellValue(cell, r.Value(), 253, '¡');
                                    break;
                                }
                            case ColumnId.ProfitLoss:
                                {
                                    lorriTix.ctlSpreadViewStatistical.SetCellValue(cell, r.ProfitLossValue(), 702, 'ˢ');
                                    break;
                                }
                            case ColumnId.Status:
                                {
                                    lorriTix.ctlSpreadViewStatistical.SetCellValue(cell, PairOrderPosition.StatusText(r.Status()), 397, 'Ǒ');
                                    break;
                                }
                            case ColumnId.Comment:
                                {
                                    lorriTix.ctlSpreadViewStatistical.SetCellValue(cell, r.Comment(), 855, '̋');
                                    break;
                                }
                            case ColumnId.OpenTime:
                                {
                                    DateTime openTime = r.OpenTime();
                                    cell.Value = openTime.ToString(FrmRealMarketSettingsHeaders.GetText(null, 648955512, 3, 6));
                                    break;
                                }
                            case ColumnId.Quantity:
                                {
                                    cell.Value = r.Quantity();
                                    break;
                                }
                            case ColumnId.LimitPriceType:
                                {
                                    cell.Value = PairOrderPosition.LimitPriceTypeText(r.LimitPriceType());
                                    break;
                                }
                            case ColumnId.StopPrice:
                                {
                                    cell.Value = r.StopPrice();
                                    break;
                                }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        private GridRow FindRow(PairOrderPosition c)
        {
            if (c == null)
            {
                return null;
            }

            foreach (GridRow p in Rows)
            {
                if (!(p is GridRow))
                {
                    continue;
                }

                PairOrderPosition t = PairEditDialog.GetGridElementTag(p, 'd', 85) as PairOrderPosition;

                if (!(t is PairOrderPosition))
                {
                    continue;
                }

                if (!lorriTix.Resources.Controls.Columns.AreEqual(t.OrderId(), c.OrderId(), 109, 86))
                {
                    continue;
                }

                return p;

            }

            return null;
        }
        #endregion methods

        #region  Static Functions 


        [System.Security.SecuritySafeCritical]  
        static SpreadGridPanel() { ResourceInitializer.Initialize(); }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ColorEx GetStyleColor(DevComponents.DotNetBar.ItemStyle style, short key1, short key2)
        {
            switch ((key1 ^ key2) - 96)
            {
                case 0:
                    return style.BorderColor;
                case 1:
                    return style.ForeColor;
                default:
                    return default(DevComponents.DotNetBar.ColorEx);
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static byte[] ReadPayload(BinaryReader reader, int count, char key1, short key2)
        {
            return (key1 ^ key2) - 117 == 0 ? reader.ReadBytes(count) : null;
        }

        [System.Security.SecuritySafeCritical]
        internal static int ShowMessageDialog(string caption, string message, string[] buttons, IWin32Window owner, string details, string footer, bool showOption, string optionText, char key1, char key2)
        {
            if ((key1 ^ key2) - 16 != 0)
            {
                return 3;
            }

            return beeDialogs.ShowTaskDialog(caption, message, buttons, owner, details, footer, showOption, optionText);
        }

        [System.Security.SecuritySafeCritical]
        internal static GridCaption GetCaption(GridPanel panel, int key1, int key2)
        {
            return (key1 ^ key2) - 93 == 0 ? panel.Caption : null;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetRowText(GridTextRow row, string text, int key1, short key2)
        {
            if ((key1 ^ key2) - 17 == 0)
            {
                row.Text = text;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetConnectedFeedNames(char key1, char key2)
        {
            return (key2 ^ key1) - 10 == 0 ? DataManager.GetConnectedDataFeeds() : null;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.DataVisualization.Charting.Axis GetAxisX2(System.Windows.Forms.DataVisualization.Charting.ChartArea area, char key1, int key2)
        {
            return (key1 ^ key2) - 72 == 0 ? area.AxisX2 : null;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetCursorAxisType(System.Windows.Forms.DataVisualization.Charting.Cursor cursor, System.Windows.Forms.DataVisualization.Charting.AxisType axisType, int key1, short key2)
        {
            if ((key1 ^ key2) - 84 == 0)
            {
                cursor.AxisType = axisType;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAxisMaximum(System.Windows.Forms.DataVisualization.Charting.Axis axis, double maximum, char key1, int key2)
        {
            if ((key2 ^ key1) - 103 == 0)
            {
                axis.Maximum = maximum;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static Rectangle GetClientBounds(Control control, int key1, short key2)
        {
            return (key2 ^ key1) - 18 == 0 ? control.ClientRectangle : default(Rectangle);
        }

        #endregion  static functions 
    }
}

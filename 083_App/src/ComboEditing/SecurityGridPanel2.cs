/*
 * Provides a SuperGrid panel for records. Its visible columns are edited with combo boxes or
 * double inputs, and hidden columns hold the ids behind each combo and the row's owner. The static
 * methods take grid event arguments: FormatCellValue turns Mode and Kind integers into display
 * text, ValidateEdit decides whether an edit may start and prepares the combo editor, and
 * SaveCellEdit writes Value1 or Value2 to the database or hands combo columns to ComboCellEditor.
 * CommitRecord and InsertRecord run parameterised MySQL commands inside a POTransaction on the
 * shared ConnectionHolder.Connection; on any exception they roll back, log and report failure.
 * Every row is keyed by a boxed int record id in GridRow.Tag, and the edit and delete paths also
 * compare the hidden OwnerId cell against BrokerEditForm.ComputeKey.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManager2;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;

namespace ComboEditing
{
    /// <summary>
    /// Sealed panel whose columns are fixed by the constructor. The static helpers find their way
    /// back to this schema only through each column's GenericColumnTag and the ColumnId it carries,
    /// not through the panel instance.
    /// </summary>
    internal sealed class SecurityGridPanel2 : GridPanel
    {
        #region identificativi dello schema

        /// <summary>
        /// The handlers cast tag.columnID to this enum to choose a case, so each value must match
        /// the columnID given to a tag in the constructor. The members are declared in the same
        /// order as the tags are listed there.
        /// </summary>
        internal enum ColumnId
        {
            Choice1,
            Value1,
            Value2,
            Mode,
            Kind,
            Choice2,
            Choice3,
            Choice4,
            /// <summary>
            /// The four ChoiceNId values name hidden cells that hold the id behind the matching
            /// ChoiceN combo. ValidateEdit and SaveCellEdit pass these cells to ComboCellEditor
            /// together with the edit arguments.
            /// </summary>
            Choice1Id,
            Choice2Id,
            Choice3Id,
            Choice4Id,
            /// <summary>
            /// The hidden owner cell of a row. ValidateEdit requires a boxed int here, SaveCellEdit
            /// unboxes it directly, and CommitRecord reads it through GetIntCell with -1 as the
            /// fallback.
            /// </summary>
            OwnerId
        }
        #endregion identificativi dello schema

        #region ctor

        /// <summary>
        /// Builds every column from one tag list and then sets the panel options and title. A new
        /// panel is empty; rows are added by the callers.
        /// </summary>
        public SecurityGridPanel2()
            : base()
        {
            // The first eight tags are editable and name an EditorType: combo columns use
            // GridComboBoxExEditControl, and Value1 and Value2 use the double input control. The
            // last five are read-only, hidden and have no editor, so they only carry values that
            // the handlers read with GetCell.
            object VL = new System.Collections.Generic.List<beeUI.GenericColumnTag>()
            {
                new beeUI.GenericColumnTag()
                {
                    columnID = ColumnId.Choice1,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(GridComboBoxExEditControl),
                    HeaderText = FormLegend.Ⴃ(2, 12L, null, 539268569)
                },
                new beeUI.GenericColumnTag()
                {
                    columnID = ColumnId.Value1,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(beeUI.beeGridDoubleInputEditControl),
                    HeaderText = SymbolManager2.Properties.Resources.Ⴍ(2042845618, null, 7)
                },
                new beeUI.GenericColumnTag()
                {
                    columnID = ColumnId.Value2,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(beeUI.beeGridDoubleInputEditControl),
                    HeaderText = ColumnMappingWizard.DecodeString(0, null, 1188772427)
                },
                new beeUI.GenericColumnTag()
                {
                    columnID = ColumnId.Mode,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(GridComboBoxExEditControl),
                    HeaderText = ColumnMappingWizard.DecodeString(3, null, 1188772102)
                },
                new beeUI.GenericColumnTag()
                {
                    columnID = ColumnId.Kind,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(GridComboBoxExEditControl),
                    HeaderText = FrmDataLogin.Ⴅ(1857197067, 5, typeof(DataManagerExt), 4)
                },
                new beeUI.GenericColumnTag()
                {
                    columnID = ColumnId.Choice2,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(GridComboBoxExEditControl),
                    HeaderText = ParameterNames.Ⴗ(6, 376848781, null)
                },
                new beeUI.GenericColumnTag()
                {
                    columnID = ColumnId.Choice3,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(GridComboBoxExEditControl),
                    HeaderText = FormText.ႠႭ(7, 1083009306, 23)
                },
                new beeUI.GenericColumnTag()
                {
                    columnID = ColumnId.Choice4,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(GridComboBoxExEditControl),
                    HeaderText = FrmDataLogin.Ⴅ(1857194367, 1, typeof(StyleApplier), 0)
                },

                #region helpers
                new beeUI.GenericColumnTag()
                {
                    columnID = ColumnId.Choice1Id,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = true,
                    HeaderText = ParameterNames.Ⴗ(7, 376849940, null),
                    IsVisible = false
                },
                new beeUI.GenericColumnTag()
                {
                    columnID = ColumnId.Choice2Id,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = true,
                    HeaderText = ParameterNames.Ⴗ(8, 376849940, null),
                    IsVisible = false
                },
                new beeUI.GenericColumnTag()
                {
                    columnID = ColumnId.Choice3Id,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = true,
                    HeaderText = ParameterNames.Ⴗ(6, 376849968, null),
                    IsVisible = false
                },
                new beeUI.GenericColumnTag()
                {
                    columnID = ColumnId.Choice4Id,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = true,
                    HeaderText = ParameterNames.Ⴗ(0, 376850115, null),
                    IsVisible = false
                },
                new beeUI.GenericColumnTag()
                {
                    columnID = ColumnId.OwnerId,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                    AutoSize = true,
                    ReadOnly = true,
                    HeaderText = SymbolManager2.Properties.Resources.Ⴍ(2042845574, null, 1),
                    IsVisible = false
                }
                #endregion helpers
            };

            // CreateColumns turns the tag list into grid columns; the font argument is passed as
            // null. The static calls after it each take this panel and set one panel option.
            beeUI.GenericColumnTag.CreateColumns(this, VL as System.Collections.Generic.List<beeUI.GenericColumnTag>, (System.Drawing.Font)null);
            BrokerCostsForm2.ႭႨ<GridPanel, System.Drawing.Font>(this, (System.Drawing.Font)null, 801, 885);
            FormDividends.Ⴍ<GridPanel>(this, true, 650, 672);
            StyleApplier.ApplyGridPanelOptions<GridPanel>(this, true, 172, 190);
            ProgressForm.SetReadOnly<GridContainer>(this, false, 814, '̝');
            StyleApplier.ApplyGridPanelOptions<GridPanel>(this, true, 760, 747);
            FuturesSymbolEditor.SetSelectionGranularity<GridPanel>(this, SelectionGranularity.Cell, 504, 389);
            FuturesPanel.ႰႠ<GridPanel>(this, ExpandButtonType.Circle, 839, '͡');
            BrokerEditForm.SetShowTreeButton<GridContainer>(this, true, 511, 454);
            DataManagerExt.Ⴅ<GridPanel>(this, true, 224, 168);
            // Tree lines are drawn because a row can hold a child panel (see CreateChildPanel).
            // With EnterKeySelectsNextRow off, pressing Enter does not move the selection down a
            // row.
            ShowTreeLines = true;
            EnterKeySelectsNextRow = false;

            // The title row is shown with markup enabled, so its text may carry markup, and it is
            // fixed at 24 pixels high.
            Title.Visible = true;
            (Title as GridTextRow).EnableMarkup = true;
            (Title as GridTextRow).Text = FrmDataLogin.Ⴅ(1857197063, 15, typeof(BrokerEntryForm.FeedDownloader), 1);
            (Title as GridTextRow).RowHeight = 24;
        }
        #endregion ctor

        #region CreateChildPanel(GridRow m)
        /// <summary>
        /// Returns the one SecurityGridPanel2 nested under the given row, creating and attaching it
        /// only when none exists yet, so repeated calls never stack duplicate child panels. A null
        /// row gives null.
        /// </summary>
        public static SecurityGridPanel2 CreateChildPanel(GridRow m)
        {
            if (m == null)
            {
                return null;
            }

            // The first child of the right type wins; other kinds of child elements are passed
            // over.
            foreach (GridElement e in m.Rows)
            {
                if (e is SecurityGridPanel2)
                {
                    return e as SecurityGridPanel2;
                }
            }

            // The new panel is added to the row's own Rows collection, which makes it a nested
            // child of that row.
            SecurityGridPanel2 n = new SecurityGridPanel2();
            m.Rows.Add(n);

            return n;
        }
        #endregion CreateChildPanel(GridRow m)

        #region FormatCellValue(GridGetCellFormattedValueEventArgs m)
        /// <summary>
        /// Replaces the display text of Mode and Kind cells with fixed strings for the known
        /// integer codes. Every other column, and every unknown code, keeps the grid's default
        /// formatting. Each missing piece of the event returns quietly without touching
        /// FormattedValue.
        /// </summary>
        public static void FormatCellValue(GridGetCellFormattedValueEventArgs m)
        {
            if (m == null)
            {
                return;
            }
            if (m.GridCell == null)
            {
                return;
            }
            if (m.GridCell.GridRow == null)
            {
                return;
            }
            if (m.GridCell.GridColumn == null)
            {
                return;
            }
            if (m.GridPanel == null)
            {
                return;
            }

            // A column built without a GenericColumnTag has no ColumnId, so it is left
            // unformatted.
            beeUI.GenericColumnTag tag = m.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;
            if (tag == null)
            {
                return;
            }

            // The result of this unboxing is discarded, but the cast still runs. A row whose Tag
            // is not a boxed int throws here before any formatting happens.
            _ = (int)m.GridCell.GridRow.Tag;

            switch ((ColumnId)tag.columnID)
            {
                case ColumnId.Mode:
                    if (m.GridCell.Value == null)
                    {
                        return;
                    }
                    // Unboxing accepts only a boxed int. A value of 1 stored as a long, for
                    // example, throws, is caught, and leaves mode at -1, so the cell shows its raw
                    // value.
                    int mode = -1;
                    try
                    {
                        mode = (int)m.GridCell.Value;
                    }
                    catch
                    {
                        mode = -1;
                    }
                    // Only the codes 0 and 1 get text; a Mode value of 2 keeps its default
                    // display.
                    if (mode == 0)
                    {
                        m.FormattedValue = ParameterNames.Ⴗ(2, 376848786, null);
                    }
                    else if (mode == 1)
                    {
                        m.FormattedValue = BrokerCostForm.DecodeString(7, 0L, 1351607773);
                    }
                    break;
                case ColumnId.Kind:
                    if (m.GridCell.Value == null)
                    {
                        return;
                    }
                    // Same unboxing rule as Mode: any non-int value falls back to -1 and hits the
                    // default case.
                    int kind = -1;
                    try
                    {
                        kind = (int)m.GridCell.Value;
                    }
                    catch
                    {
                        kind = -1;
                    }
                    // The codes 0 through 5 each map to one fixed string. For example, a boxed int
                    // 3 selects the fourth case, while 6 or -1 leaves FormattedValue untouched.
                    switch (kind)
                    {
                        case 0:
                            m.FormattedValue = ColumnMappingWizard.DecodeString(0, null, 1188772125);
                            break;
                        case 1:
                            m.FormattedValue = SymbolManager2.Properties.Resources.Ⴍ(2042840672, null, 6);
                            break;
                        case 2:
                            m.FormattedValue = FormText.ႠႭ(1, 1083009297, 0);
                            break;
                        case 3:
                            m.FormattedValue = FrmDataLogin.Ⴅ(1857197274, 0, typeof(MeasureHelper), 5);
                            break;
                        case 4:
                            m.FormattedValue = BrokerCostForm.DecodeString(7, 4L, 1351607592);
                            break;
                        case 5:
                            m.FormattedValue = FormLegend.Ⴃ(0, 0L, null, 539268550);
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion FormatCellValue(GridGetCellFormattedValueEventArgs m)

        #region ValidateEdit(GridEditEventArgs m)

        /// <summary>
        /// Decides whether a cell may enter edit mode and prepares the editor of combo columns. The
        /// edit is allowed only when the connection is open, the event and grid pieces are present,
        /// and the owner check passes. Value1 and Value2 are allowed with no preparation.
        /// </summary>
        public static void ValidateEdit(GridEditEventArgs m)
        {
            // Cancel starts true, so every early return that follows refuses the edit; only the
            // explicit reset further down lets it proceed.
            m.Cancel = true;

            if (ConnectionHolder.Connection == null)
            {
                return;
            }
            if (ConnectionHolder.Connection.State != ConnectionState.Open)
            {
                return;
            }

            if (m == null)
            {
                return;
            }
            if (m.GridCell == null)
            {
                return;
            }
            if (m.GridCell.GridRow == null)
            {
                return;
            }
            if (m.GridCell.GridColumn == null)
            {
                return;
            }
            if (m.GridPanel == null)
            {
                return;
            }
            if (m.EditControl == null)
            {
                return;
            }

            // The editing helpers GetCell and GetIntCell are called on beeSuperGrid, so a cell
            // that belongs to any other grid type refuses the edit.
            beeUI.beeSuperGrid G = m.GridCell.SuperGrid as beeUI.beeSuperGrid;
            if (G == null)
            {
                return;
            }

            // The owner check needs the hidden OwnerId cell of the same row; a row without one
            // cannot be edited.
            GridCell ownerCell = G.GetCell(m.GridCell.GridRow, ColumnId.OwnerId);
            if (ownerCell == null)
            {
                return;
            }

            // An owner cell that is empty or holds a non-int value refuses the edit.
            if (!(ownerCell.Value is int))
            {
                return;
            }
            int ownerId = (int)ownerCell.Value;
            // The edit is refused when the FormWizardCommissioni call returns false and the row's
            // owner differs from the ComputeKey value. When that call returns true, the owner is
            // not compared at all.
            if (!FormWizardCommissioni.Ⴃ(96, 65) && ownerId != BrokerEditForm.ComputeKey(356, 295))
            {
                m.Cancel = true;
                return;
            }

            // From here the edit proceeds, even if the tag lookup below finds nothing.
            m.Cancel = false;

            beeUI.GenericColumnTag tag = m.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;
            if (tag == null)
            {
                return;
            }

            // As in FormatCellValue, this discarded cast still throws if the row Tag is not a
            // boxed int, which would happen after Cancel has already been cleared.
            _ = (int)m.GridCell.GridRow.Tag;

            switch ((ColumnId)tag.columnID)
            {
                // Each combo column hands the event and the hidden id cell of its pair to a
                // different ComboCellEditor method; Choice1 also passes true. That helper cell
                // holds the id of the current choice.
                case ColumnId.Choice1:
                    ComboCellEditor.PopulateComboEditor(m, G.GetCell(m.GridCell.GridRow, ColumnId.Choice1Id), true);
                    break;
                case ColumnId.Mode:
                    // Mode passes its current integer, or -1 when the cell is empty or not an int.
                    ComboCellEditor.PrepareComboEditor(m, G.GetIntCell(m.GridCell.GridRow, ColumnId.Mode, -1));
                    break;
                case ColumnId.Kind:
                    // Kind is prepared from the event alone, with no helper cell.
                    ComboCellEditor.PopulateComboEditor(m);
                    break;
                case ColumnId.Choice2:
                    ComboCellEditor.InitializeComboEditor(m, G.GetCell(m.GridCell.GridRow, ColumnId.Choice2Id));
                    break;
                case ColumnId.Choice3:
                    ComboCellEditor.PopulateComboEditor(m, G.GetCell(m.GridCell.GridRow, ColumnId.Choice3Id));
                    break;
                case ColumnId.Choice4:
                    ComboCellEditor.ApplyComboCellSettings(m, G.GetCell(m.GridCell.GridRow, ColumnId.Choice4Id));
                    break;
                default:
                    break;
            }
        }
        #endregion ValidateEdit(GridEditEventArgs m)

        #region SaveCellEdit(GridEditEventArgs m)
        /// <summary>
        /// Commits a finished cell edit. Value1 and Value2 are written here with one UPDATE-style
        /// command, while the combo columns hand saving to ComboCellEditor. Cancel stays true
        /// unless the database write commits, so a failed or refused save is reported back to the
        /// grid as cancelled.
        /// </summary>
        public static void SaveCellEdit(GridEditEventArgs m)
        {
            // As in ValidateEdit, each early return below leaves the edit cancelled.
            m.Cancel = true;

            if (ConnectionHolder.Connection == null)
            {
                return;
            }
            if (ConnectionHolder.Connection.State != ConnectionState.Open)
            {
                return;
            }

            if (m == null)
            {
                return;
            }
            if (m.GridCell == null)
            {
                return;
            }
            if (m.GridCell.GridRow == null)
            {
                return;
            }
            if (m.GridCell.GridColumn == null)
            {
                return;
            }
            if (m.GridPanel == null)
            {
                return;
            }
            if (m.EditControl == null)
            {
                return;
            }

            beeUI.beeSuperGrid G = m.GridCell.SuperGrid as beeUI.beeSuperGrid;
            if (G == null)
            {
                return;
            }

            // The owner cell must exist; its value is then unboxed without a type test, so it has
            // to hold a boxed int.
            GridCell ownerCell = G.GetCell(m.GridCell.GridRow, ColumnId.OwnerId);
            if (ownerCell == null)
            {
                return;
            }

            int ownerId = (int)ownerCell.Value;
            // Same owner rule as ValidateEdit: the save is refused only when the
            // FormWizardCommissioni call is false and the owner differs from the ComputeKey value.
            if (!FormWizardCommissioni.Ⴃ(37, 4) && ownerId != BrokerEditForm.ComputeKey(824, 891))
            {
                m.Cancel = true;
                return;
            }

            beeUI.GenericColumnTag tag = m.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;
            if (tag == null)
            {
                return;
            }

            // This record id becomes the key parameter of the write and is also passed to the
            // combo helpers.
            int recordId = (int)m.GridCell.GridRow.Tag;
            object NewValue = null;
            string S = string.Empty;
            // valueType is the MySqlDbType used for the value parameter; both columns that reach
            // the write set it to Double.
            MySqlDbType valueType = MySqlDbType.Double;

            // Only Value1 and Value2 set S, which names the target field spliced into the query.
            // Every other case leaves S empty and stops at the check after the switch.
            switch ((ColumnId)tag.columnID)
            {
                case ColumnId.Value1:
                    S = FormText.ႠႭ(5, 1083012317, 2);
                    valueType = MySqlDbType.Double;
                    double d1 = double.NaN;
                    // The editor value must unbox as a double. For example, 2.5 becomes NewValue
                    // 2.5, while a null value or a boxed int throws, becomes NaN, and leaves
                    // NewValue null; the write below then still runs with that null value.
                    try
                    {
                        d1 = (double)m.EditControl.EditorValue;
                    }
                    catch
                    {
                        d1 = double.NaN;
                    }
                    if (!double.IsNaN(d1))
                    {
                        NewValue = d1;
                    }
                    break;
                case ColumnId.Value2:
                    S = FormLegend.Ⴃ(1, 8L, null, 539268796);
                    valueType = MySqlDbType.Double;
                    // Same conversion as Value1; a NaN typed into the editor also leaves NewValue
                    // null.
                    double d2 = double.NaN;
                    try
                    {
                        d2 = (double)m.EditControl.EditorValue;
                    }
                    catch
                    {
                        d2 = double.NaN;
                    }
                    if (!double.IsNaN(d2))
                    {
                        NewValue = d2;
                    }
                    break;
                // Combo columns save through ComboCellEditor with the record id and their hidden
                // id cell, and Cancel is left as that helper sets it. Choice1 and Choice2 pass the
                // same first string argument.
                case ColumnId.Choice1:
                    ComboCellEditor.SaveGridCellValue(m, SymbolManager2.Properties.Resources.Ⴍ(2042840694, null, 7), recordId, G.GetCell(m.GridCell.GridRow, ColumnId.Choice1Id));
                    break;
                case ColumnId.Choice3:
                    ComboCellEditor.CommitCellEdit(m, SymbolManager2.Properties.Resources.Ⴍ(2042840692, null, 5), recordId, G.GetCell(m.GridCell.GridRow, ColumnId.Choice3Id));
                    break;
                case ColumnId.Choice4:
                    ComboCellEditor.SaveCellValue(m, SymbolManager2.Properties.Resources.Ⴍ(2042840691, null, 2), recordId, G.GetCell(m.GridCell.GridRow, ColumnId.Choice4Id));
                    break;
                case ColumnId.Choice2:
                    ComboCellEditor.OnCellValueEdit(m, SymbolManager2.Properties.Resources.Ⴍ(2042840694, null, 7), recordId, G.GetCell(m.GridCell.GridRow, ColumnId.Choice2Id));
                    break;
                case ColumnId.Mode:
                    ComboCellEditor.CommitComboSelection(m, recordId);
                    break;
                case ColumnId.Kind:
                    ComboCellEditor.ႰႠ(m, recordId);
                    break;
                // Columns with no save rule, including the hidden helpers, stay cancelled.
                default:
                    m.Cancel = true;
                    break;
            }

            // An empty S means the case was handled above or refused, so no database write is made
            // here.
            if (string.IsNullOrEmpty(S))
            {
                return;
            }

            MySqlParameter P_owner = null;
            string query;
            // Both query forms get the field name through string.Format; S comes only from the
            // fixed calls in the switch above. Only the second form adds an owner parameter, taken
            // from calneVo.UserInfo.SymbolManagerID.
            if (FormWizardCommissioni.Ⴃ(967, 998))
            {
                query = string.Format(BrokerCostForm.DecodeString(6, 10L, 1351607611), S);
            }
            else
            {
                query = string.Format(FrmDataLogin.Ⴅ(1857197253, 13, typeof(DataFeedPanel), 7), S);
                P_owner = new MySqlParameter(ParameterNames.Ⴗ(2, 376851571, null), MySqlDbType.Int32)
                {
                    Value = calneVo.UserInfo.SymbolManagerID
                };
            }

            // The command runs inside a POTransaction on the shared connection, so a failed
            // command can be rolled back before the grid is changed.
            using (POTransaction trans = new POTransaction(ConnectionHolder.Connection))
            {
                try
                {
                    using (MySqlCommand C = new MySqlCommand(query, ConnectionHolder.Connection))
                    {
                        // The record id goes in as Int32, and the new value is typed by valueType.
                        C.Parameters.Add(new MySqlParameter(FrmDataLogin.Ⴅ(1857193033, 9, typeof(ConnectionHolder), 8), MySqlDbType.Int32)
                        {
                            Value = recordId
                        });
                        C.Parameters.Add(new MySqlParameter(FormLegend.Ⴃ(0, 9L, null, 539268857), valueType)
                        {
                            Value = NewValue
                        });
                        // The owner parameter exists only for the second query form, so it is
                        // added only then.
                        if (P_owner != null)
                        {
                            C.Parameters.Add(P_owner);
                        }

                        C.ExecuteNonQuery();
                    }

                    // Cancel is cleared and the cell takes NewValue only after the commit, so the
                    // grid shows what was stored, including null for a rejected number.
                    trans.Commit();
                    m.Cancel = false;
                    m.GridCell.Value = NewValue;

                    // Setting AutoSizeMode to None and back makes the grid recompute the column
                    // width for the new value without changing the chosen mode.
                    ColumnAutoSizeMode sizeMode = m.GridCell.GridColumn.AutoSizeMode;
                    m.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
                    m.GridCell.GridColumn.AutoSizeMode = sizeMode;

                    G.Update();
                }
                catch (Exception ex)
                {
                    // On any exception the transaction is rolled back and the error is logged, not
                    // rethrown; Cancel stays true, so the grid treats the edit as cancelled.
                    trans.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }
        }
        #endregion SaveCellEdit(GridEditEventArgs m)

        #region CommitRecord(GridCell m, bool confirm = true)
        /// <summary>
        /// Runs a command keyed on the row's record id and, when it commits, removes the row from
        /// its panel and runs four follow-up calls with that id. With confirm true, a refusal
        /// message and a confirmation dialog are shown; with confirm false, both are skipped.
        /// Returns true only when everything got through.
        /// </summary>
        public bool CommitRecord(GridCell m, bool confirm = true)
        {
            if (ConnectionHolder.Connection == null)
            {
                return false;
            }
            if (ConnectionHolder.Connection.State != ConnectionState.Open)
            {
                return false;
            }

            if (m == null)
            {
                return false;
            }
            if (m.GridRow == null)
            {
                return false;
            }
            if (m.GridPanel == null)
            {
                return false;
            }

            // A Tag that is not a boxed int is caught and becomes -1. The check that follows then
            // rejects it along with 0 and any negative id.
            int recordId = -1;
            try
            {
                recordId = (int)m.GridRow.Tag;
            }
            catch
            {
                recordId = -1;
            }
            if (recordId < 1)
            {
                return false;
            }

            beeUI.beeSuperGrid G = m.SuperGrid as beeUI.beeSuperGrid;
            if (G == null)
            {
                return false;
            }

            // A missing or non-int owner cell reads as -1 and is then compared like any other
            // owner value.
            int ownerId = G.GetIntCell(m.GridRow, ColumnId.OwnerId, -1);
            // The same owner rule as the edit handlers; the refusal message appears only when
            // confirm is true, but the call fails either way.
            if (!FormWizardCommissioni.Ⴃ(360, 329) && ownerId != BrokerEditForm.ComputeKey(436, 503))
            {
                if (confirm)
                {
                    CommissionEntryForm.ShowMessageForm<string, System.Windows.Forms.IWin32Window, string>(SymbolManager2.Resources.Forms.Common.ႠႼ(), SymbolManager2.Resources.Forms.Common.ႠႠ(), true, null, 569, 589);
                }
                return false;
            }

            if (confirm)
            {
                // Only a dialog result of exactly 100 continues; any other result leaves the
                // record untouched.
                if (MeasureHelper.ႭႭ<string, string, string, System.Windows.Forms.IWin32Window, string, string>(SymbolManager2.Resources.Forms.Common.ႭႭ(), OptionsPanel.ႷႣ(), new string[] { OptionsPanel.ႷႳ(), OptionsPanel.ႷႨ() }, null, ParameterNames.Ⴗ(3, 376851405, null), ParameterNames.Ⴗ(4, 376851402, null), false, ParameterNames.Ⴗ(0, 376851406, null), 967, 994) != 100)
                {
                    return false;
                }
            }

            MySqlParameter P_owner = null;
            // The base query always takes the record id. An owner clause and its parameter, built
            // from ComputeKey, are appended only when the FormWizardCommissioni call returns
            // false.
            string query = FormLegend.Ⴃ(0, 6L, null, 539268581);
            if (!FormWizardCommissioni.Ⴃ(194, 227))
            {
                query = query + ColumnMappingWizard.DecodeString(6, null, 1188772400);
                P_owner = new MySqlParameter(ParameterNames.Ⴗ(1, 376851568, null), MySqlDbType.Int32)
                {
                    Value = BrokerEditForm.ComputeKey(841, 778)
                };
            }

            bool Success = false;
            using (POTransaction trans = new POTransaction(ConnectionHolder.Connection))
            {
                try
                {
                    using (MySqlCommand C = new MySqlCommand(query, ConnectionHolder.Connection))
                    {
                        if (P_owner != null)
                        {
                            C.Parameters.Add(P_owner);
                        }
                        // The record id parameter is added after the optional owner parameter.
                        C.Parameters.Add(new MySqlParameter(FrmDataLogin.Ⴅ(1857193025, 0, typeof(FuturesSymbolEditor.SymbolDownloader), 0), MySqlDbType.Int32)
                        {
                            Value = recordId
                        });

                        C.ExecuteNonQuery();
                    }

                    trans.Commit();
                    Success = true;
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }

            // The grid and the follow-up calls are touched only after a successful commit, so a
            // failed command leaves the row in place.
            if (!Success)
            {
                return false;
            }

            // Child rows under the row are cleared first, and then the row itself is removed from
            // its panel.
            beeUI.beeSuperGrid.ClearRowsForContainer(m.GridRow);
            m.GridPanel.Rows.Remove(m.GridRow);

            // These four calls receive the same record id and run outside the transaction, after
            // it has committed, so any error they raise cannot roll back the committed command.
            BrokerGridPanel.RemoveOptionEntries(recordId);
            BrokerEntryForm.ExportRecordFiles(recordId, false);
            SymbolEditForm.ClearSymbolFiles(recordId, false);
            SymbolSettingsForm.ClearCacheFor(recordId, false);

            return true;
        }
        #endregion CommitRecord(GridCell m, bool confirm = true)

        #region InsertRecord(GridCell m, int ownerId = -1)
        /// <summary>
        /// Runs five commands for the row's record id in one transaction and returns whether all of
        /// them committed. Nothing in the grid is changed. It returns false when the
        /// FormWizardCommissioni call is false, when the connection is not open, or when the row
        /// has no valid id.
        /// </summary>
        public bool InsertRecord(GridCell m, int ownerId = -1)
        {
            if (ConnectionHolder.Connection == null)
            {
                return false;
            }
            if (ConnectionHolder.Connection.State != ConnectionState.Open)
            {
                return false;
            }

            if (m == null)
            {
                return false;
            }
            if (m.GridRow == null)
            {
                return false;
            }
            if (m.GridPanel == null)
            {
                return false;
            }

            // Unlike the edit and delete paths, there is no owner fallback here: a false result
            // always refuses.
            if (!FormWizardCommissioni.Ⴃ(98, 67))
            {
                return false;
            }

            int recordId = -1;
            try
            {
                recordId = (int)m.GridRow.Tag;
            }
            catch
            {
                recordId = -1;
            }
            // A Tag that is not a boxed int becomes -1, and any id below 1 is refused.
            if (recordId < 1)
            {
                return false;
            }

            bool Success = false;
            using (POTransaction trans = new POTransaction(ConnectionHolder.Connection))
            {
                try
                {
                    MySqlParameter P_owner = null;
                    // An ownerId of 1 or more is used as given. The default -1, or any value below
                    // 1, uses the ComputeKey value instead, under a parameter name from a
                    // different call.
                    if (ownerId >= 1)
                    {
                        P_owner = new MySqlParameter(ParameterNames.Ⴗ(2, 376851571, null), MySqlDbType.Int32)
                        {
                            Value = ownerId
                        };
                    }
                    else
                    {
                        P_owner = new MySqlParameter(ParameterNames.Ⴗ(8, 376851577, null), MySqlDbType.Int32)
                        {
                            Value = BrokerEditForm.ComputeKey(832, 771)
                        };
                    }

                    MySqlParameter P_record = new MySqlParameter(FrmDataLogin.Ⴅ(1857193030, 11, typeof(BrokerGridPanel.BrokerQueryContext), 7), MySqlDbType.Int32)
                    {
                        Value = recordId
                    };

                    // The five commands run in order, each with the same two parameter objects. An
                    // exception in any of them rolls back all earlier ones, because they share one
                    // transaction.
                    using (MySqlCommand C = new MySqlCommand(BrokerCostForm.DecodeString(6, 13L, 1351607650), ConnectionHolder.Connection))
                    {
                        C.Parameters.Add(P_owner);
                        C.Parameters.Add(P_record);
                        C.ExecuteNonQuery();
                    }

                    using (MySqlCommand C = new MySqlCommand(FormLegend.Ⴃ(5, 5L, null, 539267634), ConnectionHolder.Connection))
                    {
                        C.Parameters.Add(P_owner);
                        C.Parameters.Add(P_record);
                        C.ExecuteNonQuery();
                    }

                    using (MySqlCommand C = new MySqlCommand(ParameterNames.Ⴗ(3, 376848796, null), ConnectionHolder.Connection))
                    {
                        C.Parameters.Add(P_owner);
                        C.Parameters.Add(P_record);
                        C.ExecuteNonQuery();
                    }

                    using (MySqlCommand C = new MySqlCommand(ColumnMappingWizard.DecodeString(5, null, 1188767457), ConnectionHolder.Connection))
                    {
                        C.Parameters.Add(P_owner);
                        C.Parameters.Add(P_record);
                        C.ExecuteNonQuery();
                    }

                    using (MySqlCommand C = new MySqlCommand(SymbolManager2.Properties.Resources.Ⴍ(2042840642, null, 4), ConnectionHolder.Connection))
                    {
                        C.Parameters.Add(P_owner);
                        C.Parameters.Add(P_record);
                        C.ExecuteNonQuery();
                    }

                    trans.Commit();
                    Success = true;
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }

            // Success stays false after a rollback; the exception is logged, not rethrown.
            return Success;
        }
        #endregion InsertRecord(GridCell m, int ownerId = -1)

        #region LoadIds(int id)
        /// <summary>
        /// Reads the first column of each result row for the given id into a set. Values of 0 or
        /// less are dropped and duplicates collapse; for example, rows 3, 3, 0, 7 give {3, 7}. It
        /// does not check the connection state, so the shared connection must already be open.
        /// </summary>
        internal static HashSet<int> LoadIds(int id)
        {
            HashSet<int> ids = new HashSet<int>();

            using (MySqlCommand Command = new MySqlCommand(BrokerCostForm.DecodeString(1, 5L, 1351613096), ConnectionHolder.Connection))
            {
                Command.Parameters.Add(new MySqlParameter(FrmDataLogin.Ⴅ(1857193027, 13, typeof(ProgressForm.ProgressUpdater), 2), MySqlDbType.Int32)
                {
                    Value = id
                });

                using (MySqlDataReader R = Command.ExecuteReader())
                {
                    while (R.Read())
                    {
                        int value = R.GetInt32(0);
                        if (value > 0)
                        {
                            ids.Add(value);
                        }
                    }

                    R.Close();
                }
            }

            return ids;
        }
        #endregion LoadIds(int id)

        /// <summary>
        /// Holds references to the controls of a form together with three state fields; it has no
        /// behaviour of its own.
        /// </summary>
        internal sealed class FormControls
        {
            /// <summary>
            /// ColumnIndex, ColumnCount and IsLoaded start at 0, 0 and false, and are set only by
            /// code that is given this object.
            /// </summary>
            internal int ColumnIndex;
            internal int ColumnCount;
            internal bool IsLoaded;
            internal System.ComponentModel.IContainer Components;
            internal System.Windows.Forms.Label TitleLabel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx SymbolComboBox;
            internal DevComponents.DotNetBar.ButtonX OkButton;
            internal DevComponents.DotNetBar.ButtonX ActionButton;
            internal System.Windows.Forms.Label StatusLabel;
            internal beeUI.beeCheckBoxList SelectionList;
            internal DevComponents.DotNetBar.ButtonX CancelButton;

            /// <summary>
            /// The constructor assigns nothing, so every control reference starts null until a
            /// caller fills it.
            /// </summary>
            internal FormControls()
            {
            }
        }
    }
}

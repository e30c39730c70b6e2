/*
 * Shows a read-only, single-select grid listing symbol selections, one row per selection, with an
 * expiry column followed by a name column. The constructor creates the control holder, builds and
 * styles the grid, sets the icon when its file exists, adds both columns and then fills rows
 * sorted by expiry. Cells are looked up by the SymbolColumn values that were used as column IDs.
 * The class also carries static wrappers that forward to one framework or application call and
 * ignore their extra code arguments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

[assembly: AssemblyVersion("1.10.12.64")]

namespace App.Forms
{
    internal sealed class SymbolSelectionForm : MetroForm
    {
        /// <summary>
        /// Each value serves as a column ID when the columns are created and again when cells are
        /// fetched, so adding a column needs a value here and a matching tag in AddColumns.
        /// </summary>
        private enum SymbolColumn
        {
            Expiry,
            Name
        }

        private WizardForm.FormControls formControls;

        public SymbolSelectionForm(IList<SymbolSelection> selections)
        {
            // This must run before InitializeComponent, which stores the new grid into this
            // holder.
            formControls = new WizardForm.FormControls();
            InitializeComponent();
            string iconPath = MainForm.CombineThreePaths<string, string, string>(OptionChainForm.Ⴜ<AppDomain>(GridComboEditor.GetCurrentAppDomain(261, 292), 'ʓ', 'ʌ'), SymbolManager2.Resources.Forms.OptionsPanel.LookupText(3L, 224314723, null, 7), DataFeedForm2.DecodeText(12, 1071696218, 7), 'ǅ', 'Ƕ') as string;
            // When the file is missing, the form keeps its default icon.
            if (SymbolComboHelper.FileExists<string>(iconPath, 'Ŏ', 337))
            {
                SymbolManager2.Resources.Forms.BrokersPanel.Ⴐ<Icon, DevComponents.DotNetBar.OfficeForm>(this, new Icon(iconPath), 157, 238);
            }

            AddColumns();
            SymbolManager2.Resources.Forms.FuturesPanel.Ⴜ<Font, SuperGridControl>(formControls.superGrid, TextPropertyBinder.Ⴍ<Control>(this, 291, 'ž'), 6, 12);
            // With a null list no rows are added and no auto-sizing runs, so the grid shows its
            // NoRowsText.
            if (selections != null)
            {
                // OrderBy is a stable ascending sort, so entries with equal expiry keep their
                // input order.
                using (IEnumerator<SymbolSelection> enumerator = selections.OrderBy(s => s.Expiry).GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        SymbolSelection current = enumerator.Current;
                        GridRow gridRow = new GridRow();
                        // The row's cells are created from the primary panel's columns before they
                        // are looked up by column ID.
                        PopulateRowCells<GridPanel, GridRow>(gridRow, DataFeedForm.GetPrimaryPanel<SuperGridControl>(formControls.superGrid, 'ǟ', 481), 'ë', 251);
                        GridCell expiryCell = SymbolManager2.Resources.Forms.FrmDataLogin.Ⴓ<beeSuperGrid, GridRow, object>(formControls.superGrid, gridRow, SymbolColumn.Expiry, 'ư', 422) as GridCell;
                        // A missing cell is skipped, leaving that column blank for this row rather
                        // than failing.
                        if (expiryCell != null)
                        {
                            PositionEditForm.SetCellValue<object, GridCell>(expiryCell, SymbolManager2.Resources.Forms.FormTicks.Ⴀ<string>(ref current.Expiry, SymbolComboHelper.DecryptString(1814563852, 7, 13L, 'z'), 557, 539), 209, 'á');
                        }

                        GridCell nameCell = formControls.superGrid.GetCell(gridRow, SymbolColumn.Name) as GridCell;
                        if (nameCell != null)
                        {
                            nameCell.Value = current.Name;
                        }

                        // The row is attached only after both cells are filled.
                        formControls.superGrid.PrimaryGrid.Rows.Add(gridRow);
                    }
                }

                // Sizing runs once, after all rows exist, so widths fit the longest expiry and
                // name in the form's font.
                GridStyle.AutoSizeColumns(formControls.superGrid.PrimaryGrid, Font);
            }
        }

        /// <summary>
        /// The columns are added in display order, Expiry first and then Name, and both are
        /// left-aligned and read-only.
        /// </summary>
        private void AddColumns()
        {
            GenericColumnTag genericColumnTag = new GenericColumnTag
            {
                Alignment = Alignment.MiddleLeft,
                columnID = SymbolColumn.Expiry,
                HeaderText = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(15L, 224313844, null, 1),
                Nome = StringLookup.ႭႠ(961373419, null, 1, 9L),
                ReadOnly = true
            };
            SymbolManager2.CtlSecurityDetailsVirtual.ႳႳ<GridColumn, GridColumnCollection>(FuturesSymbolForm.GetGridColumns<GridPanel>(DataFeedForm.GetPrimaryPanel<SuperGridControl>(formControls.superGrid, 'ʁ', 703), 338, 309), SymbolEditForm2.GetGridColumn<GenericColumnTag>(genericColumnTag, 34, 110), '-', 'W');

            genericColumnTag = new GenericColumnTag
            {
                Alignment = Alignment.MiddleLeft,
                columnID = SymbolColumn.Name,
                HeaderText = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(3L, 224315738, null, 3),
                Nome = DataFeedForm2.DecodeText(0, 1071694945, 0),
                ReadOnly = true
            };
            // The Name column is added straight to the primary grid's column collection.
            formControls.superGrid.PrimaryGrid.Columns.Add(genericColumnTag.GetColum());
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not when called from a
            // finalizer.
            if (disposing && formControls.components != null)
            {
                formControls.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is set up as read-only, single-select, filling the width, with 24-pixel rows
        /// and a 40-pixel row header; RowHeaderIndexOffset of 1 makes the first row number read 1.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SymbolSelectionForm));
            formControls.superGrid = new beeSuperGrid();
            SymbolMappingForm.ShowControl<Control>(this, 'Π', 967);
            SymbolOptionsForm.ApplyLocalizedResources<ComponentResourceManager, object, string>(resources, formControls.superGrid, DataFeedForm2.DecodeText(23, 1071695874, 5), 'Ɠ', 'ǆ');
            TransactionEditForm.SetHeaderLinePattern<GridPanelVisualStyle>(FuturesSymbolForm.GetGridVisualStyle<DefaultVisualStyles>(LayoutBinder.Ⴄ<SuperGridControl>(formControls.superGrid, 275, 299), 'Ȝ', 521), LinePattern.None, 'Q', 112);
            ColumnGridPanel.SetHorizontalLinePattern<GridPanelVisualStyle>(FuturesSymbolForm.GetGridVisualStyle<DefaultVisualStyles>(LayoutBinder.Ⴄ<SuperGridControl>(formControls.superGrid, 472, 480), 'Ȣ', 567), LinePattern.None, 'Ʀ', 'ƅ');
            SymbolManager2.Resources.Forms.BrokersPanel.ႰႰ<GridPanelVisualStyle>(FuturesSymbolForm.GetGridVisualStyle<DefaultVisualStyles>(LayoutBinder.Ⴄ<SuperGridControl>(formControls.superGrid, 836, 892), 'Ȕ', 513), LinePattern.Dash, 'h', 20);
            SymbolManager2.Resources.Forms.BrokersPanel.ႰႰ<GridPanelVisualStyle>(FuturesSymbolForm.GetGridVisualStyle<DefaultVisualStyles>(LayoutBinder.Ⴄ<SuperGridControl>(formControls.superGrid, 159, 167), 'Ɇ', 595), LinePattern.None, 'ƿ', 450);
            CommissionGridPanel.SetExpandButtonType<SuperGridControl>(formControls.superGrid, ExpandButtonType.None, 'ϫ', 915);
            SymbolOptionsForm.SetLicenseKey<string, SuperGridControl>(formControls.superGrid, DataFeedForm2.DecodeText(18, 1071697198, 8), 130, 158);
            ControlHelper.SetControlName<string, Control>(formControls.superGrid, DataFeedForm2.DecodeText(7, 1071695887, 8), 'ÿ', 250);
            OptionChainForm2.SetAllowEdit<GridPanel>(DataFeedForm.GetPrimaryPanel<SuperGridControl>(formControls.superGrid, 'Ͽ', 961), false, 185, 170);
            SymbolEditForm.SetGridOption<GridPanel>(DataFeedForm.GetPrimaryPanel<SuperGridControl>(formControls.superGrid, 'Ɗ', 436), true, 726, 652);
            SymbolManager2.Resources.Forms.FormCurrencies.Ⴐ<GridPanel>(DataFeedForm.GetPrimaryPanel<SuperGridControl>(formControls.superGrid, 'Ŵ', 330), true, 'Ţ', 312);
            SymbolManager2.Resources.Forms.FormIBContractID.Ⴗ<GridTextRow, string>(DataFeedForm2.GetPanelCaption<GridPanel>(DataFeedForm.GetPrimaryPanel<SuperGridControl>(formControls.superGrid, 'ȩ', 535), 'ğ', 'ā'), SymbolManager2.Resources.NewSecurities.Common.ႨႷ<string, ResourceManager>(resources, DataFeedForm.LookupText(4L, 4, 851696496), 714, 'ˣ'), 974, 965);
            TransactionEditForm.SetAutoSizeMode<GridPanel>(DataFeedForm.GetPrimaryPanel<SuperGridControl>(formControls.superGrid, 'Ł', 383), ColumnAutoSizeMode.Fill, 'Ǐ', 484);
            WizardForm.SetRowHeight<GridColumnHeader>(SymbolComboHelper.GetColumnHeader<GridPanel>(DataFeedForm.GetPrimaryPanel<SuperGridControl>(formControls.superGrid, '¶', 136), 903, 933), 40, 729, 'ʔ');
            OptionChainForm3.SetRowHeight<GridPanel>(DataFeedForm.GetPrimaryPanel<SuperGridControl>(formControls.superGrid, '\u000E', 48), 24, 'Ϲ', 985);
            ControlStyler.ႨႣ<GridPanel>(DataFeedForm.GetPrimaryPanel<SuperGridControl>(formControls.superGrid, '\u001C', 34), true, '\u0012', 25);
            MainForm.SetExpandButtonType<GridPanel>(DataFeedForm.GetPrimaryPanel<SuperGridControl>(formControls.superGrid, 'Ζ', 936), ExpandButtonType.Square, 153, '\u0091');
            SymbolManager2.Resources.Forms.FormIBContractID.Ⴗ<GridTextRow, string>(SymbolManager2.Resources.Forms.FormWizardCommissioni.Ⴓ<GridPanel>(DataFeedForm.GetPrimaryPanel<SuperGridControl>(formControls.superGrid, 'Ì', 242), 108, 'P'), SymbolManager2.Resources.NewSecurities.Common.ႨႷ<string, ResourceManager>(resources, SymbolComboHelper.DecryptString(1814562124, 2, 9L, 'ï'), 435, 'ƚ'), 919, 924);
            SymbolManager2.Resources.Forms.FormIBContractID.Ⴗ<GridTextRow, string>(ControlHelper.GetGroupByRow<GridPanel>(DataFeedForm.GetPrimaryPanel<SuperGridControl>(formControls.superGrid, '\u000E', 48), 764, 726), SymbolManager2.Resources.NewSecurities.Common.ႨႷ<string, ResourceManager>(resources, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(3L, 224315681, null, 1), 157, '´'), 876, 871);
            ((GridTextRow)SymbolManager2.Properties.Resources.ႠႰ<GridPanel>(DataFeedForm.GetPrimaryPanel<SuperGridControl>(formControls.superGrid, 'ͨ', 854), 459, 450)).Text = resources.GetString(StringDecoder.ႣႣ('l', 15, 1455501261, 6));
            formControls.superGrid.PrimaryGrid.MultiSelect = false;
            formControls.superGrid.PrimaryGrid.NoRowsText = resources.GetString(DataFeedForm2.DecodeText(0, 1071694970, 8));
            formControls.superGrid.PrimaryGrid.NullString = resources.GetString(StringDecoder.ႣႣ('%', 6, 1455501279, 7));
            formControls.superGrid.PrimaryGrid.ReadOnly = true;
            formControls.superGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            formControls.superGrid.PrimaryGrid.RowHeaderWidth = 40;
            formControls.superGrid.PrimaryGrid.ShowCheckBox = false;
            formControls.superGrid.PrimaryGrid.ShowDropShadow = false;
            formControls.superGrid.PrimaryGrid.ShowRowGridIndex = true;
            formControls.superGrid.PrimaryGrid.ShowTreeButton = false;
            formControls.superGrid.PrimaryGrid.Title.Text = resources.GetString(SymbolComboHelper.DecryptString(1814562171, 6, 5L, '²'));
            formControls.superGrid.PrimaryGrid.VirtualRowHeight = 24;
            resources.ApplyResources(this, StringLookup.ႭႠ(961374071, null, 1, 7L));
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(formControls.superGrid);
            DoubleBuffered = true;
            base.MinimizeBox = false;
            base.Name = SymbolComboHelper.DecryptString(1814562154, 6, 0L, '%');
            base.ResumeLayout(false);
        }

        /// <summary>
        /// In this and each wrapper below, the code parameters are unused; the wrapper returns or
        /// applies the wrapped call unchanged.
        /// </summary>
        internal static int GetRowIndex<T0, T1>(T1 panel, T0 control, char code1, int code2) where T0 : Control where T1 : TableLayoutPanel
        {
            return panel.GetRow(control);
        }

        internal static Keys GetKeyCode<T0>(T0 e, short code1, char code2) where T0 : KeyEventArgs
        {
            return e.KeyCode;
        }

        internal static void PopulateRowCells<T0, T1>(T1 row, T0 panel, char code1, short code2) where T0 : GridPanel where T1 : GridRow
        {
            GenericColumnTag.CreateRowCells(row, panel);
        }

        internal static string ResolveConnectionString(SymbolManagerConnector.Connection.ForcedDBPermissions permissions, short code1, char code2)
        {
            return SymbolManagerConnector.Connection.GetConnectionString(permissions) as string;
        }

        internal static void SetReadOnly<T0>(T0 container, bool readOnly, char code1, char code2) where T0 : GridContainer
        {
            container.ReadOnly = readOnly;
        }

        internal static void SetHeaderImage<T0, T1>(T0 wizard, T1 image, int code1, short code2) where T0 : DevComponents.DotNetBar.Wizard where T1 : Image
        {
            wizard.HeaderImage = image;
        }

        internal static CultureInfo GetUICulture(short code1, int code2)
        {
            return CultureInfo.CurrentUICulture;
        }

        internal static double GetCostValue<T0>(T0 costs, short code1, char code2) where T0 : BrokerCosts
        {
            return costs.Value;
        }

        /// <summary>
        /// For example, -2.5 gives 2.5.
        /// </summary>
        internal static double AbsoluteValue(double value, short code1, int code2)
        {
            return Math.Abs(value);
        }

        /// <summary>
        /// The feed is handed to DataManager; nothing is kept here.
        /// </summary>
        internal static void RegisterDataFeed<T0>(T0 dataFeed, int code1, short code2) where T0 : IDataFeed
        {
            DataManager.AddDataFeed(dataFeed);
        }
    }
}

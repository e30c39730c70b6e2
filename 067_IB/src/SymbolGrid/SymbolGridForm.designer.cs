using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

using calneVo;
using zalneBex;
using DataFeed;
using beeUI;
using System.Collections.Concurrent;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManagerConnector;

namespace SymbolGrid
{
    internal sealed partial class SymbolGridForm : SymbolSelectionWindow
    {
        private readonly ThreadSafeObject<GridRow> cachedRow;
        private IB.IBDataFeed dataFeed;
        private GridRow currentRow;
        private SymbolSelection symbolSelection;
        private IContainer components;
        private beeSuperGrid symbolGrid;
        private SuperTabControl tabControl;
        private SuperTabItem generalTab;
        private SuperTabItem filterTab;
        private TextBoxX filterTextBox;
        private TextBoxX descriptionTextBox;
        private TextBoxX codeTextBox;
        private beeDoubleInput minPriceInput;
        private beeDoubleInput maxPriceInput;
        private TextBoxX filterTextBox2;
        private ComboBoxEx categoryComboBox;
        private ComboBoxEx customComboBox;
        private CheckBoxX enabledCheckBox;
        private TextBoxX notesTextBox;
        private StreamHelpers.GridStateHelper gridState;
        private static readonly object ItemSelectedKey;
        private static readonly object ItemChangedKey;
        private static readonly object LoadedKey;
        private static readonly object ClosedKey;
        private static readonly object ClickedKey;
        private static readonly object ValidatedKey;

        #region WndProc
        protected override void WndProc(ref Message b)
        {
            switch (b.Msg)
            {
                case 1025:
                    RefreshControl<Control>(this, 960, 1008);
                    IB.Properties.Resources.ႨႣ<Control>(this, '\u0316', 844);
                    return;
                case 1026:
                    {
                        Stopwatch stopwatch = new Stopwatch();
                        stopwatch.Start();
                        RefreshComboBoxes();
                        ColorExtensions.ႤႭ<string, GridPanel>(symbolGrid.PrimaryGrid, IB.Properties.Resources.Ⴐ(3, null, 1696687743), 575, 631);
                        ContractSetters.ႤႷ<GridPanel>(symbolGrid.PrimaryGrid, enabledCheckBox.Checked, 213, 153);
                        StreamHelpers.ႨႭ<ThreadSafeBool>(loading, false, 807, 849);
                        RunPostLoadingActions();
                        stopwatch.Stop();
                        SymbolGridPanel.LogMessage<Logger, object, string>(SymbolGridPanel.GetLogger(439, 481), "Elapsed: "
                            , stopwatch.ElapsedMilliseconds.ToString(), '\u01A6', '\u01F3');
                    }
                    return;
                case 1027:
                    RefreshComboBoxes();
                    return;
                case 1028:
                    {
                        GridContainer gridContainer = cachedRow.Set(null);
                        if (gridContainer is GridRow gridRow)
                        {
                            gridState.Ⴃ.Value = BuildSymbolSelection(gridRow);
                            Application.DoEvents();
                        }
                        else
                        {
                            gridState.Ⴃ.Value = null;
                        }
                    }
                    return;
                case 1029:
                    SymbolManagerConnector.UnderlyingGrid.ReadSecuritiesFromPreloadedSecurities(((SuperGridControl)symbolGrid).PrimaryGrid, "FX");
                    return;
                case 1030:
                    ((Control)gridState.Ⴓ).Enabled = true;
                    this.Cursor = Cursors.Default;
                    Invalidate();
                    Update();
                    return;
            }
            base.WndProc(ref b);
        }
        #endregion

        #region Filter Category

        protected override void SetSupportMultiple(bool b)
        {
            if (b != supportMultiple)
            {
                postLoadingActions.Add(() =>
                {
                    base.SetSupportMultiple(b);
                });

                RunPostLoadingActions();
            }
        }

        protected override void SetShowOnlyOptions(bool b)
        {
            if (b != showOnlyOptions)
            {
                postLoadingActions.Add(() =>
                {
                    base.SetShowOnlyOptions(b);
                });

                RunPostLoadingActions();
            }
        }

        protected override void SetShowOnlyCustom(bool b)
        {
            if (b != showOnlyCustom)
            {
                postLoadingActions.Add(() =>
                {
                    base.SetShowOnlyCustom(b);
                });

                RunPostLoadingActions();
            }
        }

        protected override void SetShowOnlyPredefined(bool b)
        {
            if (b != showOnlyPredefined)
            {
                base.SetShowOnlyPredefined(b);

                postLoadingActions.Add(() =>
                {
                    base.SetShowOnlyPredefined(b);
                });

                RunPostLoadingActions();
            }
        }

        protected override void SetFilterCategory(int b)
        {
            if (b != filterCategory)
            {
                base.SetFilterCategory(b);

                postLoadingActions.Add(() =>
                {
                    base.SetFilterCategory(b);
                });

                RunPostLoadingActions();
            }
        }

        protected override void SetFilterCategories(IList<int> du)
        {
            if (du == null)
            {
                if (filterCategories == null || filterCategories.Count < 1)
                    return;
            }
            else if (filterCategories != null)
            {
                if (du.All(x => filterCategories.Contains(x)) && filterCategories.All(x => du.Contains(x)))
                    return;
            }

            base.SetFilterCategories(du);

            postLoadingActions.Add(() =>
            {
                base.SetFilterCategories(du);
            });

            RunPostLoadingActions();
        }
        #endregion

        #region RefreshComboBoxes

        #region Public Methods

        public override void Initialize(SymbolSelection selection)
        {
            postLoadingActions.Add(new Action(() =>
            {
                base.Initialize(selection);
            }));

            RunPostLoadingActions();
        }

        #endregion

        #region Private Methods

        private void RefreshComboBoxes()
        {
            if (InvokeRequired)
            {
                IB.frmEditHistoricalData.ႭႥ(HWND, 1027u
                    , IntPtr.Zero
                    , IntPtr.Zero, 373, 276);

                return;
            }

            try
            {
                if (SymbolCacheStore.FutureComboItems != null && SymbolCacheStore.FutureComboItems.Count > 0)
                {
                    categoryComboBox.BeginUpdate();
                    categoryComboBox.Items.Clear();

                    foreach (ComboItem item in SymbolCacheStore.FutureComboItems)
                    {
                        categoryComboBox.Items.Add(item);
                    }

                    categoryComboBox.EndUpdate();
                }

                if (SymbolCacheStore.ComboItems != null && SymbolCacheStore.ComboItems.Count > 0)
                {
                    customComboBox.BeginUpdate();
                    customComboBox.Items.Clear();

                    foreach (ComboItem item in SymbolCacheStore.ComboItems)
                    {
                        customComboBox.Items.Add(item);
                    }

                    customComboBox.EndUpdate();
                }
            }
            catch (Exception r)
            {
                Logger.DFIB.Error(r);
            }
        }

        private GridRow FindRowForSymbol(SymbolSelection selection)
        {
            if (selection == null || selection.SecurityID <= 0)
            {
                return null;
            }

            foreach (GridElement gc in symbolGrid.PrimaryGrid.Rows)
            {
                if (gc is SymbolManagerConnector.GridRowExt sgr && MarketDataState.GetSecurityId(sgr, 'd', '\u0013') == selection.SecurityID)
                {
                    return sgr as GridRow;
                }
            }

            return null;
        }

        #endregion

        #endregion
    }
}

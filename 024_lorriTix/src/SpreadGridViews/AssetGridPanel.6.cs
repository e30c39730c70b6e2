/*
 * Nested helpers for the asset grid panel: one maps a pair-to-settings entry to its pair ID, and
 * the other holds an edit's cell, spread value and owning panel, so it can write the value into
 * the cell and refresh the grid on the panel's UI thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lorriTix;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;

namespace SpreadGridViews
{
    internal sealed partial class AssetGridPanel : System.Windows.Forms.UserControl
    {
        [Serializable]
        private sealed class KeySelectors
        {
            public static readonly KeySelectors Instance = new KeySelectors();

            public static Func<KeyValuePair<CointegrationPair, PairSettingsSnapshot>, string> PairIdProjection;

            internal string SelectPairId(KeyValuePair<CointegrationPair, PairSettingsSnapshot> pair)
            {
                return pair.Key.PairID;
            }
        }

        private sealed class EditContext
        {
            public AssetGridPanel Owner;
            public GridEditEventArgs EditArgs;
            public double SpreadValue;
            public MethodInvoker NotifyInvoker;

            internal void ShowNotification()
            {
                // The invoker is built on the first call and reused afterwards; Invoke waits until
                // RefreshEditCell finishes on the owner's thread.
                if (this.NotifyInvoker == null)
                {
                    this.NotifyInvoker = new MethodInvoker(this.RefreshEditCell);
                }
                this.Owner.Invoke(this.NotifyInvoker);
            }

            internal void RefreshEditCell()
            {
                CurrencyGridCell cell = this.EditArgs.GridCell as CurrencyGridCell;
                // Only currency cells receive the spread value, but the grid is refreshed whatever
                // the cell type.
                if (cell != null)
                {
                    cell.Value = this.SpreadValue;
                }
                this.Owner.RefreshGrid();
            }
        }
    }
}

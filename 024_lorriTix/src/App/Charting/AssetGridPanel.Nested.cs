/*
 * Casts chart objects for two legend helpers and reads a pair's ID from a pair-snapshot entry.
 * EditClosure holds the panel, an edit's event arguments and an amount. MarshalToUi passes the
 * panel and a cached callback to SpreadUtilities.BeginInvokeDelegate, and that callback,
 * ApplyCurrencyEdit, writes the amount into the edited currency cell and then refreshes the
 * panel's totals text.
 */
using lorriTix;
using lorriTix.Resources.Controls;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace App.Charting
{
    internal sealed partial class AssetGridPanel : UserControl
    {
        [global::System.Security.SecuritySafeCritical]
        internal static void SetLegendBackImageColor<T0>(T0 c, Color e, char p, short t) where T0 : LegendItem
        {
            ((LegendItem)c).BackImageTransparentColor = e;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static LegendCollection GetLegends<T0>(T0 c, int e, short p) where T0 : Chart
        {
            ChartNamedElementCollection<Legend> chartNamedElementCollection = ((Chart)c).Legends;
            // The as-cast yields null rather than throwing if the Legends collection is not a
            // LegendCollection.
            return (object)chartNamedElementCollection as LegendCollection;
        }

        [Serializable]
        internal sealed class PairIdExtractor
        {
            public static readonly PairIdExtractor Default;

            public static Func<KeyValuePair<CointegrationPair, StrategySnapshot>, string> PairIdSelector;

            static PairIdExtractor()
            {
                // The static constructor builds the shared Default instance once, before the type
                // is first used.
                Default = new PairIdExtractor();
            }

            public PairIdExtractor()
            {
            }

            internal string SelectPairId(KeyValuePair<CointegrationPair, StrategySnapshot> c)
            {
                // Reads only the key of the entry and ignores the snapshot value.
                return c.Key.PairID;
            }
        }

        private sealed class EditClosure
        {
            public AssetGridPanel Owner;

            public GridEditEventArgs EditArgs;

            public double Amount;

            public MethodInvoker Callback;

            public EditClosure()
            {
            }

            internal void MarshalToUi()
            {
                AssetGridPanel arg = Owner;
                MethodInvoker val = Callback;
                // The callback is created on first use and stored, so later calls reuse the same
                // delegate bound to this closure.
                if (val == null)
                {
                    val = new MethodInvoker(ApplyCurrencyEdit);
                    Callback = val;
                }
                SpreadUtilities.BeginInvokeDelegate<Control, Delegate>(arg, val, 'ȅ', 'ɩ');
            }

            internal void ApplyCurrencyEdit()
            {
                object obj = Common.GetGridCell<GridEditEventArgs>(EditArgs, 'ʹ', 646) as CurrencyGridCell;
                // Null or any cell type other than CurrencyGridCell skips both the write and the
                // totals refresh.
                if (obj is CurrencyGridCell)
                {
                    Columns_it.SetCellValue<object, GridCell>(obj as CurrencyGridCell, Amount, 510, 471);
                    Owner.UpdateTotalsText();
                }
            }
        }
    }
}

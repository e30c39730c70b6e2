/*
 * Copies a watermark value onto a SuperGrid group-by row's watermark text, accepting any reference
 * type but keeping it only when it is a string.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using DataFeed;
using System.Drawing.Imaging;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using App.OptionStrategyEditors;

namespace IxroLio.UI.Controls {
    public sealed partial class CtlFuturesTermStructure : AbstractPartControl {

        internal static void SetGroupWatermark<T0, T1>(T1 row, T0 watermark, int flags, short token)
            where T0 : class
            where T1 : GridGroupByRow {
            // The as cast yields null for any non-string watermark, so WatermarkText is then set
            // to null.
            row.WatermarkText = watermark as string;
        }

    }
}

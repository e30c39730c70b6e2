using DevComponents.DotNetBar.SuperGrid;

// Proxies DataEditForm's designer and constructor call that no class held, written from 009's twin form
// (App/ChartSettings/BarDataForm.cs), whose designer sets the same grid in the same order: LicenseKey, AllowEdit,
// AllowRowHeaderResize, AllowRowResize, (Caption), ColumnAutoSizeMode, ColumnHeader.RowHeight; its constructor
// sets AllowEdit true before ReadOnly false. Every call of a proxy gives the same key here.
namespace Charting
{
    internal sealed partial class ProgressPanel
    {
        internal static void ႳႷ<T0, T1>(T1 grid, T0 licenseKey, int key1, int key2) where T0 : class where T1 : SuperGridControl
        {
            grid.LicenseKey = licenseKey as string;
        }
    }

    // The holder of the group-by row's watermark proxy (the twin sets GroupByRow.WatermarkText there); no file holds it.
    internal static class ItemBorderSetter
    {
        internal static void SetWatermarkText<T0, T1>(T1 row, T0 text, char key1, int key2) where T0 : class where T1 : GridGroupByRow
        {
            row.WatermarkText = text as string;
        }
    }
}

namespace beeChart.Resources
{
    internal static partial class frmOrderCancelOrder
    {
        internal static void SetAllowEdit<T0>(T0 panel, bool value, char key1, int key2) where T0 : GridPanel
        {
            panel.AllowEdit = value;
        }
    }

    internal sealed partial class ctlSidebarExpert
    {
        internal static void SetAllowRowResize<T0>(T0 panel, bool value, int key1, int key2) where T0 : GridPanel
        {
            panel.AllowRowResize = value;
        }
    }

    internal sealed partial class ctlChartRibbon
    {
        internal static GridCaption GetCaption<T0>(T0 panel, char key1, char key2) where T0 : GridPanel
        {
            return panel.Caption;
        }
    }
}

internal static partial class LicenseHelper
{
    internal static void SetRowHeight<T0>(T0 header, int height, int key1, char key2) where T0 : GridColumnHeader
    {
        header.RowHeight = height;
    }
}

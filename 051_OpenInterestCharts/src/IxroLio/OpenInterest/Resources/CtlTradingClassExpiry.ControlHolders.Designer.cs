namespace IxroLio.OpenInterest.Resources
{
    using System;

    internal sealed partial class CtlTradingClassExpiry
    {

        internal sealed partial class AssemblyResolver
        {

            [global::System.Security.SecuritySafeCritical]
            internal static int ReadBlock<T0>(T0 stream, byte[] buffer, int offset, int count, char checkA, short checkB)
                where T0 : global::System.IO.Stream
            {
                return stream.Read(buffer, offset, count);
            }

            [global::System.Security.SecuritySafeCritical]
            internal static string ShowSaveDialog<T0, T1, T2>(T0 title, T1 filter, T2 fileName, char checkA, char checkB)
                where T0 : class
                where T1 : class
                where T2 : class
            {
                return beeUI.Globals.SaveDialog((string)(object)title, (string)(object)filter, (string)(object)fileName);
            }

            [global::System.Security.SecuritySafeCritical]
            internal static DevComponents.DotNetBar.Rendering.SuperTabColorTable GetTabStripColorTable<T0>(T0 control, char checkA, short checkB)
                where T0 : DevComponents.DotNetBar.SuperTabControl
            {
                return ((DevComponents.DotNetBar.SuperTabControl)control).TabStripColor;
            }

            [global::System.Security.SecuritySafeCritical]
            internal static bool IsCancelled<T0>(T0 source, char checkA, short checkB)
                where T0 : global::System.Threading.CancellationTokenSource
            {
                return source.IsCancellationRequested;
            }

            [global::System.Security.SecuritySafeCritical]
            internal static bool YieldThread(int checkA, int checkB)
            {
                return global::System.Threading.Thread.Yield();
            }

            [global::System.Security.SecuritySafeCritical]
            internal static void SetDock<T0>(T0 control, global::System.Windows.Forms.DockStyle dock, short checkA, char checkB)
                where T0 : global::System.Windows.Forms.Control
            {
                control.Dock = dock;
            }

            [global::System.Security.SecuritySafeCritical]
            internal static void SetNoteLabelVisible<T0>(T0 form, bool visible, int checkA, int checkB)
                where T0 : beeTheoreticalsUI.Forms.frmAcquisitionParams
            {
                ((beeTheoreticalsUI.Forms.frmAcquisitionParams)form).NoteLabelVisible = visible;
            }

            [global::System.Security.SecuritySafeCritical]
            internal static int GetNumStrikes<T0>(T0 form, char checkA, char checkB)
                where T0 : beeTheoreticalsUI.Forms.frmAcquisitionParams
            {
                return ((beeTheoreticalsUI.Forms.frmAcquisitionParams)form).NumStrikes;
            }

            [global::System.Security.SecuritySafeCritical]
            internal static string FormatText<T0, T1, T2, T3>(T2 format, T3 arg0, T0 arg1, T1 arg2, char checkA, int checkB)
                where T2 : class
            {
                return string.Format((string)(object)format, (object)arg0, (object)arg1, (object)arg2);
            }

            [global::System.Security.SecuritySafeCritical]
            internal static DevComponents.DotNetBar.SuperTabControlBox GetControlBox<T0>(T0 control, short checkA, short checkB)
                where T0 : DevComponents.DotNetBar.SuperTabControl
            {
                return ((DevComponents.DotNetBar.SuperTabControl)control).ControlBox;
            }

            [global::System.Security.SecuritySafeCritical]
            internal static void SetItemName<T0, T1>(T1 item, T0 name, short checkA, short checkB)
                where T0 : class
                where T1 : DevComponents.DotNetBar.BaseItem
            {
                ((DevComponents.DotNetBar.BaseItem)item).Name = (string)(object)name;
            }

            internal sealed partial class ClassExpiryState
            {
                internal global::System.Windows.Forms.DataVisualization.Charting.StripLine ThresholdLine;
                internal int RowIndex;
                internal bool IsLoaded;
                internal global::OpenInterest.OpenInterestByExpiryDB Database;
                internal global::System.DateTime ExpiryDate;
                internal int SelectedCount;
                internal bool IsVisible;
                internal global::System.EventHandler ClickHandler;
                internal global::System.ComponentModel.IContainer Components;
                internal global::System.Windows.Forms.ToolStripMenuItem CopyMenuItem;
                internal global::System.Windows.Forms.ContextMenuStrip ContextMenu;
                internal global::System.Windows.Forms.ToolStripMenuItem ExportMenuItem;
                internal global::System.Windows.Forms.ToolStripMenuItem PrintMenuItem;

                internal ClassExpiryState()
                {
                }
            }

            internal sealed partial class ChartState
            {
                internal bool IsRefreshing;
                internal int ExpiryCount;
                internal global::DataFeed.OptionChainTradingClassExpirySelection Selection;
                internal global::System.DateTime LastUpdate;
                internal string TradingClass;
                internal double Price;
                internal int StrikeIndex;
                internal global::System.EventHandler RefreshHandler;
                internal global::DevComponents.DotNetBar.PanelEx MainPanel;
                internal global::System.Windows.Forms.Label TitleLabel;
                internal global::System.Windows.Forms.Label StatusLabel;
                internal global::System.Windows.Forms.DataVisualization.Charting.Chart PriceChart;
                internal global::System.Windows.Forms.ContextMenuStrip ChartContextMenu;
                internal global::System.Windows.Forms.ToolStripMenuItem SaveMenuItem;
                internal global::System.Windows.Forms.ToolStripMenuItem CloseMenuItem;
                internal global::System.Windows.Forms.ToolStripSeparator MenuSeparator;
                internal global::System.Windows.Forms.ToolStripMenuItem ResetMenuItem;

                internal ChartState()
                {
                }
            }

            [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto)]
            internal struct ChartState2
            {
                internal int Index;
                internal bool IsActive;
                internal global::OpenInterest.OpenInterestByExpiryDB DataSource;
                internal string Title2;
                internal bool IsDirty;
                internal int SelectedIndex;
                internal string Caption;
                internal global::System.Windows.Forms.DataVisualization.Charting.StripLine GridLine;
                internal global::System.EventHandler OpenHandler;
                internal global::System.EventHandler CloseHandler;
                internal global::System.EventHandler SizeChangedHandler;
                internal global::System.EventHandler LoadHandler;
                internal global::System.ComponentModel.IContainer ComponentContainer;
                internal global::System.Windows.Forms.ToolStripMenuItem ViewMenuItem;
                internal global::System.Windows.Forms.ToolStripMenuItem ToolsMenuItem;
                internal global::DevComponents.DotNetBar.PanelEx ContentPanel;
                internal global::beeUI.beeTableLayoutPanel LayoutPanel;
                internal global::System.Windows.Forms.Label InfoLabel;
                internal global::System.Windows.Forms.ToolStripMenuItem ExitMenuItem;
                internal global::System.Windows.Forms.ToolStripSeparator ToolbarSeparator;
                internal Nevron.UI.WinForm.Controls.NHRangeSlider RangeSlider;
                internal calneVo.ThreadSafeObject<System.Drawing.Point> CursorLocation;
            }
        }

        internal sealed class ChartPanelControls
        {
            internal int MaxRows;
            internal string Symbol;
            internal global::calneVo.ThreadSafeObject<global::System.Drawing.Point> SyncPoint;
            internal bool ShowGrid;
            internal global::beeUI.HorizontalValueMarker ValueMarker;
            internal global::System.Windows.Forms.DataVisualization.Charting.StripLine CenterLine;
            internal int Level;
            internal global::System.EventHandler ChangedHandler;
            internal global::System.EventHandler ClosedHandler;
            internal global::System.Windows.Forms.DataVisualization.Charting.Chart ChartView;
            internal global::beeUI.beeTableLayoutPanel TablePanel;
            internal global::System.Windows.Forms.ToolStripMenuItem FileMenuItem;
            internal global::System.Windows.Forms.Label NoteLabel;
            internal global::System.Windows.Forms.ToolStripSeparator Separator;
            internal global::Nevron.UI.WinForm.Controls.NHRangeSlider Slider;

            internal ChartPanelControls()
            {
            }
        }
    }
}

using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace beeOptimizer
{
    public partial class ResultAnalyzer : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Gets or sets the private DevComponents.DotNetBar.SuperGrid.SuperGridControl field Ⴐ.
        /// </summary>
        internal virtual DevComponents.DotNetBar.SuperGrid.SuperGridControl GridControl
        {
            get
            {
                return _GridControl;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                EventHandler<GridVirtualRowEventArgs> obj0 = new EventHandler<GridVirtualRowEventArgs>(Grid_LoadVirtualRow);
                EventHandler<GridEventArgs> obj1 = new EventHandler<GridEventArgs>(Grid_SelectionChanged);
                var obj2 = new EventHandler<GridColumnEventArgs>(_myGrid_ColumnChanged);
                var grid = _GridControl;
                if (grid is not null)
                {
                    grid.LoadVirtualRow -= obj0;
                    grid.SelectionChanged -= obj1;
                    grid.ColumnMoved -= obj2;
                }

                _GridControl = value;
                grid = _GridControl;
                if (grid is not null)
                {
                    grid.LoadVirtualRow += obj0;
                    grid.SelectionChanged += obj1;
                    grid.ColumnMoved += obj2;
                }
            }
        }


        /// <summary>
        /// Gets or sets the private System.Windows.Forms.Button field Ⴃ.
        /// </summary>
        internal virtual Button btnRefreshView
        {
            get
            {
                return _btnRefreshView;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = Refresh_Click;
                var button = _btnRefreshView;
                if (button is not null)
                    button.Click -= obj;
                _btnRefreshView = value;
                button = _btnRefreshView;
                if (button is not null)
                    button.Click += obj;
            }
        }


        /// <summary>
        /// Gets or sets the private System.Windows.Forms.Button field Ⴍ.
        /// </summary>
        internal virtual Button btnLoad
        {
            get
            {
                return _btnLoad;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = apriFileStorico1_Click;
                var button = _btnLoad;
                if (button is not null)
                    button.Click -= obj;
                _btnLoad = value;
                button = _btnLoad;
                if (button is not null)
                    button.Click += obj;
            }
        }


        /// <summary>
        /// Gets or sets the private System.Windows.Forms.Button field Ⴓ.
        /// </summary>
        internal virtual Button btnSaveData
        {
            get
            {
                return _btnSaveData;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                _btnSaveData = value;
            }
        }


        /// <summary>
        /// Gets or sets the private System.Windows.Forms.Label field Ⴅ.
        /// </summary>
        internal virtual Label lblLog
        {
            get
            {
                return _lblLog;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                _lblLog = value;
            }
        }


        /// <summary>
        /// Gets or sets the private System.Windows.Forms.OpenFileDialog field Ⴗ.
        /// </summary>
        internal virtual OpenFileDialog OpenFileDialog1
        {
            get
            {
                return Ⴗ;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                Ⴗ = value;
            }
        }


        /// <summary>
        /// Gets or sets the private System.Windows.Forms.DataVisualization.Charting.Chart field Ⴈ.
        /// </summary>
        internal virtual global::System.Windows.Forms.DataVisualization.Charting.Chart chartOOS
        {
            get
            {
                return _chartOOS;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                var obj0 = new global::System.EventHandler<global::System.Windows.Forms.DataVisualization.Charting.CursorEventArgs>(Chart_SelectionRangeChanged);
                var obj1 = new global::System.Windows.Forms.MouseEventHandler(Chart1_MouseDown);
                var obj2 = new global::System.Windows.Forms.MouseEventHandler(Chart1_MouseMove);
                var chart = _chartOOS;
                if (chart is not null)
                {
                    chart.SelectionRangeChanged -= obj0;
                    chart.MouseDown -= obj1;
                    chart.MouseMove -= obj2;
                }

                _chartOOS = value;
                chart = _chartOOS;
                if (chart is not null)
                {
                    chart.SelectionRangeChanged += obj0;
                    chart.MouseDown += obj1;
                    chart.MouseMove += obj2;
                }
            }
        }


        /// <summary>
        /// Gets or sets the private Nevron.UI.WinForm.Controls.NButton field Ⴀ.
        /// </summary>
        internal virtual global::Nevron.UI.WinForm.Controls.NButton btnClear
        {
            get
            {
                return _btnClear;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = btnClear_Click;
                var button = _btnClear;
                if (button is not null)
                    button.Click -= obj;
                _btnClear = value;
                button = _btnClear;
                if (button is not null)
                    button.Click += obj;
            }
        }


        /// <summary>
        /// Gets or sets the Nevron.UI.WinForm.Controls.NButton held in m.Ⴐ.
        /// </summary>
        internal virtual global::Nevron.UI.WinForm.Controls.NButton btnDefyningColumns
        {
            get
            {
                return m.Ⴐ;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = ris_buttonX_x_Click;
                var button = m.Ⴐ;
                if (button is not null)
                    button.Click -= obj;
                m.Ⴐ = value;
                button = m.Ⴐ;
                if (button is not null)
                    button.Click += obj;
            }
        }


        /// <summary>
        /// Gets or sets the private DevComponents.DotNetBar.PanelEx field ႰႤ.
        /// </summary>
        internal virtual PanelEx panelEx1
        {
            get
            {
                return _panelEx1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _panelEx1 = value;
        }


        /// <summary>
        /// Gets or sets the DevComponents.DotNetBar.PanelEx held in m.Ⴄ.
        /// </summary>
        internal virtual PanelEx panelEx2
        {
            get
            {
                return m.Ⴄ;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = new EventHandler(panelEx2_Resize);
                var panel = m.Ⴄ;
                if (panel is not null)
                {
                    panel.Resize -= obj;
                }

                m.Ⴄ = value;
                panel = m.Ⴄ;
                if (panel is not null)
                {
                    panel.Resize += obj;
                }
            }
        }


        /// <summary>
        /// Gets or sets the private System.Windows.Forms.ContextMenuStrip field ႰႣ.
        /// </summary>
        internal virtual global::System.Windows.Forms.ContextMenuStrip cmsVisible
        {
            get
            {
                return _cmsVisible;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _cmsVisible = value;
        }


        /// <summary>
        /// Gets or sets the private System.Windows.Forms.ToolStripMenuItem field ႰႭ.
        /// </summary>
        internal virtual global::System.Windows.Forms.ToolStripMenuItem itemFilterToVisible
        {
            get
            {
                return _itemFilterToVisible;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = ItemFilterToVisible_Click;
                var item = _itemFilterToVisible;
                if (item is not null)
                    item.Click -= obj;
                _itemFilterToVisible = value;
                item = _itemFilterToVisible;
                if (item is not null)
                    item.Click += obj;
            }
        }


        /// <summary>
        /// Gets or sets the private System.Windows.Forms.ToolStripMenuItem field ႰႳ.
        /// </summary>
        internal virtual global::System.Windows.Forms.ToolStripMenuItem itemFilterToAll
        {
            get
            {
                return _itemFilterToAll;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = ItemFilterToAll_Click;
                var item = _itemFilterToAll;
                if (item is not null)
                {
                    item.Click -= obj;
                }

                _itemFilterToAll = value;
                item = _itemFilterToAll;
                if (item is not null)
                {
                    item.Click += obj;
                }
            }
        }


        /// <summary>
        /// Gets or sets the private System.Windows.Forms.Button field ႰႥ.
        /// </summary>
        internal virtual Button GoTop
        {
            get
            {
                return _GoTop;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = GoTop_Click;
                var button = _GoTop;
                if (button is not null)
                    button.Click -= obj;
                _GoTop = value;
                button = _GoTop;
                if (button is not null)
                    button.Click += obj;
            }
        }


        /// <summary>
        /// Gets or sets the private System.Windows.Forms.Button field ႰႷ.
        /// </summary>
        internal virtual Button GoEnd
        {
            get
            {
                return _GoEnd;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = GoEnd_Click;
                var button = _GoEnd;
                if (button is not null)
                    button.Click -= obj;
                _GoEnd = value;
                button = _GoEnd;
                if (button is not null)
                    button.Click += obj;
            }
        }


        /// <summary>
        /// Gets or sets the private DevComponents.DotNetBar.RibbonControl field ႰႨ.
        /// </summary>
        internal virtual RibbonControl RibbonControl
        {
            get
            {
                return ႰႨ;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set => ႰႨ = value;
        }
    }
}

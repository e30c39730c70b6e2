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
                var m_GridControl1 = Ⴐ;
                return m_GridControl1;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                EventHandler<GridVirtualRowEventArgs> obj0 = new EventHandler<GridVirtualRowEventArgs>(Grid_LoadVirtualRow);
                EventHandler<GridEventArgs> obj1 = new EventHandler<GridEventArgs>(Grid_SelectionChanged);
                var obj2 = new EventHandler<GridColumnEventArgs>(_myGrid_ColumnChanged);
                var grid = Ⴐ;
                if (grid is not null)
                {
                    grid.LoadVirtualRow -= obj0;
                    grid.SelectionChanged -= obj1;
                    grid.ColumnMoved -= obj2;
                }

                Ⴐ = value;
                grid = Ⴐ;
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
                var m_btnRefreshView1 = Ⴃ;
                return m_btnRefreshView1;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = Refresh_Click;
                var button = Ⴃ;
                if (button is not null)
                    button.Click -= obj;
                Ⴃ = value;
                button = Ⴃ;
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
                var m_btnLoad1 = Ⴍ;
                return m_btnLoad1;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = apriFileStorico1_Click;
                var button = Ⴍ;
                if (button is not null)
                    button.Click -= obj;
                Ⴍ = value;
                button = Ⴍ;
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
                var m_btnSaveData1 = Ⴓ;
                return m_btnSaveData1;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                Ⴓ = value;
            }
        }


        /// <summary>
        /// Gets or sets the private System.Windows.Forms.Label field Ⴅ.
        /// </summary>
        internal virtual Label lblLog
        {
            get
            {
                var lblLog1 = Ⴅ;
                return lblLog1;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                Ⴅ = value;
            }
        }


        /// <summary>
        /// Gets or sets the private System.Windows.Forms.OpenFileDialog field Ⴗ.
        /// </summary>
        internal virtual OpenFileDialog OpenFileDialog1
        {
            get
            {
                var OpenFileDialog11 = Ⴗ;
                return OpenFileDialog11;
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
                var m_chartOOS1 = Ⴈ;
                return m_chartOOS1;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                var obj0 = new global::System.EventHandler<global::System.Windows.Forms.DataVisualization.Charting.CursorEventArgs>(Chart_SelectionRangeChanged);
                var obj1 = new global::System.Windows.Forms.MouseEventHandler(Chart1_MouseDown);
                var obj2 = new global::System.Windows.Forms.MouseEventHandler(Chart1_MouseMove);
                var chart = Ⴈ;
                if (chart is not null)
                {
                    chart.SelectionRangeChanged -= obj0;
                    chart.MouseDown -= obj1;
                    chart.MouseMove -= obj2;
                }

                Ⴈ = value;
                chart = Ⴈ;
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
                var btnClear1 = Ⴀ;
                return btnClear1;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = btnClear_Click;
                var button = Ⴀ;
                if (button is not null)
                    button.Click -= obj;
                Ⴀ = value;
                button = Ⴀ;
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
                var m_btnDefyningColumns1 = m.Ⴐ;
                return m_btnDefyningColumns1;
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
                var m_panelEx11 = ႰႤ;
                return m_panelEx11;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set => ႰႤ = value;
        }


        /// <summary>
        /// Gets or sets the DevComponents.DotNetBar.PanelEx held in m.Ⴄ.
        /// </summary>
        internal virtual PanelEx panelEx2
        {
            get
            {
                var m_panelEx21 = m.Ⴄ;
                return m_panelEx21;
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
                var m_cmsVisible1 = ႰႣ;
                return m_cmsVisible1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set => ႰႣ = value;
        }


        /// <summary>
        /// Gets or sets the private System.Windows.Forms.ToolStripMenuItem field ႰႭ.
        /// </summary>
        internal virtual global::System.Windows.Forms.ToolStripMenuItem itemFilterToVisible
        {
            get
            {
                var m_itemFilterToVisible1 = ႰႭ;
                return m_itemFilterToVisible1;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = ItemFilterToVisible_Click;
                var item = ႰႭ;
                if (item is not null)
                    item.Click -= obj;
                ႰႭ = value;
                item = ႰႭ;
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
                var m_itemFilterToAll1 = ႰႳ;
                return m_itemFilterToAll1;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = ItemFilterToAll_Click;
                var item = ႰႳ;
                if (item is not null)
                {
                    item.Click -= obj;
                }

                ႰႳ = value;
                item = ႰႳ;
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
                var m_GoTop1 = ႰႥ;
                return m_GoTop1;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = GoTop_Click;
                var button = ႰႥ;
                if (button is not null)
                    button.Click -= obj;
                ႰႥ = value;
                button = ႰႥ;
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
                var m_GoEnd1 = ႰႷ;
                return m_GoEnd1;
            }

            [MethodImpl( MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = GoEnd_Click;
                var button = ႰႷ;
                if (button is not null)
                    button.Click -= obj;
                ႰႷ = value;
                button = ႰႷ;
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
                var m_RibbonControl1 = ႰႨ;
                return m_RibbonControl1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set => ႰႨ = value;
        }
    }
}

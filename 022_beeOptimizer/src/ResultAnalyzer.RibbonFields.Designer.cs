using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace beeOptimizer
{
    public partial class ResultAnalyzer : RibbonForm
    {
        #region Ribbon members
        internal virtual RibbonControl myRibbon
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => ႰႨ = value;
            get => ႰႨ;
        }

        internal virtual RibbonPanel ARP0
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => m.Ⴀ = value;
            get => m.Ⴀ;
        }

        internal virtual RibbonBar postProcessBar
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _postProcessBar = value;
            get => _postProcessBar;
        }

        internal virtual ApplicationButton ABtn0002
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _ABtn0002 = value;
            get => _ABtn0002;
        }

        internal virtual ItemContainer AbtnOpenFeed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _AbtnOpenFeed = value;
            get => _AbtnOpenFeed;
        }

        internal virtual ItemContainer ItemContainer3
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _ItemContainer3 = value;
            get => _ItemContainer3;
        }

        internal virtual ItemContainer ItemContainer4
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _ItemContainer4 = value;
            get => _ItemContainer4;
        }

        internal virtual ButtonItem halt
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = halt_Click;
                ButtonItem halt2 = _halt;
                if (halt2 != null)
                    halt2.Click -= value2;

                _halt = value;
                halt2 = _halt;
                if (halt2 != null)
                    halt2.Click += value2;
            }
            get => _halt;
        }

        internal virtual ButtonItem run
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = run_Click;
                ButtonItem run2 = _run;
                if (run2 != null)
                    run2.Click -= value2;

                _run = value;
                run2 = _run;
                if (run2 != null)
                    run2.Click += value2;
            }
            get => _run;
        }

        internal virtual ItemContainer ItemContainer0002
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => m.Ⴈ = value;
            get => m.Ⴈ;
        }

        internal virtual ButtonItem ButtonItem1
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = ButtonItem1_Click;
                ButtonItem button = m.Ⴓ;
                if (button != null)
                    button.Click -= value2;

                m.Ⴓ = value;
                button = m.Ⴓ;
                if (button != null)
                    button.Click += value2;
            }
            get => m.Ⴓ;
        }

        internal virtual RibbonTabItem BFTabItem0002
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => m.Ⴃ = value;
            get => m.Ⴃ;
        }

        internal virtual QatCustomizeItem QatCustomizeItem0002
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _QatCustomizeItem0002 = value;
            get => _QatCustomizeItem0002;
        }

        internal virtual DevComponents.Editors.ComboItem HelpMeToolStripMenuItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _HelpMeToolStripMenuItem = value;
            get => _HelpMeToolStripMenuItem;
        }

        internal virtual DevComponents.Editors.ComboItem OlpToolStripMenuItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => m.Ⴅ = value;
            get => m.Ⴅ;
        }

        internal virtual DevComponents.Editors.ComboItem OptimizerSynchronizationToolStripMenuItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _OptimizerSynchronizationToolStripMenuItem = value;
            get => _OptimizerSynchronizationToolStripMenuItem;
        }

        internal virtual RibbonBar menubar
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => m.n = value;
            get => m.n;
        }

        internal virtual ItemContainer ItemContainer
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => m.Ⴜ = value;
            get => m.Ⴜ;
        }

        internal virtual ButtonItem ButtonItem2
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = ButtonItem2_Click;
                ButtonItem button = m.ႰႷ;
                if (button != null)
                    button.Click -= value2;

                m.ႰႷ = value;
                button = m.ႰႷ;
                if (button != null)
                    button.Click += value2;
            }
            get => m.ႰႷ;
        }

        internal virtual DevComponents.Editors.ComboItem DataFeedSynchronizationToolStripMenuItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _DataFeedSynchronizationToolStripMenuItem = value;
            get => _DataFeedSynchronizationToolStripMenuItem;
        }

        internal virtual DevComponents.Editors.ComboItem sayCanZero
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => m.ႰႤ = value;
            get => m.ႰႤ;
        }

        internal virtual DevComponents.Editors.ComboItem ComboItem1
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _ComboItem1 = value;
            get => _ComboItem1;
        }

        internal virtual RibbonBar RibbonBar1
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => m.ႰႠ = value;
            get => m.ႰႠ;
        }

        internal virtual ItemContainer ItemContainer5
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _ItemContainer5 = value;
            get => _ItemContainer5;
        }

        internal virtual ButtonItem ButtonItem4
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = ButtonItem4_Click;
                ButtonItem button = _ButtonItem4;
                if (button != null)
                    button.Click -= value2;

                _ButtonItem4 = value;
                button = _ButtonItem4;
                if (button != null)
                    button.Click += value2;
            }
            get => _ButtonItem4;
        }

        internal virtual ButtonItem ButtonItem5
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = ButtonItem5_Click;
                ButtonItem button = _ButtonItem5;
                if (button != null)
                    button.Click -= value2;

                _ButtonItem5 = value;
                button = _ButtonItem5;
                if (button != null)
                    button.Click += value2;
            }
            get => _ButtonItem5;
        }

        internal virtual ButtonItem ButtonItem6
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = ButtonItem6_Click;
                ButtonItem button = m.ႰႨ;
                if (button != null)
                    button.Click -= value2;

                m.ႰႨ = value;
                button = m.ႰႨ;
                if (button != null)
                    button.Click += value2;
            }
            get => m.ႰႨ;
        }

        #endregion
    }

}

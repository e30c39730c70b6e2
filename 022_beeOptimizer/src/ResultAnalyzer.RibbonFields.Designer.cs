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
            set => ႰႼ = value;
            get => ႰႼ;
        }

        internal virtual ApplicationButton ABtn0002
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => ႣႤ = value;
            get => ႣႤ;
        }

        internal virtual ItemContainer AbtnOpenFeed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => ႣႰ = value;
            get => ႣႰ;
        }

        internal virtual ItemContainer ItemContainer3
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => ႣႣ = value;
            get => ႣႣ;
        }

        internal virtual ItemContainer ItemContainer4
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => ႣႭ = value;
            get => ႣႭ;
        }

        internal virtual ButtonItem halt
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = halt_Click;
                ButtonItem halt2 = ႣႳ;
                if (halt2 != null)
                    halt2.Click -= value2;

                ႣႳ = value;
                halt2 = ႣႳ;
                if (halt2 != null)
                    halt2.Click += value2;
            }
            get => ႣႳ;
        }

        internal virtual ButtonItem run
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = run_Click;
                ButtonItem run2 = ႣႥ;
                if (run2 != null)
                    run2.Click -= value2;

                ႣႥ = value;
                run2 = ႣႥ;
                if (run2 != null)
                    run2.Click += value2;
            }
            get => ႣႥ;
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
            set => ႣႼ = value;
            get => ႣႼ;
        }

        internal virtual DevComponents.Editors.ComboItem HelpMeToolStripMenuItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => ႭႤ = value;
            get => ႭႤ;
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
            set => ႭႣ = value;
            get => ႭႣ;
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
            set => ႭႨ = value;
            get => ႭႨ;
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
            set => ႭႼ = value;
            get => ႭႼ;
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
            set => ႳႰ = value;
            get => ႳႰ;
        }

        internal virtual ButtonItem ButtonItem4
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = ButtonItem4_Click;
                ButtonItem button = ႳႣ;
                if (button != null)
                    button.Click -= value2;

                ႳႣ = value;
                button = ႳႣ;
                if (button != null)
                    button.Click += value2;
            }
            get => ႳႣ;
        }

        internal virtual ButtonItem ButtonItem5
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = ButtonItem5_Click;
                ButtonItem button = ႳႭ;
                if (button != null)
                    button.Click -= value2;

                ႳႭ = value;
                button = ႳႭ;
                if (button != null)
                    button.Click += value2;
            }
            get => ႳႭ;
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

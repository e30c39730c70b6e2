using System;
using System.Runtime.CompilerServices;

namespace beeAnalyzer
{
    public partial class beeAnalyzerUI : DevComponents.DotNetBar.RibbonForm
    {
        internal virtual DevComponents.DotNetBar.ButtonItem RibbonButton1
        {
            get
            {
                return ႥႠ;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(ႠႤႣ);
                if (ႥႠ != null)
                {
                    ႥႠ.Click -= handler;
                }
                ႥႠ = value;
                if (ႥႠ != null)
                {
                    ႥႠ.Click += handler;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.RibbonBar MainRibbonBar
        {
            get
            {
                return ႥႷ;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                ႥႷ = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem RibbonButton2
        {
            get
            {
                return ႥႭ;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                ႥႭ = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem RibbonButton3
        {
            get
            {
                return ႳႣ.ႰႭ;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(ႠႣႤ);
                if (ႳႣ.ႰႭ != null)
                {
                    ႳႣ.ႰႭ.Click -= handler;
                }
                ႳႣ.ႰႭ = value;
                if (ႳႣ.ႰႭ != null)
                {
                    ႳႣ.ႰႭ.Click += handler;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem RibbonButton4
        {
            get
            {
                return ႥႨ;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(ႠႣႠ);
                if (ႥႨ != null)
                {
                    ႥႨ.Click -= handler;
                }
                ႥႨ = value;
                if (ႥႨ != null)
                {
                    ႥႨ.Click += handler;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem RibbonButton5
        {
            get
            {
                return ႥႥ;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(ႠႣႭ);
                if (ႥႥ != null)
                {
                    ႥႥ.Click -= handler;
                }
                ႥႥ = value;
                if (ႥႥ != null)
                {
                    ႥႥ.Click += handler;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem RibbonButton6
        {
            get
            {
                return ႳႣ.ႰႣ;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(ႠႣႣ);
                if (ႳႣ.ႰႣ != null)
                {
                    ႳႣ.ႰႣ.Click -= handler;
                }
                ႳႣ.ႰႣ = value;
                if (ႳႣ.ႰႣ != null)
                {
                    ႳႣ.ႰႣ.Click += handler;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem RibbonButton7
        {
            get
            {
                return ႥႼ;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(ႠႣႰ);
                if (ႥႼ != null)
                {
                    ႥႼ.Click -= handler;
                }
                ႥႼ = value;
                if (ႥႼ != null)
                {
                    ႥႼ.Click += handler;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem RibbonButton8
        {
            get
            {
                return ႳႣ.ႰႠ;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                ႳႣ.ႰႠ = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem RibbonButton9
        {
            get
            {
                return ႣႰ;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(ႠႣႨ);
                if (ႣႰ != null)
                {
                    ႣႰ.Click -= handler;
                }
                ႣႰ = value;
                if (ႣႰ != null)
                {
                    ႣႰ.Click += handler;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem RibbonButton10
        {
            get
            {
                return ႣႠ;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(ႠႣႼ);
                if (ႣႠ != null)
                {
                    ႣႠ.Click -= handler;
                }
                ႣႠ = value;
                if (ႣႠ != null)
                {
                    ႣႠ.Click += handler;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem RibbonButton11
        {
            get
            {
                return ႳႣ.ႰႼ;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(ႠႰႥ);
                if (ႳႣ.ႰႼ != null)
                {
                    ႳႣ.ႰႼ.Click -= handler;
                }
                ႳႣ.ႰႼ = value;
                if (ႳႣ.ႰႼ != null)
                {
                    ႳႣ.ႰႼ.Click += handler;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem RibbonButton12
        {
            get
            {
                return ႣႭ;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                ႣႭ = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem RibbonButton13
        {
            get
            {
                return ႳႣ.ႨႤ;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(ႠႰႳ);
                if (ႳႣ.ႨႤ != null)
                {
                    ႳႣ.ႨႤ.Click -= handler;
                }
                ႳႣ.ႨႤ = value;
                if (ႳႣ.ႨႤ != null)
                {
                    ႳႣ.ႨႤ.Click += handler;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem RibbonButton14
        {
            get
            {
                return ႣႨ;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(ႠႰႷ);
                if (ႣႨ != null)
                {
                    ႣႨ.Click -= handler;
                }
                ႣႨ = value;
                if (ႣႨ != null)
                {
                    ႣႨ.Click += handler;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem RibbonButton15
        {
            get
            {
                return ႣႥ;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(ႠႰႤ);
                if (ႣႥ != null)
                {
                    ႣႥ.Click -= handler;
                }
                ႣႥ = value;
                if (ႣႥ != null)
                {
                    ႣႥ.Click += handler;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem RibbonButton16
        {
            get
            {
                return ႣႣ;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                ႣႣ = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem RibbonButton17
        {
            get
            {
                return ႳႣ.ႨႥ;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                ႳႣ.ႨႥ = value;
            }
        }
    }
}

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
                return _RibbonButton1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(ႠႤႣ);
                if (_RibbonButton1 != null)
                {
                    _RibbonButton1.Click -= handler;
                }
                _RibbonButton1 = value;
                if (_RibbonButton1 != null)
                {
                    _RibbonButton1.Click += handler;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.RibbonBar MainRibbonBar
        {
            get
            {
                return _MainRibbonBar;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MainRibbonBar = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem RibbonButton2
        {
            get
            {
                return _RibbonButton2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _RibbonButton2 = value;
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
                return _RibbonButton4;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(ႠႣႠ);
                if (_RibbonButton4 != null)
                {
                    _RibbonButton4.Click -= handler;
                }
                _RibbonButton4 = value;
                if (_RibbonButton4 != null)
                {
                    _RibbonButton4.Click += handler;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem RibbonButton5
        {
            get
            {
                return _RibbonButton5;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(ႠႣႭ);
                if (_RibbonButton5 != null)
                {
                    _RibbonButton5.Click -= handler;
                }
                _RibbonButton5 = value;
                if (_RibbonButton5 != null)
                {
                    _RibbonButton5.Click += handler;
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
                return _RibbonButton7;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(ႠႣႰ);
                if (_RibbonButton7 != null)
                {
                    _RibbonButton7.Click -= handler;
                }
                _RibbonButton7 = value;
                if (_RibbonButton7 != null)
                {
                    _RibbonButton7.Click += handler;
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
                return _RibbonButton9;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(ႠႣႨ);
                if (_RibbonButton9 != null)
                {
                    _RibbonButton9.Click -= handler;
                }
                _RibbonButton9 = value;
                if (_RibbonButton9 != null)
                {
                    _RibbonButton9.Click += handler;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem RibbonButton10
        {
            get
            {
                return _RibbonButton10;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(ႠႣႼ);
                if (_RibbonButton10 != null)
                {
                    _RibbonButton10.Click -= handler;
                }
                _RibbonButton10 = value;
                if (_RibbonButton10 != null)
                {
                    _RibbonButton10.Click += handler;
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
                return _RibbonButton12;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _RibbonButton12 = value;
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
                return _RibbonButton14;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(ႠႰႷ);
                if (_RibbonButton14 != null)
                {
                    _RibbonButton14.Click -= handler;
                }
                _RibbonButton14 = value;
                if (_RibbonButton14 != null)
                {
                    _RibbonButton14.Click += handler;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem RibbonButton15
        {
            get
            {
                return _RibbonButton15;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(ႠႰႤ);
                if (_RibbonButton15 != null)
                {
                    _RibbonButton15.Click -= handler;
                }
                _RibbonButton15 = value;
                if (_RibbonButton15 != null)
                {
                    _RibbonButton15.Click += handler;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem RibbonButton16
        {
            get
            {
                return _RibbonButton16;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _RibbonButton16 = value;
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

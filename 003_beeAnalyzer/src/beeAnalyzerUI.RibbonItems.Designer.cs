using System;
using System.Runtime.CompilerServices;
using DevComponents.DotNetBar;

namespace beeAnalyzer
{
	public partial class beeAnalyzerUI : RibbonForm
	{
		internal virtual ButtonItem ButtonItem1
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = ႠႼႠ;
				global::DevComponents.DotNetBar.ButtonItem buttonItem = ႳႣ.ႷႣ;
				if (buttonItem != null)
				{
					((BaseItem)buttonItem).Click -= value2;
				}
				ႳႣ.ႷႣ = value;
				buttonItem = ႳႣ.ႷႣ;
				if (buttonItem != null)
				{
					((BaseItem)buttonItem).Click += value2;
				}
			}
		}

		internal virtual ButtonItem ButtonItem2
		{
			get
			{
				return _ButtonItem2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = ႠႨႼ;
				global::DevComponents.DotNetBar.ButtonItem buttonItem = _ButtonItem2;
				if (buttonItem != null)
				{
					((BaseItem)buttonItem).Click -= value2;
				}
				_ButtonItem2 = value;
				buttonItem = _ButtonItem2;
				if (buttonItem != null)
				{
					((BaseItem)buttonItem).Click += value2;
				}
			}
		}

		internal virtual ButtonItem ButtonItem3
		{
			get
			{
				return _ButtonItem3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = ႠႼႥ;
				global::DevComponents.DotNetBar.ButtonItem buttonItem = _ButtonItem3;
				if (buttonItem != null)
				{
					((BaseItem)buttonItem).Click -= value2;
				}
				_ButtonItem3 = value;
				buttonItem = _ButtonItem3;
				if (buttonItem != null)
				{
					((BaseItem)buttonItem).Click += value2;
				}
			}
		}

		internal virtual SwitchButtonItem SwitchButtonItem1
		{
			get
			{
				return _SwitchButtonItem1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_SwitchButtonItem1 = value;
			}
		}

		internal virtual RibbonBar RibbonBar3
		{
			get
			{
				return ႳႣ.ႷႼ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				ႳႣ.ႷႼ = value;
			}
		}

		internal virtual RibbonBar RibbonBar4
		{
			get
			{
				return ႳႣ.ႭႤ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				ႳႣ.ႭႤ = value;
			}
		}

		internal virtual ButtonItem ButtonItem8
		{
			get
			{
				return _ButtonItem8;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = ႠႼႷ;
				global::DevComponents.DotNetBar.ButtonItem buttonItem = _ButtonItem8;
				if (buttonItem != null)
				{
					((BaseItem)buttonItem).Click -= value2;
				}
				_ButtonItem8 = value;
				buttonItem = _ButtonItem8;
				if (buttonItem != null)
				{
					((BaseItem)buttonItem).Click += value2;
				}
			}
		}

		internal virtual RibbonBar RibbonBar5
		{
			get
			{
				return ႳႣ.ႭႥ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				ႳႣ.ႭႥ = value;
			}
		}

		internal virtual ButtonItem ButtonItem9
		{
			get
			{
				return ႳႣ.ႭႳ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = ႠႼႼ;
				global::DevComponents.DotNetBar.ButtonItem buttonItem = ႳႣ.ႭႳ;
				if (buttonItem != null)
				{
					((BaseItem)buttonItem).Click -= value2;
				}
				ႳႣ.ႭႳ = value;
				buttonItem = ႳႣ.ႭႳ;
				if (buttonItem != null)
				{
					((BaseItem)buttonItem).Click += value2;
				}
			}
		}

		internal virtual ButtonItem ButtonItem10
		{
			get
			{
				return ႳႣ.ႭႰ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = ႭႥႥ;
				global::DevComponents.DotNetBar.ButtonItem buttonItem = ႳႣ.ႭႰ;
				if (buttonItem != null)
				{
					((BaseItem)buttonItem).Click -= value2;
				}
				ႳႣ.ႭႰ = value;
				buttonItem = ႳႣ.ႭႰ;
				if (buttonItem != null)
				{
					((BaseItem)buttonItem).Click += value2;
				}
			}
		}

		internal virtual RibbonBar RibbonBar6
		{
			get
			{
				return ႳႣ.ႭႨ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				ႳႣ.ႭႨ = value;
			}
		}

		internal virtual ButtonItem ButtonItem11
		{
			get
			{
				return _ButtonItem11;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = ႠႼႣ;
				global::DevComponents.DotNetBar.ButtonItem buttonItem = _ButtonItem11;
				if (buttonItem != null)
				{
					((BaseItem)buttonItem).Click -= value2;
				}
				_ButtonItem11 = value;
				buttonItem = _ButtonItem11;
				if (buttonItem != null)
				{
					((BaseItem)buttonItem).Click += value2;
				}
			}
		}

		internal virtual ButtonItem ButtonItem12
		{
			get
			{
				return _ButtonItem12;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = ႠႼႨ;
				global::DevComponents.DotNetBar.ButtonItem buttonItem = _ButtonItem12;
				if (buttonItem != null)
				{
					((BaseItem)buttonItem).Click -= value2;
				}
				_ButtonItem12 = value;
				buttonItem = _ButtonItem12;
				if (buttonItem != null)
				{
					((BaseItem)buttonItem).Click += value2;
				}
			}
		}

		internal virtual ButtonItem ButtonItem13
		{
			get
			{
				return _ButtonItem13;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = ႠႼႰ;
				global::DevComponents.DotNetBar.ButtonItem buttonItem = _ButtonItem13;
				if (buttonItem != null)
				{
					((BaseItem)buttonItem).Click -= value2;
				}
				_ButtonItem13 = value;
				buttonItem = _ButtonItem13;
				if (buttonItem != null)
				{
					((BaseItem)buttonItem).Click += value2;
				}
			}
		}

		internal virtual RibbonTabItem RibbonTabItem1
		{
			get
			{
				return _RibbonTabItem1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_RibbonTabItem1 = value;
			}
		}

		internal virtual RibbonBar RibbonBar7
		{
			get
			{
				return ႳႣ.ႭႷ;
			}
		}
	}
}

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
				return ႰႠႥ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = ႠႨႼ;
				global::DevComponents.DotNetBar.ButtonItem buttonItem = ႰႠႥ;
				if (buttonItem != null)
				{
					((BaseItem)buttonItem).Click -= value2;
				}
				ႰႠႥ = value;
				buttonItem = ႰႠႥ;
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
				return ႰႠႣ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = ႠႼႥ;
				global::DevComponents.DotNetBar.ButtonItem buttonItem = ႰႠႣ;
				if (buttonItem != null)
				{
					((BaseItem)buttonItem).Click -= value2;
				}
				ႰႠႣ = value;
				buttonItem = ႰႠႣ;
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
				return ႰႷႳ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				ႰႷႳ = value;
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
				return ႰႷႥ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = ႠႼႷ;
				global::DevComponents.DotNetBar.ButtonItem buttonItem = ႰႷႥ;
				if (buttonItem != null)
				{
					((BaseItem)buttonItem).Click -= value2;
				}
				ႰႷႥ = value;
				buttonItem = ႰႷႥ;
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
				return ႰႭႷ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = ႠႼႣ;
				global::DevComponents.DotNetBar.ButtonItem buttonItem = ႰႭႷ;
				if (buttonItem != null)
				{
					((BaseItem)buttonItem).Click -= value2;
				}
				ႰႭႷ = value;
				buttonItem = ႰႭႷ;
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
				return ႰႭႭ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = ႠႼႨ;
				global::DevComponents.DotNetBar.ButtonItem buttonItem = ႰႭႭ;
				if (buttonItem != null)
				{
					((BaseItem)buttonItem).Click -= value2;
				}
				ႰႭႭ = value;
				buttonItem = ႰႭႭ;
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
				return ႰႭႤ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = ႠႼႰ;
				global::DevComponents.DotNetBar.ButtonItem buttonItem = ႰႭႤ;
				if (buttonItem != null)
				{
					((BaseItem)buttonItem).Click -= value2;
				}
				ႰႭႤ = value;
				buttonItem = ႰႭႤ;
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
				return ႰႭႨ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				ႰႭႨ = value;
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

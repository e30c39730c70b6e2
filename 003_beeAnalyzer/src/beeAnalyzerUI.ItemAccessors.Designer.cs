using System;
using System.Runtime.CompilerServices;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic.CompilerServices;

namespace beeAnalyzer;

public partial class beeAnalyzerUI : RibbonForm
{
	internal virtual ButtonItem GetButtonItem1()
	{
		return ႭႣ;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal virtual void SetButtonItem1(ButtonItem value)
	{
		EventHandler handler = ႠႭႰ;
		ButtonItem item = ႭႣ;
		if (item != null)
		{
			item.Click -= handler;
		}
		ႭႣ = value;
		item = ႭႣ;
		if (item != null)
		{
			item.Click += handler;
		}
	}

	internal virtual ButtonItem GetButtonItem2()
	{
		return ႳႣ.ႳႰ;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal virtual void SetButtonItem2(ButtonItem value)
	{
		EventHandler handler = ႠႭႭ;
		ButtonItem item = ႳႣ.ႳႰ;
		if (item != null)
		{
			item.Click -= handler;
		}
		ႳႣ.ႳႰ = value;
		item = ႳႣ.ႳႰ;
		if (item != null)
		{
			item.Click += handler;
		}
	}

	internal virtual ItemContainer GetItemContainer1()
	{
		return ႳႣ.ႳႨ;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal virtual void SetItemContainer1(ItemContainer value)
	{
		ႳႣ.ႳႨ = value;
	}

	internal virtual ButtonItem GetButtonItem3()
	{
		return ႤႰ;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal virtual void SetButtonItem3(ButtonItem value)
	{
		EventHandler handler = ႠႣႳ;
		ButtonItem item = ႤႰ;
		if (item != null)
		{
			item.Click -= handler;
		}
		ႤႰ = value;
		item = ႤႰ;
		if (item != null)
		{
			item.Click += handler;
		}
	}

	internal virtual RibbonBar GetRibbonBar1()
	{
		return ႳႣ.ႳႭ;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal virtual void SetRibbonBar1(RibbonBar value)
	{
		ႳႣ.ႳႭ = value;
	}

	internal virtual RibbonBar GetRibbonBar2()
	{
		return ႳႣ.ႳႠ;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal virtual void SetRibbonBar2(RibbonBar value)
	{
		ႳႣ.ႳႠ = value;
	}

	internal virtual SwitchButtonItem GetSwitchButtonItem1()
	{
		return ႤႨ;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal virtual void SetSwitchButtonItem1(SwitchButtonItem value)
	{
		EventHandler handler = MostraGraps_ImpostaNumberoOfDimensionGrafico;
		SwitchButtonItem item = ႤႨ;
		if (item != null)
		{
			item.ValueChanged -= handler;
		}
		ႤႨ = value;
		item = ႤႨ;
		if (item != null)
		{
			item.ValueChanged += handler;
		}
	}

	internal virtual RibbonBar GetRibbonBar3()
	{
		return ႤႥ;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal virtual void SetRibbonBar3(RibbonBar value)
	{
		ႤႥ = value;
	}

	internal virtual GalleryContainer GetGalleryContainer1()
	{
		return ႤႣ;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal virtual void SetGalleryContainer1(GalleryContainer value)
	{
		ႤႣ = value;
	}

	internal virtual RibbonBar GetRibbonBar4()
	{
		return ႳႣ.ႳႼ;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal virtual void SetRibbonBar4(RibbonBar value)
	{
		ႳႣ.ႳႼ = value;
	}

	internal virtual ButtonItem GetButtonItem4()
	{
		return ႨႳ;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal virtual void SetButtonItem4(ButtonItem value)
	{
		ႨႳ = value;
	}

	internal virtual RibbonBar GetRibbonBar5()
	{
		return ႳႣ.ႰႤ;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal virtual void SetRibbonBar5(RibbonBar value)
	{
		ႳႣ.ႰႤ = value;
	}

	internal virtual ButtonItem GetButtonItem5()
	{
		return ႳႣ.ႰႥ;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal virtual void SetButtonItem5(ButtonItem value)
	{
		ႳႣ.ႰႥ = value;
	}

	internal virtual RibbonBar GetRibbonBar6()
	{
		return ႨႷ;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal virtual void SetRibbonBar6(RibbonBar value)
	{
		ႨႷ = value;
	}

	internal virtual ButtonItem GetButtonItem6()
	{
		return ႳႣ.ႰႳ;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal virtual void SetButtonItem6(ButtonItem value)
	{
		ႳႣ.ႰႳ = value;
	}

	internal virtual LabelItem GetLabelItem1()
	{
		return ႨႤ;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal virtual void SetLabelItem1(LabelItem value)
	{
		ႨႤ = value;
	}

	internal virtual LabelItem GetLabelItem2()
	{
		return ႳႣ.ႰႰ;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal virtual void SetLabelItem2(LabelItem value)
	{
		ႳႣ.ႰႰ = value;
	}

	internal virtual LabelItem GetLabelItem3()
	{
		return ႨႥ;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal virtual void SetLabelItem3(LabelItem value)
	{
		ႨႥ = value;
	}

	internal virtual ButtonItem GetButtonItem7()
	{
		return ႳႣ.ႰႨ;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal virtual void SetButtonItem7(ButtonItem value)
	{
		EventHandler handler = ႠႨႤ;
		ButtonItem item = ႳႣ.ႰႨ;
		if (item != null)
		{
			item.Click -= handler;
		}
		ႳႣ.ႰႨ = value;
		item = ႳႣ.ႰႨ;
		if (item != null)
		{
			item.Click += handler;
		}
	}

	internal virtual ButtonItem GetButtonItem8()
	{
		return ႳႣ.ႰႷ;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal virtual void SetButtonItem8(ButtonItem value)
	{
		EventHandler handler = ႠႨႠ;
		ButtonItem item = ႳႣ.ႰႷ;
		if (item != null)
		{
			item.Click -= handler;
		}
		ႳႣ.ႰႷ = value;
		item = ႳႣ.ႰႷ;
		if (item != null)
		{
			item.Click += handler;
		}
	}

	internal virtual ButtonItem GetButtonItem9()
	{
		return ႥႰ;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal virtual void SetButtonItem9(ButtonItem value)
	{
		EventHandler handler = ႠႤႭ;
		ButtonItem item = ႥႰ;
		if (item != null)
		{
			item.Click -= handler;
		}
		ႥႰ = value;
		item = ႥႰ;
		if (item != null)
		{
			item.Click += handler;
		}
	}

	internal virtual ButtonItem GetButtonItem10()
	{
		return _RibbonButton1;
	}
}

using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;


namespace beeAnalyzer
{
	public partial class beeAnalyzerUI : RibbonForm
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void ႤႳႥ(RibbonPanel panel)
		{
			this.ႳႣ.ႨႣ = panel;
		}

		internal virtual RibbonBar ႤႳႳ()
		{
			return this.ႰႳႨ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void ႤႳႷ(RibbonBar bar)
		{
			this.ႰႳႨ = bar;
		}

		internal virtual ButtonItem ႤႳႤ()
		{
			return this.ႳႣ.ႨႠ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void ႤႳႠ(ButtonItem item)
		{
			EventHandler value = new EventHandler(this.ႭႳႥ);
			if (this.ႳႣ.ႨႠ != null)
			{
				FORM_AggregateChart_SettingsForm.ႳႤ<BaseItem, EventHandler>(this.ႳႣ.ႨႠ, value, 'B', 81);
			}
			this.ႳႣ.ႨႠ = item;
			if (this.ႳႣ.ႨႠ != null)
			{
				this.ႳႣ.ႨႠ.Click += value;
			}
		}

		internal virtual RibbonTabItem ႤႳႭ()
		{
			return this.ႰႳႣ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void ႤႳႣ(RibbonTabItem tab)
		{
			this.ႰႳႣ = tab;
		}

		internal virtual ButtonItem ႤႳႰ()
		{
			return this.ႳႣ.ႨႼ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void ႤႳႨ(ButtonItem item)
		{
			EventHandler value = new EventHandler(this.ႭႳႷ);
			if (this.ႳႣ.ႨႼ != null)
			{
				FORM_AggregateChart_SettingsForm.ႳႤ<BaseItem, EventHandler>(this.ႳႣ.ႨႼ, value, 'ɹ', 618);
			}
			this.ႳႣ.ႨႼ = item;
			if (this.ႳႣ.ႨႼ != null)
			{
				this.ႳႣ.ႨႼ.Click += value;
			}
		}

		internal virtual ButtonItem ႤႳႼ()
		{
			return this.ႰႰႳ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void ႤႷႥ(ButtonItem item)
		{
			EventHandler value = new EventHandler(this.ႭႳႳ);
			if (this.ႰႰႳ != null)
			{
				FORM_AggregateChart_SettingsForm.ႳႤ<BaseItem, EventHandler>(this.ႰႰႳ, value, 'ƥ', 438);
			}
			this.ႰႰႳ = item;
			if (this.ႰႰႳ != null)
			{
				this.ႰႰႳ.Click += value;
			}
		}

		internal virtual RibbonBar ႤႷႳ()
		{
			return this.ႰႰႰ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void ႤႷႷ(RibbonBar bar)
		{
			this.ႰႰႰ = bar;
		}

		internal virtual ButtonItem ႤႷႤ()
		{
			return this.ႳႣ.ႷႤ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void ႤႷႠ(ButtonItem item)
		{
			EventHandler value = new EventHandler(this.ႭႳႤ);
			if (this.ႳႣ.ႷႤ != null)
			{
				FORM_AggregateChart_SettingsForm.ႳႤ<BaseItem, EventHandler>(this.ႳႣ.ႷႤ, value, 'Ƕ', 485);
			}
			this.ႳႣ.ႷႤ = item;
			if (this.ႳႣ.ႷႤ != null)
			{
				this.ႳႣ.ႷႤ.Click += value;
			}
		}

		internal virtual ButtonItem ႤႷႭ()
		{
			return this.ႰႰႷ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void ႤႷႣ(ButtonItem item)
		{
			EventHandler value = new EventHandler(this.ႭႳႠ);
			if (this.ႰႰႷ != null)
			{
				FORM_AggregateChart_SettingsForm.ႳႤ<BaseItem, EventHandler>(this.ႰႰႷ, value, '\u0089', 154);
			}
			this.ႰႰႷ = item;
			if (this.ႰႰႷ != null)
			{
				this.ႰႰႷ.Click += value;
			}
		}

		internal virtual SaveFileDialog ႤႷႰ()
		{
			return this.ႰႰႭ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void ႤႷႨ(SaveFileDialog dialog)
		{
			this.ႰႰႭ = dialog;
		}

		internal virtual OpenFileDialog ႤႷႼ()
		{
			return this.ႰႰႤ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void ႤႤႥ(OpenFileDialog dialog)
		{
			this.ႰႰႤ = dialog;
		}

		internal virtual RibbonBar ႤႤႳ()
		{
			return this.ႰႰႨ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void ႤႤႷ(RibbonBar bar)
		{
			this.ႰႰႨ = bar;
		}

		internal virtual ButtonItem ႤႤႤ()
		{
			return this.ႳႣ.ႷႥ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void ႤႤႠ(ButtonItem item)
		{
			EventHandler value = new EventHandler(this.ႭႳႰ);
			if (this.ႳႣ.ႷႥ != null)
			{
				FORM_AggregateChart_SettingsForm.ႳႤ<BaseItem, EventHandler>(this.ႳႣ.ႷႥ, value, '\u0097', 132);
			}
			this.ႳႣ.ႷႥ = item;
			if (this.ႳႣ.ႷႥ != null)
			{
				this.ႳႣ.ႷႥ.Click += value;
			}
		}

		internal virtual ButtonItem ႤႤႭ()
		{
			return this.ႳႣ.ႷႳ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void ႤႤႣ(ButtonItem item)
		{
			EventHandler value = new EventHandler(this.ႭႳႼ);
			if (this.ႳႣ.ႷႳ != null)
			{
				FORM_AggregateChart_SettingsForm.ႳႤ<BaseItem, EventHandler>(this.ႳႣ.ႷႳ, value, 'ȁ', 530);
			}
			this.ႳႣ.ႷႳ = item;
			if (this.ႳႣ.ႷႳ != null)
			{
				this.ႳႣ.ႷႳ.Click += value;
			}
		}

		internal virtual ButtonItem ႤႤႰ()
		{
			return this.ႳႣ.ႷႰ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void ႤႤႨ(ButtonItem item)
		{
			EventHandler value = new EventHandler(this.ႭႳႨ);
			if (this.ႳႣ.ႷႰ != null)
			{
				FORM_AggregateChart_SettingsForm.ႳႤ<BaseItem, EventHandler>(this.ႳႣ.ႷႰ, value, '\u0379', 874);
			}
			this.ႳႣ.ႷႰ = item;
			if (this.ႳႣ.ႷႰ != null)
			{
				this.ႳႣ.ႷႰ.Click += value;
			}
		}

		internal virtual RibbonPanel ႤႤႼ()
		{
			return this.ႳႣ.ႷႨ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void ႤႠႥ(RibbonPanel panel)
		{
			this.ႳႣ.ႷႨ = panel;
		}

		internal virtual RibbonTabItem ႤႠႳ()
		{
			return this.ႰႠႰ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void ႤႠႷ(RibbonTabItem tab)
		{
			this.ႰႠႰ = tab;
		}

		internal virtual RibbonBar ႤႠႤ()
		{
			return this.ႰႠႠ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void ႤႠႠ(RibbonBar bar)
		{
			this.ႰႠႠ = bar;
		}

		internal virtual ButtonItem ႤႠႭ()
		{
			return this.ႳႣ.ႷႷ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void ႤႠႣ(ButtonItem item)
		{
			EventHandler value = new EventHandler(this.ႠႼႤ);
			if (this.ႳႣ.ႷႷ != null)
			{
				FORM_AggregateChart_SettingsForm.ႳႤ<BaseItem, EventHandler>(this.ႳႣ.ႷႷ, value, '\u0016', 5);
			}
			this.ႳႣ.ႷႷ = item;
			if (this.ႳႣ.ႷႷ != null)
			{
				this.ႳႣ.ႷႷ.Click += value;
			}
		}

		internal virtual ButtonItem ႤႠႰ()
		{
			return this.ႳႣ.ႷႭ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void ႤႠႨ(ButtonItem item)
		{
			EventHandler value = new EventHandler(this.ႠႼႭ);
			if (this.ႳႣ.ႷႭ != null)
			{
				FORM_AggregateChart_SettingsForm.ႳႤ<BaseItem, EventHandler>(this.ႳႣ.ႷႭ, value, '͖', 837);
			}
			this.ႳႣ.ႷႭ = item;
			if (this.ႳႣ.ႷႭ != null)
			{
				this.ႳႣ.ႷႭ.Click += value;
			}
		}

		internal virtual ButtonItem ႤႠႼ()
		{
			return this.ႳႣ.ႷႣ;
		}
	}
}

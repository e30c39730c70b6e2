using DevComponents.DotNetBar;
using Microsoft.VisualBasic.CompilerServices;
using Nevron.Chart.WinForm;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeOptimizer
{
	public partial class ResultAnalyzer : RibbonForm
	{
		internal virtual ButtonItem GetButtonItem1()
		{
			return this.m.ႰႳ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetButtonItem1(ButtonItem value)
		{
			EventHandler eventHandler = new EventHandler(this.ႣႠႥ);
			ButtonItem buttonItem = this.m.ႰႳ;
			if (buttonItem != null)
			{
				buttonItem.Click -= eventHandler;
			}
			object obj = value;
			this.m.ႰႳ = obj as ButtonItem;
			buttonItem = this.m.ႰႳ;
			if (buttonItem != null)
			{
				buttonItem.Click += eventHandler;
			}
		}

		internal virtual ButtonItem GetButtonItem2()
		{
			return this.ႳႷ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetButtonItem2(ButtonItem value)
		{
			EventHandler eventHandler = new EventHandler(this.ႣႠႭ);
			ButtonItem buttonItem = this.ႳႷ;
			if (buttonItem != null)
			{
				buttonItem.Click -= eventHandler;
			}
			object obj = value;
			this.ႳႷ = obj as ButtonItem;
			buttonItem = this.ႳႷ;
			if (buttonItem != null)
			{
				buttonItem.Click += eventHandler;
			}
		}

		internal virtual SaveFileDialog GetSaveFileDialog()
		{
			return this.ႳႨ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetSaveFileDialog(SaveFileDialog value)
		{
			this.ႳႨ = value;
		}

		internal virtual OpenFileDialog GetOpenFileDialog()
		{
			return this.m.ႰႣ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetOpenFileDialog(OpenFileDialog value)
		{
			ResultAnalyzer resultAnalyzer = this;
			object obj = value;
			resultAnalyzer.m.ႰႣ = obj as OpenFileDialog;
		}

		internal virtual RibbonBar GetRibbonBar1()
		{
			return this.m.ႰႥ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetRibbonBar1(RibbonBar value)
		{
			ResultAnalyzer resultAnalyzer = this;
			ItemControl itemControl = value;
			resultAnalyzer.m.ႰႥ = itemControl as RibbonBar;
		}

		internal virtual ButtonItem GetButtonItem3()
		{
			return this.ႥႤ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetButtonItem3(ButtonItem value)
		{
			EventHandler eventHandler = new EventHandler(this.ႣႠႨ);
			ButtonItem buttonItem = this.ႥႤ;
			if (buttonItem != null)
			{
				buttonItem.Click -= eventHandler;
			}
			this.ႥႤ = value;
			buttonItem = this.ႥႤ;
			if (buttonItem != null)
			{
				buttonItem.Click += eventHandler;
			}
		}

		internal virtual RibbonPanel GetRibbonPanel1()
		{
			return this.m.ႰႭ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetRibbonPanel1(RibbonPanel value)
		{
			ResultAnalyzer resultAnalyzer = this;
			PanelControl panelControl = value;
			resultAnalyzer.m.ႰႭ = (RibbonPanel)panelControl;
		}

		internal virtual RibbonBar GetRibbonBar2()
		{
			return this.ႥႣ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetRibbonBar2(RibbonBar value)
		{
			this.ႥႣ = value;
		}

		internal virtual ComboBoxItem GetComboBoxItem1()
		{
			return this.m.ႰႼ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetComboBoxItem1(ComboBoxItem value)
		{
			ResultAnalyzer resultAnalyzer = this;
			ImageItem imageItem = value;
			resultAnalyzer.m.ႰႼ = (ComboBoxItem)imageItem;
		}

		internal virtual RibbonPanel GetRibbonPanel2()
		{
			return this.ႥႳ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetRibbonPanel2(RibbonPanel value)
		{
			this.ႥႳ = value;
		}

		internal virtual RibbonBar GetRibbonBar3()
		{
			return this.ႥႥ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetRibbonBar3(RibbonBar value)
		{
			this.ႥႥ = value;
		}

		internal virtual RibbonTabItem GetRibbonTabItem1()
		{
			return this.m.ႤႷ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetRibbonTabItem1(RibbonTabItem value)
		{
			ResultAnalyzer resultAnalyzer = this;
			object obj = value;
			resultAnalyzer.m.ႤႷ = (RibbonTabItem)obj;
		}

		internal virtual RibbonTabItem GetRibbonTabItem2()
		{
			return this.m.ႤႰ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetRibbonTabItem2(RibbonTabItem value)
		{
			ResultAnalyzer resultAnalyzer = this;
			ButtonItem buttonItem = value;
			resultAnalyzer.m.ႤႰ = buttonItem as RibbonTabItem;
		}

		internal virtual ComboBoxItem GetComboBoxItem2()
		{
			return this.ႥႠ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetComboBoxItem2(ComboBoxItem value)
		{
			this.ႥႠ = value;
		}

		internal virtual NChartControl GetChartControl()
		{
			return this.m.ႤႤ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetChartControl(NChartControl value)
		{
			EventHandler eventHandler = new EventHandler(this.ChartControl_Changed);
			InvalidateEventHandler invalidateEventHandler = new InvalidateEventHandler(this.ChartControl_Invalidated);
			MouseEventHandler mouseEventHandler = new MouseEventHandler(this.ChartControl_MouseWheel);
			NChartControl nchartControl = this.m.ႤႤ;
			if (nchartControl != null)
			{
				((Control)nchartControl).GotFocus -= eventHandler;
				((Control)nchartControl).Invalidated -= invalidateEventHandler;
				((Control)nchartControl).MouseWheel -= mouseEventHandler;
			}
			object obj = value;
			this.m.ႤႤ = obj as NChartControl;
			nchartControl = this.m.ႤႤ;
			if (nchartControl != null)
			{
				((Control)(NChartControl)nchartControl).GotFocus += (EventHandler)eventHandler;
				((Control)(nchartControl as NChartControl)).Invalidated += invalidateEventHandler as InvalidateEventHandler;
				((Control)(nchartControl as NChartControl)).MouseWheel += mouseEventHandler as MouseEventHandler;
			}
		}

		internal virtual RibbonBar GetRibbonBar4()
		{
			return this.m.ႤႠ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetRibbonBar4(RibbonBar value)
		{
			ResultAnalyzer resultAnalyzer = this;
			object obj = value;
			resultAnalyzer.m.ႤႠ = obj as RibbonBar;
		}

		internal virtual ButtonItem GetButtonItem4()
		{
			return this.ႷႰ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetButtonItem4(ButtonItem value)
		{
			EventHandler eventHandler = new EventHandler(this.ႣႠႣ);
			object obj = this.ႷႰ;
			if (obj is ButtonItem)
			{
				((BaseItem)(ButtonItem)obj).Click -= (EventHandler)(object)eventHandler;
			}
			this.ႷႰ = value;
			obj = this.ႷႰ;
			if (obj is ButtonItem)
			{
				((BaseItem)(ButtonItem)obj).Click += (EventHandler)(object)eventHandler;
			}
		}

		internal virtual ButtonItem GetButtonItem5()
		{
			return this.m.ႤႨ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetButtonItem5(ButtonItem value)
		{
			EventHandler eventHandler = new EventHandler(this.ႣႠႷ);
			object obj = this.m.ႤႨ;
			if (obj is ButtonItem)
			{
				((BaseItem)(ButtonItem)obj).Click -= (EventHandler)(object)eventHandler;
			}
			object obj2 = value;
			this.m.ႤႨ = (ButtonItem)obj2;
			obj = this.m.ႤႨ;
			if (obj is ButtonItem)
			{
				((BaseItem)(ButtonItem)obj).Click += (EventHandler)(object)eventHandler;
			}
		}

		internal virtual ButtonItem GetButtonItem6()
		{
			return this.ႷႭ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetButtonItem6(ButtonItem value)
		{
			EventHandler eventHandler = new EventHandler(this.ႣႠႰ);
			ButtonItem buttonItem = this.ႷႭ;
			if (buttonItem != null)
			{
				buttonItem.Click -= eventHandler;
			}
			this.ႷႭ = value;
			buttonItem = this.ႷႭ;
			if (buttonItem != null)
			{
				buttonItem.Click += eventHandler;
			}
		}

		internal virtual ButtonItem GetButtonItem7()
		{
			return this.m.ႤႳ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetButtonItem7(ButtonItem value)
		{
			EventHandler eventHandler = new EventHandler(this.ႣႠႤ);
			ButtonItem buttonItem = this.m.ႤႳ;
			if (buttonItem != null)
			{
				buttonItem.Click -= eventHandler;
			}
			object obj = value;
			this.m.ႤႳ = obj as ButtonItem;
			buttonItem = this.m.ႤႳ;
			if (buttonItem != null)
			{
				buttonItem.Click += eventHandler;
			}
		}

		internal virtual ButtonItem GetButtonItem8()
		{
			return this.ႷႥ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetButtonItem8(ButtonItem value)
		{
			EventHandler eventHandler = new EventHandler(this.ႣႠႳ);
			ButtonItem buttonItem = this.ႷႥ;
			if (buttonItem != null)
			{
				buttonItem.Click -= eventHandler;
			}
			this.ႷႥ = value;
			buttonItem = this.ႷႥ;
			if (buttonItem != null)
			{
				buttonItem.Click += eventHandler;
			}
		}

		internal virtual RibbonBar GetRibbonBar5()
		{
			return this.m.ႤႣ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetRibbonBar5(RibbonBar value)
		{
			ResultAnalyzer resultAnalyzer = this;
			ItemControl itemControl = value;
			resultAnalyzer.m.ႤႣ = (RibbonBar)itemControl;
		}

		internal virtual ButtonItem GetButtonItem9()
		{
			return this.m.ႤႥ;
		}
	}
}

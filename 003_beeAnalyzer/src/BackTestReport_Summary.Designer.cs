using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using DevComponents.Editors.ComboTree;
using DevComponents.Instrumentation;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace beeAnalyzer
{
	[DesignerGenerated()]
	public partial class BackTestReport_Summary : BackTestReportBase_Signal
	{
		private IContainer components;
		private beeUI.beeTableLayoutPanel _tableLayoutPanel1;
		private MyNRichTextLabel _label1;
		private MyNRichTextLabel _label2;
		private MyNRichTextLabel _label3;
		private MyNRichTextLabel _label4;
		private MyNRichTextLabel _label5;
		private MyNRichTextLabel _label6;
		private MyNRichTextLabel _label7;
		private MyNRichTextLabel _label8;
		private MyNRichTextLabel _label9;
		private MyNRichTextLabel _label10;
		private MyNRichTextLabel _label11;
		private MyNRichTextLabel _label12;
		private MyNRichTextLabel _label13;
		private MyNRichTextLabel _label14;
		private MyNRichTextLabel _label15;
		private MyNRichTextLabel _label16;
		private beeUI.beeTableLayoutPanel _tableLayoutPanel2;
		private MyNRichTextLabel _label17;
		private MyNRichTextLabel _label18;
		private MyNRichTextLabel _label19;
		private MyNRichTextLabel _label20;
		private MyNRichTextLabel _label21;
		private MyNRichTextLabel _label22;
		private MyNRichTextLabel _label23;
		private MyNRichTextLabel _label24;
		private MyNRichTextLabel _label25;
		private MyNRichTextLabel _label26;
		private MyNRichTextLabel _label27;
		private MyNRichTextLabel _label28;
		private MyNRichTextLabel _label29;
		private MyNRichTextLabel _label30;
		private MyNRichTextLabel _label31;
		private MyNRichTextLabel _label32;
		private MyNRichTextLabel _label33;
		private MyNRichTextLabel _label34;
		private MyNRichTextLabel _label35;
		private beeUI.beeTableLayoutPanel _tableLayoutPanel3;
		private MyNRichTextLabel _label36;
		private MyNRichTextLabel _label37;
		private MyNRichTextLabel _label38;
		private MyNRichTextLabel _label39;
		private MyNRichTextLabel _label40;
		private MyNRichTextLabel _label41;
		private MyNRichTextLabel _label42;
		private MyNRichTextLabel _label43;
		private MyNRichTextLabel _label44;
		private MyNRichTextLabel _label45;
		private BindingSource _bindingSource1;
		private MyNRichTextLabel _label46;
		private MyNRichTextLabel _label47;
		private MyNRichTextLabel _label48;
		private MyNRichTextLabel _label49;
		private MyNRichTextLabel _label50;
		private PanelEx _panelEx1;
		private PanelEx _panelEx2;
		private BackTestReport_AGGREGATE_Monthly.ႣႷႨႨ.ႳႣ _sharedLabels;

		//Form esegue l'override del metodo Dispose per pulire l'elenco dei componenti.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		internal virtual beeUI.beeTableLayoutPanel GetTableLayoutPanel1()
		{
			return _tableLayoutPanel1;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetTableLayoutPanel1(beeUI.beeTableLayoutPanel value)
		{
			_tableLayoutPanel1 = value;
		}

		internal virtual MyNRichTextLabel GetSharedLabel1() => _sharedLabels.Ⴓ;

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetSharedLabel1(MyNRichTextLabel value)
		{
			_sharedLabels.Ⴓ = value;
		}

		internal virtual MyNRichTextLabel GetLabel1()
		{
			return _label1;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetLabel1(MyNRichTextLabel value)
		{
			_label1 = value;
		}

		internal virtual MyNRichTextLabel GetLabel2()
		{
			return _label2;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetLabel2(MyNRichTextLabel value)
		{
			_label2 = value;
		}

		internal virtual MyNRichTextLabel GetLabel3()
		{
			return _label3;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetLabel3(MyNRichTextLabel value)
		{
			_label3 = value;
		}

		internal virtual MyNRichTextLabel GetLabel4()
		{
			return _label4;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetLabel4(MyNRichTextLabel value)
		{
			_label4 = value;
		}

		internal virtual MyNRichTextLabel GetLabel5()
		{
			return _label5;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetLabel5(MyNRichTextLabel value)
		{
			_label5 = value;
		}

		internal virtual MyNRichTextLabel GetSharedLabel2()
		{
			return _sharedLabels.Ⴍ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetSharedLabel2(MyNRichTextLabel value)
		{
			_sharedLabels.Ⴍ = value;
		}

		internal virtual MyNRichTextLabel GetLabel6()
		{
			return _label6;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetLabel6(MyNRichTextLabel value)
		{
			_label6 = value;
		}

		internal virtual MyNRichTextLabel GetSharedLabel3() => _sharedLabels.Ⴀ;

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetSharedLabel3(MyNRichTextLabel value)
		{
			_sharedLabels.Ⴀ = value;
		}

		internal virtual MyNRichTextLabel GetLabel7()
		{
			return _label7;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetLabel7(MyNRichTextLabel value)
		{
			_label7 = value;
		}

		internal virtual MyNRichTextLabel GetSharedLabel4() => _sharedLabels.Ⴄ;

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetSharedLabel4(MyNRichTextLabel value)
		{
			_sharedLabels.Ⴄ = value;
		}

		internal virtual MyNRichTextLabel GetLabel8()
		{
			return _label8;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetLabel8(MyNRichTextLabel value)
		{
			_label8 = value;
		}

		internal virtual MyNRichTextLabel GetSharedLabel5() => _sharedLabels.Ⴐ;

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetSharedLabel5(MyNRichTextLabel value)
		{
			_sharedLabels.Ⴐ = value;
		}

		internal virtual MyNRichTextLabel GetLabel9()
		{
			return _label9;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetLabel9(MyNRichTextLabel value)
		{
			_label9 = value;
		}

		internal virtual MyNRichTextLabel GetSharedLabel6() => _sharedLabels.Ⴃ;

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetSharedLabel6(MyNRichTextLabel value)
		{
			_sharedLabels.Ⴃ = value;
		}

		internal virtual MyNRichTextLabel GetSharedLabel7()
		{
			return _sharedLabels.Ⴈ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetSharedLabel7(MyNRichTextLabel value)
		{
			_sharedLabels.Ⴈ = value;
		}

		internal virtual MyNRichTextLabel GetLabel10()
		{
			return _label10;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetLabel10(MyNRichTextLabel value)
		{
			_label10 = value;
		}

		internal virtual MyNRichTextLabel GetSharedLabel8() => _sharedLabels.Ⴗ;

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetSharedLabel8(MyNRichTextLabel value)
		{
			_sharedLabels.Ⴗ = value;
		}

		internal virtual MyNRichTextLabel GetBaseLabel() => base.ႨႳ;

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetBaseLabel(MyNRichTextLabel value)
		{
			base.ႨႳ = value;
		}

		internal virtual MyNRichTextLabel GetLabel11()
		{
			return _label11;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetLabel11(MyNRichTextLabel value)
		{
			_label11 = value;
		}

		internal virtual MyNRichTextLabel GetSharedLabel9() => _sharedLabels.Ⴅ;

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetSharedLabel9(MyNRichTextLabel value)
		{
			_sharedLabels.Ⴅ = value;
		}

		internal virtual MyNRichTextLabel GetSharedLabel10() => _sharedLabels.Ⴜ;

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetSharedLabel10(MyNRichTextLabel value)
		{
			_sharedLabels.Ⴜ = value;
		}

		internal virtual MyNRichTextLabel GetSharedLabel11() => _sharedLabels.ႭႳ;

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetSharedLabel11(MyNRichTextLabel value)
		{
			_sharedLabels.ႭႳ = value;
		}

		internal virtual MyNRichTextLabel GetSharedLabel12() => _sharedLabels.ႭႭ;

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetSharedLabel12(MyNRichTextLabel value)
		{
			_sharedLabels.ႭႭ = value;
		}

		internal virtual MyNRichTextLabel GetSharedLabel13()
		{
			return _sharedLabels.ႭႠ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetSharedLabel13(MyNRichTextLabel value)
		{
			_sharedLabels.ႭႠ = value;
		}

		internal virtual MyNRichTextLabel GetSharedLabel14() => _sharedLabels.ႭႤ;

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetSharedLabel14(MyNRichTextLabel value)
		{
			_sharedLabels.ႭႤ = value;
		}

		internal virtual MyNRichTextLabel GetLabel12()
		{
			return _label12;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetLabel12(MyNRichTextLabel value)
		{
			_label12 = value;
		}

		internal virtual MyNRichTextLabel GetSharedLabel15() => _sharedLabels.ႭႰ;

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetSharedLabel15(MyNRichTextLabel value)
		{
			_sharedLabels.ႭႰ = value;
		}

		internal virtual MyNRichTextLabel GetLabel13()
		{
			return _label13;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetLabel13(MyNRichTextLabel value)
		{
			_label13 = value;
		}

		internal virtual MyNRichTextLabel GetLabel14()
		{
			return _label14;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetLabel14(MyNRichTextLabel value)
		{
			_label14 = value;
		}

		internal virtual MyNRichTextLabel GetSharedLabel16() => _sharedLabels.ႭႣ;

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetSharedLabel16(MyNRichTextLabel value)
		{
			_sharedLabels.ႭႣ = value;
		}

		internal virtual MyNRichTextLabel GetLabel15()
		{
			return _label15;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetLabel15(MyNRichTextLabel value)
		{
			_label15 = value;
		}

		internal virtual MyNRichTextLabel GetLabel16()
		{
			return _label16;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetLabel16(MyNRichTextLabel value)
		{
			_label16 = value;
		}

		internal virtual MyNRichTextLabel GetExtraLabel1()
		{
			return ႷႣ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetExtraLabel1(MyNRichTextLabel value)
		{
			ႷႣ = value;
		}

		internal virtual beeUI.beeTableLayoutPanel GetTableLayoutPanel2()
		{
			return _tableLayoutPanel2;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetTableLayoutPanel2(beeUI.beeTableLayoutPanel value)
		{
			_tableLayoutPanel2 = value;
		}

		internal virtual MyNRichTextLabel GetExtraLabel2() => xo;

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetExtraLabel2(MyNRichTextLabel value)
		{
			xo = value;
		}

		internal virtual MyNRichTextLabel GetSharedLabel17() => _sharedLabels.ႭႨ;

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetSharedLabel17(MyNRichTextLabel value)
		{
			_sharedLabels.ႭႨ = value;
		}

		internal virtual MyNRichTextLabel GetSharedLabel18() => _sharedLabels.ႭႷ;

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetSharedLabel18(MyNRichTextLabel value)
		{
			_sharedLabels.ႭႷ = value;
		}

		internal virtual MyNRichTextLabel GetExtraLabel3()
		{
			return ႤႳ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetExtraLabel3(MyNRichTextLabel value)
		{
			ႤႳ = value;
		}

		internal virtual MyNRichTextLabel GetExtraLabel4()
		{
			return ႤႥ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetExtraLabel4(MyNRichTextLabel value)
		{
			ႤႥ = value;
		}

		internal virtual MyNRichTextLabel GetExtraLabel5()
		{
			return ႤႨ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetExtraLabel5(MyNRichTextLabel value)
		{
			ႤႨ = value;
		}

		internal virtual MyNRichTextLabel GetLabel17()
		{
			return _label17;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetLabel17(MyNRichTextLabel value)
		{
			_label17 = value;
		}

		internal virtual MyNRichTextLabel GetSharedLabel19() => _sharedLabels.ႭႥ;

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetSharedLabel19(MyNRichTextLabel value)
		{
			_sharedLabels.ႭႥ = value;
		}

		internal virtual MyNRichTextLabel GetExtraLabel6()
		{
			return ႤႣ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void SetExtraLabel6(MyNRichTextLabel value)
		{
			ႤႣ = value;
		}
	}
}

using System;

namespace brameDor.Resources.UserControls.Sidebar
{

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	internal sealed partial class ctlSidebarBacktest
	{

		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal ctlSidebarBacktest()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager CachedResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new global::System.Resources.ResourceManager("brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest", global::brameDor.Resources.Forms.Ribbon.RibbonNewsReader.GetAssembly<global::System.Type>(typeof(ctlSidebarBacktest), 419, 422));
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		[System.Security.SecuritySafeCritical]
		static ctlSidebarBacktest()
		{
			global::brameDor.Resources.Forms.frmDataLogin.HookResourceResolve();
		}

		[System.Security.SecuritySafeCritical]
		internal static global::System.Windows.Forms.Control.ControlCollection GetControls<T0>(T0 control, short key, int salt) where T0 : global::System.Windows.Forms.Control
		{
			return control.Controls;
		}

		[System.Security.SecuritySafeCritical]
		internal static bool CompareChars(char key, char salt)
		{
			return beeSettings.brameDor.PaperTradingOnly;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetSelectedTab<T0>(T0 tabControl, int index, short key, char salt) where T0 : global::DevComponents.DotNetBar.SuperTabControl
		{
			tabControl.SelectedTabIndex = index;
		}

		[System.Security.SecuritySafeCritical]
		internal static double GetNumericValue<T0>(T0 value, char key, int salt)
		{
			return global::calneVo.Extensions.ConvertToDouble((object)value);
		}

		[System.Security.SecuritySafeCritical]
		internal static void DisposeContext<T0>(T0 context, short key, char salt) where T0 : global::galdaLio.Strategies.StrategyContext
		{
			context.Dispose();
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetProgressValue<T0>(T0 progressBar, int value, char key, short salt) where T0 : global::DevComponents.DotNetBar.ProgressBarItem
		{
			progressBar.Value = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetBarName<T0, T1>(T0 bar, T1 name, int key, short salt) where T0 : global::DevComponents.DotNetBar.Bar where T1 : class
		{
			bar.Name = (string)(object)name;
		}

		[System.Security.SecuritySafeCritical]
		internal static global::IxroLio.Portfolio.Forms.HedgeSettings.FrmHedgeSettings OpenHedgeSettings<T0>(T0 portfolio, short key, int salt) where T0 : global::galdaLio.Portfolio.PortfolioData
		{
			return (global::IxroLio.Portfolio.Forms.HedgeSettings.FrmHedgeSettings)global::IxroLio.Portfolio.Forms.HedgeSettings.FrmHedgeSettings.Create(portfolio);
		}

		[System.Security.SecuritySafeCritical]
		internal static void ShowPropertiesDialog<T0>(T0 premiumIntelligence, int key, char salt) where T0 : global::IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence
		{
			premiumIntelligence.ChooseProperties();
		}

		[System.Security.SecuritySafeCritical]
		internal static void RefreshScannerLists<T0>(T0 scanner, char key, char salt) where T0 : global::garraTra.ctlScanner
		{
			int selector = (key ^ salt) - 108;
			if (selector == 0)
			{
				scanner.SaveSymbolList();
			}
			else if (selector == 1)
			{
				scanner.LoadAlertList();
			}
		}
	}

}

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Security;
using System.Windows.Forms;

using System.Windows.Forms.DataVisualization.Charting;

using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;
using beeUI;

namespace lorriTix.Resources.Controls
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	internal sealed class CtlPairsPortfolio
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal CtlPairsPortfolio()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager PortfolioResources
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new global::System.Resources.ResourceManager("lorriTix.Resources.Controls.CtlPairsPortfolio", typeof(CtlPairsPortfolio).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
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

		internal static string ResolveLabelText()
		{
			return PortfolioResources.GetString("label2.Text", resourceCulture);
		}

		internal static string ResolveHeaderText()
		{
			return PortfolioResources.GetString("groupBox1.Text", resourceCulture);
		}

		internal static string ResolveTooltipText()
		{
			return PortfolioResources.GetString("cbAutoRefresh.Text", resourceCulture);
		}

		internal static string ResolveStatusText()
		{
			return PortfolioResources.GetString("btnExportPorfolio.Text", resourceCulture);
		}

		[SecuritySafeCritical]
		internal static GridGroupByRow GetGroupByRow<T0>(T0 c, short e, int p) where T0 : GridPanel
		{
			if ((p ^ e) != 78)
			{
				return null;
			}
			return c.GroupByRow;
		}

		[SecuritySafeCritical]
		internal static void SetTabIndex<T0>(T0 c, int e, char p, char t) where T0 : Control
		{
			if ((p ^ t) == 97)
			{
				c.TabIndex = e;
			}
		}

		[SecuritySafeCritical]
		internal static void SetItemSize<T0>(T0 c, Size e, char p, int t) where T0 : ToolStripItem
		{
			if ((t ^ p) == 122)
			{
				c.Size = e;
			}
		}

		[SecuritySafeCritical]
		internal static SubItemsCollection GetRibbonItems<T0>(T0 c, char e, short p) where T0 : RibbonControl
		{
			if ((p ^ e) != 52)
			{
				return null;
			}
			return c.Items;
		}

		[SecuritySafeCritical]
		internal static void SetAutoDisplayFormat<T0>(T0 c, bool e, int p, short t) where T0 : beeDoubleInput
		{
			if ((t ^ p) == 75)
			{
				c.AutoSetDisplayFormat = e;
			}
		}

		[SecuritySafeCritical]
		internal static void SetTitleVisible<T0>(T0 c, bool e, int p, char t) where T0 : Title
		{
			if ((t ^ p) == 81)
			{
				c.Visible = e;
			}
		}

		[SecuritySafeCritical]
		internal static StripLinesCollection GetStripLines<T0>(T0 c, short e, int p) where T0 : Axis
		{
			if ((e ^ p) != 21)
			{
				return null;
			}
			return c.StripLines;
		}

		[SecuritySafeCritical]
		internal static void SetFilterUseExtendedDialog<T0>(T0 c, bool e, int p, char t) where T0 : SuperGridControl
		{
			if ((p ^ t) == 15)
			{
				c.FilterUseExtendedCustomDialog = e;
			}
		}

		[SecuritySafeCritical]
		internal static string ToUpperText<T0>(T0 c, int e, char p) where T0 : class
		{
			if ((p ^ e) != 64)
			{
				return null;
			}
			return ((string)(object)c).ToUpper();
		}
	}
}

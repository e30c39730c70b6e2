using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Security;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Resources.Controls;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace IxroLio.Resources.Forms
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	internal sealed class frmMainIxroLio_Workspace
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal frmMainIxroLio_Workspace()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("IxroLio.Resources.Forms.frmMainIxroLio_Workspace", frmMainIxroLio.GetAssembly<Type>(typeof(frmMainIxroLio_Workspace), 108, 1));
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

		[SecuritySafeCritical]
		static frmMainIxroLio_Workspace()
		{
			ctlWelcome.Ⴅ();
		}

		[SecuritySafeCritical]
		internal static void SetStrategyActive<T>(T strategy, bool active, char key, int salt) where T : StrategyExtension
		{
			strategy.Active = active;
		}

		[SecuritySafeCritical]
		internal static Process StartProcess<T>(T target, short key, short salt) where T : class
		{
			return Process.Start((string)(object)target);
		}

		[SecuritySafeCritical]
		internal static void SuspendRibbonLayout<T>(T ribbon, short key, char salt) where T : RibbonControl
		{
			ribbon.SuspendLayout();
		}

		[SecuritySafeCritical]
		internal static ElementStyle GetBackgroundStyle<T>(T ribbon, char key, short salt) where T : RibbonControl
		{
			return ribbon.BackgroundStyle;
		}

		[SecuritySafeCritical]
		internal static void SetItemSpacing<T>(T container, int spacing, int key, short salt) where T : ItemContainer
		{
			container.ItemSpacing = spacing;
		}

		[SecuritySafeCritical]
		internal static void SetItemText<T, T1>(T item, T1 value, int key, char salt) where T : BaseItem where T1 : class
		{
			switch ((key ^ salt) - 72)
			{
			case 0:
				item.Name = (string)(object)value;
				break;
			case 1:
				item.Text = (string)(object)value;
				break;
			case 2:
				item.Tooltip = (string)(object)value;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static void SetPortfolioActive<T>(T portfolio, bool active, char key, short salt) where T : PortfolioExtension
		{
			portfolio.Active = active;
		}

		[SecuritySafeCritical]
		internal static void SetTableSize<T>(T table, int count, short key, int salt) where T : TableLayoutPanel
		{
			switch ((salt ^ key) - 4)
			{
			case 0:
				table.ColumnCount = count;
				break;
			case 1:
				table.RowCount = count;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static void AddToTable<T, T1>(T controls, T1 control, int column, int row, short key, int salt) where T : TableLayoutControlCollection where T1 : Control
		{
			controls.Add(control, column, row);
		}

		[SecuritySafeCritical]
		internal static Assembly LoadAssembly(byte[] rawAssembly, byte[] rawSymbolStore, SecurityContextSource securityContextSource, char key, short salt)
		{
			return Assembly.Load(rawAssembly, rawSymbolStore, securityContextSource);
		}

		[SecuritySafeCritical]
		internal static string[] GetResourceNames<T>(T assembly, char key, short salt) where T : Assembly
		{
			return assembly.GetManifestResourceNames();
		}
	}
}

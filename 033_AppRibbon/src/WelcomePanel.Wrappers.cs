/*
 * Routes the welcome panel's button clicks to its owner and supplies static helpers that each wrap
 * one call on a button, form, trading room, portfolio, reader, control, options or watchlist
 * object. Every click handler uses a null-conditional call, so a click does nothing while no owner
 * is set. The static constructor installs a resource hook before the panel is first used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security;
using System.Windows.Forms;
using calneVo;
using lorriTix;
using velroLio;
using galdaLio.Analysis;
using dalmeRel;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;
using TradingRoom;

namespace App.Ribbon
{
	internal sealed partial class WelcomePanel : UserControl
	{
		internal sealed class ComponentsHolder
		{
			internal IContainer Components;

			internal ComponentsHolder()
			{
			}
		}

		[SecuritySafeCritical]
		static WelcomePanel()
		{
			// Runs once, before the first instance or static member of WelcomePanel is used, so
			// the hook exists before any panel code needs resources.
			brameDor.Resources.Forms.frmDataLogin.HookResourceResolve();
		}

		private void OnPrimaryButtonClick(object p, EventArgs e)
		{
			// Passes null for sender and arguments, so the owner's handler must not rely on event
			// data.
			owner?.LoadChartsOnStartup(null, null);
		}

		private void OnSecondaryButtonClick(object p, EventArgs e)
		{
			owner?.RefreshWatchlist(null, null);
		}

		private void OnRefreshClick(object p, EventArgs e)
		{
			owner?.ScanStrategyFolder();
		}

		private void OnExportClick(object p, EventArgs e)
		{
			// The dialog's argument comes from a string lookup with fixed arguments.
			owner?.ShowOpenDialog(brameDor.frmCalcoliRapidi.GetString(5, 1569610248, 31));
		}

		private void OnCloseClick(object p, EventArgs e)
		{
			owner?.CloseWelcomePage();
		}

		[SecuritySafeCritical]
		internal static void ApplyButtonImage<T0, T1>(T0 p, T1 g, int l, short s) where T0 : ButtonX where T1 : Image
		{
			p.Image = g;
		}

		[SecuritySafeCritical]
		internal static DialogResult ShowDialogForm<T0>(T0 p, int p1, char p2) where T0 : Form
		{
			return p.ShowDialog();
		}

		[SecuritySafeCritical]
		internal static void ConnectControllerToRoom<T0, T1>(T1 p, T0 one, int p3, char p4) where T0 : class where T1 : ControllerItem
		{
			// The cast through object needs `one` to be a string at run time; any other type
			// throws InvalidCastException, while null passes through.
			TradingRoom.TradingRoom.ConnectToRoom(p, (string)(object)one);
		}

		[SecuritySafeCritical]
		internal static Chart3DTool GetChart3DTool<T0>(T0 p, int p1, short p2) where T0 : ctlIxroLioPortfolio
		{
			return p.Analysis_Chart3D_CurrentTool;
		}

		[SecuritySafeCritical]
		internal static ChartGroup ReadChartGroupFrom<T0>(T0 p, short p1, int p2) where T0 : BinaryReader
		{
			object result = LoadSave.ReadChartGroup(p);
			// The `as` cast gives null instead of throwing when the object read is not a
			// ChartGroup, so callers must check for null.
			return result as ChartGroup;
		}

		[SecuritySafeCritical]
		internal static bool IsControlVisible<T0>(T0 p, short p1, int p2) where T0 : Control
		{
			return p.Visible;
		}

		[SecuritySafeCritical]
		internal static bool GetAutomaticPriceStep<T0>(T0 p, char c, short s) where T0 : TPOOptions
		{
			return p.AutomaticPriceStep;
		}

		[SecuritySafeCritical]
		internal static bool IsFilterInSession<T0>(T0 p, char c, short s) where T0 : ctlWatchlist
		{
			return p.FilterInSession;
		}

		[SecuritySafeCritical]
		internal static CointegrationPair FindCointegrationPair<T0, T1>(T0 p, T1 s, char c, int p3) where T0 : ctlCointegrationResult where T1 : class
		{
			// Same cast rule as above: `s` must be a string or null.
			return p.GetPair((string)(object)s);
		}

		[SecuritySafeCritical]
		internal static void RunPortfolioActions<T0>(T0 p, char c, int p2) where T0 : ctlIxroLioPortfolio
		{
			// For example, when c XOR p2 is 90 the chart is saved as an image, 91 creates a
			// watchlist, 92 saves the layout, and any other value does nothing.
			switch ((c ^ p2) - 90)
			{
			case 0:
				p.Analysis_Chart3D_SaveAsImage();
				break;
			case 1:
				p.CreateWatchlist();
				break;
			case 2:
				p.SaveLayout();
				break;
			}
		}
	}
}

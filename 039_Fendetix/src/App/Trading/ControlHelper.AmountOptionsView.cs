/*
 * Gives short static forwarders that each do one property read or write, stream read or assembly
 * load on WinForms, DotNetBar, I/O or reflection types, plus a nested class that holds a set of UI
 * control references. The helpers share no state and call none of each other, so they can be used
 * in any order. Each result comes straight from the wrapped member.
 */
using calneVo;
using beeBook;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace App.Trading
{
	internal sealed partial class ControlHelper : LoginControl
	{
		/// <summary>
		/// Takes the parameters by ref, so BaseColor is read from the caller's own variable rather
		/// than from a copy made for the call.
		/// </summary>
		[SecuritySafeCritical]
		internal static System.Drawing.Color GetBaseColor(ref MetroColorGeneratorParameters parameters, short tokenA, char tokenB)
		{
			return parameters.BaseColor;
		}

		/// <summary>
		/// The GridPanel constraint lets any GridPanel subclass be passed without a cast, and the
		/// new offset is written straight onto that panel.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetRowHeaderIndexOffset<T0>(T0 panel, int offset, char tokenA, char tokenB) where T0 : GridPanel
		{
			panel.RowHeaderIndexOffset = offset;
		}

		[SecuritySafeCritical]
		internal static void SetAutoSizeMode<T0>(T0 column, ColumnAutoSizeMode mode, short tokenA, int tokenB) where T0 : GridColumn
		{
			column.AutoSizeMode = mode;
		}

		/// <summary>
		/// Returns the control's own BackgroundStyle object, so changing the returned style changes
		/// how that control is drawn.
		/// </summary>
		[SecuritySafeCritical]
		internal static ElementStyle GetBackgroundStyle<T0>(T0 control, char tokenA, short tokenB) where T0 : BaseItemControl
		{
			return control.BackgroundStyle;
		}

		[SecuritySafeCritical]
		internal static void SetMargin<T0>(T0 control, System.Windows.Forms.Padding margin, char tokenA, char tokenB) where T0 : Control
		{
			control.Margin = margin;
		}

		/// <summary>
		/// Reads the static current language at call time, so a later language change is not
		/// reflected in a value already returned.
		/// </summary>
		[SecuritySafeCritical]
		internal static LanguageSettings.Language GetCurrentLanguage(int tokenA, short tokenB)
		{
			return LanguageSettings.CurrentLanguageID;
		}

		/// <summary>
		/// Stream.Read may return fewer bytes than count, and returns 0 at end of stream. For
		/// example, a count of 4096 with 100 bytes left returns 100, so a caller that needs a full
		/// buffer must keep reading.
		/// </summary>
		[SecuritySafeCritical]
		internal static int ReadStream<T0>(T0 stream, byte[] buffer, int offset, int count, short tokenA, char tokenB) where T0 : Stream
		{
			return stream.Read(buffer, offset, count);
		}

		/// <summary>
		/// Loads the assembly from in-memory bytes under the given security context source, so no
		/// file path is involved.
		/// </summary>
		[SecuritySafeCritical]
		internal static Assembly LoadAssembly(byte[] rawAssembly, byte[] rawSymbolStore, SecurityContextSource securityContextSource, short tokenA, int tokenB)
		{
			return Assembly.Load(rawAssembly, rawSymbolStore, securityContextSource);
		}

		/// <summary>
		/// Holds controls of the book ApiExplorerForm (its designer creates them). Every field starts
		/// null and stays null until something assigns it, and the constructor assigns nothing.
		/// </summary>
		internal sealed class AmountOptionsView
		{
			internal object state;

			internal IContainer components;

			internal Panel mainPanel;

			internal SuperTabControl tabControl;

			internal PanelEx gridPanel;

			internal SuperTabControlPanel chartTabPanel;

			internal PanelEx chartPanelEx;

			internal SuperTabItem chartTabItem;

			internal ButtonX leftActionButton;

			internal Label valueCaptionLabel;

			internal Label actionCaptionLabel;

			internal beeTableLayoutPanel buttonsLayout;

			internal ButtonX rightButton;

			internal ButtonX leftButton;

			internal ButtonX middleButton;

			internal beeTableLayoutPanel infoLayout;

			internal Label hiddenCaptionLabel;

			internal Label rightInfoCaption;

			internal Panel middleValuePanel;

			internal Panel rightValuePanel;

			internal Panel leftValuePanel;

			internal ButtonX symbolButton;

			internal Panel headerPanel;

			internal Label headerTextLabel;

			internal ContextMenuStrip gridContextMenu;

			internal ToolStripMenuItem gridMenuItem;

			internal ToolStripMenuItem menuItem2;

			internal ToolStripMenuItem menuItem3;

			internal ContextMenuStrip symbolContextMenu;

			internal ImageList imageList;

			internal DevComponents.DotNetBar.Controls.CheckBoxX rightCheck;

			internal Label leftInfoCaption;

			internal AmountOptionsView()
			{
			}
		}
	}
}

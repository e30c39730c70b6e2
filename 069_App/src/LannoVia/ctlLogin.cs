/*
 * A login control asks for an IP address, starts it with a default value, and lets the login go
 * ahead only when the text parses as an IPAddress. Escape and Enter in the text box become cancel
 * and continue events. The class also holds static one-line helpers that forward to a property, a
 * method or a library call on the object passed in; two of them choose between actions from their
 * two key arguments. The static constructor registers a resource resolver before the type is first
 * used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using calneVo;
using beeUI;
using DataFeed;
using MySql.Data.MySqlClient;
using Trading.Ui;

namespace LannoVia;

public partial class ctlLogin : LoginControl
{
	private IContainer components;

	private Label label;

	public TextBoxX txtIPAddress;

	private beeTableLayoutPanel tableLayoutPanel;

	public ctlLogin()
	{
		InitializeComponent();
		// This runs after InitializeComponent because the text box exists only once that call has
		// built it.
		txtIPAddress.Text = QuoteRecord.DecodeString(7, 1849357714, '8');
	}

	/// <summary>
	/// Returns true only when the text parses; otherwise it shows an error dialog and returns
	/// false. IPAddress.TryParse also accepts IPv6 and short IPv4 forms, so "10.1" passes as
	/// 10.0.0.1.
	/// </summary>
	public override bool ValidateLoginParameters()
	{
		IPAddress address = default(IPAddress);
		bool num = false;
		if (!IPAddress.TryParse(txtIPAddress.Text, out address))
		{
			beeDialogs.ShowTaskError(Resources.LannoVia.ResourceText15(), Resources.LannoVia.ResourceText13(), true, null);
		}
		else
		{
			num = true;
		}
		return num;
	}

	/// <summary>
	/// Returns the raw text with no check, so whether it parses depends on ValidateLoginParameters
	/// having passed first.
	/// </summary>
	public string GetIP()
	{
		return txtIPAddress.Text;
	}

	/// <summary>
	/// Other keys do nothing, and Enter does not validate here.
	/// </summary>
	private void txtIPAddress_KeyUp(object sender, KeyEventArgs e)
	{
		switch (e.KeyCode)
		{
		case Keys.Escape:
			RaiseOnCancel();
			break;
		case Keys.Return:
			RaiseOnContinue();
			break;
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			components?.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Layout is suspended while the label goes into cell (0,0) and the text box into (1,0) across
	/// four columns, then resumed once all controls are added. Sizes and positions come from the
	/// resource manager.
	/// </summary>
	private void InitializeComponent()
	{
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ctlLogin));
		label = new Label();
		tableLayoutPanel = new beeTableLayoutPanel();
		txtIPAddress = new TextBoxX();
		tableLayoutPanel.SuspendLayout();
		SuspendLayout();
		componentResourceManager.ApplyResources(label, OrderEntryPanel.DecodeString('Û', 0, 1955416461));
		label.Cursor = Cursors.Default;
		label.Name = OrderEntryPanel.DecodeString('\u0094', 5, 1955416456);
		componentResourceManager.ApplyResources(tableLayoutPanel, Properties.Resources.DecryptString(864817608, 8L, null, 8));
		tableLayoutPanel.Controls.Add(label, 0, 0);
		tableLayoutPanel.Controls.Add(txtIPAddress, 1, 0);
		tableLayoutPanel.Name = Properties.Resources.DecryptString(864817602, 14L, null, 2);
		txtIPAddress.Border.Class = QuoteRecord.DecodeString(7, 1849356843, ' ');
		txtIPAddress.Border.CornerType = eCornerType.Square;
		tableLayoutPanel.SetColumnSpan(txtIPAddress, 4);
		componentResourceManager.ApplyResources(txtIPAddress, SymbolDetailsPanel.DecodeString(1063059215, 2, 23));
		txtIPAddress.Name = SymbolDetailsPanel.DecodeString(1063059213, 0, 26);
		txtIPAddress.PreventEnterBeep = true;
		txtIPAddress.KeyUp += txtIPAddress_KeyUp;
		componentResourceManager.ApplyResources(this, Properties.Resources.DecryptString(864817578, 5L, null, 6));
		AutoScaleMode = AutoScaleMode.Font;
		BackColor = Color.Transparent;
		Controls.Add(tableLayoutPanel);
		Name = Resources.ErrCodes.DecodeString(268000403, 6, 6, 12);
		tableLayoutPanel.ResumeLayout(false);
		tableLayoutPanel.PerformLayout();
		ResumeLayout(false);
	}

	[SecuritySafeCritical]
	static ctlLogin()
	{
		// The language runs this once, before the first instance or static helper of ctlLogin is
		// used.
		FeedHelpers.RegisterResourceResolver();
	}

	[SecuritySafeCritical]
	internal static MySqlConnection CreateConnection<T0>(SymbolManagerConnector.Connection.ForcedDBPermissions conn, T0 server, long port, char key1, short key2)
		where T0 : class
	{
		// The as cast turns a server argument that is not a string into null before it reaches
		// GetConnection.
		return SymbolManagerConnector.Connection.GetConnection(conn, server as string, port);
	}

	[SecuritySafeCritical]
	internal static void SetControlText<T0, T1>(T0 target, T1 text, char key1, char key2)
		where T0 : Control
		where T1 : class
	{
		// If key1 XOR key2 is 58, the case value is 0 and Text is set; if it is 59, Name is set;
		// any other value changes nothing.
		switch ((key1 ^ key2) - 58)
		{
		case 0:
			target.Text = text as string;
			break;
		case 1:
			target.Name = text as string;
			break;
		}
	}

	[SecuritySafeCritical]
	internal static void SetPanelCanvasColor<T0>(T0 editor, Color color, short key1, short key2) where T0 : PanelControl
	{
		editor.CanvasColor = color;
	}

	[SecuritySafeCritical]
	internal static Color GetMetroColor(ref MetroColorGeneratorParameters cin, char key1, char key2)
	{
		return cin.CanvasColor;
	}

	[SecuritySafeCritical]
	internal static SubItemsCollection GetSubItems<T0>(T0 editor, int key1, char key2) where T0 : SuperTabControl
	{
		// The as cast yields null if Tabs is not a SubItemsCollection.
		return editor.Tabs as SubItemsCollection;
	}

	[SecuritySafeCritical]
	internal static void SetComboDrawMode<T0>(T0 board, DrawMode mode, char key1, short key2) where T0 : ComboBox
	{
		board.DrawMode = mode;
	}

	[SecuritySafeCritical]
	internal static void SetGridReadOnly<T0>(T0 grid, bool isReadOnly, short key1, short key2) where T0 : GridContainer
	{
		grid.ReadOnly = isReadOnly;
	}

	[SecuritySafeCritical]
	internal static GridCellCollection GetGridCells<T0>(T0 cr, short key1, short key2) where T0 : GridRow
	{
		return cr.Cells;
	}

	[SecuritySafeCritical]
	internal static void SetDoubleInputFormat<T0>(T0 textbox, bool val, int key1, char key2) where T0 : beeDoubleInput
	{
		textbox.AutoSetDisplayFormat = val;
	}

	[SecuritySafeCritical]
	internal static char[] GetInvalidFileNameChars(short key1, char key2)
	{
		return Path.GetInvalidFileNameChars();
	}

	[SecuritySafeCritical]
	internal static bool ValidateLogin<T0>(T0 parent, char key1, short key2) where T0 : LoginControl
	{
		return parent.ValidateLoginParameters();
	}

	[SecuritySafeCritical]
	internal static Form ShowMessageBox<T0, T1, T2>(T2 message, T1 title, bool check, T0 parent, int key1, char key2)
		where T0 : IWin32Window
		where T1 : class
		where T2 : class
	{
		// If key2 XOR key1 is 116, an error dialog is shown; if it is 117, a message dialog; any
		// other value shows nothing and returns null.
		switch ((key2 ^ key1) - 116)
		{
		case 0:
			return beeDialogs.ShowTaskError(message as string, title as string, check, parent);
		case 1:
			return beeDialogs.ShowTaskMessage(message as string, title as string, check, parent);
		default:
			return null;
		}
	}

	[SecuritySafeCritical]
	internal static FuturesSymbol GetFuturesSymbol<T0>(T0 parent, int key1, short key2)
		where T0 : ctlInfoFutureBlock
	{
		return parent.Symbol;
	}

	[SecuritySafeCritical]
	internal static string ReplaceText<T0, T1, T2>(T0 instr, T2 oldValue, T1 newValue, int key1, char key2)
		where T0 : class
		where T1 : class
		where T2 : class
	{
		// If instr is not a string, the as cast yields null and the Replace call throws
		// NullReferenceException.
		return (instr as string).Replace(oldValue as string, newValue as string);
	}

	[SecuritySafeCritical]
	internal static void SetFilledQuantity<T0>(T0 ro, double qty, short key1, int key2)
		where T0 : RealMarketOrder
	{
		ro.FilledQuantity = qty;
	}

	[SecuritySafeCritical]
	internal static DateTime GetFileWriteTime<T0>(T0 path, short key1, int key2)
		where T0 : class
	{
		// The time is in UTC, not local time.
		return File.GetLastWriteTimeUtc(path as string);
	}

	[SecuritySafeCritical]
	internal static int GetMonth(ref DateTime date, int key1, int key2)
	{
		return date.Month;
	}

	[SecuritySafeCritical]
	internal static bool IsSocketConnected<T0>(T0 socket, char key1, short key2) where T0 : Socket
	{
		return socket.Connected;
	}

	[SecuritySafeCritical]
	internal static void SetAccountString<T0, T1>(T1 ro, T0 account, char key1, short key2)
		where T0 : class
		where T1 : BrokerOrderParameters
	{
		ro.AccountString = account as string;
	}

	[SecuritySafeCritical]
	internal static bool AreChartSelectionsEqual<T0, T1>(T0 item, T1 other, char key1, short key2)
		where T0 : ChartSelection
		where T1 : ChartSelection
	{
		return item == other;
	}

	[SecuritySafeCritical]
	internal static string GetPeriodicityTitle(Periodicity pd, int interval, char key1, int key2)
	{
		return ChartSelection.GetUntranslatedPeriodicityTitle(pd, interval);
	}

	[SecuritySafeCritical]
	internal static void SetControlEnabled<T0>(T0 ctl, bool enabled, short key1, short key2)
		where T0 : Control
	{
		ctl.Enabled = enabled;
	}

	[SecuritySafeCritical]
	internal static BrokerCosts GetBrokerCosts(int idx, char key1, int key2)
	{
		return SymbolManagerConnector.Connection.GetBrokerCosts(idx);
	}

	[SecuritySafeCritical]
	internal static void SetRowHeight<T0>(T0 rowStyle, float height, int key1, int key2)
		where T0 : System.Windows.Forms.RowStyle
	{
		// How Height is read depends on the row style's SizeType, either absolute pixels or a
		// percent.
		rowStyle.Height = height;
	}

	[SecuritySafeCritical]
	internal static SuperTabControlPanel GetSelectedPanel<T0>(T0 parent, int key1, int key2)
		where T0 : SuperTabControl
	{
		// Returns null if the selected panel is not a SuperTabControlPanel.
		return parent.SelectedPanel as SuperTabControlPanel;
	}

	[SecuritySafeCritical]
	internal static void SetBorderRight<T0>(T0 pattern, LinePattern lp, char key1, int key2)
		where T0 : BorderPattern
	{
		pattern.Right = lp;
	}
}

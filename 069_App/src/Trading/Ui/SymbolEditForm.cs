/*
 * Shows a dialog that edits one SymbolSelection in place. The constructor fills the account list
 * from the data feed and fills the tick-size and broker-cost lists from two MySQL tables. Each of
 * those two lists gets an extra entry with value -1, and then the constructor copies the given
 * selection's values into the controls. The OK handler checks the symbol, reads the controls back
 * into that same Selection object and sets DialogResult.OK. Cancel closes through the designer-set
 * DialogResult. The static helpers at the end each forward to a single property or library call.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using zalneBex;
using beeNetwork;
using beeUI;
using LannoVia;
using LannoVia.Resources;
using MySql.Data.MySqlClient;
using static SymbolManagerConnector.Connection;

namespace Trading.Ui
{
	internal sealed partial class SymbolEditForm : MetroForm
	{
		public SymbolEditForm(IDataFeed feed, SymbolSelection symbolSelection)
		{
			this.InitializeComponent();
			// The icon path is the application base directory joined with two parts; the icon is
			// replaced only when the check on that path returns true, otherwise the form keeps its
			// designer icon.
			string iconLocation = FeedHelpers.CombinePathParts(AppDomain.CurrentDomain.BaseDirectory, SymbolDetailsPanel.DecodeString(1063057828, 1, 12), SymbolDetailsPanel.DecodeString(1063057845, 8, 18), 77, 52);
			if (SymbolSelectionForm.IsEmptyOrMissingFile(iconLocation, 787, '̊'))
			{
				base.Icon = new Icon(iconLocation);
			}
			// double.Epsilon is the smallest positive double, so both inputs reject zero and
			// negatives and accept any positive value.
			this.pointValueInput.MinValue = double.Epsilon;
			this.controls.lotSizeInput.MinValue = double.Epsilon;
			this.controls.accountComboBox.Items.Clear();
			if (feed != null)
			{
				// Each account object is cast to string, so a non-string item throws
				// InvalidCastException and stops the constructor.
				foreach (object account in feed.GetAccounts(string.Empty))
				{
					this.controls.accountComboBox.Items.Add((string)account);
				}
				// Picking the first account keeps the combo's Text non-empty, which the OK handler
				// reads as the account.
				if (this.controls.accountComboBox.Items.Count > 0)
				{
					this.controls.accountComboBox.SelectedIndex = 0;
				}
			}
			// The connection is read-only; it is closed in the finally block and then disposed by
			// the using block.
			using (MySqlConnection connection = ctlLogin.CreateConnection(ForcedDBPermissions.READ_ONLY, QuoteRecord.DecodeString(8, 1849357031, ' '), 0L, 'Ͳ', 879))
			{
				// Any failure in either query is logged and swallowed, so the dialog still opens,
				// possibly with one or both lists partly filled.
				try
				{
					this.controls.tickSizeComboBox.Items.Clear();
					using (MySqlCommand mySqlCommand = new MySqlCommand(
						"SELECT `idTick`,`name` from tick_size ORDER by idTick ;", connection)) {
						using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader()) {
							while (mySqlDataReader.Read()) {
								// Column 1 is the display name and column 0 the integer id; rows
								// arrive sorted by id.
								this.controls.tickSizeComboBox.Items.Add(new ComboItem(mySqlDataReader.GetString(1), mySqlDataReader.GetInt32(0)));
							}
							mySqlDataReader.Close();
						}
					}
					// The extra entry has value -1, the same value OkButton_Click uses when
					// nothing is selected, and it is selected next as the default.
					this.controls.tickSizeComboBox.Items.Add(new ComboItem(global::LannoVia.Resources.LannoVia.ResourceText25(), -1));
					ComboItem.SetComboItem(this.controls.tickSizeComboBox, -1);
					this.controls.brokerCostsComboBox.Items.Clear();
					using (MySqlCommand mySqlCommand = new MySqlCommand("SELECT `idCosts`,`name` from broker_costs ORDER by idCosts;", connection)) {
						using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader()) {
							while (mySqlDataReader.Read()) {
								this.controls.brokerCostsComboBox.Items.Add(new ComboItem(mySqlDataReader.GetString(1), mySqlDataReader.GetInt32(0)));
							}
							mySqlDataReader.Close();
						}
					}
					this.controls.brokerCostsComboBox.Items.Add(new ComboItem(global::LannoVia.Resources.LannoVia.ResourceText24(), -1));
					ComboItem.SetComboItem(this.controls.brokerCostsComboBox, -1);
				} catch (Exception ex) {
					Logger.DFIWBank.Error(ex);
				} finally {
					if (connection != null) {
						connection.Close();
					}
				}
			}
			// With a null selection the controls keep their defaults, and Feed and Selection stay
			// null, so OK later ends in Cancel.
			if (symbolSelection != null)
			{
				this.nameTextBox.Text = symbolSelection.Name;
				this.controls.symbolTextBox.Text = symbolSelection.Symbol;
				this.pointValueInput.Value = symbolSelection.PointValue;
				this.controls.lotSizeInput.Value = symbolSelection.LotSize;
				// IndexOf returns -1 for an account not in the list; the first account then stays
				// selected.
				int num2 = this.controls.accountComboBox.Items.IndexOf(symbolSelection.BrokerOrderParameters.Account);
				if (num2 >= 0)
				{
					this.controls.accountComboBox.SelectedIndex = num2;
				}
				// The stored ids pick the matching list entries, so an id of -1 lands on the extra
				// entry added above.
				ComboItem.SetComboItem(this.controls.tickSizeComboBox, symbolSelection.TickID);
				ComboItem.SetComboItem(this.controls.brokerCostsComboBox, symbolSelection.BrokerCostsID);
				this.pointValueInput.SetDisplayFormat();
				this.controls.lotSizeInput.SetDisplayFormat();
				this.Feed = feed;
				this.Selection = symbolSelection;
			}
		}

		/// <summary>
		/// Validates the symbol, collects values with -1 or empty-string defaults, then writes them
		/// into the shared Selection and closes with OK.
		/// </summary>
		private void OkButton_Click(object sender, EventArgs e)
		{
			// When this check on the symbol text returns true, a message box is shown and the
			// method returns without setting DialogResult, so the dialog stays open.
			if (SymbolSelectionForm.IsEmptyOrMissingFile(this.controls.symbolTextBox.Text, 131, '\u009B'))
			{
				ctlLogin.ShowMessageBox<IWin32Window, string, string>(global::LannoVia.Resources.LannoVia.ResourceText15(), global::LannoVia.Resources.LannoVia.ResourceText14(), true, null, 255, '\u008B');
				return;
			}
			string account = this.controls.accountComboBox.Text;
			string value = string.Empty;
			if (this.Feed != null)
			{
				value = this.Feed.DataFeedName;
			}
			// -1 is kept when SelectedItem is null or not a ComboItem.
			int tickID = -1;
			ComboItem comboItem = this.controls.tickSizeComboBox.SelectedItem as ComboItem;
			if (comboItem != null)
			{
				tickID = (int)comboItem.Value;
			}
			int brokerCostsID = -1;
			ComboItem comboItem2 = this.controls.brokerCostsComboBox.SelectedItem as ComboItem;
			if (comboItem2 != null)
			{
				brokerCostsID = (int)comboItem2.Value;
			}
			// Without a Selection nothing is written and the dialog closes as cancelled.
			if (this.Selection == null)
			{
				base.DialogResult = DialogResult.Cancel;
				return;
			}
			// The name is copied only when this comparison of name and symbol text returns true;
			// otherwise the old name stays.
			if (AccountSelectorPanel.CompareStrings(this.nameTextBox.Text, this.controls.symbolTextBox.Text, 'ě', 306))
			{
				this.Selection.Name = this.nameTextBox.Text;
			}
			// The symbol is stored upper-cased, so "es" becomes "ES".
			this.Selection.Symbol = this.controls.symbolTextBox.Text.ToUpper();
			// SecurityType is overwritten with the same fixed value on every OK, whatever it held
			// before.
			this.Selection.SecurityType = SymbolDetailsPanel.DecodeString(1063057495, 4, 23);
			this.Selection.PointValue = this.pointValueInput.Value;
			this.Selection.LotSize = this.controls.lotSizeInput.Value;
			this.Selection.TickID = tickID;
			this.Selection.BrokerCostsID = brokerCostsID;
			// Because Selection is the object passed to the constructor, the caller sees all these
			// changes even before reading DialogResult.
			this.Selection.DataFeed = value;
			this.Selection.BrokerOrderParameters.Account = account;
			base.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Raises the height to at least 266 pixels and keeps the width; a height of 240 becomes
		/// 266, while 300 stays 300.
		/// </summary>
		private void Form_Shown(object sender, EventArgs e)
		{
			int num = base.Size.Width;
			int num2 = Math.Max(base.Height, 266);
			base.Size = new Size(num, num2);
		}

		/// <summary>
		/// The components container is disposed only on an explicit dispose (b true), before the
		/// base form releases its own resources.
		/// </summary>
		protected override void Dispose(bool b)
		{
			if (b && this.controls.components != null)
			{
				this.controls.components.Dispose();
			}
			base.Dispose(b);
		}

		/// <summary>
		/// Builds the layout: labels sit in column 1 and inputs in column 2 of rows 1 to 7, and the
		/// button panel spans both columns in row 9. It wires OK to OkButton_Click and Shown to
		/// Form_Shown; the Suspend/BeginInit calls must stay paired with the Resume/EndInit calls
		/// at the end.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(SymbolEditForm));
			this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
			this.controls.nameLabel = new System.Windows.Forms.Label();
			this.symbolLabel = new System.Windows.Forms.Label();
			this.pointValueLabel = new System.Windows.Forms.Label();
			this.controls.lotSizeLabel = new System.Windows.Forms.Label();
			this.controls.tickSizeLabel = new System.Windows.Forms.Label();
			this.controls.brokerCostsLabel = new System.Windows.Forms.Label();
			this.controls.buttonPanel = new beeUI.beeTableLayoutPanel();
			this.controls.okButton = new DevComponents.DotNetBar.ButtonX();
			this.cancelButton = new DevComponents.DotNetBar.ButtonX();
			this.controls.accountLabel = new System.Windows.Forms.Label();
			this.controls.accountComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.nameTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.controls.symbolTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.pointValueInput = new beeUI.beeDoubleInput();
			this.controls.lotSizeInput = new beeUI.beeDoubleInput();
			this.controls.tickSizeComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.controls.brokerCostsComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.controls.mainPanel = new DevComponents.DotNetBar.PanelEx();
			this.tableLayoutPanel.SuspendLayout();
			this.controls.buttonPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pointValueInput).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.controls.lotSizeInput).BeginInit();
			this.controls.mainPanel.SuspendLayout();
			base.SuspendLayout();
			this.tableLayoutPanel.BackColor = SymbolSelectionForm.GetColor('ɳ', 554);
			componentResourceManager.ApplyResources(this.tableLayoutPanel, SymbolDetailsPanel.DecodeString(1063057801, 4, 23));
			this.tableLayoutPanel.Controls.Add(this.controls.nameLabel, 1, 2);
			this.tableLayoutPanel.Controls.Add(this.symbolLabel, 1, 3);
			this.tableLayoutPanel.Controls.Add(this.pointValueLabel, 1, 4);
			this.tableLayoutPanel.Controls.Add(this.controls.lotSizeLabel, 1, 5);
			this.tableLayoutPanel.Controls.Add(this.controls.tickSizeLabel, 1, 6);
			this.tableLayoutPanel.Controls.Add(this.controls.brokerCostsLabel, 1, 7);
			this.tableLayoutPanel.Controls.Add(this.controls.buttonPanel, 1, 9);
			this.tableLayoutPanel.Controls.Add(this.controls.accountLabel, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.controls.accountComboBox, 2, 1);
			this.tableLayoutPanel.Controls.Add(this.nameTextBox, 2, 2);
			this.tableLayoutPanel.Controls.Add(this.controls.symbolTextBox, 2, 3);
			this.tableLayoutPanel.Controls.Add(this.pointValueInput, 2, 4);
			this.tableLayoutPanel.Controls.Add(this.controls.lotSizeInput, 2, 5);
			this.tableLayoutPanel.Controls.Add(this.controls.tickSizeComboBox, 2, 6);
			this.tableLayoutPanel.Controls.Add(this.controls.brokerCostsComboBox, 2, 7);
			this.tableLayoutPanel.Name = SymbolDetailsPanel.DecodeString(1063057797, 8, 5);
			componentResourceManager.ApplyResources(this.controls.nameLabel, QuoteRecord.DecodeString(4, 1849356930, '³'));
			this.controls.nameLabel.Name = QuoteRecord.DecodeString(6, 1849356928, '-');
			componentResourceManager.ApplyResources(this.symbolLabel, OrderEntryPanel.DecodeString('z', 8, 1955416453));
			this.symbolLabel.Name = OrderEntryPanel.DecodeString('h', 5, 1955416456);
			componentResourceManager.ApplyResources(this.pointValueLabel, SymbolDetailsPanel.DecodeString(1063057800, 1, 10));
			this.pointValueLabel.Name = SymbolDetailsPanel.DecodeString(1063057806, 7, 6);
			componentResourceManager.ApplyResources(this.controls.lotSizeLabel, global::LannoVia.Properties.Resources.DecryptString(864819554, 0L, null, 3));
			this.controls.lotSizeLabel.Name = global::LannoVia.Properties.Resources.DecryptString(864819561, 4L, null, 8);
			componentResourceManager.ApplyResources(this.controls.tickSizeLabel, global::LannoVia.Properties.Resources.DecryptString(864817602, 7L, null, 2));
			this.controls.tickSizeLabel.Name = global::LannoVia.Properties.Resources.DecryptString(864817600, 12L, null, 0);
			componentResourceManager.ApplyResources(this.controls.brokerCostsLabel, OrderEntryPanel.DecodeString('~', 3, 1955416499));
			this.controls.brokerCostsLabel.Name = OrderEntryPanel.DecodeString('·', 0, 1955416496);
			componentResourceManager.ApplyResources(this.controls.buttonPanel, ErrCodes.DecodeString(268000389, 15, 7, 5));
			this.tableLayoutPanel.SetColumnSpan(this.controls.buttonPanel, 2);
			this.controls.buttonPanel.Controls.Add(this.controls.okButton, 1, 0);
			this.controls.buttonPanel.Controls.Add(this.cancelButton, 3, 0);
			this.controls.buttonPanel.Name = ErrCodes.DecodeString(268000384, 26, 2, 9);
			this.controls.okButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.controls.okButton, global::LannoVia.Properties.Resources.DecryptString(864819540, 9L, null, 0));
			this.controls.okButton.Name = global::LannoVia.Properties.Resources.DecryptString(864819537, 13L, null, 5);
			this.controls.okButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controls.okButton.Click += new EventHandler(this.OkButton_Click);
			this.cancelButton.AccessibleRole = AccessibleRole.PushButton;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			componentResourceManager.ApplyResources(this.cancelButton, OrderEntryPanel.DecodeString('X', 7, 1955417797));
			this.cancelButton.Name = OrderEntryPanel.DecodeString('ì', 3, 1955417793);
			this.cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
			componentResourceManager.ApplyResources(this.controls.accountLabel, QuoteRecord.DecodeString(2, 1849357697, 'è'));
			this.controls.accountLabel.Name = QuoteRecord.DecodeString(2, 1849357697, ',');
			this.controls.accountComboBox.DisplayMember = QuoteRecord.DecodeString(6, 1849356932, 'Î');
			componentResourceManager.ApplyResources(this.controls.accountComboBox, OrderEntryPanel.DecodeString('Q', 5, 1955417804));
			this.controls.accountComboBox.DrawMode = DrawMode.OwnerDrawFixed;
			this.controls.accountComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.controls.accountComboBox.FormattingEnabled = true;
			this.controls.accountComboBox.Name = OrderEntryPanel.DecodeString('h', 4, 1955417805);
			this.controls.accountComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
			this.nameTextBox.Border.Class = QuoteRecord.DecodeString(0, 1849356844, '>');
			this.nameTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			componentResourceManager.ApplyResources(this.nameTextBox, ErrCodes.DecodeString(268000412, 0, 3, 10));
			this.nameTextBox.Name = ErrCodes.DecodeString(268000413, 26, 2, 15);
			this.nameTextBox.PreventEnterBeep = true;
			this.controls.symbolTextBox.Border.Class = QuoteRecord.DecodeString(5, 1849356841, 'ù');
			this.controls.symbolTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			componentResourceManager.ApplyResources(this.controls.symbolTextBox, global::LannoVia.Properties.Resources.DecryptString(864819532, 6L, null, 3));
			this.controls.symbolTextBox.Name = global::LannoVia.Properties.Resources.DecryptString(864819534, 6L, null, 1);
			this.controls.symbolTextBox.PreventEnterBeep = true;
			ctlLogin.SetDoubleInputFormat(this.pointValueInput, true, 792, 'Ͱ');
			AccountSelectorPanel.SetAutoSetIncrement(this.pointValueInput, false, 823, 839);
			this.pointValueInput.BackgroundStyle.Class = global::LannoVia.Properties.Resources.DecryptString(864817514, 9L, null, 5);
			this.pointValueInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			OrderParametersControl.GetButtonSettings(this.pointValueInput, 'Ľ', 326).Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.pointValueInput.DisplayFormat = ErrCodes.DecodeString(268000097, 6, 2, 9);
			componentResourceManager.ApplyResources(this.pointValueInput, SymbolDetailsPanel.DecodeString(1063059415, 4, 8));
			this.pointValueInput.Increment = 1.0;
			this.pointValueInput.Name = SymbolDetailsPanel.DecodeString(1063059414, 5, 27);
			this.pointValueInput.ShowUpDown = true;
			this.pointValueInput.Value = 1.0;
			ctlLogin.SetDoubleInputFormat(this.controls.lotSizeInput, true, 238, '\u0086');
			AccountSelectorPanel.SetAutoSetIncrement(this.controls.lotSizeInput, false, 538, 618);
			this.controls.lotSizeInput.BackgroundStyle.Class = global::LannoVia.Properties.Resources.DecryptString(864817516, 3L, null, 3);
			this.controls.lotSizeInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			OrderParametersControl.GetButtonSettings(this.controls.lotSizeInput, 'Ɉ', 563).Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.controls.lotSizeInput.DisplayFormat = ErrCodes.DecodeString(268000098, 14, 1, 2);
			componentResourceManager.ApplyResources(this.controls.lotSizeInput, SymbolDetailsPanel.DecodeString(1063059241, 7, 9));
			this.controls.lotSizeInput.Increment = 1.0;
			this.controls.lotSizeInput.Name = SymbolDetailsPanel.DecodeString(1063059247, 1, 16);
			this.controls.lotSizeInput.ShowUpDown = true;
			this.controls.lotSizeInput.Value = 1.0;
			this.controls.tickSizeComboBox.DisplayMember = QuoteRecord.DecodeString(0, 1849356930, 'è');
			componentResourceManager.ApplyResources(this.controls.tickSizeComboBox, QuoteRecord.DecodeString(1, 1849356881, '\u0098'));
			this.controls.tickSizeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
			this.controls.tickSizeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.controls.tickSizeComboBox.FormattingEnabled = true;
			this.controls.tickSizeComboBox.Name = QuoteRecord.DecodeString(1, 1849356881, '\0');
			this.controls.tickSizeComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controls.brokerCostsComboBox.DisplayMember = QuoteRecord.DecodeString(8, 1849356938, '`');
			componentResourceManager.ApplyResources(this.controls.brokerCostsComboBox, ErrCodes.DecodeString(268000109, 26, 0, 11));
			this.controls.brokerCostsComboBox.DrawMode = DrawMode.OwnerDrawFixed;
			this.controls.brokerCostsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.controls.brokerCostsComboBox.FormattingEnabled = true;
			this.controls.brokerCostsComboBox.Name = ErrCodes.DecodeString(268000110, 18, 3, 13);
			this.controls.brokerCostsComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controls.mainPanel.CanvasColor = SystemColors.Control;
			this.controls.mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.controls.mainPanel.Controls.Add(this.tableLayoutPanel);
			this.controls.mainPanel.DisabledBackColor = Color.Empty;
			componentResourceManager.ApplyResources(this.controls.mainPanel, SymbolDetailsPanel.DecodeString(1063059235, 6, 29));
			this.controls.mainPanel.Name = SymbolDetailsPanel.DecodeString(1063059232, 5, 2);
			this.controls.mainPanel.Style.Alignment = StringAlignment.Center;
			this.controls.mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.controls.mainPanel.Style.Border = eBorderType.SingleLine;
			this.controls.mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.controls.mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.controls.mainPanel.Style.GradientAngle = 90;
			base.AutoScaleMode = AutoScaleMode.None;
			componentResourceManager.ApplyResources(this, global::LannoVia.Properties.Resources.DecryptString(864817576, 5L, null, 4));
			base.Controls.Add(this.controls.mainPanel);
			this.DoubleBuffered = true;
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = ErrCodes.DecodeString(268000414, 29, 6, 2);
			base.Shown += this.Form_Shown;
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.controls.buttonPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.pointValueInput).EndInit();
			((System.ComponentModel.ISupportInitialize)this.controls.lotSizeInput).EndInit();
			((System.Windows.Forms.Control)this.controls.mainPanel).ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Each helper from here on applies one property, method or cast to its first argument; the
		/// remaining key parameters are not read.
		/// </summary>
		internal static void SetGradientColors<T0>(T0 colorTable, Color[] colors, int key1, int key2) where T0 : SuperTabLinearGradientColorTable
		{
			colorTable.Colors = colors;
		}

		internal static string GetAssemblyLocation<T0>(T0 assembly, char key1, char key2) where T0 : Assembly
		{
			return assembly.Location;
		}

		internal static void SetShowTreeButton<T0>(T0 container, bool value, char key1, short key2) where T0 : GridContainer
		{
			container.ShowTreeButton = value;
		}

		internal static void SetElementVisible<T0>(T0 element, bool value, int key1, int key2) where T0 : GridElement
		{
			element.Visible = value;
		}

		internal static void SetFilterLevel<T0>(T0 panel, FilterLevel value, int key1, int key2) where T0 : GridPanel
		{
			panel.FilterLevel = value;
		}

		internal static GridColumn FindGridColumn<T0, T1, T2>(T1 grid, T0 id, T2 panel, int key1, int key2) where T1 : beeSuperGrid where T2 : GridPanel
		{
			return grid.GetColumnByID(id, panel) as GridColumn;
		}

		internal static bool IsControlDisposing<T0>(T0 control, int key1, char key2) where T0 : System.Windows.Forms.Control
		{
			return control.IsDisposed;
		}

		/// <summary>
		/// Monitor.Enter sets lockTaken to true only once the lock is held; the caller must pass
		/// false and call Monitor.Exit when it comes back true.
		/// </summary>
		internal static void EnterMonitor<T0>(T0 lockObject, ref bool lockTaken, short key1, char key2)
		{
			Monitor.Enter(lockObject, ref lockTaken);
		}

		/// <summary>
		/// If the handler is not an OnSubscriptionCompletedDelegate, the as-cast yields null and
		/// the call throws NullReferenceException.
		/// </summary>
		internal static void InvokeSubscriptionCompleted<T0, T1>(T1 handler, T0 selection, SubscriptionConnectionResult result, int key1, int key2) where T0 : SymbolSelection where T1 : class
		{
			OnSubscriptionCompletedDelegate callback = handler as OnSubscriptionCompletedDelegate;
			callback(selection, result);
		}

		internal static Encoding GetAsciiEncoding(short key1, short key2)
		{
			return Encoding.ASCII;
		}

		/// <summary>
		/// The url, third and fourth arguments are cast with as, so a non-string argument reaches
		/// HTTPClient.Get as null.
		/// </summary>
		internal static bool TryHttpGet<T0, T1, T2>(T0 url, ref string response, ref Exception error, double first, double second, T2 third, T1 fourth, int key1, char key2) where T0 : class where T1 : class where T2 : class
		{
			return HTTPClient.Get(url as string, out response, out error, first, second, third as string, fourth as string);
		}

		internal static void LogError<T0, T1, T2>(T0 logger, T1 message, T2 exception, int key1, char key2) where T0 : Logger where T2 : Exception
		{
			logger.Error(message, exception);
		}

		internal static bool HasUserPermission(UserPermissions permission, int key1, char key2)
		{
			return UserInfo.HasPermission(permission);
		}

		internal static void LogInfo<T0, T1>(T0 logger, T1 message, int key1, char key2) where T0 : Logger
		{
			logger.Info(message);
		}

		internal static void SetNoDelay<T0>(T0 socket, bool value, short key1, int key2) where T0 : Socket
		{
			socket.NoDelay = value;
		}

		/// <summary>
		/// A non-string format becomes null after the as-cast, and string.Format then throws
		/// ArgumentNullException.
		/// </summary>
		internal static string FormatMessage<T0, T1, T2>(T2 format, T1 arg0, T0 arg1, char key1, char key2) where T2 : class
		{
			return string.Format(format as string, arg0, arg1);
		}

		internal static string GetOrderId<T0>(T0 order, char key1, char key2) where T0 : SingleRealMarketOrder
		{
			return order.OrderID;
		}

		internal static OrderRequest GetEditResult<T0>(T0 form, char key1, char key2) where T0 : FrmGenericEditOrder
		{
			return form.Result;
		}

		/// <summary>
		/// Returns true for both positive and negative infinity and false for NaN.
		/// </summary>
		internal static bool IsInfiniteValue(double value, char key1, int key2)
		{
			return double.IsInfinity(value);
		}

		/// <summary>
		/// The as-cast yields null for anything that is not a SQLiteCommand, and reading Parameters
		/// then throws NullReferenceException.
		/// </summary>
		internal static SQLiteParameterCollection GetCommandParameters<T0>(T0 command, short key1, short key2) where T0 : class
		{
			return (command as SQLiteCommand).Parameters;
		}

		/// <summary>
		/// Rounds toward positive infinity: 2.1 becomes 3 and -2.1 becomes -2.
		/// </summary>
		internal static double RoundValue(double value, char key1, int key2)
		{
			return Math.Ceiling(value);
		}

		internal static void CommitOrRollback<T0>(T0 transaction, short key1, int key2) where T0 : DbTransaction
		{
			transaction.Commit();
		}

		internal static void SetIntegerValue<T0>(T0 input, int value, int key1, short key2) where T0 : DevComponents.Editors.IntegerInput
		{
			input.Value = value;
		}

		internal static double GetBracketTakeProfit<T0>(T0 parameters, char key1, char key2) where T0 : ChartOrderParameters
		{
			return parameters.BracketTakeProfitPriceAmount;
		}

		internal static void SetClientSize<T0>(T0 control, Size size, char key1, int key2) where T0 : System.Windows.Forms.Control
		{
			control.ClientSize = size;
		}

		internal static string GetBrokerCostName<T0>(T0 brokerCosts, short key1, short key2) where T0 : BrokerCosts
		{
			return brokerCosts.Name;
		}

		internal static void SetAutoEllipsis<T0>(T0 label, bool value, short key1, short key2) where T0 : System.Windows.Forms.Label
		{
			label.AutoEllipsis = value;
		}

		internal static void SetHorizontalText<T0>(T0 tabControl, bool value, short key1, char key2) where T0 : SuperTabControl
		{
			tabControl.HorizontalText = value;
		}

		internal static void SetHorizontalLinePattern<T0>(T0 style, DevComponents.DotNetBar.SuperGrid.Style.LinePattern pattern, short key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.GridPanelVisualStyle
		{
			style.HorizontalLinePattern = pattern;
		}

		/// <summary>
		/// Holds the object being edited; it is assigned only when the constructor receives a
		/// non-null selection and is changed in place by OK.
		/// </summary>
		protected SymbolSelection Selection;

		/// <summary>
		/// Assigned together with Selection, so it stays null whenever no selection was given, even
		/// if a feed was passed.
		/// </summary>
		protected IDataFeed Feed;

		private beeTableLayoutPanel tableLayoutPanel;

		private System.Windows.Forms.Label symbolLabel;

		private System.Windows.Forms.Label pointValueLabel;

		private ButtonX cancelButton;

		private TextBoxX nameTextBox;

		private beeDoubleInput pointValueInput;

		/// <summary>
		/// Holds most of the form's controls and the components container released in Dispose.
		/// </summary>
		private PropertyGridControl.ControlGroup controls;
	}
}

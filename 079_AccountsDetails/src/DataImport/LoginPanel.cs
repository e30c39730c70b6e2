/*
 * Collects a login name, password, PIN type, PIN code, birth date and a remember-me flag on a
 * WinForms panel, and exposes each as a read-only property that reads the live control. The same
 * input controls sit in a shared field set and are moved between two table layouts by SmallLayout
 * and LargeLayout. ValidateLoginParameters decides whether the input may be submitted, and
 * SaveBirthday persists the entered values. Enter moves focus from field to field, and Escape
 * cancels from any of them. The rest of the class is a set of static one-line wrappers over
 * framework and library calls.
 */
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DataImport
{
	internal sealed class LoginPanel : LoginControl
	{
		private IContainer components;

		/// <summary>
		/// Wide layout host. fields.LayoutPanel is the compact one, and the layout methods move the
		/// inputs so that only one of the two panels holds them at a time.
		/// </summary>
		private beeTableLayoutPanel largeLayoutPanel;

		private Label birthDateLabel;

		private Label passwordLabel;

		/// <summary>
		/// First and second entries of the PIN type combo. In OnPinTypeChanged, index 0 gives a
		/// 6-character PIN limit and index 1 gives an 8-character limit.
		/// </summary>
		private DevComponents.Editors.ComboItem sixDigitPinItem;

		private DevComponents.Editors.ComboItem eightDigitPinItem;

		/// <summary>
		/// Holds the controls shared by both layouts. InitializeComponent creates every control in
		/// it, so it must run before any property below is read.
		/// </summary>
		private OrderEntryPanel.ReportFieldSet fields = new OrderEntryPanel.ReportFieldSet();

		public string LoginName
		{
			get { return fields.NameTextBox.Text; }
		}

		public string Password
		{
			get { return fields.CodeTextBox.Text; }
		}

		public DateTime BirthDate
		{
			// The time of day is dropped, so a value with 10:30 as its time yields midnight of the
			// same day. ValidateLoginParameters checks this stripped value.
			get { return fields.DateInput.Value.Date; }
		}

		public string PinCode
		{
			// The PIN lives in the box named NotesTextBox. Its length cap is set by
			// OnPinTypeChanged.
			get { return fields.NotesTextBox.Text; }
		}

		public bool RememberMe
		{
			get { return fields.ActiveCheckBox.Checked; }
		}

		/// <summary>
		/// InitializeComponent must run first because the defaults below are written into controls
		/// it creates. The handlers are already wired by then. The explicit OnPinTypeChanged call
		/// sets the 6-character limit for index 0 whether or not assigning SelectedIndex raised
		/// SelectedIndexChanged.
		/// </summary>
		public LoginPanel()
		{
			InitializeComponent();
			fields.NameTextBox.Text = SettingsHelper.ResolveUserPath('ɓ', 538);
			fields.CodeTextBox.Text = ControlFinder.ႷႣ('ʑ', 761);
			fields.DateInput.Value = DateHelpers.ParseDate();
			fields.SymbolComboBox.SelectedIndex = 0;
			fields.ActiveCheckBox.Checked = false;
			OnPinTypeChanged(null, EventArgs.Empty);
		}

		/// <summary>
		/// Passes the login name and password to outside setters. It then stores the birth date,
		/// cut to midnight, as text in beeSettings.Zenvirel.Birthday, using a format string fetched
		/// at run time. It performs no validation of its own.
		/// </summary>
		public void SaveBirthday()
		{
			SymbolDetailsPanel.SetUserName<string>(LoginName, 130, '×');
			OblaRel.Resources.Zenvirel.ႷႣ<string>(Password, 102, '8');
			DateTime date = fields.DateInput.Value;
			date = date.Date;
			beeSettings.Zenvirel.Birthday = date.ToString(OrderEntryPanel.DecodeString(679495970, 4, typeof(SettingsHelper.ShowOnlyPredefinedClosure)));
		}

		/// <summary>
		/// Returns false at the first failed check, in this order: empty name, password, date text
		/// or PIN, then a birth date equal to DateTime.MinValue or MaxValue. Only the age check
		/// shows an error dialog. Age is approximated as elapsed days divided by 365, ignoring leap
		/// days. A birth date 5,400 days ago gives about 14.79 and fails, while 5,500 days ago
		/// gives about 15.07 and passes.
		/// </summary>
		public override bool ValidateLoginParameters()
		{
			if (SettingsHelper.HasNoText<string>(fields.NameTextBox.Text, 'ϩ', 'τ'))
			{
				return false;
			}
			if (SettingsHelper.HasNoText<string>(fields.CodeTextBox.Text, '͗', 'ͺ'))
			{
				return false;
			}
			if (SettingsHelper.HasNoText<string>(fields.DateInput.Text, '˄', '˩'))
			{
				return false;
			}
			if (SettingsHelper.HasNoText<string>(fields.NotesTextBox.Text, 'Ͼ', 'ϓ'))
			{
				return false;
			}
			if (BirthDate == DateTime.MinValue)
			{
				return false;
			}
			if (BirthDate == DateTime.MaxValue)
			{
				return false;
			}
			TimeSpan timeSpan = DateTime.Now - BirthDate;
			if (timeSpan.TotalDays / 365.0 < 15.0)
			{
				beeDialogs.ShowTaskError(OblaRel.Resources.Zenvirel.ႤႠႥ(), OblaRel.Resources.Zenvirel.ႤႠႤ(), true, null);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Builds a two-column grid in fields.LayoutPanel. The three labels and the PIN type combo
		/// go in column 0, rows 0 to 3. Name, password, birth date and PIN go in column 1, rows 0
		/// to 3, and the check box goes alone in row 4, all with span 1. Each control is removed
		/// from largeLayoutPanel before it is added here. LargeLayout reverses the move.
		/// </summary>
		public override void SmallLayout()
		{
			SymbolSelectionForm.ApplyControlFlags<Control>(largeLayoutPanel, false, 492, 471);
			SymbolSelectionForm.ApplyControlFlags<Control>(fields.LayoutPanel, true, 930, 921);
			AccountTabsControl.ToggleControlVisibility<Control>(fields.LayoutPanel, 'ź', 268);
			largeLayoutPanel.Controls.Remove(fields.HeaderLabel);
			largeLayoutPanel.Controls.Remove(passwordLabel);
			largeLayoutPanel.Controls.Remove(birthDateLabel);
			largeLayoutPanel.Controls.Remove(fields.SymbolComboBox);
			largeLayoutPanel.Controls.Remove(fields.NameTextBox);
			largeLayoutPanel.Controls.Remove(fields.CodeTextBox);
			largeLayoutPanel.Controls.Remove(fields.DateInput);
			largeLayoutPanel.Controls.Remove(fields.NotesTextBox);
			largeLayoutPanel.Controls.Remove(fields.ActiveCheckBox);
			fields.LayoutPanel.Controls.Add(fields.HeaderLabel, 0, 0);
			fields.LayoutPanel.Controls.Add(passwordLabel, 0, 1);
			fields.LayoutPanel.Controls.Add(birthDateLabel, 0, 2);
			fields.LayoutPanel.Controls.Add(fields.SymbolComboBox, 0, 3);
			fields.LayoutPanel.Controls.Add(fields.NameTextBox, 1, 0);
			fields.LayoutPanel.Controls.Add(fields.CodeTextBox, 1, 1);
			fields.LayoutPanel.Controls.Add(fields.DateInput, 1, 2);
			fields.LayoutPanel.Controls.Add(fields.NotesTextBox, 1, 3);
			fields.LayoutPanel.Controls.Add(fields.ActiveCheckBox, 1, 4);
			fields.LayoutPanel.SetColumnSpan(fields.NameTextBox, 1);
			fields.LayoutPanel.SetColumnSpan(fields.CodeTextBox, 1);
			fields.LayoutPanel.SetColumnSpan(fields.DateInput, 1);
			fields.LayoutPanel.SetColumnSpan(fields.NotesTextBox, 1);
			fields.LayoutPanel.SetColumnSpan(fields.ActiveCheckBox, 1);
		}

		/// <summary>
		/// Restores the wide grid. The labels go in column 0, and the name fills row 0 with a span
		/// of 6. Row 1 holds the password (span 2), the PIN type at column 3 and the PIN at column
		/// 4 (span 3). Row 2 holds the birth date (span 2) and the check box at column 3 (span 4).
		/// Labels and combo get span 1.
		/// </summary>
		public override void LargeLayout()
		{
			SymbolSelectionForm.ApplyControlFlags<Control>(fields.LayoutPanel, false, 105, 82);
			SymbolSelectionForm.ApplyControlFlags<Control>(largeLayoutPanel, true, 184, 131);
			AccountTabsControl.ToggleControlVisibility<Control>(largeLayoutPanel, 'ͯ', 793);
			fields.LayoutPanel.Controls.Remove(fields.HeaderLabel);
			fields.LayoutPanel.Controls.Remove(passwordLabel);
			fields.LayoutPanel.Controls.Remove(birthDateLabel);
			fields.LayoutPanel.Controls.Remove(fields.SymbolComboBox);
			fields.LayoutPanel.Controls.Remove(fields.NameTextBox);
			fields.LayoutPanel.Controls.Remove(fields.CodeTextBox);
			fields.LayoutPanel.Controls.Remove(fields.DateInput);
			fields.LayoutPanel.Controls.Remove(fields.NotesTextBox);
			fields.LayoutPanel.Controls.Remove(fields.ActiveCheckBox);
			largeLayoutPanel.Controls.Add(birthDateLabel, 0, 2);
			largeLayoutPanel.Controls.Add(fields.HeaderLabel, 0, 0);
			largeLayoutPanel.Controls.Add(fields.NameTextBox, 1, 0);
			largeLayoutPanel.Controls.Add(passwordLabel, 0, 1);
			largeLayoutPanel.Controls.Add(fields.CodeTextBox, 1, 1);
			largeLayoutPanel.Controls.Add(fields.SymbolComboBox, 3, 1);
			largeLayoutPanel.Controls.Add(fields.DateInput, 1, 2);
			largeLayoutPanel.Controls.Add(fields.NotesTextBox, 4, 1);
			largeLayoutPanel.Controls.Add(fields.ActiveCheckBox, 3, 2);
			largeLayoutPanel.SetColumnSpan(fields.CodeTextBox, 2);
			largeLayoutPanel.SetColumnSpan(fields.DateInput, 2);
			largeLayoutPanel.SetColumnSpan(fields.NotesTextBox, 3);
			largeLayoutPanel.SetColumnSpan(fields.ActiveCheckBox, 4);
			largeLayoutPanel.SetColumnSpan(fields.NameTextBox, 6);
			largeLayoutPanel.SetColumnSpan(birthDateLabel, 1);
			largeLayoutPanel.SetColumnSpan(fields.HeaderLabel, 1);
			largeLayoutPanel.SetColumnSpan(passwordLabel, 1);
			largeLayoutPanel.SetColumnSpan(fields.SymbolComboBox, 1);
		}

		/// <summary>
		/// The Enter and Escape checks are separate ifs, but a key is only one of the two, so at
		/// most one runs. Enter moves focus along name, password, PIN type, PIN, birth date and
		/// remember-me.
		/// </summary>
		private void OnLoginNameKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				fields.CodeTextBox.Focus();
			}
			if (e.KeyCode == Keys.Escape)
			{
				RaiseOnCancel();
			}
		}

		private void OnPasswordKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				fields.SymbolComboBox.Focus();
			}
			if (e.KeyCode == Keys.Escape)
			{
				RaiseOnCancel();
			}
		}

		private void OnPinTypeKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				fields.NotesTextBox.Focus();
			}
			if (e.KeyCode == Keys.Escape)
			{
				RaiseOnCancel();
			}
		}

		private void OnPinCodeKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				fields.DateInput.Focus();
			}
			if (e.KeyCode == Keys.Escape)
			{
				RaiseOnCancel();
			}
		}

		/// <summary>
		/// Hooked to PreviewKeyDown rather than KeyDown, as wired in InitializeComponent. Enter
		/// moves focus to the remember-me box.
		/// </summary>
		private void OnBirthDatePreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				fields.ActiveCheckBox.Focus();
			}
			if (e.KeyCode == Keys.Escape)
			{
				RaiseOnCancel();
			}
		}

		/// <summary>
		/// The end of the Enter chain, where Enter submits through RaiseOnContinue instead of
		/// moving focus.
		/// </summary>
		private void OnRememberMeKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				RaiseOnContinue();
			}
			if (e.KeyCode == Keys.Escape)
			{
				RaiseOnCancel();
			}
		}

		/// <summary>
		/// Runs on every PIN type change and once from the constructor. The box is cleared first
		/// because setting MaxLength does not trim text already typed, so an 8-digit PIN could
		/// otherwise outlive a switch to 6. Any index other than 0, including -1 when nothing is
		/// selected, gives 8.
		/// </summary>
		private void OnPinTypeChanged(object sender, EventArgs e)
		{
			fields.NotesTextBox.Text = string.Empty;
			fields.NotesTextBox.MaxLength = fields.SymbolComboBox.SelectedIndex == 0 ? 6 : 8;
		}

		/// <summary>
		/// Disposes the designer container only on an explicit Dispose and not from a finalizer,
		/// then lets the base control release itself.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates every control and loads its layout and text from the class's resources. It
		/// places the controls in largeLayoutPanel in the wide arrangement and wires the key and
		/// selection handlers. DateInput is wrapped in BeginInit and EndInit so its many properties
		/// apply as one batch. Both layout panels are added to this panel, but only
		/// largeLayoutPanel is filled here.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(LoginPanel));
			largeLayoutPanel = new beeTableLayoutPanel();
			birthDateLabel = new Label();
			fields.HeaderLabel = new Label();
			passwordLabel = new Label();
			fields.ActiveCheckBox = new CheckBoxX();
			fields.NameTextBox = new TextBoxX();
			fields.CodeTextBox = new TextBoxX();
			fields.SymbolComboBox = new ComboBoxEx();
			sixDigitPinItem = new ComboItem();
			eightDigitPinItem = new ComboItem();
			fields.NotesTextBox = new TextBoxX();
			fields.DateInput = new DateTimeInput();
			fields.LayoutPanel = new beeTableLayoutPanel();
			AccountTabsControl.ToggleControlVisibility<Control>(largeLayoutPanel, 'θ', 971);
			((ISupportInitialize)fields.DateInput).BeginInit();
			AccountTabsControl.PrepareControl<Control>(this, 'ǌ', 442);
			resources.ApplyResources(largeLayoutPanel, OrderEntryPanel.DecodeString(679496328, 1, typeof(OcoOrderGroup)));
			largeLayoutPanel.Controls.Add(birthDateLabel, 0, 2);
			largeLayoutPanel.Controls.Add(fields.HeaderLabel, 0, 0);
			largeLayoutPanel.Controls.Add(passwordLabel, 0, 1);
			largeLayoutPanel.Controls.Add(fields.ActiveCheckBox, 3, 2);
			largeLayoutPanel.Controls.Add(fields.NameTextBox, 1, 0);
			largeLayoutPanel.Controls.Add(fields.CodeTextBox, 1, 1);
			largeLayoutPanel.Controls.Add(fields.SymbolComboBox, 3, 1);
			largeLayoutPanel.Controls.Add(fields.NotesTextBox, 4, 1);
			largeLayoutPanel.Controls.Add(fields.DateInput, 1, 2);
			largeLayoutPanel.Name = OrderEntryPanel.DecodeString(679496333, 4, typeof(FileImporter.DelegateCache));
			resources.ApplyResources(birthDateLabel, OblaRel.Properties.Resources.Ⴅ(null, '\u001D', 6, 211911762));
			birthDateLabel.Cursor = OblaRel.Properties.Resources.ႣႤ(655, 'ʤ');
			birthDateLabel.Name = OblaRel.Properties.Resources.Ⴅ(null, '\u00A0', 3, 211911767);
			resources.ApplyResources(fields.HeaderLabel, OblaRel.frmMIFID2.ႰႰ(14, 7, 375725060));
			fields.HeaderLabel.Cursor = OblaRel.Properties.Resources.ႣႤ(583, 'ɬ');
			fields.HeaderLabel.Name = OblaRel.frmMIFID2.ႰႰ(9, 2, 375725057);
			resources.ApplyResources(passwordLabel, AccountTabsControl.DecodeString(23, null, 1774448284, 7));
			passwordLabel.Name = AccountTabsControl.DecodeString(7, null, 1774448285, 6);
			resources.ApplyResources(fields.ActiveCheckBox, OblaRel.Properties.Resources.Ⴅ(null, '!', 1, 211911667));
			fields.ActiveCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
			largeLayoutPanel.SetColumnSpan(fields.ActiveCheckBox, 3);
			fields.ActiveCheckBox.Name = OblaRel.Properties.Resources.Ⴅ(null, 'v', 0, 211911666);
			fields.ActiveCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
			fields.ActiveCheckBox.KeyDown += new KeyEventHandler(OnRememberMeKeyDown);
			resources.ApplyResources(fields.NameTextBox, AccountTabsControl.DecodeString(2, null, 1774447892, 8));
			fields.NameTextBox.Border.Class = OblaRel.Properties.Resources.Ⴅ(null, '»', 1, 211911567);
			fields.NameTextBox.Border.CornerType = eCornerType.Square;
			fields.NameTextBox.ButtonCustom.DisplayPosition = (int)resources.GetObject(OrderEntryPanel.DecodeString(679494052, 6, typeof(FileImporter.DelegateCache)));
			fields.NameTextBox.ButtonCustom.Image = (Image)resources.GetObject(OrderEntryPanel.DecodeString(679494018, 7, typeof(OblaRel.OblaRel.MemberKey)));
			fields.NameTextBox.ButtonCustom.Text = resources.GetString(OrderEntryPanel.DecodeString(679493742, 4, typeof(SymbolGridControl.RowSelectionState)));
			fields.NameTextBox.ButtonCustom.Tooltip = resources.GetString(OblaRel.frmMIFID2.ႰႰ(25, 0, 375724061));
			fields.NameTextBox.ButtonCustom2.DisplayPosition = (int)resources.GetObject(OblaRel.Properties.Resources.Ⴅ(null, '3', 4, 211911790));
			fields.NameTextBox.ButtonCustom2.Image = (Image)resources.GetObject(OblaRel.Properties.Resources.Ⴅ(null, 'J', 8, 211911680));
			fields.NameTextBox.ButtonCustom2.Text = resources.GetString(OblaRel.Properties.Resources.Ⴅ(null, 'Á', 6, 211911702));
			fields.NameTextBox.ButtonCustom2.Tooltip = resources.GetString(AccountTabsControl.DecodeString(14, null, 1774446728, 8));
			largeLayoutPanel.SetColumnSpan(fields.NameTextBox, 5);
			fields.NameTextBox.Name = AccountTabsControl.DecodeString(8, null, 1774447898, 6);
			fields.NameTextBox.PreventEnterBeep = true;
			fields.NameTextBox.KeyDown += new KeyEventHandler(OnLoginNameKeyDown);
			resources.ApplyResources(fields.CodeTextBox, OrderEntryPanel.DecodeString(679496343, 2, typeof(OblaRel.OblaRel.ႤႰႤႥ)));
			fields.CodeTextBox.Border.Class = OblaRel.Properties.Resources.Ⴅ(null, 'º', 0, 211911566);
			fields.CodeTextBox.Border.CornerType = eCornerType.Square;
			fields.CodeTextBox.ButtonCustom.DisplayPosition = (int)resources.GetObject(OrderEntryPanel.DecodeString(679493717, 5, typeof(SymbolGridControl.RowSelectionState)));
			fields.CodeTextBox.ButtonCustom.Image = (Image)resources.GetObject(OrderEntryPanel.DecodeString(679493681, 2, typeof(SymbolCache.FuturesListBuilder)));
			fields.CodeTextBox.ButtonCustom.Text = resources.GetString(OrderEntryPanel.DecodeString(679493656, 0, typeof(OblaRel.OblaRel.ႤႰႷႰ)));
			fields.CodeTextBox.ButtonCustom.Tooltip = resources.GetString(OblaRel.frmMIFID2.ႰႰ(0, 6, 375724146));
			fields.CodeTextBox.ButtonCustom2.DisplayPosition = (int)resources.GetObject(OblaRel.Properties.Resources.Ⴅ(null, '\u000B', 4, 211911741));
			fields.CodeTextBox.ButtonCustom2.Image = (Image)resources.GetObject(OblaRel.Properties.Resources.Ⴅ(null, 'È', 4, 211912147));
			fields.CodeTextBox.ButtonCustom2.Text = resources.GetString(OblaRel.Properties.Resources.Ⴅ(null, '\u009D', 2, 211912189));
			fields.CodeTextBox.ButtonCustom2.Tooltip = resources.GetString(AccountTabsControl.DecodeString(26, null, 1774447484, 2));
			largeLayoutPanel.SetColumnSpan(fields.CodeTextBox, 2);
			fields.CodeTextBox.Name = OrderEntryPanel.DecodeString(679496340, 1, typeof(NameValuePair));
			fields.CodeTextBox.PreventEnterBeep = true;
			fields.CodeTextBox.KeyDown += new KeyEventHandler(OnPasswordKeyDown);
			resources.ApplyResources(fields.SymbolComboBox, OblaRel.Properties.Resources.Ⴅ(null, '\u007F', 3, 211911643));
			fields.SymbolComboBox.DisplayMember = OrderEntryPanel.DecodeString(679496321, 6, typeof(OblaRel.OblaRel.ႤႰႤႷ));
			fields.SymbolComboBox.DrawMode = DrawMode.OwnerDrawFixed;
			fields.SymbolComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			fields.SymbolComboBox.FormattingEnabled = true;
			fields.SymbolComboBox.Items.AddRange(new object[] { sixDigitPinItem, eightDigitPinItem });
			fields.SymbolComboBox.Name = OblaRel.Properties.Resources.Ⴅ(null, 'f', 6, 211911646);
			fields.SymbolComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
			fields.SymbolComboBox.SelectedIndexChanged += new EventHandler(OnPinTypeChanged);
			fields.SymbolComboBox.KeyDown += new KeyEventHandler(OnPinTypeKeyDown);
			resources.ApplyResources(sixDigitPinItem, OrderEntryPanel.DecodeString(679496180, 4, typeof(SettingsHelper.ShowOnlyCustomApplier)));
			resources.ApplyResources(eightDigitPinItem, OrderEntryPanel.DecodeString(679496182, 1, typeof(OblaRel.OblaRel.ႤႰႷႥ)));
			resources.ApplyResources(fields.NotesTextBox, AccountTabsControl.DecodeString(20, null, 1774447878, 6));
			fields.NotesTextBox.Border.Class = OblaRel.Properties.Resources.Ⴅ(null, '\u0089', 7, 211911561);
			fields.NotesTextBox.Border.CornerType = eCornerType.Square;
			fields.NotesTextBox.ButtonCustom.DisplayPosition = (int)resources.GetObject(OblaRel.Properties.Resources.Ⴅ(null, '\u0001', 6, 211912078));
			fields.NotesTextBox.ButtonCustom.Image = (Image)resources.GetObject(OblaRel.Properties.Resources.Ⴅ(null, 'þ', 3, 211912101));
			fields.NotesTextBox.ButtonCustom.Text = resources.GetString(OblaRel.Properties.Resources.Ⴅ(null, '\u0093', 2, 211912012));
			fields.NotesTextBox.ButtonCustom.Tooltip = resources.GetString(AccountTabsControl.DecodeString(17, null, 1774447443, 7));
			fields.NotesTextBox.ButtonCustom2.DisplayPosition = (int)resources.GetObject(OrderEntryPanel.DecodeString(679493647, 1, typeof(OblaRel.OblaRel.ႤႰႷႰ)));
			fields.NotesTextBox.ButtonCustom2.Image = (Image)resources.GetObject(OrderEntryPanel.DecodeString(679493861, 6, typeof(ControlFinder)));
			fields.NotesTextBox.ButtonCustom2.Text = resources.GetString(OrderEntryPanel.DecodeString(679493837, 7, typeof(TickRecord)));
			fields.NotesTextBox.ButtonCustom2.Tooltip = resources.GetString(OblaRel.frmMIFID2.ႰႰ(10, 3, 375724104));
			largeLayoutPanel.SetColumnSpan(fields.NotesTextBox, 2);
			fields.NotesTextBox.Name = AccountTabsControl.DecodeString(29, null, 1774447873, 1);
			fields.NotesTextBox.PreventEnterBeep = true;
			fields.NotesTextBox.KeyDown += new KeyEventHandler(OnPinCodeKeyDown);
			resources.ApplyResources(fields.DateInput, AccountTabsControl.DecodeString(7, null, 1774447877, 0));
			fields.DateInput.BackgroundStyle.Class = OblaRel.Properties.Resources.Ⴅ(null, '\u0085', 2, 211911580);
			fields.DateInput.BackgroundStyle.CornerType = eCornerType.Square;
			fields.DateInput.ButtonClear.DisplayPosition = (int)resources.GetObject(OblaRel.Properties.Resources.Ⴅ(null, '\u000F', 8, 211912031));
			fields.DateInput.ButtonClear.Image = (Image)resources.GetObject(OblaRel.Properties.Resources.Ⴅ(null, 'à', 0, 211912054));
			fields.DateInput.ButtonClear.Text = resources.GetString(OblaRel.Properties.Resources.Ⴅ(null, '\u009A', 3, 211911964));
			fields.DateInput.ButtonClear.Tooltip = resources.GetString(AccountTabsControl.DecodeString(4, null, 1774447409, 3));
			fields.DateInput.ButtonCustom.DisplayPosition = (int)resources.GetObject(OrderEntryPanel.DecodeString(679493808, 2, typeof(SymbolCache.OptionRecord)));
			fields.DateInput.ButtonCustom.Image = (Image)resources.GetObject(OrderEntryPanel.DecodeString(679493781, 1, typeof(ႤႨႼ)));
			fields.DateInput.ButtonCustom.Text = resources.GetString(OrderEntryPanel.DecodeString(679495548, 0, typeof(SettingsHelper)));
			fields.DateInput.ButtonCustom.Tooltip = resources.GetString(OblaRel.frmMIFID2.ႰႰ(10, 1, 375724193));
			fields.DateInput.ButtonCustom2.DisplayPosition = (int)resources.GetObject(OblaRel.Properties.Resources.Ⴅ(null, '\u0095', 5, 211911980));
			fields.DateInput.ButtonCustom2.Image = (Image)resources.GetObject(OblaRel.Properties.Resources.Ⴅ(null, 'Ó', 2, 211913412));
			fields.DateInput.ButtonCustom2.Text = resources.GetString(OblaRel.Properties.Resources.Ⴅ(null, '>', 3, 211913454));
			fields.DateInput.ButtonCustom2.Tooltip = resources.GetString(AccountTabsControl.DecodeString(25, null, 1774447395, 8));
			fields.DateInput.ButtonDropDown.DisplayPosition = (int)resources.GetObject(OrderEntryPanel.DecodeString(679495520, 5, typeof(OblaRel.OblaRel.ႤႰႷႠ)));
			fields.DateInput.ButtonDropDown.Image = (Image)resources.GetObject(OrderEntryPanel.DecodeString(679495473, 8, typeof(SymbolCache.SymbolRecord)));
			fields.DateInput.ButtonDropDown.Shortcut = eShortcut.AltDown;
			fields.DateInput.ButtonDropDown.Text = resources.GetString(OblaRel.Properties.Resources.Ⴅ(null, 'Æ', 3, 211913462));
			fields.DateInput.ButtonDropDown.Tooltip = resources.GetString(AccountTabsControl.DecodeString(19, null, 1774447362, 4));
			fields.DateInput.ButtonDropDown.Visible = true;
			fields.DateInput.ButtonFreeText.DisplayPosition = (int)resources.GetObject(OblaRel.Properties.Resources.Ⴅ(null, '0', 2, 211913374));
			fields.DateInput.ButtonFreeText.Image = (Image)resources.GetObject(OblaRel.Properties.Resources.Ⴅ(null, 'W', 0, 211913400));
			fields.DateInput.ButtonFreeText.Text = resources.GetString(OblaRel.Properties.Resources.Ⴅ(null, 'h', 8, 211913302));
			fields.DateInput.ButtonFreeText.Tooltip = resources.GetString(AccountTabsControl.DecodeString(5, null, 1774447587, 1));
			largeLayoutPanel.SetColumnSpan(fields.DateInput, 2);
			fields.DateInput.Format = eDateTimePickerFormat.Short;
			fields.DateInput.IsPopupCalendarOpen = false;
			fields.DateInput.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
			fields.DateInput.MonthCalendar.CalendarDimensions = new Size(1, 1);
			fields.DateInput.MonthCalendar.Category = resources.GetString(OblaRel.frmMIFID2.ႰႰ(31, 1, 375724167));
			fields.DateInput.MonthCalendar.ClearButtonVisible = true;
			fields.DateInput.MonthCalendar.CommandParameter = resources.GetObject(OrderEntryPanel.DecodeString(679495458, 1, typeof(SymbolCache)));
			fields.DateInput.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
			fields.DateInput.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
			fields.DateInput.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
			fields.DateInput.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
			fields.DateInput.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
			fields.DateInput.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
			fields.DateInput.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
			fields.DateInput.MonthCalendar.DayNames = (string[])resources.GetObject(OrderEntryPanel.DecodeString(679495425, 6, typeof(SymbolSelectionForm)));
			fields.DateInput.MonthCalendar.Description = resources.GetString(OrderEntryPanel.DecodeString(679495659, 8, typeof(FileImporter.ParameterTypeMarker)));
			fields.DateInput.MonthCalendar.DisplayMonth = new DateTime(2018, 2, 1, 0, 0, 0, 0);
			fields.DateInput.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
			fields.DateInput.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			fields.DateInput.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
			fields.DateInput.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
			fields.DateInput.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
			fields.DateInput.MonthCalendar.Tag = resources.GetObject(OblaRel.Properties.Resources.Ⴅ(null, 'Ê', 1, 211913316));
			fields.DateInput.MonthCalendar.Text = resources.GetString(AccountTabsControl.DecodeString(16, null, 1774447581, 3));
			fields.DateInput.MonthCalendar.TodayButtonVisible = true;
			fields.DateInput.MonthCalendar.Tooltip = resources.GetString(OblaRel.Properties.Resources.Ⴅ(null, 'x', 0, 211913230));
			fields.DateInput.Name = AccountTabsControl.DecodeString(23, null, 1774447876, 1);
			fields.DateInput.Style = eDotNetBarStyle.StyleManagerControlled;
			fields.DateInput.PreviewKeyDown += new PreviewKeyDownEventHandler(OnBirthDatePreviewKeyDown);
			resources.ApplyResources(fields.LayoutPanel, AccountTabsControl.DecodeString(7, null, 1774447925, 1));
			fields.LayoutPanel.Name = AccountTabsControl.DecodeString(30, null, 1774447926, 2);
			resources.ApplyResources(this, OblaRel.Properties.Resources.Ⴅ(null, '~', 5, 211911648));
			base.AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.Transparent;
			base.Controls.Add(largeLayoutPanel);
			base.Controls.Add(fields.LayoutPanel);
			DoubleBuffered = true;
			base.Name = OrderEntryPanel.DecodeString(679495622, 6, typeof(OblaRel.OblaRel.DisplayKey));
			largeLayoutPanel.ResumeLayout(false);
			largeLayoutPanel.PerformLayout();
			((ISupportInitialize)fields.DateInput).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Runs once, before the first instance or static member of LoginPanel is used, so the hook
		/// is in place before any wrapper below executes.
		/// </summary>
		static LoginPanel()
		{
			MarketOrderForm.EnsureResolverHooked();
		}

		/// <summary>
		/// Each generic string argument must be a string at run time, because the cast through
		/// object throws InvalidCastException otherwise. A null format makes string.Format throw
		/// ArgumentNullException.
		/// </summary>
		internal static string FormatText<T0, T1>(T0 format, T1 argument, short check, short salt) where T0 : class
		{
			return string.Format((string)(object)format, (object)argument);
		}

		internal static AppDomain GetCurrentAppDomain(short check, short salt)
		{
			return AppDomain.CurrentDomain;
		}

		/// <summary>
		/// Path.Combine discards the earlier parts when a later part is rooted, so a rooted third
		/// argument comes back on its own.
		/// </summary>
		internal static string CombinePaths<T0, T1, T2>(T1 first, T0 second, T2 third, char check, int salt) where T0 : class where T1 : class where T2 : class
		{
			return Path.Combine((string)(object)first, (string)(object)second, (string)(object)third);
		}

		internal static SubItemsCollection GetSuperTabItems<T0>(T0 tabControl, int check, char salt) where T0 : SuperTabControl
		{
			return tabControl.Tabs;
		}

		internal static int AddSubItem<T0, T1>(T1 collection, T0 item, short check, int salt) where T0 : BaseItem where T1 : SubItemsCollection
		{
			return collection.Add(item);
		}

		internal static string CombinePath<T0, T1>(T1 first, T0 second, char check, int salt) where T0 : class where T1 : class
		{
			return Path.Combine((string)(object)first, (string)(object)second);
		}

		internal static void ConfigureGridPanel<T0>(T0 panel, bool value, short check, char salt) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			panel.AllowEdit = value;
		}

		/// <summary>
		/// DateTime equality compares ticks only, so a UTC value and a local value with the same
		/// ticks count as equal.
		/// </summary>
		internal static bool AreDatesEqual(DateTime first, DateTime second, int check, short salt)
		{
			return first == second;
		}

		/// <summary>
		/// Uses as rather than a cast, so it returns null when the event's row is not a GridRow.
		/// </summary>
		internal static DevComponents.DotNetBar.SuperGrid.GridRow GetVirtualRow<T0>(T0 e, int check, short salt) where T0 : DevComponents.DotNetBar.SuperGrid.GridVirtualRowEventArgs
		{
			return e.GridRow as DevComponents.DotNetBar.SuperGrid.GridRow;
		}

		internal static void SetPreventEnterBeep<T0>(T0 textBox, bool value, short check, int salt) where T0 : TextBoxX
		{
			textBox.PreventEnterBeep = value;
		}

		internal static void SetShortcut<T0>(T0 settings, eShortcut shortcut, short check, int salt) where T0 : InputButtonSettings
		{
			settings.Shortcut = shortcut;
		}

		/// <summary>
		/// string.Replace throws when oldValue is null or empty. Otherwise it replaces every
		/// occurrence.
		/// </summary>
		internal static string ReplaceText<T0, T1, T2>(T2 text, T1 oldValue, T0 newValue, int check, int salt) where T0 : class where T1 : class where T2 : class
		{
			return ((string)(object)text).Replace((string)(object)oldValue, (string)(object)newValue);
		}

		/// <summary>
		/// With StringSplitOptions.RemoveEmptyEntries, adjacent separators produce no empty items.
		/// With None, they do.
		/// </summary>
		internal static string[] SplitText<T0>(T0 text, char[] separators, StringSplitOptions options, short check, int salt) where T0 : class
		{
			return ((string)(object)text).Split(separators, options);
		}

		/// <summary>
		/// The same tick-only comparison as AreDatesEqual, negated.
		/// </summary>
		internal static bool AreDatesDifferent(DateTime first, DateTime second, char check, int salt)
		{
			return first != second;
		}

		internal static void SetBarValues<T0>(T0 bar, double value, char check, int salt) where T0 : BarInterface
		{
			bar.High = value;
		}

		internal static double GetOrderPrice<T0>(T0 order, char check, int salt) where T0 : XRemoting.Data.Order
		{
			return order.Price;
		}

		internal static void PrepareOrderInsert<T0, T1>(T1 manager, T0 order, int check, int salt) where T0 : XRemoting.Data.Order where T1 : XRemoting.Data.OrderManager
		{
			manager.PrepareInsertOrder(order);
		}

		internal static string GetOrderId<T0>(T0 order, short check, char salt) where T0 : SingleRealMarketOrder
		{
			return order.OrderID;
		}

		internal static double GetFieldAsDouble<T0>(T0 field, short check, char salt) where T0 : XRemoting.Data.Field
		{
			return field.GetAsDouble();
		}

		/// <summary>
		/// The one-argument StartsWith compares by the current culture, so the result can depend on
		/// the machine's culture settings.
		/// </summary>
		internal static bool TextStartsWith<T0, T1>(T0 text, T1 value, short check, char salt) where T0 : class where T1 : class
		{
			return ((string)(object)text).StartsWith((string)(object)value);
		}

		internal static bool SetActiveGridCell<T0, T1>(T1 panel, T0 cell, char check, short salt) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell where T1 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			return panel.SetActiveCell(cell);
		}

		internal static string[] GetResourceNames<T0>(T0 assembly, short check, char salt) where T0 : System.Reflection.Assembly
		{
			return assembly.GetManifestResourceNames();
		}

		/// <summary>
		/// Looks up the broker costs for the given id through the static
		/// SymbolManagerConnector.Connection.
		/// </summary>
		internal static calneVo.BrokerCosts GetBrokerCostsFor(int brokerCostsId, int check, int salt)
		{
			return SymbolManagerConnector.Connection.GetBrokerCosts(brokerCostsId);
		}

		internal static string GetBrokerName<T0>(T0 brokerCosts, char check, char salt) where T0 : calneVo.BrokerCosts
		{
			return brokerCosts.Name;
		}

		internal static System.Collections.IEnumerator GetEnumeratorOf<T0>(T0 source, int check, short salt) where T0 : System.Collections.IEnumerable
		{
			return source.GetEnumerator();
		}

		internal static void ConfigureExpandablePanel<T0>(T0 panel, bool value, short check, int salt) where T0 : ExpandablePanel
		{
			panel.ExpandOnTitleClick = value;
		}

		internal static void SetDossier<T0, T1, T2>(T1 parameters, T0 dossier, T2 account, char check, short salt) where T0 : class where T1 : BrokerOrderParameters where T2 : class
		{
			parameters.SetZenvirelDossier((string)(object)dossier, (string)(object)account);
		}

		internal static string GetMemberName<T0>(T0 member, char check, int salt) where T0 : System.Reflection.MemberInfo
		{
			return member.Name;
		}

		internal static void SetBorderPattern<T0, T1>(T1 style, T0 pattern, char check, int salt) where T0 : DevComponents.DotNetBar.SuperGrid.Style.BorderPattern where T1 : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
		{
			style.BorderPattern = pattern;
		}

		internal static void SetLinePatterns<T0>(T0 style, DevComponents.DotNetBar.SuperGrid.Style.LinePattern pattern, int check, short salt) where T0 : DevComponents.DotNetBar.SuperGrid.Style.GridPanelVisualStyle
		{
			style.HeaderHLinePattern = pattern;
		}

		internal static void SetControlTag<T0, T1>(T0 control, T1 tag, short check, int salt) where T0 : Control
		{
			control.Tag = tag;
		}

		internal static void CommitTransaction<T0>(T0 transaction, char check, int salt) where T0 : System.Data.Common.DbTransaction
		{
			transaction.Commit();
		}

		internal static void SetAnalysisDate<T0>(T0 calculator, DateTime date, char check, char salt) where T0 : elbeRen.OptionCalc
		{
			calculator.AnalysisDate = date;
		}

		internal static ulong GetUnixTimestamp(DateTime date, int check, int salt)
		{
			return calneVo.Extensions.GetUnixTimestampMillis(date);
		}

		/// <summary>
		/// Returns null when the statement's Last value is not an SQLiteParameter.
		/// </summary>
		internal static System.Data.SQLite.SQLiteParameter GetInsertParameter<T0>(T0 statement, short check, short salt) where T0 : OpenInterest.OpenInterestInsertStatement
		{
			return statement.Last as System.Data.SQLite.SQLiteParameter;
		}

		/// <summary>
		/// ExecuteNonQuery returns the affected row count for insert, update and delete statements.
		/// </summary>
		internal static int ExecuteCommand<T0>(T0 command, short check, int salt) where T0 : System.Data.Common.DbCommand
		{
			return command.ExecuteNonQuery();
		}

		/// <summary>
		/// Returns the index the parameter received in the collection.
		/// </summary>
		internal static int AddParameter<T0, T1>(System.Data.SQLite.SQLiteParameterCollection parameters, System.Data.SQLite.SQLiteParameter parameter, short check, char salt)
		{
			return parameters.Add(parameter);
		}
	}
}

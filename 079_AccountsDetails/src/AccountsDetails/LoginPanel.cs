/*
 * Implements a login panel that collects a user id, a password, a customer type, an identification
 * code held in controls.SearchBox, a birth date held in controls.ExpiryPicker, and a checkbox
 * exposed as RememberLogin. InitializeComponent builds every control into controls.TopLayout.
 * SmallLayout and LargeLayout later move the same nine controls between TopLayout and
 * BottomLayout, so only one arrangement holds them at a time. Pressing Enter in each input moves
 * focus along a fixed chain that ends in RaiseOnContinue, and pressing Escape in any input raises
 * RaiseOnCancel. ValidateLoginParameters gates the entered values, and SaveBirthday writes them
 * out.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AccountsDetails
{
    internal sealed partial class LoginPanel : DataFeed.LoginControl
    {
        private Label lblBirthday;
        private CheckBoxX chkDayTrader;
        private TextBoxX txtUserId;
        private TextBoxX txtPassword;
        private ComboBoxEx cmbCustomerType;
        private ComboItem comboItem1;

        public string UserName => txtUserId.Text;
        public string Password => txtPassword.Text;
        /// <summary>
        /// Only the date part of the picker value is kept, so the age check in
        /// ValidateLoginParameters compares from midnight of the chosen day.
        /// </summary>
        public DateTime BirthDate => controls.ExpiryPicker.Value.Date;
        public string AccountCode => controls.SearchBox.Text;
        /// <summary>
        /// RememberLogin is read from the chkDayTrader checkbox, not from a separate control.
        /// </summary>
        public bool RememberLogin => chkDayTrader.Checked;

        /// <summary>
        /// Field initializers run before the constructor body, so this holder already exists when
        /// InitializeComponent assigns the shared controls into it.
        /// </summary>
        private BrokerOrderForm.WindowControls controls = new BrokerOrderForm.WindowControls();

        /// <summary>
        /// InitializeComponent must run first because every later statement reads controls that it
        /// creates.
        /// </summary>
        public LoginPanel()
        {
            InitializeComponent();

            AccountTabsControl.ApplyControlText<Control, string>(txtUserId, AccountTabsControl.ResolveSettingText('\u02B1', 756), 1007, 989);
            AccountTabsControl.ApplyControlText<Control, string>(txtPassword, BrokerOrderForm.GetUserSettingText(864, '\u035E'), 584, 634);

            SymbolSelectionControl.SetDateTimeValue<DateTimeInput>(controls.ExpiryPicker, FeedHelpers.ParseStoredDate(), '\u037A', 886);

            // Setting SelectedIndex to 0 does not fire SelectedIndexChanged if the index is
            // already 0. The explicit handler call below therefore makes sure MaxLength on
            // SearchBox is set for the first customer type in either case.
            cmbCustomerType.SelectedIndex = 0;
            chkDayTrader.Checked = false;

            cmbCustomerType_SelectedIndexChanged(null, EventArgs.Empty);
        }
        /// <summary>
        /// Hands UserName and Password to external helpers, then stores the picker's date as an
        /// eight-digit year-month-day string. For example, 3 March 1990 is stored as 19900303.
        /// </summary>
        public void SaveBirthday()
        {
            BalanceGridControl.SetUserName<string>(UserName, 962, 1013);
            ProgressForm.DeleteFile<string>(Password, 399, '\u0189');

            DateTime birthDate =
            controls.ExpiryPicker.Value.Date;
            beeSettings.Zenvirel.Birthday = birthDate.ToString("yyyyMMdd");
        }
        /// <summary>
        /// Checks run in a fixed order and the first failure returns false. The checks are: empty
        /// user name, empty password, empty picker text, empty account code, and a birth date equal
        /// to either DateTime extreme. The age check runs last and is the only one that shows a
        /// dialog.
        /// </summary>
        public override bool ValidateLoginParameters()
        {
            if (string.IsNullOrEmpty(UserName))
            {
                return false;
            }

            if (string.IsNullOrEmpty(Password))
            {
                return false;
            }

            if (string.IsNullOrEmpty(controls.ExpiryPicker.Text))
            {
                return false;
            }

            if (string.IsNullOrEmpty(AccountCode))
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

            // Age is measured in 365-day years, so leap days add a little. A birth date exactly 15
            // calendar years ago is about 5479 days back, which gives about 15.01 and passes. A
            // date 10 years back gives about 10.0 and is rejected.
            if ((DateTime.Now - BirthDate).TotalDays / 365 < 15)
            {
                beeUI.beeDialogs.ShowTaskError(OblaRel.Resources.Zenvirel.ZenvirelURLChangeTitle, OblaRel.Resources.Zenvirel.UserYoungerThan15Years, true, null);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Moves all nine controls out of TopLayout into BottomLayout as a two-column grid. The
        /// labels and the combo sit in column 0, rows 0 to 3, and the inputs sit in column 1, rows
        /// 0 to 4. Every input span is reset to 1 because LargeLayout widens them.
        /// </summary>
        public override void SmallLayout()
        {
            FeedHelpers.SetControlState<Control>(controls.TopLayout, false, '\u0317', '\u0325');
            FeedHelpers.SetControlState<Control>(controls.BottomLayout, true, '\u0209', '\u023B');

            StrategyParametersForm.ActivateControl<Control>(controls.BottomLayout, 616, '\u021F');

            // A control must be removed from one layout before it is added to the other. Adding it
            // first would leave the layout's cell bookkeeping holding stale positions.
            controls.TopLayout.Controls.Remove(controls.TitleLabel);
            controls.TopLayout.Controls.Remove(controls.StatusLabel);
            controls.TopLayout.Controls.Remove(lblBirthday);
            controls.TopLayout.Controls.Remove(cmbCustomerType);
            controls.TopLayout.Controls.Remove(txtUserId);
            controls.TopLayout.Controls.Remove(txtPassword);
            controls.TopLayout.Controls.Remove(controls.ExpiryPicker);
            controls.TopLayout.Controls.Remove(controls.SearchBox);
            controls.TopLayout.Controls.Remove(chkDayTrader);

            controls.BottomLayout.Controls.Add(controls.TitleLabel, 0, 0);
            controls.BottomLayout.Controls.Add(controls.StatusLabel, 0, 1);
            controls.BottomLayout.Controls.Add(lblBirthday, 0, 2);
            controls.BottomLayout.Controls.Add(cmbCustomerType, 0, 3);
            controls.BottomLayout.Controls.Add(txtUserId, 1, 0);
            controls.BottomLayout.Controls.Add(txtPassword, 1, 1);
            controls.BottomLayout.Controls.Add(controls.ExpiryPicker, 1, 2);
            controls.BottomLayout.Controls.Add(controls.SearchBox, 1, 3);
            controls.BottomLayout.Controls.Add(chkDayTrader, 1, 4);

            controls.BottomLayout.SetColumnSpan(txtUserId, 1);
            controls.BottomLayout.SetColumnSpan(txtPassword, 1);
            controls.BottomLayout.SetColumnSpan(controls.ExpiryPicker, 1);
            controls.BottomLayout.SetColumnSpan(controls.SearchBox, 1);
            controls.BottomLayout.SetColumnSpan(chkDayTrader, 1);
        }
        /// <summary>
        /// Reverses SmallLayout and puts the controls back at the TopLayout cells that
        /// InitializeComponent uses. The spans set here are not those of the designer: txtUserId
        /// gets 6 instead of 5, chkDayTrader gets 4 instead of 3, and SearchBox gets 3 instead of
        /// 2. After the first call the grid therefore differs from its starting state.
        /// </summary>
        public override void LargeLayout()
        {
            FeedHelpers.SetControlState<Control>(controls.BottomLayout, false, 'Y', 'k');
            FeedHelpers.SetControlState<Control>(controls.TopLayout, true, '\u00C9', '\u00FB');

            StrategyParametersForm.ActivateControl<Control>(controls.TopLayout, 846, '\u0339');

            controls.BottomLayout.Controls.Remove(controls.TitleLabel);
            controls.BottomLayout.Controls.Remove(controls.StatusLabel);
            controls.BottomLayout.Controls.Remove(lblBirthday);
            controls.BottomLayout.Controls.Remove(cmbCustomerType);
            controls.BottomLayout.Controls.Remove(txtUserId);
            controls.BottomLayout.Controls.Remove(txtPassword);
            controls.BottomLayout.Controls.Remove(controls.ExpiryPicker);
            controls.BottomLayout.Controls.Remove(controls.SearchBox);
            controls.BottomLayout.Controls.Remove(chkDayTrader);

            controls.TopLayout.Controls.Add(lblBirthday, 0, 2);
            controls.TopLayout.Controls.Add(controls.TitleLabel, 0, 0);
            controls.TopLayout.Controls.Add(txtUserId, 1, 0);
            controls.TopLayout.Controls.Add(controls.StatusLabel, 0, 1);
            controls.TopLayout.Controls.Add(txtPassword, 1, 1);
            controls.TopLayout.Controls.Add(cmbCustomerType, 3, 1);
            controls.TopLayout.Controls.Add(controls.ExpiryPicker, 1, 2);
            controls.TopLayout.Controls.Add(controls.SearchBox, 4, 1);
            controls.TopLayout.Controls.Add(chkDayTrader, 3, 2);

            controls.TopLayout.SetColumnSpan(txtPassword, 2);
            controls.TopLayout.SetColumnSpan(controls.ExpiryPicker, 2);
            controls.TopLayout.SetColumnSpan(controls.SearchBox, 3);
            controls.TopLayout.SetColumnSpan(chkDayTrader, 4);
            controls.TopLayout.SetColumnSpan(txtUserId, 6);
            controls.TopLayout.SetColumnSpan(lblBirthday, 1);
            controls.TopLayout.SetColumnSpan(controls.TitleLabel, 1);
            controls.TopLayout.SetColumnSpan(controls.StatusLabel, 1);
            controls.TopLayout.SetColumnSpan(cmbCustomerType, 1);
        }
        /// <summary>
        /// Enter in the user id field moves focus on to the password field. Together, the handlers
        /// below form the chain user id, password, customer type, identification code, birth date,
        /// checkbox, continue.
        /// </summary>
        private void OnUserTextField_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    {
                        txtPassword.Focus();
                        break;
                    }
                case Keys.Escape:
                    {
                        RaiseOnCancel();
                        break;
                    }
                default:
                    break;
            }
        }
        private void OnPasswordTextField_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    {
                        cmbCustomerType.Focus();
                        break;
                    }
                case Keys.Escape:
                    {
                        RaiseOnCancel();
                        break;
                    }
                default:
                    break;
            }
        }
        private void OnCustomerTextField_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    {
                        controls.SearchBox.Focus();
                        break;
                    }
                case Keys.Escape:
                    {
                        RaiseOnCancel();
                        break;
                    }
                default:
                    break;
            }
        }
        private void OnIdentificationCodeTextField_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    {
                        controls.ExpiryPicker.Focus();
                        break;
                    }
                case Keys.Escape:
                    {
                        RaiseOnCancel();
                        break;
                    }
                default:
                    break;
            }
        }
        /// <summary>
        /// This handler is attached to PreviewKeyDown rather than KeyDown, unlike the other inputs.
        /// It still follows the same Enter and Escape pattern and sends focus on to the checkbox.
        /// </summary>
        private void OnBirthdayTextField_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    {
                        chkDayTrader.Focus();
                        break;
                    }
                case Keys.Escape:
                    {
                        RaiseOnCancel();
                        break;
                    }
                default:
                    break;
            }
        }
        /// <summary>
        /// The checkbox is the last step of the Enter chain, so Enter here raises the continue
        /// event instead of moving focus.
        /// </summary>
        private void OnDayTrader_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    {
                        RaiseOnContinue();
                        break;
                    }
                case Keys.Escape:
                    {
                        RaiseOnCancel();
                        break;
                    }
                default:
                    break;
            }
        }
        /// <summary>
        /// Clears the identification code whenever the customer type changes and limits it to 6
        /// characters for the first type and 8 for any other. This keeps text typed under one limit
        /// from surviving a switch to another.
        /// </summary>
        private void cmbCustomerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            AccountTabsControl.ApplyControlText<Control, string>(controls.SearchBox, string.Empty, 958, 908);
            controls.SearchBox.MaxLength = cmbCustomerType.SelectedIndex == 0 ? 6 : 8;
        }
        /// <summary>
        /// Only controls.Components is disposed here, and only when called from Dispose rather than
        /// from a finalizer. The child controls are released by the base class through its Controls
        /// collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && controls.Components != null)
            {
                controls.Components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the controls, applies their localized resources and places them all in
        /// TopLayout, which makes the large arrangement the starting state. BottomLayout starts
        /// empty. The SuspendLayout and BeginInit calls are paired with the ResumeLayout and
        /// EndInit calls at the end, so that layout and date-input initialization happen once,
        /// after all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LoginPanel));
            controls.TopLayout = new beeUI.beeTableLayoutPanel();
            lblBirthday = new Label();
            controls.TitleLabel = new Label();
            controls.StatusLabel = new Label();
            chkDayTrader = new CheckBoxX();
            txtUserId = new TextBoxX();
            txtPassword = new TextBoxX();
            cmbCustomerType = new ComboBoxEx();
            controls.CategoryItem = new ComboItem();
            comboItem1 = new ComboItem();
            controls.SearchBox = new TextBoxX();
            controls.ExpiryPicker = new DateTimeInput();
            controls.BottomLayout = new beeUI.beeTableLayoutPanel();
            controls.TopLayout.SuspendLayout();
            ((ISupportInitialize)controls.ExpiryPicker).BeginInit();
            SuspendLayout();
            // 
            // tlayoutLogin
            // 
            resources.ApplyResources(controls.TopLayout, "tlayoutLogin");
            controls.TopLayout.Controls.Add(lblBirthday, 0, 2);
            controls.TopLayout.Controls.Add(controls.TitleLabel, 0, 0);
            controls.TopLayout.Controls.Add(controls.StatusLabel, 0, 1);
            controls.TopLayout.Controls.Add(chkDayTrader, 3, 2);
            controls.TopLayout.Controls.Add(txtUserId, 1, 0);
            controls.TopLayout.Controls.Add(txtPassword, 1, 1);
            controls.TopLayout.Controls.Add(cmbCustomerType, 3, 1);
            controls.TopLayout.Controls.Add(controls.SearchBox, 4, 1);
            controls.TopLayout.Controls.Add(controls.ExpiryPicker, 1, 2);
            controls.TopLayout.Name = "tlayoutLogin";
            // 
            // lblBirthday
            // 
            resources.ApplyResources(lblBirthday, "lblBirthday");
            lblBirthday.Cursor = BalanceGridControl.GetCursor(544, 611);
            lblBirthday.Name = "lblBirthday";
            // 
            // lblUser
            // 
            resources.ApplyResources(controls.TitleLabel, "lblUser");
            controls.TitleLabel.Cursor = BalanceGridControl.GetCursor(1021, 958);
            controls.TitleLabel.Name = "lblUser";
            // 
            // lblPassword
            // 
            resources.ApplyResources(controls.StatusLabel, "lblPassword");
            controls.StatusLabel.Name = "lblPassword";
            // 
            // chkDayTrader
            // 
            resources.ApplyResources(chkDayTrader, "chkDayTrader");
            chkDayTrader.BackgroundStyle.CornerType = eCornerType.Square;
            controls.TopLayout.SetColumnSpan(chkDayTrader, 3);
            chkDayTrader.Name = "chkDayTrader";
            chkDayTrader.Style = eDotNetBarStyle.StyleManagerControlled;
            chkDayTrader.KeyDown += new KeyEventHandler(OnDayTrader_KeyDown);
            // 
            // txtUserId
            // 
            resources.ApplyResources(txtUserId, "txtUserId");
            txtUserId.Border.Class = "TextBoxBorder";
            txtUserId.Border.CornerType = eCornerType.Square;
            txtUserId.ButtonCustom.DisplayPosition = (int)resources.GetObject("txtUserId.ButtonCustom.DisplayPosition");
            txtUserId.ButtonCustom.Image = (Image)resources.GetObject("txtUserId.ButtonCustom.Image");
            txtUserId.ButtonCustom.Text = resources.GetString("txtUserId.ButtonCustom.Text");
            txtUserId.ButtonCustom.Tooltip = resources.GetString("txtUserId.ButtonCustom.Tooltip");
            txtUserId.ButtonCustom2.DisplayPosition = (int)resources.GetObject("txtUserId.ButtonCustom2.DisplayPosition");
            txtUserId.ButtonCustom2.Image = (Image)resources.GetObject("txtUserId.ButtonCustom2.Image");
            txtUserId.ButtonCustom2.Text = resources.GetString("txtUserId.ButtonCustom2.Text");
            txtUserId.ButtonCustom2.Tooltip = resources.GetString("txtUserId.ButtonCustom2.Tooltip");
            controls.TopLayout.SetColumnSpan(txtUserId, 5);
            txtUserId.Name = "txtUserId";
            txtUserId.PreventEnterBeep = true;
            txtUserId.KeyDown += new KeyEventHandler(OnUserTextField_KeyDown);
            // 
            // txtPassword
            // 
            resources.ApplyResources(txtPassword, "txtPassword");
            txtPassword.Border.Class = "TextBoxBorder";
            txtPassword.Border.CornerType = eCornerType.Square;
            txtPassword.ButtonCustom.DisplayPosition = (int)resources.GetObject("txtPassword.ButtonCustom.DisplayPosition");
            txtPassword.ButtonCustom.Image = (Image)resources.GetObject("txtPassword.ButtonCustom.Image");
            txtPassword.ButtonCustom.Text = resources.GetString("txtPassword.ButtonCustom.Text");
            txtPassword.ButtonCustom.Tooltip = resources.GetString("txtPassword.ButtonCustom.Tooltip");
            txtPassword.ButtonCustom2.DisplayPosition = (int)resources.GetObject("txtPassword.ButtonCustom2.DisplayPosition");
            txtPassword.ButtonCustom2.Image = (Image)resources.GetObject("txtPassword.ButtonCustom2.Image");
            txtPassword.ButtonCustom2.Text = resources.GetString("txtPassword.ButtonCustom2.Text");
            txtPassword.ButtonCustom2.Tooltip = resources.GetString("txtPassword.ButtonCustom2.Tooltip");
            controls.TopLayout.SetColumnSpan(txtPassword, 2);
            txtPassword.Name = "txtPassword";
            txtPassword.PreventEnterBeep = true;
            txtPassword.KeyDown += new KeyEventHandler(OnPasswordTextField_KeyDown);
            // 
            // cmbCustomerType
            // 
            resources.ApplyResources(cmbCustomerType, "cmbCustomerType");
            cmbCustomerType.DisplayMember = "Text";
            cmbCustomerType.DrawMode = DrawMode.OwnerDrawFixed;
            cmbCustomerType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCustomerType.FormattingEnabled = true;
            cmbCustomerType.Items.AddRange(new object[] { controls.CategoryItem, comboItem1 });
            cmbCustomerType.Name = "cmbCustomerType";
            cmbCustomerType.Style = eDotNetBarStyle.StyleManagerControlled;
            cmbCustomerType.SelectedIndexChanged += new EventHandler(cmbCustomerType_SelectedIndexChanged);
            cmbCustomerType.KeyDown += new KeyEventHandler(OnCustomerTextField_KeyDown);
            // 
            // comboItem2
            // 
            resources.ApplyResources(controls.CategoryItem, "comboItem2");
            // 
            // comboItem1
            // 
            resources.ApplyResources(comboItem1, "comboItem1");
            // 
            // txtIdentificationCode
            // 
            resources.ApplyResources(controls.SearchBox, "txtIdentificationCode");
            controls.SearchBox.Border.Class = "TextBoxBorder";
            controls.SearchBox.Border.CornerType = eCornerType.Square;
            controls.SearchBox.ButtonCustom.DisplayPosition = (int)resources.GetObject("txtIdentificationCode.ButtonCustom.DisplayPosition");
            controls.SearchBox.ButtonCustom.Image = (Image)resources.GetObject("txtIdentificationCode.ButtonCustom.Image");
            controls.SearchBox.ButtonCustom.Text = resources.GetString("txtIdentificationCode.ButtonCustom.Text");
            controls.SearchBox.ButtonCustom.Tooltip = resources.GetString("txtIdentificationCode.ButtonCustom.Tooltip");
            controls.SearchBox.ButtonCustom2.DisplayPosition = (int)resources.GetObject("txtIdentificationCode.ButtonCustom2.DisplayPosition");
            controls.SearchBox.ButtonCustom2.Image = (Image)resources.GetObject("txtIdentificationCode.ButtonCustom2.Image");
            controls.SearchBox.ButtonCustom2.Text = resources.GetString("txtIdentificationCode.ButtonCustom2.Text");
            controls.SearchBox.ButtonCustom2.Tooltip = resources.GetString("txtIdentificationCode.ButtonCustom2.Tooltip");
            controls.TopLayout.SetColumnSpan(controls.SearchBox, 2);
            controls.SearchBox.Name = "txtIdentificationCode";
            controls.SearchBox.PreventEnterBeep = true;
            controls.SearchBox.KeyDown += new KeyEventHandler(OnIdentificationCodeTextField_KeyDown);
            // 
            // dtBirthday
            // 
            resources.ApplyResources(controls.ExpiryPicker, "dtBirthday");
            controls.ExpiryPicker.BackgroundStyle.Class = "DateTimeInputBackground";
            controls.ExpiryPicker.BackgroundStyle.CornerType = eCornerType.Square;
            controls.ExpiryPicker.ButtonClear.DisplayPosition = (int)resources.GetObject("dtBirthday.ButtonClear.DisplayPosition");
            controls.ExpiryPicker.ButtonClear.Image = (Image)resources.GetObject("dtBirthday.ButtonClear.Image");
            controls.ExpiryPicker.ButtonClear.Text = resources.GetString("dtBirthday.ButtonClear.Text");
            controls.ExpiryPicker.ButtonClear.Tooltip = resources.GetString("dtBirthday.ButtonClear.Tooltip");
            controls.ExpiryPicker.ButtonCustom.DisplayPosition = (int)resources.GetObject("dtBirthday.ButtonCustom.DisplayPosition");
            controls.ExpiryPicker.ButtonCustom.Image = (Image)resources.GetObject("dtBirthday.ButtonCustom.Image");
            controls.ExpiryPicker.ButtonCustom.Text = resources.GetString("dtBirthday.ButtonCustom.Text");
            controls.ExpiryPicker.ButtonCustom.Tooltip = resources.GetString("dtBirthday.ButtonCustom.Tooltip");
            controls.ExpiryPicker.ButtonCustom2.DisplayPosition = (int)resources.GetObject("dtBirthday.ButtonCustom2.DisplayPosition");
            controls.ExpiryPicker.ButtonCustom2.Image = (Image)resources.GetObject("dtBirthday.ButtonCustom2.Image");
            controls.ExpiryPicker.ButtonCustom2.Text = resources.GetString("dtBirthday.ButtonCustom2.Text");
            controls.ExpiryPicker.ButtonCustom2.Tooltip = resources.GetString("dtBirthday.ButtonCustom2.Tooltip");
            controls.ExpiryPicker.ButtonDropDown.DisplayPosition = (int)resources.GetObject("dtBirthday.ButtonDropDown.DisplayPosition");
            controls.ExpiryPicker.ButtonDropDown.Image = (Image)resources.GetObject("dtBirthday.ButtonDropDown.Image");
            controls.ExpiryPicker.ButtonDropDown.Shortcut = eShortcut.AltDown;
            controls.ExpiryPicker.ButtonDropDown.Text = resources.GetString("dtBirthday.ButtonDropDown.Text");
            controls.ExpiryPicker.ButtonDropDown.Tooltip = resources.GetString("dtBirthday.ButtonDropDown.Tooltip");
            controls.ExpiryPicker.ButtonDropDown.Visible = true;
            controls.ExpiryPicker.ButtonFreeText.DisplayPosition = (int)resources.GetObject("dtBirthday.ButtonFreeText.DisplayPosition");
            controls.ExpiryPicker.ButtonFreeText.Image = (Image)resources.GetObject("dtBirthday.ButtonFreeText.Image");
            controls.ExpiryPicker.ButtonFreeText.Text = resources.GetString("dtBirthday.ButtonFreeText.Text");
            controls.ExpiryPicker.ButtonFreeText.Tooltip = resources.GetString("dtBirthday.ButtonFreeText.Tooltip");
            controls.TopLayout.SetColumnSpan(controls.ExpiryPicker, 2);
            controls.ExpiryPicker.Format = eDateTimePickerFormat.Short;
            controls.ExpiryPicker.IsPopupCalendarOpen = false;
            controls.ExpiryPicker.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
            controls.ExpiryPicker.MonthCalendar.CalendarDimensions = new Size(1, 1);
            controls.ExpiryPicker.MonthCalendar.Category = resources.GetString("dtBirthday.MonthCalendar.Category");
            controls.ExpiryPicker.MonthCalendar.ClearButtonVisible = true;
            controls.ExpiryPicker.MonthCalendar.CommandParameter = resources.GetObject("dtBirthday.MonthCalendar.CommandParameter");
            controls.ExpiryPicker.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
            controls.ExpiryPicker.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            controls.ExpiryPicker.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
            controls.ExpiryPicker.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
            controls.ExpiryPicker.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
            controls.ExpiryPicker.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            controls.ExpiryPicker.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
            controls.ExpiryPicker.MonthCalendar.DayNames = (string[])resources.GetObject("dtBirthday.MonthCalendar.DayNames");
            controls.ExpiryPicker.MonthCalendar.Description = resources.GetString("dtBirthday.MonthCalendar.Description");
            controls.ExpiryPicker.MonthCalendar.DisplayMonth = new DateTime(2018, 2, 1, 0, 0, 0, 0);
            controls.ExpiryPicker.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
            controls.ExpiryPicker.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            controls.ExpiryPicker.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            controls.ExpiryPicker.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
            controls.ExpiryPicker.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
            controls.ExpiryPicker.MonthCalendar.Tag = resources.GetObject("dtBirthday.MonthCalendar.Tag");
            controls.ExpiryPicker.MonthCalendar.Text = resources.GetString("dtBirthday.MonthCalendar.Text");
            controls.ExpiryPicker.MonthCalendar.TodayButtonVisible = true;
            controls.ExpiryPicker.MonthCalendar.Tooltip = resources.GetString("dtBirthday.MonthCalendar.Tooltip");
            controls.ExpiryPicker.Name = "dtBirthday";
            controls.ExpiryPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            controls.ExpiryPicker.PreviewKeyDown += new PreviewKeyDownEventHandler(OnBirthdayTextField_PreviewKeyDown);
            // 
            // tlayoutSmall
            // 
            resources.ApplyResources(controls.BottomLayout, "tlayoutSmall");
            controls.BottomLayout.Name = "tlayoutSmall";
            // 
            // LoginPanel
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(controls.TopLayout);
            Controls.Add(controls.BottomLayout);
            DoubleBuffered = true;
            Name = "LoginPanel";
            controls.TopLayout.ResumeLayout(false);
            controls.TopLayout.PerformLayout();
            ((ISupportInitialize)controls.ExpiryPicker).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// A plain holder of control references with no behavior of its own. Its constructor sets
        /// nothing, so every field starts as null until some other code assigns it.
        /// </summary>
        internal sealed class SearchPageControls
        {
            internal IContainer components;
            internal SuperTabItem tabItem;
            internal beeUI.beeSuperGrid superGrid;
            internal ComboBoxEx typeComboBox;
            internal ComboBoxEx sortComboBox;
            internal TextBoxX searchTextBox;

            internal SearchPageControls()
            {
            }
        }

        /// <summary>
        /// A plain holder, like SearchPageControls, for the controls of a settings panel and their
        /// owner. All fields start as null because the constructor assigns none of them.
        /// </summary>
        internal sealed class SettingsPanelControls
        {
            internal OblaRel.OblaRel owner;
            internal IContainer components;
            internal beeUI.beeTableLayoutPanel mainLayoutPanel;
            internal Label titleLabel;
            internal Label valueLabel;
            internal Label captionLabel;
            internal ButtonX actionButton;
            internal Label noteLabel;
            internal ExpandablePanel detailsPanel;
            internal ComboBoxEx periodComboBox;
            internal ComboBoxEx categoryComboBox;
            internal beeUI.beeDoubleInput minDoubleInput;
            internal beeUI.beeDoubleInput maxDoubleInput;
            internal PanelEx optionsPanel;
            internal Label limitLabel;
            internal ComboBoxEx currencyComboBox;

            internal SettingsPanelControls()
            {
            }
        }
    }
}

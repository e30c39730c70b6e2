/*
 * Edits one option leg of a strategy. The constructor builds the controls, then loads the option's
 * name, symbol, colour, underlying, class, series, calculation method, strike, expiry and trading
 * class into them. Changing the class combo rebuilds the list of calculation methods, so loading
 * sets the class before it selects the method. ValidateInput checks the trading-class choice, and
 * SaveOptionData writes the edited values back into the same Option. When the symbol changes,
 * SaveOptionData stops and restarts the option's real-time data and moves the option between
 * underlyings. The Option and StrategyContext passed in are kept as references and dropped on
 * Dispose.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors.DateTimeAdv;

using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using beeUI;

namespace App.OptionStrategyEditors
{
    internal sealed partial class OptionEditorControl : UserControl
    {
        /// <summary>
        /// Option being edited. Fill reads it and SaveOptionData writes the edited values back into
        /// this same instance; when it is null, both methods return without doing anything.
        /// </summary>
        private Option option = null;
        /// <summary>
        /// Supplies the underlyings offered in cboxMethod; Fill does nothing while this is null.
        /// </summary>
        private StrategyContext strategy = null;
        /// <summary>
        /// Container disposed by Dispose when bDisposing is true, then nulled so a later call skips
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer m_Components = null;

        /// <summary>
        /// Init must run before Fill, because Fill writes into the controls that Init creates. The
        /// ref parameters are only read; the control keeps its own references to the two objects.
        /// </summary>
        public OptionEditorControl(ref Option theOption, ref StrategyContext theStrategy)
        {
            Init();
            strategy = theStrategy;
            option = theOption;
            Fill();
        }

        /// <summary>
        /// The option and strategy references are cleared whether bDisposing is true or false; the
        /// component container is disposed only when it is true.
        /// </summary>
        protected override void Dispose(Boolean bDisposing)
        {
            if (bDisposing == true)
                if (m_Components != null)
                {
                    m_Components.Dispose();
                    m_Components = null;
                }
            option = null;
            strategy = null;

            base.Dispose(bDisposing);
        }

        private void Fill()
        {
            // With no option or no strategy the controls keep their designer defaults, and the
            // trading-class combo stays enabled.
            if (option == null)
				return;
            if (strategy == null)
				return;

            // The caption is formatted only when a data feed exists; otherwise the label keeps its
            // resource text.
            IDataFeed optionDatafeed = option.DataFeed;
            if (optionDatafeed != null)
                this.lblDatafeedDescriptionInfo.Text = String.Format(IxroLio.UI.Resources.frmEditOption.DataFeedSymbolCaption, optionDatafeed.ShortDataFeedName);

            // tboxUnderlyingSymbol shows the option's Name, and mtbSymbol shows the symbol string,
            // or empty when the option has no symbol.
            this.tboxUnderlyingSymbol.Text = option.Name;
            this.mtbSymbol.Text = option.Symbol != null ? option.Symbol.Symbol : String.Empty;

            colorPicker.SelectedColor = option.LegColor;

            this.cboxMethod.Items.Clear();
            object cboxComboItem = null;
            // Enumerates a copy of the strategy's underlyings. Each becomes a ComboItem with its
            // name as text and the Underlying itself as value, which SaveOptionData reads back.
            // The current underlying is matched by reference, not by name, so a different object
            // with the same name is not preselected.
            List<Underlying> underlyings = new List<Underlying>(strategy.Underlyings);
            foreach (Underlying undl in underlyings)
            {
                ComboItem cbMethodItem = new ComboItem(undl.Name, undl);
                this.cboxMethod.Items.Add(cbMethodItem);
                if (ReferenceEquals(undl, option.Underlying))
                    cboxComboItem = cbMethodItem;
            }

            Underlying optionUnderlying = option.Underlying;
            // A missing underlying, a missing chain or an empty class list all lead to the else
            // branch, which disables cboxType. A disabled cboxType makes ValidateInput pass and
            // SaveOptionData skip the trading-class step.
            List<string> tradingClasses = optionUnderlying?.GetOptionChain()?.GetTradingClasses();
            if (tradingClasses != null && tradingClasses.Count > 0)
            {
                this.cboxType.Items.Clear();
                foreach (string t in tradingClasses)
                    this.cboxType.Items.Add(t);

                // If the option's trading class is not in the list, IndexOf gives -1 and nothing
                // is selected, so ValidateInput fails until the user picks a class.
                int iClass = this.cboxType.Items.IndexOf(option.TradingClass);
                if (iClass >= 0)
                    this.cboxType.SelectedIndex = iClass;
            }
            else
                this.cboxType.Enabled = false;

            // Il resto è facile
            this.cboxComboClass.SelectedIndex = option.Class == OptionClass.American ? 0 : 1;
            // Index 0 means Call and any other series shows index 1, following the order of the
            // two resource items loaded in Init.
            this.cboxComboSeries.SelectedIndex = option.Series == OptionSeries.Call ? 0 : 1;
            // cboxComboItem stays null when no listed underlying is the option's own, which leaves
            // no selection; SaveOptionData then keeps the current underlying.
            this.cboxMethod.SelectedItem = cboxComboItem as ComboItem;

            // Runs after the class combo was set above, whose change event rebuilt this list with
            // its own default selection. Selecting the option's method here overrides that
            // default; doing it before the class would let the rebuild discard the stored method.
            ComboItem.SetComboItem(this.cboxComboCalcMethod, (Int32)option.Method);
            // Strike e così via!
            this.dipStrikeEdit.Value = option.Strike;

            this.dipStrikeEdit.SetDisplayFormat();

            // Adesso mostriamo la scadenza
            this.dteExpiryEdit.Value = option.ExpiryDate;
        }

        /// <summary>
        /// Wired to cboxComboClass in Init. Index 0 (American) gets one set of four methods and any
        /// other index gets a different four. The integer in each ComboItem is cast to
        /// OptionCalcMethod by SaveOptionData and matched by ComboItem.SetComboItem in Fill.
        /// </summary>
        private void comboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cboxComboClass.SelectedIndex == 0)
            {
                this.cboxComboCalcMethod.Items.Clear();
                this.cboxComboCalcMethod.Items.Add(new ComboItem("Barone-Adesi Whaley", 0));
                this.cboxComboCalcMethod.Items.Add(new ComboItem("Binomial", 1));
                this.cboxComboCalcMethod.Items.Add(new ComboItem("Bjerksund-Stensland", 4));
                this.cboxComboCalcMethod.Items.Add(new ComboItem("Monte Carlo", 3));
            }
            else
            {
                this.cboxComboCalcMethod.Items.Clear();
                this.cboxComboCalcMethod.Items.Add(new ComboItem("Binomial", 1));
                this.cboxComboCalcMethod.Items.Add(new ComboItem("Black-Scholes", 2));
                this.cboxComboCalcMethod.Items.Add(new ComboItem("Black 76", 5));
                this.cboxComboCalcMethod.Items.Add(new ComboItem("Monte Carlo", 3));
            }
            // Both lists have four items, so index 1 always exists: it picks Binomial after index
            // 0 and Black-Scholes otherwise.
            this.cboxComboCalcMethod.SelectedIndex = 1;
        }

        /// <summary>
        /// Checks only the trading class. A disabled cboxType counts as valid with an empty error.
        /// Otherwise a selection is required; on failure the error text comes from resources and
        /// focus moves to the combo.
        /// </summary>
        public Boolean ValidateInput(out String error)
        {
            error = String.Empty;

            if (!this.cboxType.Enabled)
                return true;

            Boolean valid = this.cboxType.SelectedIndex >= 0;

            if (!valid)
            {
                error = IxroLio.UI.Resources.ctlEditOptionGeneral.OptionTypeInvalid;
                this.cboxType.Focus();
            }

            return valid;
        }

        /// <summary>
        /// Writes the controls back in a fixed order: trading class and symbol, then name,
        /// hand-typed symbol, colour, underlying, class and method, then strike and expiry. The
        /// whole body sits in one try block. An exception is logged and swallowed, so steps already
        /// done stay applied and the caller gets no signal.
        /// </summary>
        public void SaveOptionData()
        {
            if (option == null)
                return;

            try
            {
                if (this.cboxType.Enabled)
                {
                    // Null or empty values on both sides become empty, and both are trimmed before
                    // comparing. For example, a selected "ABC " against a stored "ABC" counts as
                    // unchanged, and no lookup happens.
                    string selectedClass = this.cboxType.SelectedItem?.ToString();
                    string newClass = selectedClass;
                    if (String.IsNullOrEmpty(newClass))
                        newClass = String.Empty;
                    string currentClass = option.TradingClass;
                    if (String.IsNullOrEmpty(currentClass))
                        currentClass = String.Empty;

                    if (newClass.Trim() != currentClass.Trim())
                    {
                        Underlying underlying = option.Underlying;
                        OptionChain optionChain = underlying?.GetOptionChain();
                        // The lookup uses the untrimmed selection, the expiry and strike as
                        // currently edited in the controls (not the option's stored ones), and the
                        // option's stored series. When no element or symbol is found, the symbol
                        // stays as it was and no error is reported.
                        OptionChainElement optionChainElem = optionChain?.Find(selectedClass,
                                                                this.dteExpiryEdit.Value, this.dipStrikeEdit.Value, option.Series);
                        if (optionChainElem != null && optionChainElem.Symbol != null)
                        {
                            // Real-time data is stopped around the symbol swap and restarted only
                            // if it was running before.
                            bool started = option.RealTimeStarted;
                            if (started)
                                option.StopRealTime(true);

                            option.Symbol = optionChainElem.Symbol;
                            // Putting the serialized symbol into tboxUnderlyingSymbol means the
                            // next step stores it as the option's Name. Setting mtbSymbol to the
                            // new symbol string makes the hand-edit check below see no difference
                            // and skip.
                            tboxUnderlyingSymbol.Text = optionChainElem.Symbol.GetSerializeData();
                            mtbSymbol.Text = optionChainElem.Symbol.Symbol;

                            if (started)
                                option.StartRealTime(true);
                        }
                    }
                }

                option.Name = tboxUnderlyingSymbol.Text;

                // Handles a hand-typed symbol only when the option already has a symbol object and
                // the text is non-empty and different. The symbol object is changed in place, and
                // real-time is started afterward whether or not it was running before.
                if (option.Symbol != null && option.Symbol.Symbol != mtbSymbol.Text && !String.IsNullOrEmpty(mtbSymbol.Text))
                {
                    if (option.RealTimeStarted)
                        option.StopRealTime(false);

                    option.Symbol.Symbol = mtbSymbol.Text;
                    option.StartRealTime(false);
                }

                option.LegColor = colorPicker.SelectedColor;

                // Whenever an underlying is selected, the option is removed from its current
                // underlying and added to the selected one, even when both are the same object.
                ComboItem underlyingItem = cboxMethod.SelectedItem as ComboItem;
                if (underlyingItem != null)
                {
                    Underlying newUnderlying = underlyingItem.Value as Underlying;
                    if (newUnderlying != null)
                    {
                        if (option.Underlying != null)
                            option.Underlying.RemoveOption(option, false);
                        newUnderlying.AddOption(ref option);
                    }
                }

                // Index 0 maps to American and anything else to European; with no method selected
                // the default is BlackScholes. ChangeMethod is called only when class or method
                // differs: for example, American with the same method as before makes no call.
                OptionClass optionClass = cboxComboClass.SelectedIndex == 0 ? OptionClass.American : OptionClass.European;
                OptionCalcMethod calcMethod = OptionCalcMethod.BlackScholes;
                ComboItem methodItem = cboxComboCalcMethod.SelectedItem as ComboItem;
                if (methodItem != null)
                    calcMethod = (OptionCalcMethod)methodItem.Value;

                if (optionClass != option.Class || calcMethod != option.Method)
                    option.ChangeMethod(optionClass, calcMethod);

                // Strike and expiry are assigned straight from the editors, with no range check
                // here.
                option.Strike = dipStrikeEdit.Value;
                option.ExpiryDate = dteExpiryEdit.Value;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        #region Codice autogenerato

        /// <summary>
        /// Builds and lays out the controls. Layout and ISupportInitialize are suspended at the
        /// start and resumed at the end, so the properties set in between take effect together.
        /// Text, sizes and positions come from the resource file under the keys passed to
        /// ApplyResources, so a renamed key no longer matches its entry.
        /// </summary>
        private void Init()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionEditorControl));
            this.tblPanel = new beeUI.beeTableLayoutPanel();
            lblName = new Label();
            lblColor = new Label();
            lblUnderlying = new Label();
            lblClass = new Label();
            lblSeries = new Label();
            lblMethod = new Label();
            lblStrike = new Label();
            lblExpiry = new Label();
            tboxUnderlyingSymbol = new TextBoxX();
            cboxMethod = new ComboBoxEx();
            cboxComboClass = new ComboBoxEx();
            cboxComboSeries = new ComboBoxEx();
            cboxComboCalcMethod = new ComboBoxEx();
            colorPicker = new ColorPickerButton();
            dteExpiryEdit = new DateTimeInput();
            dipStrikeEdit = new beeDoubleInput();
            lblTradingClass = new Label();
            cboxType = new ComboBoxEx();
            this.lblDatafeedDescriptionInfo = new System.Windows.Forms.Label();
            mtbSymbol = new TextBoxX();
            pExoticUnderlying = new PanelEx();
            tblPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dteExpiryEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.dipStrikeEdit).BeginInit();
            pExoticUnderlying.SuspendLayout();
            SuspendLayout();
            // 
            // tblPanel
            // 
            tblPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(tblPanel, "tblPanelLiqPrice");
            // Column 0 holds labels and column 1 holds editors, each spanning two columns. Rows
            // run: 1 name, 2 data-feed label and symbol, 3 colour, 4 underlying, 5 series, 6
            // class, 7 method, 8 strike, 9 expiry, 10 trading class.
            tblPanel.Controls.Add(lblName, 0, 1);
            tblPanel.Controls.Add(lblColor, 0, 3);
            tblPanel.Controls.Add(lblUnderlying, 0, 4);
            tblPanel.Controls.Add(lblClass, 0, 6);
            tblPanel.Controls.Add(lblSeries, 0, 5);
            tblPanel.Controls.Add(lblMethod, 0, 7);
            tblPanel.Controls.Add(lblStrike, 0, 8);
            tblPanel.Controls.Add(lblExpiry, 0, 9);
            tblPanel.Controls.Add(this.tboxUnderlyingSymbol, 1, 1);
            tblPanel.Controls.Add(cboxMethod, 1, 4);
            tblPanel.Controls.Add(cboxComboClass, 1, 6);
            tblPanel.Controls.Add(cboxComboSeries, 1, 5);
            tblPanel.Controls.Add(cboxComboCalcMethod, 1, 7);
            tblPanel.Controls.Add(colorPicker, 1, 3);
            tblPanel.Controls.Add(dteExpiryEdit, 1, 9);
            tblPanel.Controls.Add(dipStrikeEdit, 1, 8);
            tblPanel.Controls.Add(lblTradingClass, 0, 10);
            tblPanel.Controls.Add(cboxType, 1, 10);
            tblPanel.Controls.Add(this.lblDatafeedDescriptionInfo, 0, 2);
            tblPanel.Controls.Add(mtbSymbol, 1, 2);
            tblPanel.Name = "tblPanelLiqPrice";
            // 
            // lblName
            // 
            resources.ApplyResources(lblName, "lblName");
            lblName.Name = "lblName";
            // 
            // lblColor
            // 
            resources.ApplyResources(lblColor, "lblColor");
            lblColor.Name = "lblColor";
            // 
            // lblUnderlying
            // 
            resources.ApplyResources(lblUnderlying, "lblUnderlying");
            lblUnderlying.Name = "lblUnderlying";
            // 
            // lblClass
            // 
            resources.ApplyResources(lblClass, "lblClass");
            lblClass.Name = "lblClass";
            // 
            // lblSeries
            // 
            resources.ApplyResources(lblSeries, "lblSeries");
            lblSeries.Name = "lblSeries";
            // 
            // lblMethod
            // 
            resources.ApplyResources(lblMethod, "lblMethod");
            lblMethod.Name = "lblMethod";
            // 
            // lblStrike
            // 
            resources.ApplyResources(lblStrike, "lblStrike");
            lblStrike.Name = "lblStrike";
            // 
            // lblExpiry
            // 
            resources.ApplyResources(lblExpiry, "lblExpiry");
            lblExpiry.Name = "lblExpiry";
            // 
            // tboxUnderlyingSymbol
            // 
            // 
            // 
            // 
            tboxUnderlyingSymbol.Border.Class = "TextBoxBorder";
            tboxUnderlyingSymbol.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tblPanel.SetColumnSpan(tboxUnderlyingSymbol, 2);
            resources.ApplyResources(tboxUnderlyingSymbol, "tbxUnderlyingSymbol2");
            tboxUnderlyingSymbol.Name = "tbxUnderlyingSymbol2";
            tboxUnderlyingSymbol.PreventEnterBeep = true;
            // 
            // cboxMethod
            // 
            tblPanel.SetColumnSpan(cboxMethod, 2);
            cboxMethod.DisplayMember = "Text";
            resources.ApplyResources(cboxMethod, "cboxMethod");
            cboxMethod.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboxMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboxMethod.FormattingEnabled = true;
            cboxMethod.Name = "cboxMethod";
            cboxMethod.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cboxComboClass
            // 
            tblPanel.SetColumnSpan(cboxComboClass, 2);
            cboxComboClass.DisplayMember = "Text";
            resources.ApplyResources(cboxComboClass, "cboxComboClass");
            cboxComboClass.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboxComboClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboxComboClass.FormattingEnabled = true;
            // Two items come from resources. Fill and SaveOptionData treat index 0 as American and
            // index 1 as European, so the resource order must match.
            cboxComboClass.Items.AddRange(new object[] {
            resources.GetString("cboxComboClass.Items"),
            resources.GetString("cboxComboClass.Items1")});
            cboxComboClass.Name = "cboxComboClass";
            cboxComboClass.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // Subscribed before Fill runs, so the class selection made in Fill rebuilds the method
            // list.
            cboxComboClass.SelectedIndexChanged += new System.EventHandler(this.comboType_SelectedIndexChanged);
            // 
            // cboxComboSeries
            // 
            tblPanel.SetColumnSpan(cboxComboSeries, 2);
            cboxComboSeries.DisplayMember = "Text";
            resources.ApplyResources(cboxComboSeries, "cboxComboSeries");
            cboxComboSeries.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboxComboSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboxComboSeries.FormattingEnabled = true;
            // Two items from resources; Fill selects index 0 for Call and index 1 for any other
            // series.
            cboxComboSeries.Items.AddRange(new object[] {
            resources.GetString("cboxComboSeries.Items"),
            resources.GetString("cboxComboSeries.Items1")});
            cboxComboSeries.Name = "cboxComboSeries";
            cboxComboSeries.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cboxComboCalcMethod
            // 
            tblPanel.SetColumnSpan(cboxComboCalcMethod, 2);
            cboxComboCalcMethod.DisplayMember = "CommandTabsEdit";
            resources.ApplyResources(cboxComboCalcMethod, "cboxComboCalcMethod");
            cboxComboCalcMethod.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboxComboCalcMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboxComboCalcMethod.FormattingEnabled = true;
            cboxComboCalcMethod.Name = "cboxComboCalcMethod";
            cboxComboCalcMethod.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPicker
            // 
            colorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(colorPicker, "colorPicker");
            colorPicker.Image = (System.Drawing.Image)resources.GetObject("colorPicker.Image");
            colorPicker.Name = "colorPicker";
            colorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            colorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // dteExpiryEdit
            // 
            // 
            // 
            // 
            dteExpiryEdit.BackgroundStyle.Class = "DateTimeInputBackground";
            dteExpiryEdit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dteExpiryEdit.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            dteExpiryEdit.ButtonDropDown.Visible = true;
            tblPanel.SetColumnSpan(dteExpiryEdit, 2);
            resources.ApplyResources(dteExpiryEdit, "dateTimeExpiryEdit");
            dteExpiryEdit.Format = DevComponents.Editors.eDateTimePickerFormat.Long;
            dteExpiryEdit.IsPopupCalendarOpen = false;
            // 
            // 
            // 
            // 
            // 
            // 
            dteExpiryEdit.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dteExpiryEdit.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            dteExpiryEdit.MonthCalendar.ClearButtonVisible = true;
            // 
            // 
            // 
            dteExpiryEdit.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            dteExpiryEdit.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            dteExpiryEdit.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            dteExpiryEdit.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            dteExpiryEdit.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            dteExpiryEdit.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            dteExpiryEdit.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dteExpiryEdit.MonthCalendar.DisplayMonth = new System.DateTime(2018, 3, 1, 0, 0, 0, 0);
            dteExpiryEdit.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            // 
            // 
            // 
            dteExpiryEdit.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            dteExpiryEdit.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            dteExpiryEdit.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dteExpiryEdit.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dteExpiryEdit.MonthCalendar.TodayButtonVisible = true;
            this.dteExpiryEdit.Name = "dateTimeExpiryEdit";
            this.dteExpiryEdit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // dipStrikeEdit
            // 
            dipStrikeEdit.AllowEmptyState = false;
            dipStrikeEdit.AutoSetDisplayFormat = true;
            dipStrikeEdit.AutoSetIncrement = false;
            // 
            // 
            // 
            dipStrikeEdit.BackgroundStyle.Class = "DateTimeInputBackground";
            dipStrikeEdit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dipStrikeEdit.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            tblPanel.SetColumnSpan(dipStrikeEdit, 2);
            dipStrikeEdit.DisplayFormat = "0.00";
            resources.ApplyResources(dipStrikeEdit, "dipStrikeEdit");
            dipStrikeEdit.Increment = 1D;
            dipStrikeEdit.Name = "dipStrikeEdit";
            dipStrikeEdit.ShowUpDown = true;
            dipStrikeEdit.ValueChangedTrigger = DevComponents.Editors.eTriggerType.ValueChanged;
            // 
            // lblTradingClass
            // 
            resources.ApplyResources(lblTradingClass, "lblTradingClass");
            lblTradingClass.Name = "lblTradingClass";
            // 
            // cboxType
            // 
            tblPanel.SetColumnSpan(cboxType, 2);
            cboxType.DisplayMember = "CommandGroupsGrid";
            resources.ApplyResources(cboxType, "cboxType");
            cboxType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboxType.FormattingEnabled = true;
            cboxType.Name = "cboxType";
            cboxType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblDatafeedDescriptionInfo
            // 
            resources.ApplyResources(this.lblDatafeedDescriptionInfo, "lblDatafeedDescriptionInfo");
            this.lblDatafeedDescriptionInfo.Name = "lblDatafeedDescriptionInfo";
            // 
            // mtbSymbol
            // 
            // 
            // 
            // 
            mtbSymbol.Border.Class = "TextBoxBorder";
            mtbSymbol.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tblPanel.SetColumnSpan(mtbSymbol, 2);
            resources.ApplyResources(mtbSymbol, "mtbSymbol");
            mtbSymbol.Name = "mtbSymbol";
            mtbSymbol.PreventEnterBeep = true;
            // 
            // pExoticUnderlying
            // 
            pExoticUnderlying.CanvasColor = System.Drawing.Color.Empty;
            pExoticUnderlying.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // The table panel sits inside this bordered panel, which is the only child added to
            // the control itself.
            pExoticUnderlying.Controls.Add(tblPanel);
            pExoticUnderlying.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(pExoticUnderlying, "pExoticUnderlying");
            pExoticUnderlying.Name = "pExoticUnderlying";
            pExoticUnderlying.Style.Alignment = System.Drawing.StringAlignment.Center;
            pExoticUnderlying.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            pExoticUnderlying.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            pExoticUnderlying.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            pExoticUnderlying.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            pExoticUnderlying.Style.GradientAngle = 90;
            // 
            // OptionEditorControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(pExoticUnderlying);
            this.DoubleBuffered = true;
            this.Name = "ctlStrategyPropertiesHorizontalSnapshot";
            // Layout and initialization resume here, matching the suspends at the start, with the
            // control itself last.
            tblPanel.ResumeLayout(false);
            tblPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.dteExpiryEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.dipStrikeEdit).EndInit();
            pExoticUnderlying.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Created in Init. Fill, the class-change handler, ValidateInput and SaveOptionData read
        /// or write the editors among them, while the labels only show resource text.
        /// </summary>
        private beeTableLayoutPanel tblPanel;
        private Label lblName;
        private Label lblColor;
        private Label lblUnderlying;
        private Label lblClass;
        private Label lblSeries;
        private Label lblMethod;
        private Label lblStrike;
        private Label lblExpiry;
        private TextBoxX tboxUnderlyingSymbol;
        private ComboBoxEx cboxMethod;
        private ComboBoxEx cboxComboClass;
        private ComboBoxEx cboxComboSeries;
        private ComboBoxEx cboxComboCalcMethod;
        private ColorPickerButton colorPicker;
        private DateTimeInput dteExpiryEdit;
        private beeDoubleInput dipStrikeEdit;
        private Label lblTradingClass;
        private ComboBoxEx cboxType;
        private System.Windows.Forms.Label lblDatafeedDescriptionInfo;
        private TextBoxX mtbSymbol;
        private PanelEx pExoticUnderlying;
        #endregion
    }
}

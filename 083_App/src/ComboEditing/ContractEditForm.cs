/*
 * Shows a dialog that creates one new contract record in a MySQL database through the shared
 * connection in ConnectionHolder. The constructor builds the layout, resets the inputs to
 * defaults, and fills five combo boxes through LoadComboItems; each fill is skipped when the
 * connection is not open. The asset category combo decides whether the expiry and multiplier
 * inputs are enabled. On OK, btnOk_Click requires a non-empty symbol that a count query does not
 * already find, reads the ids selected in the five combos, and inserts the row inside a
 * transaction. It then stores the new id in ContractId and closes with DialogResult.OK. Many of
 * the controls live in a SecurityControls instance rather than in fields of the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using MySql.Data.MySqlClient;
using beeUI;
using FormTexts = SymbolManager2.Resources.Forms.Common;
using SecurityTexts = SymbolManager2.Resources.NewSecurities.Common;

namespace ComboEditing
{
	/// <summary>
	/// A caller reads ContractId after a DialogResult.OK close: it is -1 until a save commits, and
	/// the inserted row's id afterwards.
	/// </summary>
	internal sealed class ContractEditForm : MetroForm
	{
        #region variables
        /// <summary>
        /// The outer panel that hosts the table layout panel holding every input, label and button.
        /// </summary>
        private PanelEx pxMain;
        #region simple form controls
        private System.Windows.Forms.Label lblAssestCategory;
        private System.Windows.Forms.Label lblUndPriceMultiplier;
        private System.Windows.Forms.Label lblOptPriceMultiplier;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.Label lblIBContractId;
        private System.Windows.Forms.Label lblDescription;
        /// <summary>
        /// Both multipliers start at 1, and cmbAssetCategory_SelectedIndexChanged forces them back
        /// to 1 when category id 1 is chosen.
        /// </summary>
        private beeDoubleInput nudUndPriceMultiplier;
        private beeDoubleInput nudOptPriceMultiplier;
        /// <summary>
        /// Receives focus after any failed id check or failed save, whichever combo caused it.
        /// </summary>
        private ComboBoxEx cmbCurrency;
        private ComboBoxEx cmbDayWeek;
        #endregion
        #region simple form controls
        /// <summary>
        /// Wired to btnOk_Click, which closes the form only after the insert has been committed.
        /// </summary>
        private ButtonX btnOk;
        /// <summary>
        /// Its DialogResult is set to Cancel in InitializeComponent, so a click closes the dialog
        /// without a handler and without touching the database.
        /// </summary>
        private ButtonX btnCancel;
        #endregion
        #endregion
        #region properties
        // data
        private SecurityTexts.SecurityControls controls;

        /// <summary>
        /// Stored in controls.Id rather than in a field of the form. The private setter means only
        /// btnOk_Click changes it, with the id of the inserted row.
        /// </summary>
        public int ContractId
		{
			get
			{
				return this.controls.Id;
			}
			private set
			{
				this.controls.Id = value;
			}
		}
        #endregion

        #region form events
        public ContractEditForm()
        {
            // controls must exist before InitializeComponent runs, because InitializeComponent
            // assigns many of the created controls into its members.
            this.controls = new SecurityTexts.SecurityControls();
            this.controls.Id = -1;
            this.InitializeComponent();
            // The icon path is the application base directory plus two segments returned by
            // helpers; if no file exists there, the form keeps its default icon.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SymbolManager2.Properties.Resources.DecodeText(2042843744, null, 8), ComboItemLookup.DecodeText(2, 1083013948, 4));
            if (File.Exists(iconPath))
            {
                this.Icon = new Icon(iconPath);
            }
            this.controls.SymbolTextBox.Text = string.Empty;
            this.controls.DescriptionTextBox.Text = string.Empty;
            // Runs after InitializeComponent, so the AssetCategoryComboBox SelectedIndexChanged
            // handler is already attached when this fill sets a selection.
            this.FillAssetCategories();
            // The date defaults to today, but the checkbox is cleared, so a save sends a NULL
            // expiry unless the user ticks it.
            this.controls.ExpiryInput.Value = DateTime.Now.Date;
            this.controls.ExpiryInput.LockUpdateChecked = false;
            this.nudUndPriceMultiplier.Value = 1d;
            this.nudOptPriceMultiplier.Value = 1d;
            // If the connection is closed, these fills leave their combos empty. TryReadSelectedId
            // then leaves the ids at -1, and btnOk_Click rejects the save.
            this.FillCurrencies();
            this.FillExchanges();
            this.FillDaysOfWeek();
            this.FillContractIds();
        }

        /// <summary>
        /// Disposes the container held in controls.Components only on an explicit dispose, then
        /// lets the base form release its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.controls.Components != null)
            {
                this.controls.Components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region functions
        /// <summary>
        /// Returns true only when a connection object exists and its State is Open; every database
        /// step in this form checks it first.
        /// </summary>
        private static bool IsConnectionOpen()
        {
            return ConnectionHolder.Connection != null && ConnectionHolder.Connection.State == ConnectionState.Open;
        }

        /// <summary>
        /// The only fill that passes selectDefaultItem true, so the row with id 1 becomes selected.
        /// That selection fires cmbAssetCategory_SelectedIndexChanged and disables the expiry and
        /// multiplier inputs. The ShowAllRecords result chooses the unfiltered query or the query
        /// filtered by the parameter named by the fourth argument, whose value comes from
        /// ComputeKey.
        /// </summary>
        private void FillAssetCategories()
        {
            if (!IsConnectionOpen())
            {
                return;
            }
            this.LoadComboItems(this.controls.AssetCategoryComboBox, true,
                SymbolManager2.Resources.Forms.FormWizardCommissioni.ShowAllRecords(180, 149),
                SymbolManager2.Properties.Resources.DecodeText(2042840780, null, 2),
                BrokerCostForm.DecodeString(7, 10L, 1351612940),
                ParameterNames.Decode(7, 376851574, null),
                BrokerEditForm.ComputeKey(35, 96));
        }

        /// <summary>
        /// Currency ids feed the currency parameter of the insert; the row with the lowest id is
        /// preselected.
        /// </summary>
        private void FillCurrencies()
        {
            if (!IsConnectionOpen())
            {
                return;
            }
            this.LoadComboItems(this.cmbCurrency, false,
                SymbolManager2.Resources.Forms.FormWizardCommissioni.ShowAllRecords(812, 781),
                SymbolManager2.Properties.Resources.DecodeText(2042841070, null, 2),
                BrokerCostForm.DecodeString(5, 0L, 1351613302),
                ParameterNames.Decode(8, 376851577, null),
                BrokerEditForm.ComputeKey(56, 123));
        }

        /// <summary>
        /// Fills the exchange combo the same way, preselecting the lowest id; it shares its
        /// parameter-name arguments with the currency fill.
        /// </summary>
        private void FillExchanges()
        {
            if (!IsConnectionOpen())
            {
                return;
            }
            this.LoadComboItems(this.controls.ExchangeComboBox, false,
                SymbolManager2.Resources.Forms.FormWizardCommissioni.ShowAllRecords(393, 424),
                SymbolManager2.Properties.Resources.DecodeText(2042840722, null, 3),
                BrokerCostForm.DecodeString(3, 6L, 1351613016),
                ParameterNames.Decode(8, 376851577, null),
                BrokerEditForm.ComputeKey(716, 655));
        }

        /// <summary>
        /// Fills the day-of-week combo, whose selected id goes to the insert as the day-week
        /// parameter.
        /// </summary>
        private void FillDaysOfWeek()
        {
            if (!IsConnectionOpen())
            {
                return;
            }
            this.LoadComboItems(this.cmbDayWeek, false,
                SymbolManager2.Resources.Forms.FormWizardCommissioni.ShowAllRecords(797, 828),
                SymbolManager2.Properties.Resources.DecodeText(2042840910, null, 1),
                BrokerCostForm.DecodeString(4, 4L, 1351613418),
                ParameterNames.Decode(1, 376851568, null),
                BrokerEditForm.ComputeKey(156, 223));
        }

        /// <summary>
        /// Fills the contract-id combo, whose selected id must be at least 1 for btnOk_Click to
        /// save.
        /// </summary>
        private void FillContractIds()
        {
            if (!IsConnectionOpen())
            {
                return;
            }
            this.LoadComboItems(this.controls.ContractIdComboBox, false,
                SymbolManager2.Resources.Forms.FormWizardCommissioni.ShowAllRecords(659, 690),
                SymbolManager2.Properties.Resources.DecodeText(2042840885, null, 5),
                BrokerCostForm.DecodeString(7, 3L, 1351613241),
                ParameterNames.Decode(2, 376851571, null),
                BrokerEditForm.ComputeKey(970, 905));
        }

        // selectDefaultItem picks the row with id 1, otherwise the row with the lowest id is picked
        private void LoadComboItems(ComboBoxEx comboBox, bool selectDefaultItem, bool showAll, string allItemsQuery, string userItemsQuery, string parameterName, object parameterValue)
        {
            // Each call replaces all items. If the query fails, the catch only logs: the user sees
            // no message, and the combo keeps whatever rows were added before the failure.
            try
            {
                comboBox.BeginUpdate();
                comboBox.Items.Clear();
                string query;
                MySqlParameter parameter = null;
                if (showAll)
                {
                    query = allItemsQuery;
                }
                else
                {
                    query = userItemsQuery;
                    // Only the filtered branch binds an Int32 parameter; the showAll branch runs
                    // its query with no parameters.
                    parameter = new MySqlParameter(parameterName, MySqlDbType.Int32);
                    parameter.Value = parameterValue;
                }
                // lowestId starts at int.MaxValue, so the first row always wins in lowest-id mode.
                // For ids 5, 3, 7 the selected index ends as 1. When selectDefaultItem is true and
                // no row has id 1, selectedIndex stays -1 and nothing is selected.
                int lowestId = int.MaxValue;
                int selectedIndex = -1;
                int maxWidth = 0;
                MySqlCommand cmt = new MySqlCommand(query, ConnectionHolder.Connection);
                try
                {
                    if (parameter != null)
                    {
                        cmt.Parameters.Add(parameter);
                    }
                    MySqlDataReader ldr = cmt.ExecuteReader();
                    try
                    {
                        int index = 0;
                        while (ldr.Read())
                        {
                            // Column 0 must read as an int id and column 1 as the display text.
                            // GetInt32 or GetString throwing ends the loop and goes to the logging
                            // catch.
                            int id = ldr.GetInt32(0);
                            // In default-item mode every row with id 1 overwrites the previous
                            // match, so the last such row is selected.
                            if (selectDefaultItem ? id == 1 : id < lowestId)
                            {
                                lowestId = id;
                                selectedIndex = index;
                            }
                            beeUI.ComboItem item = new beeUI.ComboItem(ldr.GetString(1), id);
                            comboBox.Items.Add(item);
                            index++;
                            // Each item is measured in the form's font, and the widest text is
                            // kept for the drop-down sizing below.
                            Size size = TextRenderer.MeasureText(item.Text, this.Font);
                            maxWidth = Math.Max(maxWidth, size.Width);
                        }
                        ldr.Close();
                    }
                    finally
                    {
                        if (ldr != null)
                        {
                            ldr.Dispose();
                        }
                    }
                }
                finally
                {
                    if (cmt != null)
                    {
                        cmt.Dispose();
                    }
                }
                // The drop-down is never narrower than the combo. For a combo 150 px wide, a
                // widest text of 200 px and a 17 px scroll bar, the drop-down becomes 200 + 17 + 8
                // = 225.
                comboBox.DropDownWidth = comboBox.Width;
                if (maxWidth > comboBox.Width)
                {
                    comboBox.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;
                }
                if (selectedIndex >= 0)
                {
                    comboBox.SelectedIndex = selectedIndex;
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                // EndUpdate sits in the outer finally so the combo redraws even when the query
                // throws.
                comboBox.EndUpdate();
            }
        }

        /// <summary>
        /// Category id 1 disables expiry, both multipliers and their labels, resets both
        /// multipliers to 1 and unticks expiry. Any other id re-enables them and keeps whatever
        /// values the user entered.
        /// </summary>
        private void cmbAssetCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            beeUI.ComboItem comboItem = this.controls.AssetCategoryComboBox.SelectedItem as beeUI.ComboItem;
            if (comboItem == null)
            {
                return;
            }
            // Throws if the item's Value is not a boxed int; every item added by LoadComboItems
            // holds an int id.
            bool enabled = !((int)comboItem.Value == 1);
            this.controls.ExpiryInput.Enabled = enabled;
            this.nudUndPriceMultiplier.Enabled = enabled;
            this.nudOptPriceMultiplier.Enabled = enabled;
            this.controls.ExpiryLabel.Enabled = enabled;
            this.lblUndPriceMultiplier.Enabled = enabled;
            this.lblOptPriceMultiplier.Enabled = enabled;
            if (enabled)
            {
                return;
            }
            this.nudUndPriceMultiplier.Value = 1d;
            this.nudOptPriceMultiplier.Value = 1d;
            this.controls.ExpiryInput.LockUpdateChecked = false;
        }

        /// <summary>
        /// Returns true and leaves id unchanged when nothing is selected, so the caller's -1
        /// reaches the later below-1 check. A failed cast shows an error, focuses the combo and
        /// returns false, so the caller stops.
        /// </summary>
        private static bool TryReadSelectedId(ComboBoxEx comboBox, ref int id)
        {
            beeUI.ComboItem item = comboBox.SelectedItem as beeUI.ComboItem;
            if (item == null)
            {
                return true;
            }
            try
            {
                id = (int)item.Value;
                return true;
            }
            catch
            {
                beeDialogs.ShowTaskError(SecurityTexts.ErrorCaption, SecurityTexts.InvalidSelection, true, null);
                comboBox.Focus();
                return false;
            }
        }

        /// <summary>
        /// Steps run in a set order: connection check, non-empty symbol, duplicate count, id reads,
        /// then the insert and commit. Each failure shows a message and leaves the form open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!IsConnectionOpen())
            {
                return;
            }
            // Only null or empty text is rejected; a symbol made of spaces passes this check.
            if (string.IsNullOrEmpty(this.controls.SymbolTextBox.Text))
            {
                beeDialogs.ShowTaskError(SecurityTexts.ErrorCaption, SecurityTexts.SymbolRequired, true, null);
                this.controls.SymbolTextBox.Focus();
                return;
            }
            // The count query is a base text plus one of two suffixes chosen by ShowAllRecords.
            // The symbol and owner parameters are bound in both cases.
            string commandText = ParameterNames.Decode(4, 376855976, null);
            if (SymbolManager2.Resources.Forms.FormWizardCommissioni.ShowAllRecords(641, 672))
            {
                commandText = commandText + SymbolManager2.Resources.Forms.FormLegend.DecodeText(1, 11L, null, 539267577);
            }
            else
            {
                commandText = commandText + BrokerCostForm.DecodeString(7, 8L, 1351613628);
            }
            long existing = 0L;
            MySqlCommand countCommand = new MySqlCommand(commandText, ConnectionHolder.Connection);
            try
            {
                MySqlParameter symbolParameter = new MySqlParameter(BrokerCostForm.DecodeString(0, 11L, 1351606878), MySqlDbType.String);
                symbolParameter.Value = this.controls.SymbolTextBox.Text;
                countCommand.Parameters.Add(symbolParameter);
                MySqlParameter ownerParameter = new MySqlParameter(ParameterNames.Decode(1, 376851568, null), MySqlDbType.Int32);
                ownerParameter.Value = BrokerEditForm.ComputeKey(357, 294);
                countCommand.Parameters.Add(ownerParameter);
                // The cast requires the scalar to be a boxed 64-bit integer; any positive count
                // blocks the save.
                existing = (long)countCommand.ExecuteScalar();
            }
            finally
            {
                if (countCommand != null)
                {
                    countCommand.Dispose();
                }
            }
            if (existing > 0L)
            {
                beeDialogs.ShowTaskError(SecurityTexts.ErrorCaption, SecurityTexts.SymbolExists, true, null);
                this.controls.SymbolTextBox.Focus();
                return;
            }

            bool saved = false;
            // The transaction is opened before the id checks. The early returns below leave
            // through finally, which disposes it without a Commit.
            SymbolManagerConnector.POTransaction transaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection);
            try
            {
                commandText = SymbolManager2.Resources.Forms.FrmDataLogin.DecodeText(1857197963, 4, typeof(CommissionEntryForm), 6);
                object expiry = null;
                // Expiry stays null, stored as NULL, unless the input is enabled and its checkbox
                // is ticked. .Date drops the time part.
                if (this.controls.ExpiryInput.Enabled && this.controls.ExpiryInput.LockUpdateChecked)
                {
                    expiry = this.controls.ExpiryInput.Value.Date;
                }
                // The -1 defaults survive when a combo has no selection and are then caught by the
                // below-1 check.
                int currencyId = -1;
                int categoryId = -1;
                int exchangeId = -1;
                int dayWeekId = -1;
                int contractIdValue = -1;
                if (!TryReadSelectedId(this.cmbCurrency, ref currencyId))
                {
                    return;
                }
                if (!TryReadSelectedId(this.controls.AssetCategoryComboBox, ref categoryId))
                {
                    return;
                }
                if (!TryReadSelectedId(this.controls.ExchangeComboBox, ref exchangeId))
                {
                    return;
                }
                if (!TryReadSelectedId(this.cmbDayWeek, ref dayWeekId))
                {
                    return;
                }
                if (!TryReadSelectedId(this.controls.ContractIdComboBox, ref contractIdValue))
                {
                    return;
                }
                // Any id below 1, whether from no selection or a non-positive id, rejects the
                // save. Focus goes to currency whichever combo failed.
                if (currencyId < 1 || categoryId < 1 || exchangeId < 1 || dayWeekId < 1 || contractIdValue < 1)
                {
                    beeDialogs.ShowTaskError(SecurityTexts.ErrorCaption, SecurityTexts.InvalidSelection, true, null);
                    this.cmbCurrency.Focus();
                    return;
                }
                // The insert binds eleven parameters: owner key, symbol, description, expiry, two
                // doubles and five combo ids.
                MySqlCommand cmt = new MySqlCommand(commandText, ConnectionHolder.Connection);
                try
                {
                    MySqlParameter ownerParameter = new MySqlParameter(ParameterNames.Decode(0, 376851569, null), MySqlDbType.Int32);
                    ownerParameter.Value = BrokerEditForm.ComputeKey(197, 134);
                    cmt.Parameters.Add(ownerParameter);

                    MySqlParameter symbolParameter = new MySqlParameter(BrokerCostForm.DecodeString(2, 15L, 1351606876), MySqlDbType.String);
                    symbolParameter.Value = this.controls.SymbolTextBox.Text;
                    cmt.Parameters.Add(symbolParameter);

                    MySqlParameter descriptionParameter = new MySqlParameter(ParameterNames.Decode(8, 376856148, null), MySqlDbType.String);
                    descriptionParameter.Value = this.controls.DescriptionTextBox.Text;
                    cmt.Parameters.Add(descriptionParameter);

                    MySqlParameter expiryParameter = new MySqlParameter(ParameterNames.Decode(0, 376852216, null), MySqlDbType.Date);
                    expiryParameter.Value = expiry;
                    cmt.Parameters.Add(expiryParameter);

                    MySqlParameter undMultiplierParameter = new MySqlParameter(ColumnMappingWizard.DecodeString(3, null, 1188772906), MySqlDbType.Double);
                    undMultiplierParameter.Value = this.nudUndPriceMultiplier.Value;
                    cmt.Parameters.Add(undMultiplierParameter);

                    MySqlParameter optMultiplierParameter = new MySqlParameter(ColumnMappingWizard.DecodeString(4, null, 1188772926), MySqlDbType.Double);
                    optMultiplierParameter.Value = this.nudOptPriceMultiplier.Value;
                    cmt.Parameters.Add(optMultiplierParameter);

                    MySqlParameter currencyParameter = new MySqlParameter(ColumnMappingWizard.DecodeString(0, null, 1188772878), MySqlDbType.Int32);
                    currencyParameter.Value = currencyId;
                    cmt.Parameters.Add(currencyParameter);

                    MySqlParameter categoryParameter = new MySqlParameter(BrokerCostForm.DecodeString(0, 12L, 1351607135), MySqlDbType.Int32);
                    categoryParameter.Value = categoryId;
                    cmt.Parameters.Add(categoryParameter);

                    MySqlParameter exchangeParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormLegend.DecodeText(5, 13L, null, 539270663), MySqlDbType.Int32);
                    exchangeParameter.Value = exchangeId;
                    cmt.Parameters.Add(exchangeParameter);

                    MySqlParameter dayWeekParameter = new MySqlParameter(ColumnMappingWizard.DecodeString(1, null, 1188772864), MySqlDbType.Int32);
                    dayWeekParameter.Value = dayWeekId;
                    cmt.Parameters.Add(dayWeekParameter);

                    MySqlParameter contractParameter = new MySqlParameter(ColumnMappingWizard.DecodeString(0, null, 1188772882), MySqlDbType.Int32);
                    contractParameter.Value = contractIdValue;
                    cmt.Parameters.Add(contractParameter);

                    cmt.ExecuteNonQuery();
                    // LastInsertedId is the auto-increment id of this insert, narrowed from long
                    // to int.
                    this.ContractId = (int)cmt.LastInsertedId;
                }
                finally
                {
                    if (cmt != null)
                    {
                        cmt.Dispose();
                    }
                }
                // saved becomes true only after Commit returns without throwing.
                transaction.Commit();
                saved = true;
            }
            catch (Exception ex)
            {
                // On any exception the insert is rolled back and logged. The user sees the save
                // error with the extended exception message, and the form stays open for another
                // try.
                transaction.Rollback();
                zalneBex.Logger.SymbolManager.Error(ex);
                beeDialogs.ShowTaskError(FormTexts.ErrorTitle, string.Format(SecurityTexts.SaveErrorFormat, calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
                this.cmbCurrency.Focus();
                return;
            }
            finally
            {
                if (transaction != null)
                {
                    transaction.Dispose();
                }
            }
            if (!saved)
            {
                return;
            }
            // DialogResult OK tells the ShowDialog caller that ContractId now holds the new row's
            // id.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Builds every control, including those stored in controls. Labels go in column 1 and
        /// inputs in column 2, each input spanning two columns, from the title in row 1 to the
        /// buttons in row 13. Texts and sizes come from the form's resources under each control's
        /// designer name. Only two handlers are attached: asset category SelectedIndexChanged and
        /// OK Click.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ContractEditForm));
            this.pxMain = new PanelEx();
            this.controls.LayoutPanel = new beeTableLayoutPanel();
            this.controls.SymbolLabel = new System.Windows.Forms.Label();
            this.lblAssestCategory = new System.Windows.Forms.Label();
            this.controls.ExpiryLabel = new System.Windows.Forms.Label();
            this.lblUndPriceMultiplier = new System.Windows.Forms.Label();
            this.lblOptPriceMultiplier = new System.Windows.Forms.Label();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.controls.ExchangeLabel = new System.Windows.Forms.Label();
            this.controls.DayWeekLabel = new System.Windows.Forms.Label();
            this.lblIBContractId = new System.Windows.Forms.Label();
            this.controls.SymbolTextBox = new TextBoxX();
            this.controls.AssetCategoryComboBox = new ComboBoxEx();
            this.controls.ExpiryInput = new DateTimeInput();
            this.nudUndPriceMultiplier = new beeDoubleInput();
            this.nudOptPriceMultiplier = new beeDoubleInput();
            this.cmbCurrency = new ComboBoxEx();
            this.controls.ExchangeComboBox = new ComboBoxEx();
            this.cmbDayWeek = new ComboBoxEx();
            this.controls.ContractIdComboBox = new ComboBoxEx();
            this.btnOk = new ButtonX();
            this.btnCancel = new ButtonX();
            this.controls.TitleLabel = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.controls.DescriptionTextBox = new TextBoxX();
            this.pxMain.SuspendLayout();
            this.controls.LayoutPanel.SuspendLayout();
            ((ISupportInitialize)(this.controls.ExpiryInput)).BeginInit();
            ((ISupportInitialize)(this.nudUndPriceMultiplier)).BeginInit();
            ((ISupportInitialize)(this.nudOptPriceMultiplier)).BeginInit();
            this.SuspendLayout();
            // 
            // pxMain
            // 
            this.pxMain.CanvasColor = Color.Empty;
            this.pxMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pxMain.Controls.Add(this.controls.LayoutPanel);
            this.pxMain.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.pxMain, "pxMain");
            this.pxMain.Name = "pxMain";
            this.pxMain.Style.Alignment = StringAlignment.Center;
            this.pxMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pxMain.Style.Border = eBorderType.SingleLine;
            this.pxMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pxMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pxMain.Style.GradientAngle = 90;
            // 
            // tblmMain
            // 
            resources.ApplyResources(this.controls.LayoutPanel, "tblmMain");
            this.controls.LayoutPanel.Controls.Add(this.controls.SymbolLabel, 1, 2);
            this.controls.LayoutPanel.Controls.Add(this.lblAssestCategory, 1, 4);
            this.controls.LayoutPanel.Controls.Add(this.controls.ExpiryLabel, 1, 5);
            this.controls.LayoutPanel.Controls.Add(this.lblUndPriceMultiplier, 1, 6);
            this.controls.LayoutPanel.Controls.Add(this.lblOptPriceMultiplier, 1, 7);
            this.controls.LayoutPanel.Controls.Add(this.lblCurrency, 1, 8);
            this.controls.LayoutPanel.Controls.Add(this.controls.ExchangeLabel, 1, 9);
            this.controls.LayoutPanel.Controls.Add(this.controls.DayWeekLabel, 1, 10);
            this.controls.LayoutPanel.Controls.Add(this.lblIBContractId, 1, 11);
            this.controls.LayoutPanel.Controls.Add(this.controls.SymbolTextBox, 2, 2);
            this.controls.LayoutPanel.Controls.Add(this.controls.AssetCategoryComboBox, 2, 4);
            this.controls.LayoutPanel.Controls.Add(this.controls.ExpiryInput, 2, 5);
            this.controls.LayoutPanel.Controls.Add(this.nudUndPriceMultiplier, 2, 6);
            this.controls.LayoutPanel.Controls.Add(this.nudOptPriceMultiplier, 2, 7);
            this.controls.LayoutPanel.Controls.Add(this.cmbCurrency, 2, 8);
            this.controls.LayoutPanel.Controls.Add(this.controls.ExchangeComboBox, 2, 9);
            this.controls.LayoutPanel.Controls.Add(this.cmbDayWeek, 2, 10);
            this.controls.LayoutPanel.Controls.Add(this.controls.ContractIdComboBox, 2, 11);
            this.controls.LayoutPanel.Controls.Add(this.btnOk, 2, 13);
            this.controls.LayoutPanel.Controls.Add(this.btnCancel, 3, 13);
            this.controls.LayoutPanel.Controls.Add(this.controls.TitleLabel, 1, 1);
            this.controls.LayoutPanel.Controls.Add(this.lblDescription, 1, 3);
            this.controls.LayoutPanel.Controls.Add(this.controls.DescriptionTextBox, 2, 3);
            this.controls.LayoutPanel.Name = "tblmMain";
            // 
            // lblSymbol
            // 
            resources.ApplyResources(this.controls.SymbolLabel, "lblSymbol");
            this.controls.SymbolLabel.Name = "lblSymbol";
            // 
            // lblAssestCategory
            // 
            resources.ApplyResources(this.lblAssestCategory, "lblAssestCategory");
            this.lblAssestCategory.Name = "lblAssestCategory";
            // 
            // lblExpiry
            // 
            resources.ApplyResources(this.controls.ExpiryLabel, "lblExpiry");
            this.controls.ExpiryLabel.Name = "lblExpiry";
            // 
            // lblUndPriceMultiplier
            // 
            resources.ApplyResources(this.lblUndPriceMultiplier, "lblUndPriceMultiplier");
            this.lblUndPriceMultiplier.Name = "lblUndPriceMultiplier";
            // 
            // lblOptPriceMultiplier
            // 
            resources.ApplyResources(this.lblOptPriceMultiplier, "lblOptPriceMultiplier");
            this.lblOptPriceMultiplier.Name = "lblOptPriceMultiplier";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.Name = "lblCurrency";
            // 
            // lblExchange
            // 
            resources.ApplyResources(this.controls.ExchangeLabel, "lblExchange");
            this.controls.ExchangeLabel.Name = "lblExchange";
            // 
            // lblDayWeek
            // 
            resources.ApplyResources(this.controls.DayWeekLabel, "lblDayWeek");
            this.controls.DayWeekLabel.Name = "lblDayWeek";
            // 
            // lblIBContractId
            // 
            resources.ApplyResources(this.lblIBContractId, "lblIBContractId");
            this.lblIBContractId.Name = "lblIBContractId";
            // 
            // txtSymbol
            // 
            this.controls.SymbolTextBox.Border.Class = ParameterNames.Decode(5, 376851702, null);
            this.controls.SymbolTextBox.Border.CornerType = eCornerType.Square;
            this.controls.LayoutPanel.SetColumnSpan(this.controls.SymbolTextBox, 2);
            resources.ApplyResources(this.controls.SymbolTextBox, "txtSymbol");
            this.controls.SymbolTextBox.Name = "txtSymbol";
            this.controls.SymbolTextBox.PreventEnterBeep = true;
            // 
            // cmbAssetCategory
            // 
            this.controls.LayoutPanel.SetColumnSpan(this.controls.AssetCategoryComboBox, 2);
            this.controls.AssetCategoryComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.controls.AssetCategoryComboBox, "cmbAssetCategory");
            this.controls.AssetCategoryComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.controls.AssetCategoryComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.controls.AssetCategoryComboBox.ForeColor = Color.Black;
            this.controls.AssetCategoryComboBox.FormattingEnabled = true;
            this.controls.AssetCategoryComboBox.Name = "cmbAssetCategory";
            this.controls.AssetCategoryComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            this.controls.AssetCategoryComboBox.SelectedIndexChanged += new EventHandler(this.cmbAssetCategory_SelectedIndexChanged);
            // 
            // dtExpiry
            // 
            this.controls.ExpiryInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.controls.ExpiryInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.controls.ExpiryInput.ButtonDropDown.Shortcut = eShortcut.AltDown;
            this.controls.ExpiryInput.ButtonDropDown.Visible = true;
            this.controls.LayoutPanel.SetColumnSpan(this.controls.ExpiryInput, 2);
            resources.ApplyResources(this.controls.ExpiryInput, "dtExpiry");
            this.controls.ExpiryInput.Format = eDateTimePickerFormat.Short;
            this.controls.ExpiryInput.IsPopupCalendarOpen = false;
            this.controls.ExpiryInput.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
            this.controls.ExpiryInput.MonthCalendar.CalendarDimensions = new Size(1, 1);
            this.controls.ExpiryInput.MonthCalendar.ClearButtonVisible = true;
            this.controls.ExpiryInput.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
            this.controls.ExpiryInput.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.controls.ExpiryInput.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
            this.controls.ExpiryInput.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
            this.controls.ExpiryInput.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
            this.controls.ExpiryInput.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.controls.ExpiryInput.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
            this.controls.ExpiryInput.MonthCalendar.DisplayMonth = new DateTime(2018, 7, 1, 0, 0, 0, 0);
            this.controls.ExpiryInput.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
            this.controls.ExpiryInput.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.controls.ExpiryInput.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.controls.ExpiryInput.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.controls.ExpiryInput.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
            this.controls.ExpiryInput.MonthCalendar.TodayButtonVisible = true;
            this.controls.ExpiryInput.Name = "dtExpiry";
            this.controls.ExpiryInput.ShowCheckBox = true;
            this.controls.ExpiryInput.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // nudUndPriceMultiplier
            // 
            this.nudUndPriceMultiplier.AutoDisplayFormat = true;
            this.nudUndPriceMultiplier.AllowEmptyState = false;
            this.nudUndPriceMultiplier.BackgroundStyle.Class = "DateTimeInputBackground";
            this.nudUndPriceMultiplier.BackgroundStyle.CornerType = eCornerType.Square;
            this.nudUndPriceMultiplier.ButtonFreeText.Shortcut = eShortcut.F2;
            this.controls.LayoutPanel.SetColumnSpan(this.nudUndPriceMultiplier, 2);
            this.nudUndPriceMultiplier.DisplayFormat = ParameterNames.Decode(6, 376851720, null);
            resources.ApplyResources(this.nudUndPriceMultiplier, "nudUndPriceMultiplier");
            this.nudUndPriceMultiplier.Increment = 1D;
            this.nudUndPriceMultiplier.Name = "nudUndPriceMultiplier";
            this.nudUndPriceMultiplier.ShowUpDown = true;
            this.nudUndPriceMultiplier.ValueChangedTrigger = eTriggerType.EnterKey;
            // 
            // nudOptPriceMultiplier
            // 
            this.nudOptPriceMultiplier.AutoDisplayFormat = true;
            this.nudOptPriceMultiplier.AllowEmptyState = false;
            this.nudOptPriceMultiplier.BackgroundStyle.Class = "DateTimeInputBackground";
            this.nudOptPriceMultiplier.BackgroundStyle.CornerType = eCornerType.Square;
            this.nudOptPriceMultiplier.ButtonFreeText.Shortcut = eShortcut.F2;
            this.controls.LayoutPanel.SetColumnSpan(this.nudOptPriceMultiplier, 2);
            this.nudOptPriceMultiplier.DisplayFormat = ParameterNames.Decode(3, 376851725, null);
            resources.ApplyResources(this.nudOptPriceMultiplier, "nudOptPriceMultiplier");
            this.nudOptPriceMultiplier.Increment = 1D;
            this.nudOptPriceMultiplier.Name = "nudOptPriceMultiplier";
            this.nudOptPriceMultiplier.ShowUpDown = true;
            this.nudOptPriceMultiplier.ValueChangedTrigger = eTriggerType.EnterKey;
            // 
            // cmbCurrency
            // 
            this.controls.LayoutPanel.SetColumnSpan(this.cmbCurrency, 2);
            this.cmbCurrency.DisplayMember = "Text";
            resources.ApplyResources(this.cmbCurrency, "cmbCurrency");
            this.cmbCurrency.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbCurrency.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCurrency.ForeColor = Color.Black;
            this.cmbCurrency.FormattingEnabled = true;
            this.cmbCurrency.Name = "cmbCurrency";
            this.cmbCurrency.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbExchange
            // 
            this.controls.LayoutPanel.SetColumnSpan(this.controls.ExchangeComboBox, 2);
            this.controls.ExchangeComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.controls.ExchangeComboBox, "cmbExchange");
            this.controls.ExchangeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.controls.ExchangeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.controls.ExchangeComboBox.ForeColor = Color.Black;
            this.controls.ExchangeComboBox.FormattingEnabled = true;
            this.controls.ExchangeComboBox.Name = "cmbExchange";
            this.controls.ExchangeComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbDayWeek
            // 
            this.controls.LayoutPanel.SetColumnSpan(this.cmbDayWeek, 2);
            this.cmbDayWeek.DisplayMember = "Text";
            resources.ApplyResources(this.cmbDayWeek, "cmbDayWeek");
            this.cmbDayWeek.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbDayWeek.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDayWeek.ForeColor = Color.Black;
            this.cmbDayWeek.FormattingEnabled = true;
            this.cmbDayWeek.Name = "cmbDayWeek";
            this.cmbDayWeek.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbIBContractId
            // 
            this.controls.LayoutPanel.SetColumnSpan(this.controls.ContractIdComboBox, 2);
            this.controls.ContractIdComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.controls.ContractIdComboBox, "cmbIBContractId");
            this.controls.ContractIdComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.controls.ContractIdComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.controls.ContractIdComboBox.ForeColor = Color.Black;
            this.controls.ContractIdComboBox.FormattingEnabled = true;
            this.controls.ContractIdComboBox.Name = "cmbIBContractId";
            this.controls.ContractIdComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblContractTitle
            // 
            resources.ApplyResources(this.controls.TitleLabel, "lblContractTitle");
            this.controls.LayoutPanel.SetColumnSpan(this.controls.TitleLabel, 3);
            this.controls.TitleLabel.Name = "lblContractTitle";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // txtDescription
            // 
            this.controls.DescriptionTextBox.Border.Class = ParameterNames.Decode(6, 376851701, null);
            this.controls.DescriptionTextBox.Border.CornerType = eCornerType.Square;
            this.controls.LayoutPanel.SetColumnSpan(this.controls.DescriptionTextBox, 2);
            resources.ApplyResources(this.controls.DescriptionTextBox, "txtDescription");
            this.controls.DescriptionTextBox.Name = "txtDescription";
            this.controls.DescriptionTextBox.PreventEnterBeep = true;
            // 
            // ContractEditForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pxMain);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNewIndex";
            this.pxMain.ResumeLayout(false);
            this.controls.LayoutPanel.ResumeLayout(false);
            this.controls.LayoutPanel.PerformLayout();
            ((ISupportInitialize)(this.controls.ExpiryInput)).EndInit();
            ((ISupportInitialize)(this.nudUndPriceMultiplier)).EndInit();
            ((ISupportInitialize)(this.nudOptPriceMultiplier)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Groups a SuperGrid cell with a separator and three menu items, so they can be passed and
        /// kept together as one unit.
        /// </summary>
        internal sealed class ContextMenuHolder
        {
            internal DevComponents.DotNetBar.SuperGrid.GridCell Cell;
            internal ToolStripSeparator Separator;
            internal ToolStripMenuItem FirstItem;
            internal ToolStripMenuItem SecondItem;
            internal ToolStripMenuItem ThirdItem;
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime reorder these fields in memory, so this struct cannot
        /// be marshalled to unmanaged code. It groups a grid, a column, a toolbar and two buttons.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct ToolbarSet
        {
            internal beeSuperGrid Grid;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn Column;
            internal MetroToolbar Toolbar;
            internal DevComponents.DotNetBar.ButtonItem FirstButton;
            internal DevComponents.DotNetBar.ButtonItem SecondButton;
        }
    }
}

/*
 * Shows an editor for one broker cost record and fills it from the database. The constructor loads
 * the icon from resources and puts the current culture's currency symbol on the labels. It also
 * hooks key and check-box handlers and colours the wizard to suit the theme canvas.
 * LoadCostsForCategory reads one row by id into a BrokerCosts object and hands it to
 * LoadCostValues, which sets the inputs. HasCostRecords looks up the trimmed description text.
 * Both queries use the shared ConnectionHolder.Connection and do nothing when it is not open.
 */
using System;

using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using calneVo;
using beeNetwork;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Metro.Style;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using MySql.Data.MySqlClient;
using SymbolManager2.Properties;
using SymbolManager2.Resources;
using SymbolManager2.Resources.Forms;
using SymbolManager2.Forms;
using SymbolManager2.Resources.Presentation;

namespace ComboEditing
{
    internal sealed partial class BrokerCostForm : MetroForm
    {
        #region Declarations

        /// <summary>
        /// Holds the ID of the cost record last passed to LoadCostValues; it is -1 until a load,
        /// and again after a load that read no row.
        /// </summary>
        private int recordCount = -1;

        private IContainer components;

        private WizardPage commissionPage;

        private Label infoLabel;

        private Label captionLabel;

        private Label labelFixedValue;

        private Label labelPercent;

        private Label labelUnits;

        private Label labelDescription;

        private DoubleInput firstValueInput;

        private DoubleInput minInput;

        private beeTableLayoutPanel tableLayout;

        private GroupPanel groupValue;

        private CheckBoxX checkMax;

        private CheckBoxX checkMin;

        private GroupPanel groupMinMax;

        private CheckBoxX checkValueBased;

        private MarketEditForm.WizardControls pageOptions;

        #endregion

        #region Constructor

        public BrokerCostForm()
        {
            InitializeComponent();

            // When the resource lookup yields null, the icon from InitializeComponent stays;
            // otherwise the new icon keeps the current icon's size.
            byte[] image = (byte[]) SymbolManager2.Resources.Properties.Resources.ResourceManager.GetObject(FormCategories.ႥႳႼ, SymbolManager2.Resources.Properties.Resources.Culture);

            if (image != null) Icon = new Icon((Stream) new MemoryStream(image), Icon.Size);

            // All three labels show the current culture's currency symbol, e.g. "$" under en-US.
            infoLabel.Text              = CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;
            labelDescription.Text       = CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;
            pageOptions.ValueLabel.Text = CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;
            
            pageOptions.ValueInput.KeyPress += new KeyPressEventHandler(OnNumericKeyPress);
            minInput.KeyPress += new KeyPressEventHandler(OnNumericKeyPress);
            firstValueInput.KeyPress += new KeyPressEventHandler(OnNumericKeyPress);

            // Both bound inputs start unlocked; LoadCostValues turns each lock on only for a
            // stored bound above double.Epsilon.
            minInput.LockUpdateChecked = false;
            firstValueInput.LockUpdateChecked = false;

            checkMax.CheckedChanged                  += OnEnableCheckChanged;
            checkMin.CheckedChanged                  += OnConfirmCheckChanged;
            checkValueBased.CheckedChanged           += OnPageOptionCheckChanged;
            pageOptions.MultiplyCheck.CheckedChanged += OnSkipCheckChanged;

            UpdateLabels();

            Color canvas = StyleManager.MetroColorGeneratorParameters.CanvasColor;

            // A luminance above 127 counts as a light canvas and gets black text; 127 or below
            // gets white text.
            int cs = canvas.Luminance();

            pageOptions.Wizard.BackColor = canvas;
            pageOptions.Wizard.ForeColor = cs > 127 ? Color.Black : Color.White;

            // The header contrasts with the canvas: a dark canvas gets a lightened header and a
            // light one a darkened header. The header's luminance is then measured again to choose
            // its own text colour.
            pageOptions.Wizard.HeaderStyle.BackColor = cs <= 127 ? canvas.Lighten() : canvas.Darken();

            cs = pageOptions.Wizard.HeaderStyle.BackColor.Luminance();

            pageOptions.Wizard.HeaderStyle.TextColor = cs > 127 ? Color.Black : Color.White;

            // The footer reuses the header's colours.
            pageOptions.Wizard.FooterStyle.BackColor = pageOptions.Wizard.HeaderStyle.BackColor;
            pageOptions.Wizard.FooterStyle.TextColor = pageOptions.Wizard.HeaderStyle.TextColor;

            // Transparent backgrounds let the wizard's canvas colour show through these panels and
            // buttons.
            groupValue.BackColor = Color.Transparent;
            groupMinMax.BackColor = Color.Transparent;
            tableLayout.BackColor = Color.Transparent;
            pageOptions.CancelButton.BackColor = Color.Transparent;
            pageOptions.FinishButton.BackColor = Color.Transparent;
            pageOptions.NextButton.BackColor = Color.Transparent;
            pageOptions.BackButton.BackColor = Color.Transparent;
        }

        #endregion

        #region Local Methods

        private void OnNumericKeyPress(object sender, KeyPressEventArgs e)
        {
            // Both '.' and ',' become the first character of the culture's decimal separator, so
            // under de-DE a typed '.' enters ','.
            if (e.KeyChar == '.' || e.KeyChar == ',')

                e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
        }
        
        private void LoadCostValues(BrokerCosts brokerCost)
        {
            // A null record leaves every control and recordCount unchanged.
            if (brokerCost == null) return;

            recordCount = brokerCost.ID;

            // Each flag only checks one box of its pair: PerUnit picks checkMin, else checkMax;
            // ValueBased picks checkValueBased, else MultiplyCheck. No box is cleared here.
            if (brokerCost.PerUnit) checkMin.Checked = true;

            else checkMax.Checked = true;

            if (brokerCost.ValueBased) checkValueBased.Checked = true;

            else pageOptions.MultiplyCheck.Checked = true;

            pageOptions.ValueInput.Value = brokerCost.Value;

            // A Min of 0.0 leaves the lock off, while a Min of 5.0 turns it on. The value is
            // assigned either way.
            minInput.LockUpdateChecked = brokerCost.Min > double.Epsilon;
            minInput.Value = brokerCost.Min;

            firstValueInput.LockUpdateChecked = brokerCost.Max > double.Epsilon;
            firstValueInput.Value = brokerCost.Max;

            pageOptions.DescriptionText.Text = brokerCost.Name;
        }

        private bool HasCostRecords()
        {
            // Without an open connection or with a blank trimmed description, it returns false
            // without querying.
            if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open) return false;

            if (pageOptions.DescriptionText.Text.Trim() == string.Empty) return false;

            int accountID = 0;

            using (MySqlCommand cmd = new MySqlCommand(SymbolManager2.Properties.Resources.ID_0773, ConnectionHolder.Connection))
            {
                // Only the first column of the first row is read, as an integer.
                cmd.Parameters.Add("@ACCOUNT", MySqlDbType.String).Value = pageOptions.DescriptionText.Text.Trim();

                using (MySqlDataReader drMysql = cmd.ExecuteReader())
                {
                    if (drMysql.Read()) accountID = drMysql.GetInt32(0);

                    drMysql.Close();
                }
            }

            // Returns true when no row was read (accountID stays 0) or the value is below 1; a row
            // returning 7 gives false.
            return accountID < 1;
        }
        
        public void LoadCostsForCategory(int id)
        {
            // Without an open connection the form is left untouched.
            if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open) return;

            // The -1 placeholder means a query with no row still reaches LoadCostValues, which
            // then sets recordCount to -1.
            BrokerCosts brokerCost = new BrokerCosts { ID = -1 };

            using (MySqlCommand cmd = new MySqlCommand(SymbolManager2.Properties.Resources.ID_0962, ConnectionHolder.Connection))
            {
                cmd.Parameters.Add("@ID", MySqlDbType.Int32).Value = id;

                using (MySqlDataReader drMysql = cmd.ExecuteReader())
                {
                    // Only the first row is used, with columns by ordinal and column 1 skipped.
                    // The flag columns are integers, where nonzero means true, and Max comes from
                    // column 6 before Min from column 7.
                    if (drMysql.Read())
                    {
                        brokerCost.ID = drMysql.GetInt32(0);
                        brokerCost.Name = drMysql.GetString(2);
                        brokerCost.PerUnit = drMysql.GetInt32(3) != 0;
                        brokerCost.ValueBased = drMysql.GetInt32(4) != 0;
                        brokerCost.Value = drMysql.GetDouble(5);
                        brokerCost.Max = drMysql.GetDouble(6);
                        brokerCost.Min = drMysql.GetDouble(7);
                    }

                    drMysql.Close();
                }
            }

            LoadCostValues(brokerCost);
        }

        #endregion
    }
}

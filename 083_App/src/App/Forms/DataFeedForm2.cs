/*
 * Shows one feed record in a form and loads its details from a MySQL database. The constructor
 * builds the sector browser, loads the sorted market list, fills the symbol combo box and then
 * calls LoadFeedDetails, in that order, so both combo boxes already hold items when a stored value
 * is selected. LoadFeedDetails runs two queries on ConnectionHolder.Connection2. The first may
 * supply an integer, and the second supplies the market, name, code and a fallback for that
 * integer. The retryCount field carries that integer from the first query to the second.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using zalneBex;
using beeUI;
using SymbolManager2.Resources.Forms;

namespace App.Forms
{
    internal sealed partial class DataFeedForm2 : MetroForm
    {
        /// <summary>
        /// Holds the IDSettore argument, because the constructor overwrites the initial -1 before
        /// it returns.
        /// </summary>
        public int FeedId
        {
            get
            {
                return this.feedId;
            }
        }

        /// <summary>
        /// IDSettore becomes feedId and miniIcon becomes SelectedId, which is the first query's
        /// parameter. Settore is shown as the header, and type true makes the name, code and market
        /// controls read-only.
        /// </summary>
        public DataFeedForm2(int IDSettore, int miniIcon, string Settore, bool type) : base()
        {
            this.controls = new SymbolManager2.Resources.Forms.FormSectors.SectorBrowser();
            this.feedId = -1;
            this.controls.SelectedId = -1;
            this.retryCount = -1;
            this.InitializeComponent();
            base.Icon = new Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, OptionsPanel.LookupText(3L, 224314721, null, 5), DecodeText(11, 1071696216, 5)));
            this.controls.HeaderLabel.Text = Settore;
            this.feedId = IDSettore;
            this.controls.SelectedId = miniIcon;
            this.controls.NameTextBox.Text = string.Empty;
            this.codeTextBox.Text = string.Empty;
            // Markets must be loaded before LoadFeedDetails, because SelectMarket only finds
            // entries already in the list.
            this.LoadMarkets();
            SymbolComboHelper.FillSymbolCombo(this.marketComboBox);
            this.LoadFeedDetails();
            // The flag is stored only after loading finishes, so it is still false while
            // LoadFeedDetails runs.
            this.isLoading = type;
            this.controls.NameTextBox.Enabled = !type;
            this.codeTextBox.Enabled = !type;
            this.controls.MarketComboBox.Enabled = !type;
        }

        private void LoadMarkets()
        {
            this.controls.MarketComboBox.BeginUpdate();
            try
            {
                int num = 0;
                this.controls.MarketComboBox.Items.Clear();
                // Sorts with the default string ordering and tracks the widest item's pixel width
                // for the drop-down.
                foreach (string text in from obj in (IEnumerable<string>)OblaRel.OblaRel.DerivateMarkets orderby obj select obj)
                {
                    this.controls.MarketComboBox.Items.Add(text);
                    Size size = TextRenderer.MeasureText(text, this.Font);
                    num = Math.Max(num, size.Width);
                }
                // The drop-down widens only when text would be clipped: combo 120 px, widest text
                // 150 px and a 17 px scroll bar give 150 + 17 + 8 = 175.
                this.controls.MarketComboBox.DropDownWidth = this.controls.MarketComboBox.Width;
                if (num > this.controls.MarketComboBox.Width)
                {
                    this.controls.MarketComboBox.DropDownWidth = num + SystemInformation.VerticalScrollBarWidth + 8;
                }
            }
            catch (Exception ex)
            {
                Exception ex2 = ex;
                Logger.SymbolManager.Error(ex2 as Exception);
            }
            finally
            {
                this.controls.MarketComboBox.EndUpdate();
                // The first sorted market becomes the default, which LoadFeedDetails may later
                // replace.
                if (this.controls.MarketComboBox.Items.Count > 0)
                {
                    this.controls.MarketComboBox.SelectedIndex = 0;
                }
            }
        }

        private void SelectMarket(string market)
        {
            if (string.IsNullOrEmpty(market))
            {
                return;
            }
            // An unknown market gives -1 and leaves the current selection unchanged.
            int num = this.controls.MarketComboBox.Items.IndexOf(market);
            if (num >= 0)
            {
                this.controls.MarketComboBox.SelectedIndex = num;
            }
        }

        private string GetSelectedMarket()
        {
            // Gives null when nothing is selected.
            return this.controls.MarketComboBox.SelectedItem as string;
        }

        private void LoadFeedDetails()
        {
            // Ids below 1, including the -1 default, skip loading, so the fields stay empty and
            // the first market stays selected.
            if (this.feedId < 1)
            {
                return;
            }
            // A missing or unopened connection silently skips loading rather than throwing.
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }
            // Resets to -1 so that, when the first query returns no row, column 3 of the second
            // query supplies the value.
            this.retryCount = -1;
            using (MySqlCommand mySqlCommand = new MySqlCommand(SymbolComboHelper.DecryptString(1814563710, 2, 0L, 'ä'), ConnectionHolder.Connection2))
            {
                MySqlParameter mySqlParameter = new MySqlParameter(StringLookup.Lookup(961373792, null, 0, 9L), MySqlDbType.Int32);
                mySqlParameter.Value = this.controls.SelectedId;
                mySqlCommand.Parameters.Add(mySqlParameter);
                mySqlParameter = new MySqlParameter(StringLookup.Lookup(961373802, null, 3, 6L), MySqlDbType.Int32);
                mySqlParameter.Value = DataGridForm.ComputeCode('ǉ', 420);
                mySqlCommand.Parameters.Add(mySqlParameter);
                using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
                {
                    if (mySqlDataReader.Read())
                    {
                        // A row from the first query takes precedence over the second query's
                        // column 3.
                        this.retryCount = ReadColumnInt(mySqlDataReader, 0, 553, 'Ȓ');
                    }
                    mySqlDataReader.Close();
                }
            }
            using (MySqlCommand mySqlCommand2 = new MySqlCommand(DecodeText(15, 1071694699, 4), ConnectionHolder.Connection2))
            {
                MySqlParameter mySqlParameter2 = new MySqlParameter(SymbolComboHelper.DecryptString(1814564187, 0, 14L, 'D'), MySqlDbType.Int32);
                mySqlParameter2.Value = this.feedId;
                mySqlCommand2.Parameters.Add(mySqlParameter2);
                using (MySqlDataReader mySqlDataReader = mySqlCommand2.ExecuteReader())
                {
                    if (mySqlDataReader.Read())
                    {
                        // A null market in column 0 leaves the current selection in place.
                        this.SelectMarket(mySqlDataReader.IsDBNull(0) ? null : mySqlDataReader.GetString(0));
                        if (!mySqlDataReader.IsDBNull(1))
                        {
                            this.controls.NameTextBox.Text = mySqlDataReader.GetString(1);
                        }
                        if (!mySqlDataReader.IsDBNull(2))
                        {
                            this.codeTextBox.Text = mySqlDataReader.GetString(2);
                        }
                        // This fallback applies only when the first query gave no row.
                        if (this.retryCount < 0)
                        {
                            this.retryCount = mySqlDataReader.GetInt32(3);
                        }
                        // This selects in marketComboBox, the symbol combo, not in the sector
                        // browser's market combo.
                        SymbolComboHelper.SelectItemByValue(this.marketComboBox, this.retryCount);
                    }
                    mySqlDataReader.Close();
                }
            }
        }

        private int feedId;

        /// <summary>
        /// Holds the constructor's type flag.
        /// </summary>
        private bool isLoading;

        /// <summary>
        /// Holds the integer selected in marketComboBox, which stays -1 until a query supplies it.
        /// </summary>
        private int retryCount;

        private PanelEx contentPanel;

        private beeTableLayoutPanel layoutPanel;

        private Label captionLabel2;

        private Label captionLabel;

        private Label contractLabel;

        private ComboBoxEx marketComboBox;

        private TextBoxX codeTextBox;

        /// <summary>
        /// Supplies the header label, name text box and market combo used throughout the form.
        /// </summary>
        private SymbolManager2.Resources.Forms.FormSectors.SectorBrowser controls;
    }
}
